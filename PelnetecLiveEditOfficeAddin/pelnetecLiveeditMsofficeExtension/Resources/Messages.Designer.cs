namespace pelnetecLiveeditMsofficeExtension.Resources {
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la consultation des chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Messages {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Messages() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager mise en cache utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("pelnetecLiveeditMsofficeExtension.Resources.Messages", typeof(Messages).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        ///   Recherche une chaîne localisée et semblable à Do you want to save it in Pelnetec ?.
        /// </summary>
        internal static string CONFIRM_SAVE {
            get {
                return ResourceManager.GetString("CONFIRM_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Your document is not a live edit document..
        /// </summary>
        internal static string DOCUMENT_LOCKED {
            get {
                return ResourceManager.GetString("DOCUMENT_LOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à This document has not been retrieved from Pelnetec..
        /// </summary>
        internal static string DOCUMENT_NOT_RETRIEVED {
            get {
                return ResourceManager.GetString("DOCUMENT_NOT_RETRIEVED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à This document has not been locked..
        /// </summary>
        internal static string DOCUMENT_UNLOCKED {
            get {
                return ResourceManager.GetString("DOCUMENT_UNLOCKED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Please enter a file name with an {0} extension.
        /// </summary>
        internal static string ERROR_NO_EXTENSION {
            get {
                return ResourceManager.GetString("ERROR_NO_EXTENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Please select a new parent Document.
        /// </summary>
        internal static string ERROR_NO_LOCATION {
            get {
                return ResourceManager.GetString("ERROR_NO_LOCATION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Document title field is required.
        /// </summary>
        internal static string ERROR_NO_TITLE {
            get {
                return ResourceManager.GetString("ERROR_NO_TITLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à An error occured..
        /// </summary>
        internal static string ERROR_OCCURRED {
            get {
                return ResourceManager.GetString("ERROR_OCCURRED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Document title cannot contain the character &apos;/&apos;.
        /// </summary>
        internal static string ERROR_TITLE_SLASHED {
            get {
                return ResourceManager.GetString("ERROR_TITLE_SLASHED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Document status.
        /// </summary>
        internal static string LOCK_UNLOCK_CAPTION {
            get {
                return ResourceManager.GetString("LOCK_UNLOCK_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à No.
        /// </summary>
        internal static string NO {
            get {
                return ResourceManager.GetString("NO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à No location found for this document..
        /// </summary>
        internal static string NO_LOCATION_FOUND {
            get {
                return ResourceManager.GetString("NO_LOCATION_FOUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Specified location not found. Please select a new parent Document.
        /// </summary>
        internal static string NO_PARENT_DOCUMENT {
            get {
                return ResourceManager.GetString("NO_PARENT_DOCUMENT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à No active session with Pelnetec was found.  Your document will be saved locally and you may retry to save it in Pelnetec when your session becomes active again..
        /// </summary>
        internal static string PELNETEC_SESSION_CLOSED_SAVE_DOCUMENT_LOCALLY {
            get {
                return ResourceManager.GetString("PELNETEC_SESSION_CLOSED_SAVE_DOCUMENT_LOCALLY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Remember my choice next time.
        /// </summary>
        internal static string REMEMBER_MY_CHOICE {
            get {
                return ResourceManager.GetString("REMEMBER_MY_CHOICE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Save In Pelnetec.
        /// </summary>
        internal static string SAVE_IN_PELNETEC_CAPTION {
            get {
                return ResourceManager.GetString("SAVE_IN_PELNETEC_CAPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Unable to save document locally.  Cannot update Pelnetec.
        /// </summary>
        internal static string UNABLE_TO_SAVE {
            get {
                return ResourceManager.GetString("UNABLE_TO_SAVE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Unable to save your document locally, but the document has been updated in Pelnetec. Please save it anyway..
        /// </summary>
        internal static string UNABLE_TO_SAVE_BUT_UPLOADING {
            get {
                return ResourceManager.GetString("UNABLE_TO_SAVE_BUT_UPLOADING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée et semblable à Yes.
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
