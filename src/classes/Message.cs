/*
 * Gathers the plugin's user prompts in one static class so every pane shows the same wording and
 * captions. Each method builds a message and a caption and shows them in a MessageBox, with OK or
 * Yes/No buttons and an error or information icon. Most methods return the DialogResult: OK for
 * the OK-only boxes, Yes or No for the question prompts. Three methods return nothing. Only
 * showAbout and showDotNetVersionNotMetMessage build their text from other classes, CommonUtil and
 * Constants.
 */
using System;
using System.Windows.Forms;

namespace MailMergePlugin.classes
{
    public class Message
    {
        /// <summary>
        /// Appends the text from CommonUtil.getOfficePluginVersion after the product name with one
        /// space. The box has only an OK button and returns nothing.
        /// </summary>
        public static void showAbout()
        {
            string message;
            string caption;
            message = "Radius Word Mail Merge Plugin " + CommonUtil.getOfficePluginVersion();
            caption = "About";
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns nothing; the call just blocks until the user presses OK.
        /// </summary>
        public static void showNotLoggedIn()
        {
            string message;
            string caption;

            message = "You haven't logged in!";
            caption = "Login";
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The reason is added only when it is non-null and not all whitespace. For example,
        /// "timeout" gives the base sentence, period included, followed by ": timeout", while "   "
        /// adds nothing.
        /// </summary>
        public static void showLoginFailure(string reason)
        {
            string message;
            string caption;

            message = "You have failed to login to Radius Word Mail Merge Plugin.";
            if (reason != null && !reason.Trim().Equals(""))
            {
                message += ": " + reason;
            }
            caption = "Sign In Failure";
            MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);

        }

        /// <summary>
        /// With only an OK button, the DialogResult returned once the box is dismissed is OK.
        /// </summary>
        public static DialogResult showTemplateUploadFailure()
        {
            string message;
            string caption;

            message = "You have failed to upload mail merge template to server.";
            caption = "Upload Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same OK-only error pattern, for a failed local save.
        /// </summary>
        public static DialogResult showTemplateSaveAsFailure()
        {
            string message;
            string caption;

            message = "You have failed to save mail merge template.";
            caption = "Save Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reports a failed server delete; the delete handler shows it when
        /// SoapAccess.deleteTemplate returns false.
        /// </summary>
        public static DialogResult showTemplateDeleteFailure()
        {
            string message;
            string caption;

            message = "You have failed to delete mail merge template from server.";
            caption = "Delete Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shown by the delete handler after the list has been reloaded. The information icon sets
        /// it apart from the failure box above.
        /// </summary>
        public static DialogResult showTemplateDeleteSuccess()
        {
            string message;
            string caption;

            message = "You have successfully deleted mail merge template from server.";
            caption = "Delete Success";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }


        /// <summary>
        /// The given name is placed in the sentence exactly as passed, so a full path is shown in
        /// full.
        /// </summary>
        public static DialogResult showFileDeleteFailure(string fileFullName)
        {
            string message;
            string caption;

            message = "You have failed to delete " + fileFullName + ".";
            caption = "Delete Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Refers to a load from the local machine, unlike the upload and delete messages, which
        /// mention the server.
        /// </summary>
        public static DialogResult showTemplateLoadFailure()
        {
            string message;
            string caption;

            message = "You have failed to load mail merge template from local machine.";
            caption = "Save Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// OK-only error for a template that could not be opened locally.
        /// </summary>
        public static DialogResult showTemplateOpenFailure()
        {
            string message;
            string caption;

            message = "You have failed to open mail merge template from local machine.";
            caption = "Open Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The question on the second line turns the success notice into a Yes/No prompt, and the
        /// user's answer is returned.
        /// </summary>
        public static DialogResult showTemplateUploadSuccess()
        {
            string message;
            string caption;

            message = "You have successfully uploaded mail merge template to server.\nDo you want to run mail merge?";
            caption = "Upload Success";
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The file name sits inside the first sentence, and the question follows on a new line
        /// after \n. The result is Yes or No depending on whether the user wants the merged
        /// document opened.
        /// </summary>
        public static DialogResult showMailMergeSuccess(string finalMergeFile)
        {
            string message;
            string caption;

            message = "You have successfully created mail merge document " + finalMergeFile + ".\nDo you want to open the merge document?";
            caption = "Mail Merge Success";
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OK-only error for an empty user name or password.
        /// </summary>
        public static DialogResult showEmptyUserPass()
        {
            string message;
            string caption;

            message = "User Name and Password field cannot be empty.";
            caption = "Login Failure";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Used by the merge, delete and edit handlers when nothing is selected in the template
        /// list.
        /// </summary>
        public static DialogResult showNoTemplateSelection()
        {
            string message;
            string caption;

            message = "You must select a template.";
            caption = "Select a Template";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same pattern as the template check, here for a missing source choice.
        /// </summary>
        public static DialogResult showNoSourceSelection()
        {
            string message;
            string caption;

            message = "You must select a source.";
            caption = "Select a Source";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same pattern, for a missing module choice.
        /// </summary>
        public static DialogResult showNoModuleSelection()
        {
            string message;
            string caption;

            message = "You must select a module.";
            caption = "Select a Module";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same pattern, for a missing item in the source list.
        /// </summary>
        public static DialogResult showNoSourceListSelection()
        {
            string message;
            string caption;

            message = "You must select a source list item.";
            caption = "Select a Source Item";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Asks for at least one contact; OK-only, so the result is always OK.
        /// </summary>
        public static DialogResult showNoContactsSelection()
        {
            string message;
            string caption;

            message = "You must select at least one contact.";
            caption = "Select a Contact";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error box shown when there is no data to merge.
        /// </summary>
        public static DialogResult showNoMergeFieldsValuesAvailable()
        {
            string message;
            string caption;

            message = "There are no merge data available.";
            caption = "No Merge Data";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// The text comes from the caller, but the caption stays fixed at the no-merge-data title,
        /// so every message shown through here carries that title.
        /// </summary>
        public static DialogResult showErrorMessage(string message)
        {
            string caption;

            caption = "No Merge Data";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Error box for a chosen source that has no records.
        /// </summary>
        public static DialogResult showNoRecordsForSource()
        {
            string message;
            string caption;

            message = "The source selected has no records.";
            caption = "No Records";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Yes/No warning before a possibly long run; the answer is returned for the caller to act
        /// on.
        /// </summary>
        public static DialogResult showIfToRunMailMerge()
        {
            string message;
            string caption;

            message = "Do you want to proceed mail merge?\nIt may take quite a while depending on how many records being processed!";
            caption = "Run Mail Merge";
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Used by the delete handler, which stops only when this returns No.
        /// </summary>
        public static DialogResult showConfirmDeleteMailMergeTemplate()
        {
            string message;
            string caption;

            message = "Are you sure you want to delete this mail merge template?";
            caption = "Delete Mail Merge Template";
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The three feedback methods share the caption "Feedback"; only the icon and text mark
        /// success or failure.
        /// </summary>
        public static DialogResult showSentFeedbackSuccess()
        {
            string message;
            string caption;

            message = "You have successfully sent your feedback!";
            caption = "Feedback";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Error-icon counterpart of the success message above.
        /// </summary>
        public static DialogResult showSentFeedbackFailure()
        {
            string message;
            string caption;

            message = "You have failed to send your feedback!";
            caption = "Feedback";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// Shown when the feedback text is missing.
        /// </summary>
        public static DialogResult showFeedbackEmpty()
        {
            string message;
            string caption;

            message = "You must enter a feedback!";
            caption = "Feedback";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Builds the requirement from Constants: 3.5 and 1 give ".NET Framework 3.5 Service Pack 1
        /// is required", with the double formatted in the current culture.
        /// </summary>
        public static DialogResult showDotNetVersionNotMetMessage()
        {
            string message;
            string caption;

            message = ".NET Framework " + Constants.DOT_NET_FRAMEWORK_VERSION + " Service Pack " + Constants.DOT_NET_SERVICE_PACK + " is required";
            caption = ".NET Framework Version Not Match";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }


        /// <summary>
        /// OK-only error when Word has no active document.
        /// </summary>
        public static DialogResult showNoActiveDocumentOpen()
        {
            string message;
            string caption;

            message = "No active document is open!";
            caption = "No Document Open";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Same pattern, for no open mail merge template.
        /// </summary>
        public static DialogResult showNoActiveTemplateOpen()
        {
            string message;
            string caption;

            message = "No active mail merge template is open!";
            caption = "No Active Mail Merge Template Open";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        

        /// <summary>
        /// A null name asks about "selected templates"; any other name is placed in the question as
        /// given, so "a.dotx" gives "Are you sure to delete a.dotx?". A literal null argument picks
        /// this overload over the parameterless one.
        /// </summary>
        public static DialogResult showDeleteTemplate(string templateFileName)
        {
            string message;
            string caption;

            message = "Are you sure to delete " + (templateFileName==null ? "selected templates" : templateFileName) + "?";
            caption = "Delete Confirmation";
            return MessageBox.Show(message, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
        }

        /// <summary>
        /// OK-only reminder that a template must be chosen before editing.
        /// </summary>
        public static DialogResult showEditTemplate()
        {
            string message;
            string caption;

            message = "You must select a template to edit.";
            caption = "Edit Template";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Shares its name with the confirmation overload above but only reports a missing
        /// selection, with an OK button instead of Yes/No.
        /// </summary>
        public static DialogResult showDeleteTemplate()
        {
            string message;
            string caption;

            message = "You must select a template to delete.";
            caption = "Delete Template";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// OK-only reminder that a template must be chosen before a merge starts.
        /// </summary>
        public static DialogResult showStartMailMergeTemplate()
        {
            string message;
            string caption;

            message = "You must select a template to start mail merge.";
            caption = "Start Mail Merge";
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

    }
}
