// Stand-in for the reminder page server that DsReminder's UrlFormat points at. It serves, on
// 127.0.0.1 (port 8731, or the first argument), /reminder?lang=..&days=.. as a page built from the
// language and the days since the first run, inside a dsreminder_wrapper element of declared size;
// any other path answers 404 with an error page.
using System;
using System.Net;
using System.Text;

class ReminderServer
{
    static void Main(string[] args)
    {
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8731") + "/");
        listener.Start();
        while (true)
        {
            HttpListenerContext context = listener.GetContext();
            string lang = WebUtility.HtmlEncode(context.Request.QueryString["lang"] ?? "en");
            string days = WebUtility.HtmlEncode(context.Request.QueryString["days"] ?? "0");
            string page = "<html><body><h1>Error 404</h1>Not found: " + WebUtility.HtmlEncode(context.Request.Url.AbsolutePath) + "</body></html>";
            context.Response.StatusCode = 404;
            if (context.Request.Url.AbsolutePath == "/reminder")
            {
                context.Response.StatusCode = 200;
                page = "<html><head><style>body { margin:0; font-family:Arial; }\n" +
                    "#dsreminder_wrapper { width:300px; height:120px; background-color:#eef6ff; }</style></head>\n" +
                    "<body><div id=\"dsreminder_wrapper\"><h3>Reminder [" + lang + "]</h3>\n" +
                    "<p>You installed DorviVik " + days + " days ago. Looking for parts today?</p>\n" +
                    "<a href=\"#\" onclick=\"window.external.browserClick('http://127.0.0.1:8731/parts')\">Search parts</a>" +
                    "</div></body></html>";
            }
            byte[] body = Encoding.UTF8.GetBytes(page);
            context.Response.ContentType = "text/html; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
