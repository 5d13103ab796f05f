/*
 * Modal dialog for unlicensed or trial use. Callers hide buttons and set texts before ShowDialog.
 * The register and trial handlers open the matching dialog through the form's own AppRegistration
 * and then close this form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PicRename
{
    public class UnregisteredAppForm : Form
    {
        private PictureBox pictureBox1;
        public Button RegisterButton;
        public TextBox UnregisteredInformationTextBox;
        public Button GetFreeTrialButton;
        public Button PurchaseRegistrationButton;
        public Button ContinueTrialButton;
        /// <summary>
        /// This instance is separate from the caller's; results reach the caller only through the
        /// registration file, which the caller rereads.
        /// </summary>
        AppRegistration AppReg = new AppRegistration();
        private IContainer components = null;

        public UnregisteredAppForm()
        {
            InitializeComponent();
            // Default text, which callers may replace or append to after construction.
            UnregisteredInformationTextBox.Text = GlobalAppRegistration.UnregisteredInfo;
        }

        private void RegisterButton_Click(object sender, EventArgs e)
        {
            AppReg.RegisterNow();
            this.Close();
        }

        private void GetFreeTrialButton_Click(object sender, EventArgs e)
        {
            AppReg.GetFreeTrialNow();
            this.Close();
        }

        private void PurchaseRegistrationButton_Click(object sender, EventArgs e)
        {
            // Opens the purchase page through the shell and leaves this dialog open.
            System.Diagnostics.Process.Start(GlobalAppRegistration.PurchasePage);
        }

        private void ContinueTrialButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(UnregisteredAppForm));
            this.pictureBox1 = new PictureBox();
            this.RegisterButton = new Button();
            this.UnregisteredInformationTextBox = new TextBox();
            this.GetFreeTrialButton = new Button();
            this.PurchaseRegistrationButton = new Button();
            this.ContinueTrialButton = new Button();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(237, 242);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 1;
            this.pictureBox1.TabStop = false;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new Point(259, 204);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new Size(257, 23);
            this.RegisterButton.TabIndex = 3;
            this.RegisterButton.Text = "Register";
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new EventHandler(this.RegisterButton_Click);
            // 
            // UnregisteredInformationTextBox
            // 
            this.UnregisteredInformationTextBox.Location = new Point(259, 12);
            this.UnregisteredInformationTextBox.Multiline = true;
            this.UnregisteredInformationTextBox.Name = "UnregisteredInformationTextBox";
            this.UnregisteredInformationTextBox.ReadOnly = true;
            this.UnregisteredInformationTextBox.Size = new Size(257, 128);
            this.UnregisteredInformationTextBox.TabIndex = 11;
            // 
            // GetFreeTrialButton
            // 
            this.GetFreeTrialButton.Location = new Point(259, 146);
            this.GetFreeTrialButton.Name = "GetFreeTrialButton";
            this.GetFreeTrialButton.Size = new Size(257, 23);
            this.GetFreeTrialButton.TabIndex = 12;
            this.GetFreeTrialButton.Text = "Get A Free Trial";
            this.GetFreeTrialButton.UseVisualStyleBackColor = true;
            this.GetFreeTrialButton.Click += new EventHandler(this.GetFreeTrialButton_Click);
            // 
            // PurchaseRegistrationButton
            // 
            this.PurchaseRegistrationButton.Location = new Point(259, 175);
            this.PurchaseRegistrationButton.Name = "PurchaseRegistrationButton";
            this.PurchaseRegistrationButton.Size = new Size(257, 23);
            this.PurchaseRegistrationButton.TabIndex = 13;
            this.PurchaseRegistrationButton.Text = "Purchase A Registration";
            this.PurchaseRegistrationButton.UseVisualStyleBackColor = true;
            this.PurchaseRegistrationButton.Click += new EventHandler(this.PurchaseRegistrationButton_Click);
            // 
            // ContinueTrialButton
            // 
            this.ContinueTrialButton.Location = new Point(259, 233);
            this.ContinueTrialButton.Name = "ContinueTrialButton";
            this.ContinueTrialButton.Size = new Size(257, 23);
            this.ContinueTrialButton.TabIndex = 14;
            this.ContinueTrialButton.Text = "Continue Free Trial";
            this.ContinueTrialButton.UseVisualStyleBackColor = true;
            this.ContinueTrialButton.Click += new EventHandler(this.ContinueTrialButton_Click);
            // 
            // UnregisteredAppForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(528, 268);
            this.Controls.Add(this.ContinueTrialButton);
            this.Controls.Add(this.PurchaseRegistrationButton);
            this.Controls.Add(this.GetFreeTrialButton);
            this.Controls.Add(this.UnregisteredInformationTextBox);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.pictureBox1);
            this.Name = "UnregisteredAppForm";
            this.Text = "UnregisteredForm";
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
