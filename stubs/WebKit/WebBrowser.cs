// Stand-in for a browser engine: Mono's Windows Forms WebBrowser loads the assembly "mono-webkit"
// when MONO_BROWSER_ENGINE=webkit. It renders nothing: Navigation.Go fetches the page (WebClient),
// keeps its HTML as the document and tells the WebBrowser that the page was loaded
// (LoadCommited, which it raises as Navigated). Every other member does nothing.
using System;
using System.Net;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using Mono.WebBrowser;
using Mono.WebBrowser.DOM;

namespace Mono.WebKit {
#pragma warning disable 67
    public class WebBrowser : IWebBrowser, INavigation {
        internal string Html;

        public bool Load(IntPtr handle, int width, int height) { return true; }
        public bool Initialized { get { return true; } }
        public INavigation Navigation { get { return this; } }
        /// <summary>
        /// Of the DOM, only DocumentElement and its OuterHTML answer in this stub, and they give
        /// the fetched text; other members give null or defaults, unlike a browser engine, whose
        /// document is the parsed page.
        /// </summary>
        public IDocument Document { get { return Html == null ? null : (IDocument)new Page(typeof(IDocument), this).GetTransparentProxy(); } }
        public IWindow Window { get { return null; } }
        public bool Offline { get; set; }

        public void Go(string url) {
            try {
                // Fetches with WebClient on the calling thread and raises LoadCommited before
                // returning, where a browser engine loads in the background and renders the page.
                Html = new WebClient().DownloadString(url);
            }
            catch (WebException eX) {
                Html = eX.Message;
            }
            if (LoadCommited != null) LoadCommited(this, new LoadCommitedEventArgs(url));
        }

        public void Go(string url, LoadFlags flags) { Go(url); }
        public void Go(int index) { }
        public void Go(int index, bool relative) { }
        /// <summary>
        /// No history is kept, so Back and Forward never move and CanGoBack stays false, unlike a
        /// browser engine.
        /// </summary>
        public bool Back() { return false; }
        public bool Forward() { return false; }
        public void Home() { }
        public void Reload() { }
        public void Reload(ReloadOption option) { }
        public void Stop() { }
        public bool CanGoBack { get { return false; } }
        public bool CanGoForward { get { return false; } }
        public int HistoryCount { get { return 0; } }

        public void Activate() { }
        public void Deactivate() { }
        public void ExecuteScript(string script) { }
        public void FocusIn(FocusOption focus) { }
        public void FocusOut() { }
        public void Render(byte[] data) { }
        public void Render(string html) { }
        public void Render(string html, string uri, string contentType) { }
        public void Resize(int width, int height) { }
        public void Shutdown() { }

        public event LoadCommitedEventHandler LoadCommited;
        public event AlertEventHandler Alert;
        public event ContextMenuEventHandler ContextMenuShown;
        public event CreateNewWindowEventHandler CreateNewWindow;
        public event EventHandler Focus;
        public event NodeEventHandler KeyDown;
        public event NodeEventHandler KeyPress;
        public event NodeEventHandler KeyUp;
        public event LoadFinishedEventHandler LoadFinished;
        public event LoadStartedEventHandler LoadStarted;
        public event NodeEventHandler MouseClick;
        public event NodeEventHandler MouseDoubleClick;
        public event NodeEventHandler MouseDown;
        public event NodeEventHandler MouseEnter;
        public event NodeEventHandler MouseLeave;
        public event NodeEventHandler MouseMove;
        public event NodeEventHandler MouseUp;
        public event NavigationRequestedEventHandler NavigationRequested;
        public event ProgressChangedEventHandler ProgressChanged;
        public event SecurityChangedEventHandler SecurityChanged;
        public event StatusChangedEventHandler StatusChanged;
    }
#pragma warning restore 67

    // The page: its document's DocumentElement and that element's OuterHTML; all else answers its default.
    class Page : RealProxy {
        WebBrowser Browser;

        public Page(Type type, WebBrowser browser) : base(type) {
            Browser = browser;
        }

        public override IMessage Invoke(IMessage msg) {
            IMethodCallMessage call = (IMethodCallMessage)msg;
            Type returns = ((MethodInfo)call.MethodBase).ReturnType;
            object value = null;
            if (call.MethodName == "get_DocumentElement") value = new Page(typeof(IElement), Browser).GetTransparentProxy();
            else if (call.MethodName == "get_OuterHTML") value = Browser.Html;
            else if (returns.IsValueType && returns != typeof(void)) value = Activator.CreateInstance(returns);
            return new ReturnMessage(value, null, 0, call.LogicalCallContext, call);
        }
    }
}
