/*
 * Sends the post data as a UTF-8 HTTP POST to the given URL without any visible window, writing
 * the body in fixed-size chunks. Navigate stores the URL and data, encodes the bytes and raises
 * SendBegun before sending. PostDataFunction then raises PacketSent for each chunk, stores the
 * status and response, and raises SendFinished followed by Completed. Any failure raises Error and
 * is rethrown to the caller.
 */
using System;
using System.Text;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.IO;

namespace WELDAZO.WebAccess
{
    [ComVisible(true)]
    [Guid("395BB722-F6BF-40fd-AAD9-B2580F17CB12")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IWebTransaction))]
    public class WebActionNoDisplay : BaseWeb
    {
        public static readonly int PACKETSIZE = 2048;
        protected event InternalEvent SendBegun;
        protected event InternalEvent PacketSent;
        protected event InternalEvent SendFinished;
        protected byte[] postbytes;
        
        public override void Navigate(string url, string postdata)
        {
            _url = url;
            _post = postdata;
            // postbytes must be set before SendBegun fires, because subscribers read its length to
            // size their progress display.
            postbytes = Encoding.UTF8.GetBytes(PostData);
            if (SendBegun != null)
                SendBegun(this, null);
            try
            {
                DoSend();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected virtual void DoSend()
        {
            try
            {
                PostDataFunction();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        protected void PostDataFunction()
        {
            try
            {
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(Url);
                // Integrated Windows credentials are sent only when the ActiveDirectoryLogin
                // setting is true.
                if (WELDAZO.Config.Cloud.get_IniBool(WELDAZO.Config.Cloud.SECT_GARRAVO, "ActiveDirectoryLogin", false))
                    req.UseDefaultCredentials = true;
                WebRequest.DefaultWebProxy.Credentials=CredentialCache.DefaultCredentials;
                req.Proxy = WebRequest.DefaultWebProxy;
                req.Method = "POST";
                req.ContentType = ContentType;
                req.Headers.Add("charset", "UTF8");
                Stream str = req.GetRequestStream();
                int i = 0;
                // For 5000 bytes this writes 2048 bytes at offset 0, 2048 at 2048 and 904 at 4096,
                // and PacketSent receives each chunk's starting offset (0, 2048, 4096). An empty
                // body writes nothing and raises no PacketSent.
                while (i < postbytes.Length)
                {
                    if (postbytes.Length - i > PACKETSIZE)
                        str.Write(postbytes, i, PACKETSIZE);
                    else
                        str.Write(postbytes, i, postbytes.Length - i);
                    if (PacketSent != null)
                        PacketSent(this, i);
                    i += PACKETSIZE;
                }                
                // The request stream is closed before GetResponse, so the body is complete when
                // the response is requested.
                str.Close();
                HttpWebResponse resp = (HttpWebResponse)req.GetResponse();
                _status = resp.StatusCode;
                _response = new StreamReader(resp.GetResponseStream()).ReadToEnd();                
                resp.Close();
                if (SendFinished != null)
                    SendFinished(this, null);
                SendCompletedEvent();
            }
            catch (Exception ex)
            {
                SendErrorEvent(ex);
                throw ex;
            }
            
        }
    }
}
