using System;
using System.IO;
using Word = Microsoft.Office.Interop.Word;
using System.Reflection;
using System.Runtime.InteropServices;

using MailMergePlugin.MailMergeServiceReference;

namespace MailMergePlugin.classes
{
    /// <summary>
    /// Utility class for handling file operations.
    /// </summary>
    public class FileUtil
    {
        /// <summary>
        /// Loads the content of the local file as an array of bytes.
        /// </summary>
        /// <param name="fileFullName">The full path of the file to be loaded.</param>
        /// <returns>The content of the file in an array of bytes.</returns>
        public static byte[] loadDocumentFromLocalFile(String fileFullName)
        {
            // Stays null when anything fails, so callers must treat null as "could not read the
            // file".
            byte[] documentFileContent = null;

            try
            {
                FileStream fileStream = new FileStream(fileFullName, FileMode.Open, FileAccess.Read);
                BinaryReader binaryReader = new BinaryReader(fileStream);
                // The length is cast to int, so files of 2 GB or more do not fit this read.
                long numBytes = new FileInfo(fileFullName).Length;

                // ReadBytes can return fewer bytes than asked if the file shrinks between the size
                // check and the read.
                documentFileContent = binaryReader.ReadBytes((int)numBytes);

                fileStream.Close();
                fileStream.Dispose();
                fileStream = null;

                binaryReader.Close();
                binaryReader = null;
            }
            catch (Exception e)
            {
            }

            return documentFileContent;
        }//end loadDocumentFromLocalFile.

        /// <summary>
        /// Creates or overwrites the local file with the given file content as an array of bytes.
        /// </summary>
        /// <param name="fileFullName">The full path of the file.</param>
        /// <param name="fileContent">The content to be written to the file.</param>
        /// <returns>True if file successfully created or updated, false otherwise.</returns>
        public static bool saveBytesToLocalFile(String fileFullName, byte[] fileContent)
        {
            FileStream fileStream = null;
            try
            {
                // FileMode.Create truncates an existing file, so older content is fully replaced.
                fileStream = new FileStream(fileFullName, FileMode.Create, FileAccess.ReadWrite);
                BinaryWriter binaryWriter = new BinaryWriter(fileStream);

                binaryWriter.Write(fileContent);

                binaryWriter.Close();
                binaryWriter = null;

                fileStream.Close();
                fileStream.Dispose();
                fileStream = null;
            }
            catch (Exception e)
            {
                // Any failure, including a null content array or a missing directory, is reported
                // only as false.
                return false;
            }
            finally
            {
                // A failed write still releases the file.
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }

            return true;
        }//end saveBytesToLocalFile.

        /// <summary>
        /// Adds a document based on the specified template and creates a new document or a normal document.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="newTemplate">True if the template is to be opened as a new template..</param>
        /// <param name="documentType">The type of the new document (wdLetter, wdNormal, wdE-mail, and so on). This argument is available only if the NewTemplate argument is True.</param>
        /// <param name="visible">True if the document should be visible, false if it should be hidden.</param>
        /// <returns>A reference to the newly created document.</returns>
        public static Microsoft.Office.Interop.Word.Document addWordDocument(ref object template, ref object newTemplate, ref object documentType, ref object visible)
        {
            // Uses the Word application that hosts the add-in; an exception here is not caught.
            Microsoft.Office.Interop.Word.Application wrdApp = getWordApplication();
            Microsoft.Office.Interop.Word.Document wrdDoc = wrdApp.Documents.Add(ref template, ref newTemplate, ref documentType, ref visible);

            return wrdDoc;
        }//end addWordDocument.

        /// <summary>
        /// Opens a document with the specified file full name.
        /// </summary>
        /// <param name="fileFullName">The full name of the file.</param>
        /// <param name="visible">True to display document, false to hide.</param>
        /// <returns>A reference to the newly opened document.</returns>
        public static Word.Document openWordDocument(object fileFullName, bool visible)
        { 
            try
            {
                Word.Application wrdApp = getWordApplication();

                object fileName = fileFullName;
                // Missing.Value tells Word to use its default for each optional argument it is
                // passed for.
                object missing = Missing.Value;                
                object isReadOnly = false;
                object isVisible = visible;

                // The twelfth positional argument is Visible; the ones before it keep Word's
                // defaults apart from ReadOnly set to false.
                Word.Document wrdDoc = wrdApp.Documents.Open(
                    ref fileName,
                    ref missing,
                    ref isReadOnly,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref missing,
                    ref isVisible);

                return wrdDoc;
            }
            catch (Exception e)
            {
                // Every failure, including no running Word, becomes a null document for the caller
                // to check.
                return null;
            }
        }//end openWordDocument.

        /// <summary>
        /// Save the given document to the specified file full name.
        /// </summary>
        /// <param name="fileFullName">The full name of the file to be saved.</param>
        /// <returns>True if the file is successfully saved, false otherwise.</returns>
        public static bool saveAsWordDocument(ref Microsoft.Office.Interop.Word.Document wrdDoc, object fileFullName, object FileFormat, object LockComments, object password, object AddToRecentFiles, object writePassword, object ReadOnlyRecommended, object EmbedTrueTypeFonts, object SaveNativePictureFormat, object SaveFormsData, object SaveAsAOCELetter)
        {
            try
            {
                // The ref parameters are required by the interop signature, so each argument is
                // passed as an object.
                wrdDoc.SaveAs(ref fileFullName, ref FileFormat, ref LockComments, ref password, ref AddToRecentFiles, ref writePassword, ref ReadOnlyRecommended, ref EmbedTrueTypeFonts, ref SaveNativePictureFormat, ref SaveFormsData, ref SaveAsAOCELetter);
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }//end saveAsWordDocument.

        /// <summary>
        /// Closes the given document.
        /// </summary>
        /// <param name="wrdDoc">The document to be closed.</param>
        public static void closeDocument(ref Microsoft.Office.Interop.Word.Document wrdDoc)
        {
            try
            {
                // Closing always saves changes, so any edit made to a document is written back
                // before it closes.
                object saveChanges = Microsoft.Office.Interop.Word.WdSaveOptions.wdSaveChanges;
                object originalFormat = Microsoft.Office.Interop.Word.WdOriginalFormat.wdWordDocument;
                // Any exception from Close is swallowed, so the caller cannot tell whether the
                // document actually closed.
                object routeDocument = true;

                wrdDoc.Close(ref saveChanges, ref originalFormat, ref routeDocument);
            }
            catch
            {
            }
        }//end closeDocument.

        /// <summary>
        /// Deletes the file with the specified file full name if it exists in the current directory.
        /// </summary>
        /// <param name="fileFullName">The full name of the file to be deleted.</param>
        /// <returns>True if file is successfully deleted or if file does not exist, false otherwise.</returns>
        public static bool deleteFile(String fileFullName)
        {
            try
            {
                // File.Delete does not throw when the file is absent, which is why a missing file
                // counts as success.
                File.Delete(fileFullName);
            }
            catch (Exception e)
            {
                return false;
            }

            return true;
        }//end deleteFile.

        /// <summary>
        /// Deletes the temporary template files (doc and dot) in the data directory.
        /// </summary>
        public static void deleteTemporaryFiles()
        {
            //get the data directory first..
            string dataDir = FileUtil.getMailMergeDataDirectory(); 

            //clean up doc files
            string anyTemplateFiles = "template_*.doc*";
            // The pattern matches names such as "template_1.doc" and "template_1.docx"; only files
            // that start with "template_" are touched.
            string[] wordAnyTemplateFiles = Directory.GetFiles(dataDir, anyTemplateFiles);

            // A file still open in Word fails to delete and is skipped, so the cleanup keeps going
            // past locked files.
            foreach (string aTemplateFile in wordAnyTemplateFiles)
            {
                try
                {
                    File.Delete(aTemplateFile);
                }
                catch { } //don't care if it fails.
            }

            //clean up some dot files
            anyTemplateFiles = "template_*.dot*";
            string[] anyTemplateFilesDot = Directory.GetFiles(dataDir, anyTemplateFiles);

            foreach (string aTemplateFile in anyTemplateFilesDot)
            {
                try
                {
                    File.Delete(aTemplateFile);
                }
                catch { } //don't care if it fails.
            }
        }

        /// <summary>
        /// Gets the data directory under the users roaming profile/application data
        /// directory for storing the files we might need.
        /// </summary>
        /// <returns>The data directory path, ending with a directory separator.</returns>
        public static string getMailMergeDataDirectory()
        {
            // The result ends with a separator, so callers may join a file name to it directly.
            string localDataDirectoryName = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) +
                         Path.DirectorySeparatorChar + "Prilanor Inc" + Path.DirectorySeparatorChar; 
            Directory.CreateDirectory(localDataDirectoryName);

            return localDataDirectoryName;
        }//end getMailMergeDataDirectory.

        /// <summary>
        /// Downloads the template with the given name into the data directory and opens it in Word.
        /// </summary>
        /// <param name="templateFileName">The name of the template file.</param>
        /// <param name="userId">The user id.</param>
        /// <returns>The opened document, or null if it could not be opened.</returns>
        public static Word.Document getTemplateFileAndOpen(string templateFileName, long userId)
        {
            try
            {
                SoapAccess soapAccess = new SoapAccess();
                // The template is fetched with the stored user id; the userId argument is not
                // used.
                byte[] templateDocContent = soapAccess.getTemplateDocContentByName(templateFileName, Properties.Instance.getUserId());

                // first write the file to the data directory...
                string dataDir = Path.GetFullPath(getMailMergeDataDirectory());
                // The combined path is normalised so that names containing ".." or a rooted path
                // can be checked against the data directory.
                string templateFileNameAndPath = Path.GetFullPath(dataDir + templateFileName);
                // Any name that resolves outside the data directory is refused with null rather
                // than being written.
                if (!templateFileNameAndPath.StartsWith(dataDir, StringComparison.OrdinalIgnoreCase))
                {
                    return null;
                }
                // The save result is not checked, so a failed write still goes on to the open
                // attempt, which returns null if there is no file.
                saveBytesToLocalFile(templateFileNameAndPath, templateDocContent);

                // next, open the file in word...
                Word.Document wrdDoc = FileUtil.openWordDocument(templateFileNameAndPath, true );

                return wrdDoc;
            }
            catch (Exception e)
            {
                return null;
            }
        }

        public static string getModuleFromActiveDocument()
        {
            Word.Document doc = getActiveDocument();

            if (doc == null)
            {
                return null;
            }
            else
            {
                // The module name is taken from the document name between '_' and '-', for example
                // "template_abc-1.docx" gives "abc" if the helper behaves as its name says.
                return CommonUtil.substringExcludeBoth(doc.Name, '_', '-');
            }
        }

        /// <summary>
        /// checks if there are open Word Documents
        /// </summary>
        public static void checkActiveDocument()
        {
            //be sure that there is an active document
            Word.Application wrdApp = getWordApplication();
            // With no documents open, a blank visible document is added so that later
            // ActiveDocument calls have a target.
            if (wrdApp.Documents.Count == 0)
            {
                object template = Missing.Value;
                object newTemplate = Missing.Value;
                object documentType = Missing.Value;
                object visible = true;
                FileUtil.addWordDocument(ref template, ref newTemplate, ref documentType, ref visible);
            }
        }
        
        public static void cleanResources()
        {
            // Documents are closed before the delete so the template files are no longer locked by
            // Word.
            FileUtil.closeAllOpenDocuments();
            FileUtil.deleteTemporaryFiles();
        }


        public static Word.Application getWordApplication()
        {
            return (Word.Application)AddinModule.CurrentInstance.WordApp;
        }

        public static Word.Document getActiveDocument()
        {
            //get active document
            Word.Application wrdApp = getWordApplication();
            // ActiveDocument throws when no document is open, so the count is checked first.
            if (wrdApp.Documents.Count > 0)
            {
                return wrdApp.ActiveDocument;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Close open documents.
        /// </summary>
        public static void closeAllOpenDocuments()
        {
            //close any open documents
            Word.Application wrdApp = getWordApplication();
            
            // Each document goes through closeDocument, which saves changes and swallows errors
            // one by one.
            foreach (Word.Document aDoc in wrdApp.Documents)
            {
                // A copy is needed because a foreach variable cannot be passed by ref.
                Word.Document aDoc2 = aDoc;
                FileUtil.closeDocument(ref aDoc2);
            }
        }
    }//end class FileUtil.
}//end namespace.
