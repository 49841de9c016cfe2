/*
 * Builds a browser navigation target from a URL and optional POST parameters. It fills in
 * placeholders for the product id, the toolbar and plugin flags and the last used credentials. The
 * URL is substituted once, in the constructor, while PostParams is substituted again on every
 * read, so it reflects the credentials current at that moment.
 */
using System;
using System.Text;

namespace WELDAZO
{
    public class BrowserCommand
    {
        private bool IsToolBar = false;
        public readonly string Id = "";
        public readonly string Url = "";
        public System.Drawing.Size _size = new System.Drawing.Size();
        protected readonly string _PostParams = "";

        public System.Drawing.Size WindowSize
        {
            get { return _size; }
            set { _size = value; }
        }
        public string PostParams
        {
            get
            {
                if (string.IsNullOrEmpty(_PostParams))
                    return "";
                return DoStr(_PostParams, true);
            }
        }
        public bool _ShowButtons = false;
        private bool _isplugin = false;

        internal BrowserCommand(string id, string url, string postParams,bool IsToolbar, bool IsPlugin,bool showButtons)
        {
            IsToolBar = IsToolbar;
            this.IsPlugin = IsPlugin;
            this.Id = id;
            // Relative paths get the configured login address as a prefix. url must not be null,
            // since StartsWith is called on it.
            if (url.StartsWith("/"))
                this.Url = WELDAZO.Config.Globals.GeneralSettings.URLWebSiteLoginAddress + DoStr(url, false);
            else
                this.Url = DoStr(url,false);
            _ShowButtons = showButtons;
            _PostParams = postParams ?? "";
        }

        public bool IsPlugin
        {
            get { return _isplugin; }
            set { _isplugin = value; }
        }
        /// <summary>
        /// Credentials are escaped with Uri.EscapeDataString, so a username "a b" becomes "a%20b".
        /// The constructor calls this method, so an override runs before any derived constructor
        /// body.
        /// </summary>
        protected virtual string DoStr(string strIn,bool isPost)
        {
            StringBuilder sb = new StringBuilder(strIn);
            sb.Replace("%prodid%", WELDAZO.Config.Globals.GeneralSettings.ProdID);
            sb.Replace("%isToolBar%", IsToolBar ? "True" : "False");
            sb.Replace("%userid%", Uri.EscapeDataString(ConfigWindow.LastUsedUsername ?? ""));
            sb.Replace("%password%", Uri.EscapeDataString(ConfigWindow.LastUsedPassword ?? ""));
            sb.Replace("%isPlugin%", IsPlugin ? "True" : "False");
            return sb.ToString();
        }
    }
}
