using System;
using System.IO;
using System.Linq;
using System.Reflection;
using GarraVoServer;
using WELDAZO.Config;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Installs the GarraVo client's stand-in in a new folder, with the shipped INI files and any
/// lines a test appends to tm.ini, and makes the add-in read it afresh.
/// </summary>
static class Client
{
    public static string Install(string tmIniExtra = "")
    {
        string shipped = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "install");
        string dir = Path.Combine(Path.GetTempPath(), "garravo-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        File.Copy(Path.Combine(shipped, "tmOutlook.ini"), Path.Combine(dir, "tmOutlook.ini"));
        File.WriteAllText(Path.Combine(dir, "tm.ini"), File.ReadAllText(Path.Combine(shipped, "tm.ini")) + "\n" + tmIniExtra + "\n");
        Server.Install(dir);
        Server.Utils.LogOut();
        Server.Dialogs.LoginUserName = Server.Dialogs.LoginPassword = "";
        // Cloud reads the install once a process; forget it so the next read finds this one.
        typeof(Cloud).GetField("WasInitialized", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        typeof(Cloud).GetField("_TMInstallDir", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, "");
        return dir;
    }

    public static string[] Log()
    {
        return File.Exists(Server.LogFile) ? File.ReadAllLines(Server.LogFile) : new string[0];
    }

    public static string LastDialog()
    {
        return Log().Last(line => line.Contains("\tDialogs\t"));
    }
}
