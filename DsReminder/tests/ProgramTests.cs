/*
 * Runs the built program as a separate Mono process against a local page server and checks the
 * request it makes. The request should carry the language from language.ini, the whole days since
 * firstrun.dat was written, a one-digit r value and the encoded MAC list. Run rewrites the
 * program's own config file in place, so later runs keep the test URL and timings.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using DsReminder;
using Xunit;

public class ProgramTests
{
    // Runs the built program in dir with its shipped settings, pointed at the server and made quick.
    private static void Run(string url, string dir)
    {
        string exe = new Uri(typeof(UserForm).Assembly.CodeBase).LocalPath;
        XDocument config = XDocument.Load(exe + ".config");
        foreach (var setting in new[] { Tuple.Create("UrlFormat", url), Tuple.Create("SlideInterval", "0"), Tuple.Create("ShowInterval", "1") })
            config.Descendants("add").Single(add => (string)add.Attribute("key") == setting.Item1).SetAttributeValue("value", setting.Item2);
        config.Save(exe + ".config");
        // The working directory is the temp folder, where the test expects the shipped settings to
        // find language.ini and firstrun.dat.
        using (Process program = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { WorkingDirectory = dir, UseShellExecute = false }))
        {
            // ShowInterval 1 makes the form slide out by itself, so the process ends without any
            // input.
            Assert.True(program.WaitForExit(60000));
            Assert.Equal(0, program.ExitCode);
        }
    }

    [Fact]
    public void StartAsksForThePageWithLanguageDaysAndMac()
    {
        string dir = UserFormTests.Temp();
        File.WriteAllText(Path.Combine(dir, "language.ini"), "language=de\n");
        string firstRun = Path.Combine(dir, "firstrun.dat");
        File.WriteAllText(firstRun, "");
        File.SetLastWriteTime(firstRun, DateTime.Now.AddDays(-3).AddHours(-1));
        using (var server = new PageServer("<div id=\"dsreminder_wrapper\" style=\"width:300px; height:120px\"></div>"))
        {
            string url = server.Prefix + "reminder?lang={0}&days={1}&r={2}&mac={3}";
            Run(url, dir);
            Assert.Matches("^/reminder\\?lang=de&days=3&r=[0-9]&mac=" + Regex.Escape(Utils.GetMacAddress()) + "$", server.LastRequest.RawUrl);
            File.Delete(firstRun);
            // With firstrun.dat deleted, the program recreates it and reports 0 days.
            Run(url, dir);
            Assert.True(File.Exists(firstRun));
            Assert.Contains("&days=0&", server.LastRequest.RawUrl);
        }
    }
}
