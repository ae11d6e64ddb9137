/*
 * Static helpers for the reminder: reading the install directory from the per-user registry and
 * launching the installed program, deriving dates from file timestamps, reading a language setting
 * from a text file, drawing rounded rectangles, building a MAC-based identifier, and writing
 * per-user Internet Explorer feature-control values that govern the embedded WebBrowser.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.IO;
using Microsoft.Win32;


public class Utils
{
    // Reading reg
    public static string ReadRegistryString(string keyname)
    {
        // Returns null when the key or the value is missing; a value that is not a string makes
        // the cast throw.
        using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\DorviVik\DorviVik"))
            return (string) key?.GetValue(keyname);
    }
    

    // This excapes parameter string and execute DorviVik
    public static void LaunchDorvivik()
    {
        String install_dir = ReadRegistryString("installdir");
        if (!String.IsNullOrEmpty(install_dir))
        {
            // Example: "C:\Apps" becomes "C:\Apps\" so the relative bin path joins correctly; a
            // missing or empty value launches nothing.
            if (!install_dir.EndsWith("\\")) install_dir = install_dir + "\\";
            System.Diagnostics.Process.Start(install_dir + "bin\\Evvalio.exe");
        }
    }

    // Wrapper to GetFileDate() when createFileIfNotExist is not required
      public static DateTime GetFileDate(string filename, DateTime default_value)
      {
          // Returns the file's last write time in local time, not anything stored inside it.
          if (!System.IO.File.Exists(filename)) return default_value;
          else return System.IO.File.GetLastWriteTime(filename);
      }

    // Go get a date and time from a file. If the file is missing, then optionally create it
    // and return the default value as the date time
    public static DateTime GetFileDate(string filename, DateTime default_value, bool createFileIfNotExist) {
        if (!System.IO.File.Exists(filename))
        {
            if (createFileIfNotExist)
            {
                // The content is only informational: a later call returns the file's write time,
                // which is the moment of this write rather than default_value.
                System.IO.File.WriteAllText(filename, default_value + "\r\n");
            }
            return default_value;
        }
        else return System.IO.File.GetLastWriteTime(filename);
    }


    public static String GetUserLanguage(string filename, string default_value) {
        if (!System.IO.File.Exists(filename)) return default_value;

        // Multiline makes $ match before each newline, so with "\r\n" line endings the capture
        // keeps a trailing "\r" that Trim removes; "language=de\r\n" yields "de". Only the first
        // match counts, and any read error returns the default.
        const String pattern = @"language=(.*)$";
        String result = default_value;

        try {
            Match match = Regex.Match(
              System.IO.File.ReadAllText(filename), 
              pattern,
              RegexOptions.Multiline);

            if (match.Success)
              result = match.Groups[1].ToString().Trim();

            return result;
        } catch (Exception)
        {
            return default_value;
        }


    }

    // For rounded corners
    public static void DrawRoundRect(Graphics g, float x, float y,
        float width, float height, float radius, Brush theBrush, Pen thePen)
    {
        // stackoverflow.com/questions/5847426/drawing-a-rounded-rectangle-with-2-round-corners

        using (GraphicsPath gp = new GraphicsPath())
        {
            // Arcs are added clockwise from the top-right corner; example x=0, y=0, width 100,
            // height 50, radius 10 gives diameter 20, right 80, bottom 30.
            float diameter = radius * 2;
            float right = x + width - diameter;
            float bottom = y + height - diameter;
            gp.AddArc(right, y, diameter, diameter, 270, 90);
            gp.AddArc(right, bottom, diameter, diameter, 0, 90);
            gp.AddArc(x, bottom, diameter, diameter, 90, 90);
            gp.AddArc(x, y, diameter, diameter, 180, 90);
            gp.CloseFigure();
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.FillPath(theBrush, gp);
            // The fill is anti-aliased but the outline is not, and the Graphics is left with
            // SmoothingMode None.
            g.SmoothingMode = SmoothingMode.None;
            g.DrawPath(thePen, gp);
        }
    }


    // PHP-like
    public static bool in_array(string str, string[] arr)
    {
        // Exact, case-sensitive string equality; a null array throws.
        for (int i = 0; i < arr.Length; i++)
        {
            if (arr[i] == str) return true;
        }
        return false;
    }
    public static bool IsVirtualMacAddress(string mac)
    {
      /*
       * NOTE: This is not ISP-grade MAC address verification. 
       */
        string[] MAC_VENDORS = new string[]{
            "005056", "000C29", "000569", "0003FF", "001C42", "000F4B", "00163E",
            "080027", "00FF", "005345000000", "02004C4F4F50", "00A0C6000000"
        };

        // The address must have at least 6 characters or Substring throws. Table entries of 6
        // characters match on prefix, the 4-character entry on its prefix, and longer entries only
        // on the whole address, all case-sensitively.
        string prefix6 = mac.Substring(0, 6);
        string prefix4 = mac.Substring(0,4);

        if (in_array(prefix6, MAC_VENDORS) || 
            in_array(prefix4, MAC_VENDORS) || 
            in_array(mac, MAC_VENDORS)) {
            return true;
        } else {
            return false;
        }
    }
    public static string GetMacAddress()
    {
        string retval = "";

        NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
        // Keeps only 12-character addresses from non-loopback, non-tunnel interfaces that are not
        // in the virtual table.
        for (int i = 0; i < nics.Length; i++)
        {
            NetworkInterface nic = nics[i];
            string mac = nic.GetPhysicalAddress().ToString();
            mac = Regex.Replace(mac, @"\W", String.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);

            // filter network addresses, like teredo and pseudo 
            if (nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel && 
                (mac != null) && (mac.Length == 12) && (!IsVirtualMacAddress(mac)))
            {
                if (retval.Length > 0) retval = "H" + retval;
                // Each kept address is prepended with "H" as separator, so addresses A then B give
                // "BHA".
                retval = nic.GetPhysicalAddress().ToString() + retval;
            }
        }

        if (!String.IsNullOrEmpty(retval)) {
            // The joined string is UTF-8 encoded and Base64 encoded; with no qualifying interface
            // the result is an empty string.
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(retval));
        } else {
            return retval;
        }
    }

    public static void SetBrowserFeatureControlKey(String feature, string appName, uint value)
    {
        // Creates the per-user feature key if absent and stores a DWORD named after the given
        // executable.
        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(String.Concat(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\", feature),
            RegistryKeyPermissionCheck.ReadWriteSubTree))
            if (key != null)
                key.SetValue(appName, value, RegistryValueKind.DWord);
    }

    public static void SetBrowserEmulationMode(uint mode)
    {
        // FileName is not the correct terminology as the key requires only the name of the executable and not the actual fileName
        string appName = System.IO.Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
        // This key controls the emulation
        string feature = "FEATURE_BROWSER_EMULATION";

        using (RegistryKey key = Registry.CurrentUser.CreateSubKey(String.Concat(@"Software\Microsoft\Internet Explorer\Main\FeatureControl\", feature),
        RegistryKeyPermissionCheck.ReadWriteSubTree))
            if (key != null)
                key.SetValue(appName, mode, RegistryValueKind.DWord);
    }

}
