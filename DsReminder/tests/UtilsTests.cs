/*
 * Checks the Utils helpers one by one, using temp files, the machine's network interfaces, a
 * bitmap and the current user's registry.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text;
using Microsoft.Win32;
using Xunit;

public class UtilsTests
{
    [Fact]
    public void GetUserLanguageTakesTheFirstLanguageLineTrimmed()
    {
        string file = Path.Combine(UserFormTests.Temp(), "language.ini");
        // A missing file gives the default. Otherwise the first language= line wins, with its
        // value stripped of the line break, and the section header before it is skipped.
        Assert.Equal("en", Utils.GetUserLanguage(file, "en"));
        File.WriteAllText(file, "[user]\r\nlanguage=jp\r\nlanguage=ru\r\n");
        Assert.Equal("jp", Utils.GetUserLanguage(file, "en"));
    }

    [Fact]
    public void GetFileDateGivesTheLastWriteTimeOrTheDefault()
    {
        string file = Path.Combine(UserFormTests.Temp(), "firstrun.dat");
        var fallback = new DateTime(2020, 1, 2);
        Assert.Equal(fallback, Utils.GetFileDate(file, fallback));
        Assert.False(File.Exists(file));
        // A missing file stays absent unless the third argument is true, which creates it but
        // still returns the default.
        Assert.Equal(fallback, Utils.GetFileDate(file, fallback, true));
        Assert.True(File.Exists(file));
        File.SetLastWriteTime(file, fallback.AddDays(-5));
        // An existing file gives its last write time, whatever the flag.
        Assert.Equal(fallback.AddDays(-5), Utils.GetFileDate(file, DateTime.Now));
        Assert.Equal(fallback.AddDays(-5), Utils.GetFileDate(file, DateTime.Now, true));
    }

    [Theory]
    [InlineData("005056123456", true)]
    [InlineData("00FF12345678", true)]
    [InlineData("02004C4F4F50", true)]
    [InlineData("0A1B2C3D4E5F", false)]
    public void IsVirtualMacAddressChecksSixAndFourCharacterPrefixesAndWholeEntries(string mac, bool isVirtual)
    {
        Assert.Equal(isVirtual, Utils.IsVirtualMacAddress(mac));
    }

    [Fact]
    public void GetMacAddressJoinsTheRealInterfacesLastFirstInBase64()
    {
        // Rebuilds the expected value: non-loopback, non-tunnel interfaces with 12-character
        // addresses that are not virtual, in reverse order, joined by H and Base64-encoded from
        // UTF-8. For example, addresses A then B give the Base64 of BHA, and no addresses give an
        // empty string.
        string[] macs = NetworkInterface.GetAllNetworkInterfaces()
            .Where(nic => nic.NetworkInterfaceType != NetworkInterfaceType.Loopback && nic.NetworkInterfaceType != NetworkInterfaceType.Tunnel)
            .Select(nic => nic.GetPhysicalAddress().ToString())
            .Where(mac => mac.Length == 12 && !Utils.IsVirtualMacAddress(mac)).Reverse().ToArray();
        string expected = macs.Length == 0 ? "" : Convert.ToBase64String(Encoding.UTF8.GetBytes(string.Join("H", macs)));
        Assert.Equal(expected, Utils.GetMacAddress());
    }

    [Fact]
    public void DrawRoundRectFillsInsideAndLeavesTheCorners()
    {
        using (var bitmap = new Bitmap(100, 60))
        using (Graphics g = Graphics.FromImage(bitmap))
        {
            // In a 100 by 60 bitmap with corner radius 15, the centre is filled and the top edge's
            // midpoint lies on the outline. Pixel (1,1), outside the rounded corner, keeps the
            // bitmap's initial transparency.
            Utils.DrawRoundRect(g, 0, 0, 99, 59, 15, Brushes.Red, Pens.Blue);
            Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(50, 30).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), bitmap.GetPixel(50, 0).ToArgb());
            Assert.Equal(0, bitmap.GetPixel(1, 1).A);
        }
    }

    [Fact]
    public void BrowserFeatureKeysAreWrittenUnderTheCurrentUser()
    {
        const string features = @"Software\Microsoft\Internet Explorer\Main\FeatureControl\";
        Utils.SetBrowserFeatureControlKey("FEATURE_TEST", "DsReminder.exe", 7);
        Utils.SetBrowserEmulationMode(11001);
        Assert.Equal(7, Registry.CurrentUser.OpenSubKey(features + "FEATURE_TEST").GetValue("DsReminder.exe"));
        // The emulation value is named after the running process's file, here the test runner, not
        // DsReminder.exe.
        string app = Path.GetFileName(Process.GetCurrentProcess().MainModule.FileName);
        Assert.Equal(11001, Registry.CurrentUser.OpenSubKey(features + "FEATURE_BROWSER_EMULATION").GetValue(app));
    }
}
