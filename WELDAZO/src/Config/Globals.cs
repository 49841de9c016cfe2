/*
 * Holds the add-in's global configuration as nested static classes whose properties mostly re-read
 * a setting through Cloud's INI or registry helpers on each access, with the last argument as the
 * fallback value. UserInternetSettings is the exception: it caches per-user values from the web
 * site. GetUserSettingsFromServer and SetUserSettingsFromServer post a form-encoded request with
 * the stored credentials, and transaction_Completed parses hidden input fields from the response
 * into static fields that its properties return. Several of those getters start a new fetch before
 * reading the cache. The outer class also works out the available device types, lazily creates the
 * shared Utils and Dialogs objects, and wraps the login, offline and send-limit checks.
 */
using System;
using System.IO;

using System.Text.RegularExpressions;
using System.Runtime.InteropServices; // For DLL Import
using System.Collections; // For Hashtable
using System.Windows.Forms;
using System.Text;
using System.Globalization;
using System.Xml; // for the SettingFileReader

using GarraVo;
using WELDAZO.WebAccess;

namespace WELDAZO.Config
{
/// <summary>
/// Summary description for Globals.
/// </summary>
public static class Globals
{
	#region UserInternetSettings

    /// <summary>
    /// Caches per-user values that the web site returns. Each field starts at a sentinel value (-1,
    /// 0, empty or false), which stays until the Completed or Error handler overwrites it, and the
    /// properties map those sentinels to usable results.
    /// </summary>
    public static class UserInternetSettings
    {
		#region Members
        /// <summary>
        /// _SMSSplit, _Template, _Balance and _ruleCount start at -1, meaning no response yet;
        /// Template and ruleCount report -1 as 0, and AccountBalance reports it as offline.
        /// </summary>
        static short    _SMSSplit = -1;
		static short	_Template = -1;
		static double	_Balance = -1;
		static short	_ruleCount = -1;
		/// <summary>
		/// Serializes the building and starting of requests in GetUserSettingsFromServer and
		/// SetUserSettingsFromServer; the response handlers write the fields without taking this
		/// lock.
		/// </summary>
		static object	mutex = new object();
		/// <summary>
		/// Pulls the name and value out of one hidden input per response line. For &lt;input
		/// type="hidden" name="balance" value="12.5"&gt; group 1 is balance and group 2 is 12.5;
		/// both groups are greedy, so group 2 runs to the last double quote on the line.
		/// </summary>
		static Regex	parser = new Regex("<input[ ]+type=\"hidden\"[ ]+name=\"(.*)\"[ ]+value=\"(.*)\"");
		static String	_FwMmsToAddress="";
		static short	_SendMmsToMbx = 0;
        static private bool _MMboxAccountEnabled = false;
		static string	_error="";
		static string    _errorDescription = "";
		#endregion

		#region Methods

        /// <summary>
        /// Read on every access, with 3 when SplitSMSDefault is absent; transaction_Error and an
        /// empty splitSmsUser field both fall back to it.
        /// </summary>
        public static short SplitSMSDefault
        {
            get { return (short)Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SplitSMSDefault", 3); }
        }

        
        /// <summary>
        /// Sends a change to the server. The body is the same base as in GetUserSettingsFromServer,
        /// with the caller's already-encoded param appended after an '&amp;'. The response passes
        /// through the same Completed and Error handlers, so any fields it carries are parsed into
        /// the cache too. Unlike the getter, this method does not catch exceptions, so they reach
        /// the caller.
        /// </summary>
        public static void SetUserSettingsFromServer(string param)
		{
            lock (mutex)
            {
                IWebTransactionFromDotNet transaction = new WebActionNoDisplay();
                // The handlers are attached before Navigate, so the response is handled even if
                // Navigate raises Completed before it returns.
                transaction.Completed += new IWebTransactionCompletedEvent(transaction_Completed);
                transaction.Error += new IWebTransactionErrorEvent(transaction_Error);

                // The body is sent as form-urlencoded pairs, which is why the user name, the
                // password and changed values are escaped with Uri.EscapeDataString.
                transaction.ContentType = "application/x-www-form-urlencoded";

                StringBuilder url = new StringBuilder(Globals.GeneralSettings.URLWebSiteLoginAddress + Globals.GeneralSettings.AccountBalanceURL);

                // A null user name or password is sent as an empty value, because
                // Uri.EscapeDataString throws on null.
                StringBuilder param1 = new StringBuilder("prodid=" + Globals.GeneralSettings.ProdID
                + "&userid=" + Uri.EscapeDataString(Globals.GeneralSettings.UserName ?? "")
                + "&password=" + Uri.EscapeDataString(Globals.GeneralSettings.Password ?? "")
                + "&isPlugin=true&isIncludeFrame=false"
                + '&' + REFRESH_PUBLIC_INFO_ONLY_URL_PARAM);

                param1.Append('&');
                param1.Append(param);
                transaction.Navigate(url.ToString(), param1.ToString()); 
            }
		}

        /// <summary>
        /// Starts a fetch of all user settings. The cached fields change only when
        /// transaction_Completed or transaction_Error runs, not in this method. Any exception while
        /// building or starting the request is logged and swallowed, so the property getters that
        /// call this get no exception from this step.
        /// </summary>
        public static void GetUserSettingsFromServer()
        {
            lock (mutex)
            {
                try
                {
                    // With SupportedMMBOX at 1 the body ends in command=Retrieve; otherwise
                    // modifysms stays empty and the body ends in a bare '&'.
                    string modifysms = "";
                    if (Globals.GeneralSettings.SupportedMMBOX == 1)
                    {
                        modifysms = "command=Retrieve";
                    }

                    IWebTransactionFromDotNet transaction = new WebActionNoDisplay();
                    transaction.Completed += new IWebTransactionCompletedEvent(transaction_Completed);
                    transaction.Error += new IWebTransactionErrorEvent(transaction_Error);

                    transaction.ContentType = "application/x-www-form-urlencoded";

                    StringBuilder url = new StringBuilder(Globals.GeneralSettings.URLWebSiteLoginAddress + Globals.GeneralSettings.AccountBalanceURL);

                    StringBuilder param = new StringBuilder("prodid=" + Globals.GeneralSettings.ProdID
                    + "&userid=" + Uri.EscapeDataString(Globals.GeneralSettings.UserName ?? "")
                    + "&password=" + Uri.EscapeDataString(Globals.GeneralSettings.Password ?? "")
                    + "&isPlugin=true&isIncludeFrame=false"
                    + '&' + REFRESH_PUBLIC_INFO_ONLY_URL_PARAM
                    + '&' + modifysms
                    );
                    transaction.Navigate(url.ToString(), param.ToString()); 
                }
                catch (Exception error)
                {
                    LoggerClass.LoggerObj.error(error);
                }
            }
        }

		/// <summary>
		/// On a failed request the numeric fields fall back to defaults: template size and rule
		/// count become 0, the balance becomes -1 so AccountBalance shows offline, and the split
		/// count becomes SplitSMSDefault. The MMS forwarding fields, the mailbox flag and the error
		/// strings keep their last values.
		/// </summary>
		static void transaction_Error(IWebTransactionFromDotNet sender, Exception ex)
		{
			LoggerClass.LoggerObj.debug("Error getting UserInternetSettings from server,"+ ex.Message );
            _Template = 0;
            _ruleCount = 0;
            _Balance = -1;
            _SMSSplit = Globals.UserInternetSettings.SplitSMSDefault;
		}

        /// <summary>
        /// Stores each recognised field by name. Unknown names and lines that don't match are
        /// ignored, and fields missing from this response keep their earlier values.
        /// </summary>
        static private void transaction_Completed(IWebTransactionFromDotNet sender)
        {
            // Splitting on '\n' leaves any '\r' at the end of a line; the pattern is not anchored
            // at the end, so such lines still match.
            string[] TOKENS = sender.Response.Split('\n');

            foreach (string str in TOKENS)
            {
                if (parser.IsMatch(str))
                {
                    string value = parser.Match(str).Groups[2].Value;

                    switch(parser.Match(str).Groups[1].Value)
                    {
                        case "loginAccept":
                            // CompareTo returns 0 only for exactly "false", so any other value,
                            // including "False" or an empty value, counts as accepted.
                            if(0 == value.CompareTo("false"))
                            {
                                /* we did'nt log on successfuly, display a notification to the user
                                 * to prevent wrong password attempts from locking the user.
                                 */
                                LoggerClass.LoggerObj.warn("Login to server failed while try to fetch user settings, probably due to wrong username/password. Logging user out, to prevent user account from being locked");
                                Globals.GarravoSharedUtilsObject.LogOut();
                                // Returning here stops the parse, so fields on later lines of this
                                // response are not stored.
                                return ;
                            }
                            break;
                        case "balance":
                            // An empty balance maps to -1, which AccountBalance shows as offline.
                            // A value that is not a number throws from this handler. The server
                            // writes a dot, whatever the machine's locale.
                            _Balance = String.IsNullOrEmpty(value)?-1:double.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case "smsTemplateSize":
                            // An empty value gives 0; a value that is not a number, or is above
                            // 32767, makes short.Parse throw from this handler.
                            _Template = String.IsNullOrEmpty(value) ? (short)0 : short.Parse(value);
                            break;
                        case "splitSmsUser":
                            // An empty field takes the configured default rather than 0, so an
                            // empty splitSmsUser never leaves SMSSplit at -1.
                            _SMSSplit = String.IsNullOrEmpty(value) ? SplitSMSDefault : short.Parse(value);
                            break;
                        case "totalNumberOfEnabledRules":
                            _ruleCount = String.IsNullOrEmpty(value) ? (short)0 : short.Parse(value);
                            break;
                        case "fwMmsToAddress":
                            _FwMmsToAddress = String.IsNullOrEmpty(value) ? "" : value;
                            break;
                        case "sendMmsToMbx":
                            _SendMmsToMbx = String.IsNullOrEmpty(value) ? (short)0 : short.Parse(value);
                            break;
                        case "multiMediaMailEnabled":
                            // An empty value means disabled; a non-boolean value makes
                            // bool.Parse throw.
                            _MMboxAccountEnabled = String.IsNullOrEmpty(value) ? false : bool.Parse(value);
                            break;
                        // responseStatus and errorDescription are copied as text into Error and
                        // ErrorDescription; this handler takes no other action on them.
                        case "responseStatus":
                            _error = value;
                            break;
                        case "errorDescription":
                            _errorDescription = value;
                            break;
                        default:break;
                    }
                }
            }
        }

        /// <summary>
        /// The getter starts a fetch only while the cache is empty, then reads the cache, so it can
        /// still return "" if no response has been handled yet. The setter starts a Modify request
        /// and then writes the cache. That local value therefore replaces whatever a handler has
        /// already stored for fwMmsToAddress.
        /// </summary>
        public static String FwMmsToAddress
        {
            get 
            {
                if(_FwMmsToAddress.Length == 0)
                    GetUserSettingsFromServer();
                return (_FwMmsToAddress.Length>0)?(_FwMmsToAddress):"";
            }
            set 
            {
                // Clearing the address sends only the modify command and clears the cached
                // _FwMmsToAddress.
                if(value.Equals(""))
                {
                    // Mode 0 goes with no address, and the other branch sends mode 2 together with
                    // the address; both numbers are passed to the server as written.
                    SetUserSettingsFromServer("command=Modify&sendMmsToMbx=0");
                    _FwMmsToAddress = "";
                }
                else
                {
                    // The address is URL-encoded, so '&' or '=' in it stays part of the value.
                    SetUserSettingsFromServer("command=Modify&sendMmsToMbx=2&fwMmsToAddress=" + Uri.EscapeDataString(value));
                    _FwMmsToAddress = value;
                }
            }
        }

        /// <summary>
        /// Widens the cached short; it stays -1 until a response or an error has set it.
        /// </summary>
        public static int SMSSplit
        {
            get { return Convert.ToInt32(_SMSSplit); }
        }

		/// <summary>
		/// transaction_Completed also writes this from the responseStatus field; the setter lets
		/// callers set or clear it between requests.
		/// </summary>
		public static string Error 
		{
			set{_error = value;}
			get{return _error;}
		}

        public static string ErrorDescription
        {
            set { _errorDescription = value; }
            get { return _errorDescription; }
        }

        /// <summary>
        /// Starts a fetch on every read, then returns the cached value, with zero or below mapped
        /// to 0. The result reflects this fetch only if its handler has run before the return.
        /// </summary>
        public static ushort SendMmsToMbx
        {
            get
            {
                GetUserSettingsFromServer();
                return (_SendMmsToMbx > 0) ? Convert.ToUInt16(_SendMmsToMbx) : (Convert.ToUInt16(0));
            }
        }

        /// <summary>
        /// Also starts a fetch on every read. ButtonVisibility.MMBOXVisible and CopyToEmailVisible
        /// read this property, so evaluating them sends requests when SupportedMMBOX is 1.
        /// </summary>
        public static bool MMboxAccountEnabled
        {
            get 
            {
                GetUserSettingsFromServer();
                return _MMboxAccountEnabled;
            }
        }
        
        /// <summary>
        /// Returns the cached template size without contacting the server, whereas SyncTemplate
        /// first starts a fetch. In both, a value of 0 or below, including the initial -1, gives 0.
        /// </summary>
        public static ushort Template
        {
            get
            {
                return (_Template > 0) ? Convert.ToUInt16(_Template) : Convert.ToUInt16(0);
            }
        }

        public static ushort SyncTemplate
        {
            get
            {
                GetUserSettingsFromServer();
                return (_Template > 0) ? Convert.ToUInt16(_Template) : Convert.ToUInt16(0);
            }
        }
            
        /// <summary>
        /// Same pattern as SyncTemplate: a fetch first, then 0 or below mapped to 0.
        /// GeneralSettings.RulesCount is a separate value read from the registry.
        /// </summary>
        public static ushort ruleCount
        {
            get
            {
                GetUserSettingsFromServer();
                return (_ruleCount > 0) ? Convert.ToUInt16(_ruleCount) : Convert.ToUInt16(0);
            }
        }

        /// <summary>
        /// The raw cached balance. It is -1 before any response, after an error, or after an empty
        /// balance field.
        /// </summary>
        public static double Balance
        {
            get
            {
                return _Balance;
            }
        }

		#endregion
    }
	#endregion

	#region GeneralSettings
    /// <summary>
    /// Most properties re-read their setting through Cloud on every access, so a changed INI or
    /// registry value shows on the next read.
    /// </summary>
    public static class GeneralSettings
	{
		static private MessageBoxOptions _messageDirection = MessageBoxOptions.DefaultDesktopOnly;
        public static string TelesentFolderURL
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "TelesentFolderURL", "tmoutlook:telesent");
			}
		}
        public static string TelesentFolderName
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_RESOURCES, "TeleSentFolderName2007", "Sent WELDAZO");
            }
        }
        /// <summary>
        /// The field starts as DefaultDesktopOnly. Any BidiMode other than bdLeftToRight stores
        /// RightAlign | RtlReading in the field, and the field keeps these flags for later reads,
        /// whatever BidiMode says then.
        /// </summary>
        public static MessageBoxOptions MessageDirection
        {
            get
            {
                if(!BidiMode.Equals("bdLeftToRight"))
                    _messageDirection = MessageBoxOptions.RightAlign | MessageBoxOptions.RtlReading;
                return _messageDirection;
            }
        }

        public static string URLHelp
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_URLS, "WebSiteHelpAddress", "");
            }
        }
        public static string URLDemo
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_URLS, "WebSiteProductDemoAddress", "");
            }
        }
        public static string URLRestorePassword
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_URLS, "PasswordRestoreUrl", "");
            }
        }

		public static string URLWebSiteAddress
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "WebSiteAddress", "http://www.sms-portal.example/");
			}
        }

		public static string URLSetOriginator
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "SetOriginatorUrl", "http://www.sms-portal.example/");
			}
        }

        public static string URLBalance
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "AccountBalanceURL", "/jsp/getCreditOutlook2.jsp?");
			}
        }

		public static string URLWebSiteLoginAddress
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "WebSiteLoginAddress", "https://secure.sms-portal.example/");
			}
		}
        
        public static string URLBulkSMS
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "BulkSMSURL", "/jsp/ComposeMessage.jsp?index=0&");
			}
		}

        public static string URLBulkMMS
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_URLS, "BulkMMSURL", "/jsp/ComposeMessage.jsp?index=1&");
			}
		}


		public static int MaxAsciiPerSMS
		{
			get
			{
				return Cloud.get_IniInt(Cloud.SECT_GARRAVO, "MaxAsciiSMS", 160);
			}
		}

		public static int MaxUTFPerSMS
		{
			get
			{
				return Cloud.get_IniInt(Cloud.SECT_GARRAVO, "MaxUnicodeSMS", 70);
			}
		}


		/// <summary>
		/// Stored under _TMRegCur as 1 or 0. The default 1 makes a missing value read as true, and
		/// any non-zero value reads as true.
		/// </summary>
		public static bool NeedRegister
		{
			get
			{
				return 0 == Cloud.get_RegInt("NeedRegister", 1, Cloud._TMRegCur) ? false : true;
        }
			set
			{
                Cloud.set_RegInt("NeedRegister", value?1:0, Cloud._TMRegCur);
			}
		}

		public static bool ActiveDirectoryLogin
		{
			get
			{
				return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "ActiveDirectoryLogin", false);
			}
		}

		public static bool ShowFirstSignUp
		{
			get
			{
				return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "ShowSignUp", false);
			}
		}

		public static int WebSessionInterval
		{
			get
			{
				return Cloud.get_IniInt(Cloud.SECT_GARRAVO, "WebSessionInterval", 30);
			}
		}

		/// <summary>
		/// Stored as an integer; Convert.ToBoolean makes any non-zero value true, and the default 0
		/// gives false.
		/// </summary>
		public static bool SendEmailInXMLMessage
		{
			get
			{
				return Convert.ToBoolean(Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SendEmailInXMLMessage", 0));
			}
		}

        private static bool _FAXVisible = false;
		public static bool FAXVisible
		{
			get{return _FAXVisible;}
		}

        private static bool _VoiceVisible = false;
		public static bool VoiceVisible
		{
			get{return _VoiceVisible;}
		}
        
        private static bool _EMAILVisible = false;
		public static bool EMAILVisible
		{
			get{return _EMAILVisible;}
		}

        private static bool _TestVisible = false;
		public static bool TestVisible
		{
			get{return _TestVisible;}
		}

		public static string Distribution
		{
			get
			{
				return Cloud.get_IniString(Cloud.SECT_GARRAVO, "Distribution", "WELDAZO");
			}
		}

		/// <summary>
		/// Comes from the shared Utils object. Any exception is logged and turned into "", which
		/// the request builders send as an empty user id.
		/// </summary>
		public static string UserName
		{
			get
			{
                try
                {
                    return Globals.GarravoSharedUtilsObject.UserName;
                }
                catch(Exception e)
                {
                    LoggerClass.LoggerObj.error(e);
                }
                return "";         
            }
		}

		/// <summary>
		/// Same pattern as UserName. An empty result makes isUserRegistered false, which makes
		/// TryLogin show the login dialog.
		/// </summary>
		public static string Password
		{
			get
			{
                try
                {
                    return Globals.GarravoSharedUtilsObject.Password;
                }
                catch(Exception e)
                {
                    LoggerClass.LoggerObj.error(e);
                }
				return "";         
            }
        }

        static string m_CurrAccountMailAddress = null;
        public static string CurrAccountMailAddress
        {
            get
            {
                return m_CurrAccountMailAddress;
            }
            set
            {
                m_CurrAccountMailAddress = value;
            }
        }
	
		public static string Version
		{
			get
			{
				// The registry value is read on every call. "8.5.0" is used only when
				// ProductVersion or its key is absent.
				return (Cloud._TMRegInst?.GetValue("ProductVersion") ?? "8.5.0").ToString();
			}
		}

        public static string ProdID
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_GARRAVO, "Prodid", "10");
            }
        }

        public static string URLSentItems
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_GARRAVO, "SentItemsURL", "/jsp/folder.jsp?folderid=3&isPlugin=true&isIncludeFrame=false");
            }
        }


		/// <summary>
		/// Read through get_TmOutlookIniString rather than get_IniString. Every '@' is removed, so
		/// UserGarraVoAddress can place its own single '@' between the user name and the host.
		/// </summary>
		public static string GarraVoSMTPServer
		{
            get
            {
                return Cloud.get_TmOutlookIniString(Cloud.SECT_GARRAVO, "GarravoDNS", "wms.sms-portal.example").Replace("@","");
            }
		}

		/// <summary>
		/// The RememberLogin registry value, stored as 1 or 0 and read with default 0, so a missing
		/// value means false; unlike NeedRegister, no key argument is passed.
		/// </summary>
		public static bool RememberMe
		{
			set{Cloud.set_RegInt("RememberLogin", value ? 1 : 0);}
            get { return 0 == Cloud.get_RegInt("RememberLogin", 0) ? false : true; }
        }


		public static string DateFormat
		{
			get{ return Cloud.get_IniString(Cloud.SECT_GARRAVO, "DateFormat", "MMM HH:mm");}
		}
        
        public static int SupportedMMBOX
        {
            get
            {
                return Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SupportedMMBOX", 0);
            }
        }

		public static bool SMTPDisabled
		{
			get
			{
				return !Cloud.get_IniBool(Cloud.SECT_GARRAVO, "AllowSMTP", true);
			}
		}

		/// <summary>
		/// Reports XML disabled only when XMLOptimization is false and AllowSMTP is true. If both
		/// are false, it logs a warning and returns false, so SMTPDisabled and XMLDisabled are
		/// never both true.
		/// </summary>
		public static bool XMLDisabled
		{
			get
			{
                bool ret = (!Cloud.get_IniBool(Cloud.SECT_GARRAVO, "XMLOptimization", true));

                if (ret && SMTPDisabled == true)
                {
                    LoggerClass.LoggerObj.warn("AllowSMTP and XMLOptimization are both set to false, enabling XMLOptimization to avoid conflict");
                    ret = false;
                }
                return ret;
			}
        }
        public static int RulesCount
        {
            get
            {
                return Cloud.get_RegInt("rulesCount");
            }
        }

		/// <summary>
		/// Only the password is checked; an empty user name with a stored password still counts as
		/// registered.
		/// </summary>
		public static bool isUserRegistered
		{
            get
            {
                if (String.IsNullOrEmpty(Password))
                    return false; //if password is empty return false
                return true;
            }
        }

        /// <summary>
        /// The getter reloads the label from resources on every call, which overwrites whatever the
        /// setter stored. It appends the Offline text when the balance is -1, and the balance
        /// otherwise. Example: a balance of 12.5 with the default texts gives "Account Balance:
        /// 12.5". String concatenation formats the number with the current culture, so some locales
        /// show a comma.
        /// </summary>
        public static string AccountBalance
        {
            get
            {
                _AccountBalance = Cloud.get_IniString(Cloud.SECT_RESOURCES, "AccountBalance", "Account Balance");
                
                return (UserInternetSettings.Balance == -1.0) ? 
                _AccountBalance + ": " + Cloud.get_IniString(Cloud.SECT_RESOURCES, "Offline", "Offline") : 
                _AccountBalance + ": " + Globals.UserInternetSettings.Balance;                
            }
            set
            {
                _AccountBalance = value;
            }
        }

        private static string _AccountBalance = "";
        
        /// <summary>
        /// Built on every read as UserName, '@', GarraVoSMTPServer; with an empty user name the
        /// result begins with '@'.
        /// </summary>
        public static string UserGarraVoAddress
        {
            get
            {
                return UserName + "@" + GarraVoSMTPServer;
            }
        }

        /// <summary>
        /// Reads the same AccountBalanceURL key, with the same default, as URLBalance; both server
        /// requests in UserInternetSettings use this property.
        /// </summary>
        public static String AccountBalanceURL
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_URLS, "AccountBalanceURL", "/jsp/getCreditOutlook2.jsp?");
            }
		}

        public static String XmlMessagePostUrl
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_URLS, "XmlMessagePostUrl", "https://secure.sms-portal.example/partners/xmlMessage.jsp");
            }
        }
        
        /// <summary>
        /// MessageDirection compares this value with bdLeftToRight, while AskUserToPassALimit
        /// compares it with bdRightToLeft. A value that is neither is right-to-left for message
        /// boxes but left-to-right for the split dialogs.
        /// </summary>
        public static String BidiMode
        {
            get
            {
                return Cloud.get_IniString(Cloud.SECT_GARRAVO, "BidiMode", "bdLeftToRight");
            }
        }

        /// <summary>
        /// Button visibility
        /// </summary>
        public static class ButtonVisibility
        {
            public static bool TelesentFolderVisible
            {
                get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CreateTeleSentFolder", false); }
            }
            
            /// <summary>
            /// Both this and OpenSiteVisible need CmdWebSite. OpenSite then decides: true shows
            /// PurchaseCredit and false shows OpenSite, so the two are never visible together.
            /// </summary>
            public static bool PurchaseCreditVisible
            {
                get
                {
                    if (Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdWebSite", false))
                        if (Cloud.get_IniBool(Cloud.SECT_GARRAVO, "OpenSite", false))
                            return true;
                    return false;
                }
            }
            
            public static bool OpenSiteVisible
            {
                get
                {
                    if (Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdWebSite", false))
                        if (Cloud.get_IniBool(Cloud.SECT_GARRAVO, "OpenSite", false) == false)
                            return true;
                    return false;
                }
            }

            public static bool HelpVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdHelp", false); } }

            /// <summary>
            /// Both account buttons are hidden when ActiveDirectoryLogin is set, the same key that
            /// GeneralSettings.ActiveDirectoryLogin reads.
            /// </summary>
            public static bool ChangeAccountVisible { get { return (!Cloud.get_IniBool(Cloud.SECT_GARRAVO, "ActiveDirectoryLogin", false)); } }

            public static bool LogoutVisible { get { return (!Cloud.get_IniBool(Cloud.SECT_GARRAVO, "ActiveDirectoryLogin", false)); } }

            public static bool SMSSettingsVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdSMSSettings", true); } }

            /// <summary>
            /// Tests the Fax bit of AvailableDeviceTypes, which is set only when
            /// SupportedBusinessFax is true.
            /// </summary>
            public static bool FaxSettingsVisible { get { return (Globals.AvailableDeviceTypes & Globals.WDevType.Fax) == Globals.WDevType.Fax; } }

            public static bool SetOriginatorVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdSetOriginator", false); } }

            public static bool VoiceGreetingVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdPrefix", false); } }

            public static bool ForwardingRulesVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdFiltering", true); } }

            public static bool UserProfileVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdPreferences", true); } }

            public static bool AccountUsageVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdUsage", true); } }

            public static bool MainMenuVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdExplorerMenu", true); } }

            public static bool OptionsSubmenuVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdSettingsSubmenu", true); } }

            public static bool BlockingHoursVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdBlocking", true); } }

            public static bool ConnectionSettingsVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdConnectionSettings", true); } }

            public static bool ReenableCostMessageVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdRenableCost", false); } }

            public static bool SentMessagesVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdTeleSentMenuItem", false); } }

            public static bool ForgotPasswordVisible{get{ return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdPasswordRestore", true);} }

            public static bool ProductDemoVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdProductDemo", true); } }

            public static bool AboutVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdAbout", true); } }

            public static bool ToolBarVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdExpandToolbar", true); } }

            public static bool ComposeSMSVisible { get { return true; } } 

            public static bool ForwardingVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdEnableNotifications", true); }  }

            public static bool RemindersVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdEnableReminderNotifications", true); } }

            public static bool BulkSMSVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdBulkSMS", false); } }

            public static bool BulkMMSVisible { get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdBulkMMS", false); } }

            /// <summary>
            /// With SupportedMMBOX at 1, a given MMboxAccountEnabled value makes exactly one of
            /// MMBOXVisible and CopyToEmailVisible true. Otherwise both are false, and the
            /// &amp;&amp; skips the property that fetches from the server.
            /// </summary>
            static public bool MMBOXVisible
            { 
                get
                {
                    return (Globals.GeneralSettings.SupportedMMBOX == 1 && Globals.UserInternetSettings.MMboxAccountEnabled);
                }
            }

            static public bool CopyToEmailVisible
            { 
                get
                {
                    return (Globals.GeneralSettings.SupportedMMBOX == 1 && !Globals.UserInternetSettings.MMboxAccountEnabled);
                }
            }
        }
	};
	#endregion

	#region SMSSettings
    public static class SMSSettings
    {
        private static bool _VisibleSMS = true;
        public static bool VisibleSMS
        {
            get
            {
                return _VisibleSMS;
            }
        }

        /// <summary>
        /// Fixed at -1 as the marker for unlimited splits; no code here changes it.
        /// </summary>
        private static int m_UnlimitedSplits = -1;
        public static int UNLIMITED_SPLITS
        {
            get
            {
                return m_UnlimitedSplits;
            }
        }

        /// <summary>
        /// A red limit of exactly 1 selects the single-message dialog, and any other value the red
        /// dialog. Example: redlimit 1 and messagecount 3 show wtSplitAboveSingle with "3" needed
        /// and "1" allowed; redlimit 5 shows wtSplitAboveRed with "3" and "5".
        /// </summary>
        public static bool AskUserToPassTheRedLimit(uint redlimit, uint messagecount)
        {
            eWindowType windowType = (redlimit == 1) ? eWindowType.wtSplitAboveSingle : eWindowType.wtSplitAboveRed;
            return AskUserToPassALimit(messagecount.ToString(), redlimit.ToString(), windowType);
        }

        /// <summary>
        /// The yellow dialog gets only the message count and no allowed maximum.
        /// </summary>
        public static bool AskUserToPassTheYellowLimit(uint messagecount)
        {
            return AskUserToPassALimit(messagecount.ToString(), null, eWindowType.wtSplitAboveYellow);
        }

        /// <summary>
        /// Returns true to go on sending. For red and single limits with SplitSMSCancelIfExceeded
        /// set, a cancel dialog is shown and the result is always false, whatever the user picks.
        /// In every other case a dialog result of 2 means stop and any other result means send.
        /// </summary>
        static bool AskUserToPassALimit(string i_NeededSMS, string i_MaxSMSAllowed, eWindowType i_WindowType)
        {
            bool ret = false;
            // Only the exact value bdRightToLeft turns on right-to-left mode here.
            bool isRTLMode = (Globals.GeneralSettings.BidiMode.Equals("bdRightToLeft"));
            int dlgRet;

            bool bCancel = Cloud.get_IniBool(Cloud.SECT_GARRAVO, "SplitSMSCancelIfExceeded", false);

            if ((i_WindowType == eWindowType.wtSplitAboveRed) || (i_WindowType == eWindowType.wtSplitAboveSingle))
            {
                if (bCancel == true)
                {
                    dlgRet = Globals.GarravoSharedDialogsObject.ShowCheckBoxDlg(eWindowType.wtSplitAboveRedCancel, isRTLMode, i_NeededSMS, i_MaxSMSAllowed, null);
                    ret = false;
                }
                else
                {
                    dlgRet = Globals.GarravoSharedDialogsObject.ShowCheckBoxDlg(i_WindowType, isRTLMode, i_NeededSMS, i_MaxSMSAllowed, null);
                    if (dlgRet == 2)
                    {
                        //print user selected not to continue to send the sms
                        ret = false;
                    }
                    else
                    {
                        //prnit user to continue and send split sms.
                        ret = true;
                    }
                }
            }
            else
            {
                dlgRet = Globals.GarravoSharedDialogsObject.ShowCheckBoxDlg(i_WindowType, isRTLMode, i_NeededSMS, i_MaxSMSAllowed, null);
                if (dlgRet == 2)
                {
                    //print user selected not to continue to send the sms
                    ret = false;
                }
                else
                {
                    //prnit user to continue and send split sms.
                    ret = true;
                }
            }

            return ret;
        }

        /// <summary>
        /// Defaults to Int32.MaxValue (2147483647) when no value is configured. A negative setting
        /// makes Convert.ToUInt32 throw OverflowException.
        /// </summary>
        public static uint YellowLimit
		{
			get{return (System.Convert.ToUInt32(Cloud.get_IniInt(Cloud.SECT_GARRAVO, "SMSSplitWarningLimit", Int32.MaxValue)));}
		}
        /// <summary>
        /// Defaults to 0; a negative setting throws in Convert.ToUInt32, as with YellowLimit.
        /// </summary>
        public static uint EnableCostLimit
		{
			get{return System.Convert.ToUInt32(Cloud.get_IniInt(Cloud.SECT_GARRAVO, "EnableCostWarning", 0));}
		}

        /// <summary>
        /// Unlike AskUserToPassALimit, the cost dialog always gets false for right-to-left mode and
        /// no count strings.
        /// </summary>
        public static int AskUserToSendAlthoughItCost()
        {
            // The dialog's raw result is returned unchanged.
            return Globals.GarravoSharedDialogsObject.ShowCheckBoxDlg(eWindowType.wtCost, false, null, null, null);
        }
	}

    #endregion

	#region MMSSettings
	/// <summary>
	/// Visibility flags and label texts for the MMS editor. The flags come from the GARRAVO
	/// section, the texts from the Resources section with English defaults.
	/// </summary>
	public static class MMSSettings
	{
    	public static bool VisibleMMS
		{
			get{return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "CmdEditMMS", false);}
		}
        public static bool VisibleMMSOptions
        {
            get { return Cloud.get_IniBool(Cloud.SECT_GARRAVO, "MmsEditFrmMenuOptionsVisible", false); }
        }

        public static string ConfirmMMSDiscard
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "ConfirmMMSDiscard", "You are about to discard your current presentation.\nContinue ?");}
		}

        public static string MMSComposerTitle
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MMSComposerTitle", "Edit Multimedia Content");}
		}

		public static string MmsEditFrmButtonOK
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmButtonOK", "Finish");}
		}

		public static string MmsEditFrmButtonCancel
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmButtonCancel", "Discard");}
		}

		public static string MmsEditFrmMenuFilePopup
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuFilePopup", "File");}
		}

		public static string MmsEditFrmMenuOptionsPopup
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuOptionsPopup", "Options");}
		}

		public static string MmsEditFrmMenuOptionsSettings
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuOptionsSettings", "Settings");}
		}

		public static string MmsEditFrmMenuFileNewMms
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuFileNewMms", "New presentation");}
		}

		public static string MmsEditFrmMenuFileOK
		{
			// In Windows Forms menu text a doubled && displays as a single ampersand.
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuFileOK", "Save && Close");}
		}

		public static string MmsEditFrmMenuFileCancel
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "MmsEditFrmMenuFileCancel", "Discard");}
		}
	}
	#endregion

	#region DelayDeliverySettings
    public static class DelayDeliverySettings
    {
        public static string DelayDeliveryCaption
        {
            get { return Cloud.get_IniString(Cloud.SECT_RESOURCES, "DelayDeliveryCaption", "Delay Delivery"); }
        }
        public static string DelayDeliveryDeliverOnLabel
		{
			get{return Cloud.get_IniString(Cloud.SECT_RESOURCES, "DelayDeliveryDeliverOnLabel", "Deliver on:");}
		}
    
    }
	#endregion

	#region members

    /// <summary>
    /// Plain sequential values, unlike the single-bit WDevType, so equal names don't share numbers;
    /// for example Fax is 2 here and 8 there.
    /// </summary>
    public enum ContactsType
    {
        LetMeChoose = 0,
        Voice = 1,
        Fax = 2,
        SMS = 3,
        MMS = 4,
    }

    /// <summary>
    /// Appended to the body of both the fetch request and the modify request.
    /// </summary>
    public static readonly String REFRESH_PUBLIC_INFO_ONLY_URL_PARAM = "clientpublicOnly=1";
    private static Utils _utils;
    private static Dialogs _dialogs;

    /// <summary>
    /// Filled on the first read that finds any supported type, then returned unchanged. If no
    /// Supported* key is true, the table stays empty and the keys are read again on the next call.
    /// Each entry maps a OneOff key to its display string from the Resources section.
    /// </summary>
    private static Hashtable _availableDevicesHash = new Hashtable();
    public static Hashtable AvailableDeviceTypesHash
    {
        get
        {
            if (_availableDevicesHash.Count != 0)
                return _availableDevicesHash;

            if (Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedSMS",false))
            {
                _availableDevicesHash["OneOffSMS"] = Cloud.get_TmOutlookIniString("Resources", "OneOffSMS", "//sms");
			}

            if (Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedBusinessFax",false))
            {
                _availableDevicesHash["OneOffFax"] = Cloud.get_TmOutlookIniString("Resources", "OneOffFax", "//fax");
			}

            if (Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedMobileMMS",false))
            {
                _availableDevicesHash["OneOffMMS"] = Cloud.get_TmOutlookIniString("Resources", "OneOffMMS", "//mms");
			}

            if (Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedBusinessPhone",false))
            {
                _availableDevicesHash["OneOffVoice"] = Cloud.get_TmOutlookIniString("Resources", "OneOffVoice", "//voice call");
			}

            if (Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedLetMeChoose",false))
            {
                _availableDevicesHash["OneOffChoose"] = Cloud.get_TmOutlookIniString("Resources", "OneOffChoose", "//let me choose");
			}

			return _availableDevicesHash;
		}
	}

    /// <summary>
    /// Single-bit flags, so they can be combined; wAll is 1|2|4|8 = 15.
    /// </summary>
    [Flags] public enum WDevType
    {
        SMS = 1,
        MMS = 2, 
        Voice = 4, 
        Fax = 8, 
        wAll = 15  // (DEV_SMS|DEV_MMS|DEV_Voice|DEV_Fax)
    };

    private static WDevType _availableDevices = 0; 
    /// <summary>
    /// Starts from wAll, XORs out the bit of each supported type, then inverts the remainder within
    /// wAll, which leaves exactly the supported bits. Example: with SMS and Fax supported, xorTemp
    /// is 15^1^8 = 6, and 15 &amp; ~6 = 9, which is SMS|Fax. No setting is read for Voice, so its
    /// bit stays in xorTemp and is absent from the result.
    /// </summary>
    public static WDevType AvailableDeviceTypes
    {
        get
        {
            if(_availableDevices != 0)
                return _availableDevices;

            WDevType xorTemp = WDevType.wAll;

            if(Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedSMS",false))
                xorTemp ^= WDevType.SMS;

            if(Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedBusinessFax",false))
                xorTemp ^= WDevType.Fax;

            if(Cloud.get_IniBool(Cloud.SECT_GARRAVO,"SupportedMobileMMS",false))
                xorTemp ^= WDevType.MMS;

            return WDevType.wAll & ~xorTemp;

        }
    }
	#endregion

	#region public methods

    [DllImport("wininet.dll", EntryPoint = "InternetQueryOption", SetLastError = true)]
    private static extern bool InternetQueryOption(IntPtr hInternet, uint dwOption, IntPtr lpBuffer, ref int lpdwBufferLength);

    /// <summary>
    /// Asks WinINet for option 50 into a 4-byte buffer and reports offline when bit 2 of the
    /// returned value is set. A failed query also counts as offline. The buffer is freed on both
    /// paths before returning.
    /// </summary>
    public static bool IsOffline()
    {
        IntPtr buffer = Marshal.AllocCoTaskMem(4);
        int bufferLength = 4;
        if (!InternetQueryOption(IntPtr.Zero, 50, buffer, ref bufferLength))
        {
            Marshal.FreeCoTaskMem(buffer);
            LoggerClass.LoggerObj.error("Couldn't determine internet connection state");
            return true;
        }
        int state = Marshal.ReadInt32(buffer);
        Marshal.FreeCoTaskMem(buffer);
        if ((state & 2) == 2)
            return true;
        return false;
    }

    /// <summary>
    /// Shows the login dialog only when no password is stored, then checks again. It returns true
    /// if credentials were already present or if a password is stored after the dialog.
    /// </summary>
    public static bool TryLogin()
    {
        String lUserName = Globals.GeneralSettings.UserName;
        String lpass = Globals.GeneralSettings.Password;
        
        if (!Globals.GeneralSettings.isUserRegistered)
            Globals.GarravoSharedDialogsObject.ShowLogin(null);

            //checked again
        if (!Globals.GeneralSettings.isUserRegistered)
        {
            LoggerClass.LoggerObj.debug("TryLogin() : returns false");
            return false;
        }

        LoggerClass.LoggerObj.debug("TryLogin() : returns true");
        return true;
    }
    /// <summary>
    /// Reads any named resource string from the Resources section through get_TmOutlookIniString,
    /// with the caller's fallback.
    /// </summary>
    public static string getResource(String name, String _default)
    {
        return Cloud.get_TmOutlookIniString(Cloud.SECT_RESOURCES, name, _default);
    }
    #endregion

    /// <summary>
    /// Logs, shows a message box with a fixed text, and returns its DialogResult as an int.
    /// </summary>
    public static int DialogConnectSettings()
	{
        LoggerClass.LoggerObj.debug("ConnectSettingsDialog()");
        return (int)MessageBox.Show("ConnectSettingsDialog()");
	}

    /// <summary>
    /// Created on first access and then shared by every caller, including the logout in
    /// transaction_Completed and the credential getters.
    /// </summary>
    public static Utils GarravoSharedUtilsObject
    {
        get
        {
            if (_utils == null)
            {
                _utils = new UtilsClass();
            }
            return _utils;
        }
    }
    /// <summary>
    /// Created on first access and shared by the login, split-limit and cost dialogs.
    /// </summary>
    public static Dialogs GarravoSharedDialogsObject
    {
        get
        {
            if (_dialogs == null)
            {
                _dialogs = new DialogsClass();
            }
            return _dialogs;
        }
    }

    /// <summary>
    /// Initialize global managers etc after the configuration was already initiated.
    /// </summary>
    public static void Create()
    {
        // Does nothing beyond Cloud.Create; the Utils and Dialogs objects are still created on
        // first use.
        Cloud.Create();
    }
}
}
