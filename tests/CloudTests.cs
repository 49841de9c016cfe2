using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;
using WELDAZO.Config;
using Xunit;

public class CloudTests
{
    [Fact]
    public void ReadsBothIniFilesOfTheInstall()
    {
        // OddFlag=2 and the quoted value are read back below; Offline shows the Resources section
        // taking appended lines.
        string dir = Client.Install("[Resources]\nOffline=Not connected\n[GarraVo]\nOddFlag=2\nQuoted=\"x\"");

        Assert.True(Cloud.Create());
        Assert.Equal(dir, Cloud.TMInstallDir);
        Assert.Equal("Not connected", Cloud.get_IniString(Cloud.SECT_RESOURCES, "Offline", "Offline"));
        Assert.Equal("Help", Cloud.get_IniString(Cloud.SECT_RESOURCES, "HelpCaption", ""));
        Assert.Equal("Sent WELDAZO", Cloud.get_IniString(Cloud.SECT_RESOURCES, "TeleSentFolderName2007", ""));
        // The returned text holds a real line break between the two sentences.
        Assert.Contains("moment.\nIf", Cloud.get_IniString(Cloud.SECT_RESOURCES, "BrowserContainerInvalidPageNoRelogin", ""));
        Assert.Equal("dflt", Cloud.get_IniString(Cloud.SECT_RESOURCES, "Missing", "dflt"));
        Assert.Equal(640, Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SMSMMSSettingsWidth"));
        Assert.Equal(7, Cloud.get_IniInt(Cloud.SECT_GARRAVO, "Missing", 7));
        Assert.True(Cloud.get_IniBool(Cloud.SECT_GARRAVO, "SupportedSMS"));
        // A value of 2 is present and reads as false; the default of true applies only to a
        // missing key.
        Assert.False(Cloud.get_IniBool(Cloud.SECT_GARRAVO, "OddFlag", true));
        Assert.True(Cloud.get_IniBool(Cloud.SECT_GARRAVO, "Missing", true));
        // tm.ini values keep their quotes.
        Assert.Equal("\"x\"", Cloud.get_TmIniString(Cloud.SECT_GARRAVO, "Quoted", ""));
        Assert.Equal("dflt", Cloud.get_TmIniString(Cloud.SECT_GARRAVO, "Missing", "dflt"));
    }

    [Fact]
    public void WithoutTheInstallLogsAnErrorAndGivesDefaults()
    {
        Client.Install();
        // Without instdir under either path, Create fails. DeleteValue with false does nothing
        // when the value is absent.
        foreach (string path in new[] { Cloud.REGPATHX86, Cloud.REGPATHX64 })
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(path))
            {
                key.DeleteValue("instdir", false);
            }
        }

        // Create returning false leaves TMEnable off, and every getter below gives its default.
        Assert.False(Cloud.Create());
        Assert.False(Cloud.TMEnable);
        Assert.Contains(Client.Log(), l => l.StartsWith("llMinorError\tTMPlugin2007\tWELDAZO isn't installed"));
        Assert.Equal("dflt", Cloud.get_IniString(Cloud.SECT_RESOURCES, "HelpCaption", "dflt"));
        Assert.Equal("dflt", Cloud.get_TmIniString(Cloud.SECT_RESOURCES, "HelpCaption", "dflt"));
        Assert.Equal(3, Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SMSMMSSettingsWidth", 3));

        // No key at all, and no right to make one: a file stands where Mono's registry would
        // make the key's folder.
        Client.Install();
        string hive = Path.Combine((string)typeof(RegistryKey).Assembly.GetType("Microsoft.Win32.KeyHandler").GetProperty("MachineStore", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null), "LocalMachine");
        // The blocking files sit where the key folders would go, at paths built lower-cased with
        // forward slashes.
        string[] blocks = new[] { Cloud.REGPATHX86, Cloud.REGPATHX64 }.Select(path => Path.Combine(hive, path.Replace('\\', '/').ToLowerInvariant())).ToArray();
        try
        {
            foreach (string path in new[] { Cloud.REGPATHX86, Cloud.REGPATHX64 })
            {
                // With false, a missing key tree is no error.
                Registry.LocalMachine.DeleteSubKeyTree(path, false);
            }
            foreach (string block in blocks)
            {
                File.WriteAllText(block, "");
            }
            Assert.Equal("dflt", Cloud.get_IniString(Cloud.SECT_RESOURCES, "HelpCaption", "dflt"));
            Assert.False(Cloud.TMEnable);
            // With no key, Version falls back to 8.5.0.
            Assert.Equal("8.5.0", Globals.GeneralSettings.Version);
        }
        finally
        {
            // Removing the files lets later tests create the keys again.
            foreach (string block in blocks)
            {
                File.Delete(block);
            }
        }
    }

    [Fact]
    public void RegistrySettingsRoundTripAndFallBack()
    {
        Client.Install();
        using (RegistryKey user = Cloud._TMReg)
        {
            foreach (string name in new[] { "Count", "Flag", "Text", "MachineOnly", "RememberLogin" })
            {
                user.DeleteValue(name, false);
            }
            // A value that isn't a number makes get_RegInt give its default (5 below).
            user.SetValue("Garbage", "not a number");
        }
        using (RegistryKey current = Cloud._TMRegCur)
        {
            current.DeleteValue("NeedRegister", false);
        }
        // A value missing from the user key is read from the machine key, as MachineOnly shows.
        using (RegistryKey machine = Registry.LocalMachine.CreateSubKey(@"Software\GarraVo"))
        {
            machine.SetValue("MachineOnly", "from machine");
        }

        Assert.Equal(4, Cloud.get_RegInt("Count", 4));
        Cloud.set_RegInt("Count", 9);
        Assert.Equal(9, Cloud.get_RegInt("Count"));
        Assert.Equal(5, Cloud.get_RegInt("Garbage", 5));
        Cloud.set_RegBool("Flag", true);
        Assert.True(Cloud.get_RegBool("Flag"));
        Cloud.set_RegString("Text", "hello");
        Assert.Equal("hello", Cloud.get_RegString("Text"));
        Assert.Equal("from machine", Cloud.get_RegString("MachineOnly", "dflt"));
        Assert.Equal("dflt", Cloud.get_RegString("NowhereAtAll", "dflt"));

        // NeedRegister reads true once its value is deleted, and RememberMe reads false without
        // RememberLogin.
        Assert.True(Globals.GeneralSettings.NeedRegister);
        Globals.GeneralSettings.NeedRegister = false;
        Assert.False(Globals.GeneralSettings.NeedRegister);
        Assert.False(Globals.GeneralSettings.RememberMe);
        Globals.GeneralSettings.RememberMe = true;
        Assert.True(Globals.GeneralSettings.RememberMe);
    }
}
