using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Core;
using PelnetecLiveEditOfficeAddin;
using Pelnetec.Rest;
using Pelnetec.Server;
using Xunit;
using static Pelnetec.Tests.DocumentListFormTests;

namespace Pelnetec.Tests
{
    /// <summary>
    /// The add-in's save, called as the host calls it, against the server stand-in.
    /// </summary>
    public class AddInTests : IClassFixture<ServerFixture>
    {
        readonly ServerFixture fixture;

        public AddInTests(ServerFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void ExistingDocumentReachesTheServer()
        {
            string docpath = fixture.Document("report.docx", "from Word", "report");

            new ThisAddIn().SaveInPelnetec(OfficeHost.Program.Open(docpath));

            Assert.Equal("from Word", File.ReadAllText(fixture.Node("report").Fields["file:content"]));
        }

        [Fact]
        public void RefusedSessionOffersALocalSaveThatMayBeCancelled()
        {
            string docpath = fixture.Document("report.docx", "stale", "report");
            string mapping = NxProxy.getXmlFilePath(docpath);
            // Replacing the session value in the mapping file makes the server reply 401.
            // HttpWebRequest raises that as a WebException, which takes the add-in to its offer of
            // a local save.
            File.WriteAllText(mapping, File.ReadAllText(mapping).Replace("alice-session", "stale-session"));
            List<string> shown = new List<string>();
            // Every 50 ms, each visible form is recorded by its title and closed. Closing the
            // offer is how the local save gets cancelled.
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += (sender, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    shown.Add(form.Text);
                    form.Close();
                }
            };
            answer.Start();

            new ThisAddIn().SaveInPelnetec(OfficeHost.Program.Open(docpath));

            // Stopped here so that it cannot close the forms of a later test.
            answer.Stop();
            Assert.Contains(shown, text => text.StartsWith("No active session with Pelnetec"));
        }

        [Theory]
        [InlineData("budget.docx")]
        [InlineData("budget.xlsx")]
        [InlineData("budget.pptx")]
        public void NewDocumentIsCreatedWhereTheDialogSays(string fileName)
        {
            string docpath = fixture.Document(fileName, "new " + fileName, "");
            OfficeStandIn.HostDocument document = OfficeHost.Program.Open(docpath);
            Timer answer = new Timer { Interval = 50 };
            answer.Tick += (sender, e) =>
            {
                // Ticks before the dialog appears do nothing. Stopping the timer first makes sure
                // the dialog is answered only once.
                documentListForm form = Application.OpenForms.OfType<documentListForm>().FirstOrDefault(f => f.Visible);
                if (form == null) return;
                answer.Stop();
                Find<TextBox>(form, "TitleTextBox").Text = "Budget";
                Find<TextBox>(form, "descriptionTextBox").Text = "Next year";
                // Selects the second location, which the assertions below expect to be the node
                // with id templates.
                Find<ListBox>(form, "locationsListBox").SelectedIndex = 1;
                // Clicking OK with valid values closes the dialog with a title set, which is what
                // lets the add-in create the document.
                form.AcceptButton.PerformClick();
            };
            answer.Start();

            new ThisAddIn().SaveInPelnetec(document);

            Node created = fixture.Server.Nodes.Single(n => n.FileName == fileName);
            Assert.Equal("templates", created.Parent.Id);
            Assert.Equal("Budget", created.Title);
            Assert.Equal("new " + fileName, File.ReadAllText(created.Fields["file:content"]));
            DocumentProperties properties = (DocumentProperties)document.BuiltInDocumentProperties;
            Assert.Equal("Budget", properties["Title"].Value);
            // The dialog's description is expected in Subject, not in Comments.
            Assert.Equal("Next year", properties["Subject"].Value);
        }
    }
}
