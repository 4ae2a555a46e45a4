using System;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Pelnetec.Rest;
using Pelnetec.Rest.Contracts;
using pelnetecLiveeditMsofficeExtension.Resources;

namespace PelnetecLiveEditOfficeAddin
{
    /// <summary>
    /// What Office calls to save the open document in the server.
    /// </summary>
    public class ThisAddIn
    {
        public ThisAddIn()
        {
            // Office's own settings hold no proxy settings, so they come from the add-in's config.
            RestClientProxyConfigurator.ExeConfigurationFile = typeof(ThisAddIn).Assembly.Location;
        }

        /// <summary>
        /// Saves the open Word document, Excel workbook or PowerPoint presentation to the document
        /// its mapping file names, or, for a new document, to one created where the user chooses.
        /// </summary>
        public void SaveInPelnetec(object openDocument)
        {
            OfficeDocument document = new OfficeDocument(openDocument);
            string docpath = document.GetPath();
            if (docpath == null || !NxProxy.isPelnetecDocument(docpath))
            {
                MessageBox.Show(Messages.DOCUMENT_NOT_RETRIEVED, Messages.SAVE_IN_PELNETEC_CAPTION);
                return;
            }
            try
            {
                if (!NxProxy.isNew(docpath))
                {
                    document.LocalSave();
                    NxProxy.save(docpath);
                    return;
                }
                DocumentFileItem[] locations = NxProxy.getLocations(docpath);
                if (locations.Length == 0)
                {
                    MessageBox.Show(Messages.NO_LOCATION_FOUND, Messages.SAVE_IN_PELNETEC_CAPTION);
                    return;
                }
                documentListForm form = new documentListForm(locations, NxProxy.getFileExtention(docpath),
                    document.Title, Path.GetFileName(docpath), document.Comments);
                form.ShowDialog();
                // Only a valid OK sets the title.
                if (String.IsNullOrEmpty(form.Title)) return;
                DocumentFileItem created = NxProxy.createDocFile(docpath, form.currentDocumentItem, form.Title, form.FileName, form.Description);
                document.AddProperties(form.Title, form.FileName, form.Description);
                document.LocalSave();
                NxProxy.save(docpath, created);
            }
            catch (WebException)
            {
                document.askUserForLocalSave(Messages.PELNETEC_SESSION_CLOSED_SAVE_DOCUMENT_LOCALLY);
            }
            catch (RestException e)
            {
                MessageBox.Show(e.Message, Messages.ERROR_OCCURRED);
            }
        }
    }
}
