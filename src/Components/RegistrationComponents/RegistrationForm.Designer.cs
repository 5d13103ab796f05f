namespace PicRename
{
    partial class RegisterAppForm
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RegisterAppForm));
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.RegisterButton = new System.Windows.Forms.Button();
            this.RegisteredNameTextBox = new System.Windows.Forms.TextBox();
            this.RegistrationNameLabel = new System.Windows.Forms.Label();
            this.RegistrationEmailLabel = new System.Windows.Forms.Label();
            this.RegisteredEmailTextBox = new System.Windows.Forms.TextBox();
            this.RegisterWebBrowser = new System.Windows.Forms.WebBrowser();
            this.RegistrationInformationTextBox = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(12, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(237, 242);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // RegisterButton
            // 
            this.RegisterButton.Location = new System.Drawing.Point(350, 231);
            this.RegisterButton.Name = "RegisterButton";
            this.RegisterButton.Size = new System.Drawing.Size(75, 23);
            this.RegisterButton.TabIndex = 2;
            this.RegisterButton.Text = "Register";
            this.RegisterButton.UseVisualStyleBackColor = true;
            this.RegisterButton.Click += new System.EventHandler(this.RegisterButton_Click);
            // 
            // RegisteredNameTextBox
            // 
            this.RegisteredNameTextBox.Location = new System.Drawing.Point(259, 158);
            this.RegisteredNameTextBox.Name = "RegisteredNameTextBox";
            this.RegisteredNameTextBox.Size = new System.Drawing.Size(257, 20);
            this.RegisteredNameTextBox.TabIndex = 3;
            // 
            // RegistrationNameLabel
            // 
            this.RegistrationNameLabel.AutoSize = true;
            this.RegistrationNameLabel.Location = new System.Drawing.Point(256, 139);
            this.RegistrationNameLabel.Name = "RegistrationNameLabel";
            this.RegistrationNameLabel.Size = new System.Drawing.Size(251, 13);
            this.RegistrationNameLabel.TabIndex = 5;
            this.RegistrationNameLabel.Text = "Registration Name: (Exactly how you want it shown)";
            // 
            // RegistrationEmailLabel
            // 
            this.RegistrationEmailLabel.AutoSize = true;
            this.RegistrationEmailLabel.Location = new System.Drawing.Point(256, 185);
            this.RegistrationEmailLabel.Name = "RegistrationEmailLabel";
            this.RegistrationEmailLabel.Size = new System.Drawing.Size(60, 13);
            this.RegistrationEmailLabel.TabIndex = 7;
            this.RegistrationEmailLabel.Text = "Your Email:";
            // 
            // RegisteredEmailTextBox
            // 
            this.RegisteredEmailTextBox.Location = new System.Drawing.Point(259, 202);
            this.RegisteredEmailTextBox.Name = "RegisteredEmailTextBox";
            this.RegisteredEmailTextBox.Size = new System.Drawing.Size(257, 20);
            this.RegisteredEmailTextBox.TabIndex = 8;
            // 
            // RegisterWebBrowser
            // 
            this.RegisterWebBrowser.Location = new System.Drawing.Point(22, 24);
            this.RegisterWebBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.RegisterWebBrowser.Name = "RegisterWebBrowser";
            this.RegisterWebBrowser.Size = new System.Drawing.Size(125, 62);
            this.RegisterWebBrowser.TabIndex = 9;
            this.RegisterWebBrowser.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.RegisterWebBrowser_Navigated);
            // 
            // RegistrationInformationTextBox
            // 
            this.RegistrationInformationTextBox.Location = new System.Drawing.Point(259, 13);
            this.RegistrationInformationTextBox.Multiline = true;
            this.RegistrationInformationTextBox.Name = "RegistrationInformationTextBox";
            this.RegistrationInformationTextBox.ReadOnly = true;
            this.RegistrationInformationTextBox.Size = new System.Drawing.Size(257, 116);
            this.RegistrationInformationTextBox.TabIndex = 10;
            // 
            // RegisterAppForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(528, 268);
            this.Controls.Add(this.RegistrationInformationTextBox);
            this.Controls.Add(this.RegisteredEmailTextBox);
            this.Controls.Add(this.RegistrationEmailLabel);
            this.Controls.Add(this.RegistrationNameLabel);
            this.Controls.Add(this.RegisteredNameTextBox);
            this.Controls.Add(this.RegisterButton);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.RegisterWebBrowser);
            this.Name = "RegisterAppForm";
            this.Text = "Register PicRename";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Button RegisterButton;
        public System.Windows.Forms.TextBox RegisteredNameTextBox;
        public System.Windows.Forms.Label RegistrationNameLabel;
        public System.Windows.Forms.Label RegistrationEmailLabel;
        public System.Windows.Forms.TextBox RegisteredEmailTextBox;
        private System.Windows.Forms.WebBrowser RegisterWebBrowser;
        public System.Windows.Forms.TextBox RegistrationInformationTextBox;
    }
}
