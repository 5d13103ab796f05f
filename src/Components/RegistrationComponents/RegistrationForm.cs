/*
 * Registration dialog that shows the current registration info. On Register it passes the entered
 * name, the email and its embedded browser to AppRegistration. After the browser reports a
 * navigation, it lets AppRegistration process the page and then restarts the application.
 */
using System;
using System.Windows.Forms;

namespace PicRename
{
    public partial class RegisterAppForm : Form
    {
        public RegisterAppForm()
        {
            InitializeComponent();
            RegistrationInformationTextBox.Text = GlobalAppRegistration.RegistrationInfo;           
        }

        AppRegistration AppReg = new AppRegistration();

        /// <summary>
        /// Set to true only after a browser navigation has been handled, just before the restart.
        /// </summary>
        public bool RegAppNavigated = false;

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            AppReg.RegisterOnline(RegisteredNameTextBox.Text, RegisteredEmailTextBox.Text, RegisterWebBrowser);
        }

        private void RegisterWebBrowser_Navigated(object sender, WebBrowserNavigatedEventArgs e)
        {
            AppReg.BrowserNavigated(RegisterWebBrowser);
            RegAppNavigated = true;
            MessageBox.Show("PicRename must be restarted for the changes to take effect.");
            Application.Restart();
        }
    }
}
