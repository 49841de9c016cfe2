/*
 * Supplies the shared state and events for web transactions that are exposed to both .NET and COM
 * callers. Derived classes implement Navigate and fill the protected URL, post, status and
 * response fields, then report through SendCompletedEvent or SendErrorEvent. Subscriptions to
 * Completed and Error are serialized on the instance, and the raise helpers invoke handlers only
 * when one is attached. The GUI-related members throw here and are meant to be overridden by types
 * that have a window.
 */
using System;
using System.Net;
using System.Windows.Forms;
using System.Drawing;
namespace WELDAZO.WebAccess
{
    public abstract class BaseWeb : IWebTransactionFromDotNet, IWebTransaction
    {
        protected HttpStatusCode _status;
        protected string _response;
        private IWebTransactionCompletedEvent CompletedEvent;
        private IWebTransactionErrorEvent ErrorEvent;
        protected string _url;
        protected string _post;
        protected string _label;
        protected string _contentType;

        /// <summary>
        /// Converts GuiSize to and from the COM-friendly struct, so it throws whenever GuiSize
        /// does, which is the case unless a subclass overrides GuiSize.
        /// </summary>
        public WindowSizeStruct GuiSizeStruct
        { 
            get 
            {
                WindowSizeStruct retval= new WindowSizeStruct();
                retval.x = GuiSize.Width;
                retval.y = GuiSize.Height;
                return retval;
            }
            set
            {
                GuiSize = new System.Drawing.Size(value.x,value.y);
            }
        }
        #region IWebTransaction Members

        public int StatusInt
        {
            get 
            {
                // Casts the stored HttpStatusCode to its numeric value, so OK gives 200. It reads
                // the field directly, so it still works where Status is overridden to throw.
                return (int)_status; 
            }
        }
        public virtual HttpStatusCode Status
        {
            get { return _status; }
        }

        public string Response
        {
            get { return _response; }
        }
        public event IWebTransactionCompletedEvent Completed
        {
            // Synchronized takes a lock on this instance, so concurrent add and remove calls
            // cannot lose a subscriber.
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                CompletedEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                CompletedEvent -= value;
            }
        }

        public event IWebTransactionErrorEvent Error
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add
            {
                ErrorEvent += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove
            {
                ErrorEvent -= value;
            }
        }
        internal void SendCompletedEvent()
        {
            if (CompletedEvent != null)
                CompletedEvent(this);
        }
        /// <summary>
        /// Logs the exception before notifying subscribers, so the error is recorded even when no
        /// handler is attached.
        /// </summary>
        protected void SendErrorEvent(Exception ex)
        {
            LoggerClass.LoggerObj.error(ex);
            if (ErrorEvent != null)
                ErrorEvent(this,ex);
        }
        public string Url
        {
            get { return _url; }
        }

        public string PostData
        {
            get { return _post; }
        }

        public virtual string Label
        {
            get { return _label; }
            set { _label = value; }
        }
        public string ContentType
        { 
            get { return _contentType; }
            set { _contentType = value; }
        }
        public virtual System.Drawing.Size GuiSize
        {
            get
            {
                throw new Exception("This object has no GUI");
            }
            set
            {
                throw new Exception("This object has no GUI");
            }
        }
        public virtual RightToLeft BidiMode
        {
            get
            {
                throw new Exception("This object has no GUI");
            }
            set
            {
                throw new Exception("This object has no GUI");
            }
        }
        #endregion

        #region IWebTransactionFromDotNet Members

        public abstract void Navigate(string url, string postdata);

        #endregion
        /// <summary>
        /// Signature for the internal send events raised by derived senders. The parameter carries
        /// event-specific data, such as a byte offset, or null.
        /// </summary>
        protected delegate void InternalEvent(Object sender, Object parameter);
    }
}
