/*
 * Drives the add-in's Feedback dialog, its template list dialog and its merge dialog through Host.
 * Each test runs on Host's UI thread, loads the add-in into a Word application and signs in
 * through SoapAccess. It stores any templates it needs on the server, then clicks buttons while
 * Host.Drive answers each modal form in turn. The recorded sequence of "caption: text" for message
 * boxes and titles for other forms is compared first. Then the effect is checked on the server, in
 * the outbox file or in the Word document.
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

/// <summary>Jobs 6, 9 and 10: the template list, the merge dialog and Feedback.</summary>
public class DialogTests
{
    /// <summary>
    /// Asks the server for the signed-in user's template list, so deletions are checked at the
    /// source and not only in the dialog's list box.
    /// </summary>
    private static string[] templateNames()
    {
        return new SoapAccess().getTemplateList(Properties.Instance.getUserId(), "").Select(t => t.templateName).ToArray();
    }

    [Fact]
    public void FeedbackIsSentAndStoredByTheServer()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            // A fresh GUID makes the text unique, so finding it in the outbox shows that this
            // run's message arrived and not an earlier one's.
            string text = "Feedback " + System.Guid.NewGuid();
            // The first answer handles the Feedback form itself. Sending while the box is empty
            // raises a warning, answered by the first Ok. Sending real text raises the success
            // box, answered by the second Ok. The form's title comes first in shown because it
            // opened first.
            var shown = Host.Drive(() => Host.Find<ADXCommandBarButton>(addin, "Feedback").PerformClick(),
                f => { Host.Click(f, "btnSend"); Host.Control<TextBox>(f, "txtFeedback").Text = text; Host.Click(f, "btnSend"); },
                Host.Ok, Host.Ok);
            Assert.Equal(new[] { "Feedback", "Feedback: You must enter a feedback!", "Feedback: You have successfully sent your feedback!" }, shown);
            Assert.Contains(text, File.ReadAllText(Host.Outbox));
        });
    }

    [Fact]
    public void FeedbackRefusedByTheServerKeepsTheDialogOpen()
    {
        Host.Run(() =>
        {
            // The form is built and shown directly, not modally, so Drive sees only the message
            // box. User id 999 is set without signing in, and sending fails.
            Feedback feedback = new Feedback();
            Properties.Instance.setUserId(999);
            Host.Control<TextBox>(feedback, "txtFeedback").Text = "hello";
            feedback.Show();
            Assert.Equal(new[] { "Feedback: You have failed to send your feedback!" }, Host.Drive(() => Host.Click(feedback, "btnSend"), Host.Ok));
            // A failed send must leave the dialog open.
            Assert.True(feedback.Visible);
        });
    }

    [Fact]
    public void TemplateListNamesMissingSelectionsAndDeletesSeveral()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            // The templates saved next belong to the sales user, whose list the dialog then shows.
            Host.SignIn("sales", "sales456");
            Host.SaveTemplate("template_Contacts-a.dot", "a");
            Host.SaveTemplate("template_Contacts-b.dot", "b");
            // Seven answers cover seven forms: the list dialog, four warnings, the delete
            // confirmation and the success message.
            var shown = Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Merge Templates").PerformClick(),
                f =>
                {
                    ListBox list = Host.Control<ListBox>(f, "lstTemplates");
                    // Names are captured before any deletion, so the indexes and the expected
                    // count refer to the full list.
                    var names = list.Items.Cast<object>().Select(i => i.ToString()).ToList();
                    // With nothing selected, each of these three buttons warns instead of acting.
                    Host.Click(f, "btnEdit");
                    Host.Click(f, "btnStartMailMerge");
                    Host.Click(f, "btnDelete");
                    // Both templates are selected at once. Edit still warns, as it does with no
                    // selection. Delete asks for confirmation (Yes), reports success (Ok) and
                    // removes both rows.
                    list.SetSelected(names.IndexOf("template_Contacts-a.dot"), true);
                    list.SetSelected(names.IndexOf("template_Contacts-b.dot"), true);
                    Host.Click(f, "btnEdit");
                    Host.Click(f, "btnDelete");
                    Assert.Equal(names.Count - 2, list.Items.Count);
                    Host.Click(f, "btnClose");
                },
                Host.Ok, Host.Ok, Host.Ok, Host.Ok, Host.Yes, Host.Ok);
            Assert.Equal(new[]
            {
                "Mail Merge Templates",
                "Edit Template: You must select a template to edit.",
                "Start Mail Merge: You must select a template to start mail merge.",
                "Delete Template: You must select a template to delete.",
                "Edit Template: You must select a template to edit.",
                "Delete Confirmation: Are you sure to delete selected templates?",
                "Delete Success: You have successfully deleted mail merge template from server.",
            }, shown);
            // Confirms the deletion reached the server, not just the dialog's list.
            Assert.DoesNotContain("template_Contacts-a.dot", templateNames());
            Assert.DoesNotContain("template_Contacts-b.dot", templateNames());
        });
    }

    [Fact]
    public void MergeFillsTheTemplateWithTheChosenRecordsValues()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Host.SignIn();
            string name = "template_Contacts-merge.dot";
            // One field comes from the contact and one through its account, so the merge must
            // resolve a related record.
            Host.SaveTemplate(name, "Dear «firstname» of «account➜name»");
            Form merge = null;
            var shown = Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Start Mail Merge").PerformClick(),
                f =>
                {
                    ListBox list = Host.Control<ListBox>(f, "lstTemplates");
                    // Selecting by name keeps the test independent of the list's order.
                    list.SelectedIndex = list.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf(name);
                    Host.Click(f, "btnStartMailMerge");
                },
                f =>
                {
                    // The second modal form is the merge dialog. It is kept so the test can check
                    // afterwards that running the merge closed it.
                    merge = f;
                    Host.Control<ComboBox>(f, "cboSource").SelectedItem = "Contact Views";
                    ComboBox lists = Host.Control<ComboBox>(f, "cboSourceList");
                    Assert.Equal(new[] { "All Contacts", "Acme Contacts" }, lists.Items.Cast<object>().Select(i => i.ToString()));
                    lists.SelectedIndex = 0;
                    CheckedListBox records = Host.Control<CheckedListBox>(f, "chkLstRecords");
                    // All four records of the view start checked. Unchecking the first and fourth
                    // leaves two, which is why the output holds exactly two letters.
                    Assert.Equal(4, records.CheckedItems.Count);
                    records.SetItemChecked(0, false);
                    records.SetItemChecked(3, false);
                    Host.Click(f, "btnRun");
                },
                Host.Yes, Host.Yes);
            // shown[0] and shown[1] are the list and merge dialog titles. The two Yes answers
            // confirm the run and then accept opening the result.
            Assert.Equal("Run Mail Merge: Do you want to proceed mail merge?\nIt may take quite a while depending on how many records being processed!", shown[2]);
            // The output name swaps the template_ prefix for merged_: template_Contacts-merge.dot
            // becomes merged_Contacts-merge.dot, written to the mail merge data directory.
            string merged = Path.Combine(FileUtil.getMailMergeDataDirectory(), "merged_Contacts-merge.dot");
            Assert.Equal("Mail Merge Success: You have successfully created mail merge document " + merged + ".\nDo you want to open the merge document?", shown[3]);
            // Each chosen record yields one filled copy of the template, and the copies are
            // separated by a form feed, which is how Word's text shows a page break.
            Assert.Equal("Dear Ben of Globex Ltd\fDear Clara of Acme GmbH", word.ActiveDocument.Content.Text);
            Assert.Equal("merged_Contacts-merge.dot", word.ActiveDocument.Name);
            Assert.Equal(word.ActiveDocument.Content.Text, File.ReadAllText(merged));
            Assert.True(merge.IsDisposed || !merge.Visible);
        });
    }

    [Fact]
    public void MergeDialogNamesWhatIsMissing()
    {
        Host.Run(() =>
        {
            Word.Application word;
            Host.Load(out word);
            Host.SignIn();
            Host.SaveTemplate("template_Contacts-missing.dot", "«firstname»");
            // The dialog is built directly rather than from the list, so Drive sees only message
            // boxes and the dialog stays open between runs.
            CreateMailMergeDocument merge = new CreateMailMergeDocument("template_Contacts-missing.dot");
            merge.Show();
            // Each Run click exposes the next missing piece: first no source, then no source list
            // item, then no checked record. With one record checked it finally asks to proceed,
            // and that is answered No.
            var shown = Host.Drive(() =>
            {
                Host.Click(merge, "btnRun");
                Host.Control<ComboBox>(merge, "cboSource").SelectedItem = "Target Views";
                Host.Click(merge, "btnRun");
                Host.Control<ComboBox>(merge, "cboSourceList").SelectedIndex = 0;
                CheckedListBox records = Host.Control<CheckedListBox>(merge, "chkLstRecords");
                for (int i = 0; i < records.Items.Count; i++) records.SetItemChecked(i, false);
                Host.Click(merge, "btnRun");
                records.SetItemChecked(0, true);
                Host.Click(merge, "btnRun");
            }, Host.Ok, Host.Ok, Host.Ok, Host.No);
            Assert.Equal(new[]
            {
                "Select a Source: You must select a source.",
                "Select a Source Item: You must select a source list item.",
                "Select a Contact: You must select at least one contact.",
                "Run Mail Merge: Do you want to proceed mail merge?\nIt may take quite a while depending on how many records being processed!",
            }, shown);
            Assert.Equal(new[] { "Contact Views", "Target Views", "Completed Campaigns" }, Host.Control<ComboBox>(merge, "cboSource").Items.Cast<string>());
            // Answering No must leave Word with only its blank document.
            Assert.Equal(1, word.Documents.Count);
        });
    }
}
