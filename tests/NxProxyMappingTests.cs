using System.IO;
using Pelnetec.Rest;
using Pelnetec.Rest.Contracts;
using Xunit;

namespace Pelnetec.Tests
{
    public class NxProxyMappingTests
    {
        static string WriteDocument(string mapping)
        {
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            string docpath = Path.Combine(folder, "report.docx");
            File.WriteAllText(docpath, "content");
            if (mapping != null) File.WriteAllText(Path.Combine(folder, "report"), mapping);
            return docpath;
        }

        static string Mapping(string docRef)
        {
            return "<LiveEditDocument><document><repository>default</repository><docRef>" + docRef
                + "</docRef><fileExtension>docx</fileExtension></document>"
                + "<requestInfo><BaseUrl>http://localhost/</BaseUrl></requestInfo></LiveEditDocument>";
        }

        [Fact]
        public void MappingFileBesideTheDocumentDescribesIt()
        {
            string docpath = WriteDocument(Mapping("doc-1"));

            Assert.Equal(docpath.Substring(0, docpath.Length - 5), NxProxy.getXmlFilePath(docpath));
            Assert.True(NxProxy.isPelnetecDocument(docpath));
            Assert.False(NxProxy.isNew(docpath));
            Assert.Equal("docx", NxProxy.getFileExtention(docpath));
            Assert.True(NxProxy.isNew(WriteDocument(Mapping(""))));
        }

        [Fact]
        public void MissingOrUnreadableMappingFileIsNoLiveEditDocument()
        {
            Assert.False(NxProxy.isPelnetecDocument(WriteDocument(null)));
            Assert.False(NxProxy.isPelnetecDocument(WriteDocument("<LiveEditDocument><document>")));
        }

        [Fact]
        public void FieldPathsQueryNeedsBothPaths()
        {
            DocumentFileItem item = new DocumentFileItem { filenameFieldPath = "file:filename", blobFieldPath = "file:content" };
            Assert.Equal("?filenamePropertyName=file%3afilename&blobPropertyName=file%3acontent",
                NxProxy.getDestinationFieldPathsQueryString(item));
            item.blobFieldPath = null;
            Assert.Equal("", NxProxy.getDestinationFieldPathsQueryString(item));
        }
    }
}
