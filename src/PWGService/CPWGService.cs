using System;
using System.IO;
using System.Text;
using System.Net;
using System.Data;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Globalization;
using CommonResources;
using TRANSLATE;
using MD5COMPUTE;

namespace PWGSERVICE
{
    /// <summary>
    /// Wrapper over the pwg3service SOAP proxy. Methods return 0 on success, a server or WBS_ERROR
    /// code otherwise, and ERR_NO_CONN on WebException. Other exceptions propagate.
    /// </summary>
    public class CPWGService : IDisposable
    {        
        TRANSLATE.Translate LOC;        /* Oggetto di traduzione delle stringhe */
        CommonFunctions Common = new CommonFunctions();
        MD5Comp MD5Comp = new MD5Comp();
        PWGService.ServiceReference.pwg3service SRV = new PWGService.ServiceReference.pwg3service();
        /// <summary>
        /// Null until ValidateSignature succeeds. Unlock, download, credit and license calls all
        /// send this value.
        /// </summary>
        byte[] m_Signature;
        string m_ProductID = "";        /* SN prodotto in uso*/
        string m_PackageID = "";        /* Categoria/prodotto in uso */
        IntPtr m_MessageHandle = IntPtr.Zero; /* Handle della barra di progresso nella finestra chiamante */
        const int SRV_TIMEOUT_ms = 60000;       /* Timeout di attesa della ricezione dati dal webservice */
        /// <summary>
        /// Segments are 64 KiB, so a file takes ceil(Length / 65536) requests.
        /// </summary>
        const int DWL_SEGMENT_SIZE = 65536;     /* Dimensione del segmento di download file */        
        /// <summary>
        /// WM_APP is 0x8000, so this is the first application-private message above it. The
        /// receiving window must handle the same value.
        /// </summary>
        const uint WM_APP_ADDPROGRESS = 0x8001; /* Messaggio di avanzamento verso la finestra chiamante */
        bool disposed = false;

        /************************************************
         *                FUNZIONI PUBBLICHE            *
         ***********************************************/
        public void SetMessageHandle(IntPtr H)
        {
            m_MessageHandle = H;
        }
        
        private void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code, int Value)
        {
            // The progress code goes in wParam and the value in lParam. The receiver decodes them
            // in that order.
            Common.SendMessage(m_MessageHandle, WM_APP_ADDPROGRESS, (IntPtr)(int)Code, (IntPtr)Value);
        }

        private void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code)
        {
            ProgressMessage(Code, 0);
        }

        private void ProgressMessage(string Text)
        {
            // The window receives a pointer to unmanaged memory allocated by StringToHGlobalAuto.
            // This method does not free it.
            Common.SendMessage(m_MessageHandle, WM_APP_ADDPROGRESS, (IntPtr)(int)CommonResources.PROGRESS_MESSAGE.PROGRESS_TEXT, Marshal.StringToHGlobalAuto(Text));
    }

        public string ErrorText(int Code)
        {
            string Description;            
            // Enum.ToObject accepts any int, including values not defined in WBS_ERROR. Those fall
            // to the hex text below when no description is found.
            WBS_ERROR v = (WBS_ERROR)Enum.ToObject(typeof(WBS_ERROR), Code);
            Description = Common.GetEnumDefaultValue(v);
            if (!String.IsNullOrEmpty(Description))
                return LOC.GetString( Description );
            // X2 is a minimum width: 35 gives "WBS ERR 0x23" and 300 gives "WBS ERR 0x12C". LOC
            // must be set through SetTranslate before this runs.
            Description = "WBS ERR 0x{0:X2}";
            return LOC.GetString( Description, new object[]{ Code } );
        }

        public CPWGService()
        {
            // 60000 ms = 60 s, applied to every SOAP call made through SRV.
            SRV.Timeout = SRV_TIMEOUT_ms;
        }

        public CPWGService(string id_sn, string cat_prd)
        {
            Init( id_sn, cat_prd );
            SRV.Timeout = SRV_TIMEOUT_ms;
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Only the managed path disposes SRV. The finalizer path only marks the instance as
        /// disposed, and repeated calls do nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                // If this is a dispose call dispose all managed resources.
                if (disposing)
                {
                    SRV.Dispose();
                }                

                // Indicate that the instance has been disposed.
                disposed = true;
            }
        }        

        /// <summary>
        /// Reached only when Dispose was not called, because Dispose suppresses finalization.
        /// </summary>
        ~CPWGService()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Both IDs are sent with most service calls, so they must be set before those calls.
        /// </summary>
        public void Init(string id_sn, string cat_prd)
        {
            m_ProductID = id_sn;
            m_PackageID = cat_prd;
        }

        /// <summary>
        /// Imposta il SN del prodotto
        /// </summary>
        /// <param name="id_sn">SN del prodotto</param>
        public void SetProductID(string id_sn)
        {
            m_ProductID = id_sn;
        }
        /// <summary>
        /// Imposta il nome da utilizzare per identificare aggiornamenti e installer dalla categoria di prodotto in oggetto
        /// </summary>
        /// <param name="cat_prd">Categoria/prodotto</param>
        public void SetPackageID(string cat_prd)
        {
            m_PackageID = cat_prd;
        }
        /// <summary>
        /// Imposta il tempo di attesa per la richiesta di un comando in corso
        /// </summary>
        /// <param name="Timeout">Tempo di attesa in millisecondi</param>
        public void SetTimeout(UInt16 Timeout)
        {
            // UInt16 limits this to 65535 ms, about 65.5 s, a little above the 60000 ms default.
            SRV.Timeout = Timeout;
        }
        /// <summary>
        /// Imposta l'oggetto di traduzione delle stringhe
        /// </summary>
        /// <param name="LOC">Oggetto di traduzione delle stringhe</param>
        public void SetTranslate(TRANSLATE.Translate LOC)
        {
            this.LOC = LOC;
        }

        /// <summary>
        /// Verifica che ci sia la connessione
        /// </summary>
        public bool IsConnected()
        {
            bool Connected;
            // Built outside the try, so a malformed SRV.Url throws UriFormatException to the
            // caller instead of returning false.
            Uri MyUri = new Uri(SRV.Url);            
            string BaseUrl = MyUri.Scheme + Uri.SchemeDelimiter + MyUri.Host + ":" + MyUri.Port;
            // Creo una richiesta
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(BaseUrl));
                // e mi assicuro che non scada il tempo di attesa
                req.Timeout = SRV_TIMEOUT_ms;
                req.Credentials = CredentialCache.DefaultNetworkCredentials;
                // Verifico lo stato
                using (HttpWebResponse resp = (HttpWebResponse)req.GetResponse())
                {
                    // va detto che se non ho una connessione attiva va in errore: in questo modo se non risponde il server relativo a qualunque URI non ho accesso a Internet
                    Connected = (resp.StatusCode == HttpStatusCode.OK);
                }
            }
            catch (WebException Error)
            {
                Connected = false;
                string Msg = Error.Message;
            }
            return Connected;
        }
        /// <summary>
        /// Restituisce l'indirizzo IP internet del cliente
        /// </summary>
        public string GetIpAdress()
        {
            string Addr = string.Empty;
            string IpSite = "http://www.indirizzoip.it";
            WebClient client = new WebClient();
            UTF8Encoding UTF8 = new UTF8Encoding();
            try
            {
                // The whole response body is returned as text, decoded as UTF-8, without parsing.
                Addr = UTF8.GetString(client.DownloadData(IpSite));
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                // This literal is the only failure signal. Callers must compare against it rather
                // than expect an empty string.
                return "NotFound";
            }
            return Addr;
        }
        /// <summary>
        /// Richiede il seed
        /// </summary>
        /// <param name="SignatureSeed">(Output) seme ricevuto</param>
        public int GetSignatureSeed(ref long SignatureSeed)
        {
            long Seed;
            try
            {
                Seed = SRV.getseed();
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            SignatureSeed = Seed;
            return 0;
        }
        /// <summary>
        /// Richiede la validazione della firma
        /// </summary>
        /// <param name="signature">Firma</param>
        public int ValidateSignature(byte[] signature)
        {
            int Code;
            try
            {
                Code = SRV.auth(m_ProductID, signature);
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;

            // The signature is copied, so later changes to the caller's array do not reach
            // m_Signature. It is stored only after auth returns 0, and every later call that sends
            // m_Signature sends null until then.
            m_Signature = new byte[signature.Length];
            System.Array.Copy( signature, m_Signature, m_Signature.Length );
            return 0;
        }
        /// <summary>
        /// Ingresso di sblocco processore
        /// </summary>
        /// <param name="Seed">Seme</param>
        /// <param name="Key">Chiave</param>
        /// <returns>Esito</returns>
        public int GetUnlockKey( UInt32 Seed, ref UInt32 Key )
        {
            try
            {
                Key = SRV.unlock( m_ProductID, Seed, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // This exact key value is mapped to ER23 instead of success. Key has already been
            // overwritten with it when this returns.
            if (Key == 0xFFFFFFF5)
                return (int)WBS_ERROR.ER23;

            return 0;
        }
        /// <summary>
        /// Ingresso di calcolo informazioni file aggiornamento
        /// </summary>
        /// <param name="UpdInfoList">Elenco file contenuti nel pacchetto</param>
        /// <param name="UpdVersion">Versione pacchetto</param>
        /// <returns>Esito</returns>
        public int MakeDownloadList(ref List<s_UPDFILEINFO> UpdInfoList, ref string UpdVersion)
        {
            int Res;/* Variabile di esito */            
            byte[] InfoUpgrade = null;
            
            Res = GetUpdInfoFile(ref InfoUpgrade);
            if (Res != 0)
                return Res;
            /* Decodifico il file ricevuto tenendo copia delle informazioni sulle pagine incapsulate */
            string[] DestString = System.Text.Encoding.ASCII.GetString(InfoUpgrade).Split( new char[] {'\r', '\n'}, StringSplitOptions.RemoveEmptyEntries );
            // Fewer than two non-empty lines means there is no PROD line plus at least one file
            // line, so the reply is rejected.
            if( DestString.Length <= 1 )
                return (int)WBS_ERROR.ERR_GENERIC;
            for( int i = 0; i < DestString.Length; i++ )
            {
                // Lines are ';'-separated. "##..." is a comment, "PROD;package;version" is the
                // header, and anything else is "environment;name;md5;length;crc". A file line with
                // fewer than five fields throws IndexOutOfRangeException.
                string[] Record = DestString[i].Split( new char[] {';'} );
                // commento        
                if( Record[0].StartsWith( "##" ) )
                    continue;
                // verifico se è la PROD;CATEGORIA/PRODOTTO;Versione
                if (Record[0].Equals("PROD"))
                {
                    // estrapolo la CATEGORIA PRODOTTO e la versione
                    if (Record[1] != m_PackageID)
                        return (int)WBS_ERROR.ERR_GENERIC;
                    // restituisco la versione                                    
                    UpdVersion = Record[2];
                }
                else
                {
                    // riga informativa di un file
                    s_UPDFILEINFO v = new s_UPDFILEINFO();
                    v.Environment = Record[0];
                    v.Name = Record[1];
                    v.MD5 = Record[2];
                    v.Length = Convert.ToInt32(Record[3]);
                    // Field 4 must carry a two-character prefix before the hex digits. The first
                    // two characters are dropped and the rest is parsed as hex: "0x1A2B3C4D"
                    // becomes 0x1A2B3C4D. A field shorter than two characters throws.
                    v.CRC32 = UInt32.Parse( Record[4].Substring(2, Record[4].Length-2), NumberStyles.HexNumber); /* CRC esadecimale */
                    // Entries are appended, so the caller must pass an initialised list. A second
                    // call adds to it without clearing.
                    UpdInfoList.Add( v );
                }
            }
            return 0;            
        }
        /// <summary>
        /// Ingresso di download di un file
        /// </summary>
        ///<param name="UpdFileInfo">Dati del file da scaricare</param>
        /// <param name="Data">File</param>
        /// <returns>Esito</returns>
        public int DownloadFile(s_UPDFILEINFO UpdFileInfo, ref byte[] Data)
        {
            int Code;/* Variabile di esito */
            byte[] SegmentData = null;            
            string MD5 = "";
            ProgressMessage( UpdFileInfo.Name );
            ProgressMessage( CommonResources.PROGRESS_MESSAGE.PROGRESS_MAX_VALUE, UpdFileInfo.Length );
            /* Dimensiono il blocco di ricezione con la lunghezza riportata nelle informazioni del file */
            Data = new byte[UpdFileInfo.Length];
            /* Inizializzo la dimensione del segmento */
            int SegmentLength = DWL_SEGMENT_SIZE;
            /* Inizializzo la variabile di offset */
            int Offset = 0;
            /* Inizio il ciclo di download */
            do
            {
                /* Verifico la dimensione residua */
                if ((Offset + SegmentLength) > UpdFileInfo.Length)              
                    /* Se è minore della dimensione del segmento, allora limito la richiesta */
                    SegmentLength = UpdFileInfo.Length - Offset; 
                ProgressMessage( CommonResources.PROGRESS_MESSAGE.PROGRESS_CURRENT_VALUE, Offset );
                /* Effettuo la richiesta di un segmento di dati */
                /* Sto tenendo segreta la chiave di cifratura, pertanto se richiedo un aggiornamento dell'interprete 3 i dati sono già comprensivi di cifratura */
                Code = GetFileSegment( UpdFileInfo.Environment, UpdFileInfo.Name, SegmentLength, Offset, ref MD5, UpdFileInfo.Length, ref SegmentData );
                if (Code != 0)
                    /* Se ho ricevuto esito negativo */
                    return Code; /* Termino il metodo con stesso tipo esito */              
                /* Verifico la correttezza del segmento ricevuto, tramite MD5 */
                if (MD5Comp.Compare( SegmentData, MD5 ))
                    /* in caso di esito negativo */
                    return (Int32)WBS_ERROR.ERR_GENERIC; /* segnalo errore */                
                /* posiziono il flusso all'offset del file dal quale ho ricevuto il blocco di informazioni */
                System.Array.Copy( SegmentData, 0, Data, Offset, SegmentLength );
                /* incremento l'offset di ricezione */
                Offset = Offset + SegmentLength;
            }
            /* verifico se ho ancora dati da ricevere */
            while (Offset < UpdFileInfo.Length);
            ProgressMessage( CommonResources.PROGRESS_MESSAGE.PROGRESS_END_VALUE );
            /* Ho ricevuto tutto, effettuo verifica MD5 con quello ricevuto nelle per comparazione col file aggiornato */
            if( MD5Comp.Compare( Data, UpdFileInfo.MD5 ) )
                /* in caso di esito negativo */                
                return (Int32)WBS_ERROR.ERR_GENERIC; /* segnalo errore */
            /* Se tutto giusto termino senza errori */
            return 0;
        }
        /// <summary>
        /// Ingresso di estrazione file ORI
        /// </summary>
        /// <param name="MasterCode">Identificativo master</param>
        /// <param name="IDFile">Contenuto file di identificazione PWG</param>
        /// <param name="OriFile">File ORI</param>
        /// <param name="OriName">Nome file ORI con path di provenienza</param>
        /// <returns>Esito</returns>
        public int DownloadOriFileVR(String MasterCode, byte[] IDFile, ref byte[] OriFile, ref string OriName)
        {
            // No WebException handling here, unlike DownloadOriFile, so connection failures throw
            // to the caller.
            return SRV.getvrfile(m_ProductID, MasterCode, IDFile, ref OriFile, ref OriName, m_Signature);
        }
        /// <summary>
        /// Ingresso di estrazione file ORI
        /// </summary>
        /// <param name="CalibrationCode">Calibration code</param>
        /// <param name="MasterCode">Identificativo master</param>
        /// <param name="OriFile">File ORI</param>
        /// <returns>Esito</returns>
        public int DownloadOriFile(string CalibrationCode, string MasterCode, ref byte[] OriFile)
        {
            int Res;/* Variabile di esito */
            byte[] SegmentData = null;
            string MD5 = "";
            int OriLen;
            try
            {
                OriLen = (int)SRV.getorilength(m_ProductID, MasterCode, CalibrationCode, m_Signature);
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // A negative length is the server's error code and is returned as is, e.g. -3 becomes
            // the method's return value.
            if (OriLen < 0)
                return OriLen;
            // Alloco il buffer ora, in quanto tale blocco fornito in uscita dalla funzione lo sta creando
            OriFile = new byte[OriLen];
            int Offset = 0;
            int SegmentLength = DWL_SEGMENT_SIZE;
            do
            {
                /* Verifico la dimensione residua */
                if ((Offset + SegmentLength) > OriLen)
                    /* Se è minore della dimensione del segmento, allora limito la richiesta */
                    SegmentLength = OriLen - Offset;
                ProgressMessage( CommonResources.PROGRESS_MESSAGE.PROGRESS_CURRENT_VALUE, Offset );
                /* Effettuo la richiesta di un segmento di dati */
                Res = GetOriFileSegment( MasterCode, CalibrationCode, SegmentLength, Offset, ref MD5, OriLen, ref SegmentData );
                if (Res != 0)
                    /* Se ho ricevuto esito negativo */
                    return Res; /* Termino il metodo con stesso tipo esito */
                /* Verifico la correttezza del segmento ricevuto, tramite MD5 */
                if (MD5Comp.Compare( SegmentData, MD5 ))
                    /* in caso di esito negativo */
                    return (Int32)WBS_ERROR.ERR_GENERIC; /* segnalo errore */
                // The copy length is the requested SegmentLength. A reply shorter than that throws
                // ArgumentException.
                Array.Copy(SegmentData, 0, OriFile, Offset, SegmentLength);
                /* incremento l'offset di ricezione */
                Offset = Offset + SegmentLength;
            }
            /* verifico se ho ancora dati da ricevere */
            while (Offset < OriLen);
            ProgressMessage( CommonResources.PROGRESS_MESSAGE.PROGRESS_END_VALUE );
            /* Se tutto giusto termino senza errori */
            return 0;
        }
        /************************************************
         *               FUNZIONI PRIVATE               *
         ***********************************************/
        private int GetUpdInfoFile( ref byte[] UpdFile )
        {
            /* Effettuo la rchiesta di ricezione informazioni sul download aggiornamento prodotto */
            int Length;
            try
            {
                Length = (int)SRV.getinfofilelength( m_ProductID, m_PackageID, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // The length call acts only as a pre-check. A negative value is the server's error
            // code, and the content comes from the separate getupdinfo call.
            if (Length < 0)
                return Length;
            UpdFile = new byte[Length];
            try
            {
                UpdFile = SRV.getupdinfo( m_ProductID, m_PackageID, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (UpdFile.Length == 1)
                return UpdFile[0];
            return 0;
        }

        private int GetFileSegment(string Sezione, string NomeFile, int lunghezzaSegmento,
                                            int offsetSegmento, ref string MD5, int lunghezzaFile, ref byte[] Data)
        {
            try
            {
                Data = SRV.getfile( Sezione, NomeFile, lunghezzaSegmento, offsetSegmento, ref MD5, lunghezzaFile, m_ProductID, m_PackageID );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // A reply of exactly one byte is always read as an error code (0..255) rather than as
            // data. So a real segment of length 1 would come back as that byte's value.
            if (Data.Length == 1)
                return Data[0];
            return 0;
        }

    private int GetOriFileSegment( string MasterCode, string CodiceCalibrazione, int lunghezzaSegmento, int offsetSegmento, ref string MD5, int lunghezzaFile, ref byte[] Data )
    {
        try
        {
            Data = SRV.getorifile( CodiceCalibrazione, lunghezzaSegmento, offsetSegmento, ref MD5, lunghezzaFile, m_ProductID, MasterCode );
        }
        catch (WebException Error)
        {
            string Msg = Error.Message;
            return (int)WBS_ERROR.ERR_NO_CONN;
        }
        if ( Data.Length == 1 )
            return Data[0];
        return 0;
    }
        /// <param name="MasterID">ID PWG master</param>
        public int DownloadCFG(string MasterID, string MasterSN, string SlaveSN, ref byte[] DestBuffer)
        {
            int Code;
            /* Invio richiesta di creazione file di configurazione per SN iniziale */
            Code = GenerateCFG(MasterID, MasterSN, SlaveSN);
            if (Code != 0)
                return Code;
            /* Scarico i file zippati */
            Code = DownloadCFGFile(SlaveSN, ref DestBuffer);
            if (Code != 0)
                return Code;                                    
            /* rimuovo i file compressi ricevuti in precedenza */
            Code = RemoveCFG(SlaveSN);
            if (Code != 0)
                return Code;
            return 0;
        }

        private int GenerateCFG(string MasterID, string MasterSN, string UserSN)
        {
            int Code;
            try
            {
                Code = SRV.generate_cfg( MasterID, MasterSN, UserSN, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            return 0;
        }

        private int DownloadCFGFile(string UserSN, ref byte[] Data)
        {
            int Code, CfgInfo;
            byte[] SegmentData = null;

            try
            {
                CfgInfo = (int)SRV.getcfginfo( UserSN );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (CfgInfo < 0)
                return CfgInfo;            

            Data = new byte[CfgInfo];

            int Offset = 0;
            int SegmentLength = DWL_SEGMENT_SIZE;

            do
            {
                if ((Offset + SegmentLength) > CfgInfo)
                    SegmentLength = CfgInfo - Offset;
                // Configuration segments carry no MD5. Only the one-byte error reply is checked
                // here.
                Code = GetCFGSegment( UserSN, SegmentLength, Offset, CfgInfo, ref SegmentData );
                if (Code != 0)
                    return Code;
                Array.Copy( SegmentData, 0, Data, Offset, SegmentLength );
                Offset = Offset + SegmentLength;
            }
            while (Offset < CfgInfo);
           return 0;
        }    

        public int DownloadCfgDecoder(string DecoderSN, ref byte[] DestBuffer)
        {
            int Code;
            
            Code = GenerateDecoderCFG(DecoderSN);
            if (Code != 0)
                return Code;
            /* Scarico i file zippati */
            Code = DownloadCFGFile(DecoderSN, ref DestBuffer);
            if (Code != 0)
                return Code;
            Code = RemoveCFG( DecoderSN );
            if (Code != 0)
                return Code;                        
            return 0;
        }

        private int GenerateDecoderCFG(string id_sn)
        {
            int Code;
            /* Effettuo la rchiesta di creazione file config per PWG dall'SN */
            try
            {
                Code = SRV.generate_cfg_coder( id_sn );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            return 0;
        }

        private int GetCFGSegment(string UserSN, int lunghezzaSegmento, int offsetSegmento, int lunghezzaFile, ref byte[] Data)
        {
            try
            {
                Data = SRV.getcfg( UserSN, lunghezzaSegmento, offsetSegmento, lunghezzaFile );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Data.Length == 1)
                return Data[0];
            return 0;
        }

        private int RemoveCFG(string UserSN)
        {
            int Code;
            try
            {
                Code = SRV.remcfg( UserSN );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            return 0;
        }

        /// <summary>
        /// Restituisce il file di configurazione del dispositivo dato il serial number.
        /// </summary>
        /// <param name="UserSN">serial number del dispositivo</param>
        /// <returns>il codice d'errore</returns>
        public int DownloadCfgDevice(string UserSN, ref byte[] Data )
        {
            int Code;
            // No generate step here, so the configuration for UserSN must already exist on the
            // server. The result of RemoveCFG is the return value.
            Code = DownloadCFGFile( UserSN, ref Data );
            if ( Code != 0 )
                return Code;
            Code = RemoveCFG( UserSN );
            return Code;
        }
        /// <summary>
        /// Assegna la licenza suddetta al prodotto in argomento
        /// </summary>
        /// <param name="PwgLicense">Dati della licenza da assegnare (master, SN, tipologia e sottotipologia)</param>
        /// <returns>0 se ok, diverso in caso di errore</returns>
        public int AssignLic(s_ASSIGN_LICENSE PwgLicense)
        {
            int Code;

            try
            {
                Code = SRV.assign_lic( PwgLicense.MasterID, PwgLicense.MasterSN, m_Signature, PwgLicense.UserSN, PwgLicense.LicenseID, PwgLicense.GroupID );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            return 0;
        }
        
        /// <summary>
        /// Restituisce il credito rimamente sull'SN dato 
        /// </summary>
        /// <param name="MasterID">ID PWG master</param>
        /// <param name="TotCredits">(Output) credito rilevato</param>
        /// <returns>0 se ok, WBS_ERRORCode in caso di errore</returns>
        public int GetCredits(string MasterID, ref int TotCredits)
        {
            int Code;
            try
            {
                Code = SRV.get_cred_coder( MasterID, m_ProductID, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // A non-negative reply is the credit count itself, so zero credits is success with
            // TotCredits = 0.
            if (Code < 0)
                return Code;
            TotCredits = Code;
            return 0;                        
        }        
        /// <summary>
        /// Trasferisce N crediti da un SN verso un altro 
        /// </summary>
        /// <param name="MasterID">ID PWG master</param>
        /// <param name="UserSN">ID dispositivo a cui assegnare</param>
        /// <param name="Credits">Numero crediti da trasferire</param>
        /// <returns>0 se il trasferimento è andato a buon fine, diverso se errore (di server o credito insufficiente)</returns>
        public int TransferCredits(string MasterID, string UserSN, int Credits )
        {
            int Code;
            try
            {
                Code = SRV.trasfer_credit( MasterID, m_ProductID, UserSN, Credits, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            // The server code is returned unchanged, including any insufficient-credit code.
            return Code;
        }
        /// <summary>
        /// Restituisce il numero crediti del PWG in questione.
        /// </summary>
        /// <param name="TotCredits">(Output) crediti rimasti</param>
        /// <returns>0 se ok, diverso se errore</returns>
        public int GetCreditsPro(ref int TotCredits)
        {
            int Code;
            try
            {
                Code = SRV.get_cred_pro( m_ProductID, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code < 0)
                return Code;
            TotCredits = Code;
            return 0;
        }

        /// <summary>
        /// Ottiene il codice SKC per l'eliminazione dello stato PWG
        /// </summary>
        /// <param name="UserSN">SN del device richiedente</param>
        /// <param name="Seed">Buffer ricevuto dal device per cui il SN ha inviato la richiesta</param>
        /// <param name="Key">Buffer di chiave da fornire al device</param>
        /// <returns>0 se ok, diverso in caso di comando fallito</returns>
        public int GetEraseKey(string UserSN, byte[] Seed, ref byte[] Key)
        {
            int Code;
            try
            {
                // Key is filled by the service through ref. On a failed call the caller's buffer
                // is left as it was. UserSN is not sent.
                Code = SRV.erase_pwg( m_ProductID, Seed, ref Key, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            return Code;
        }
        /// <summary>
        /// Restituisce le informazioni sul tipo di licenza master generabili ed il credito associato a ciascuna licenza
        /// </summary>
        /// <param name="MasterID">ID PWG master</param>
        /// <param name="LicenseList">(Output) elenco delle licenze</param>
        /// <returns>0 se ok, diverso se errore</returns>
        public int GetLic(string MasterID, ref System.Collections.Generic.List<s_LICENSE> LicenseList)
        {
            int Code;
            DataSet ABL = new DataSet();
            try
            {
                Code = SRV.get_abl( MasterID, m_ProductID, m_Signature, ref ABL );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            LicenseList = new List<s_LICENSE>();
            foreach (DataRow Row in ABL.Tables[0].Rows)
            {
                object[] Cols = Row.ItemArray;
                s_LICENSE v = new s_LICENSE();
                v.ID = (string)Cols[0];
                v.Count = 0;
                LicenseList.Add( v );
            }
            DataSet LicCount = new DataSet();
            try
            {
                Code = SRV.get_lic( MasterID, m_ProductID, m_Signature, ref LicCount );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            // Counts are merged by ID. The first matching row in the second table wins, and IDs
            // with no row keep Count 0. Cost is rows in ABL times rows in LicCount.
            for (int i = 0; i < LicenseList.Count; i++)
            {
                foreach (DataRow Row in LicCount.Tables[0].Rows)
                {
                    object[] Cols = Row.ItemArray;
                    if ((string)Cols[0] == LicenseList[i].ID)
                    {
                        s_LICENSE v = LicenseList[i];
                        // Column 2 of the count table holds the number. Column 0 must be a string,
                        // or the cast throws InvalidCastException.
                        v.Count = Convert.ToInt32(Cols[2]);
                        // s_LICENSE is copied out, changed and written back. Changing
                        // LicenseList[i].Count directly would not compile for a struct held in a
                        // List.
                        LicenseList[i] = v;
                        break;
                    }
                }
            }
            return 0;
        }

        /// <summary>
        /// Restituisce le informazioni sui tipi di licenze slave di un certo dispositivo master specifico
        /// </summary>
        /// <param name="MasterID">ID PWG master</param>
        /// <param name="GroupList">(Output) elenco dei gruppi</param>
        /// <returns>0 se ok, diverso se errore</returns>
        public int GetGroups(string MasterID, ref System.Collections.Generic.List<s_GROUP> GroupList)
        {
            int Code;
            DataSet Groups = new DataSet();
            try
            {
                Code = SRV.get_grp( MasterID, m_ProductID, m_Signature, ref Groups );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            GroupList = new List<s_GROUP>();
            foreach (DataRow Row in Groups.Tables[0].Rows)
            {
                object[] Cols = Row.ItemArray;
                s_GROUP v = new s_GROUP();
                v.ID = (string)Cols[0];
                v.Description = (string)Cols[1];
                v.Credits = Convert.ToInt32( Cols[2] );
                GroupList.Add( v );
            }
            // An empty group table is reported as ER20, even though get_grp returned 0.
            if (GroupList.Count == 0)
                return (int)WBS_ERROR.ER20;
            return 0;
        }
        /// <summary>
        /// Restituisce la lista di ogni SN slave associato al master in argomento.
        /// </summary>
        /// <param name="MasterID">ID PWG master</param>
        /// <param name="StartDate">Data di inizio della ricerca</param>
        /// <param name="ProductList">(Output) la lista dei prodotti</param>
        /// <returns>0 se ok, diverso se errore</returns>
        public int GetProductList(string MasterID, DateTime StartDate, ref List<s_PRODUCT> ProductList)
        {
            int Code;
            DataSet Licenses = new DataSet();
            // The quoted colons stay literal whatever the current culture's time separator is, and
            // HH gives a 24-hour clock.
            string DataOraFormattata = StartDate.ToString("yyyy-MM-dd HH':'mm':'ss");
            try
            {
                Code = SRV.get_sn_list( MasterID, m_ProductID, DataOraFormattata, m_Signature, ref Licenses );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            ProductList = new List<s_PRODUCT>();
            foreach (DataRow Row in Licenses.Tables[0].Rows)
            {
                object[] Cols = Row.ItemArray;
                s_PRODUCT v = new s_PRODUCT();
                v.DeviceSN = (string)Cols[0];
                // When column 1 is DBNull the license and group fields keep their defaults. Group
                // columns 3 and 4 are read only for licenses other than MASTER.
                if ( Cols[1] != DBNull.Value )
                {
                    v.LicenseID = (string)Cols[1];
                    v.LicenseDesc = (string)Cols[2];
                    if (v.LicenseID != Common.GetEnumDefaultValue(LICENSE_TYPE.MASTER))
                    {
                        v.GroupID = (string)Cols[3];
                        v.GroupDesc = (string)Cols[4];
                    }
                }
                v.CreationDate = Convert.ToDateTime(Cols[5]);
                // A direct unbox, so column 6 must arrive as Int32 exactly. A long or decimal
                // value throws InvalidCastException.
                v.Credits = (int)Cols[6];
                // Column 7 is optional; DBNull becomes an empty string.
                v.ConfigTemplate = ( Cols[ 7 ] != DBNull.Value ? (string)Cols[7] : string.Empty );
                ProductList.Add( v );
            }
            return 0;
        }

    public int UploadTemplateName(string MasterID, string UserSN, string TemplateName)
    {
      int Code;
      // Upload template nel server
      String csCut = TemplateName.Length > 200 ? TemplateName.Substring( 0, 200 ) : TemplateName;
      try
      {
        Code = SRV.mem_template( UserSN, csCut, MasterID, m_ProductID, m_Signature );
      }
      catch (WebException Error)
      {
        string Msg = Error.Message;
        return ( int )WBS_ERROR.ERR_NO_CONN;
      }
      return Code;
    }

    /// <summary>
    /// Invio al backend i numeri di versione del file system e delle nand 
    /// dell'oggetto remoto PWG, collegato al backend per mezzo del proprio device SN
    /// </summary>
    /// <param name="DeviceSN">Numero di serie del PWG</param>
    /// <param name="fsVersion">Versione del file system</param>
    /// <param name="nandVersion">Versione del firmware caricato nella nand</param>
    /// <returns>Ritorna 0 se tutto va a buon fine, diverso in caso di errore</returns>
    public int UploadFileSystemNandVersions(String DeviceSN, String fsVersion, String nandVersion)
    {
    int Code;
      try
      {
                Code = SRV.send_fs_nand_version( DeviceSN, fsVersion, nandVersion );
      }
      catch (WebException Error)
      {
        string Msg = Error.Message;
        return ( int )WBS_ERROR.ERR_NO_CONN;
      }
      return Code;
    }
    /// <summary>
    /// Trasmissione informazioni sull'utilizzo di una licenza verso il server
    /// </summary>
    public int UploadStatistics(string MasterID, string EcuID)
    {
        int Code;
        try
        {
            Code = SRV.pwg_stat( m_ProductID, MasterID, EcuID, m_Signature );
        }
        catch (WebException Error)
        {
            string Msg = Error.Message;
            return (int)WBS_ERROR.ERR_NO_CONN;
        }
        if (Code != 0)
            return Code;
        return 0;
    }
    /// <summary>
    /// Trasmissione informazioni sui processi di programmazione verso il server
    /// </summary>
    public int UploadSwFmwStatistics(string Sw, string Fw)
    {
        int Code;
        try
        {
            Code = SRV.send_info( m_ProductID, Sw, Fw, m_Signature );
        }
        catch (WebException Error)
        {
            string Msg = Error.Message;
            return (int)WBS_ERROR.ERR_NO_CONN;
        }
        if (Code != 0)
            return Code;
        return 0;
    }
    /// <summary>
    /// Ingresso di scrittura dbdiff online
    /// </summary>
    public int UploadDbDiffStatistics(string MasterID, string DBDiff)
    {
        int Code;
        try
        {
            Code = SRV.pwg_stat_dbdiff( m_ProductID, MasterID, DBDiff, m_Signature );
        }
        catch (WebException Error)
        {
            string Msg = Error.Message;
            return (int)WBS_ERROR.ERR_NO_CONN;
        }
        if (Code != 0)
            return Code;
        return 0;
    }

        public void Sfbk(string Sn, string Ccd)
        {
            // Unlike the other calls, WebException is not caught here and reaches the caller.
            SRV.sfbk(Sn, Ccd);
        }

        /// <summary>
        /// Invio log al backend
        /// </summary>
        public int SendLOG(string SerialNumber, string Log_Code, string Log_Text)
        {
            int Code;
            try
            {
                Code = SRV.send_log( SerialNumber, Log_Code, Log_Text, m_Signature );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            if (Code != 0)
                return Code;
            return 0;
        }

        /// <summary>
        /// Richiede al backend l'autorizzazione per il recovery
        /// </summary>
        /// <returns> 0 = ok, 1 = NON OK </returns>
        public int IsSNEnabledToRecovery(string id_sn, string id_coder)
        {
            int result = 0;
            try
            {
                // ERR_NO_CONN is returned on connection failure, so callers must tell it apart
                // from the server's 0/1 reply.
                result = SRV.is_sn_enabled_to_recovery( id_sn, id_coder );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            return result;
        }

    /// <summary>
    /// Notifica il completamento del processo di recovery al backend
    /// </summary>
    /// <returns> 0 = ok, 1 = NON OK </returns>
    public int RecoveryCompleted(string id_sn, string id_coder, string result)
        {
            int res = 0;
            try
            {
                // The server's result is returned unchanged, with ERR_NO_CONN on connection
                // failure.
                res = SRV.recovery_completed( id_sn, id_coder, result );
            }
            catch (WebException Error)
            {
                string Msg = Error.Message;
                return (int)WBS_ERROR.ERR_NO_CONN;
            }
            return res;
        }

      }
}
