using System.Runtime.InteropServices;

namespace WELDAZO.COMRepository
{
    /// <summary>
    /// The account's web pages, one for each ConfigWindow element of the ConfigWindows resource.
    /// </summary>
    [ComVisible(true)]
    public enum ConfigWindowTypes
    {
        SMSMMSSettings,
        FaxSettings,
        VoiceGreeting,
        ForwardingRules,
        BlockingHours,
        UserProfile,
        AccountUsage,
        Inbox,
        SentMessagesStatus,
        PurchaseCredit,
        SetPhoneOriginator,
        OpenSite,
        Help,
        ForgotYourPassword,
        ProductDemo,
        Bulk_SMS,
        Bulk_MMS,
        MMBOX,
    }
}
