using System;
using System.Net;
using System.Net.Sockets;
using System.Text;

// A page server on 127.0.0.1 for the tests: every request gets Page, and the last one is kept.
public sealed class PageServer : IDisposable
{
    private readonly HttpListener listener = new HttpListener();
    public readonly string Prefix;
    public string Page;
    public HttpListenerRequest LastRequest;

    public PageServer(string page)
    {
        Page = page;
        Prefix = "http://127.0.0.1:" + FreePort() + "/";
        listener.Prefixes.Add(Prefix);
        listener.Start();
        listener.BeginGetContext(Answer, null);
    }

    private void Answer(IAsyncResult pending)
    {
        HttpListenerContext context;
        try { context = listener.EndGetContext(pending); }
        catch (ObjectDisposedException) { return; }
        catch (HttpListenerException) { return; }
        LastRequest = context.Request;
        byte[] body = Encoding.UTF8.GetBytes(Page);
        context.Response.OutputStream.Write(body, 0, body.Length);
        context.Response.Close();
        listener.BeginGetContext(Answer, null);
    }

    // A loopback port that nothing listens on once this returns.
    public static int FreePort()
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        return port;
    }

    public void Dispose()
    {
        listener.Close();
    }
}
