/*
 * Runs the add-in inside the stub Word host and checks what a user would see: the ribbon and
 * command bar layout, the click handlers, registration under the current user's Word Addins key,
 * the .NET Framework check, the Help browser launch and the About message. Each test works inside
 * Host.Run, and most start from Host.Load, which hands back the add-in and its Word application.
 * The tests compare what Host.Drive returns with the expected message texts. Some tests change the
 * registry or environment, and the .NET test puts the NDP keys back in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using AddinExpress.MSO;
using MailMergePlugin;
using Microsoft.Win32;
using Xunit;
using Word = Microsoft.Office.Interop.Word;

/// <summary>Jobs 1, 2, 3, 11 and 12: loading into Word, registration, the .NET check, Help and About.</summary>
public class AddinModuleTests
{
    /// <summary>
    /// The four commands that need sign-in; in the ribbon group they are followed by Help, which is
    /// checked apart from them.
    /// </summary>
    private static readonly string[] ribbonCommands = { "Start Mail Merge", "Create Mail Merge Template", "Merge Templates", "Feedback" };

    [Fact]
    public void LoadsRibbonAndCommandBarWhoseCommandsRaiseTheirHandlers()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            Assert.Same(word, addin.HostApplication);
            Assert.Same(addin, AddinModule.CurrentInstance);

            // Single() also asserts that the container holds exactly one tab and the tab exactly
            // one group.
            ADXRibbonTab tab = addin.GetContainer().Components.OfType<ADXRibbonTab>().Single();
            ADXRibbonGroup group = (ADXRibbonGroup)tab.Controls.Single();
            Assert.Equal("Mail Merge", group.Caption);
            Assert.Equal(ribbonCommands.Concat(new[] { "Help" }), group.Controls.Cast<ADXControl>().Select(c => c.Caption));
            // Help is the group's last control and holds one menu, whose items are Help and About.
            ADXRibbonMenu menu = (ADXRibbonMenu)((ADXControl)group.Controls.Last()).Controls.Single();
            Assert.Equal(new[] { "Help", "About" }, menu.Controls.Cast<ADXControl>().Select(c => c.Caption));
            ADXCommandBar bar = addin.GetContainer().Components.OfType<ADXCommandBar>().Single();
            // On the command bar a first entry comes before the four commands and Help comes last;
            // About is not among these direct entries.
            Assert.Equal(new[] { "Prilanor Radius Mail Merge", "Start Mail Merge", "Create Mail Merge Template", "Merge Templates", "Feedback", "Help" },
                bar.Controls.Cast<ADXControl>().Select(c => c.Caption));
            ImageList images = Host.Find<ADXRibbonButton>(addin, "Feedback").ImageList;
            // Twelve images, with the logo's key at the last index, 11.
            Assert.Equal(12, images.Images.Count);
            Assert.Equal("logo.ico", images.Images.Keys[11]);

            // Signed out, every command asks for the sign-in pane.
            foreach (string caption in ribbonCommands)
            {
                Host.Find<ADXRibbonButton>(addin, caption).PerformClick();
                Assert.NotNull(Host.Pane<LoginMailMergeTaskPane>());
                addin.hideMailMergeLoginTaskPane();
                Host.Find<ADXCommandBarButton>(addin, caption).PerformClick();
                Assert.NotNull(Host.Pane<LoginMailMergeTaskPane>());
                addin.hideMailMergeLoginTaskPane();
            }
            // DisconnectHost raises AddinFinalize on the module.
            addin.DisconnectHost();
        });
    }

    [Fact]
    public void RegistersAndUnregistersWhereWordReadsAddins()
    {
        // The key name ends in the module's ProgId; the stub falls back to the type's full name
        // when no ProgIdAttribute is set, and either way it must come out as
        // MailMergePlugin.AddinModule.
        string key = "Software\\Microsoft\\Office\\Word\\Addins\\MailMergePlugin.AddinModule";
        Host.Run(() =>
        {
            AddinModule.AddinRegister(typeof(AddinModule));
            using (RegistryKey written = Registry.CurrentUser.OpenSubKey(key))
            {
                Assert.Equal("MailMergePlugin", written.GetValue("FriendlyName"));
            }
            AddinModule.AddinUnregister(typeof(AddinModule));
            // Unregistering removes the whole subkey, so opening it gives null.
            Assert.Null(Registry.CurrentUser.OpenSubKey(key));
        });
    }

    [Fact]
    public void EveryCommandFirstRequiresDotNet35ServicePack1()
    {
        // Setup keys for installed .NET Framework versions under the local machine hive; the
        // add-in's check reads them.
        string ndp = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            // With v3.5 gone and no v4.0 key, each command, from ribbon or bar, shows only the
            // version message and no sign-in pane.
            Registry.LocalMachine.DeleteSubKeyTree(ndp + "\\v3.5");
            try
            {
                foreach (string caption in ribbonCommands)
                {
                    Assert.Equal(new[] { ".NET Framework Version Not Match: .NET Framework 3.5 Service Pack 1 is required" },
                        Host.Drive(() => Host.Find<ADXRibbonButton>(addin, caption).PerformClick(), Host.Ok));
                    Assert.Equal(new[] { ".NET Framework Version Not Match: .NET Framework 3.5 Service Pack 1 is required" },
                        Host.Drive(() => Host.Find<ADXCommandBarButton>(addin, caption).PerformClick(), Host.Ok));
                    Assert.Null(Host.Pane<LoginMailMergeTaskPane>());
                }
                // A newer framework, or a later service pack, meets the requirement too.
                Registry.LocalMachine.CreateSubKey(ndp + "\\v4.0");
                Assert.Empty(Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Feedback").PerformClick()));
                Assert.NotNull(Host.Pane<LoginMailMergeTaskPane>());
                addin.hideMailMergeLoginTaskPane();
                Registry.LocalMachine.DeleteSubKeyTree(ndp + "\\v4.0");
                // SP 2 passes here and SP 1 passes at the end of the test, so the value need not
                // be exactly 1.
                Registry.LocalMachine.CreateSubKey(ndp + "\\v3.5").SetValue("SP", 2);
                Assert.Empty(Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Feedback").PerformClick()));
                Assert.NotNull(Host.Pane<LoginMailMergeTaskPane>());
            }
            finally
            {
                // Puts the keys back, v3.5 with SP 1, even when an assertion fails, since the
                // registry outlasts this test.
                Registry.LocalMachine.DeleteSubKeyTree(ndp + "\\v4.0", false);
                Registry.LocalMachine.CreateSubKey(ndp + "\\v3.5").SetValue("SP", 1);
            }
            // Hides the pane shown by the SP 2 check, so the check that follows shows SP 1 alone
            // meets the requirement.
            addin.hideMailMergeLoginTaskPane();
            Assert.Empty(Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "Feedback").PerformClick()));
            Assert.NotNull(Host.Pane<LoginMailMergeTaskPane>());
        });
    }

    [Fact]
    public void HelpHandsTheHelpAddressToTheBrowser()
    {
        // Mono 6.8 opens an address by starting a program found on PATH under the address's own
        // name; the stand-in browser is put there and records what it was handed.
        string address = "http://library.mailmergehelp.example/index.php?title=Mail_Merge_Plugin";
        // Both sit in the folder above Host.Registry.
        string bin = Path.Combine(Host.Registry, "..", "bin"), log = Path.Combine(Host.Registry, "..", "browser.txt");
        // On Unix repeated slashes in a path resolve as one, so a file at bin/http:/... is what a
        // lookup of the address in bin reaches; the address's other slashes become folders.
        string browser = Path.Combine(bin, address.Replace("://", ":/"));
        Directory.CreateDirectory(Path.GetDirectoryName(browser));
        File.Copy(Path.Combine(Host.Root, "stubs", "browser"), browser, true);
        // Marks the copy executable so it can be started from PATH.
        System.Diagnostics.Process.Start("chmod", "+x \"" + browser + "\"").WaitForExit();
        Environment.SetEnvironmentVariable("PATH", Path.GetFullPath(bin) + ":" + Environment.GetEnvironmentVariable("PATH"));
        Environment.SetEnvironmentVariable("MAILMERGE_BROWSER_LOG", log);
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            // Three Help controls, so three launches and three identical lines are expected.
            Host.Find<ADXRibbonSplitButton>(addin, "Help").PerformClick();
            Host.Find<ADXRibbonButton>(addin, "Help").PerformClick();
            Host.Find<ADXCommandBarButton>(addin, "Help").PerformClick();
        });
        // The browser runs as a separate process that may finish after Run returns, so the log is
        // polled every 100 ms, up to 50 times (about 5 seconds), until it has three lines.
        for (int i = 0; i < 50 && (!File.Exists(log) || File.ReadAllLines(log).Length < 3); i++) System.Threading.Thread.Sleep(100);
        Assert.Equal(new[] { address, address, address }, File.ReadAllLines(log));
    }

    [Fact]
    public void AboutShowsNameAndVersion()
    {
        Host.Run(() =>
        {
            Word.Application word;
            AddinModule addin = Host.Load(out word);
            string about = "About: Radius Word Mail Merge Plugin 1.0.0.0";
            // Ribbon and command bar About both give the same single message, which names the
            // product and version.
            Assert.Equal(new[] { about }, Host.Drive(() => Host.Find<ADXRibbonButton>(addin, "About").PerformClick(), Host.Ok));
            Assert.Equal(new[] { about }, Host.Drive(() => Host.Find<ADXCommandBarButton>(addin, "About").PerformClick(), Host.Ok));
        });
    }
}
