/*
 * Wraps an Office COM object that may be a Word document, an Excel workbook or a PowerPoint
 * presentation, and handles each operation by testing the object's runtime type against those
 * three. It reads and fills built-in document properties, saves in place, saves under a path the
 * user picks, and reports the document's full path. Save failures are shown to the user in a
 * message box and are not passed on to the caller. Failed Excel calls are retried once with the
 * thread culture switched to en-US through CultureSwitch. Save methods do nothing for any other
 * object type, and GetPath returns null for it.
 */
using System;
using System.Reflection;
using Word = Microsoft.Office.Interop.Word;
using System.Windows.Forms;
using pelnetecLiveeditMsofficeExtension.Resources;
using Excel = Microsoft.Office.Interop.Excel;
using PowerPoint = Microsoft.Office.Interop.PowerPoint;
using Office = Microsoft.Office.Core;
using pelnetecLiveeditMsofficeExtension;

namespace PelnetecLiveEditOfficeAddin
{
    public class OfficeDocument {
        /// <summary>
        /// Held untyped; the constructor accepts any object, and the type is tested again on every
        /// call.
        /// </summary>
        object document;
        /// <summary>
        /// Overwritten by each getProperties call; it stays null when the document is none of the
        /// three supported types.
        /// </summary>
        Office.DocumentProperties properties;

        public OfficeDocument(object document)
        {
            this.document = document;
        }

        /// <summary>
        /// Looks the name up in the built-in property collection and returns null when the indexer
        /// yields no property, otherwise the property's Value.
        /// </summary>
        private Object getProperty(String name)
        {
            Office.DocumentProperty property = getProperties()[name];
            if (property == null)
            {
                return null;
            }
            else
            {
                return property.Value;
            }
        }

        public String Title
        {
            // The cast expects the property value to be a string or null.
            get { return (String) getProperty("Title"); }
        }
        public String Subject
        {
            get { return (String) getProperty("Subject"); }
        }
        public String Comments
        {
            get { return (String) getProperty("Comments"); }
        }

        /// <summary>
        /// The three type checks are independent, but a document matches at most one of them, so at
        /// most one Save runs.
        /// </summary>
        public void LocalSave()
        {
            if (document is Word.Document)
            {
                try
                {
                    ((Word._Document)document).Save();
                } catch(Exception)
                {
                    MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
                }
            }
            
            if (document is Excel.Workbook)
            {
                try
                {
                    ((Excel._Workbook)document).Save();
                } catch(Exception)
                {
                    // if the sheet name is French, Excel throws an exception that it didn't specified the file format,
                    // as if it mixes both formats. so we force the culture to get the save to work
                    try
                    {
                        // The using block restores the previous thread culture even when this
                        // second Save also throws.
                        using (new CultureSwitch("en-US"))
                        {
                            ((Excel._Workbook)document).Save();
                        }   
                    }
                    catch (Exception) 
                    {
                        MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
                    }
                }
            }
            
            if (document is PowerPoint.Presentation)
            {
                try
                {
                    ((PowerPoint._Presentation)document).Save();
                } catch(Exception)
                {
                    MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
                }
            }
        }

        /// <summary>
        /// Shows the message as an error, then opens a save dialog that starts on the desktop and
        /// uses the same message as its title; cancelling returns without saving anything.
        /// </summary>
        public void askUserForLocalSave(String message)
        {
            System.Windows.Forms.MessageBox.Show(message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            // Missing.Value tells COM interop to use the default for each omitted optional
            // argument, and Word's SaveAs takes these by ref, which is why both values are typed
            // Object.
            Object Nothing = Missing.Value;
            SaveFileDialog save = new SaveFileDialog();
            save.Title = message;
            save.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
            save.OverwritePrompt = true;
            if (save.ShowDialog() != DialogResult.OK) return;
            Object fileName = save.FileName;

            if (document is Word.Document)
            {
                try {
                    ((Word._Document)document).SaveAs(ref fileName, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing, ref Nothing);
                } catch (Exception) {
                    MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
                }
            }

            // Only the file name and the shared access mode, passed as the seventh argument, are
            // given; every other SaveAs argument is left at its default.
            if (document is Excel.Workbook)
            {
                try 
                {
                    ((Excel._Workbook)document).SaveAs(fileName, Nothing, Nothing, Nothing, Nothing, Nothing, Excel.XlSaveAsAccessMode.xlShared, Nothing, Nothing, Nothing, Nothing, Nothing);
                } 
                catch (Exception)
                {
                    MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING);
                }
            }
            // Saves in PowerPoint's default format, with msoFalse for the EmbedTrueTypeFonts
            // argument.
            if (document is PowerPoint.Presentation) {
                try
                {
                    ((PowerPoint._Presentation)document).SaveAs((string)fileName, PowerPoint.PpSaveAsFileType.ppSaveAsDefault, Office.MsoTriState.msoFalse);
                }
                catch (Exception ex)
                {
                    // Unlike the other branches, this message has the exception text appended to
                    // it.
                    MessageBox.Show(Messages.UNABLE_TO_SAVE_BUT_UPLOADING + ex);
                }
            }
        }

        /// <summary>
        /// Returns FullName for the three supported types and null otherwise; if the en-US retry
        /// for Excel also throws, that exception reaches the caller.
        /// </summary>
        public String GetPath()
        {
           String path = "";
            if (document is Word.Document)
            {
                path = ((Word._Document)document).FullName;
            }
            else if (document is Excel.Workbook)
            {
                try
                {
                    path = ((Excel._Workbook)document).FullName;
                }
                catch
                {
                    // can't find the file if the sheet is named in French
                    using (new CultureSwitch("en-US"))
                    {
                        path = ((Excel._Workbook)document).FullName;
                    }
                }
            }
            else if (document is PowerPoint.Presentation)
            {
                path = ((PowerPoint._Presentation)document).FullName;
            }
            else
            {
                return null;
            }

            return path;
        }
        
        /// <summary>
        /// Reassigns the cached field on every call; the Excel interop spells the property
        /// BuiltinDocumentProperties.
        /// </summary>
        private Office.DocumentProperties getProperties()
        {
            if (document is Word.Document)
            {
                properties = (Office.DocumentProperties)((Word._Document)document).BuiltInDocumentProperties;
            }
            if (document is Excel.Workbook)
            {
                properties = (Office.DocumentProperties)((Excel._Workbook)document).BuiltinDocumentProperties;
            }
            if (document is PowerPoint.Presentation)
            {
                properties = (Office.DocumentProperties)((PowerPoint._Presentation)document).BuiltInDocumentProperties;
            }

            return properties;
        }

        /// <summary>
        /// Writes Title and Subject only when they are currently empty, so values the user already
        /// set are kept; the description goes into Subject.
        /// </summary>
        public void AddProperties(String title, String filename, String description)
        {
            Office.DocumentProperties documentProperties = getProperties();
            Office.DocumentProperty property = documentProperties["Title"];
            // The as-cast turns a non-string value into null, which counts as empty; for example,
            // a Title of "" becomes the given title, while "Report" is left alone.
            if (string.IsNullOrEmpty(property.Value as string))
            {
                property.Value = title;
            }
            property = documentProperties["Subject"];
            if (string.IsNullOrEmpty(property.Value as string))
            {
                property.Value = description;
            }
        }
    }
}
