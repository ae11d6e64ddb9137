// Stand-in for the browser engine behind Windows Forms' WebBrowser under Mono (a renderer, not
// rebuilt here). Mono loads this assembly as "mono-webkit" when MONO_BROWSER_ENGINE=webkit and its
// folder is on MONO_PATH. It downloads or takes the page's text, raises LoadFinished, and answers
// sizes from the CSS width and height that the page declares; it draws nothing.
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit
{
    public class WebBrowser : IWebBrowser
    {
        internal string Html = "<html><body></body></html>";
        private Control owner;

        public bool Load(IntPtr handle, int width, int height)
        {
            owner = Control.FromHandle(handle);
            return true;
        }

        public void Shutdown() { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Activate() { }
        public void Deactivate() { }
        public void Resize(int width, int height) { }
        public void Render(byte[] data) { }
        /// <summary>
        /// Render and ExecuteScript ignore their arguments in this stub, so neither Html nor the
        /// DOM answers change, whereas a real engine would display the given HTML or run the script
        /// in the page.
        /// </summary>
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void ExecuteScript(string script) { }

        public bool Initialized { get { return true; } }
        /// <summary>
        /// Window is null in this stub, unlike a real engine, which gives the page's window object.
        /// </summary>
        public IWindow Window { get { return null; } }
        public IDocument Document { get { return (IDocument)new Dom(typeof(IDocument), this, null).GetTransparentProxy(); } }
        public INavigation Navigation { get { return (INavigation)new Dom(typeof(INavigation), this, null).GetTransparentProxy(); } }
        public bool Offline { get; set; }

        public event NodeEventHandler KeyDown, KeyPress, KeyUp, MouseClick, MouseDoubleClick, MouseDown, MouseEnter, MouseLeave, MouseMove, MouseUp;
        public event EventHandler Focus;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event AlertEventHandler Alert;
        /// <summary>
        /// Of these events the stub raises only LoadFinished, from Finish; a real engine would also
        /// raise LoadStarted, ProgressChanged, NavigationRequested and the others as a page loads.
        /// </summary>
        public event LoadStartedEventHandler LoadStarted;
        public event LoadCommitedEventHandler LoadCommited;
        public event ProgressChangedEventHandler ProgressChanged;
        public event LoadFinishedEventHandler LoadFinished;
        public event StatusChangedEventHandler StatusChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event ContextMenuEventHandler ContextMenuShown;
        public event NavigationRequestedEventHandler NavigationRequested;

        // The page is replaced and LoadFinished raised on the control's thread, after the caller returns.
        internal void Finish(string html, string uri)
        {
            owner.BeginInvoke((MethodInvoker)delegate
            {
                Html = html;
                if (LoadFinished != null) LoadFinished(this, new LoadFinishedEventArgs(uri));
            });
        }

        internal void Go(string url)
        {
            ThreadPool.QueueUserWorkItem(delegate
            {
                string html;
                try
                {
                    using (var client = new WebClient { Encoding = Encoding.UTF8 })
                        html = client.DownloadString(url);
                }
                catch (System.Exception e)
                {
                    html = "<html><body>Navigation error: " + WebUtility.HtmlEncode(e.Message) + "</body></html>";
                }
                Finish(html, url);
            });
        }

        // The start tag of the element with this id, or of the body when id is null; null when absent.
        internal string StartTag(string id)
        {
            string pattern = id == null ? @"<body\b[^>]*>" : @"<\w+\s[^>]*\bid\s*=\s*[""']?" + Regex.Escape(id) + @"[""'\s>][^>]*>?";
            Match tag = Regex.Match(Html, pattern, RegexOptions.IgnoreCase);
            return tag.Success ? tag.Value : null;
        }

        // The size in px that the element's style attribute, else its "#id" or "body" rule, declares.
        internal int Declared(string id, string property)
        {
            string size = @"(?<![-\w])" + property + @"\s*:\s*(\d+)px";
            string selector = id == null ? "body" : "#" + id;
            string style = Regex.Match(StartTag(id) ?? "", @"style\s*=\s*""([^""]*)""").Groups[1].Value;
            string rule = Regex.Match(Html, @"(?<![-\w#.])" + Regex.Escape(selector) + @"\s*\{([^}]*)\}").Groups[1].Value;
            Match m = Regex.Match(style, size);
            if (!m.Success) m = Regex.Match(rule, size);
            return m.Success ? int.Parse(m.Groups[1].Value) : 0;
        }
    }

    // Answers IDocument, INavigation and IElement; members that nothing here reads give defaults.
    class Dom : RealProxy
    {
        private readonly WebBrowser browser;
        private readonly string id;

        public Dom(Type type, WebBrowser browser, string id) : base(type)
        {
            this.browser = browser;
            this.id = id;
        }

        private object Element(string elementId)
        {
            return new Dom(typeof(IElement), browser, elementId).GetTransparentProxy();
        }

        public override IMessage Invoke(IMessage message)
        {
            var call = (IMethodCallMessage)message;
            Type type = ((MethodInfo)call.MethodBase).ReturnType;
            object result = type.IsValueType && type != typeof(void) ? Activator.CreateInstance(type) : null;
            switch (call.MethodName)
            {
                case "Go": browser.Go((string)call.Args[0]); break;
                case "get_DocumentElement": result = Element(null); break;
                case "get_Body": if (browser.StartTag(null) != null) result = Element(null); break;
                case "GetElementById": if (browser.StartTag((string)call.Args[0]) != null) result = Element((string)call.Args[0]); break;
                case "get_OuterHTML": result = browser.Html; break;
                case "set_OuterHTML": browser.Finish((string)call.Args[0], "about:blank"); break;
                case "get_ClientWidth": case "get_ScrollWidth": result = browser.Declared(id, "width"); break;
                case "get_ClientHeight": case "get_ScrollHeight": result = browser.Declared(id, "height"); break;
            }
            return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
        }
    }
}
