using System;
using System.Windows.Forms;

namespace WELDAZO.Forms
{
    /// <summary>
    /// The window of a WebDisplay: the browser fills it, with a bar holding a Close button below.
    /// </summary>
    public class WebDisplayForm : Form
    {
        public WebBrowser webBrowser1;
        private Panel buttonsPanel;
        private Button closeButton;

        public WebDisplayForm(WebAccess.WebDisplay webparent)
        {
            InitializeComponent();
        }

        public bool ShowButtons
        {
            get { return buttonsPanel.Visible; }
            set { buttonsPanel.Visible = value; }
        }

        private void closeButton_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.buttonsPanel = new System.Windows.Forms.Panel();
            this.closeButton = new System.Windows.Forms.Button();
            this.buttonsPanel.SuspendLayout();
            this.SuspendLayout();
            this.webBrowser1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser1.Name = "webBrowser1";
            this.closeButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.closeButton.Location = new System.Drawing.Point(705, 8);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(75, 23);
            this.closeButton.Text = "Close";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            this.buttonsPanel.Controls.Add(this.closeButton);
            this.buttonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonsPanel.Name = "buttonsPanel";
            this.buttonsPanel.Size = new System.Drawing.Size(792, 40);
            this.buttonsPanel.Visible = false;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.webBrowser1);
            this.Controls.Add(this.buttonsPanel);
            this.Name = "WebDisplayForm";
            this.buttonsPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
