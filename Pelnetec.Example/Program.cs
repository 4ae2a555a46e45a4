using System;
using Pelnetec.Rest;

namespace Pelnetec.Example
{
    /// <summary>
    /// Does what a client program does with a document and the mapping file beside it.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            string docpath = args[0];
            bool isLiveEdit = NxProxy.isPelnetecDocument(docpath);
            Console.WriteLine("live-edit document: {0}", isLiveEdit);
            if (!isLiveEdit) return 1;
            NxProxy.lockDocument(docpath);
            Console.WriteLine("locked: {0}", NxProxy.isLocked(docpath));
            NxProxy.save(docpath);
            Console.WriteLine("saved");
            NxProxy.unlockDocument(docpath);
            Console.WriteLine("locked: {0}", NxProxy.isLocked(docpath));
            return 0;
        }
    }
}
