// Plays Word's part for the add-in: creates the Word stand-in and the AddinModule, hands the one to
// the other, raises the start-up events and shows the add-in's ribbon tab and command bar as buttons,
// with the active document's name and text (editable; its caret is Word's selection).
using System;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;
using AddinExpress.MSO;
using Word = Microsoft.Office.Interop.Word;

static class Program
{
    [STAThread]
    static void Main()
    {
        Application.EnableVisualStyles();
        // Under Mono, a blocking service call on a thread with WinForms' synchronization context
        // can wait for a continuation posted back to that same thread, so the host installs none.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        // Like Word, the host reports an add-in's failure instead of closing.
        Application.ThreadException += (s, e) => MessageBox.Show(e.Exception.Message, "Add-in error");
        Word.Application word = new Word.Application();
        object missing = Missing.Value, visible = true;
        word.Documents.Add(ref missing, ref missing, ref missing, ref visible);
        MailMergePlugin.AddinModule addin = new MailMergePlugin.AddinModule();
        HostWindow window = new HostWindow(word, addin.GetContainer());
        addin.ConnectHost(word);
        Application.Run(window);
        addin.DisconnectHost();
    }
}

class HostWindow : Form
{
    private readonly Word.Application word;
    private readonly Label documentName = new Label { Dock = DockStyle.Top, Height = 22 };
    private readonly TextBox documentText = new TextBox { Dock = DockStyle.Fill, Multiline = true, ScrollBars = ScrollBars.Both, Name = "documentText" };
    private readonly Timer sync = new Timer { Interval = 200 };

    public HostWindow(Word.Application word, IContainer addin)
    {
        this.word = word;
        Text = "Word (example host)";
        Width = 1200;
        Height = 560;
        ToolStrip ribbon = new ToolStrip { Name = "ribbon" }, commandBar = new ToolStrip { Name = "commandBar" };
        foreach (Component component in addin.Components)
        {
            if (component is ADXRibbonTab || component is ADXCommandBar)
            {
                ToolStrip strip = component is ADXRibbonTab ? ribbon : commandBar;
                strip.Items.Add(new ToolStripLabel(((ADXControl)component).Caption ?? ((ADXCommandBar)component).CommandBarName));
                addItems(strip.Items, ((ADXControl)component).Controls);
            }
        }
        Controls.Add(documentText);
        Controls.Add(documentName);
        Controls.Add(commandBar);
        Controls.Add(ribbon);
        documentText.TextChanged += (s, e) => { if (word.ActiveDocument != null) word.ActiveDocument.Content.Text = documentText.Text.Replace("\r\n", "\n"); };
        sync.Tick += (s, e) => showDocument();
        sync.Start();
    }

    // A group's controls are flattened into the strip; a split button or popup keeps its items in a drop-down.
    private static void addItems(ToolStripItemCollection items, System.Collections.Generic.List<Component> controls)
    {
        foreach (Component component in controls)
        {
            ADXControl control = (ADXControl)component;
            ToolStripItem item;
            if (control is ADXRibbonGroup || control is ADXRibbonMenu)
            {
                addItems(items, control.Controls);
                continue;
            }
            else if (control is ADXRibbonSplitButton)
            {
                ToolStripSplitButton split = new ToolStripSplitButton(control.Caption);
                split.ButtonClick += (s, e) => ((ADXRibbonSplitButton)control).PerformClick();
                addItems(split.DropDownItems, control.Controls);
                item = split;
            }
            else if (control is ADXCommandBarPopup)
            {
                ToolStripDropDownButton popup = new ToolStripDropDownButton(control.Caption);
                addItems(popup.DropDownItems, control.Controls);
                item = popup;
            }
            else
            {
                item = new ToolStripButton(control.Caption);
                item.Click += (s, e) =>
                {
                    if (control is ADXRibbonControl) ((ADXRibbonControl)control).PerformClick();
                    else ((ADXCommandBarControl)control).PerformClick();
                };
            }
            if (control.ImageList != null && control.Image >= 0 && control.Image < control.ImageList.Images.Count)
            {
                item.Image = control.ImageList.Images[control.Image];
                item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            }
            item.Name = control.Caption;
            items.Add(item);
        }
    }

    // The add-in changes documents from its panes, so the window follows Word's active document;
    // the caret in the text box is Word's selection. Both hold a line break as LF alone, as Mono's
    // TextBox holds a typed one, so the caret's index is Word's.
    private void showDocument()
    {
        Word.Document doc = word.ActiveDocument;
        string name = doc == null ? "(no document)" : doc.Name + (doc.Path == "" ? "" : "  —  " + doc.Path);
        string text = doc == null ? "" : doc.Content.Text.Replace("\r\n", "\n");
        documentName.Text = name;
        if (documentText.Text != text)
        {
            documentText.Text = text;
            documentText.SelectionStart = Math.Min(word.Selection.End, text.Length);
        }
        else if (doc != null)
        {
            word.Selection.Start = documentText.SelectionStart;
            word.Selection.End = documentText.SelectionStart + documentText.SelectionLength;
        }
    }
}
