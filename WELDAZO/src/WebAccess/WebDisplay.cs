/*
 * Hosts a browser control in its own WebDisplayForm and opens pages in it with a POST body, and
 * the class is exposed to COM with IWebTransaction as its event source interface. The window size
 * is pinned by setting minimum and maximum to the same value, first from application settings and
 * later through GuiSize.
 */
namespace WELDAZO.WebAccess
{
    using System;
    using System.Net;
    using System.Runtime.InteropServices;
    using System.Text;

    using System.Windows.Forms;

    using SHDocVw;
	using WELDAZO.COMRepository;
    using WELDAZO.Forms;

    [ClassInterface(ClassInterfaceType.None), ComVisible(true), ComSourceInterfaces(typeof(IWebTransaction)), Guid("E2A50AEE-D35B-403b-857C-25E6118DD5CC")]
    public class WebDisplay : BaseWeb
    {
        protected HttpWebRequest request;
        private WebDisplayForm form;

        
        public WebDisplay()
        {            
            // Minimum and maximum both equal the configured size, so the user cannot resize the
            // form.
            form = new WebDisplayForm(this);
            form.MaximumSize = Properties.Settings.Default.WebBrowserSize;
            form.MinimumSize = Properties.Settings.Default.WebBrowserSize;
        }

        public bool ShowButtons
        {
            get
            {
                return form.ShowButtons;
            }
            set
            {
                form.ShowButtons = value;
            }
        }

        public WebBrowser Browser
        {
            get
            {
                return form.webBrowser1;
            }
        }

        public override string Label
        {
            set
            {
                _label = value;
                form.Text = _label;
            }
            get
            {
                return _label;
            }
        }
        /// <summary>
        /// The post data is encoded as ASCII, so characters outside that range become question
        /// marks, and the form is shown before the request starts. The Content-Type header comes
        /// from application settings; a setting of application/x-www-form-urlencoded gives
        /// "Content-Type: application/x-www-form-urlencoded;\n".
        /// </summary>
        public override void Navigate(string url, string postdata)
        {
            form.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            form.webBrowser1.ScrollBarsEnabled = true;
            _url = url;
            _post = postdata;

            byte[] reqbody = Encoding.ASCII.GetBytes(postdata);
            form.Show();
            Browser.Navigate(url, "", reqbody, "Content-Type: " + Properties.Settings.Default.ContentType + ";\n");
        }
        public void  Hide()
        {
 	        form.Hide();
        }
        /// <summary>
        /// RightToLeftLayout is on only for RightToLeft.Yes; No and Inherit both turn it off.
        /// </summary>
        public override RightToLeft BidiMode
        {
            get
            {
                return form.RightToLeft;
            }
            set
            {
                form.RightToLeft = value;
                if (form.RightToLeft == RightToLeft.Yes)
                {
                    form.RightToLeftLayout = true;
                }
                else
                {
                    form.RightToLeftLayout = false;
                }
            }
        }
        /// <summary>
        /// Setting a size also sets minimum and maximum to it, so the window stays at exactly that
        /// size.
        /// </summary>
        public override System.Drawing.Size GuiSize
        {
            get
            {
                return form.Size;
            }
            set
            {
                form.Size = value;
                form.MaximumSize = value;
                form.MinimumSize = value;
            }
        }
    }
}
