using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Models;
using TorvoTor.Logging;
using IxvoTro.Licensing;

namespace IxvoTro
{
    // Takes a licence key and the buyer's email address, checks the key, has the licensing server
    // activate it and installs it. OK once a licence is installed.
    public class RegisterForm : Form
    {
        private readonly ILoggerService logger;
        private readonly ILicenseActivationService licenseActivationService;
        private readonly ILicenseRegistration licenseRegistration;
        private readonly ILicenseModel licenseModel;

        public bool HitError { get; private set; }

        public RegisterForm(ILoggerService logger, ILicenseActivationService licenseActivationService, ILicenseRegistration licenseRegistration, ILicenseModel licenseModel)
        {
            this.logger = logger;
            this.licenseActivationService = licenseActivationService;
            this.licenseRegistration = licenseRegistration;
            this.licenseModel = licenseModel;
            InitializeComponent();
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            try
            {
                var license = licenseRegistration.ReadLicenseKey(txtKey.Text);
                if (license == null)
                {
                    labStatus.Text = "This is not a licence key. Please check that you copied all of it.";
                    return;
                }
                if (!licenseRegistration.VerifyLicense(license))
                {
                    labStatus.Text = "This licence key is not valid.";
                    return;
                }
                if (!licenseActivationService.ActivateLicense(txtEmail.Text.Trim(), license))
                {
                    labStatus.Text = "The licence could not be activated: the licensing server refused it or could not be reached.";
                    return;
                }

                licenseRegistration.InstallLicense(license);
                if (licenseRegistration.HitError)
                {
                    HitError = true;
                    DialogResult = DialogResult.Abort;
                    return;
                }
                licenseModel.CurrentLicense = license;
                DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                logger.LogError(ex);
                HitError = true;
                DialogResult = DialogResult.Abort;
            }
        }

        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.Windows.Forms.Label labEmail;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label labKey;
        private System.Windows.Forms.TextBox txtKey;
        private System.Windows.Forms.Label labStatus;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnCancel;

        private void InitializeComponent()
        {
            this.labEmail = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.labKey = new System.Windows.Forms.Label();
            this.txtKey = new System.Windows.Forms.TextBox();
            this.labStatus = new System.Windows.Forms.Label();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labEmail
            // 
            this.labEmail.AutoSize = true;
            this.labEmail.Location = new System.Drawing.Point(12, 15);
            this.labEmail.Name = "labEmail";
            this.labEmail.Text = "Email address:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(110, 12);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(300, 20);
            this.txtEmail.TabIndex = 0;
            // 
            // labKey
            // 
            this.labKey.AutoSize = true;
            this.labKey.Location = new System.Drawing.Point(12, 45);
            this.labKey.Name = "labKey";
            this.labKey.Text = "Licence key:";
            // 
            // txtKey
            // 
            this.txtKey.Location = new System.Drawing.Point(110, 42);
            this.txtKey.Multiline = true;
            this.txtKey.Name = "txtKey";
            this.txtKey.Size = new System.Drawing.Size(300, 60);
            this.txtKey.TabIndex = 1;
            // 
            // labStatus
            // 
            this.labStatus.Location = new System.Drawing.Point(12, 110);
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(398, 30);
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(254, 145);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(75, 23);
            this.btnRegister.TabIndex = 2;
            this.btnRegister.Text = "Register";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(335, 145);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            // 
            // RegisterForm
            // 
            this.AcceptButton = this.btnRegister;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(422, 180);
            this.Controls.Add(this.labEmail);
            this.Controls.Add(this.txtEmail);
            this.Controls.Add(this.labKey);
            this.Controls.Add(this.txtKey);
            this.Controls.Add(this.labStatus);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterForm";
            this.ShowInTaskbar = false;
            this.Text = "Register";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
