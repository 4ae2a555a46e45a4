/*
 * Tests documentListForm on its own. The form is opened with Show rather than ShowDialog, so the
 * test can fill its controls by name, click the AcceptButton and then read back either the
 * returned values or the ErrorProvider's message.
 */
using System.Reflection;
using System.Windows.Forms;
using Pelnetec.Rest.Contracts;
using PelnetecLiveEditOfficeAddin;
using Xunit;

// The forms of one test must not meet another test's: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Pelnetec.Tests
{
    public class DocumentListFormTests
    {
        /// <summary>
        /// Items with only a title are enough, since DocumentFileItem.ToString gives the title the
        /// list box shows.
        /// </summary>
        static readonly DocumentFileItem[] Locations = { new DocumentFileItem { title = "Workspaces" }, new DocumentFileItem { title = "Templates" } };

        /// <summary>
        /// Searches nested controls as well. A missing name throws IndexOutOfRangeException, and a
        /// control of another type throws InvalidCastException.
        /// </summary>
        internal static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        [Fact]
        public void FileNameFollowsTitleAndOkHandsBackTheValues()
        {
            using (documentListForm form = new documentListForm(Locations, "docx"))
            {
                form.Show();
                Find<TextBox>(form, "TitleTextBox").Text = "Report";
                // The file name follows the title plus the extension given to the constructor:
                // "Report" and "docx" give "Report.docx".
                Assert.Equal("Report.docx", Find<TextBox>(form, "FileNameTextBox").Text);
                Find<TextBox>(form, "descriptionTextBox").Text = "Monthly";
                Find<ListBox>(form, "locationsListBox").SelectedIndex = 1;
                // ListBox.Text is the selected item's ToString, which is its title.
                Assert.Equal("Templates", Find<ListBox>(form, "locationsListBox").Text);

                form.AcceptButton.PerformClick();

                // A valid OK hides the form instead of leaving it open.
                Assert.False(form.Visible);
                Assert.Equal("Report", form.Title);
                Assert.Equal("Report.docx", form.FileName);
                Assert.Equal("Monthly", form.Description);
                Assert.Same(Locations[1], form.currentDocumentItem);
            }
        }

        /// <summary>
        /// Each row breaks one rule and keeps the others valid: a blank title, a '/' in the title,
        /// no location selected, or an extension other than docx.
        /// </summary>
        [Theory]
        [InlineData(" ", "a.docx", 0, "TitleLabel", "Document title field is required")]
        [InlineData("a/b", "a.docx", 0, "TitleLabel", "Document title cannot contain the character '/'")]
        [InlineData("a", "a.docx", -1, "listLocationsLabel", "Please select a new parent Document")]
        [InlineData("a", "a.txt", 0, "fileNameLabel", "Please enter a file name with an docx extension")]
        public void InvalidOkKeepsTheDialogOpenWithItsMessage(string title, string fileName, int location, string label, string message)
        {
            using (documentListForm form = new documentListForm(Locations, "docx", title, fileName, ""))
            {
                form.Show();
                // An index of -1 clears the selection.
                Find<ListBox>(form, "locationsListBox").SelectedIndex = location;

                form.AcceptButton.PerformClick();

                Assert.True(form.Visible);
                // The ErrorProvider is a private field, so it is read by reflection. Renaming the
                // field makes GetField return null, and the test then fails with a
                // NullReferenceException.
                ErrorProvider errors = (ErrorProvider)typeof(documentListForm)
                    .GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                Assert.Equal(message, errors.GetError(Find<Label>(form, label)));
            }
        }
    }
}
