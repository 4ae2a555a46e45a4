using System.IO;
using System.Linq;
using System.Net;
using Pelnetec.Rest;
using Pelnetec.Rest.Contracts;
using Xunit;

namespace Pelnetec.Tests
{
    /// <summary>
    /// NxProxy and PelnetecProxy over HttpClient against the server stand-in.
    /// </summary>
    public class LibraryTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture fixture;

        public LibraryTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void SaveSendsTheContentWithTheFieldPaths()
        {
            string docpath = fixture.Document("report.docx", "first version", "report",
                "<blobFieldPath>my:content</blobFieldPath><filenameFieldPath>my:name</filenameFieldPath>");

            NxProxy.save(docpath);

            Assert.Equal("report.docx", fixture.Node("report").Fields["my:name"]);
            Assert.Equal("first version", File.ReadAllText(fixture.Node("report").Fields["my:content"]));
        }

        [Fact]
        public void SaveToAnotherTargetAppendsTheExtension()
        {
            string docpath = fixture.Document("report.docx", "copied", "report");
            DocumentFileItem target = new DocumentFileItem { repository = "default", docRef = "report", fileName = "copy" };

            NxProxy.save(docpath, target);

            Assert.Equal("copy.docx", target.fileName);
            Assert.Equal("copy.docx", fixture.Node("report").FileName);
            Assert.Equal("copied", File.ReadAllText(fixture.Node("report").Fields["file:content"]));
        }

        [Fact]
        public void DocumentCreatedUnderALocationIsBrowsable()
        {
            string docpath = fixture.Document("budget.docx", "", "");

            DocumentFileItem[] locations = NxProxy.getLocations(docpath);
            Assert.Equal(new[] { "Workspaces", "Templates" }, locations.Select(l => l.title));
            DocumentFileItem created = NxProxy.createDocFile(docpath, locations[1], "Budget", "budget.docx", "Next year");

            DocumentInfo found = fixture.Proxy("alice-session").BrowseDocument("default", "templates").Documents.Single();
            Assert.Equal(created.docRef, found.Id);
            Assert.Equal("Budget", found.Title);
            Assert.Equal("budget.docx", found.Name);
        }

        [Fact]
        public void LocksBelongToASession()
        {
            string docpath = fixture.Document("notes.docx", "", "workspaces");
            PelnetecProxy alice = fixture.Proxy("alice-session"), bob = fixture.Proxy("bob-session");

            NxProxy.lockDocument(docpath);
            Assert.True(NxProxy.isLocked(docpath));
            Assert.Equal(LockResponse.LockedByYou, alice.Lock("default", "workspaces"));
            Assert.Equal(LockResponse.LockedByAnother, bob.Lock("default", "workspaces"));
            RestException refused = Assert.Throws<RestException>(() => bob.Unlock("default", "workspaces"));
            Assert.Equal("LockException", refused.Class);

            NxProxy.unlockDocument(docpath);
            Assert.False(NxProxy.isLocked(docpath));
            Assert.Equal(LockResponse.AlreadyUnlocked, alice.Unlock("default", "workspaces"));
            Assert.Equal("DocumentNotFoundException", Assert.Throws<RestException>(() => alice.Lock("default", "nothing")).Class);
        }

        [Fact]
        public void PluginUploadWritesTheFileOrRaisesTheTransferError()
        {
            string local = fixture.Document("picture.png", "pixels", "report");
            PelnetecProxy proxy = fixture.Proxy("alice-session");

            proxy.PluginUpload("default", "report", "attachments", local, "conversation-1");

            Assert.Equal("pixels", File.ReadAllText(Path.Combine(fixture.Uploads, "report", "attachments", "picture.png")));
            RestException error = Assert.Throws<RestException>(() => proxy.PluginUpload("default", "nothing", "", local, "conversation-1"));
            Assert.Equal("Unable to create file: No document nothing", error.Message);
        }

        [Fact]
        public void FaultBodyIsARestExceptionAndAnUnknownSessionAWebException()
        {
            RestException fault = Assert.Throws<RestException>(() =>
                fixture.Proxy("alice-session").CreateDocument("default", "pictures", "File", "a.docx", "A", null));
            Assert.Equal("Pictures does not accept documents of type File", fault.Message);
            Assert.Equal("DocumentTypeException", fault.Class);

            WebException refused = Assert.Throws<WebException>(() => fixture.Proxy("stolen").BrowseDocument("default", "workspaces"));
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
        }
    }
}
