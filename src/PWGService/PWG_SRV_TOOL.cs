/*
 * Wraps the pwg3service SOAP proxy so that each web call returns an int status code, and defines
 * the enums and structs that carry the results. A caller sets the product and package IDs with
 * Init or the two-argument constructor. ValidateSignature must then succeed, because it stores the
 * accepted signature in m_Signature and many later calls send that field. The update, original and
 * configuration downloads each get a total length, then pull segments of up to 65536 bytes into a
 * buffer allocated up front. Only the update and original downloads post WM_PROGRESS messages. A
 * WebException becomes ERR_GENERIC, and negative or one-byte server replies are passed back as the
 * status.
 */
using System;
using MD5COMPUTE;
using CommonResources;
using System.Net;
using System.IO;
using System.Text;
using System.Collections.Generic;
using TRANSLATE;
using System.Globalization;
using System.ComponentModel;

namespace PWGSERVICE
{
    /// <summary>
    /// Each DefaultValue letter is the license code stored by the service; GetProductList compares
    /// a product's LicenseID with the MASTER value "C" to decide whether group columns are read.
    /// </summary>
    public enum LICENSE_TYPE
    {
        [DescriptionAttribute("User")]
        [DefaultValueAttribute("U")]
        USER = 0,

        [DescriptionAttribute("Pro")]
        [DefaultValueAttribute("P")]
        PRO = 1,

        [DescriptionAttribute("Decoder")]
        [DefaultValueAttribute("C")]
        MASTER = 2,
    }

    /// <summary>
    /// Built by GetGroups from one row each of the get_grp table: column 0 is ID, 1 is Description,
    /// 2 is Credits.
    /// </summary>
    public struct s_GROUP
    {
        public string ID;
        public string Description;
        public int Credits;
    }

    /// <summary>
    /// GetLic fills ID from get_abl and Count from column 2 of the matching get_lic row, leaving
    /// Count at 0 when no row matches.
    /// </summary>
    public struct s_LICENSE
    {
        public string ID;
        public bool Present;
        public int Count;
    }

    /// <summary>
    /// AssignLic sends these fields together with the stored m_Signature in a single assign_lic
    /// call.
    /// </summary>
    public struct s_ASSIGN_LICENSE
    {
        public string MasterID;
        public string MasterSN;
        public string UserSN;
        public string LicenseID;
        public string GroupID;
    }

    /// <summary>
    /// GetProductList fills this from columns 0 to 7 of a get_sn_list row; license and group fields
    /// stay null when the row carries no license.
    /// </summary>
    public struct s_PRODUCT
    {
        public string DeviceSN;
        public string LicenseID;
        public string LicenseDesc;
        public string GroupID;
        public string GroupDesc;
        public DateTime CreationDate;
        public int Credits;
        public string ConfigTemplate;
    }

    public enum VEHICLE_TYPE
    {
        [DescriptionAttribute("Car")]
        [DefaultValueAttribute("CAR")]
        CAR = 0,

        [DescriptionAttribute("Bike")]
        [DefaultValueAttribute("BIKE")]
        BIKE = 1,

        [DescriptionAttribute("Tractor")]
        [DefaultValueAttribute("TRACT")]
        TRACTOR = 2,

        [DescriptionAttribute("Boat")]
        [DefaultValueAttribute("BOAT")]
        BOAT = 3,
    }

    /// <summary>
    /// Holds three kinds of status in one enum: zero and negative codes returned by the service,
    /// small positive codes returned as a single-byte reply to a segment request, and 0xA0 and 0xA2
    /// for errors raised on the client side. ErrorText uses the DefaultValue string as the lookup
    /// key for the localized message.
    /// </summary>
    public enum WBS_ERROR
    {
        [DefaultValueAttribute("SUCCESS")]
        ER00 = 0,

        [DefaultValueAttribute("NOSN")]
        ER01 = -1,

        [DefaultValueAttribute("NOAUTH")]
        ER02 = -2,

        [DefaultValueAttribute("BLACKLIST")]
        ER03 = -3,

        [DefaultValueAttribute("DBERROR")]
        ER04 = -4,

        [DefaultValueAttribute("NODATA")]
        ER05 = -5,

        [DefaultValueAttribute("WBS_EXCEPTION")]
        ER06 = -6,

        [DefaultValueAttribute("UPDATE_LOCKED")]
        UPDATE_LOCKED = -7,

        [DefaultValueAttribute("STRING_TOO_LONG")]
        ER08 = -8,

        [DefaultValueAttribute("UPD_FILE_NA")]
        UPD_FILE_NA = -9,

        [DefaultValueAttribute("ALREADYREG")]
        LIC_ASSIGNED = -10,

        [DefaultValueAttribute("INVALID_SIGN")]
        INVALID_SIGN = -11,

        [DefaultValueAttribute("NOT_MASTER")]
        ER12 = -12,

        [DefaultValueAttribute("INVALID_INPUT_DATA")]
        ER13 = -13,

        [DefaultValueAttribute("DELETE_FILE_ERROR")]
        ER14 = -14,

        [DefaultValueAttribute("FILE_SYSTEM_ERROR")]
        ER15 = -15,

        [DefaultValueAttribute("INVALID_PERS")]
        ER16 = -16,

        [DefaultValueAttribute("NO_LIC")]
        ER17 = -17,

        [DefaultValueAttribute("CFG_EXCEPTION")]
        ER18 = -18,

        [DefaultValueAttribute("PWG_ERR_LIC")]
        ER19 = -19,

        [DefaultValueAttribute("PWG_ERR_GRP")]
        ER20 = -20,

        [DefaultValueAttribute("PWG_GEN_ERR")]
        ER21 = -21,

        [DefaultValueAttribute("FILE_NOT_EXIST")]
        ER22 = -22,

        [DefaultValueAttribute("NO_CREDIT")]
        ER23 = -23,

        [DefaultValueAttribute("NO_REGISTERED")]
        ER24 = -24,

        [DefaultValueAttribute("ALGOERROR")]
        ER25 = -25,

        [DefaultValueAttribute("DEC_ERROR")]
        ER26 = -26,

        [DefaultValueAttribute("ENC_ERROR")]
        ER27 = -27,

        [DefaultValueAttribute("INVALID_LIC")]
        INVALID_LIC = -28,

        [DefaultValueAttribute("NO_AUTH")]
        RC01 = 0x01,

        [DefaultValueAttribute("OPEN_ERR")]
        RC02 = 0x02,

        [DefaultValueAttribute("FILELEN_WRONG")]
        RC03 = 0x03,

        [DefaultValueAttribute("SEGLEN_WRONG")]
        RC04 = 0x04,

        [DefaultValueAttribute("UPGRADE_LOCKED")]
        RC05 = 0x05,

        [DefaultValueAttribute("INVALID_SIGNATURE")]
        RC06 = 0x06,

        [DefaultValueAttribute("ERR_GENERIC")]
        ERR_GENERIC = 0xA0,

        [DefaultValueAttribute("ERR_NO_CONN")]
        ERR_NO_CONN = 0xA2,
    }

    /// <summary>
    /// One data line of the update info file becomes one value here: environment, name, MD5 text,
    /// byte length and a CRC32 parsed from hex.
    /// </summary>
    public struct s_UPDFILEINFO
    {
        public string Environment;
        public string Name;
        public string MD5;
        public int Length;
        public UInt32 CRC32;
    }

    public class CPWGToolService : IDisposable
    {
        /// <summary>
        /// Provides the GetEnumDefaultValue and SendMessage helpers used for error text, license
        /// codes and progress messages.
        /// </summary>
        private CommonResources.CommonFunctions Common = new CommonResources.CommonFunctions();
        private MD5Comp MD5Comp = new MD5Comp();
        private PWGService.PWGToolServiceReference.pwg3service SRV = new PWGService.PWGToolServiceReference.pwg3service();
        /// <summary>
        /// Stays null until SetTranslate is called, and ErrorText reads it unchecked, so
        /// SetTranslate must come before any ErrorText call.
        /// </summary>
        private Translate LOC;
        private string m_ProductID = "";
        private string m_PackageID = "";
        /// <summary>
        /// Remains null until ValidateSignature succeeds; every call that sends it before then
        /// sends null.
        /// </summary>
        private byte[] m_Signature;
        /// <summary>
        /// Window that receives progress messages; it is IntPtr.Zero until SetMessageHandle is
        /// called.
        /// </summary>
        private IntPtr m_MessageHandle = IntPtr.Zero;

        /// <summary>
        /// Used both as the SOAP proxy timeout and as the timeout of the IsConnected probe request.
        /// </summary>
        private const Int32 SRV_TIMEOUT_ms = 60000;
        /// <summary>
        /// Largest slice requested per segment call: 65536 bytes, 64 KiB.
        /// </summary>
        private const Int32 DWL_SEGMENT_SIZE = 65536;
        /// <summary>
        /// This message number is in the Windows WM_APP range, which starts at 0x8000 and is set
        /// aside for application-defined messages.
        /// </summary>
        private const UInt32 WM_PROGRESS = 0x8001;


        public CPWGToolService()
        {
            SRV.Timeout = SRV_TIMEOUT_ms;
        }


        /// <summary>
        /// IDs are stored before the timeout is set, but nothing is sent to the service until a
        /// method is called.
        /// </summary>
        public CPWGToolService(string id_sn, string cat_prd)
        {
            Init(id_sn, cat_prd);
            SRV.Timeout = SRV_TIMEOUT_ms;
        }


        #region Dispose Method
        //Implement IDisposable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(Boolean disposing)
        {
            // The disposed flag makes repeat calls to Dispose, including the one from the
            // finalizer, do nothing.
            if (!this.disposed)
            {
                // The proxy is a managed object, so it is disposed only on the explicit Dispose
                // path, never from the finalizer.
                if (disposing)
                {
                    // Dispose managed resources.
                    SRV.Dispose();
                }
                disposed = true;
            }
        }

        private Boolean disposed;

        ~CPWGToolService()
        {
            Dispose(false);
        }
        #endregion

        public void Init(string id_sn, string cat_prd)
        {
            this.m_ProductID = id_sn;
            this.m_PackageID = cat_prd;
        }


        public void SetProductID(string id_sn)
        {
            this.m_ProductID = id_sn;
        }


        public void SetPackageID(string cat_prd)
        {
            this.m_PackageID = cat_prd;
        }


        /// <summary>
        /// The UInt16 parameter caps the timeout at 65535 ms, a little over the 60000 ms default.
        /// </summary>
        public void SetTimeout(UInt16 Timeout)
        {
            SRV.Timeout = Timeout;
        }


        public void SetMessageHandle(IntPtr H)
        {
            this.m_MessageHandle = H;
        }


        public void SetTranslate(Translate LOC)
        {
            this.LOC = LOC;
        }


        private void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code, int Value)
        {
            // wParam carries the progress code and lParam the value, for example a byte offset or
            // a total length.
            Common.SendMessage(m_MessageHandle, WM_PROGRESS, (IntPtr)(int)Code, (IntPtr)Value);
        }


        private void ProgressMessage(CommonResources.PROGRESS_MESSAGE Code)
        {
            ProgressMessage(Code, 0);
        }


        private void ProgressMessage(string Text)
        {
            // The text is copied into unmanaged memory and its pointer is sent as lParam together
            // with PM_FILE_NAME.
            Common.SendMessage(m_MessageHandle, WM_PROGRESS, (IntPtr)(int)CommonResources.PROGRESS_MESSAGE.PM_FILE_NAME, System.Runtime.InteropServices.Marshal.StringToHGlobalAuto(Text));
        }


        public bool IsConnected()
        {
            bool RetVal = false;
            Uri Target = new Uri(SRV.Url);
            string Destination = Target.Scheme + Uri.SchemeDelimiter + Target.Host + ":" + Target.Port;

            HttpWebRequest Request;

            try
            {
                Request = (HttpWebRequest)WebRequest.Create(new Uri(Destination));
                Request.Timeout = SRV_TIMEOUT_ms;
                Request.Credentials = CredentialCache.DefaultNetworkCredentials;
                using (HttpWebResponse resp = (HttpWebResponse)Request.GetResponse())
                {
                    // Any status other than 200 counts as not connected. An error status usually
                    // arrives as a WebException, which the catch below also turns into false.
                    RetVal = (resp.StatusCode == HttpStatusCode.OK);
                }
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                RetVal = false;
            }

            return RetVal;
        }


        public string ErrorText(int Code)
        {
            // Enum.ToObject accepts values the enum does not define, so any server code reaches
            // the lookup.
            WBS_ERROR err = (WBS_ERROR)Enum.ToObject(typeof(WBS_ERROR), Code);
            string def_val = Common.GetEnumDefaultValue(err);

            if (!string.IsNullOrEmpty(def_val))
            {
                return LOC.GetString(def_val);
            }
            else
            {
                // A code with no DefaultValue is formatted as hex through the localized template:
                // 161 gives "A1", and a negative code such as -29 gives "FFFFFFE3".
                string err_template = "WBS ERR 0x{0:X2}";
                return LOC.GetString(err_template, Code);
            }
        }


        /// <summary>
        /// The seed is written to the ref parameter only on success, so on ERR_GENERIC the caller's
        /// value is left as it was.
        /// </summary>
        public int GetSignatureSeed(ref long SignatureSeed)
        {
            long l_SignatureSeed = 0;

            try
            {
                l_SignatureSeed = SRV.getseed();
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            SignatureSeed = l_SignatureSeed;
            return (int)WBS_ERROR.ER00;
        }


        public int ValidateSignature(byte[] signature)
        {
            int RetVal = 0;

            try
            {
                RetVal = SRV.auth(m_ProductID, signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // Any non-zero auth reply is returned as it is, and the previously stored signature
            // stays in place.
            if (RetVal != 0)
            {
                return RetVal;
            }

            // A private copy is kept, so later changes to the caller's array do not alter what is
            // sent in later calls.
            m_Signature = new byte[signature.Length];
            Array.Copy(signature, m_Signature, m_Signature.Length);

            return 0;
        }


        public int GetUnlockKey(uint Seed, ref uint Key)
        {
            try
            {
                // Sends the signature stored by ValidateSignature, which must therefore have
                // succeeded first.
                Key = SRV.unlock(m_ProductID, Seed, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // The service reports a rejected signature with this fixed key value, which is turned
            // into INVALID_SIGN; any other key counts as success.
            if (Key == 0xFFFFFFF5)
            {
                return (int)WBS_ERROR.INVALID_SIGN;
            }
            else
            {
                return 0;
            }
        }


        /// <summary>
        /// Appends to UpdInfoList without clearing it, so the caller must pass a non-null list.
        /// UpdVersion is set only when a PROD line is present.
        /// </summary>
        public int MakeDownloadList(ref List<s_UPDFILEINFO> UpdInfoList, ref string UpdVersion)
        {
            int RetVal;

            byte[] UpdInfoRAW = null;
            RetVal = GetUpdInfoFile(ref UpdInfoRAW);

            if (RetVal != 0)
            {
                return RetVal;
            }

            // The blank lines between CR and LF characters are dropped, so both CRLF and LF
            // endings give one entry per line.
            string[] Infos = Encoding.ASCII.GetString(UpdInfoRAW).Split(new char[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);

            // An empty file, or one with a single line, is treated as an error, so a valid file
            // needs at least two non-blank lines.
            if (Infos.Length <= 1)
            {
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            foreach (string s in Infos)
            {
                string[] Tokens = s.Split(new char[] { ';' });

                // Lines starting with "##" are skipped as comments.
                if (Tokens[0].StartsWith("##"))
                {
                    continue;
                }
                else if (Tokens[0].Equals("PROD"))
                {
                    if (Tokens[1] != m_PackageID)
                    {
                        return (int)WBS_ERROR.ERR_GENERIC;
                    }

                    UpdVersion = Tokens[2];
                }
                else
                {
                    // Any other line must have at least five fields, env;name;md5;length;crc, or
                    // the token indexing throws.
                    s_UPDFILEINFO fileInfo = new s_UPDFILEINFO();

                    fileInfo.Environment = Tokens[0];
                    fileInfo.Name = Tokens[1];
                    fileInfo.MD5 = Tokens[2];
                    fileInfo.Length = Convert.ToInt32(Tokens[3]);
                    // The first two characters of the CRC field are dropped before the hex parse,
                    // so "0x1A2B" is read as 0x1A2B.
                    fileInfo.CRC32 = UInt32.Parse(Tokens[4].Substring(2, Tokens[4].Length - 2), NumberStyles.HexNumber);

                    UpdInfoList.Add(fileInfo);
                }
            }

            // This is still the 0 from GetUpdInfoFile, because the loop only leaves early with an
            // error.
            return RetVal;
        }


        public int DownloadFile(s_UPDFILEINFO UpdFileInfo, ref byte[] Data)
        {
            int RetVal;
            byte[] SegmentData = null;
            string RcvMD5 = "";

            ProgressMessage(UpdFileInfo.Name);
            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PM_STARTING, UpdFileInfo.Length);

            // The buffer is sized from the length in the info file, and segments are copied
            // straight into it.
            Data = new byte[UpdFileInfo.Length];

            int DataOffset = 0;
            int SegmentSize = DWL_SEGMENT_SIZE;

            do
            {
                // The last segment is shortened to what remains. For 150000 bytes the offsets are
                // 0, 65536 and 131072, with a final size of 18928. A length of 0 still runs one
                // pass, asking for a zero-byte segment.
                if ((DataOffset + SegmentSize) > UpdFileInfo.Length)
                {
                    SegmentSize = UpdFileInfo.Length - DataOffset;
                }

                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PM_ANALYZE, DataOffset);
                // The server returns the MD5 text for the segment through RcvMD5, which is then
                // checked against the received bytes.
                RetVal = GetFileSegment(UpdFileInfo.Environment, UpdFileInfo.Name, SegmentSize, DataOffset, ref RcvMD5, UpdFileInfo.Length, ref SegmentData);

                if (RetVal != 0)
                {
                    return RetVal;
                }

                // When MD5Comp.Compare returns true for the segment and its MD5 text, the download
                // stops with ERR_GENERIC and the buffer is left partly filled.
                if (MD5Comp.Compare(SegmentData, RcvMD5))
                {
                    return (int)WBS_ERROR.ERR_GENERIC;
                }

                Array.Copy(SegmentData, 0, Data, DataOffset, SegmentSize);

                DataOffset += SegmentSize;
            } while (DataOffset < UpdFileInfo.Length);

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PM_ENDED);

            // The same Compare rule is applied again to the whole assembled file against the MD5
            // from the info line.
            if (MD5Comp.Compare(Data, UpdFileInfo.MD5))
            {
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            return RetVal;
        }


        public int DownloadOriFile(string CalibrationCode, string MasterCode, ref byte[] OriFile)
        {
            int RetVal;
            byte[] SegmentData = null;
            string RcvMD5 = "";
            int FileLength;

            try
            {
                // Negative lengths are service error codes, so they are checked before the buffer
                // is allocated.
                FileLength = (int)SRV.getorilength(m_ProductID, MasterCode, CalibrationCode, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (FileLength < 0)
            {
                return FileLength;
            }

            // OriFile is replaced only after a valid length arrives, so on an earlier failure the
            // caller's array is left as it was.
            OriFile = new byte[FileLength];

            int DataOffset = 0;
            int SegmentSize = DWL_SEGMENT_SIZE;

            do
            {
                // The segment clipping works as in DownloadFile, but no whole-file MD5 check is
                // made after the loop.
                if ((DataOffset + SegmentSize) > FileLength)
                {
                    SegmentSize = FileLength - DataOffset;
                }

                ProgressMessage(CommonResources.PROGRESS_MESSAGE.PM_ANALYZE, DataOffset);
                RetVal = GetOriFileSegment(MasterCode, CalibrationCode, SegmentSize, DataOffset, ref RcvMD5, FileLength, ref SegmentData);

                if (RetVal != 0)
                {
                    return RetVal;
                }

                if (MD5Comp.Compare(SegmentData, RcvMD5))
                {
                    return (int)WBS_ERROR.ERR_GENERIC;
                }

                Array.Copy(SegmentData, 0, OriFile, DataOffset, SegmentSize);

                DataOffset += SegmentSize;
            } while (DataOffset < FileLength);

            ProgressMessage(CommonResources.PROGRESS_MESSAGE.PM_ENDED);

            return RetVal;
        }


        private int GetUpdInfoFile(ref byte[] UpdFile)
        {
            int UpdFileLength;

            try
            {
                // The length request must succeed, and must not be negative, before getupdinfo is
                // called.
                UpdFileLength = (int)SRV.getinfofilelength(m_ProductID, m_PackageID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (UpdFileLength < 0)
            {
                return UpdFileLength;
            }

            UpdFile = new byte[UpdFileLength];
            
            try
            {
                UpdFile = SRV.getupdinfo(m_ProductID, m_PackageID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // A one-byte reply is a status code rather than file data, and its byte value, 0 to
            // 255, is returned as it is.
            if (UpdFile.Length == 1)
            {
                return UpdFile[0];
            }

            return 0;
        }


        private int GetFileSegment(string Sezione, string NomeFile, int lunghezzaSegmento, int offsetSegmento, ref string MD5, int lunghezzaFile, ref byte[] Data)
        {
            try
            {
                Data = SRV.getfile(Sezione, NomeFile, lunghezzaSegmento, offsetSegmento, ref MD5, lunghezzaFile, m_ProductID, m_PackageID);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // A reply exactly one byte long is read as a status, so values such as 0x01 to 0x06
            // map to the RC codes and 0 counts as success.
            if (Data.Length == 1)
            {
                return Data[0];
            }

            return 0;
        }


        private int GetOriFileSegment(string MasterCode, string CodiceCalibrazione, int lunghezzaSegmento, int offsetSegmento, ref string MD5, int lunghezzaFile, ref byte[] Data)
        {
            try
            {
                Data = SRV.getorifile(CodiceCalibrazione, lunghezzaSegmento, offsetSegmento, ref MD5, lunghezzaFile, m_ProductID, MasterCode);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Data.Length == 1)
            {
                return Data[0];
            }

            return 0;
        }


        /// <summary>
        /// Three steps run in order: generate, download, then remove. The first non-zero status is
        /// returned, so a failed download leaves the generated configuration on the server.
        /// </summary>
        public int DownloadCFG(string MasterID, string MasterSN, string SlaveSN, ref byte[] DestBuffer)
        {
            int Status = GenerateCFG(MasterID, MasterSN, SlaveSN);

            if (Status != 0)
            {
                return Status;
            }

            Status = DownloadCFGFile(SlaveSN, ref DestBuffer);

            if (Status != 0)
            {
                return Status;
            }

            Status = RemoveCFG(SlaveSN);

            if (Status != 0)
            {
                return Status;
            }

            return 0;
        }


        private int GenerateCFG(string MasterID, string MasterSN, string UserSN)
        {
            int RetVal;

            try
            {
                RetVal = SRV.generate_cfg(MasterID, MasterSN, UserSN, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (RetVal != 0)
            {
                return RetVal;
            }

            return 0;
        }


        private int DownloadCFGFile(string UserSN, ref byte[] Data)
        {
            int RetVal;
            byte[] SegmentData = null;
            int FileLength;

            try
            {
                // A negative length is a service error code; otherwise it sizes the buffer that
                // the segments fill.
                FileLength = (int)SRV.getcfginfo(UserSN);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (FileLength < 0)
            {
                return FileLength;
            }

            Data = new byte[FileLength];

            int DataOffset = 0;
            int SegmentSize = DWL_SEGMENT_SIZE;

            // This loop clips segments like the other download loops, but it posts no progress and
            // checks no MD5.
            do
            {
                if ((DataOffset + SegmentSize) > FileLength)
                {
                    SegmentSize = FileLength - DataOffset;
                }

                RetVal = GetCFGSegment(UserSN, SegmentSize, DataOffset, FileLength, ref SegmentData);

                if (RetVal != 0)
                {
                    return RetVal;
                }

                Array.Copy(SegmentData, 0, Data, DataOffset, SegmentSize);

                DataOffset += SegmentSize;
            } while (DataOffset < FileLength);

            return 0;
        }


        /// <summary>
        /// Follows the DownloadCFG sequence, but generation is keyed only by the device serial and
        /// sends no signature.
        /// </summary>
        public int DownloadCfgDecoder(string DecoderSN, ref byte[] DestBuffer)
        {
            int Status = GenerateDecoderCFG(DecoderSN);

            if (Status != 0)
            {
                return Status;
            }

            Status = DownloadCFGFile(DecoderSN, ref DestBuffer);

            if (Status != 0)
            {
                return Status;
            }

            Status = RemoveCFG(DecoderSN);

            if (Status != 0)
            {
                return Status;
            }

            return 0;
        }


        private int GenerateDecoderCFG(string id_sn)
        {
            int RetVal;

            try
            {
                RetVal = SRV.generate_cfg_coder(id_sn);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (RetVal != 0)
            {
                return RetVal;
            }

            return 0;
        }


        private int GetCFGSegment(string UserSN, int lunghezzaSegmento, int offsetSegmento, int lunghezzaFile, ref byte[] Data)
        {
            try
            {
                Data = SRV.getcfg(UserSN, lunghezzaSegmento, offsetSegmento, lunghezzaFile);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // A single-byte reply is read as a status, as in the other segment fetches.
            if (Data.Length == 1)
            {
                return Data[0];
            }

            return 0;
        }


        private int RemoveCFG(string UserSN)
        {
            int RetVal;

            try
            {
                RetVal = SRV.remcfg(UserSN);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (RetVal != 0)
            {
                return RetVal;
            }

            return 0;
        }


        /// <summary>
        /// Downloads a configuration that is assumed to exist already on the server, then removes
        /// it; the removal status becomes the result.
        /// </summary>
        public int DownloadCfgDevice(string UserSN, ref byte[] Data)
        {
            int RetVal;

            RetVal = DownloadCFGFile(UserSN, ref Data);

            if (RetVal != 0)
            {
                return RetVal;
            }

            RetVal = RemoveCFG(UserSN);

            return RetVal;
        }


        public int AssignLic(s_ASSIGN_LICENSE PwgLicense)
        {
            int RetVal;

            try
            {
                RetVal = SRV.assign_lic(PwgLicense.MasterID, PwgLicense.MasterSN, m_Signature, PwgLicense.UserSN, PwgLicense.LicenseID, PwgLicense.GroupID);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (RetVal != 0)
            {
                return RetVal;
            }

            return 0;
        }


        /// <summary>
        /// A negative reply is an error code. Zero or more is the credit count, written to
        /// TotCredits only in that case.
        /// </summary>
        public int GetCredits(string MasterID, ref int TotCredits)
        {
            int Response;

            try
            {
                Response = SRV.get_cred_coder(MasterID, m_ProductID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response < 0)
            {
                return Response;
            }
            else
            {
                TotCredits = Response;
                return 0;
            }
        }


        public int TransferCredits(string MasterID, string UserSN, int Credits)
        {
            int Response;

            try
            {
                Response = SRV.trasfer_credit(MasterID, m_ProductID, UserSN, Credits, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            // The raw service reply is returned; this method does not look at its sign or meaning.
            return Response;
        }


        /// <summary>
        /// Works like GetCredits, but identifies the account by m_ProductID alone.
        /// </summary>
        public int GetCreditsPro(ref int TotCredits)
        {
            int Response;

            try
            {
                Response = SRV.get_cred_pro(m_ProductID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response < 0)
            {
                return Response;
            }
            else
            {
                TotCredits = Response;
                return 0;
            }
        }


        public int GetEraseKey(string UserSN, byte[] Seed, ref byte[] Key)
        {
            int Response;

            try
            {
                // Key is passed by ref, so the service's output array replaces the caller's, and
                // the reply code is returned unchanged.
                Response = SRV.erase_pwg(m_ProductID, Seed, ref Key, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            return Response;
        }


        /// <summary>
        /// Makes two service calls. get_abl supplies the license IDs, each with Count 0, then
        /// get_lic supplies the counts. A failure in the second call returns its code, but
        /// LicenseList has already been replaced by the ID-only list.
        /// </summary>
        public int GetLic(string MasterID, ref List<s_LICENSE> LicenseList)
        {
            int Response;
            System.Data.DataSet Licenses = new System.Data.DataSet();

            try
            {
                Response = SRV.get_abl(MasterID, m_ProductID, m_Signature, ref Licenses);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            LicenseList = new List<s_LICENSE>();

            // Only the first table of the returned DataSet is read, and column 0 must hold a
            // string.
            foreach (System.Data.DataRow row in Licenses.Tables[0].Rows)
            {
                object[] DataArray = row.ItemArray;

                s_LICENSE license = new s_LICENSE();

                license.ID = (string)DataArray[0];
                license.Count = 0;
                LicenseList.Add(license);
            }

            System.Data.DataSet AssignedLicenses = new System.Data.DataSet();

            try
            {
                Response = SRV.get_lic(MasterID, m_ProductID, m_Signature, ref AssignedLicenses);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            // For each license the first get_lic row with the same ID sets Count from column 2,
            // and later duplicate rows are ignored.
            for (int i = 0; i < LicenseList.Count; i++)
            {
                foreach (System.Data.DataRow row in AssignedLicenses.Tables[0].Rows)
                {
                    object[] DataArray = row.ItemArray;

                    if ((string)DataArray[0] == LicenseList[i].ID)
                    {
                        s_LICENSE temp = LicenseList[i];
                        temp.Count = Convert.ToInt32(DataArray[2]);
                        LicenseList[i] = temp;
                        break;
                    }
                }
            }

            return 0;
        }


        public int GetGroups(string MasterID, ref List<s_GROUP> GroupList)
        {
            int Response;
            System.Data.DataSet Groups = new System.Data.DataSet();

            try
            {
                Response = SRV.get_grp(MasterID, m_ProductID, m_Signature, ref Groups);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            // The list is replaced rather than appended to, and each row must hold string ID and
            // description plus a numeric credit value.
            GroupList = new List<s_GROUP>();

            foreach (System.Data.DataRow row in Groups.Tables[0].Rows)
            {
                object[] DataArray = row.ItemArray;

                s_GROUP group = new s_GROUP();

                group.ID = (string)DataArray[0];
                group.Description = (string)DataArray[1];
                group.Credits = Convert.ToInt32(DataArray[2]);
                GroupList.Add(group);
            }

            // An empty group table is reported as ER20 even though the call itself succeeded;
            // GroupList is then an empty list.
            if (GroupList.Count == 0)
            {
                return (int)WBS_ERROR.ER20;
            }

            return 0;
        }


        public int GetProductList(string MasterID, DateTime StartDate, ref List<s_PRODUCT> ProductList)
        {
            int Response;
            System.Data.DataSet Serials = new System.Data.DataSet();
            // The start date is sent as text, for example 2 March 2021 13:05 gives "2021-03-02
            // 13:05:00". The quoted colons keep the separator fixed whatever the current culture.
            string strDate = StartDate.ToString("yyyy-MM-dd HH':'mm':'ss");

            try
            {
                Response = SRV.get_sn_list(MasterID, m_ProductID, strDate, m_Signature, ref Serials);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            ProductList = new List<s_PRODUCT>();

            foreach (System.Data.DataRow row in Serials.Tables[0].Rows)
            {
                object[] DataArray = row.ItemArray;

                s_PRODUCT product = new s_PRODUCT();

                product.DeviceSN = (string)DataArray[0];

                // A null license column leaves LicenseID, LicenseDesc and both group fields null.
                if (DataArray[1] != DBNull.Value)
                {
                    product.LicenseID = (string)DataArray[1];
                    product.LicenseDesc = (string)DataArray[2];

                    // Rows whose license code equals the MASTER default value "C" carry no group,
                    // so columns 3 and 4 are read only for other licenses.
                    if (product.LicenseID != Common.GetEnumDefaultValue(LICENSE_TYPE.MASTER))
                    {
                        product.GroupID = (string)DataArray[3];
                        product.GroupDesc = (string)DataArray[4];
                    }
                }
                
                product.CreationDate = Convert.ToDateTime(DataArray[5]);
                // This is a direct unbox, so column 6 must hold a boxed int; a null or another
                // numeric type throws here.
                product.Credits = (int)DataArray[6];
                product.ConfigTemplate = (DataArray[7] != DBNull.Value) ? (string)DataArray[7] : string.Empty;

                ProductList.Add(product);
            }

            return 0;
        }


        public int UploadTemplateName(string MasterID, string UserSN, string TemplateName)
        {
            int Response;

            // Names longer than 200 characters are cut to their first 200, so a 250-character name
            // sends only 200.
            string CutName = (TemplateName.Length > 200) ? TemplateName.Substring(0, 200) : TemplateName;

            try
            {
                Response = SRV.mem_template(UserSN, CutName, MasterID, m_ProductID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            return Response;
        }


        public int UploadStatistics(string MasterID, string EcuID)
        {
            int Response;

            try
            {
                // Sends the product ID, master ID, ECU ID and the stored signature; any non-zero
                // reply is returned as it is.
                Response = SRV.pwg_stat(m_ProductID, MasterID, EcuID, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            return 0;
        }


        public int UploadSwFmwStatistics(string Sw, string Fw)
        {
            int Response;

            try
            {
                // Reports software and firmware version strings for this product, with the same
                // status handling as UploadStatistics.
                Response = SRV.send_info(m_ProductID, Sw, Fw, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            return 0;
        }


        public int UploadDbDiffStatistics(string MasterID, string DBDiff)
        {
            int Response;

            try
            {
                // Works like UploadStatistics, with the DBDiff text in place of the ECU ID.
                Response = SRV.pwg_stat_dbdiff(m_ProductID, MasterID, DBDiff, m_Signature);
            }
            catch (WebException e)
            {
                string str_exc = e.Message;
                return (int)WBS_ERROR.ERR_GENERIC;
            }

            if (Response != 0)
            {
                return Response;
            }

            return 0;
        }


        public int Encrypt(byte[] data, ref byte[] Encoded)
        {
            // Unlike the other calls there is no try/catch, so a WebException reaches the caller
            // instead of becoming ERR_GENERIC.
            return SRV.srvc(data, ref Encoded);
        }


        public int Decrypt(byte[] data, ref byte[] Decoded)
        {
            // Has no exception handling, like Encrypt; the service reply is returned and Decoded
            // is replaced through ref.
            return SRV.srvd(data, ref Decoded);
        }
    }
}
