// Stand-in for Office itself: a Word document, an Excel workbook and a PowerPoint presentation over
// a local file, with the built-in properties Title, Subject and Comments held in memory.
using System.Collections.Generic;
using System.IO;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Excel;
using Microsoft.Office.Interop.PowerPoint;

namespace OfficeStandIn
{
    public class Property : DocumentProperty
    {
        public object Value { get; set; }
    }

    public class Properties : DocumentProperties
    {
        readonly Dictionary<string, DocumentProperty> byName = new Dictionary<string, DocumentProperty>
        {
            { "Title", new Property() }, { "Subject", new Property() }, { "Comments", new Property() }
        };

        public DocumentProperty this[object Index]
        {
            get
            {
                DocumentProperty property;
                // An unknown name gives null in this stub. Office throws instead, and it also
                // knows many more built-in names than Title, Subject and Comments.
                byName.TryGetValue((string)Index, out property);
                return property;
            }
        }
    }

    /// <summary>
    /// The file's content, read when it is opened; Save writes it back.
    /// </summary>
    public abstract class HostDocument
    {
        readonly byte[] content;
        public string FullName { get; private set; }
        public object BuiltInDocumentProperties { get; } = new Properties();

        protected HostDocument(string path)
        {
            FullName = Path.GetFullPath(path);
            content = File.ReadAllBytes(FullName);
        }

        public void Save()
        {
            File.WriteAllBytes(FullName, content);
        }

        protected void SaveTo(object fileName)
        {
            FullName = Path.GetFullPath((string)fileName);
            Save();
        }
    }

    public class WordDocument : HostDocument, Microsoft.Office.Interop.Word.Document
    {
        public WordDocument(string path) : base(path) { }

        /// <summary>
        /// This stub ignores every argument but the file name and writes back the bytes it read at
        /// open, unlike Word, which saves the edited content in the chosen format.
        /// </summary>
        public void SaveAs(ref object FileName, ref object o2, ref object o3, ref object o4, ref object o5, ref object o6,
            ref object o7, ref object o8, ref object o9, ref object o10, ref object o11, ref object o12, ref object o13,
            ref object o14, ref object o15, ref object o16)
        {
            SaveTo(FileName);
        }
    }

    public class ExcelWorkbook : HostDocument, Workbook
    {
        public ExcelWorkbook(string path) : base(path) { }

        public object BuiltinDocumentProperties { get { return BuiltInDocumentProperties; } }

        public void SaveAs(object Filename, object o2, object o3, object o4, object o5, object o6,
            XlSaveAsAccessMode AccessMode, object o8, object o9, object o10, object o11, object o12)
        {
            SaveTo(Filename);
        }
    }

    public class PowerPointPresentation : HostDocument, Presentation
    {
        public PowerPointPresentation(string path) : base(path) { }

        public void SaveAs(string FileName, PpSaveAsFileType FileFormat, MsoTriState EmbedTrueTypeFonts)
        {
            SaveTo(FileName);
        }
    }
}
