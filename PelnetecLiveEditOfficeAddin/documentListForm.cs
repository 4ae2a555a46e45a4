/*
 * Dialog that collects a title, a file name, a description and a target location chosen from a
 * list of DocumentFileItem entries. Clicking OK validates the input and, on success, copies the
 * values into public fields and closes, so the caller reads them after the dialog ends. While the
 * user edits the title, the file name follows it with the extension added, until the user types a
 * file name that differs. Validation errors are shown through the ErrorProvider next to the field
 * labels.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Pelnetec.Rest.Contracts;
using pelnetecLiveeditMsofficeExtension.Resources;

namespace PelnetecLiveEditOfficeAddin
{
    public partial class documentListForm : Form
    {
        /// <summary>
        /// Remains null until a DocumentFileItem is selected; both okButton_Click and isValid set
        /// it from the selection.
        /// </summary>
        public DocumentFileItem currentDocumentItem = null;
        public String FileName = "";
        public String Title = "";
        public String Description = "";
        /// <summary>
        /// The last title that was copied into the file name, used to tell whether the file name
        /// still follows the title.
        /// </summary>
        private String oldTitleNameStr = "";
        /// <summary>
        /// Stored without the leading dot; the dot is added wherever it is compared.
        /// </summary>
        public String fileExtension;

        /// <summary>
        /// Setting the title fires TextChanged, which fills the empty file name and records
        /// oldTitleNameStr; the next line then overwrites the file name with the given one.
        /// </summary>
        public documentListForm(DocumentFileItem[] docs, String fileExtension, String title, String filename, String description)
        {
            InitializeComponent();
            if (docs!=null&&docs.Length>0) locationsListBox.Items.AddRange(docs);
            this.fileExtension = fileExtension;
            TitleTextBox.Text = title;
            FileNameTextBox.Text = filename;
            descriptionTextBox.Text = description;
        }

        public documentListForm(DocumentFileItem[] docs, String fileExtension)
        {
            InitializeComponent();
            if (docs != null && docs.Length > 0) locationsListBox.Items.AddRange(docs);
            this.fileExtension = fileExtension;
        }

        /// <summary>
        /// When validation fails the dialog stays open with its error icons; DialogResult is not
        /// set here.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (locationsListBox.SelectedItem is DocumentFileItem)  currentDocumentItem = (DocumentFileItem)locationsListBox.SelectedItem;
            if(!isValid()) return;

            Title = TitleTextBox.Text;
            FileName = FileNameTextBox.Text;
            Description = descriptionTextBox.Text;
            if("".Equals(FileName) || FileName==null)
            {
                FileName = Title;
            }
            Close();
        }

        /// <summary>
        /// Only refreshes the error icons; e.Cancel is never set, so focus can leave an invalid
        /// control.
        /// </summary>
        private void Control_Validating(object sender, CancelEventArgs e)
        {
            isValid();
        }

        /// <summary>
        /// Clears all three label errors first so corrected fields lose stale icons, then runs each
        /// check independently so that several errors can show at once.
        /// </summary>
        private bool isValid()
        {
            bool valid = true;

            if (locationsListBox.SelectedItem is DocumentFileItem)  currentDocumentItem = (DocumentFileItem)locationsListBox.SelectedItem;

            String titleStr = this.TitleTextBox.Text;
            String filenameStr = this.FileNameTextBox.Text;

            errorProvider.SetError(TitleLabel, "");
            errorProvider.SetError(listLocationsLabel, "");
            errorProvider.SetError(fileNameLabel, "");

            // A title of only spaces is rejected as empty.
            if ("".Equals(titleStr.Trim()))
            {
                errorProvider.SetError(TitleLabel, Messages.ERROR_NO_TITLE);
                valid = false;
            } 
            else if(titleStr.Contains("/"))
            {
                errorProvider.SetError(TitleLabel, Messages.ERROR_TITLE_SLASHED);
                valid = false;
            }
            if(currentDocumentItem == null)
            {
                errorProvider.SetError(listLocationsLabel, Messages.ERROR_NO_LOCATION);
                valid = false;
            }
            if(!filenameStr.EndsWith("."+fileExtension))
            {
                errorProvider.SetError(fileNameLabel, String.Format(Messages.ERROR_NO_EXTENSION, fileExtension));
                valid = false;
            }
            // Runs after the extension check and replaces its message on the same label; for
            // example, with extension docx, the name "a/b.txt" ends up showing only the slash
            // error.
            if (filenameStr.Contains("/"))
            {
                errorProvider.SetError(fileNameLabel, Messages.ERROR_TITLE_SLASHED);
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Example with extension docx: typing "Rep" into an empty file name gives "Rep.docx";
        /// typing "Repo" then matches "Rep" plus ".docx" and gives "Repo.docx"; a name the user
        /// changes to "x.docx" no longer matches and is left untouched.
        /// </summary>
        private void TitleTextBox_TextChanged(object sender, EventArgs e)
        {
            if(FileNameTextBox.Text.Trim().Equals("") || oldTitleNameStr.Equals(FileNameTextBox.Text) 
                || (oldTitleNameStr + "." + fileExtension).Equals(FileNameTextBox.Text))
            {
                FileNameTextBox.Text = TitleTextBox.Text;
                // A title that already ends with the extension does not get it a second time.
                if(!FileNameTextBox.Text.EndsWith("."+fileExtension))
                {
                    FileNameTextBox.Text+= "."+fileExtension;
                }
                oldTitleNameStr = TitleTextBox.Text;
            }
        }

        private void documentListForm_Load(object sender, EventArgs e)
        {

        }

        private void tableLayoutPanel1_Paint(object sender, PaintEventArgs e)
        {

        }

    }
}
