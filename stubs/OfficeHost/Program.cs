// Stand-in for Office as the add-in's host: opens the file it is given as a Word document, an
// Excel workbook or a PowerPoint presentation, by its extension, and calls the add-in's save.
using System;
using System.IO;
using OfficeStandIn;
using PelnetecLiveEditOfficeAddin;

namespace OfficeHost
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            new ThisAddIn().SaveInPelnetec(Open(args[0]));
        }

        /// <summary>
        /// Null for a file none of the three opens.
        /// </summary>
        public static HostDocument Open(string path)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".doc": case ".docx": return new WordDocument(path);
                case ".xls": case ".xlsx": return new ExcelWorkbook(path);
                case ".ppt": case ".pptx": return new PowerPointPresentation(path);
                default: return null;
            }
        }
    }
}
