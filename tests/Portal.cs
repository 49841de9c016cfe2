using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

/// <summary>
/// The portal stand-in, started on a free port of this machine with the shipped accounts.
/// </summary>
sealed class Portal : IDisposable
{
    readonly Process process;
    public readonly string Url;

    public Portal()
    {
        int port = FreePort();
        Url = "http://127.0.0.1:" + port;
        string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "portal", "portal.py");
        process = Process.Start(new ProcessStartInfo("python3", "\"" + script + "\" " + port) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
        process.StandardOutput.ReadLine();
    }

    public static int FreePort()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        return port;
    }

    /// <summary>What the portal holds for the account, read with a post of the test's own.</summary>
    public string Retrieve(string user, string password)
    {
        using (WebClient client = new WebClient())
        {
            client.Headers[HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
            return client.UploadString(Url + "/jsp/getCreditOutlook2.jsp", "userid=" + user + "&password=" + password);
        }
    }

    public void Dispose()
    {
        process.Kill();
        process.WaitForExit();
    }
}
