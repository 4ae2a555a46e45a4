using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Pelnetec.Rest;
using Pelnetec.Server;

namespace Pelnetec.Tests
{
    /// <summary>
    /// The server stand-in on a free loopback port, with the sample repository, and documents whose
    /// mapping files point at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly string BaseUrl, Uploads;
        public readonly PelnetecServer Server;
        readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

        public ServerFixture()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            Uploads = Path.Combine(folder, "uploads");
            Server = new PelnetecServer(BaseUrl, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml"), Uploads,
                new Dictionary<string, string> { { "alice-session", "alice" }, { "bob-session", "bob" } });
            Server.Start();
        }

        public Node Node(string id)
        {
            return Server.Nodes.Find(n => n.Id == id);
        }

        /// <summary>
        /// Writes a document and its mapping file, in alice's session.
        /// </summary>
        public string Document(string fileName, string content, string docRef, string fieldPaths = "")
        {
            string docpath = Path.Combine(Directory.CreateDirectory(Path.Combine(folder, Path.GetRandomFileName())).FullName, fileName);
            File.WriteAllText(docpath, content);
            File.WriteAllText(NxProxy.getXmlFilePath(docpath), "<LiveEditDocument><document><repository>default</repository><docRef>" + docRef
                + "</docRef><type>File</type><fileName>" + fileName + "</fileName><fileExtension>" + Path.GetExtension(fileName).Substring(1)
                + "</fileExtension>" + fieldPaths + "</document><requestInfo><BaseUrl>" + BaseUrl
                + "</BaseUrl><cookies><CookieInfo><name>JSESSIONID</name><value>alice-session</value></CookieInfo></cookies></requestInfo></LiveEditDocument>");
            return docpath;
        }

        public PelnetecProxy Proxy(string session)
        {
            PelnetecProxy proxy = new PelnetecProxy(new HttpClient()) { BaseUri = BaseUrl };
            proxy.Context.Cookies.Add(new Cookie(PelnetecServer.SessionCookie, session, "/", "127.0.0.1"));
            return proxy;
        }

        public void Dispose()
        {
            Server.Stop();
        }
    }
}
