// Stand-in for the licence server that PicRename registers with (TargetURLBase in src/App.config).
// It always refuses: whatever it is asked, its page says that the registration is refused and holds
// no registration key. It prints each request with the length of its RegInfo.
using System;
using System.Configuration;
using System.Net;
using System.Text;

namespace LicenceServer {
    class Program {
        static void Main() {
            Uri TargetURLBase = new Uri(ConfigurationManager.AppSettings["TargetURLBase"]);
            HttpListener Listener = new HttpListener();
            Listener.Prefixes.Add(TargetURLBase.GetLeftPart(UriPartial.Authority) + "/");
            Listener.Start();
            Console.WriteLine("Licence server stand-in (always refuses) at " + TargetURLBase);
            byte[] Page = Encoding.UTF8.GetBytes("<html><body><p>Your registration is refused: no registration has been purchased.</p></body></html>");
            while (true) {
                HttpListenerContext Context = Listener.GetContext();
                string RegInfo = Context.Request.QueryString["RegInfo"];
                Console.WriteLine(Context.Request.Url.AbsolutePath + ": RegInfo of " + (RegInfo == null ? 0 : RegInfo.Length) + " characters, refused");
                Context.Response.ContentType = "text/html";
                Context.Response.OutputStream.Write(Page, 0, Page.Length);
                Context.Response.Close();
            }
        }
    }
}
