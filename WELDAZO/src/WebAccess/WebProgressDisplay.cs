/*
 * Adds a progress bar window to the chunked POST by subscribing to the base class's internal send
 * events. SendBegun sizes the bar to the body length and shows the form, and PacketSent moves the
 * bar to each chunk's offset. SendFinished fills the bar and disposes the form, while on failure
 * DoSend disposes the form instead. Either way, the form is disposed after one send.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace WELDAZO.WebAccess
{
    [Guid("A6F6AA70-38F2-4303-AF37-9A3E27BEBFE2")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWebTransaction))]
    [ComVisible(true)]
    public class WebProgressDisplay : WebActionNoDisplay
    {
        private WebProgressDisplayForm form;

        public WebProgressDisplay()
        {
            form = new WebProgressDisplayForm(this);
            SendBegun += new InternalEvent(WebProgressDisplay_SendBegun);
            PacketSent += new InternalEvent(WebProgressDisplay_PacketSent);
            SendFinished += new InternalEvent(WebProgressDisplay_SendFinished);
        }

        #region events
        private void WebProgressDisplay_SendFinished(object sender, object parameter)
        {
            MethodInvoker action = delegate
            {
                // Setting Value to Maximum completes the bar, since the last PacketSent only
                // reached the final chunk's start offset.
                form.Progress.Value = form.Progress.Maximum;
                form.Dispose();
            };

            // Invoke runs the update on the thread that owns the form's handle.
            form.Invoke(action);
        }
        protected override void DoSend()
        {
            try
            {
                PostDataFunction();
            }
            catch (Exception ex)
            {
                // PostDataFunction has already raised Error before this point, and disposing here
                // closes the window that SendFinished would otherwise have closed.
                form.Dispose();
                throw ex;
            }
        }
        private void WebProgressDisplay_PacketSent(object sender, object parameter)
        {
            int sofar = (int)parameter;
            MethodInvoker action = delegate
            {
                form.Progress.Value = sofar;
            };

            form.Invoke(action);
        }

        private void WebProgressDisplay_SendBegun(object sender, object parameter)
        {
            // Runs directly on the thread calling Navigate rather than through Invoke, and relies
            // on postbytes having been set just before SendBegun fires.
            form.Progress.Maximum = postbytes.Length;
            form.Show();
        }
        #endregion

        #region Overrides
        public override string Label
        {
            get
            {
                return _label;
            }
            set
            {
                _label = value;
                form.Text=value;
            }
        }

        /// <summary>
        /// Status always throws here, while the numeric StatusInt from the base class still reads
        /// the stored code.
        /// </summary>
        public override HttpStatusCode Status
        {
            get
            {
                throw new NotImplementedException("This object does not return a status code");
            }
        }
        #endregion
        #region Form
        public class WebProgressDisplayForm : System.Windows.Forms.Form
        {
            private System.Windows.Forms.ProgressBar progressBar1;
            private WebProgressDisplay parent;
            private System.ComponentModel.IContainer components;

            public WebProgressDisplayForm(WebProgressDisplay webparent)
            {
                InitializeComponent();
                parent = webparent;
            }

            public ProgressBar Progress
            {
                get { return progressBar1; }
            }
            protected override void Dispose(bool disposing)
            {
                if (disposing)
                {
                    if (components != null)
                    {
                        components.Dispose();
                    }
                }
                base.Dispose(disposing);
            }

            private void InitializeComponent()
            {
                this.progressBar1 = new System.Windows.Forms.ProgressBar();
                this.SuspendLayout();
                this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
                this.progressBar1.Location = new System.Drawing.Point(0, 0);
                this.progressBar1.Name = "progressBar1";
                this.progressBar1.Size = new System.Drawing.Size(677, 47);
                this.progressBar1.TabIndex = 0;
                ClientSize = new System.Drawing.Size(677, 47);
                this.Controls.Add(this.progressBar1);
                this.Name = "WebProgressDisplay";
                this.ResumeLayout(false);

            }
        }
        #endregion
    }
}
