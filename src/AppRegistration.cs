/*
 * Manages a machine-bound licence. It gathers the C: volume serial, CPU id and MAC address,
 * encrypts them with the user's email and sends them as a URL query through a WebBrowser. It then
 * copies the key that the returned page shows into an XML file under the user's home folder.
 * CheckRegistration later reads that file back, decrypts it, recomputes the trial day count and
 * compares the stored hardware values with the current machine. The dialog methods show
 * UnregisteredAppForm and rerun CheckRegistration once it closes, so the file on disk carries
 * state between instances.
 */
using System;
using System.IO;
using System.Web;
using System.Xml;
using System.Security.Cryptography;
using System.Windows.Forms;
using Volume;
using MachineInfo;

namespace PicRename {
    class AppRegistration {
        public bool Registered = false;
        /// <summary>
        /// Starts true, so a fresh instance counts as expired until CheckRegistration parses a
        /// start date; if parsing throws earlier, the previous value stays.
        /// </summary>
        public bool Expired = true;
        public string RegisteredName = "";
        public string RegisteredEmail = "";
        public string SN = "";
        public string CPUId = "";
        public string MACAddress = "";
        public string RegistrationType = "";
        public string RegistrationDateStartString = "";
        public DateTime RegistrationDateStart = DateTime.Now;
        public DateTime DateNow = DateTime.Now;
        public string RegisterAppInfo = "";
        public string UnregisteredAppInfo = "";
        public int TrialDaysLeft = 0;
        public int TrialDaysTotal = System.Convert.ToInt32(GlobalAppRegistration.TrialDaysTotals);
        public int TrialDay = 0;
        public string TrialDayInfo = "";
        public string HomePath = "";

        public void SetEnvironment() {
            string HomePathX = System.Environment.GetEnvironmentVariable("HOMEPATH");
            string HomeDrive = System.Environment.GetEnvironmentVariable("HOMEDRIVE");
            // Yields HOMEDRIVE + HOMEPATH + a fixed subfolder with a trailing separator, e.g. C: +
            // \Users\x gives C:\Users\x\<subfolder>\, so callers can append the file name
            // directly.
            HomePath = HomeDrive + HomePathX + Path.DirectorySeparatorChar + "ReynoldTech" + Path.DirectorySeparatorChar;
            try {
                // CreateDirectory does nothing when the folder exists; any failure is swallowed
                // and only surfaces when the file is later read or written.
                System.IO.Directory.CreateDirectory(HomePath);
            }
            catch (Exception eX) { }
        }

        /// <summary>
        /// Only "New" and "Trial" act; any other value returns without a dialog. For "Trial",
        /// Expired must already have been set by CheckRegistration.
        /// </summary>
        public void ShowUnregisteredInfo(string RegistrationTypeNow) { 
            // non-trial version or trial showed but expired
            if (RegistrationTypeNow == "New") {
                GetNewRegistration();
            }
            else if (RegistrationTypeNow == "Trial") {
                if (Expired) AppExpired();
                else   AppTrial();
            }
        }

        public void AppTrial() {
            UnregisteredAppForm UnregApp = new UnregisteredAppForm();
            UnregApp.Text = RegistrationType + " Version";
            UnregApp.GetFreeTrialButton.Visible = false;
            UnregApp.ShowDialog();
            // Rechecks after the modal dialog closes, because its buttons may have written a new
            // registration file through a different AppRegistration instance.
            CheckRegistration();
        }

        public void AppExpired() {
            UnregisteredAppForm UnregApp = new UnregisteredAppForm();
            // TrialDaysLeft is negative once expired, so negating it gives the days past the end,
            // e.g. -3 becomes 3.
            UnregApp.Text = "Your PicRename " + RegistrationType + " has Expired " + System.Convert.ToString(TrialDaysLeft * -1) + " days ago.";
            UnregApp.ContinueTrialButton.Visible = false;
            UnregApp.GetFreeTrialButton.Visible = false;
            UnregApp.UnregisteredInformationTextBox.Text =
                "We hope you enjoyed the FREE trial, PicRename has now expired, please register to continue using this program.  Thank you.\r\n\r\n\r\n";
            UnregApp.UnregisteredInformationTextBox.Text +=
                "If you have already purchased a registration, thank you.  Per email instructions you received from AlveTra, please click on the REGISTER button below to complete your purchase.\r\n";
            UnregApp.ShowDialog();
            CheckRegistration();
        }

        public void GetNewRegistration() {
            UnregisteredAppForm UnregApp = new UnregisteredAppForm();
            UnregApp.Text = "New Registration Request";
            UnregApp.PurchaseRegistrationButton.Visible = false;
            UnregApp.ContinueTrialButton.Visible = false;
            UnregApp.RegisterButton.Visible = false;
            UnregApp.UnregisteredInformationTextBox.Text = "Please click the button below to get your " + GlobalAppRegistration.TrialDaysTotals + " day free trial.";
            UnregApp.ShowDialog();
            CheckRegistration();
        }

        public void RegisterNow() {
            RegisterAppForm RegisterApp = new RegisterAppForm();
            RegisterApp.RegistrationNameLabel.Visible = false;
            RegisterApp.RegisteredNameTextBox.Visible = false;
            RegisterApp.RegistrationInformationTextBox.Text = "Please enter the email address that you used to get your free trial.  ";
            RegisterApp.RegistrationInformationTextBox.Text += "Registering will use one of your purchased registration licenses.  ";
            RegisterApp.RegistrationInformationTextBox.Text += "Thank you for your patronage.";
            RegisterApp.ShowDialog();
        }

        public void GetFreeTrialNow() {
            RegisterAppForm RegisterApp = new RegisterAppForm();
            RegisterApp.RegistrationNameLabel.Visible = false;
            RegisterApp.RegisteredNameTextBox.Visible = false;
            RegisterApp.RegistrationInformationTextBox.Text = "You are registering this computer to use PicRename for a " + TrialDaysTotal + " day free trial.";
            RegisterApp.ShowDialog();
        }

        /// <summary>
        /// Connect to the server and get the registration license
        /// </summary>
        public void RegisterOnline(string RegisteredName, string RegisteredEmail, WebBrowser RegisterWebBrowser) {
            GetInfo MachInfo = new GetInfo();   // MachineInfo Class

            // Machine Attributes
            string SerialNumber = MachInfo.GetVolumeSerial("c");
            string TargetID = MachInfo.GetCPUId();
            string MACAddress = MachInfo.GetMACAddress();

            // Registration Data
            string RegInfo = "";
            // Each line is a two-letter tag plus '=', so CheckRegistration can strip the first
            // three characters; it also reads two more lines, type and start date, from the stored
            // key.
            RegInfo += "SN=" + SerialNumber + "\n";
            RegInfo += "CI=" + TargetID + "\n";
            RegInfo += "MA=" + MACAddress + "\n";
            RegInfo += "RE=" + RegisteredEmail + "\n";

            // build REGKEY
            try {
                string BuildRegData = RSACrypt.EncryptData(RegInfo);
                // UrlEncode keeps characters in the encrypted text such as '+', '/' or '=' from
                // breaking the query string.
                string BuildRegDataEncoded = System.Web.HttpUtility.UrlEncode(BuildRegData);

                string TargetURL = GlobalAppRegistration.TargetURLBase + @"?RegInfo=" + BuildRegDataEncoded;
                // Navigate only starts loading; the key is picked up later by BrowserNavigated.
                // Any exception in this block is swallowed, so the user sees no error.
                RegisterWebBrowser.Navigate(TargetURL);
            }
            catch (Exception eX) { }
        }

        public bool CheckRegistration() {
            SetEnvironment();
            bool CheckReg = false;
            // A missing or unreadable file gives an empty string; any exception in the try block
            // below leaves CheckReg false.
            string OriginalRegistrationInfo = LoadRegCode();
            try {
                string AppRegistrationInfo = RSACrypt.DecryptData(OriginalRegistrationInfo);
                string[] AppRegInfoArray = AppRegistrationInfo.Split('\n');

                // Fixed order in the decrypted text: serial, CPU id, MAC, email, type, start date,
                // each with a three-character tag removed. Fewer than six lines throws, and the
                // check fails.
                SN = AppRegInfoArray[0].Substring(3);
                CPUId = AppRegInfoArray[1].Substring(3);
                MACAddress = AppRegInfoArray[2].Substring(3);
                RegisteredEmail = AppRegInfoArray[3].Substring(3);
                RegistrationType = AppRegInfoArray[4].Substring(3);
                RegistrationDateStartString = AppRegInfoArray[5].Substring(3);
                RegistrationDateStart = System.Convert.ToDateTime(RegistrationDateStartString);
                DateTime DateNow = System.DateTime.Now;
                TimeSpan ts = DateNow - RegistrationDateStart;
                // Convert.ToInt32 rounds to the nearest whole number, ties to even: 29.4 gives 29,
                // 29.6 gives 30 and 2.5 gives 2. With 30 total days and a start 31.6 days ago,
                // TrialDay is 32 and TrialDaysLeft is -2, so Expired becomes true. With 0 days
                // left it is not yet expired.
                TrialDay = System.Convert.ToInt32(ts.TotalDays);

                TrialDaysLeft = TrialDaysTotal - TrialDay;

                if (TrialDaysLeft < 0) Expired = true;
                else Expired = false;

                // Uses the singular "day" only when exactly one day is left.
                if (TrialDaysLeft == 1) { TrialDayInfo = "(Day " + TrialDay.ToString() + " of " + TrialDaysTotal.ToString() + " with " + TrialDaysLeft.ToString() + " day left)"; }
                else { TrialDayInfo = "(Day " + TrialDay.ToString() + " of " + TrialDaysTotal.ToString() + " with " + TrialDaysLeft.ToString() + " days left)"; }

                // The fields above are filled even when this hardware comparison fails, so
                // TrialDaysLeft and Expired stay usable by the dialogs.
                GetInfo MachInfo = new MachineInfo.GetInfo();
                string TestSerialNumber = MachInfo.GetVolumeSerial("c"); 
                string TestCPUId = MachInfo.GetCPUId();
                string TestMACAddress = MachInfo.GetMACAddress();

                // All three hardware values must match the current machine and the type must be
                // exactly "Pro" or "Trial". An expired trial still passes here, so callers check
                // Expired separately.
                if (TestSerialNumber == SN && TestCPUId == CPUId && TestMACAddress == MACAddress && (RegistrationType == "Pro" ||  RegistrationType == "Trial"))
                    CheckReg = true;
            }
            catch (Exception eX) { }
            Registered = CheckReg;
            return CheckReg;
        }

        /// <summary>
        /// Load the xml encrypted Registration file from local user storage 
        /// </summary>
        private string LoadRegCode() {
            SetEnvironment();
            string tempString = "";

            try {
                // Reads the whole file and keeps the text of the last Info element it finds; other
                // elements are ignored.
                XmlTextReader reader = new XmlTextReader(HomePath + GlobalAppRegistration.RegCodeFile);
                // A null XmlResolver stops the reader from resolving external DTDs or entities.
                reader.XmlResolver = null;
                while (reader.Read()) {
                    switch (reader.NodeType) {
                        case XmlNodeType.Element: // The node is an element.
                            switch (reader.Name) {
                                case "Info":
                                    tempString = reader.ReadString();
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                reader.Close();
            }
            catch (Exception eX) { }
            finally {}
            return tempString;
        }

        /// <summary>
        /// Save the xml encrypted Registration file to a local user storage 
        /// </summary>
        public void BrowserNavigated(WebBrowser RegisterWebBrowser) {
            // Sets HomePath even if this instance never ran CheckRegistration.
            SetEnvironment();

            string BrowserOutput = "";
            string RegKeyFound = "";
            BrowserOutput = RegisterWebBrowser.DocumentText;
            string S1Start = "RegKeyLabel\">";
            string S1End = "</span>---- end ----";
            int S1StartLocation = BrowserOutput.IndexOf(S1Start);
            int S1EndLocation = BrowserOutput.IndexOf(S1End);
            // Returns without writing when the start marker is missing or the first end marker
            // does not come after it, so a page with no key leaves any existing file untouched.
            if (S1StartLocation < 0 || S1EndLocation < S1StartLocation + S1Start.Length) return;
            int RegKeyStartLocation = S1StartLocation + S1Start.Length;
            int RegKeyLength = S1EndLocation - RegKeyStartLocation;
            // Takes the text strictly between the markers. For example, a start at 100 with the
            // 13-character start marker and an end at 150 gives Substring(113, 37).
            RegKeyFound = BrowserOutput.Substring(RegKeyStartLocation, RegKeyLength);
            // Write the registration key to the registration file

            XmlTextWriter XmlRegWriter = new XmlTextWriter(HomePath + GlobalAppRegistration.RegCodeFile, null);
            // Start Document
            XmlRegWriter.WriteStartDocument();
            // Main Node
            XmlRegWriter.WriteStartElement("RegCode");
            // Overwrites the file with one RegCode root holding one Info element, which is the
            // shape LoadRegCode reads.
            XmlRegWriter.WriteElementString("Info", RegKeyFound);
            XmlRegWriter.WriteEndElement();
            XmlRegWriter.WriteEndDocument();
            XmlRegWriter.Close();
        }
    }
}
