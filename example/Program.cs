// Stands in for the host program that loads the WELDAZO add-in over COM, which can't be had here.
// It does the client's install through the GarraVo stand-in, then calls the add-in as the host
// would, from its command line, and runs the Windows Forms message loop while a window is open:
//   Example.exe show TYPE [USER PASSWORD]   ConfigWindowCom.ShowConfigWindow(TYPE, USER, PASSWORD)
//   Example.exe signin TYPE USER PASSWORD   ConfigWindowCom.ShowConfigWindowIfLoggedIn(TYPE), the
//                                           login dialog answering USER and PASSWORD
//   Example.exe post URL DATA               posts DATA to URL through WebActionNoDisplay, as the
//                                           host does, and prints the status and the response
// TYPE is one of WELDAZO.COMRepository.ConfigWindowTypes (SMSMMSSettings, Help, ...).
using System;
using System.IO;
using System.Windows.Forms;
using GarraVoServer;
using WELDAZO;
using WELDAZO.COMRepository;
using WELDAZO.WebAccess;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2 || (args[0] != "show" && args[0] != "signin" && args[0] != "post") || (args[0] != "show" && args.Length < 3) || (args[0] == "signin" && args.Length < 4))
        {
            Console.Error.WriteLine("usage: Example.exe show TYPE [USER PASSWORD] | signin TYPE USER PASSWORD | post URL DATA");
            return 2;
        }
        Server.Install(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "install"));
        if (args[0] == "post")
        {
            IWebTransactionFromDotNet action = new WebActionNoDisplay();
            action.ContentType = "application/x-www-form-urlencoded";
            action.Error += (sender, ex) => Console.Error.WriteLine("Error: " + ex.Message);
            action.Completed += sender => Console.WriteLine("{0} {1}\n{2}", (int)((WebActionNoDisplay)sender).Status, ((WebActionNoDisplay)sender).Status, sender.Response);
            try
            {
                action.Navigate(args[1], args[2]);
                return 0;
            }
            catch (Exception)
            {
                return 1;
            }
        }
        // The host loads the add-in as a plug-in.
        ConfigWindow.IsPlugin = true;
        ConfigWindowTypes type = (ConfigWindowTypes)Enum.Parse(typeof(ConfigWindowTypes), args[1]);
        string user = args.Length > 2 ? args[2] : "";
        string password = args.Length > 3 ? args[3] : "";

        IConfigWindowCom addIn = new ConfigWindowCom();
        if (args[0] == "show")
        {
            addIn.ShowConfigWindow(type, user, password);
        }
        else
        {
            Server.Dialogs.LoginUserName = user;
            Server.Dialogs.LoginPassword = password;
            addIn.ShowConfigWindowIfLoggedIn(type);
        }

        if (Application.OpenForms.Count == 0)
        {
            Console.WriteLine("No window opened; see " + Server.LogFile);
            return 1;
        }
        Form window = Application.OpenForms[0];
        Console.WriteLine("Window \"{0}\", {1}x{2}", window.Text, window.Width, window.Height);
        Application.Run(window);
        return 0;
    }
}
