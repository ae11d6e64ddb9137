// Stand-in for the DorviVik program (bin\Evvalio.exe) and its installer. Started plainly, it adds a
// line to evvalio.log beside itself to record that it was started. With /install it does what the
// installer does for DsReminder: HKCU\Software\DorviVik\DorviVik "installdir" names the folder
// above bin.
using System;
using System.IO;
using Microsoft.Win32;

class Evvalio
{
    static void Main(string[] args)
    {
        // Started as <installdir>\bin\Evvalio.exe, its own path may hold backslashes.
        string bin = Path.GetDirectoryName(typeof(Evvalio).Assembly.Location.Replace('\\', '/'));
        if (args.Length > 0 && args[0] == "/install")
            Registry.CurrentUser.CreateSubKey(@"Software\DorviVik\DorviVik").SetValue("installdir", Path.GetDirectoryName(bin));
        else
            File.AppendAllText(Path.Combine(bin, "evvalio.log"), "started " + DateTime.Now.ToString("s") + Environment.NewLine);
    }
}
