/*
 * Drives account settings, MMS forwarding and web transactions against a local portal process,
 * signing in through Globals.TryLogin with a configuration that names the portal's address. Most
 * tests start the portal in a using block, so its process is killed when the block ends. Settings
 * are fetched with GetUserSettingsFromServer and read back from Globals.UserInternetSettings and
 * Globals.GeneralSettings. Web actions are checked through their Completed and Error events and
 * through Application.OpenForms.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using GarraVoServer;
using WELDAZO.Config;
using WELDAZO.WebAccess;
using Xunit;

public class PortalTests
{
    /// <summary>
    /// Installs a fresh configuration for each sign-in, so one test can switch accounts, or switch
    /// portal addresses, by calling it again.
    /// </summary>
    static void SignIn(string url, string user, string password)
    {
        // SplitSMSDefault=5 is the SMSSplit value expected later for an account without its own
        // setting and after a failed fetch.
        Client.Install("[GarraVo]\nSplitSMSDefault=5\n[URLs]\nWebSiteLoginAddress=" + url);
        Server.Dialogs.LoginUserName = user;
        Server.Dialogs.LoginPassword = password;
        Assert.True(Globals.TryLogin());
    }

    [Fact]
    public void UserSettingsTakeTheAccountsValues()
    {
        using (Portal portal = new Portal())
        {
            SignIn(portal.Url, "bob", "secret");
            Globals.UserInternetSettings.GetUserSettingsFromServer();
            // The same balance of 42.5 also shows up as formatted text in GeneralSettings.
            Assert.Equal(42.5, Globals.UserInternetSettings.Balance);
            Assert.Equal("Account Balance: 42.5", Globals.GeneralSettings.AccountBalance);
            Assert.Equal(3, Globals.UserInternetSettings.Template);
            Assert.Equal(4, Globals.UserInternetSettings.SMSSplit);
            Assert.Equal(2, Globals.UserInternetSettings.ruleCount);
            Assert.Equal("bob@mail.example", Globals.UserInternetSettings.FwMmsToAddress);
            Assert.Equal(2, Globals.UserInternetSettings.SendMmsToMbx);
            Assert.True(Globals.UserInternetSettings.MMboxAccountEnabled);
            Assert.Equal("OK", Globals.UserInternetSettings.Error);

            // This account is expected to fall back to the defaults: balance text "Offline",
            // Template 0 and SMSSplit 5 from the installed configuration.
            SignIn(portal.Url, "carol", "pw2");
            Globals.UserInternetSettings.GetUserSettingsFromServer();
            Assert.Equal("Account Balance: Offline", Globals.GeneralSettings.AccountBalance);
            Assert.Equal(0, Globals.UserInternetSettings.Template);
            Assert.Equal(5, Globals.UserInternetSettings.SMSSplit);
            Assert.False(Globals.UserInternetSettings.MMboxAccountEnabled);

            // The password holds &, + and %, which have their own meaning in a form-encoded body,
            // so login only succeeds if they reach the portal intact.
            SignIn(portal.Url, "dave", "p&ss+1%");
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // German formatting uses a comma as its decimal separator, so the 7.25 assertion
            // checks that the balance is parsed the same under any current culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Globals.UserInternetSettings.GetUserSettingsFromServer();
            }
            finally
            {
                // Restored in finally so that a failing fetch cannot leave a changed culture for
                // later tests on this thread.
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Assert.True(Globals.GeneralSettings.isUserRegistered);
            Assert.Equal(7.25, Globals.UserInternetSettings.Balance);
            Assert.False(Globals.UserInternetSettings.MMboxAccountEnabled);
            Assert.Equal("OK", Globals.UserInternetSettings.Error);
        }
    }

    [Fact]
    public void AWrongPasswordLogsTheUserOut()
    {
        using (Portal portal = new Portal())
        {
            // TryLogin still succeeds here; the wrong password only shows once settings are
            // fetched, which is expected to clear registration and log a warning.
            SignIn(portal.Url, "bob", "wrong");
            Globals.UserInternetSettings.GetUserSettingsFromServer();
            Assert.False(Globals.GeneralSettings.isUserRegistered);
            Assert.Contains(Client.Log(), l => l.StartsWith("llWarning\tTMPlugin2007\tLogin to server failed"));
        }
    }

    [Fact]
    public void AnUnreachablePortalResetsTheValues()
    {
        using (Portal portal = new Portal())
        {
            SignIn(portal.Url, "bob", "secret");
            Globals.UserInternetSettings.GetUserSettingsFromServer();
        }
        // The portal's process is gone, and a fresh free port has no listener, so the fetch fails
        // and the values drop to -1, 5 and 0 with a minor error logged.
        SignIn("http://127.0.0.1:" + Portal.FreePort(), "bob", "secret");
        Globals.UserInternetSettings.GetUserSettingsFromServer();
        Assert.Equal(-1, Globals.UserInternetSettings.Balance);
        Assert.Equal(5, Globals.UserInternetSettings.SMSSplit);
        Assert.Equal(0, Globals.UserInternetSettings.Template);
        Assert.Contains(Client.Log(), l => l.StartsWith("llMinorError\tTMPlugin2007\t"));
    }

    [Fact]
    public void ForwardingAddressChangesTheAccount()
    {
        using (Portal portal = new Portal())
        {
            SignIn(portal.Url, "carol", "pw2");
            // Setting the property is expected to post to the portal at once, which Retrieve then
            // reads back with its own request.
            Globals.UserInternetSettings.FwMmsToAddress = "carol@mail.example";
            Assert.Contains("name=\"fwMmsToAddress\" value=\"carol@mail.example\"", portal.Retrieve("carol", "pw2"));
            Assert.Contains("name=\"sendMmsToMbx\" value=\"2\"", portal.Retrieve("carol", "pw2"));

            // An empty address is expected to turn forwarding off both at the portal and locally.
            Globals.UserInternetSettings.FwMmsToAddress = "";
            Assert.Contains("name=\"sendMmsToMbx\" value=\"0\"", portal.Retrieve("carol", "pw2"));
            Assert.Equal(0, Globals.UserInternetSettings.SendMmsToMbx);
        }
    }

    [Fact]
    public void WebActionNoDisplayPostsAndReports()
    {
        Client.Install();
        using (Portal portal = new Portal())
        {
            WebActionNoDisplay action = new WebActionNoDisplay();
            IWebTransactionFromDotNet completed = null;
            // Completed passes the action itself as its sender.
            action.Completed += sender => completed = sender;
            action.ContentType = "application/x-www-form-urlencoded";
            action.Navigate(portal.Url + "/jsp/getCreditOutlook2.jsp", "userid=bob&password=secret");
            Assert.Same(action, completed);
            Assert.Equal(HttpStatusCode.OK, action.Status);
            Assert.Contains("name=\"balance\" value=\"42.5\"", action.Response);

            WebActionNoDisplay untyped = new WebActionNoDisplay();
            Exception error = null;
            untyped.Error += (sender, ex) => error = ex;
            // Without a ContentType the portal answers 415; Navigate throws, and the Error event
            // also receives the exception.
            Assert.Throws<WebException>(() => untyped.Navigate(portal.Url + "/jsp/getCreditOutlook2.jsp", "userid=bob"));
            Assert.Contains("415", error.Message);
        }
    }

    [Fact]
    public void WebProgressDisplayShowsItsWindowWhilePosting()
    {
        Client.Install();
        using (Portal portal = new Portal())
        {
            WebProgressDisplay action = new WebProgressDisplay();
            string response = null;
            action.Completed += sender => response = sender.Response;
            action.ContentType = "application/x-www-form-urlencoded";
            action.Navigate(portal.Url + "/jsp/getCreditOutlook2.jsp", "userid=bob&password=secret");
            Assert.Contains("name=\"loginAccept\" value=\"true\"", response);
            // Once posting has finished, no progress window is left open.
            Assert.Empty(Application.OpenForms.OfType<WebProgressDisplay.WebProgressDisplayForm>());

            WebProgressDisplay failing = new WebProgressDisplay();
            int openWhileFailing = 0;
            // The count is taken inside the Error handler, so the window is expected to be open
            // while the error is reported.
            failing.Error += (sender, ex) => openWhileFailing = Application.OpenForms.OfType<WebProgressDisplay.WebProgressDisplayForm>().Count();
            Assert.Throws<WebException>(() => failing.Navigate(portal.Url + "/nowhere", "a=b"));
            Assert.Equal(1, openWhileFailing);
            // After the throw, the window has been closed as well.
            Assert.Empty(Application.OpenForms.OfType<WebProgressDisplay.WebProgressDisplayForm>());
        }
    }
}
