/*
 * Runs a Word task pane for building a mail merge template. It lists a module's fields from a SOAP
 * service in a tree, inserts the chosen fields into the active document as merge fields, and saves
 * and uploads the result. Choosing a module resets the filter, empties the hidden backup tree and
 * loads the top-level fields; expanding a node fetches its sub fields, and each fetched node is
 * also cloned into the backup tree. Pressing Enter in the filter box rebuilds the visible tree
 * from the backup tree alone, so only fields already loaded can be found. Selection is kept in
 * m_coll, maintained by the select events with Ctrl and Shift handling, and that list drives field
 * insertion.
 */
using System;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using MailMergePlugin.classes;
using MailMergePlugin.MailMergeServiceReference;
using Microsoft.Office.Interop.Word;
using WD = AddinExpress.WD;
using MSO = AddinExpress.MSO;
using AddinExpress.WD;
using AddinExpress.MSO;
using MailMergePlugin;
using Message = MailMergePlugin.classes.Message;



namespace MailMergePlugin
{
    /// <summary>
    /// Summary description for CreateMailMergeTemplateTaskPane.
    /// </summary>
    public class CreateMailMergeTemplateTaskPane : ADXWordTaskPane
    {
        private System.Windows.Forms.Label lblModule;
        private System.Windows.Forms.ComboBox cboModules;
        private System.Windows.Forms.Label lblFields;
        private System.Windows.Forms.Button btnAddFields;
        private System.Windows.Forms.Button btnSaveTemplate;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private TextBox txtFilter;
        /// <summary>
        /// Visible field tree; its contents are replaced both by server loads and by filter
        /// rebuilds, so nodes held elsewhere, such as in m_coll, can end up detached from it.
        /// </summary>
        private TreeView treeViewFields;
        /// <summary>
        /// Never added to Controls; holds a clone of each field node fetched for the current
        /// module, matched by Name and Text, and is the only tree the filter searches.
        /// </summary>
        private TreeView backupTreeViewFields;
        //the m_coll object will store selected nodes during user selection
        protected System.Collections.ArrayList m_coll;
        //keep track of the last node that is selected
        protected System.Windows.Forms.TreeNode m_lastNode;
        //keep track of the first node that is selected
        protected System.Windows.Forms.TreeNode m_firstNode;
        /// <summary>
        /// Captured once at construction and used to hide this pane after Cancel or after the
        /// upload path completes.
        /// </summary>
        private AddinModule addinModule = AddinModule.CurrentInstance;
        private Label lblDesc;
        private TextBox txtDesc;
        /// <summary>
        /// Set only while expandAllLeafNodes runs, so treeViewFields_BeforeExpand skips its server
        /// fetch; otherwise making a filtered leaf visible would reload and replace the filtered
        /// children of each ancestor it expands.
        /// </summary>
        private bool isAutoExpand = false;

        /// <summary>
        /// True while the filter box shows the grey hint rather than user text; the Enter and Leave
        /// handlers toggle it so the hint is cleared on focus and restored when the box is left
        /// empty.
        /// </summary>
        private bool showingHint = true;

        #region Constructor
        /// <summary>
        /// Order matters: modules are loaded before the lookup below, and m_coll exists before a
        /// module is selected, because selecting one sets the filter text, whose TextChanged
        /// handler clears m_coll.
        /// </summary>
        public CreateMailMergeTemplateTaskPane()
        {
            System.Windows.Forms.Application.EnableVisualStyles();

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.loadModules();
            m_coll = new System.Collections.ArrayList();

            String activeModuleName = FileUtil.getModuleFromActiveDocument();

            // A null or empty module name leaves the combo box unselected and enabled, so no
            // fields load until the user picks a module.
            if (activeModuleName != null && !activeModuleName.Equals(""))
            {
                for (int i = 0; i < this.cboModules.Items.Count; i++)
                {
                    // Matching is on the key, not the displayed value; the loop does not stop at a
                    // match, so if keys repeat the last matching index is the one selected.
                    KeyValuePair kvp = (KeyValuePair)this.cboModules.Items[i];
                    if (activeModuleName.Equals(kvp.getKey()))
                    {
                        this.cboModules.SelectedIndex = i;
                        // avoid be removed while module combo box is disabled by calling changemodule2template
                        this.cboModules.Enabled = false;
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblModule = new System.Windows.Forms.Label();
            this.cboModules = new System.Windows.Forms.ComboBox();
            this.lblFields = new System.Windows.Forms.Label();
            this.btnAddFields = new System.Windows.Forms.Button();
            this.btnSaveTemplate = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.txtFilter = new System.Windows.Forms.TextBox();
            this.treeViewFields = new System.Windows.Forms.TreeView();
            this.backupTreeViewFields = new System.Windows.Forms.TreeView();
            this.lblDesc = new System.Windows.Forms.Label();
            this.txtDesc = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblModule
            // 
            this.lblModule.AutoSize = true;
            this.lblModule.Location = new System.Drawing.Point(2, 8);
            this.lblModule.Name = "lblModule";
            this.lblModule.Size = new System.Drawing.Size(42, 13);
            this.lblModule.TabIndex = 7;
            this.lblModule.Text = "Module";

            // 
            // cboModules
            // 
            this.cboModules.FormattingEnabled = true;
            this.cboModules.Location = new System.Drawing.Point(50, 6);
            this.cboModules.Name = "cboModules";
            this.cboModules.Size = new System.Drawing.Size(185, 21);
            this.cboModules.TabIndex = 1;
            this.cboModules.SelectedIndexChanged += new System.EventHandler(this.cbxModules_SelectedIndexChanged);

            // 
            // lblFields
            // 
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new System.Drawing.Point(2, 76);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(34, 13);
            this.lblFields.TabIndex = 9;
            this.lblFields.Text = "Fields";

            // 
            // btnAddFields
            // 
            this.btnAddFields.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnAddFields.Location = new System.Drawing.Point(3, 547);
            this.btnAddFields.Name = "btnAddFields";
            this.btnAddFields.Size = new System.Drawing.Size(66, 23);
            this.btnAddFields.TabIndex = 5;
            this.btnAddFields.Text = "Add Fields";
            this.btnAddFields.UseVisualStyleBackColor = false;
            this.btnAddFields.Click += new System.EventHandler(this.btnAddFields_Click);
            // 
            // btnSaveTemplate
            // 
            this.btnSaveTemplate.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnSaveTemplate.Location = new System.Drawing.Point(75, 547);
            this.btnSaveTemplate.Name = "btnSaveTemplate";
            this.btnSaveTemplate.Size = new System.Drawing.Size(89, 23);
            this.btnSaveTemplate.TabIndex = 6;
            this.btnSaveTemplate.Text = "Save Template";
            this.btnSaveTemplate.UseVisualStyleBackColor = false;
            this.btnSaveTemplate.Click += new System.EventHandler(this.btnSaveTemplate_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.btnCancel.Location = new System.Drawing.Point(169, 547);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.DefaultExt = "dotx";
            this.saveFileDialog.Filter = "Mail merge template files (*.dot)|*.dot";
            this.saveFileDialog.RestoreDirectory = true;
            this.saveFileDialog.Title = "Save Mail Merge Template";
            // 
            // txtFilter
            // 
            this.txtFilter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
            this.txtFilter.Location = new System.Drawing.Point(50, 73);
            this.txtFilter.Name = "txtFilter";
            this.txtFilter.Size = new System.Drawing.Size(185, 20);
            this.txtFilter.TabIndex = 3;
            this.txtFilter.Text = "Search Fields";
            this.txtFilter.TextChanged += new System.EventHandler(this.txtFilter_TextChanged_1);
            this.txtFilter.Leave += new System.EventHandler(this.txtFilter_Leave);
            this.txtFilter.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFilter_KeyPress);
            this.txtFilter.Enter += new System.EventHandler(this.txtFilter_Enter);
            // 
            // treeViewFields
            // 
            this.treeViewFields.Location = new System.Drawing.Point(5, 99);
            this.treeViewFields.Name = "treeViewFields";
            this.treeViewFields.Size = new System.Drawing.Size(230, 442);
            this.treeViewFields.TabIndex = 4;
            this.treeViewFields.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewFields_MouseDoubleClick);
            this.treeViewFields.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeViewFields_BeforeExpand);
            this.treeViewFields.AfterSelect += new TreeViewEventHandler(treeViewFields_AfterSelect);
            this.treeViewFields.BeforeSelect += new TreeViewCancelEventHandler(treeViewFields_BeforeSelect);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Location = new System.Drawing.Point(2, 40);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(35, 13);
            this.lblDesc.TabIndex = 17;
            this.lblDesc.Text = "Desc:";
            // 
            // txtDesc
            // 
            this.txtDesc.ForeColor = System.Drawing.SystemColors.WindowText;
            this.txtDesc.Location = new System.Drawing.Point(50, 30);
            this.txtDesc.Multiline = true;
            this.txtDesc.Name = "txtDesc";
            this.txtDesc.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtDesc.Size = new System.Drawing.Size(185, 40);
            this.txtDesc.TabIndex = 2;
            this.txtDesc.TextChanged += new System.EventHandler(this.txtDesc_TextChanged);
            // 
            // CreateMailMergeTemplateTaskPane
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(244, 574);
            this.Controls.Add(this.txtDesc);
            this.Controls.Add(this.lblDesc);
            this.Controls.Add(this.treeViewFields);
            this.Controls.Add(this.txtFilter);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSaveTemplate);
            this.Controls.Add(this.btnAddFields);
            this.Controls.Add(this.lblFields);
            this.Controls.Add(this.cboModules);
            this.Controls.Add(this.lblModule);
            this.Name = "CreateMailMergeTemplateTaskPane";
            this.ShowIcon = false;
            this.Text = "Create/Edit Mail Merge Template";
            this.Load += new System.EventHandler(this.CreateMailMergeTemplateTaskPane_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private void lblCreateMailMergeTemplate_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// A module change starts over: the filter shows the hint again, and the backup tree is
        /// emptied before the top-level reload refills it, so a later search finds no fields of the
        /// previous module.
        /// </summary>
        private void cbxModules_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            txtFilter.Text = Constants.HINT_TEXT;
            txtFilter.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
            showingHint = true;
            backupTreeViewFields.Nodes.Clear();
            populateModuleFields(null);
        }

        private void lstFields_SelectedIndexChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// The wait cursor is restored in finally, even when inserting into Word throws.
        /// </summary>
        private void btnAddFields_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.populateMergeFields();
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Hides the pane without saving; fields already inserted stay in the document.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            this.addinModule.hideCreateMailMergeTemplateTaskPane();

        }

        /// <summary>
        /// A document whose name already contains the selected module key is saved in place; any
        /// other document needs a file name chosen in the dialog, and cancelling the dialog does
        /// nothing.
        /// </summary>
        private void btnSaveTemplate_Click(object sender, System.EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                Microsoft.Office.Interop.Word.Document wrdDoc = FileUtil.getActiveDocument();

                if (wrdDoc == null)
                {
                    // there is no document open, prompt error
                    Message.showNoActiveDocumentOpen();
                    return;
                }

                // SelectedItem is null until a module has been selected.
                KeyValuePair selSupportModule = (KeyValuePair)cboModules.SelectedItem;
                if (selSupportModule == null)
                {
                    Message.showNoModuleSelection();
                    return;
                }

                // The test is case-sensitive. Example: with key INV, template_INV-letter.doc is
                // re-saved at its own path, while letter.doc prompts for a name.
                if (wrdDoc.Name.Contains(selSupportModule.getKey()))
                {
                    processMailMergeTemplate(wrdDoc.Path + System.IO.Path.DirectorySeparatorChar + wrdDoc.Name, ref wrdDoc);
                }
                else
                {
                    //open file dialog box, prompt user select a new file name
                    if (saveFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        processMailMergeTemplate(saveFileDialog.FileName, ref wrdDoc);
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Renames, saves, closes, rereads and uploads in that order; each failure shows its own
        /// message and returns with the pane still open, and only the full success path reaches the
        /// hide call at the end.
        /// </summary>
        private void processMailMergeTemplate(String fullFileName, ref Document wrdDoc)
        {
            // The path keeps its trailing separator, so path + fileName joins the two without
            // adding a separator.
            String path = CommonUtil.substringIncludeEnd(fullFileName, System.IO.Path.DirectorySeparatorChar);
            String fileName = CommonUtil.substringExcludeStart(fullFileName, System.IO.Path.DirectorySeparatorChar);

            KeyValuePair selSupportModule = (KeyValuePair)cboModules.SelectedItem;

            // Example: key INV and file name letter.doc give template_INV-letter.doc; a name
            // already starting with template_INV- is kept as is, so saving again does not stack
            // prefixes.
            String templateDefaultName = "template_" + selSupportModule.getKey() + "-";
            if (!fileName.StartsWith(templateDefaultName))
            {
                fileName = templateDefaultName + fileName;
            }

            String changedFileName = path + fileName;

            //save the mail merge template to the document in the same path  
            Boolean success = FileUtil.saveAsWordDocument(ref wrdDoc, changedFileName,
                                                             WdSaveFormat.wdFormatDocument, 
                                                             false, System.Reflection.Missing.Value, false, 
                                                             System.Reflection.Missing.Value,
                                                             false, true, true, false, false);

            if (!success)
            {
                Message.showTemplateSaveAsFailure();
                return;
            }

            //remove the file as there is no method to only remove the document object itself.
            // if the file has been opened before the close file operation will fail.
            FileUtil.closeDocument(ref wrdDoc);

            //load the template document content from local file
            byte[] templateContent = FileUtil.loadDocumentFromLocalFile(changedFileName);

            //clear the cursor
            Cursor.Current = Cursors.Default;

            // closeDocument has already run, so on a load failure the document is no longer open
            // in Word.
            if (templateContent == null)
            {
                Message.showTemplateLoadFailure();
                return;
            }

            //save the template content to server
            SoapAccess soapAccess = new SoapAccess();
            // The upload sends the prefixed file name without its directory, the description text
            // as it stands, and the current user id.
            bool result = soapAccess.saveMailMergeTemplate(templateContent, selSupportModule.getKey(), fileName, txtDesc.Text, classes.Properties.Instance.getUserId());

            if (!result)
            {
                Message.showTemplateUploadFailure();
                return;
            }

            // Answering Yes opens the document-creation dialog for the uploaded template name and
            // disposes it once closed; either answer then hides the pane.
            if (Message.showTemplateUploadSuccess() == DialogResult.Yes)
            {
                CreateMailMergeDocument createMailMergeDocument = new CreateMailMergeDocument(fileName);
                createMailMergeDocument.ShowDialog();
                createMailMergeDocument.Dispose();
            }

            this.addinModule.hideCreateMailMergeTemplateTaskPane();
        }

        /// <summary>
        /// adding selected fields to user current document cursor
        /// </summary>
        private void lstFields_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            this.populateMergeFields();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Inserts one merge field per node in m_coll, in list order, at the current Word
        /// selection; the field name is the node's full label path, so a sub field carries its
        /// ancestors' names.
        /// </summary>
        private void populateMergeFields()
        {
            Microsoft.Office.Interop.Word.Document wrdDoc = FileUtil.getActiveDocument();

            if (wrdDoc == null)
            {
                // there is no document open, prompt error
                Message.showNoActiveDocumentOpen();
                return;
            }

            Microsoft.Office.Interop.Word.Application wrdApp = FileUtil.getWordApplication();
            Microsoft.Office.Interop.Word.Selection wrdCurrSel = wrdApp.Selection;
            Microsoft.Office.Interop.Word.MailMerge mailmerge = wrdDoc.MailMerge;

            // The current paragraph is left-aligned before insertion, even when no node is
            // selected.
            wrdCurrSel.ParagraphFormat.Alignment
                    = Microsoft.Office.Interop.Word.WdParagraphAlignment.wdAlignParagraphLeft;

            Microsoft.Office.Interop.Word.MailMergeFields mailMergeFields
                                            = mailmerge.Fields;

            String fieldLabelPath = null;

            foreach (TreeNode tn in this.SelectedNodes)
            {
                string fieldLabel = tn.Name;
                // Placeholder and trailing blank nodes have empty Names, so they are skipped
                // rather than inserted as empty fields.
                if (fieldLabel != null && !fieldLabel.Trim().Equals(""))
                {
                    fieldLabelPath = getFieldLabelPath(tn, tn.Name);

                    //mailmerge fields
                    mailMergeFields.Add(wrdCurrSel.Range, fieldLabelPath);
                }
            }

            // Once this point is reached, even with nothing inserted, the module can no longer be
            // changed from the combo box.
            this.cboModules.Enabled = false;
        }

        /// <summary>
        /// Recursively prefixes each ancestor's Name, joined by Constants.FIELD_DELIMITER, up to
        /// the root. Example: City under Address under Customer gives Customer, delimiter, Address,
        /// delimiter, City; a root node returns its own name. Names are used, not display Text.
        /// </summary>
        private String getFieldLabelPath(TreeNode node, String fieldLabelPath)
        {
            if (node.Parent != null)
            {
                return getFieldLabelPath(node.Parent, node.Parent.Name + Constants.FIELD_DELIMITER + fieldLabelPath);
            }
            else
            {
                return fieldLabelPath;
            }

            
        }

        private void txtFilter_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Filtering runs only on Enter and only with a module selected; the visible tree is
        /// emptied and rebuilt from the backup tree before deciding what to show.
        /// </summary>
        private void txtFilter_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                if (this.cboModules.SelectedItem != null){
                    treeViewFields.Nodes.Clear();
                    
                    searchLoadedModuleFields(null);

                    if (!txtFilter.Text.Trim().Equals("") && !txtFilter.Text.Equals(Constants.HINT_TEXT))
                    {
                        //set isAutoExpand to true value and expand all nodes recursively
                        isAutoExpand = true;
                        // Matches are revealed by making each leaf visible, which expands its
                        // ancestors; the flag keeps those expansions from fetching from the
                        // server.
                        expandAllLeafNodes(null);
                        isAutoExpand = false;
                    }
                    else
                    {
                        // With a blank filter or the hint, the rebuild above is discarded and the
                        // top-level fields are reloaded from the server.
                        populateModuleFields(null);
                    }
                }

                
            }
        }

        /// <summary>
        /// Depth-first over the visible tree; EnsureVisible on a leaf expands its ancestors, and
        /// blank-text nodes such as placeholders are passed over, so a matched field that has sub
        /// fields stays collapsed with just its expand glyph.
        /// </summary>
        private void expandAllLeafNodes(TreeNode parentNode)
        {
            foreach (TreeNode tn in parentNode == null ? treeViewFields.Nodes : parentNode.Nodes)
            {
                // if the leaf nodes 
                if (tn != null && tn.Nodes.Count == 0 && !tn.Text.Trim().Equals(""))
                {
                    tn.EnsureVisible();
                }

                //recursive invocation
                if (tn != null) expandAllLeafNodes(tn);
            }
        }

        /// <summary>
        /// Mirrors a freshly loaded node into the backup tree: a top-level node is cloned into the
        /// backup roots, and a sub field is cloned under the backup node reached by following
        /// currentNode's Name and Text path from the root.
        /// </summary>
        private void populateBackupTreeViewData(TreeNode currentNode, TreeNode node)
        {

            if (currentNode == null)
            {
                //clone a deep copy
                backupTreeViewFields.Nodes.Add((TreeNode)node.Clone());
                return;
            }
            
            ArrayList treeViewPath = new ArrayList();
            // The first path entry gets a dummy child when currentNode has children; lookups
            // compare only Name and Text, so the dummy does not affect them.
            populateTempTreeViewFields(currentNode, treeViewPath, true);
            treeViewPath.Reverse();//place the top node at the first position

            TreeNode parentNode = findNodeByTreePath(treeViewPath);
            // If no matching backup parent is found, the new node is left out of the backup tree
            // and so cannot be found by the filter.
            if (parentNode != null)
            parentNode.Nodes.Add((TreeNode)node.Clone());
        }

        /// <summary>
        /// Follows a root-first path of Name/Text copies through the backup tree, starting at its
        /// roots, and returns the node reached by the last step, or null when that step finds no
        /// match.
        /// </summary>
        private TreeNode findNodeByTreePath(ArrayList treePath)
        {
            TreeNode node = null;
            foreach (TreeNode tn in treePath)
            {
                node = findNodeByTreePath(node, tn);
            }

            return node;
        }

        /// <summary>
        /// Returns the first child of targetNode, or of the backup roots when targetNode is null,
        /// whose Name and Text both equal searchingNode's; identity is not compared because the
        /// path holds copies.
        /// </summary>
        private TreeNode findNodeByTreePath(TreeNode targetNode, TreeNode searchingNode)
        {
            foreach (TreeNode tn in targetNode == null ? backupTreeViewFields.Nodes : targetNode.Nodes)
            {
                if (searchingNode.Name.Equals(tn.Name) && searchingNode.Text.Equals(tn.Text))
                {
                    return tn;
                }
            }

            return null;
        }

        /// <summary>
        /// Depth-first over the backup tree; each matching node, with copies of its ancestors, is
        /// merged into the visible tree. The match is a case-insensitive substring test on Text,
        /// the display label, not on Name.
        /// </summary>
        private void searchLoadedModuleFields(TreeNode parentNode)
        {
            foreach (TreeNode tn in parentNode == null ? backupTreeViewFields.Nodes : parentNode.Nodes)
            {
                // Because && binds tighter than ||, a blank filter matches every node regardless
                // of the other checks, while a non-blank filter is compared untrimmed, so
                // surrounding spaces count.
                if (tn != null && !tn.Text.Trim().Equals("") && tn.Text.ToLower().Contains(txtFilter.Text.ToLower()) || txtFilter.Text.Trim().Equals(""))
                {
                    ArrayList treeViewPath = new ArrayList();
                    populateTempTreeViewFields(tn, treeViewPath, true);
                    treeViewPath.Reverse();//place the top node at the first position
                    //print all nodes in treenode to a temp tree structure
                    addFilteredTreeNodesToTreeView(treeViewPath);
                }

                //recursive invocation
                if (tn != null) searchLoadedModuleFields(tn);
            }
        }

        /// <summary>
        /// Example: a match City under Address yields the path Address, City; Address is reused if
        /// already a visible root, otherwise its copy is added, and City is then found or added
        /// beneath it, so several matches share one ancestor chain.
        /// </summary>
        private void addFilteredTreeNodesToTreeView(ArrayList treeViewPath)
        {
            TreeNode levelNode = null;
            foreach (TreeNode tn in treeViewPath)
            {
                levelNode = buildFilteredTreeViewFields(levelNode, tn);
            }
        }

        /// <summary>
        /// Returns the visible node with the same Name and Text, or adds tn and returns it; a copy
        /// with a blank Name or Text is returned without being added.
        /// </summary>
        private TreeNode buildFilteredTreeViewFields(TreeNode levelNode, TreeNode tn)
        {
           foreach (TreeNode chkTN in levelNode == null ? treeViewFields.Nodes : levelNode.Nodes)
            {
               if (chkTN.Name.Equals(tn.Name) && chkTN.Text.Equals(tn.Text) && !tn.Name.Trim().Equals("") && !tn.Text.Trim().Equals(""))
                {
                    return chkTN;
                }
            }
            
            if (tn != null && !tn.Name.Trim().Equals("") && !tn.Text.Trim().Equals(""))
            {
                if (levelNode == null)
                {
                    treeViewFields.Nodes.Add(tn);
                }
                else
                {
                    levelNode.Nodes.Add(tn);
                }
            }
            
            return tn;
        }

        /// <summary>
        /// Collects fresh Name/Text copies from treeNode up to its root, deepest first, which is
        /// why callers reverse the list. Only the starting copy gets a dummy child, and only when
        /// the original has children, so a matched field with sub fields still shows an expand
        /// glyph and loads them when opened.
        /// </summary>
        private void populateTempTreeViewFields(TreeNode treeNode, ArrayList treeViewPath, Boolean firstRecursive)
        {
            TreeNode node = new TreeNode();
 
            node.Name = treeNode.Name;
            node.Text = treeNode.Text;

            treeViewPath.Add(node);
            
            if (firstRecursive && treeNode.Nodes.Count > 0)
            {
                node.Nodes.Add(new TreeNode()); //put the temp node in the search node only.
            }

            if (treeNode.Parent != null) populateTempTreeViewFields(treeNode.Parent, treeViewPath, false);
        }

        /// <summary>
        /// Any change to the filter text, including the hint being set or removed, empties the
        /// selection list.
        /// </summary>
        private void txtFilter_TextChanged_1(object sender, EventArgs e)
        {
            this.m_coll.Clear();
        }

        /// <summary>
        /// populate fields by currentNode
        /// </summary>
        /// <param name="currentNode"></param>
        private void populateModuleFields(TreeNode currentNode)
        {
            // With null, loads the top-level fields; with a node, loads that node's sub fields by
            // sending its full label path as the parent field. The level's children are cleared
            // first, so the placeholder is replaced and reopening a node fetches it again.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                KeyValuePair selSupportModule = (KeyValuePair)this.cboModules.SelectedItem;

                SoapAccess soapAccess = new SoapAccess();

                String parentField = null;
                if (currentNode != null && currentNode.Name != null && !currentNode.Name.Trim().Equals(""))
                {
                    parentField = getFieldLabelPath(currentNode, currentNode.Name);
                }

                WSModuleField[] fields = soapAccess.getModuleFields(selSupportModule.getKey(), classes.Properties.Instance.getUserId(), "", parentField);

                if (currentNode == null)
                {
                    treeViewFields.Nodes.Clear();
                }
                else
                {
                    currentNode.Nodes.Clear();
                }

                // A null result leaves the cleared level empty, and a top-level load then gets no
                // trailing blank node either.
                if (fields != null)
                {

                    foreach (WSModuleField f in fields)
                    {
                        TreeNode tn = new TreeNode();
                        tn.Name = f.fieldLabel;
                        tn.Text = f.displayLabel;

                        //If it's a foreign key field, add a placeholder node so its sub fields can be loaded on expand.
                        if (f.isForeign.Value)
                        {
                            tn.Nodes.Add(new TreeNode());
                        }

                        if (currentNode == null)
                        {
                            treeViewFields.Nodes.Add(tn);
                        }
                        else
                        {
                            currentNode.Nodes.Add(tn);
                        }

                        //build a backup fields tree structure the to the backup tree structure
                        populateBackupTreeViewData(currentNode, tn); 
                    }
                    // A blank node follows the top-level fields only; it is not mirrored into the
                    // backup tree, and its empty Name keeps it out of merge-field insertion.
                    if (currentNode == null)
                    {
                        treeViewFields.Nodes.Add(new TreeNode());
                    }
                }
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void treeViewFields_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.populateMergeFields();
        }

        /// <summary>
        /// A node with any children, a placeholder or fields loaded before, is refreshed from the
        /// server just before it opens, unless expandAllLeafNodes is the one expanding it.
        /// </summary>
        private void treeViewFields_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            if (e.Node != null && e.Node.Nodes.Count > 0 && !this.isAutoExpand)
            {
                this.populateModuleFields(e.Node);
            }
        }

        #region Multi-select tree view
        /// <summary>
        /// Common paint fields should be used in all multi-select based tree views
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFields_AfterSelect(object sender, TreeViewEventArgs e)
        {
            // The == comparisons require exactly Ctrl or exactly Shift; Ctrl+Shift or other
            // combinations fall to the plain-click branch, which replaces the selection.
            bool bIsCtrlPressed = Control.ModifierKeys == Keys.Control;
            bool bIsShiftPressed = Control.ModifierKeys == Keys.Shift;
            // Ctrl toggles the node; on removal the highlight is cleared while the node is still
            // in m_coll, and the remaining nodes are repainted.
            if (bIsCtrlPressed)
            {
                //add the node to the collection
                if (!m_coll.Contains(e.Node))
                {
                    m_coll.Add(e.Node);
                }
                else
                {
                    removePaintFromNodes();
                    m_coll.Remove(e.Node);
                }
                
                paintSelectedNodes();
            }
            else if (bIsShiftPressed)
            {
                //walk through all tree nodes starting with m_firstNode and ending with this node
                //add the nodes to the selected collection as needed
                Queue treeViewStack = new Queue();

                TreeNode firstTreeNode = this.m_firstNode;
                TreeNode secondTreeNode = e.Node;
                // Shift selects from the anchor m_firstNode to the clicked node. When one is an
                // ancestor of the other, isParent also counting the same node, the pair is ordered
                // so firstTreeNode is the ancestor.
                bool bIsChild = this.isParent(this.m_firstNode, e.Node);
                //walk up the tree
                if (!bIsChild)
                {
                    bIsChild = this.isParent(secondTreeNode, firstTreeNode);
                    if (bIsChild)
                    {
                        //switch the first and second tree nodes
                        TreeNode tn = firstTreeNode;
                        firstTreeNode = secondTreeNode;
                        secondTreeNode = tn;
                    }

                }

                if (bIsChild) //walk down
                {
                    TreeNode tn = secondTreeNode;
                    // Walks up from the descendant to the ancestor inclusive. Example: anchor
                    // Customer and click City under Address under Customer enqueue City, Address,
                    // Customer.
                    while (tn != firstTreeNode.Parent)
                    {
                        if (!this.m_coll.Contains(tn))
                        {
                            treeViewStack.Enqueue(tn);
                        }
                        tn = tn.Parent;
                    }

                }
                else
                {
                    //they are both root nodes, therefore they are siblings
                    if ((firstTreeNode.Parent == null && secondTreeNode.Parent == null) || (firstTreeNode.Parent != null && firstTreeNode.Parent.Nodes.Contains(secondTreeNode)))
                    {

                        // Siblings, both roots or sharing a parent, select the index range via
                        // NextNode. Example: clicks at index 5 then 2 are swapped, and indices 2
                        // through 5, four nodes, are added.
                        int firstIndex = firstTreeNode.Index;
                        int secondIndex = secondTreeNode.Index;
                        if (secondIndex < firstIndex)
                        {
                            //switch them all around
                            TreeNode tn = firstTreeNode;
                            firstTreeNode = secondTreeNode;
                            secondTreeNode = tn;
                            firstIndex = firstTreeNode.Index;
                            secondIndex = secondTreeNode.Index;
                        }

                        //get all the nodes between them and add them to the selected nodes
                        TreeNode treeNodeTemp = firstTreeNode;

                        for (; firstIndex <= secondIndex; firstIndex++)
                        {
                            if (!this.m_coll.Contains(treeNodeTemp))
                            {
                                treeViewStack.Enqueue(treeNodeTemp);
                            }
                            treeNodeTemp = treeNodeTemp.NextNode;
                        }
                    }
                    else
                    {
                        // Nodes in unrelated branches select only the two endpoints, not what lies
                        // between them.
                        if (!this.m_coll.Contains(firstTreeNode))
                        {
                            treeViewStack.Enqueue(firstTreeNode);
                        }

                        if (!this.m_coll.Contains(secondTreeNode))
                        {
                            treeViewStack.Enqueue(secondTreeNode);
                        }
                    }
                }

                // Nodes already in m_coll were not enqueued, so this step adds no duplicates.
                this.m_coll.AddRange(treeViewStack);

                paintSelectedNodes();

                //set this.m_firstNode to current node as we walked up.
                this.m_firstNode = e.Node;
            
            }
            else
            {
                //this piece of code is important it fixes the lagging problem!
                if (this.m_coll != null && this.m_coll.Count > 0)
                {
                    // A plain click unpaints and drops the previous multi-selection; the clicked
                    // node is added unpainted, shown by the TreeView's own selection.
                    removePaintFromNodes();
                    //we are clearing our collection so we need to reset our paint
                    this.m_coll.Clear();
                }
                this.m_coll.Add(e.Node);
            }
        }

        /// <summary>
        /// Common before select event should be used for all seperate multi-select event capable tree views
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewFields_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            // Ctrl-clicking a node already in m_coll cancels the TreeView selection and deselects
            // it here, so AfterSelect does not run. Otherwise the node becomes m_lastNode, and
            // becomes the Shift anchor unless Shift is held; after a Shift click AfterSelect moves
            // the anchor to it.
            bool bIsCtrlPressed = System.Windows.Forms.Control.ModifierKeys == Keys.Control;
            bool bIsShiftPressed = System.Windows.Forms.Control.ModifierKeys == Keys.Shift;
            if (bIsCtrlPressed && this.m_coll.Contains(e.Node))
            {
                e.Cancel = true;

                //we are clearing our collection so we need to reset our paint
                this.removePaintFromNodes();
                this.m_coll.Remove(e.Node);
                this.paintSelectedNodes();
            }
            else
            {
                m_lastNode = e.Node;
                if (!bIsShiftPressed)
                {
                    m_firstNode = e.Node;
                }
            }
        }
        #endregion

        #region treeview methods
        /// <summary>
        /// Finds out wether the current node is in the given nodes hierarchy
        /// </summary>
        /// <param name="parentNode"></param>
        /// <param name="childNode"></param>
        /// <returns></returns>
        protected bool isParent(TreeNode parentNode, TreeNode childNode)
        {
            // True for the same node or when parentNode is any ancestor of childNode, walking
            // Parent links up to the root; a null parentNode also yields true once the walk passes
            // the root.
            if (parentNode == childNode)
            {
                return true;
            }

            TreeNode tn = childNode;
            bool bIsParent = false;
            while ((!bIsParent) && (tn != null))
            {
                tn = tn.Parent;
                bIsParent = (tn == parentNode);
            }

            return bIsParent;
        }

        /// <summary>
        /// Paints Selected Nodes
        /// </summary>
        protected void paintSelectedNodes()
        {
            // Paints each node in m_coll with the system highlight colours, whether or not it is
            // still in a tree.
            foreach (TreeNode newBackColorNode in this.m_coll)
            {
                //arbitrary colors
                newBackColorNode.BackColor = System.Drawing.SystemColors.Highlight;
                newBackColorNode.ForeColor = System.Drawing.SystemColors.HighlightText;
            }
        }

        /// <summary>
        /// Removes paint from nodes when different nodes are selected
        /// </summary>
        protected void removePaintFromNodes()
        {
            if (this.m_coll.Count == 0)
            {
                return;
            }

            // The tree's colours come from the first selected node; if that node has no TreeView,
            // no node is unpainted.
            TreeNode tn = (TreeNode)m_coll[0];
            if (tn.TreeView != null)
            {
                System.Drawing.Color colBackColor = tn.TreeView.BackColor;
                System.Drawing.Color colForeColor = tn.TreeView.ForeColor;
                foreach (TreeNode newBackColorNode in m_coll)
                {
                    newBackColorNode.BackColor = colBackColor;
                    newBackColorNode.ForeColor = colForeColor;
                }
            }
        }
        #endregion

        /// <summary>
        /// Paints the selected nodes based on the selection
        /// </summary>
        /// <returns></returns>
        public ArrayList SelectedNodes
        {
            get { return this.m_coll; }
            set
            {
                // Unpaints and empties the current list before adopting value, then paints the new
                // nodes; the getter hands out the live list that populateMergeFields iterates.
                this.removePaintFromNodes();

                m_coll.Clear();
                this.m_coll = value;
                this.paintSelectedNodes();
            }
        }
        
        private void CreateMailMergeTemplateTaskPane_Load(object sender, EventArgs e)
        {

        }

        #region Load Module List
        /// <summary>
        /// load module name and key into module combo box
        /// </summary>
        private void loadModules()
        {
            // Adds one key/value item per module returned for the current user; a null result
            // leaves the combo box empty. Runs from the constructor before any selection.
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                SoapAccess soapAccess = new SoapAccess();
                KeyValue[] supportModuleArray = soapAccess.getModules(classes.Properties.Instance.getUserId());

                if (supportModuleArray != null)
                {
                    foreach (KeyValue kv in supportModuleArray)
                    {
                        this.cboModules.Items.Add(new KeyValuePair(kv.key, kv.value));
                    }
                }

            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        #endregion

        private void txtFilter_Enter(object sender, EventArgs e)
        {
            // Only the first focus while the hint is shown clears the box, so user text is kept on
            // later focus.
            if (showingHint)
            {
                txtFilter.Text = "";
                txtFilter.ForeColor = System.Drawing.SystemColors.WindowText;
                showingHint = false;
            }

        }

        private void txtFilter_Leave(object sender, EventArgs e)
        {
            // The hint returns only when the box is left completely empty; whitespace counts as
            // text.
            if (!showingHint && txtFilter.Text.Length == 0)
            {
                txtFilter.Text = Constants.HINT_TEXT;
                txtFilter.ForeColor = System.Drawing.Color.FromArgb(204, 204, 204);
                showingHint = true;
            }
        }

        private void txtDesc_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Replaces the whole description; this text is what processMailMergeTemplate uploads with
        /// the template.
        /// </summary>
        public void setTemplateDescription(String templateDescription)
        {
            // Each line break is one separator, so a CR LF pair ends a single line.
            txtDesc.Lines = templateDescription.Split(new String[] { System.Environment.NewLine }, StringSplitOptions.None);
        }

    }
}
