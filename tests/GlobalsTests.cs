using System.Linq;
using System.Windows.Forms;
using GarraVoServer;
using WELDAZO.Config;
using Xunit;

public class GlobalsTests
{
    [Fact]
    public void SettingsFollowTheIniFiles()
    {
        Client.Install();
        Assert.Equal("wms.sms-portal.example", Globals.GeneralSettings.GarraVoSMTPServer);
        Assert.Equal(MessageBoxOptions.DefaultDesktopOnly, Globals.GeneralSettings.MessageDirection);
        Assert.False(Globals.GeneralSettings.ButtonVisibility.PurchaseCreditVisible);
        Assert.True(Globals.GeneralSettings.ButtonVisibility.OpenSiteVisible);
        Assert.False(Globals.GeneralSettings.ButtonVisibility.FaxSettingsVisible);
        // The keys are sorted because the hash table's key order is not defined.
        Assert.Equal(Globals.WDevType.SMS | Globals.WDevType.MMS, Globals.AvailableDeviceTypes);
        Assert.Equal(new[] { "OneOffMMS", "OneOffSMS", "OneOffVoice" }, Globals.AvailableDeviceTypesHash.Keys.Cast<string>().OrderBy(k => k));
        Assert.Equal("//voice call", Globals.AvailableDeviceTypesHash["OneOffVoice"]);
        Assert.Equal("Multimedia Mailbox", Globals.getResource("MMBOXCaption", "x"));
        Assert.Equal("x", Globals.getResource("Missing", "x"));

        Client.Install("[GarraVo]\nBidiMode=bdRightToLeft\nOpenSite=1\nSupportedBusinessFax=1");
        // bdRightToLeft swaps DefaultDesktopOnly for RightAlign and RtlReading.
        Assert.Equal(MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading, Globals.GeneralSettings.MessageDirection);
        Assert.True(Globals.GeneralSettings.ButtonVisibility.PurchaseCreditVisible);
        // OpenSite=1 hides the open-site button, while SupportedBusinessFax=1 shows the fax one.
        Assert.False(Globals.GeneralSettings.ButtonVisibility.OpenSiteVisible);
        Assert.True(Globals.GeneralSettings.ButtonVisibility.FaxSettingsVisible);
    }

    [Fact]
    public void XmlIsForcedOnWhenSmtpIsOffToo()
    {
        Client.Install("[GarraVo]\nXMLOptimization=0");
        // XMLOptimization=0 alone disables XML.
        Assert.True(Globals.GeneralSettings.XMLDisabled);

        Client.Install("[GarraVo]\nXMLOptimization=0\nAllowSMTP=0");
        // With AllowSMTP off as well, XML is kept on and a warning is logged.
        Assert.False(Globals.GeneralSettings.XMLDisabled);
        Assert.Contains(Client.Log(), l => l.StartsWith("llWarning\tTMPlugin2007\tAllowSMTP and XMLOptimization are both set to false"));
    }

    [Fact]
    public void TryLoginShowsTheLoginUntilTheUserIsRegistered()
    {
        Client.Install();
        // Empty login answers leave TryLogin false and the user unregistered.
        Assert.False(Globals.TryLogin());
        Assert.False(Globals.GeneralSettings.isUserRegistered);

        Server.Dialogs.LoginUserName = "alice";
        Server.Dialogs.LoginPassword = "secret";
        Assert.True(Globals.TryLogin());
        Assert.Equal("alice", Globals.GeneralSettings.UserName);
        Assert.Equal("secret", Globals.GeneralSettings.Password);
        // The address is the user name at the SMTP server from the INI.
        Assert.Equal("alice@wms.sms-portal.example", Globals.GeneralSettings.UserGarraVoAddress);
        int logins = Client.Log().Count(l => l.Contains("ShowLogin"));

        Assert.True(Globals.TryLogin());
        // Once the user is registered, TryLogin succeeds without showing the login again.
        Assert.Equal(logins, Client.Log().Count(l => l.Contains("ShowLogin")));
    }

    [Fact]
    public void SmsLimitsAskTheRightDialog()
    {
        Client.Install();
        Server.Dialogs.CheckBoxAnswer = 1;
        Assert.True(Globals.SMSSettings.AskUserToPassTheRedLimit(1, 3));
        // The arguments are logged in reverse: (1, 3) logs one=3 two=1. A first argument of 1
        // picks wtSplitAboveSingle, and 4 picks wtSplitAboveRed.
        Assert.EndsWith("ShowCheckBoxDlg wtSplitAboveSingle rtl=False one=3 two=1 answer=1", Client.LastDialog());
        Server.Dialogs.CheckBoxAnswer = 2;
        Assert.False(Globals.SMSSettings.AskUserToPassTheRedLimit(4, 9));
        Assert.EndsWith("ShowCheckBoxDlg wtSplitAboveRed rtl=False one=9 two=4 answer=2", Client.LastDialog());
        Assert.False(Globals.SMSSettings.AskUserToPassTheYellowLimit(6));
        Assert.EndsWith("ShowCheckBoxDlg wtSplitAboveYellow rtl=False one=6 two=null answer=2", Client.LastDialog());
        Server.Dialogs.CheckBoxAnswer = 7;
        // The dialog's answer is returned unchanged.
        Assert.Equal(7, Globals.SMSSettings.AskUserToSendAlthoughItCost());
        Assert.EndsWith("ShowCheckBoxDlg wtCost rtl=False one=null two=null answer=7", Client.LastDialog());
        Assert.Equal(5u, Globals.SMSSettings.YellowLimit);
        Assert.Equal(1u, Globals.SMSSettings.EnableCostLimit);

        Client.Install("[GarraVo]\nSplitSMSCancelIfExceeded=1\nBidiMode=bdRightToLeft");
        Server.Dialogs.CheckBoxAnswer = 1;
        // With SplitSMSCancelIfExceeded=1 the Cancel dialog is used, and an answer of 1 still
        // gives false; rtl follows BidiMode.
        Assert.False(Globals.SMSSettings.AskUserToPassTheRedLimit(4, 9));
        Assert.EndsWith("ShowCheckBoxDlg wtSplitAboveRedCancel rtl=True one=9 two=4 answer=1", Client.LastDialog());
    }
}
