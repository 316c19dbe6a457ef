/*
 * Exercises the add-in's task panes. The tests cover signing in and then running the command that
 * required it, and building a template by inserting fields from the field tree. They also cover
 * saving a template to disk and uploading it, filtering fields, editing a stored template, and
 * working the template list from the template pane. Tests click ribbon and command bar buttons
 * found by caption, and reach pane controls and handlers by field or method name through Host.
 * Host.Drive answers modal dialogs, including the save dialog through saveAs. Effects are checked
 * on pane visibility, the Word document, the saved file and the server's copy read back through
 * SoapAccess.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AddinExpress.MSO;
using MailMergePlugin;
using MailMergePlugin.classes;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

/// <summary>Jobs 4, 5, 7, 8 and 13: sign-in, creating and editing a template, Start Mail Merge and the template pane.</summary>
public class PaneTests
{
    /// <summary>
    /// Works only while the login pane is visible, because Host.Pane ignores hidden panes. The user
    /// name typed is always demo.
    /// </summary>
    private static LoginMailMergeTaskPane fillSignIn(string password)
    {
        LoginMailMergeTaskPane login = Host.Pane<LoginMailMergeTaskPane>();
        Host.Control<TextBox>(login, "txtUserName").Text = "demo";
        Host.Control<MaskedTextBox>(login, "mskTxtPassword").Text = password;
        return login;
    }

    [Fact]
    public void SignInRefusesEmptyAndWrongThenRunsTheCommandAsked()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            // While signed in, the create button opens the create pane directly. That pane is then
            // hidden and the login pane shown by hand, so its checks can be tested.
            Host.Find<ADXRibbonButton>(addin, "Create Mail Merge Template").PerformClick();
            addin.hideCreateMailMergeTemplateTaskPane();
            addin.showMailMergeLoginTaskPane();
            LoginMailMergeTaskPane login = Host.Pane<LoginMailMergeTaskPane>();
            // An empty form gets its own message. For the wrong password, the server's reason,
            // Wrong password, is appended to the failure text.
            var shown = Host.Drive(() => { Host.Click(login, "btnLogin"); fillSignIn("nope"); Host.Click(login, "btnLogin"); }, Host.Ok, Host.Ok);
            Assert.Equal(new[]
            {
                "Login Failure: User Name and Password field cannot be empty.",
                "Sign In Failure: You have failed to login to Radius Word Mail Merge Plugin.: Wrong password",
            }, shown);
            // The refused attempt leaves the user id at 0, so the next create click goes through
            // the login pane.
            Assert.Equal(0, Properties.Instance.getUserId());

            Host.Find<ADXRibbonButton>(addin, "Create Mail Merge Template").PerformClick();
            // Calls the password box's KeyPress handler with a carriage return, as pressing Enter
            // would. Signing in then hides the login pane and runs the pending create command,
            // which shows the create pane.
            Host.Call(fillSignIn("demo123"), "mskTxtPassword_KeyPress", login, new KeyPressEventArgs('\r'));
            Assert.Null(Host.Pane<LoginMailMergeTaskPane>());
            Assert.NotNull(Host.Pane<CreateMailMergeTemplateTaskPane>());
            Assert.Equal(1, Properties.Instance.getUserId());
        });
    }

    [Fact]
    public void SignInRunsEachPendingCommandAndCancelOnlyHidesThePane()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            // Each pair is a button caption and the title of the dialog its command opens. Start
            // Mail Merge and Merge Templates both open the template list.
            foreach (var pending in new[] { new[] { "Feedback", "Feedback" }, new[] { "Merge Templates", "Mail Merge Templates" }, new[] { "Start Mail Merge", "Mail Merge Templates" } })
            {
                // Signing out before each click makes the command wait behind the login pane. The
                // Cancel answer closes the dialog the command opens after sign-in.
                Host.SignOut();
                Host.Find<ADXCommandBarButton>(addin, pending[0]).PerformClick();
                Assert.Equal(new[] { pending[1] }, Host.Drive(() => Host.Click(fillSignIn("demo123"), "btnLogin"), Host.Press(DialogResult.Cancel)));
            }
            Host.SignOut();
            Host.Find<ADXRibbonButton>(addin, "Feedback").PerformClick();
            // This click is not run through Drive, so a modal form here would block the test.
            // Cancel must only hide the pane, without running Feedback.
            Host.Click(Host.Pane<LoginMailMergeTaskPane>(), "btnCancel");
            Assert.Null(Host.Pane<LoginMailMergeTaskPane>());
        });
    }

    private static CreateMailMergeTemplateTaskPane createPane(AddinModule addin, string module)
    {
        Host.Find<ADXRibbonButton>(addin, "Create Mail Merge Template").PerformClick();
        CreateMailMergeTemplateTaskPane pane = Host.Pane<CreateMailMergeTemplateTaskPane>();
        ComboBox modules = Host.Control<ComboBox>(pane, "cboModules");
        // The module is chosen by key. FindIndex returns -1 for an unknown module, which leaves
        // the combo box with no selection.
        modules.SelectedIndex = modules.Items.Cast<object>().ToList().FindIndex(m => ((KeyValuePair)m).getKey() == module);
        return pane;
    }

    private static string[] tree(TreeNodeCollection nodes)
    {
        // Renders nodes as text, adding an expanded node's children in parentheses. Collapsed
        // children are left out, so a node reads Account until it is expanded, and Account(Account
        // Name) after a filter.
        return nodes.Cast<TreeNode>().Select(n => n.Text + (n.Nodes.Count > 0 && n.IsExpanded ? "(" + string.Join(",", tree(n.Nodes)) + ")" : "")).ToArray();
    }

    /// <summary>Answers the save dialog as a user does: types the file's path and presses Save.</summary>
    private static System.Action<Form> saveAs(string path)
    {
        // The dialog is taken from the create pane's saveFileDialog field. Its file name box and
        // Save button are private fields of FileDialog, so the path is typed and Save pressed
        // through reflection.
        return f =>
        {
            System.Reflection.BindingFlags own = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            SaveFileDialog dialog = Host.Control<SaveFileDialog>(Host.Pane<CreateMailMergeTemplateTaskPane>(), "saveFileDialog");
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", own).GetValue(dialog)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", own).GetValue(dialog)).PerformClick();
        };
    }

    [Fact]
    public void CreateTemplateInsertsFieldsSavesAndUploadsIt()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            // Choosing a module replaces the blank document: the active name changes while the
            // document count stays at one.
            string opened = word.ActiveDocument.Name;
            CreateMailMergeTemplateTaskPane pane = createPane(addin, "Contacts");
            Assert.NotEqual(opened, word.ActiveDocument.Name);
            Assert.Equal(1, word.Documents.Count);
            Assert.Equal(5, Host.Control<ComboBox>(pane, "cboModules").Items.Count);

            TreeView fields = Host.Control<TreeView>(pane, "treeViewFields");
            // Four fields plus a node with empty text. Account, at index 3, holds the related
            // fields.
            Assert.Equal(new[] { "First Name", "Last Name", "Email", "Account", "" }, tree(fields.Nodes));
            fields.Nodes[3].Expand();
            Assert.Equal(new[] { "Account Name", "City", "Phone" }, tree(fields.Nodes[3].Nodes));

            // Two gaps are left where the fields go. "Dear" plus its space is five characters, so
            // position 5 puts the cursor between the two spaces.
            word.ActiveDocument.Content.Text = "Dear  of ";
            word.Selection.Start = word.Selection.End = 5;
            fields.SelectedNode = fields.Nodes[0];
            Host.Click(pane, "btnAddFields");
            // Once a field is inserted, the module choice is locked.
            Assert.False(Host.Control<ComboBox>(pane, "cboModules").Enabled);
            word.Selection.Start = word.Selection.End = word.ActiveDocument.Content.Text.Length;
            fields.SelectedNode = fields.Nodes[3].Nodes[0];
            // Calls the double-click handler with null arguments, inserting the selected Account
            // Name child at the end of the text.
            Host.Call(pane, "treeViewFields_MouseDoubleClick", fields, null);
            Assert.Equal("Dear «firstname» of «account➜name»", word.ActiveDocument.Content.Text);

            Host.Control<TextBox>(pane, "txtDesc").Text = "A letter";
            string folder = Path.Combine(Host.Registry, "..", "saved");
            Directory.CreateDirectory(folder);
            // The save dialog is answered with a path, then the offer to run the merge with No.
            var shown = Host.Drive(() => Host.Click(pane, "btnSaveTemplate"), saveAs(Path.Combine(folder, "letter.dot")), Host.No);
            Assert.Equal("Upload Success: You have successfully uploaded mail merge template to server.\nDo you want to run mail merge?", shown.Last());
            // Typed as letter.dot, the file lands as template_Contacts-letter.dot, with the module
            // prefix added to the typed name.
            Assert.Equal("Dear «firstname» of «account➜name»", File.ReadAllText(Path.Combine(folder, "template_Contacts-letter.dot")));
            SoapAccess soap = new SoapAccess();
            // 1 is the demo user's id. The server keeps the description typed into the pane.
            Assert.Equal("A letter", soap.getTemplateInfoByName("template_Contacts-letter.dot", 1).description);
            // The stored bytes may start with a UTF-8 byte order mark, which is trimmed before
            // comparing.
            Assert.Equal("Dear «firstname» of «account➜name»", Encoding.UTF8.GetString(soap.getTemplateDocContentByName("template_Contacts-letter.dot", 1)).TrimStart('\uFEFF'));
            Assert.Null(Host.Pane<CreateMailMergeTemplateTaskPane>());
        });
    }

    [Fact]
    public void SaveKeepsAPrefixTheNameCarriesAndYesOpensTheMerge()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            Host.Find<ADXRibbonButton>(addin, "Create Mail Merge Template").PerformClick();
            // Saving before a module is chosen only warns.
            Assert.Equal(new[] { "Select a Module: You must select a module." },
                Host.Drive(() => Host.Click(Host.Pane<CreateMailMergeTemplateTaskPane>(), "btnSaveTemplate"), Host.Ok));
            CreateMailMergeTemplateTaskPane pane = createPane(addin, "Cases");
            string folder = Path.Combine(Host.Registry, "..", "saved");
            Directory.CreateDirectory(folder);
            // The typed name already starts with template_Cases-, so it is kept unchanged. Yes to
            // running the merge opens the merge dialog for that template, which is then cancelled.
            var shown = Host.Drive(() => Host.Click(pane, "btnSaveTemplate"), saveAs(Path.Combine(folder, "template_Cases-reply.dot")), Host.Yes, Host.Press(DialogResult.Cancel));
            Assert.Equal("Mail Merge - template_Cases-reply.dot", shown.Last());
            Assert.NotNull(new SoapAccess().getTemplateInfoByName("template_Cases-reply.dot", 1));
        });
    }

    [Fact]
    public void SearchKeepsTheMatchedFieldsParentsAndAnEmptySearchReloads()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            CreateMailMergeTemplateTaskPane pane = createPane(addin, "Contacts");
            TreeView fields = Host.Control<TreeView>(pane, "treeViewFields");
            fields.Nodes[3].Expand();
            TextBox filter = Host.Control<TextBox>(pane, "txtFilter");
            // Filtering on "name" keeps First Name and Last Name. It keeps Account only as the
            // expanded parent of its matching child, and drops Email and the empty node.
            filter.Text = "name";
            Host.Call(pane, "txtFilter_KeyPress", filter, new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { "First Name", "Last Name", "Account(Account Name)" }, tree(fields.Nodes));
            // An empty filter reloads the full tree, with Account collapsed again.
            filter.Text = "";
            Host.Call(pane, "txtFilter_KeyPress", filter, new KeyPressEventArgs('\r'));
            Assert.Equal(new[] { "First Name", "Last Name", "Email", "Account", "" }, tree(fields.Nodes));
        });
    }

    [Fact]
    public void EditFromTheListOpensTheTemplateAndSavesItUnderItsOwnName()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            string name = "template_Contacts-edit.dot";
            // The description has two lines, which must reappear as the description box's lines.
            Host.SaveTemplate(name, "Hello «firstname»", "first line\r\nsecond line");
            // Edit from the list dialog closes the dialog without a further answer and opens the
            // stored template.
            Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Merge Templates").PerformClick(), f =>
            {
                ListBox list = Host.Control<ListBox>(f, "lstTemplates");
                list.SelectedIndex = list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(name);
                Host.Click(f, "btnEdit");
            });
            Assert.Equal(name, word.ActiveDocument.Name);
            // Word's document path has no trailing separator, while the data directory string ends
            // with one.
            Assert.Equal(FileUtil.getMailMergeDataDirectory(), word.ActiveDocument.Path + Path.DirectorySeparatorChar);
            CreateMailMergeTemplateTaskPane pane = Host.Pane<CreateMailMergeTemplateTaskPane>();
            ComboBox modules = Host.Control<ComboBox>(pane, "cboModules");
            // The module is taken from the opened template and locked.
            Assert.False(modules.Enabled);
            Assert.Equal("Contacts", ((KeyValuePair)modules.SelectedItem).getKey());
            Assert.Equal(new[] { "first line", "second line" }, Host.Control<TextBox>(pane, "txtDesc").Lines);

            word.ActiveDocument.Content.Text += ", welcome";
            // An opened template saves under its own name. No save dialog appears, only the upload
            // message.
            var shown = Host.Drive(() => Host.Click(pane, "btnSaveTemplate"), Host.No);
            Assert.Equal(new[] { "Upload Success: You have successfully uploaded mail merge template to server.\nDo you want to run mail merge?" }, shown);
            Assert.Equal("Hello «firstname», welcome", Encoding.UTF8.GetString(new SoapAccess().getTemplateDocContentByName(name, 1)).TrimStart('\uFEFF'));
        });
    }

    [Fact]
    public void StartMailMergeHidesTheCreatePaneAndOpensTheList()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            createPane(addin, "Contacts");
            bool createPaneShown = true;
            var shown = Host.Drive(() => Host.Find<ADXCommandBarButton>(addin, "Start Mail Merge").PerformClick(),
                f => { createPaneShown = Host.Pane<CreateMailMergeTemplateTaskPane>() != null; Host.Click(f, "btnClose"); });
            Assert.Equal(new[] { "Mail Merge Templates" }, shown);
            Assert.False(createPaneShown);
        });
    }

    [Fact]
    public void TemplatePaneRunsDeletesEditsAndCreates()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn("sales", "sales456");
            Host.SaveTemplate("template_Contacts-one.dot", "One «firstname»");
            Host.SaveTemplate("template_Contacts-two.dot", "Two «lastname»");
            addin.showMailMergeTemplateTaskPane();
            ShowMailMergeTemplateTaskPane pane = Host.Pane<ShowMailMergeTemplateTaskPane>();
            ListBox list = Host.Control<ListBox>(pane, "lstMailMergeTemplateList");
            // Returns -1 when a name is absent. The lambda captures the variable list, so once
            // list is reassigned below, it reads the new list box.
            System.Func<string, int> index = name => list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(name);
            Assert.True(index("template_Contacts-one.dot") >= 0 && index("template_Contacts-two.dot") >= 0);

            string none = "Select a Template: You must select a template.";
            // With nothing selected, Merge, Delete and Edit each warn with the same message.
            Assert.Equal(new[] { none, none, none }, Host.Drive(() =>
            {
                Host.Click(pane, "btnMerge");
                Host.Click(pane, "btnDeleteNewMailMergeTemplate");
                Host.Click(pane, "btnEditNewMailMergeTemplate");
            }, Host.Ok, Host.Ok, Host.Ok));

            list.SelectedIndex = index("template_Contacts-one.dot");
            // The first delete is declined with No and changes nothing. The second is confirmed
            // with Yes, and its success message is answered with Ok.
            var shown = Host.Drive(() => { Host.Click(pane, "btnDeleteNewMailMergeTemplate"); Host.Click(pane, "btnDeleteNewMailMergeTemplate"); }, Host.No, Host.Yes, Host.Ok);
            Assert.Equal("Delete Success: You have successfully deleted mail merge template from server.", shown.Last());
            // The list refreshes after deletion.
            Assert.Equal(-1, index("template_Contacts-one.dot"));

            list.SelectedIndex = index("template_Contacts-two.dot");
            // Merge opens the merge dialog for the selected template, which is cancelled.
            Assert.Equal(new[] { "Mail Merge - template_Contacts-two.dot" }, Host.Drive(() => Host.Click(pane, "btnMerge"), Host.Press(DialogResult.Cancel)));
            // The pane is shown again and its list read afresh before the next step.
            addin.showMailMergeTemplateTaskPane();
            pane = Host.Pane<ShowMailMergeTemplateTaskPane>();
            list = Host.Control<ListBox>(pane, "lstMailMergeTemplateList");
            list.SelectedIndex = index("template_Contacts-two.dot");
            // Edit opens the template in Word, hides the template pane and shows the create pane
            // with the module locked.
            Host.Click(pane, "btnEditNewMailMergeTemplate");
            Assert.Equal("template_Contacts-two.dot", word.ActiveDocument.Name);
            Assert.Null(Host.Pane<ShowMailMergeTemplateTaskPane>());
            Assert.False(Host.Control<ComboBox>(Host.Pane<CreateMailMergeTemplateTaskPane>(), "cboModules").Enabled);

            addin.hideCreateMailMergeTemplateTaskPane();
            addin.showMailMergeTemplateTaskPane();
            // Create, unlike Edit, leaves the module choice open.
            Host.Click(Host.Pane<ShowMailMergeTemplateTaskPane>(), "btnCreateNewMailMergeTemplate");
            Assert.True(Host.Control<ComboBox>(Host.Pane<CreateMailMergeTemplateTaskPane>(), "cboModules").Enabled);
            addin.showMailMergeTemplateTaskPane();
            // Cancel hides the template pane.
            Host.Click(Host.Pane<ShowMailMergeTemplateTaskPane>(), "btnCancel");
            Assert.Null(Host.Pane<ShowMailMergeTemplateTaskPane>());
        });
    }
}
