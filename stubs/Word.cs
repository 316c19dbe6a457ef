// Stand-in for Microsoft Word's interop assembly (Microsoft.Office.Interop.Word), which is not on
// these machines: only the members that the add-in and the example host call. A document is a
// plain text file in which a merge field stands as «name».
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;

namespace Microsoft.Office.Interop.Word
{
    public enum WdParagraphAlignment { wdAlignParagraphLeft = 0 }
    public enum WdSaveFormat { wdFormatDocument = 0 }
    public enum WdSaveOptions { wdDoNotSaveChanges = 0, wdSaveChanges = -1 }
    public enum WdOriginalFormat { wdWordDocument = 0 }
    public enum WdMailMergeDestination { wdSendToNewDocument = 0 }

    public interface _Application
    {
        Documents Documents { get; }
        Document ActiveDocument { get; }
        Selection Selection { get; }
    }

    public class Application : _Application
    {
        private readonly Documents documents;
        private readonly Selection selection;
        internal Document active;

        public Application()
        {
            documents = new Documents(this);
            selection = new Selection(this);
        }

        public Documents Documents { get { return documents; } }
        /// <summary>
        /// Null when no document is open in this stub, unlike Word, where reading ActiveDocument
        /// with no document open raises a COM error.
        /// </summary>
        public Document ActiveDocument { get { return active; } }
        public Selection Selection { get { return selection; } }
    }

    public class Documents : IEnumerable
    {
        private readonly Application app;
        internal readonly List<Document> list = new List<Document>();
        private int created;

        internal Documents(Application app)
        {
            this.app = app;
        }

        public int Count { get { return list.Count; } }

        // A copy is enumerated, so documents can be closed inside a foreach over this collection.
        public IEnumerator GetEnumerator()
        {
            return list.ToArray().GetEnumerator();
        }

        public Document Add(ref object Template, ref object NewTemplate, ref object DocumentType, ref object Visible)
        {
            return add(new Document(app, "Document" + (++created), "", ""), Visible);
        }

        /// <summary>
        /// Only FileName and Visible are used, and the file is read as UTF-8 text; ReadOnly,
        /// Format, Encoding and the passwords are ignored here, while Word honours them.
        /// </summary>
        public Document Open(ref object FileName, ref object ConfirmConversions, ref object ReadOnly,
            ref object AddToRecentFiles, ref object PasswordDocument, ref object PasswordTemplate,
            ref object Revert, ref object WritePasswordDocument, ref object WritePasswordTemplate,
            ref object Format, ref object Encoding, ref object Visible)
        {
            string fullName = Path.GetFullPath((string)FileName);
            string text = File.ReadAllText(fullName, System.Text.Encoding.UTF8);
            return add(new Document(app, Path.GetFileName(fullName), Path.GetDirectoryName(fullName), text), Visible);
        }

        internal Document add(Document doc, object visible)
        {
            list.Add(doc);
            if (!(visible is bool) || (bool)visible)
            {
                activate(doc);
            }
            return doc;
        }

        internal void activate(Document doc)
        {
            app.active = doc;
            app.Selection.Start = app.Selection.End = doc.text.Length;
        }

        internal void remove(Document doc)
        {
            list.Remove(doc);
            if (app.active == doc)
            {
                app.active = null;
                if (list.Count > 0)
                {
                    activate(list[list.Count - 1]);
                }
            }
        }
    }

    public class Document
    {
        private readonly Application app;
        internal string text;
        private readonly MailMerge mailMerge;

        internal Document(Application app, string name, string path, string text)
        {
            this.app = app;
            Name = name;
            Path = path;
            this.text = text;
            mailMerge = new MailMerge(this);
        }

        public string Name { get; private set; }
        public string Path { get; private set; }
        public MailMerge MailMerge { get { return mailMerge; } }
        internal Application Application { get { return app; } }

        /// <summary>The whole text of the document.</summary>
        public Range Content { get { return new Range(this, 0, text.Length); } }

        public void SaveAs(ref object FileName, ref object FileFormat, ref object LockComments, ref object Password,
            ref object AddToRecentFiles, ref object WritePassword, ref object ReadOnlyRecommended,
            ref object EmbedTrueTypeFonts, ref object SaveNativePictureFormat, ref object SaveFormsData,
            ref object SaveAsAOCELetter)
        {
            // FileFormat and the other options are ignored, and the text is written as plain UTF-8
            // whatever format is asked for, unlike Word, which writes the format requested.
            string fullName = System.IO.Path.GetFullPath((string)FileName);
            File.WriteAllText(fullName, text, Encoding.UTF8);
            Name = System.IO.Path.GetFileName(fullName);
            Path = System.IO.Path.GetDirectoryName(fullName);
        }

        public void Close(ref object SaveChanges, ref object OriginalFormat, ref object RouteDocument)
        {
            // A missing SaveChanges, or a document with no path, closes without saving or asking;
            // Word would prompt the user in those cases.
            if (SaveChanges is WdSaveOptions && (WdSaveOptions)SaveChanges == WdSaveOptions.wdSaveChanges && Path != "")
            {
                File.WriteAllText(System.IO.Path.Combine(Path, Name), text, Encoding.UTF8);
            }
            app.Documents.remove(this);
        }
    }

    public class Range
    {
        private readonly Document doc;

        internal Range(Document doc, int start, int end)
        {
            this.doc = doc;
            Start = start;
            End = end;
        }

        public int Start { get; private set; }
        public int End { get; private set; }

        public string Text
        {
            get { return doc.text.Substring(Start, End - Start); }
            set
            {
                doc.text = doc.text.Substring(0, Start) + value + doc.text.Substring(End);
                End = Start + value.Length;
            }
        }

        internal Document Document { get { return doc; } }
    }

    public class ParagraphFormat
    {
        /// <summary>
        /// The alignment is only stored and changes no text, unlike Word, where it formats the
        /// paragraphs.
        /// </summary>
        public WdParagraphAlignment Alignment { get; set; }
    }

    /// <summary>The caret or selected text of the active document.</summary>
    public class Selection
    {
        private readonly Application app;
        private readonly ParagraphFormat paragraphFormat = new ParagraphFormat();

        internal Selection(Application app)
        {
            this.app = app;
        }

        public int Start { get; set; }
        public int End { get; set; }
        public ParagraphFormat ParagraphFormat { get { return paragraphFormat; } }

        public Range Range
        {
            get
            {
                int length = app.ActiveDocument.text.Length;
                int start = Math.Min(Start, length);
                return new Range(app.ActiveDocument, start, Math.Max(start, Math.Min(End, length)));
            }
        }
    }

    public class MailMergeField
    {
        private readonly Range code;

        internal MailMergeField(Range code)
        {
            this.code = code;
        }

        /// <summary>The field code, " MERGEFIELD name ".</summary>
        public Range Code { get { return code; } }
    }

    public class MailMergeFields : IEnumerable
    {
        private readonly Document doc;

        internal MailMergeFields(Document doc)
        {
            this.doc = doc;
        }

        internal static IEnumerable<KeyValuePair<int, string>> find(string text)
        {
            // Any «...» text counts as a field in this stub, while in Word typed guillemets are
            // plain text and merge fields are separate field objects.
            for (int start = text.IndexOf('«'); start >= 0; start = text.IndexOf('«', start + 1))
            {
                int end = text.IndexOf('»', start);
                if (end < 0)
                {
                    yield break;
                }
                yield return new KeyValuePair<int, string>(start, text.Substring(start + 1, end - start - 1));
            }
        }

        public int Count { get { return new List<KeyValuePair<int, string>>(find(doc.text)).Count; } }

        public IEnumerator GetEnumerator()
        {
            List<MailMergeField> fields = new List<MailMergeField>();
            foreach (KeyValuePair<int, string> found in find(doc.text))
            {
                fields.Add(field(found.Value));
            }
            return fields.GetEnumerator();
        }

        /// <summary>Puts the field in place of the range; the selection moves to just after it.</summary>
        public MailMergeField Add(Range Range, string Name)
        {
            Range.Text = "«" + Name + "»";
            Selection selection = Range.Document.Application.Selection;
            selection.Start = selection.End = Range.End;
            return field(Name);
        }

        private MailMergeField field(string name)
        {
            // The field code is the content of a new document that is not in Documents, so
            // changing Code.Text leaves this document unchanged; in Word the same change edits the
            // field.
            return new MailMergeField(new Document(doc.Application, "", "", " MERGEFIELD " + name + " ").Content);
        }
    }

    public class MailMerge
    {
        private readonly Document doc;
        private readonly MailMergeFields fields;
        private string dataSource;

        internal MailMerge(Document doc)
        {
            this.doc = doc;
            fields = new MailMergeFields(doc);
        }

        public MailMergeFields Fields { get { return fields; } }
        public WdMailMergeDestination Destination { get; set; }

        /// <summary>A tab-delimited text file whose first line names the fields.</summary>
        public void OpenDataSource(string Name)
        {
            dataSource = Name;
        }

        /// <summary>One copy of the document's text for each data row, pages apart, in a new active document.</summary>
        public void Execute()
        {
            // Destination is ignored and the result is always a new document, whereas Word sends
            // to a printer or e-mail when asked.
            string[] lines = File.ReadAllLines(dataSource, Encoding.UTF8);
            string[] names = lines[0].Split('\t');
            StringBuilder merged = new StringBuilder();
            for (int row = 1; row < lines.Length; row++)
            {
                string[] values = lines[row].Split('\t');
                string text = doc.text;
                for (int i = 0; i < names.Length; i++)
                {
                    text = text.Replace("«" + names[i] + "»", i < values.Length ? values[i] : "");
                }
                merged.Append(row > 1 ? "\f" : "").Append(text);
            }
            object missing = Missing.Value;
            object visible = true;
            Document result = doc.Application.Documents.Add(ref missing, ref missing, ref missing, ref visible);
            result.text = merged.ToString();
        }
    }
}
