// Stand-in for the Pelnetec server, which cannot be had here: a small working replacement of the
// REST routes that Pelnetec.Rest calls, on HttpListener bound to 127.0.0.1. Settings in App.config.
using System;
using System.Configuration;
using System.IO;
using System.Linq;

namespace Pelnetec.Server
{
    public static class Program
    {
        public static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            string uploads = Path.Combine(folder, settings["uploadFolder"]);
            var sessions = settings["sessions"].Split(';').Select(s => s.Split('=')).ToDictionary(s => s[0], s => s[1]);
            string url = "http://127.0.0.1:" + settings["port"] + "/";
            PelnetecServer server = new PelnetecServer(url, Path.Combine(folder, settings["dataFile"]), uploads, sessions);
            Console.WriteLine("Pelnetec server stand-in on {0}, uploads in {1}", url, uploads);
            server.Run();
        }
    }
}
