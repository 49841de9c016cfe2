// Stand-in for IE's SHDocVw interop assembly, which no registry serves: only the declarations that
// ConfigWindow.ShowConfigWindow uses to hear the browser's NavigateError event. The real events
// come from IE's ActiveX object, which these machines don't have.
namespace SHDocVw
{
    public delegate void DWebBrowserEvents2_NavigateErrorEventHandler(object pDisp, ref object URL, ref object Frame, ref object StatusCode, ref bool Cancel);

    public interface DWebBrowserEvents2_Event
    {
        event DWebBrowserEvents2_NavigateErrorEventHandler NavigateError;
    }
}
