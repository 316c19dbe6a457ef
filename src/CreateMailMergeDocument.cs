/*
 * Lets the user pick a source, then a list from that source, then the records to merge, and builds
 * a merged Word document from a server template. The module parsed from the template's name
 * decides which sources the first box offers. Choosing a source fills the list box from the
 * server, and choosing a list fills the record box with every record ticked. Run checks each
 * choice and asks for confirmation, then runMailMerge downloads the template, fetches field values
 * in chunks of record ids, writes them to a tab-delimited file, lets Word merge it into a new
 * document and saves that beside the template. Each server call runs under a wait cursor that a
 * finally block restores.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using MailMergePlugin.classes;
using MailMergePlugin.MailMergeServiceReference;
using Word = Microsoft.Office.Interop.Word;
using Message = MailMergePlugin.classes.Message;

namespace MailMergePlugin
{
    /// <summary>
    /// Modal dialog that merges a server template with the ticked records of a source list into a
    /// new Word document saved in the data directory.
    /// </summary>
    public class CreateMailMergeDocument : Form
    {
        /// <summary>
        /// Name of the template on the server, used as the local file name in the data directory
        /// and as the base of the data and merged file names.
        /// </summary>
        private string templateFileName;
        /// <summary>
        /// The module key taken from the template name, template_&lt;module&gt;-&lt;name&gt;.
        /// </summary>
        private string module;

        private Label lblSource;
        private ComboBox cboSource;
        private Label lblSourceList;
        private ComboBox cboSourceList;
        private Label lblRecords;
        private CheckedListBox chkLstRecords;
        private CheckBox chkAddContactLog;
        private Button btnRun;
        private Button btnCancel;
        private System.ComponentModel.IContainer components;

        public CreateMailMergeDocument(string templateFileName)
        {
            this.templateFileName = templateFileName;
            // The module has to be set here, before the source choices below compare it with each
            // module constant.
            this.module = CommonUtil.substringExcludeBoth(templateFileName, '_', '-');
            Application.EnableVisualStyles();
            InitializeComponent();
            // Comes after InitializeComponent because that call sets its own title, which this
            // replaces.
            this.Text = "Mail Merge - " + templateFileName;

            // A module matching none of these leaves the source box empty, so no list can be
            // chosen and Run stops at the source check.
            if (Constants.MODULE_CONTACTS.Equals(module))
            {
                cboSource.Items.Add(Constants.SOURCE_CONTACT_VIEWS);
                cboSource.Items.Add(Constants.SOURCE_TARGET_VIEWS);
                cboSource.Items.Add(Constants.SOURCE_COMPLETED_CAMPAIGNS);
            }
            else if (Constants.MODULE_INVOICES.Equals(module))
                cboSource.Items.Add(Constants.SOURCE_INVOICE_VIEWS);
            else if (Constants.MODULE_REGISTRATIONS.Equals(module))
                cboSource.Items.Add(Constants.SOURCE_REGISTRATION_VIEWS);
            else if (Constants.MODULE_ATTENDEES.Equals(module))
                cboSource.Items.Add(Constants.SOURCE_ATTENDEE_VIEWS);
            else if (Constants.MODULE_CASES.Equals(module))
                cboSource.Items.Add(Constants.SOURCE_CASE_VIEWS);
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
            this.lblSource = new System.Windows.Forms.Label();
            this.cboSource = new System.Windows.Forms.ComboBox();
            this.lblSourceList = new System.Windows.Forms.Label();
            this.cboSourceList = new System.Windows.Forms.ComboBox();
            this.lblRecords = new System.Windows.Forms.Label();
            this.chkLstRecords = new System.Windows.Forms.CheckedListBox();
            this.chkAddContactLog = new System.Windows.Forms.CheckBox();
            this.btnRun = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblSource
            // 
            this.lblSource.AutoSize = true;
            this.lblSource.Location = new System.Drawing.Point(12, 15);
            this.lblSource.Name = "lblSource";
            this.lblSource.Size = new System.Drawing.Size(44, 13);
            this.lblSource.TabIndex = 0;
            this.lblSource.Text = "Source:";
            // 
            // cboSource
            // 
            this.cboSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSource.FormattingEnabled = true;
            this.cboSource.Location = new System.Drawing.Point(80, 12);
            this.cboSource.Name = "cboSource";
            this.cboSource.Size = new System.Drawing.Size(292, 21);
            this.cboSource.TabIndex = 1;
            this.cboSource.SelectedIndexChanged += new System.EventHandler(this.cboSource_SelectedIndexChanged);
            // 
            // lblSourceList
            // 
            this.lblSourceList.AutoSize = true;
            this.lblSourceList.Location = new System.Drawing.Point(12, 42);
            this.lblSourceList.Name = "lblSourceList";
            this.lblSourceList.Size = new System.Drawing.Size(26, 13);
            this.lblSourceList.TabIndex = 2;
            this.lblSourceList.Text = "List:";
            // 
            // cboSourceList
            // 
            this.cboSourceList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSourceList.FormattingEnabled = true;
            this.cboSourceList.Location = new System.Drawing.Point(80, 39);
            this.cboSourceList.Name = "cboSourceList";
            this.cboSourceList.Size = new System.Drawing.Size(292, 21);
            this.cboSourceList.TabIndex = 3;
            this.cboSourceList.SelectedIndexChanged += new System.EventHandler(this.cboSourceList_SelectedIndexChanged);
            // 
            // lblRecords
            // 
            this.lblRecords.AutoSize = true;
            this.lblRecords.Location = new System.Drawing.Point(12, 69);
            this.lblRecords.Name = "lblRecords";
            this.lblRecords.Size = new System.Drawing.Size(50, 13);
            this.lblRecords.TabIndex = 4;
            this.lblRecords.Text = "Records:";
            // 
            // chkLstRecords
            // 
            this.chkLstRecords.CheckOnClick = true;
            this.chkLstRecords.FormattingEnabled = true;
            this.chkLstRecords.Location = new System.Drawing.Point(80, 69);
            this.chkLstRecords.Name = "chkLstRecords";
            this.chkLstRecords.Size = new System.Drawing.Size(292, 244);
            this.chkLstRecords.TabIndex = 5;
            // 
            // chkAddContactLog
            // 
            this.chkAddContactLog.AutoSize = true;
            this.chkAddContactLog.Location = new System.Drawing.Point(80, 322);
            this.chkAddContactLog.Name = "chkAddContactLog";
            this.chkAddContactLog.Size = new System.Drawing.Size(104, 17);
            this.chkAddContactLog.TabIndex = 6;
            this.chkAddContactLog.Text = "Add contact log";
            this.chkAddContactLog.UseVisualStyleBackColor = true;
            // 
            // btnRun
            // 
            this.btnRun.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnRun.Location = new System.Drawing.Point(216, 348);
            this.btnRun.Name = "btnRun";
            this.btnRun.Size = new System.Drawing.Size(75, 23);
            this.btnRun.TabIndex = 7;
            this.btnRun.Text = "Run Merge";
            this.btnRun.UseVisualStyleBackColor = false;
            this.btnRun.Click += new System.EventHandler(this.btnRun_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(297, 348);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // CreateMailMergeDocument
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(384, 383);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnRun);
            this.Controls.Add(this.chkAddContactLog);
            this.Controls.Add(this.chkLstRecords);
            this.Controls.Add(this.lblRecords);
            this.Controls.Add(this.cboSourceList);
            this.Controls.Add(this.lblSourceList);
            this.Controls.Add(this.cboSource);
            this.Controls.Add(this.lblSource);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CreateMailMergeDocument";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Mail Merge";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Splits a server entry "&lt;id&gt;|&lt;label&gt;" at its first '|'.
        /// </summary>
        private static KeyValuePair toPair(string entry)
        {
            // For "42|Smith, Ann" the key is "42" and the label "Smith, Ann"; any later '|' stays
            // in the label, and an entry without '|' uses itself for both.
            int bar = entry.IndexOf('|');
            return bar < 0 ? new KeyValuePair(entry, entry) : new KeyValuePair(entry.Substring(0, bar), entry.Substring(bar + 1));
        }

        private static SourceListQuery allRecordsQuery()
        {
            // Asks from index 0 with PAGE_UNLIMITED_SIZE as the page size and an empty filter,
            // with the paging values sent as strings; the record load and every merge chunk send
            // the same query.
            return new SourceListQuery { startIdx = "0", pageSize = Constants.PAGE_UNLIMITED_SIZE.ToString(), filter = "" };
        }

        private long selectedListId()
        {
            // The list box holds only pairs made by toPair, so the cast holds; a key that is not a
            // whole number makes long.Parse throw FormatException.
            return long.Parse(((KeyValuePair)cboSourceList.SelectedItem).getKey());
        }

        /// <summary>
        /// A new source empties the list and record boxes and loads that source's lists.
        /// </summary>
        private void cboSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both boxes are cleared before the null check so that lists or records from the
            // previous source never remain.
            cboSourceList.Items.Clear();
            chkLstRecords.Items.Clear();
            if (cboSource.SelectedItem == null)
                return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // The server gets the module, the source text as shown in the box and the
                // signed-in user's id; a null reply leaves the list box empty.
                string[] lists = new SoapAccess().getSourceList(module, (string)cboSource.SelectedItem, classes.Properties.Instance.getUserId());
                if (lists != null)
                {
                    foreach (string entry in lists)
                        cboSourceList.Items.Add(toPair(entry));
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// A new list loads all of its records, every one ticked.
        /// </summary>
        private void cboSourceList_SelectedIndexChanged(object sender, EventArgs e)
        {
            chkLstRecords.Items.Clear();
            if (cboSourceList.SelectedItem == null)
                return;

            SourceListContent content;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                content = new SoapAccess().getSourceListContent(module, (string)cboSource.SelectedItem, selectedListId(),
                    classes.Properties.Instance.getUserId(), allRecordsQuery());
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

            // A server message takes precedence over any content: it is shown and no records are
            // loaded.
            if (content != null && !String.IsNullOrEmpty(content.message))
            {
                Message.showErrorMessage(content.message);
                return;
            }
            // A null reply and an empty list both end here with the same notice.
            if (content == null || content.sourceListContent == null || content.sourceListContent.Length == 0)
            {
                Message.showNoRecordsForSource();
                return;
            }
            // Every record is added already ticked, so Run merges the whole list unless the user
            // unticks some.
            foreach (string entry in content.sourceListContent)
                chkLstRecords.Items.Add(toPair(entry), true);
        }

        private void btnRun_Click(object sender, EventArgs e)
        {
            // The checks run in the order of the boxes, so the first missing choice is the one
            // reported, and nothing reaches the server before the user confirms.
            if (cboSource.SelectedItem == null)
            {
                Message.showNoSourceSelection();
                return;
            }
            if (cboSourceList.SelectedItem == null)
            {
                Message.showNoSourceListSelection();
                return;
            }
            if (chkLstRecords.CheckedItems.Count == 0)
            {
                Message.showNoContactsSelection();
                return;
            }
            if (Message.showIfToRunMailMerge() != DialogResult.Yes)
                return;

            bool merged;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                merged = runMailMerge();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            // After a failure the dialog stays open so the user can change the choices and run
            // again; it closes once the merged document exists, even when saving it failed.
            if (merged)
                this.Close();
        }

        /// <summary>
        /// Downloads and opens the template hidden, fetches the values of its merge fields for the
        /// ticked records chunk by chunk, writes them to a tab-delimited data file, merges into a
        /// new document and saves that in the data directory. Returns true once the merged document
        /// exists.
        /// </summary>
        private bool runMailMerge()
        {
            // The choices are read once here, so every server call below uses the same user,
            // source and list.
            long userId = classes.Properties.Instance.getUserId();
            string source = (string)cboSource.SelectedItem;
            long listId = selectedListId();
            SoapAccess soapAccess = new SoapAccess();
            string dataDir = FileUtil.getMailMergeDataDirectory();
            string templatePath = dataDir + templateFileName;

            // A failed download, a failed local save and a template that cannot be opened all lead
            // to the same message, and nothing more is asked of the server.
            byte[] templateContent = soapAccess.getTemplateDocContentByName(templateFileName, userId);
            Word.Document doc = (templateContent != null && FileUtil.saveBytesToLocalFile(templatePath, templateContent))
                ? FileUtil.openWordDocument(templatePath, false) : null;
            if (doc == null)
            {
                Message.showTemplateOpenFailure();
                return false;
            }

            // Each field code reads " MERGEFIELD name "; a name used twice is asked for once.
            List<string> fieldNames = new List<string>();
            foreach (Word.MailMergeField field in doc.MailMerge.Fields)
            {
                string code = field.Code.Text;
                int at = code.IndexOf("MERGEFIELD");
                // A code without the word is kept whole, trimmed; a switch stays part of the name,
                // so " MERGEFIELD City \* Upper " gives "City \* Upper".
                string name = (at < 0 ? code : code.Substring(at + "MERGEFIELD".Length)).Trim();
                if (name != "" && !fieldNames.Contains(name))
                    fieldNames.Add(name);
            }

            // Ids are taken in the order the ticked records appear in the box.
            List<string> recordIds = new List<string>();
            foreach (object item in chkLstRecords.CheckedItems)
                recordIds.Add(((KeyValuePair)item).getKey());

            // A fetch size of zero or less falls back to FETCH_CHUNK, which also keeps the loop
            // below from never advancing.
            int chunkSize = classes.Properties.Instance.getFetchSize();
            if (chunkSize <= 0)
                chunkSize = Constants.FETCH_CHUNK;

            List<string> lines = new List<string>();
            // The first line is the header row of field names in the order the template first uses
            // them, which Word takes as the data file's column names.
            lines.Add(String.Join("\t", fieldNames.ToArray()));
            // With 250 ids and a chunk size of 100, the calls get ids 0–99, 100–199 and 200–249,
            // because the count passed to GetRange is capped by the ids that remain.
            for (int start = 0; start < recordIds.Count; start += chunkSize)
            {
                string[] chunk = recordIds.GetRange(start, Math.Min(chunkSize, recordIds.Count - start)).ToArray();
                // Each call also passes the template name and whether to add a contact log, and
                // every string it returns becomes one data line.
                SourceListContent result = soapAccess.getModuleFieldsValues(module, source, listId, userId, fieldNames.ToArray(),
                    templateFileName, chkAddContactLog.Checked, allRecordsQuery(), chunk);
                // A server message stops the merge, closes the template and writes no data file.
                if (result != null && !String.IsNullOrEmpty(result.message))
                {
                    Message.showErrorMessage(result.message);
                    FileUtil.closeDocument(ref doc);
                    return false;
                }
                // A failed call drops every row, so a partial merge is never produced.
                if (result == null)
                {
                    lines.RemoveRange(1, lines.Count - 1);
                    break;
                }
                if (result.sourceListContent != null)
                    lines.AddRange(result.sourceListContent);
            }
            // Only the header is left when no chunk returned values, or when a call failed and its
            // rows were dropped.
            if (lines.Count == 1)
            {
                Message.showNoMergeFieldsValuesAvailable();
                FileUtil.closeDocument(ref doc);
                return false;
            }

            // For template_contacts-letter.doc the data file is
            // mergedata_template_contacts-letter.txt in the same directory, overwritten on each
            // run of that template.
            string dataFile = dataDir + "mergedata_" + Path.GetFileNameWithoutExtension(templateFileName) + ".txt";
            // Encoding.UTF8 writes a byte-order mark at the start of the file.
            File.WriteAllLines(dataFile, lines.ToArray(), Encoding.UTF8);

            // The destination is set before Execute, so the merge goes to a new document and the
            // template itself is not filled in.
            doc.MailMerge.OpenDataSource(dataFile);
            doc.MailMerge.Destination = Word.WdMailMergeDestination.wdSendToNewDocument;
            doc.MailMerge.Execute();
            // The new document that Execute creates is read as Word's active document.
            Word.Document mergedDoc = FileUtil.getActiveDocument();

            // The saved name must not start with "template_", whose files are deleted at sign-in.
            string mergedPath = dataDir + "merged_" + (templateFileName.StartsWith("template_") ? templateFileName.Substring("template_".Length) : templateFileName);
            // For template_contacts-letter.doc this is merged_contacts-letter.doc; a name without
            // the prefix just gets merged_ in front.
            bool saved = FileUtil.saveAsWordDocument(ref mergedDoc, mergedPath, Word.WdSaveFormat.wdFormatDocument,
                false, Missing.Value, false, Missing.Value, false, true, true, false, false);
            // The template is closed whether or not the save worked.
            FileUtil.closeDocument(ref doc);

            if (!saved)
            {
                // The merged document stays open, unsaved, for the user to save.
                Message.showErrorMessage("You have failed to save mail merge document " + mergedPath + ".");
            }
            else if (Message.showMailMergeSuccess(mergedPath) != DialogResult.Yes)
            {
                // Any answer but Yes closes the merged document; Yes leaves it open in Word.
                FileUtil.closeDocument(ref mergedDoc);
            }
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
