// Stand-in for the Office interop assemblies (Word, Excel, PowerPoint and Office core), which no
// registry here serves: only the members the add-in calls.
namespace Microsoft.Office.Core
{
    public interface DocumentProperties
    {
        /// <summary>
        /// Null when the document has no property of that name.
        /// </summary>
        DocumentProperty this[object Index] { get; }
    }

    public interface DocumentProperty
    {
        object Value { get; set; }
    }

    public enum MsoTriState
    {
        msoFalse
    }
}

namespace Microsoft.Office.Interop.Word
{
    public interface _Document
    {
        string FullName { get; }
        object BuiltInDocumentProperties { get; }
        void Save();
        void SaveAs(ref object FileName, ref object o2, ref object o3, ref object o4, ref object o5, ref object o6,
            ref object o7, ref object o8, ref object o9, ref object o10, ref object o11, ref object o12, ref object o13,
            ref object o14, ref object o15, ref object o16);
    }

    public interface Document : _Document
    {
    }
}

namespace Microsoft.Office.Interop.Excel
{
    public enum XlSaveAsAccessMode
    {
        /// <summary>
        /// Here xlShared is 0, unlike in Excel, where it is 2.
        /// </summary>
        xlShared
    }

    public interface _Workbook
    {
        string FullName { get; }
        object BuiltinDocumentProperties { get; }
        void Save();
        void SaveAs(object Filename, object o2, object o3, object o4, object o5, object o6,
            XlSaveAsAccessMode AccessMode, object o8, object o9, object o10, object o11, object o12);
    }

    public interface Workbook : _Workbook
    {
    }
}

namespace Microsoft.Office.Interop.PowerPoint
{
    public enum PpSaveAsFileType
    {
        ppSaveAsDefault
    }

    public interface _Presentation
    {
        string FullName { get; }
        object BuiltInDocumentProperties { get; }
        void Save();
        void SaveAs(string FileName, PpSaveAsFileType FileFormat, Microsoft.Office.Core.MsoTriState EmbedTrueTypeFonts);
    }

    public interface Presentation : _Presentation
    {
    }
}
