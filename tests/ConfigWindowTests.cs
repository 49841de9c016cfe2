using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarraVoServer;
using WELDAZO;
using WELDAZO.COMRepository;
using WELDAZO.WebAccess;
using Xunit;

public class ConfigWindowTests
{
    static WebDisplay Browser()
    {
        // The last display shown, held in a private static field.
        return (WebDisplay)typeof(ConfigWindow).GetField("browser", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    static List<WebDisplay> OpenDisplays()
    {
        return (List<WebDisplay>)typeof(ConfigWindow).GetField("WebDisplays", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
    }

    static void CloseAll()
    {
        // The array copy is needed because closing a form changes OpenForms while the loop runs.
        foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
        {
            form.Close();
        }
    }

    [Fact]
    public void ShowConfigWindowOpensThePageOfTheType()
    {
        Client.Install();
        // IsPlugin is static and keeps its value across calls until it is set again.
        ConfigWindow.IsPlugin = true;
        new ConfigWindowCom().ShowConfigWindow(ConfigWindowTypes.SMSMMSSettings, "bob", "pw");
        WebDisplay browser = Browser();
        Form form = browser.Browser.FindForm();

        Assert.True(form.Visible);
        Assert.Equal("SMS and MMS Settings", form.Text);
        // The width of 640 matches SMSMMSSettingsWidth in the shipped INI.
        Assert.Equal(new Size(640, 480), form.MaximumSize);
        Assert.True(browser.ShowButtons);
        Assert.Equal("http://127.0.0.1:18080/jsp/smsSettings.jsp", browser.Url);
        Assert.Equal("prodid=10&userid=bob&password=pw&isPlugin=True&isToolBar=True", browser.PostData);

        ConfigWindow.IsPlugin = false;
        new ConfigWindowCom().ShowConfigWindow(ConfigWindowTypes.Help, "carol", "p&w+2%");
        browser = Browser();
        Assert.Equal("Help", browser.Label);
        Assert.Equal(new Size(800, 600), browser.Browser.FindForm().MaximumSize);
        Assert.False(browser.ShowButtons);
        Assert.Equal("http://127.0.0.1:18080/help/index.html", browser.Url);
        // The password is URL-encoded: "p&w+2%" becomes p%26w%2B2%25.
        Assert.Equal("prodid=10&userid=carol&password=p%26w%2B2%25&isPlugin=False&isToolBar=True", browser.PostData);

        new ConfigWindowCom().ShowConfigWindow(ConfigWindowTypes.SMSMMSSettings, "carol", "p&w+2%");
        // The buttons follow IsPlugin, not the window type: the same page shows none once IsPlugin
        // is false.
        Assert.False(Browser().ShowButtons);
        CloseAll();
    }

    [Fact]
    public void ShowConfigWindowIfLoggedInSignsInFirst()
    {
        Client.Install();
        int open = OpenDisplays().Count;
        new ConfigWindowCom().ShowConfigWindowIfLoggedIn(ConfigWindowTypes.Inbox);
        // With no login answers, no display opens.
        Assert.Equal(open, OpenDisplays().Count);

        Server.Dialogs.LoginUserName = "dave";
        Server.Dialogs.LoginPassword = "pw3";
        new ConfigWindowCom().ShowConfigWindowIfLoggedIn(ConfigWindowTypes.Inbox);
        Assert.Equal(open + 1, OpenDisplays().Count);
        Assert.Equal("Inbox", Browser().Label);
        Assert.Equal("prodid=10&userid=dave&password=pw3&isPlugin=False&isToolBar=True", Browser().PostData);
        CloseAll();
    }

    [Fact]
    public void NavigateSignoffSendsEveryWindowToTheSignoffPage()
    {
        string dir = Client.Install();
        new ConfigWindowCom().ShowConfigWindow(ConfigWindowTypes.Help, "erin", "pw4");
        new ConfigWindowCom().ShowConfigWindow(ConfigWindowTypes.AccountUsage, "erin", "pw4");
        // Copied, because NavigateSignoff empties the list.
        List<WebDisplay> displays = OpenDisplays().ToList();

        new ConfigWindowCom().NavigateSignoff();
        Assert.Empty(OpenDisplays());
        // Every window is sent to Signoff.mht under the install folder, with empty post data.
        Assert.All(displays, d => Assert.Equal(dir + "\\OE\\res\\Signoff.mht", d.Url));
        Assert.All(displays, d => Assert.Equal("", d.PostData));
        CloseAll();
    }
}
