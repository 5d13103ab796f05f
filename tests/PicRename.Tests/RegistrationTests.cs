using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using System.Windows.Forms;
using System.Xml;
using MachineInfo;
using Xunit;

namespace PicRename.Tests
{
    public class RegistrationTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder, so each test instance (xUnit makes one per test)
        /// starts with no saved registration.
        /// </summary>
        string Home = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public RegistrationTests()
        {
            // AppRegistration keeps its files under HOMEDRIVE + HOMEPATH
            Directory.CreateDirectory(Home);
            // With an empty drive, HOMEDRIVE + HOMEPATH equals Home exactly.
            Environment.SetEnvironmentVariable("HOMEDRIVE", "");
            Environment.SetEnvironmentVariable("HOMEPATH", Home);
            // the browser engine stand-in (stubs/WebKit) behind Windows Forms' WebBrowser under Mono
            Environment.SetEnvironmentVariable("MONO_BROWSER_ENGINE", "webkit");
        }

        public void Dispose()
        {
            Directory.Delete(Home, true);
        }

        string RegCodePath()
        {
            AppRegistration AppReg = new AppRegistration();
            AppReg.SetEnvironment();
            // Builds the path as AppRegistration sees it: HomePath after SetEnvironment, joined to
            // RegCodeFile by plain concatenation.
            return AppReg.HomePath + GlobalAppRegistration.RegCodeFile;
        }

        [Fact]
        public void CheckRegistrationRefusesWithoutAValidSavedRegistration()
        {
            AppRegistration AppReg = new AppRegistration();
            // The home is empty, so there is no registration file and the check fails.
            Assert.False(AppReg.CheckRegistration());
            Assert.False(AppReg.Registered);

            // a saved registration that only the licence server's private key could decrypt
            GetInfo MachInfo = new GetInfo();
            string RegInfo = "SN=" + MachInfo.GetVolumeSerial("c") + "\nCI=" + MachInfo.GetCPUId() + "\nMA=" + MachInfo.GetMACAddress()
                + "\nRE=user@example.com\nRT=Trial\nRD=" + DateTime.Now.ToString() + "\n";
            File.WriteAllText(RegCodePath(), "<RegCode><Info>" + RSACrypt.EncryptData(RegInfo) + "</Info></RegCode>");
            // The file holds this machine's serial, CPU id and MAC and a current date, yet the
            // check must still fail.
            Assert.False(AppReg.CheckRegistration());
            Assert.False(AppReg.Registered);
        }

        [Fact]
        public void NewRegistrationDialogLeadsToTheFreeTrialRequest()
        {
            // a user who asks for the free trial, then closes the registration form
            List<string> Shown = new List<string>();
            bool OtherButtons = false;
            // A Windows Forms timer ticks on the UI thread, so it keeps firing while
            // ShowUnregisteredInfo's dialogs are open.
            Timer User = new Timer();
            User.Interval = 200;
            User.Tick += delegate {
                Form Dialog = Application.OpenForms[Application.OpenForms.Count - 1];
                UnregisteredAppForm UnregApp = Dialog as UnregisteredAppForm;
                // Count 0 limits recording and clicking to the first sight of the unregistered
                // form. Once the register form is closed, a later tick finds that form again and
                // closes it, which ends ShowUnregisteredInfo.
                if (UnregApp != null && Shown.Count == 0) {
                    Shown.Add(UnregApp.Text + ": " + UnregApp.UnregisteredInformationTextBox.Text);
                    OtherButtons = UnregApp.RegisterButton.Visible || UnregApp.PurchaseRegistrationButton.Visible || UnregApp.ContinueTrialButton.Visible;
                    // Posted with BeginInvoke, so the click and any form it opens run after this
                    // Tick handler returns.
                    UnregApp.BeginInvoke(new MethodInvoker(UnregApp.GetFreeTrialButton.PerformClick));
                }
                else {
                    if (Dialog is RegisterAppForm) Shown.Add(Dialog.Text + ": " + ((RegisterAppForm)Dialog).RegistrationInformationTextBox.Text);
                    Dialog.Close();
                }
            };
            User.Start();
            new AppRegistration().ShowUnregisteredInfo("New");
            User.Stop();

            Assert.False(OtherButtons);
            Assert.Equal(new string[] {
                "New Registration Request: Please click the button below to get your 30 day free trial.",
                "Register PicRename: You are registering this computer to use PicRename for a 30 day free trial." }, Shown);
        }

        [Fact]
        public void GetInfoReadsThisMachinesIdentity()
        {
            GetInfo MachInfo = new GetInfo();
            // Formats only: 8 hex digits for the volume serial, 1 to 16 for the CPU id, and 12 for
            // a MAC address without separators.
            Assert.Matches("^[0-9A-F]{8}$", MachInfo.GetVolumeSerial("c"));
            Assert.Matches("^[0-9A-F]{1,16}$", MachInfo.GetCPUId());
            Assert.Matches("^[0-9A-F]{12}$", MachInfo.GetMACAddress());
        }

        [Fact]
        public void RegisterOnlineSendsTheEncryptedRequestToTheLicenceServer()
        {
            WebBrowser RegisterWebBrowser = new WebBrowser();
            new AppRegistration().RegisterOnline("", "user@example.com", RegisterWebBrowser);

            string Url = RegisterWebBrowser.Url.ToString();
            Assert.StartsWith(GlobalAppRegistration.TargetURLBase + "?RegInfo=", Url);
            // ParseQueryString undoes the URL escaping, so RegInfo is the raw Base64 text, which
            // must decode to exactly 128 bytes.
            string RegInfo = HttpUtility.ParseQueryString(new Uri(Url).Query)["RegInfo"];
            Assert.Equal(128, Convert.FromBase64String(RegInfo).Length);
        }

        [Fact]
        public void BrowserNavigatedSavesOnlyTheKeyThatThePageHolds()
        {
            WebBrowser RegisterWebBrowser = new WebBrowser();
            string Page = Path.Combine(Home, "page.html");

            File.WriteAllText(Page, "<p>Your registration is refused.</p>");
            RegisterWebBrowser.Navigate(new Uri(Page));
            new AppRegistration().BrowserNavigated(RegisterWebBrowser);
            // A page without the RegKeyLabel element leaves no registration file.
            Assert.False(File.Exists(RegCodePath()));

            File.WriteAllText(Page, "<span id=\"RegKeyLabel\">KEY+/=</span>---- end ----");
            RegisterWebBrowser.Navigate(new Uri(Page));
            new AppRegistration().BrowserNavigated(RegisterWebBrowser);
            XmlDocument RegCode = new XmlDocument();
            RegCode.Load(RegCodePath());
            // Only the span's inner text is saved: its +, / and = stay unchanged, and the text
            // after the span is left out.
            Assert.Equal("KEY+/=", RegCode.SelectSingleNode("/RegCode/Info").InnerText);
        }
    }
}
