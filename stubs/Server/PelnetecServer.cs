// Stand-in for the Pelnetec server: the repository is held in memory, read at start from a data
// file; uploaded content is written under a folder.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using System.Xml.Serialization;
using Pelnetec.Rest;
using Pelnetec.Rest.Contracts;

namespace Pelnetec.Server
{
    /// <summary>
    /// A folder or a document of the repository.
    /// </summary>
    public class Node
    {
        public string Id, Title, Type, FileName, LockOwner;
        public Node Parent;
        public string[] AcceptedTypes;
        public Dictionary<string, string> Fields = new Dictionary<string, string>();
    }

    public class PelnetecServer
    {
        public const string SessionCookie = "JSESSIONID";
        public readonly List<Node> Nodes = new List<Node>();
        readonly HttpListener listener = new HttpListener();
        readonly string repository, uploads;
        readonly IDictionary<string, string> sessions;

        class Fault : Exception
        {
            public readonly string Class;
            public Fault(string message, string @class) : base(message) { Class = @class; }
        }

        public PelnetecServer(string url, string dataFile, string uploads, IDictionary<string, string> sessions)
        {
            XElement root = XElement.Load(dataFile);
            repository = (string)root.Attribute("name");
            foreach (XElement element in root.Elements()) load(element, null);
            this.uploads = uploads;
            this.sessions = sessions;
            listener.Prefixes.Add(url);
        }

        void load(XElement element, Node parent)
        {
            Nodes.Add(new Node
            {
                Id = (string)element.Attribute("id"),
                Title = (string)element.Attribute("title"),
                Type = (string)element.Attribute("type") ?? "Folder",
                FileName = (string)element.Attribute("fileName"),
                AcceptedTypes = ((string)element.Attribute("types") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries),
                Parent = parent
            });
            foreach (XElement child in element.Elements()) load(child, Nodes.Last());
        }

        /// <summary>
        /// Serves requests one at a time until Stop.
        /// </summary>
        public void Run()
        {
            listener.Start();
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = listener.GetContext(); }
                catch (Exception) { return; }
                using (HttpListenerResponse response = context.Response)
                {
                    // One request a connection: the client never reuses one that the listener has dropped.
                    response.KeepAlive = false;
                    Cookie cookie = context.Request.Cookies[SessionCookie];
                    string user;
                    if (cookie == null || !sessions.TryGetValue(cookie.Value, out user))
                    {
                        response.StatusCode = 401;
                        continue;
                    }
                    string reply;
                    try { reply = handle(context.Request, user); }
                    catch (Exception e)
                    {
                        response.StatusCode = 500;
                        reply = e.Message;
                    }
                    response.ContentType = "text/xml; charset=utf-8";
                    byte[] bytes = Encoding.UTF8.GetBytes(reply);
                    response.OutputStream.Write(bytes, 0, bytes.Length);
                }
            }
        }

        public void Start()
        {
            new Thread(Run) { IsBackground = true }.Start();
            while (!listener.IsListening) Thread.Sleep(10);
        }

        public void Stop()
        {
            listener.Close();
        }

        string handle(HttpListenerRequest request, string user)
        {
            string[] p = request.Url.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries)
                .Skip(1).Select(Uri.UnescapeDataString).ToArray();
            string route = p.Length == 1 ? p[0] : p.Length == 4 && p[3] == "uploadFile" ? p[3] : p.Length > 2 ? p[2] : "";
            NameValueCollection query = request.QueryString;
            try
            {
                if (route == "creationContainerList")
                    return xml(new ContainerList { Containers = Nodes.Where(n => n.AcceptedTypes.Contains(query["docType"])).Select(item).ToList() });
                if (p[0] != repository) throw new Fault("No repository " + p[0], "RepositoryNotFoundException");
                Node node = Nodes.FirstOrDefault(n => n.Id == p[1]);
                if (node == null) throw new Fault("No document " + p[1], "DocumentNotFoundException");
                switch (route)
                {
                    case "uploadFile":
                        node.FileName = p[2];
                        node.Fields[query["filenamePropertyName"] ?? "file:filename"] = p[2];
                        node.Fields[query["blobPropertyName"] ?? "file:content"] = write(node, p[2], request.InputStream);
                        return "";
                    case "pluginUpload":
                        return pluginUpload(node, string.Join("/", p.Skip(3)), query["conversationId"], request);
                    case "Locking":
                        return lockOperation(node, p[3], user);
                    case "createDocument":
                        if (!node.AcceptedTypes.Contains(query["docType"]))
                            throw new Fault(node.Title + " does not accept documents of type " + query["docType"], "DocumentTypeException");
                        Node created = new Node { Id = Guid.NewGuid().ToString("N"), Title = query["dublincore:title"], Type = query["docType"], FileName = query["filename"], AcceptedTypes = new string[0], Parent = node };
                        created.Fields["dublincore:description"] = query["dublincore:description"];
                        Nodes.Add(created);
                        return xml(item(created));
                    case "browse":
                        return xml(new DocumentList { Documents = Nodes.Where(n => n.Parent == node).Select(n => new DocumentInfo { Id = n.Id, Title = n.Title, Name = n.FileName, Type = n.Type }).ToList() });
                }
                throw new Fault("No route " + request.Url.AbsolutePath, "NotFoundException");
            }
            catch (Fault fault)
            {
                if (route == "Locking")
                    return new XElement("error", new XAttribute("message", fault.Message), new XAttribute("class", fault.Class)).ToString();
                if (route == "pluginUpload")
                    return (fault.Class == "SECURITY_ERROR" ? fault.Class : "TRANSF_ERROR") + " (" + p[1] + ")| " + fault.Message;
                return xml(new RestFault { Message = fault.Message, Class = fault.Class });
            }
        }

        string lockOperation(Node node, string operation, string user)
        {
            string code;
            if (operation == "status")
                code = node.LockOwner == null ? "NOTLOCKED" : "LOCKED";
            else if (operation == "lock")
            {
                code = node.LockOwner == null ? "OK" : node.LockOwner == user ? "ALREADYLOCKEDBYYOU" : "ALREADYLOCKED";
                if (node.LockOwner == null) node.LockOwner = user;
            }
            else if (operation == "unlock")
            {
                if (node.LockOwner != null && node.LockOwner != user)
                    throw new Fault("Document " + node.Id + " is locked by " + node.LockOwner, "LockException");
                code = node.LockOwner == null ? "NOT LOCKED" : "OK";
                node.LockOwner = null;
            }
            else throw new Fault("No locking operation " + operation, "NotFoundException");
            return new XElement("document", new XAttribute("code", code)).ToString();
        }

        /// <summary>
        /// Takes the file of a multipart/form-data body and writes it under the given folder.
        /// </summary>
        string pluginUpload(Node node, string folder, string conversationId, HttpListenerRequest request)
        {
            if (string.IsNullOrEmpty(conversationId)) throw new Fault("no conversation", "SECURITY_ERROR");
            if (folder.Split('/').Contains("..")) throw new Fault("the path leaves the document", "SECURITY_ERROR");
            // Latin-1 keeps every byte as one character, so the file's bytes come back unchanged.
            Encoding latin1 = Encoding.GetEncoding("ISO-8859-1");
            string body = new StreamReader(request.InputStream, latin1).ReadToEnd();
            string boundary = "\r\n--" + request.ContentType.Split(new[] { "boundary=" }, StringSplitOptions.None).Last();
            int name = body.IndexOf("filename=\"");
            if (name == -1) throw new Fault("no file in the request", "TRANSF_ERROR");
            name += "filename=\"".Length;
            string fileName = Path.GetFileName(body.Substring(name, body.IndexOf('"', name) - name));
            int start = body.IndexOf("\r\n\r\n", name) + 4;
            string content = body.Substring(start, body.IndexOf(boundary, start) - start);
            write(node, Path.Combine(folder, fileName), new MemoryStream(latin1.GetBytes(content)));
            return "";
        }

        string write(Node node, string relativePath, Stream content)
        {
            string path = Path.Combine(uploads, node.Id, relativePath);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            using (FileStream file = File.Create(path)) content.CopyTo(file);
            return path;
        }

        DocumentFileItem item(Node node)
        {
            return new DocumentFileItem
            {
                title = node.Title, repository = repository, docRef = node.Id, type = node.Type, fileName = node.FileName,
                fileExtension = Path.GetExtension(node.FileName ?? "").TrimStart('.')
            };
        }

        static string xml(object value)
        {
            StringWriter writer = new StringWriter();
            using (XmlWriter xmlWriter = XmlWriter.Create(writer, new XmlWriterSettings { OmitXmlDeclaration = true }))
                new XmlSerializer(value.GetType()).Serialize(xmlWriter, value);
            return writer.ToString();
        }
    }
}
