/*
 * Starts the reminder. It reads the app settings, works out the user's language and the days since
 * the first run, and asks the form to load the remote page. It then waits up to PageTimeLimit
 * milliseconds for the load. A loaded page is shown as is; otherwise the form shows its local
 * message in that language.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Windows.Forms;

namespace DsReminder
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            var settings = ConfigurationManager.AppSettings;
            string language = Utils.GetUserLanguage(settings["LanguageFile"], "en");
            // Passing true creates FirstRunFile when it is missing, so a first run counts 0 days.
            // TimeSpan.Days truncates, so a file written 3 days and 1 hour ago gives 3.
            int elapsedDays = (DateTime.Now - Utils.GetFileDate(settings["FirstRunFile"], DateTime.Now, true)).Days;
            Utils.SetBrowserEmulationMode(11001);

            using (var form = new UserForm())
            {
                form.setFixedLanguageElements(new Hashtable {
                    { "form_title", settings["FormTitle"] },
                    { "start_dorvivik", settings["StartDorviVik"] },
                    { "close", settings["Close"] } });
                form.initForm(int.Parse(settings["SlideInterval"]), int.Parse(settings["ShowInterval"]));
                form.getWebPage(settings["UrlFormat"], language, elapsedDays, Utils.GetMacAddress());

                int pageTimeLimit = int.Parse(settings["PageTimeLimit"]);
                Stopwatch stopWatch = Stopwatch.StartNew();
                // DoEvents lets the browser load while this loop blocks the thread.
                while (!form.GetWebPageSuccess && stopWatch.ElapsedMilliseconds < pageTimeLimit)
                    Application.DoEvents();
                if (form.GetWebPageSuccess) form.ShowForm();
                else form.ShowLocalForm(language);

                // With ShowInterval 0 the form is still up: run the message loop until it is hidden.
                if (form.Visible)
                {
                    // Once the form hides, ExitThread ends the message loop started below, and
                    // Main returns.
                    form.VisibleChanged += delegate { Application.ExitThread(); };
                    Application.Run();
                }
            }
        }
    }
}
