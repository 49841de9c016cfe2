/*
 * Builds one browser command per kind of settings window from an XML list embedded in the
 * assembly's resources, taking each URL, caption and size from the INI lookups in Cloud. It then
 * opens those pages in separate browser windows. The command list is cached, and ShowConfigWindow
 * rebuilds it only when it is empty or the username or password differs from the last build. Each
 * opened window is kept in WebDisplays so NavigateSignoff can later send them all to the sign-off
 * page. The window opened last, together with its type, is what the NavigateError handler reports
 * on.
 */
namespace WELDAZO
{
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Reflection;
    using System.Windows.Forms;
    using System.Resources;
    using System.Xml;
    using System.Text;
    using System.Drawing;

    using WELDAZO.COMRepository;
    using WELDAZO.Forms;
    using WELDAZO.Config;

    public static partial class ConfigWindow
    {
        /// <summary>
        /// Type of the window opened last; NavigationError uses it for the message box title.
        /// </summary>
        private static ConfigWindowTypes m_Type;

        // Private fields
        private static List<WELDAZO.WebAccess.WebDisplay> WebDisplays = new List<WELDAZO.WebAccess.WebDisplay>();
        /// <summary>
        /// Each ShowConfigWindow call replaces this with its new window, and NavigationError hides
        /// that window.
        /// </summary>
        private static WebAccess.WebDisplay browser = null;
        /// <summary>
        /// Both flags are copied into each BrowserCommand when the list is built, so a change takes
        /// effect only after the next rebuild.
        /// </summary>
        private static bool _IsToolBar = true;
        private static bool _isplugin = false;
        /// <summary>
        /// Credentials of the last build, compared by ShouldWeInitialize to decide whether to
        /// rebuild.
        /// </summary>
        internal static string LastUsedUsername;
        internal static string LastUsedPassword;

        // Reads the named entry from the embedded resource set
        private static string GetFileContentFromResources(string FileName)
        {
            // The stream is the compiled resource file WELDAZO.Resources.resources in the calling
            // assembly.
            Stream strm = Assembly.GetCallingAssembly().GetManifestResourceStream("WELDAZO.Resources.resources");

            ResourceSet resourceSet = new ResourceSet(strm);

            // The entry name is matched ignoring case, and the set is closed once the string has
            // been read.
            string returnValue = resourceSet.GetString(FileName, true);

            resourceSet.Close();

            return returnValue;
        }

        /// <summary>
        /// Handles the browser's NavigateError event and logs every error. Only status 404, or the
        /// other listed code when the failing URL is the page the last window opened, hides that
        /// window and shows a message; all other errors are only logged.
        /// </summary>
        private static void NavigationError(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel)
        {
            LoggerClass.LoggerObj.error(string.Format("Error in opening browser {0}", StatusCode.ToString()));
            // browser is the window that ShowConfigWindow opened last.
            if (StatusCode.Equals(404) == true || (StatusCode.Equals(-2146697211) == true && browser.Url.Equals(URL.ToString())))
            {
                string errorMessage;
                // Both branches fall back to the same built-in text when the INI has no entry;
                // only the INI key differs.
                if (WELDAZO.Config.Globals.GeneralSettings.ActiveDirectoryLogin == true)
                {
                    errorMessage = WELDAZO.Config.Cloud.get_IniString(WELDAZO.Config.Cloud.SECT_RESOURCES, "BrowserContainerInvalidPageNoRelogin", "We apologize, but the page cannot be displayed at the moment due to internet connection problems.\nWe suggest you try to log-in, and then try opening the page again.\nIf the problem persists, please contact: %s.");
                }
                else
                {
                    errorMessage = WELDAZO.Config.Cloud.get_IniString(WELDAZO.Config.Cloud.SECT_RESOURCES, "BrowserContainerInvalidPage", "We apologize, but the page cannot be displayed at the moment due to internet connection problems.\nWe suggest you try to log-in, and then try opening the page again.\nIf the problem persists, please contact: %s.");
                }
                // Every "%s" in the text is replaced with the support address read from the
                // GarraVo section.
                errorMessage = errorMessage.Replace("%s", WELDAZO.Config.Cloud.get_IniString(WELDAZO.Config.Cloud.SECT_GARRAVO, "ErrorReport", "support@helpdesk.example"));
                browser.Hide();
                // With ActiveDirectoryLogin set, the message only informs. Otherwise a Yes answer
                // opens the shared login dialog.
                if (WELDAZO.Config.Globals.GeneralSettings.ActiveDirectoryLogin == true)
                {
                    // The title is the caption stored for the type opened last.
                    MessageBox.Show(errorMessage, _postList[m_Type].Id, MessageBoxButtons.OK);
                }
                else if (MessageBox.Show(errorMessage, _postList[m_Type].Id, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    WELDAZO.Config.Globals.GarravoSharedDialogsObject.ShowLogin(null);
                }
            }
        }
        /// <summary>
        /// Sends every tracked window to Signoff.mht under the install directory, pausing 300 ms
        /// after each navigation and skipping any window that throws. The list is then emptied, so
        /// a later call reaches only windows opened after this one.
        /// </summary>
        public static void NavigateSignoff()
        {
            String url = Cloud.TMInstallDir + "\\OE\\res\\Signoff.mht";
            foreach (WebAccess.WebDisplay MyDisplay in WebDisplays)
            {
                try
                {
                    MyDisplay.Navigate(url, "");
                    System.Threading.Thread.Sleep(300);
                }
                catch
                {
                }
            }
            WebDisplays.Clear();
        }

        public static bool IsToolBar
        {
            set { _IsToolBar = value; }
            get { return _IsToolBar; }
        }
        
        public static bool IsPlugin
        {
            set
            {
                _isplugin = value;
            }
            get
            {
                return _isplugin;
            }
        }

        private static SortedList<ConfigWindowTypes, BrowserCommand> _postList = new SortedList<ConfigWindowTypes, BrowserCommand>();

        /// <summary>
        /// True when there is no cached list or either credential differs from the last build. The
        /// first call, or a call after switching accounts, rebuilds; a repeat call with the same
        /// credentials reuses the list.
        /// </summary>
        private static bool ShouldWeInitialize(string username, string password)
        {
            if (_postList.Count == 0)
            {
                return true;
            }
            if (LastUsedPassword != password || LastUsedUsername != username)
            {
                return true;
            }

           return false;
        }



        /// <summary>
        /// Clears the list and stores the credentials before parsing, and invalid XML propagates to
        /// the caller. Only child elements named ConfigWindow count. Any missing Id, IniUrlKey,
        /// url, post or IniCaption attribute throws out of the loop, as do an unknown Id and an Id
        /// that appears twice.
        /// </summary>
        private static void Initialize(string username, string password)
        {
            _postList.Clear();
            LastUsedUsername = username;
            LastUsedPassword = password;
            XmlDocument xmlDoc = new XmlDocument();
            try
            {
                xmlDoc.LoadXml(GetFileContentFromResources("ConfigWindows"));
            }
            catch (Exception)
            {
                throw;
            }

            foreach (XmlNode xmlNode in xmlDoc.DocumentElement)
            {
                if (xmlNode.NodeType != XmlNodeType.Comment)
                {
                    if (xmlNode.Name == "ConfigWindow")
                    {
                        string id = xmlNode.Attributes["Id"].Value;
                        ConfigWindowTypes windowType = ConvertStringToWindowType(id);
                        string IniUrlKey = xmlNode.Attributes["IniUrlKey"].Value;
                        string url = Cloud.get_IniString(Cloud.SECT_URLS, IniUrlKey);
                        string urlAftermath = xmlNode.Attributes["url"].Value;
                        StringBuilder urlAftermathSB = new StringBuilder(urlAftermath);
                        // Every "%url%" in the url attribute becomes the INI value, so
                        // "%url%/inbox" with the INI value "base" gives "base/inbox".
                        urlAftermathSB.Replace("%url%", url);
                        urlAftermath = urlAftermathSB.ToString();
                        Boolean ShowButtons = false;
                        string postdata = xmlNode.Attributes["post"].Value;

                        // Width and height come from INI keys built from the Id, so Id Inbox reads
                        // InboxWidth and InboxHeight. Missing keys give 0, and a value that is not
                        // a number stops the reads and keeps whatever was set so far.
                        Size windowSize = new Size();
                        try
                        {
                            string keyHeight = id + "Height";
                            string keyWidth = id + "Width";
                            windowSize.Width = Cloud.get_IniInt(Cloud.SECT_GARRAVO, keyWidth);
                            windowSize.Height = Cloud.get_IniInt(Cloud.SECT_GARRAVO, keyHeight);
                        }
                        catch
                        { }
                        // A missing or unparsable ShowButtons attribute leaves false. Buttons show
                        // only when the attribute is true and IsPlugin is set.
                        try
                        {
                            ShowButtons = bool.Parse(xmlNode.Attributes["ShowButtons"].Value) && IsPlugin;
                        }
                        catch { }

                        string iniCaption = xmlNode.Attributes["IniCaption"].Value;
                        string caption = Cloud.get_IniString(Cloud.SECT_RESOURCES, iniCaption);
                        BrowserCommand current = new BrowserCommand(caption, urlAftermath, postdata,IsToolBar,IsPlugin,ShowButtons);
                        // Size.IsEmpty holds only when both sides are 0. With both keys missing,
                        // the command's WindowSize is left as is; one set side is enough to apply
                        // the size.
                        if (!windowSize.IsEmpty)
                        {
                            current.WindowSize = windowSize;
                        }
                        _postList.Add(windowType, current);
                    }
                }
            }
        }

        /// <summary>
        /// Matching is exact and case-sensitive. An Id not listed here throws, which ends the
        /// rebuild.
        /// </summary>
        private static ConfigWindowTypes ConvertStringToWindowType(string id)
        {
            switch (id)
            {
                case "SMSMMSSettings":
                    return ConfigWindowTypes.SMSMMSSettings;
                case "FaxSettings":
                    return ConfigWindowTypes.FaxSettings;
                case "VoiceGreeting":
                    return ConfigWindowTypes.VoiceGreeting;
                case "ForwardingRules":
                    return ConfigWindowTypes.ForwardingRules;
                case "BlockingHours":
                    return ConfigWindowTypes.BlockingHours;
                case "UserProfile":
                    return ConfigWindowTypes.UserProfile;
                case "AccountUsage":
                    return ConfigWindowTypes.AccountUsage;
                case "Inbox":
                    return ConfigWindowTypes.Inbox;
                case "SentMessagesStatus":
                    return ConfigWindowTypes.SentMessagesStatus;
                case "PurchaseCredit":
                    return ConfigWindowTypes.PurchaseCredit;
                case "SetPhoneOriginator":
                    return ConfigWindowTypes.SetPhoneOriginator;
                case "OpenSite":
                    return ConfigWindowTypes.OpenSite;
                case "Help":
                    return ConfigWindowTypes.Help;
                case "ForgotYourPassword":
                    return ConfigWindowTypes.ForgotYourPassword;
                case "ProductDemo":
                    return ConfigWindowTypes.ProductDemo;
                case "Bulk_SMS":
                    return ConfigWindowTypes.Bulk_SMS;
                case "Bulk_MMS":
                    return ConfigWindowTypes.Bulk_MMS;
                case "MMBOX":
                    return ConfigWindowTypes.MMBOX;


                default:
                    throw new Exception("strange window type : " + id);
            }
        }

        /// <summary>
        /// Each call opens a new window, even for a type that is already open. The type must appear
        /// in the XML list, or the lookup throws KeyNotFoundException. The new window becomes
        /// browser and m_Type for NavigationError and is added to WebDisplays for NavigateSignoff.
        /// </summary>
        public static void ShowConfigWindow(ConfigWindowTypes type, string username, string password)
        {
            if (ShouldWeInitialize(username, password))
            {
                Initialize(username, password);
            }
            m_Type = type;
            BrowserCommand command = _postList[type];
            browser = new WebAccess.WebDisplay();
            browser.Label = command.Id;
            // A size from the INI replaces the fixed size the window takes from application
            // settings.
            if (!command.WindowSize.IsEmpty)
            {
                browser.GuiSize = command.WindowSize;
            }
            browser.ShowButtons = command._ShowButtons;
            // The post attribute from the XML is sent as the body of the first request.
            browser.Navigate(command.Url, command.PostParams);
            WebDisplays.Add(browser);
            try
            {
                ((SHDocVw.DWebBrowserEvents2_Event)browser.Browser.ActiveXInstance).NavigateError += new SHDocVw.DWebBrowserEvents2_NavigateErrorEventHandler(NavigationError);
            }
            catch (NotSupportedException)
            {
                // A browser without IE's ActiveX object (Mono's) has no NavigateError event; the
                // window stays open without the handler.
            }
        }

        /// <summary>
        /// Opens the window only when TryLogin succeeds, then passes the credentials from the
        /// general settings, so a changed login also rebuilds the command list.
        /// </summary>
        public static void ShowConfigWindowIfLoggedIn(ConfigWindowTypes type)
        {
            if (WELDAZO.Config.Globals.TryLogin())
            {
                ShowConfigWindow(type, Globals.GeneralSettings.UserName, Globals.GeneralSettings.Password);
            }
        }
    }
}
