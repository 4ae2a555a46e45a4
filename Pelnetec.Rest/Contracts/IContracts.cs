/*
 * Declares the server operations a client proxy offers: uploading files, locking and unlocking,
 * creating and browsing documents. Each one is addressed by repository and document reference, and
 * each is sent with the proxy's cookie context and base address. LiveEditAction names three
 * editing modes.
 */
using System.IO;
using System.Threading;
using System.Xml.Serialization;


namespace Pelnetec.Rest.Contracts
{
    public interface IPelnetecContract
    {

        /// <summary>
        /// Callers set the Context cookies and BaseUri before calling any operation, as NxProxy's
        /// createProxy does for its proxy.
        /// </summary>
        WebContext Context { get; set; }
        string BaseUri { get; set; }

  
        void UploadFile(string repository, string docRef, string fileName, Stream data);
        void PluginUpload(string repository, string docRef, string serverPath, string filePath, string seamConversationId);

        // Safe editing
        LockResponse Lock(string repository, string docRef);
        LockResponse Unlock(string repository, string docRef);
        /// <summary>
        /// NxProxy.isLocked counts only StatusLocked from this call as locked; every other value
        /// reads as unlocked.
        /// </summary>
        LockResponse LockStatus(string repository, string docRef);

        
        
        DocumentFileItem CreateDocument(string repository, string parentDocId, string docType, string fileName, string title, string description);
        ContainerList CreationContainerList(string docType);

        DocumentList BrowseDocument(string repository, string docId);
    }

    public enum LiveEditAction
    {
        edit,
        createFromTemplate,
        create
    }

   
}
