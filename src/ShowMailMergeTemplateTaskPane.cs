/*
 * Lists the signed-in user's mail merge templates in a Word task pane and runs the actions on
 * them. The constructor fills the list through refreshTemplateList, and the delete handler calls
 * it again after a successful removal. Each button handler first checks CommonUtil.isLoggedIn and
 * shows the login pane instead when that check fails. Otherwise it switches panes through the
 * shared AddinModule or opens the merge dialog. Every handler sets a wait cursor and restores it
 * in a finally block, so early returns and exceptions still reset it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MailMergePlugin.classes;
using MailMergePlugin.MailMergeServiceReference;
using Message = MailMergePlugin.classes.Message;
using MailMergeTemplate = MailMergePlugin.MailMergeServiceReference.MailMergeTemplate;

namespace MailMergePlugin
{
    public class ShowMailMergeTemplateTaskPane : AddinExpress.WD.ADXWordTaskPane
    {
        /// <summary>
        /// Field initializers run before the constructor body, so this is set before the list is
        /// loaded. The cast throws InvalidCastException if the current add-in module is not an
        /// AddinModule.
        /// </summary>
        private AddinModule addinModule = (AddinModule)AddinExpress.MSO.ADXAddinModule.CurrentInstance;
        private ListBox lstMailMergeTemplateList;
        private Button btnMerge;
        private Button btnCreateNewMailMergeTemplate;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;
        private Button btnDeleteNewMailMergeTemplate;
        private Button btnEditNewMailMergeTemplate;

        /// <summary>
        /// InitializeComponent must create the list box before refreshTemplateList clears and fills
        /// it. Because the list is loaded with a service call right here, building the pane waits
        /// on that call.
        /// </summary>
        public ShowMailMergeTemplateTaskPane()
        {
            Application.EnableVisualStyles();
            InitializeComponent();
            this.refreshTemplateList();
        }

        /// <summary>
        /// The designer container is released only on an explicit dispose. When disposing is false,
        /// only the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The buttons sit under the 420-pixel list in 26-pixel steps (23 high plus a 3-pixel gap):
        /// 433 Run Merge, 459 Create, 485 Delete, 511 Edit and 537 Cancel. The last one ends at
        /// 560, inside the 563-pixel client height. Layout stays suspended while the controls are
        /// set up and resumes once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.lstMailMergeTemplateList = new System.Windows.Forms.ListBox();
            this.btnMerge = new System.Windows.Forms.Button();
            this.btnCreateNewMailMergeTemplate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnDeleteNewMailMergeTemplate = new System.Windows.Forms.Button();
            this.btnEditNewMailMergeTemplate = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstMailMergeTemplateList
            // 
            this.lstMailMergeTemplateList.FormattingEnabled = true;
            this.lstMailMergeTemplateList.Location = new System.Drawing.Point(6, 5);
            this.lstMailMergeTemplateList.Name = "lstMailMergeTemplateList";
            this.lstMailMergeTemplateList.Size = new System.Drawing.Size(229, 420);
            this.lstMailMergeTemplateList.TabIndex = 4;
            this.lstMailMergeTemplateList.SelectedIndexChanged += new System.EventHandler(this.lstMailMergeTemplateList_SelectedIndexChanged);
            // 
            // btnMerge
            // 
            this.btnMerge.AutoSize = true;
            this.btnMerge.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnMerge.Location = new System.Drawing.Point(6, 433);
            this.btnMerge.Name = "btnMerge";
            this.btnMerge.Size = new System.Drawing.Size(229, 23);
            this.btnMerge.TabIndex = 5;
            this.btnMerge.Text = "Run Merge";
            this.btnMerge.UseVisualStyleBackColor = false;
            this.btnMerge.Click += new System.EventHandler(this.btnMerge_Click);
            // 
            // btnCreateNewMailMergeTemplate
            // 
            this.btnCreateNewMailMergeTemplate.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCreateNewMailMergeTemplate.Location = new System.Drawing.Point(6, 459);
            this.btnCreateNewMailMergeTemplate.Name = "btnCreateNewMailMergeTemplate";
            this.btnCreateNewMailMergeTemplate.Size = new System.Drawing.Size(229, 23);
            this.btnCreateNewMailMergeTemplate.TabIndex = 6;
            this.btnCreateNewMailMergeTemplate.Text = "Create Mail Merge Template";
            this.btnCreateNewMailMergeTemplate.UseVisualStyleBackColor = false;
            this.btnCreateNewMailMergeTemplate.Click += new System.EventHandler(this.btnCreateNewMailMergeTemplate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(6, 537);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(229, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnDeleteNewMailMergeTemplate
            // 
            this.btnDeleteNewMailMergeTemplate.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnDeleteNewMailMergeTemplate.Location = new System.Drawing.Point(6, 485);
            this.btnDeleteNewMailMergeTemplate.Name = "btnDeleteNewMailMergeTemplate";
            this.btnDeleteNewMailMergeTemplate.Size = new System.Drawing.Size(229, 23);
            this.btnDeleteNewMailMergeTemplate.TabIndex = 8;
            this.btnDeleteNewMailMergeTemplate.Text = "Delete Mail Merge Template";
            this.btnDeleteNewMailMergeTemplate.UseVisualStyleBackColor = false;
            this.btnDeleteNewMailMergeTemplate.Click += new System.EventHandler(this.btnDeleteNewMailMergeTemplate_Click);
            // 
            // btnEditNewMailMergeTemplate
            // 
            this.btnEditNewMailMergeTemplate.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnEditNewMailMergeTemplate.Location = new System.Drawing.Point(6, 511);
            this.btnEditNewMailMergeTemplate.Name = "btnEditNewMailMergeTemplate";
            this.btnEditNewMailMergeTemplate.Size = new System.Drawing.Size(229, 23);
            this.btnEditNewMailMergeTemplate.TabIndex = 9;
            this.btnEditNewMailMergeTemplate.Text = "Edit Mail Merge Template Content";
            this.btnEditNewMailMergeTemplate.UseVisualStyleBackColor = false;
            this.btnEditNewMailMergeTemplate.Click += new System.EventHandler(this.btnEditNewMailMergeTemplate_Click);
            // 
            // ShowMailMergeTemplateTaskPane
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(242, 563);
            this.Controls.Add(this.btnEditNewMailMergeTemplate);
            this.Controls.Add(this.btnDeleteNewMailMergeTemplate);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnCreateNewMailMergeTemplate);
            this.Controls.Add(this.btnMerge);
            this.Controls.Add(this.lstMailMergeTemplateList);
            this.Name = "ShowMailMergeTemplateTaskPane";
            this.ShowIcon = false;
            this.Text = "Mail Merge Templates";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// A signed-out user is sent to the login pane. Only a signed-in user gets this pane
        /// hidden.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!CommonUtil.isLoggedIn())
                    addinModule.showMailMergeLoginTaskPane();
                else
                    addinModule.hideMailMergeTemplateTaskPane();

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Passes false to the create pane, where the edit handler passes true. The login and list
        /// panes are hidden first so neither stays open beside it.
        /// </summary>
        private void btnCreateNewMailMergeTemplate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!CommonUtil.isLoggedIn())
                    addinModule.showMailMergeLoginTaskPane();
                else
                {
                    addinModule.hideMailMergeLoginTaskPane();
                    addinModule.hideMailMergeTemplateTaskPane();
                    addinModule.showCreateMailMergeTemplateTaskPane(false);
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The pane is hidden before the dialog opens. ShowDialog blocks until the merge dialog is
        /// closed, and a form shown modally is not disposed on close, so Dispose is called
        /// explicitly once it returns.
        /// </summary>
        private void btnMerge_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!CommonUtil.isLoggedIn())
                    addinModule.showMailMergeLoginTaskPane();
                else
                {
                    if (lstMailMergeTemplateList.SelectedItem == null)
                    {
                        Message.showNoTemplateSelection();
                    }
                    else
                    {
                        addinModule.hideMailMergeTemplateTaskPane();
                        // Passes the selected entry's ToString() text, the same text the delete
                        // and edit handlers send to the service.
                        CreateMailMergeDocument createMailMergeDocument = new CreateMailMergeDocument(lstMailMergeTemplateList.SelectedItem.ToString());
                        createMailMergeDocument.ShowDialog();
                        createMailMergeDocument.Dispose();
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// The steps run in order: selection check, confirmation, service delete, then refresh.
        /// Both early returns still pass through the finally block, so the cursor is reset.
        /// </summary>
        private void btnDeleteNewMailMergeTemplate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (!CommonUtil.isLoggedIn())
                    addinModule.showMailMergeLoginTaskPane();
                else
                {
                    if (lstMailMergeTemplateList.SelectedItem == null)
                    {
                        Message.showNoTemplateSelection();
                        return;
                    }

                    DialogResult result = Message.showConfirmDeleteMailMergeTemplate();
                    // The confirmation offers only Yes and No, so any answer other than No goes on
                    // to the delete.
                    if (result == DialogResult.No)
                        return;


                    SoapAccess soapAccess = new SoapAccess();
                    // The user id is read from the shared Properties instance on each call rather
                    // than kept in the pane.
                    bool deleteResult = soapAccess.deleteTemplate(lstMailMergeTemplateList.SelectedItem.ToString(), classes.Properties.Instance.getUserId());

                    if (!deleteResult)
                        Message.showTemplateDeleteFailure();
                    else
                    {
                        // The list is reloaded before the success message, so the deleted entry is
                        // already gone while the message box is open.
                        this.refreshTemplateList();
                        Message.showTemplateDeleteSuccess();
                    }
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Clearing first means repeated calls replace the entries instead of appending to them. A
        /// null array from the service leaves the list empty, because the clear has already
        /// happened.
        /// </summary>
        private void refreshTemplateList()
        {
            lstMailMergeTemplateList.Items.Clear();
            SoapAccess soapAccess = new SoapAccess();
            MailMergeTemplate[] templates = soapAccess.getTemplateList(classes.Properties.Instance.getUserId(), "");
            if (templates != null)
            {
                KeyValuePair pair;
                foreach (MailMergeTemplate template in templates)
                {
                    // Each entry pairs the template id, as text, with its name. The list box shows
                    // whatever the pair's ToString() returns, and the handlers send that same text
                    // back to the service.
                    pair = new KeyValuePair(template.id.ToString(), template.templateName);
                    lstMailMergeTemplateList.Items.Add(pair);
                }

            }
        }

        /// <summary>
        /// Opens the template file first, then swaps the panes with true for the create pane. It
        /// then fetches the template record by the selected entry's text and copies that record's
        /// description into the add-in module.
        /// </summary>
        private void btnEditNewMailMergeTemplate_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {

                if (!CommonUtil.isLoggedIn())
                    addinModule.showMailMergeLoginTaskPane();
                else
                {
                    if (lstMailMergeTemplateList.SelectedItem == null)
                        Message.showNoTemplateSelection();
                    else
                    {
                        FileUtil.getTemplateFileAndOpen(lstMailMergeTemplateList.SelectedItem.ToString(), classes.Properties.Instance.getUserId());
                        addinModule.hideMailMergeLoginTaskPane();
                        addinModule.hideMailMergeTemplateTaskPane();
                        addinModule.showCreateMailMergeTemplateTaskPane(true);

                        SoapAccess soapAccess = new SoapAccess();
                        MailMergeTemplate template = soapAccess.getTemplateInfoByName(lstMailMergeTemplateList.SelectedItem.ToString(), classes.Properties.Instance.getUserId());

                        addinModule.setTemplateDescription(template.description);

                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void lstMailMergeTemplateList_SelectedIndexChanged(object sender, EventArgs e)
        {
        }



    }
}
