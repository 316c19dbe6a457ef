/*
 * Fills a multi-select list with the user's templates from the server and turns a button press
 * into one recorded choice. Edit and Start Mail Merge need exactly one selected template and close
 * with DialogResult.OK. Create closes with OK and no template. Delete works in place on any number
 * of templates and then reloads the list, and Close sets neither value. The two getters are read
 * after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MailMergePlugin.classes;
using Message = MailMergePlugin.classes.Message;

namespace MailMergePlugin
{
    /// <summary>
    /// Modal dialog listing the signed-in user's templates. It only records what the user chose;
    /// the caller reads getAction and getTemplateFileName after ShowDialog returns.
    /// </summary>
    public class MailMergeTemplateList : Form
    {
        private string action;
        private string templateFileName;

        private ListBox lstTemplates;
        private Button btnEdit;
        private Button btnStartMailMerge;
        private Button btnDelete;
        private Button btnCreateTemplate;
        private Button btnClose;
        private System.ComponentModel.IContainer components;

        public MailMergeTemplateList()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
            // Loads the list from the server during construction, as the template pane does.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The list is filled before the dialog is shown, so whoever constructs the dialog
                // waits on the server.
                this.refreshTemplateList();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// "Edit", "Start Mail Merge" or "Create Mail Merge Template"; null when the dialog was
        /// closed without a choice.
        /// </summary>
        public string getAction()
        {
            return action;
        }

        /// <summary>
        /// The chosen template's name for Edit and Start Mail Merge, otherwise null.
        /// </summary>
        public string getTemplateFileName()
        {
            return templateFileName;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstTemplates = new System.Windows.Forms.ListBox();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnStartMailMerge = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnCreateTemplate = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstTemplates
            // 
            this.lstTemplates.FormattingEnabled = true;
            this.lstTemplates.Location = new System.Drawing.Point(12, 12);
            this.lstTemplates.Name = "lstTemplates";
            this.lstTemplates.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.lstTemplates.Size = new System.Drawing.Size(300, 251);
            this.lstTemplates.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEdit.Location = new System.Drawing.Point(324, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(170, 23);
            this.btnEdit.TabIndex = 1;
            this.btnEdit.Text = "Edit";
            this.btnEdit.UseVisualStyleBackColor = false;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnStartMailMerge
            // 
            this.btnStartMailMerge.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnStartMailMerge.Location = new System.Drawing.Point(324, 41);
            this.btnStartMailMerge.Name = "btnStartMailMerge";
            this.btnStartMailMerge.Size = new System.Drawing.Size(170, 23);
            this.btnStartMailMerge.TabIndex = 2;
            this.btnStartMailMerge.Text = "Start Mail Merge";
            this.btnStartMailMerge.UseVisualStyleBackColor = false;
            this.btnStartMailMerge.Click += new System.EventHandler(this.btnStartMailMerge_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnDelete.Location = new System.Drawing.Point(324, 70);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(170, 23);
            this.btnDelete.TabIndex = 3;
            this.btnDelete.Text = "Delete";
            this.btnDelete.UseVisualStyleBackColor = false;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnCreateTemplate
            // 
            this.btnCreateTemplate.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCreateTemplate.Location = new System.Drawing.Point(324, 99);
            this.btnCreateTemplate.Name = "btnCreateTemplate";
            this.btnCreateTemplate.Size = new System.Drawing.Size(170, 23);
            this.btnCreateTemplate.TabIndex = 4;
            this.btnCreateTemplate.Text = "Create Mail Merge Template";
            this.btnCreateTemplate.UseVisualStyleBackColor = false;
            this.btnCreateTemplate.Click += new System.EventHandler(this.btnCreateTemplate_Click);
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnClose.Location = new System.Drawing.Point(324, 240);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(170, 23);
            this.btnClose.TabIndex = 5;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // MailMergeTemplateList
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(506, 275);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnCreateTemplate);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnStartMailMerge);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.lstTemplates);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailMergeTemplateList";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail Merge Templates";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clears and rebuilds the list; a failed call (null) leaves it empty.
        /// </summary>
        private void refreshTemplateList()
        {
            lstTemplates.Items.Clear();
            MailMergeServiceReference.MailMergeTemplate[] templates = new SoapAccess().getTemplateList(classes.Properties.Instance.getUserId(), "");
            if (templates == null)
                return;
            foreach (MailMergeServiceReference.MailMergeTemplate template in templates)
            {
                // Each server template is copied into the local MailMergeTemplate type, and a
                // missing id becomes 0.
                classes.MailMergeTemplate item = new classes.MailMergeTemplate();
                item.setId(template.id.GetValueOrDefault());
                item.setTemplateName(template.templateName);
                item.setDescription(template.description);
                // The item's ToString is what chooseSelected and btnDelete_Click use as the
                // template name.
                lstTemplates.Items.Add(item);
            }
        }

        /// <summary>
        /// Records the action and the single selected template and closes; with none or several
        /// selected it shows the given message and stays open.
        /// </summary>
        private void chooseSelected(string chosenAction, Func<DialogResult> showSelectOne)
        {
            // MultiExtended selection allows several items, which is why the count is checked
            // rather than only SelectedItem.
            if (lstTemplates.SelectedItems.Count != 1)
            {
                showSelectOne();
                return;
            }
            action = chosenAction;
            templateFileName = lstTemplates.SelectedItem.ToString();
            // Setting DialogResult makes ShowDialog return OK, which lets the caller tell a choice
            // from a plain Close.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            chooseSelected("Edit", Message.showEditTemplate);
        }

        private void btnStartMailMerge_Click(object sender, EventArgs e)
        {
            chooseSelected("Start Mail Merge", Message.showStartMailMergeTemplate);
        }

        /// <summary>
        /// Deletes every selected template after one confirmation, then reloads the list and
        /// reports success only if each delete succeeded.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            // With nothing selected, only the message is shown; with one item its name goes to the
            // confirmation, and with several null is passed.
            int count = lstTemplates.SelectedItems.Count;
            if (count == 0)
            {
                Message.showDeleteTemplate();
                return;
            }
            if (Message.showDeleteTemplate(count == 1 ? lstTemplates.SelectedItem.ToString() : null) != DialogResult.Yes)
                return;

            List<string> names = new List<string>();
            foreach (object item in lstTemplates.SelectedItems)
                names.Add(item.ToString());

            bool allDeleted = true;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SoapAccess soapAccess = new SoapAccess();
                long userId = classes.Properties.Instance.getUserId();
                // Each name is deleted even after an earlier one fails; allDeleted only records
                // whether any delete failed.
                foreach (string name in names)
                {
                    if (!soapAccess.deleteTemplate(name, userId))
                        allDeleted = false;
                }
                // The list is reloaded from the server whatever the outcome, so it shows the
                // templates that remain.
                this.refreshTemplateList();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            if (allDeleted)
                Message.showTemplateDeleteSuccess();
            else
                Message.showTemplateDeleteFailure();
        }

        private void btnCreateTemplate_Click(object sender, EventArgs e)
        {
            // Needs no selection and leaves the template name unset.
            action = "Create Mail Merge Template";
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
