using System;
using System.ComponentModel;
using System.Windows.Forms;
using TorvoTor.Licensing.Core;
using TorvoTor.Licensing.Core.Entities;
using TorvoTor.Licensing.Core.Extensions;
using TorvoTor.Licensing.Core.Models;
using TorvoTor.Logging;
using IxvoTro.Entities;
using IxvoTro.Licensing;

namespace IxvoTro
{
    // Shown before a job while the product runs on a trial or a subscription that ends.
    // OK: go on and ask no more; Cancel: go on this time; Abort: don't run the job.
    // An expired trial goes on only this time (with the one style sheet the pane leaves it);
    // an expired subscription goes on only once a new licence key is installed.
    public class NagScreen : Form
    {
        private readonly NagType nagType;
        private readonly ILoggerService logger;
        private readonly ILicenseActivationService licenseActivationService;
        private readonly ILicenseRegistration licenseRegistration;
        private readonly ILicenseModel licenseModel;

        public bool HitError { get; private set; }

        public NagScreen(NagType nagType, ILoggerService logger, ILicenseActivationService licenseActivationService, ILicenseRegistration licenseRegistration, ILicenseModel licenseModel)
        {
            this.nagType = nagType;
            this.logger = logger;
            this.licenseActivationService = licenseActivationService;
            this.licenseRegistration = licenseRegistration;
            this.licenseModel = licenseModel;
            InitializeComponent();

            switch (nagType)
            {
                case NagType.FreeTrial:
                    labMessage.Text = "You are using a trial version. " + DaysText(licenseModel.Trial.Expiry.DaysUntil()) + " left in your trial.";
                    btnContinue.Text = "Continue trial";
                    btnContinue.DialogResult = DialogResult.OK;
                    break;
                case NagType.FreeTrialExpired:
                    labMessage.Text = "Your trial has ended. Until you enter a licence key, only the default style sheet can be used.";
                    btnContinue.DialogResult = DialogResult.Cancel;
                    break;
                case NagType.SubscriptionExpiring:
                    labMessage.Text = "Your subscription ends in " + DaysText(((TimedLicenseProperties)licenseModel.CurrentLicense.LicenseProperties).Expiry.DaysUntil()) + ". Enter a new licence key to renew it.";
                    btnContinue.DialogResult = DialogResult.OK;
                    break;
                case NagType.SubscriptionExpired:
                    labMessage.Text = "Your subscription has ended. Enter a new licence key to go on.";
                    btnContinue.Visible = false;
                    break;
            }
        }

        private static string DaysText(int days)
        {
            return days == 1 ? "1 day" : days + " days";
        }

        private void btnRegister_Click(object sender, EventArgs e)
        {
            using (var form = new RegisterForm(logger, licenseActivationService, licenseRegistration, licenseModel))
            {
                form.StartPosition = FormStartPosition.CenterParent;
                DialogResult result = form.ShowDialog(this);
                if (form.HitError)
                {
                    HitError = true;
                    DialogResult = DialogResult.Abort;
                }
                else if (result == DialogResult.OK)
                {
                    DialogResult = DialogResult.OK;
                }
            }
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // closed from its title bar
            if (nagType == NagType.SubscriptionExpired && DialogResult != DialogResult.OK)
                DialogResult = DialogResult.Abort;
            base.OnFormClosing(e);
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

        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.Button btnContinue;
        private System.Windows.Forms.Button btnRegister;
        private System.Windows.Forms.Button btnClose;

        private void InitializeComponent()
        {
            this.labMessage = new System.Windows.Forms.Label();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnRegister = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labMessage
            // 
            this.labMessage.Location = new System.Drawing.Point(12, 12);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(398, 60);
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(12, 85);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(120, 23);
            this.btnContinue.TabIndex = 0;
            this.btnContinue.Text = "Continue";
            // 
            // btnRegister
            // 
            this.btnRegister.Location = new System.Drawing.Point(138, 85);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new System.Drawing.Size(150, 23);
            this.btnRegister.TabIndex = 1;
            this.btnRegister.Text = "Enter licence key...";
            this.btnRegister.Click += new System.EventHandler(this.btnRegister_Click);
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.btnClose.Location = new System.Drawing.Point(335, 85);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "Close";
            // 
            // NagScreen
            // 
            this.ClientSize = new System.Drawing.Size(422, 120);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.btnContinue);
            this.Controls.Add(this.btnRegister);
            this.Controls.Add(this.btnClose);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NagScreen";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licence";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
