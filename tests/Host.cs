using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using AddinExpress.MSO;
using MailMergePlugin;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the stand-in registry and data folder, the server replacement on the port
/// that app.config names, one UI thread, and the add-in loaded as the example host loads it.
/// </summary>
static class Host
{
    public static readonly string Root, Registry, Outbox;
    private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

    static Host()
    {
        Root = AppDomain.CurrentDomain.BaseDirectory;
        while (!Directory.Exists(Path.Combine(Root, "stubs")))
        {
            Root = Path.GetDirectoryName(Root.TrimEnd('/'));
        }
        string temp = Path.Combine(Path.GetTempPath(), "mailmerge-tests-" + Process.GetCurrentProcess().Id);
        Registry = Path.Combine(temp, "registry");
        copy(Path.Combine(Root, "stubs", "registry"), Registry);
        Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Registry);
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(temp, "config"));
        Outbox = Path.Combine(temp, "outbox.txt");

        string address = XDocument.Load(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile)
            .Descendants("endpoint").First().Attribute("address").Value;
        Process server = Process.Start(new ProcessStartInfo("python3",
            "\"" + Path.Combine(Root, "stubs", "mailmerge_server.py") + "\" --until-stdin-closes --port " + new Uri(address).Port + " --outbox \"" + Outbox + "\"")
        { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
        string ready = server.StandardOutput.ReadLine();
        if (ready == null || !ready.StartsWith("listening on")) throw new Exception("the server replacement did not start on " + address);
        AppDomain.CurrentDomain.DomainUnload += (s, e) => { try { server.Kill(); } catch { } };

        // Under Mono, a blocking service call on a thread with WinForms' synchronization context
        // can wait for a continuation posted back to that same thread, so the host installs none.
        WindowsFormsSynchronizationContext.AutoInstall = false;
        Thread ui = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); }) { IsBackground = true };
        ui.SetApartmentState(ApartmentState.STA);
        ui.Start();
    }

    private static void copy(string from, string to)
    {
        foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
        {
            string target = to + file.Substring(from.Length);
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(file, target, true);
        }
    }

    /// <summary>Runs a test's body on the UI thread.</summary>
    public static void Run(Action body)
    {
        Exception failure = null;
        using (ManualResetEvent done = new ManualResetEvent(false))
        {
            work.Add(() =>
            {
                try { body(); }
                catch (Exception e) { failure = e; }
                finally
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Dispose();
                    done.Set();
                }
            });
            done.WaitOne();
        }
        if (failure != null) throw new Exception(failure.Message, failure);
    }

    /// <summary>A Word stand-in with one blank document and the add-in loaded into it, signed out.</summary>
    public static AddinModule Load(out Word.Application word)
    {
        word = new Word.Application();
        object missing = Missing.Value, visible = true;
        word.Documents.Add(ref missing, ref missing, ref missing, ref visible);
        AddinModule addin = new AddinModule();
        addin.ConnectHost(word);
        SignOut();
        return addin;
    }

    public static void SignOut()
    {
        MailMergePlugin.classes.Properties.Instance.setUserId(0);
        MailMergePlugin.classes.Properties.Instance.setRedirectAction(null);
    }

    /// <summary>Signs in as the add-in does, through SoapAccess.</summary>
    public static void SignIn(string user = "demo", string password = "demo123")
    {
        Assert.True(new MailMergePlugin.classes.SoapAccess().login(user, password, "", "").loginSuccess);
    }

    /// <summary>Stores a Contacts template for the signed-in user, as the create pane uploads one.</summary>
    public static void SaveTemplate(string name, string text, string description = "")
    {
        Assert.True(new MailMergePlugin.classes.SoapAccess().saveMailMergeTemplate(System.Text.Encoding.UTF8.GetBytes(text), "Contacts", name, description,
            MailMergePlugin.classes.Properties.Instance.getUserId()));
    }

    public static T Control<T>(object owner, string name) where T : class
    {
        FieldInfo field = owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        if (field != null) return (T)field.GetValue(owner);
        return (T)(object)((Control)owner).Controls.Find(name, true).First();
    }

    /// <summary>The add-in's control with that caption, as the host finds it.</summary>
    public static T Find<T>(AddinModule addin, string caption) where T : ADXControl
    {
        return addin.GetContainer().Components.OfType<T>().Single(c => c.Caption == caption);
    }

    public static T Pane<T>() where T : Form
    {
        return Application.OpenForms.OfType<T>().SingleOrDefault(f => f.Visible);
    }

    /// <summary>
    /// Runs the action and answers each modal form it opens, in order, with the next answer;
    /// returns what each showed: "caption: text" for a message box, else the form's title.
    /// </summary>
    public static List<string> Drive(Action action, params Action<Form>[] answers)
    {
        List<string> shown = new List<string>();
        HashSet<Form> seen = new HashSet<Form>();
        Exception failure = null;
        FieldInfo text = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic)
            .GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
        {
            timer.Tick += (s, e) =>
            {
                Form form = Application.OpenForms.Cast<Form>().ToList().LastOrDefault(f => f.Modal && f.Visible && !seen.Contains(f));
                if (form == null) return;
                seen.Add(form);
                bool box = text.DeclaringType.IsInstanceOfType(form);
                shown.Add(box ? form.Text + ": " + text.GetValue(form) : form.Text);
                Action<Form> answer = shown.Count <= answers.Length ? answers[shown.Count - 1] : f => f.DialogResult = DialogResult.Cancel;
                form.BeginInvoke((Action)(() =>
                {
                    try { answer(form); }
                    catch (Exception error) { failure = failure ?? error; form.DialogResult = DialogResult.Cancel; }
                }));
            };
            timer.Start();
            action();
        }
        if (failure != null) throw new Exception("answering " + string.Join(" / ", shown) + ": " + failure.Message, failure);
        return shown;
    }

    public static Action<Form> Press(DialogResult result)
    {
        return f => f.DialogResult = result;
    }

    public static readonly Action<Form> Ok = Press(DialogResult.OK), Yes = Press(DialogResult.Yes), No = Press(DialogResult.No);

    /// <summary>Calls a control's own handler, as the event it handles would.</summary>
    public static void Call(object owner, string method, params object[] args)
    {
        owner.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(owner, args);
    }

    public static void Click(object owner, string button)
    {
        Control<Button>(owner, button).PerformClick();
    }
}
