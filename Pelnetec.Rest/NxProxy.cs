using System;
using System.Linq;
using System.Web;
using System.Net;
using System.IO;
using Pelnetec.Rest.Contracts;

namespace Pelnetec.Rest
{
    /// <summary>
    /// Pelnetec Proxy class. This class handle over http along with serializing and deserializing data to interact with 
    /// PelnetecServer over Http.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(true)]
    public class NxProxy
    {
        public static string blobPropertyNameField = "blobPropertyName";
        public static string filePropertyNameField = "filenamePropertyName";

        /// <summary>
        /// Called from the windows client.  Docpath is file.
        /// Xml is the document contained in the file.
        /// </summary>
        public static void register(string docpath, string xml)
        {
            //No-op, this is called from within word and excel
        }

        /// <summary>
        /// Called from windows client, the file specified is closed.
        /// </summary>
        public static void close(string docpath)
        {
            //No-op, this is called from within word and excel
        }

        /// <summary>
        /// Checks if the document exists.
        /// </summary>
        /// <param name="docpath"></param>
        /// <returns></returns>
        public static Boolean isPelnetecDocument(string docpath)
        {
            // The mapping file is the document path with its last extension stripped, so
            // "C:\tmp\report.docx" maps to "C:\tmp\report".
            string xmlPath = getXmlFilePath(docpath);
            Boolean exists = System.IO.File.Exists(xmlPath);
            if (exists)
            {
                // Any failure to read or parse the mapping file counts as not a managed document
                // rather than an error.
                try
                {
                    LiveEditDocFromDocPath(docpath);
                    return true;
                }
                catch
                {
                    return false;
                }
            }
            else
                return false;
        }

        /// <summary>
        /// Called from the windows client.  docpath is the current file.
        /// 
        /// Parse the mapping xml based on the file name and call there repository/docRef based url with the file content.
        /// </summary>
        public static void save(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);

            // Saves back to the document the mapping file names, using this local file's content.
            saveDoc(docpath, actionitem, actionitem.document);
        }

        /// <summary>
        /// Saves this local file's content to the target given instead of the one in the mapping
        /// file.
        /// </summary>
        public static void save(string docpath, DocumentFileItem targetDocFileItem)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
           
            saveDoc(docpath, actionitem, targetDocFileItem);
        }

        /// <summary>
        /// Returns null when the path has no dot, and a caller that opens this path then fails.
        /// </summary>
        public static string getXmlFilePath(string docpath)
        {
            // A dot in a folder name also counts when the file itself has none, so "C:\a.b\file"
            // gives "C:\a".
            int lastIndexOf = docpath.LastIndexOf('.');
            if (lastIndexOf != -1) return docpath.Substring(0, lastIndexOf);
            else return null;
        }

        private static void saveDoc(string docpath, LiveEditDocument actionitem, DocumentFileItem targetDocFileItem)
        {
            // The name counts as having an extension if it ends with any authorized extension or
            // with the target's own extension.
            Boolean hasExtension = false;
            foreach (string ext in actionitem.document.authorizedExtensions)
            {
                //Make sure we have an extension
                if (targetDocFileItem.fileName.EndsWith("." + ext))
                {
                    hasExtension = true;
                    break;
                }
            }
            if (!hasExtension)
            {
                hasExtension = targetDocFileItem.fileName.EndsWith("." + targetDocFileItem.fileExtension);
            }
            // The mapping file's extension is appended only when it is set and no known extension
            // was found, e.g. "report" becomes "report.docx".
            if (!String.IsNullOrEmpty(actionitem.document.fileExtension) && !hasExtension)
            {
                // This changes the caller's item, so the new name stays on it after the call.
                targetDocFileItem.fileName = targetDocFileItem.fileName + "." + actionitem.document.fileExtension;
            }
            PelnetecProxy proxy = createProxy(actionitem);

            // Empty when either field path is missing, and the server then gets no field names.
            string queryString = getDestinationFieldPathsQueryString(targetDocFileItem);

            // FileShare.ReadWrite lets the read succeed while the office program still has the
            // file open for writing.
            using (FileStream fileStream = System.IO.File.Open(docpath,FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			    proxy.UploadFile(targetDocFileItem.repository, targetDocFileItem.docRef, targetDocFileItem.fileName, queryString, fileStream);
        }

        /// <summary>
        /// Builds a client that carries the browser session's cookies, all bound to the base URL
        /// from the mapping file.
        /// </summary>
        private static PelnetecProxy createProxy(LiveEditDocument actionitem)
        {
            PelnetecProxy proxy = new PelnetecProxy(new HttpClient());
            CookieContainer cookieContainer = new CookieContainer();
            // Each cookie is added under the base URL so that GetCookies below returns all of them
            // for that address.
            foreach (CookieInfo cookie in actionitem.requestInfo.cookies)
                cookieContainer.Add(new Uri(actionitem.requestInfo.BaseUrl), new Cookie(cookie.name, cookie.value));
            proxy.Context.Cookies = cookieContainer.GetCookies(new Uri(actionitem.requestInfo.BaseUrl));
            proxy.BaseUri = actionitem.requestInfo.BaseUrl;
            return proxy;
        }

        /// <summary>
        /// Return true if the document at the docpath is branded as a new document.
        /// </summary>
        public static Boolean isNew(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            // A document with no docRef in its mapping file has not been created on the server
            // yet.
            return (string.IsNullOrEmpty(actionitem.document.docRef));
        }

        /// <summary>
        /// Throws if the mapping file is missing or its XML does not parse.
        /// </summary>
        private static LiveEditDocument LiveEditDocFromDocPath(string docpath)
        {
            string xmlPath = getXmlFilePath(docpath);
            
            using (FileStream fs = File.OpenRead(xmlPath))
            {
                return SerializationHelper.Deserialize<LiveEditDocument>(fs);
            }
        }

        /// <summary>
        /// Business Method : 
        /// Get the file extension
        /// </summary>
        public static string getFileExtention(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            return actionitem.document.fileExtension;
        }

        /// <summary>
        /// Business Method : 
        /// Create the collection
        /// </summary>
        public static DocumentFileItem[] getLocations(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);

            PelnetecProxy proxy = createProxy(actionitem);
            // Asks the server which folders can hold a document of this type.
            ContainerList containers = proxy.CreationContainerList(actionitem.document.type);
            return containers.Containers.ToArray();
        }

        /// <summary>
        /// Business Method : 
        /// Create the doc file in the parent
        /// </summary>
        public static DocumentFileItem createDocFile(string docpath,
            DocumentFileItem parent,
            string title,
            string fileName,
            string description)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            PelnetecProxy proxy = createProxy(actionitem);
            // The new document is created under the chosen parent, with the type from the mapping
            // file.
            return proxy.CreateDocument(parent.repository, parent.docRef, 
                actionitem.document.type, fileName, title, description);
        }

        /// <summary>
        /// Business Method : Lock
        /// Lock the document specified
        /// </summary>
        /// <param name="docpath"></param>
        /// <param name="document"></param>
        public static void lockDocument(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            lockDocument(docpath, actionitem, actionitem.document);
        }

        public static void lockDocument(string docpath, DocumentFileItem document)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            lockDocument(docpath, actionitem, document);
        }

        /// <summary>
        /// The mapping file supplies only the session and server address; the target document may
        /// differ from it.
        /// </summary>
        public static void lockDocument(string docpath, LiveEditDocument actionitem, DocumentFileItem document)
        {
            PelnetecProxy proxy = createProxy(actionitem);
            proxy.Lock(document.repository, document.docRef);
        }

        /// <summary>
        /// Business Method : UnLock
        /// Unlock the document specified
        /// </summary>
        /// <param name="docpath"></param>
        /// <param name="document"></param>
        public static void unlockDocument(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            unlockDocument(docpath, actionitem, actionitem.document);
        }

        public static void unlockDocument(string docpath, DocumentFileItem document)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            unlockDocument(docpath, actionitem, document);
        }

        public static void unlockDocument(string docpath, LiveEditDocument actionitem, DocumentFileItem document)
        {
            PelnetecProxy proxy = createProxy(actionitem);
            proxy.Unlock(document.repository, document.docRef);
        }


        /// <summary>
        /// Business Method : GetLock
        /// Return true if the document specified is locked.
        /// </summary>
        /// <param name="docpath"></param>
        /// <param name="document"></param>
        public static Boolean isLocked(string docpath)
        {
            LiveEditDocument actionitem = LiveEditDocFromDocPath(docpath);
            PelnetecProxy proxy = createProxy(actionitem);
            LockResponse lockResponse = proxy.LockStatus(actionitem.document.repository, actionitem.document.docRef);
            // Only StatusLocked counts as locked; any other response gives false.
            return lockResponse == LockResponse.StatusLocked;
        }

        /// <summary>
        /// Tells the server which properties receive the file name and the content, e.g.
        /// "?filenamePropertyName=a%3ab&amp;blobPropertyName=c".
        /// </summary>
        public static string getDestinationFieldPathsQueryString(DocumentFileItem docitem)
        {
            // Both field paths must be set, and otherwise no query string is sent.
            string queryString = "";
            if (!String.IsNullOrEmpty(docitem.blobFieldPath) && !String.IsNullOrEmpty(docitem.filenameFieldPath))
            {
                queryString = "?" 
                    + HttpUtility.UrlEncode(filePropertyNameField) + "=" + HttpUtility.UrlEncode(docitem.filenameFieldPath)
                    + "&" 
                    + HttpUtility.UrlEncode(blobPropertyNameField) + "=" + HttpUtility.UrlEncode(docitem.blobFieldPath);
            }
            return queryString;
        }

    }
}
