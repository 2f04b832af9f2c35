namespace PWGService.Properties {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder.
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un nome di membro, modificare il file con estensione ResX ed eseguire nuovamente lo strumento ResGen con l'opzione /str oppure ricompilare il progetto in Visual Studio.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PWGService.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando la classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Tentativo di connessione a Internet...
        /// </summary>
        internal static string IDS_CONNECTING_INTERNET {
            get {
                return ResourceManager.GetString("IDS_CONNECTING_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento file di configurazione...  {0}% completato.
        /// </summary>
        internal static string IDS_DWL_CONFIG_FILES {
            get {
                return ResourceManager.GetString("IDS_DWL_CONFIG_FILES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento flag di abilitazione...  {0}%.
        /// </summary>
        internal static string IDS_DWL_ENABLE_FLAGS {
            get {
                return ResourceManager.GetString("IDS_DWL_ENABLE_FLAGS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento installatore...  {0}% comp.
        /// </summary>
        internal static string IDS_DWL_INSTALLER {
            get {
                return ResourceManager.GetString("IDS_DWL_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento          {0}% comp.
        /// </summary>
        internal static string IDS_DWL_TEST_PROTOCOLS {
            get {
                return ResourceManager.GetString("IDS_DWL_TEST_PROTOCOLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Scaricamento aggiornamenti {0}% comp..
        /// </summary>
        internal static string IDS_DWL_UPGRADES {
            get {
                return ResourceManager.GetString("IDS_DWL_UPGRADES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ottenimento informazioni su aggiornamenti disponibili per N/A...
        /// </summary>
        internal static string IDS_GETTING_INFO {
            get {
                return ResourceManager.GetString("IDS_GETTING_INFO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessuna connessione a Internet..
        /// </summary>
        internal static string IDS_NO_INTERNET {
            get {
                return ResourceManager.GetString("IDS_NO_INTERNET", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verifica esistenza nuova licenza...
        /// </summary>
        internal static string IDS_SEARCH_FOR_LICENSE {
            get {
                return ResourceManager.GetString("IDS_SEARCH_FOR_LICENSE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Verifica esistenza aggiornamento.
        /// </summary>
        internal static string IDS_SEARCH_FOR_UPGRADES {
            get {
                return ResourceManager.GetString("IDS_SEARCH_FOR_UPGRADES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ricerca installatore...
        /// </summary>
        internal static string IDS_SEARCH_INSTALLER {
            get {
                return ResourceManager.GetString("IDS_SEARCH_INSTALLER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Server remoto non disponibile.
        /// </summary>
        internal static string IDS_SERVER_ERROR {
            get {
                return ResourceManager.GetString("IDS_SERVER_ERROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Ultimo aggiornamento disponibile {0} effettuato..
        /// </summary>
        internal static string IDS_UPGRADE_OK {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_OK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Nessun aggiornamento disponibile. Attuale: {0}..
        /// </summary>
        internal static string IDS_UPGRADE_PRESENT {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_PRESENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Cerca una stringa localizzata simile a Attenzione, aggiornamento da effettuare!.
        /// </summary>
        internal static string IDS_UPGRADE_WRONG {
            get {
                return ResourceManager.GetString("IDS_UPGRADE_WRONG", resourceCulture);
            }
        }
    }
}
