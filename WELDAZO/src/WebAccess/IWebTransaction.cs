using System;
using System.Runtime.InteropServices;

namespace WELDAZO.WebAccess
{
    public delegate void IWebTransactionCompletedEvent(IWebTransactionFromDotNet sender);
    public delegate void IWebTransactionErrorEvent(IWebTransactionFromDotNet sender, Exception ex);

    /// <summary>
    /// Width and height of a transaction's window, in a form that COM callers can pass.
    /// </summary>
    [ComVisible(true)]
    public struct WindowSizeStruct
    {
        public int x;
        public int y;
    }

    [ComVisible(true)]
    public interface IWebTransaction
    {
        string Response { get; }
        string ContentType { get; set; }
        event IWebTransactionCompletedEvent Completed;
        event IWebTransactionErrorEvent Error;
    }

    /// <summary>
    /// Adds the call that starts the transaction for .NET callers.
    /// </summary>
    public interface IWebTransactionFromDotNet : IWebTransaction
    {
        void Navigate(string url, string postdata);
    }
}
