/*
 * Drives UserForm in the test process. The tests load pages from a PageServer, pump the message
 * loop until the browser completes, and check sizes, positions, visibility and button effects.
 * They run one at a time because several share the screen area and a registry key.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DsReminder;
using Microsoft.Win32;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class UserFormTests
{
    private static readonly Rectangle Area = Screen.PrimaryScreen.WorkingArea;

    internal static string Temp()
    {
        return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
    }

    /// <summary>
    /// Pumps Windows messages until done returns true or 10 seconds pass. Callers assert
    /// afterwards, so a timeout shows as a failed assertion, not a hang.
    /// </summary>
    internal static void PumpUntil(Func<bool> done)
    {
        Stopwatch stopWatch = Stopwatch.StartNew();
        while (!done() && stopWatch.ElapsedMilliseconds < 10000) Application.DoEvents();
    }

    /// <summary>
    /// Hooks DocumentCompleted before anything loads, so a fast load cannot finish unseen. The
    /// returned function reads the captured flag.
    /// </summary>
    private static Func<bool> Completion(UserForm form)
    {
        bool completed = false;
        ((WebBrowser)form.Controls["webBrowser1"]).DocumentCompleted += delegate { completed = true; };
        return () => completed;
    }

    [Theory]
    [InlineData("<div id=\"dsreminder_wrapper\" style=\"width:300px; height:120px\">Parts</div>", 300, 120, true)]
    [InlineData("<style>body { width:200px; height:80px; }</style><body>Parts today</body>", 200, 80, true)]
    [InlineData("<body>Server Error</body>", 320, 330, false)]
    public void RemotePageSizesTheFormToItsWrapperOrBody(string page, int width, int height, bool success)
    {
        using (var server = new PageServer(page))
        using (var form = new UserForm())
        {
            Func<bool> completed = Completion(form);
            form.initForm(0, 0);
            form.getWebPage(server.Prefix + "?lang={0}&days={1}&r={2}&mac={3}", "en", 0, "");
            PumpUntil(completed);
            Assert.True(completed());
            Assert.Equal(success, form.GetWebPageSuccess);
            // A page with a dsreminder_wrapper element sizes the browser to that element;
            // otherwise the body's styled size is used. A page with neither counts as a failure
            // and leaves the browser at 320 by 330.
            Assert.Equal(new Size(width, height), form.Controls["webBrowser1"].Size);
            // In every row the form is 60 pixels wider than the browser, e.g. 300 gives 360.
            Assert.Equal(width + 60, form.Width);
        }
    }

    [Theory]
    [InlineData("de", "Sie haben bereits DorviVik installiert.")]
    [InlineData("fr", "You have already installed DorviVik.")]
    public void LocalMessageShowsTheLanguagesTextIn320x50(string lang, string text)
    {
        using (var form = new UserForm())
        {
            Func<bool> completed = Completion(form);
            form.initForm(0, 1);
            form.ShowLocalForm(lang);
            PumpUntil(completed);
            var browser = (WebBrowser)form.Controls["webBrowser1"];
            Assert.Contains(text, browser.DocumentText);
            Assert.Equal(new Size(320, 50), browser.Size);
        }
    }

    [Fact]
    public void ShowFormSlidesInAtTheBottomRightAndOutAfterShowInterval()
    {
        using (var form = new UserForm())
        {
            form.initForm(0, 0);
            // ShowInterval 0 leaves the form up after ShowForm returns, 8 pixels from the right
            // and 3 from the bottom of the working area.
            form.ShowForm();
            Assert.True(form.Visible);
            Assert.Equal(new Point(Area.Right - 8 - form.Width, Area.Bottom - 3 - form.Height), form.Location);
            form.initForm(0, 50);
            // With a nonzero ShowInterval, the form is already hidden when ShowForm returns, with
            // its top 19 pixels below the working area.
            form.ShowForm();
            Assert.False(form.Visible);
            Assert.Equal(Area.Bottom + 19, form.Top);
        }
    }

    [Fact]
    public void StartDorviVikRunsEvvalioAndHidesTheForm()
    {
        string installdir = Temp();
        string bin = Directory.CreateDirectory(Path.Combine(installdir, "bin")).FullName;
        // The copied program appends one line to evvalio.log beside itself on each start, so the
        // log's line count is the number of starts.
        File.Copy(Path.Combine(Environment.GetEnvironmentVariable("MONO_PATH"), "DorviVik", "bin", "Evvalio.exe"), Path.Combine(bin, "Evvalio.exe"));
        string log = Path.Combine(bin, "evvalio.log");
        RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\DorviVik\DorviVik");
        object installed = key.GetValue("installdir");
        try
        {
            using (var form = new UserForm())
            {
                int starts = 0;
                // The install folder with or without a trailing backslash both start the program,
                // and an empty installdir starts nothing. In every case the form hides without
                // being marked as closed by the user.
                foreach (string value in new[] { installdir, installdir + "\\", "" })
                {
                    key.SetValue("installdir", value);
                    form.initForm(0, 0);
                    form.SlideFormIn();
                    ((Button)form.Controls["btnStartDorvivik"]).PerformClick();
                    Assert.False(form.Visible);
                    Assert.False(form.ClosedByUser);
                    if (value != "") starts++;
                    // Waits until the log holds as many lines as starts expected so far.
                    PumpUntil(() => File.Exists(log) && File.ReadAllLines(log).Length >= starts);
                }
                Assert.Equal(2, File.ReadAllLines(log).Length);
                // Without the application's key, as before the installer ran, nothing starts either.
                Registry.CurrentUser.DeleteSubKeyTree(@"Software\DorviVik");
                form.SlideFormIn();
                ((Button)form.Controls["btnStartDorvivik"]).PerformClick();
                Assert.False(form.Visible);
            }
        }
        finally
        {
            // Puts back any installdir the user had before the test.
            if (installed != null) Registry.CurrentUser.CreateSubKey(@"Software\DorviVik\DorviVik").SetValue("installdir", installed);
        }
    }

    [Fact]
    public void CloseAndTheXButtonSlideOutAndMarkClosedByUser()
    {
        using (var form = new UserForm())
        {
            // Both close buttons act the same: the form slides out below the working area and
            // ClosedByUser is set.
            foreach (string name in new[] { "btnCloseForm", "btnCloseX" })
            {
                form.initForm(0, 0);
                form.SlideFormIn();
                ((Button)form.Controls[name]).PerformClick();
                Assert.False(form.Visible);
                Assert.True(form.ClosedByUser);
                Assert.Equal(Area.Bottom + 19, form.Top);
            }
        }
    }

    [Fact]
    public void BrowserClickOpensOnlyAbsoluteHttpUrls()
    {
        using (var form = new UserForm())
        {
            // A relative URL and a file URL return without starting anything.
            form.browserClick("parts/today.html");
            form.browserClick("file:///etc/hostname");
            // Mono here opens no browser, so reaching Process.Start shows as its exception.
            Assert.Throws<Win32Exception>(() => form.browserClick("http://127.0.0.1/parts"));
        }
    }
}
