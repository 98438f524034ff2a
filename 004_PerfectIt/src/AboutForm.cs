/*
 * Shows a fixed-size dialog with the running assembly's four-part version and the license details
 * the caller passes in. The constructor first builds the designer controls, then appends its
 * values to the label texts those controls already hold. A window-message hook stops the border
 * from being dragged to resize the dialog.
 */
using System;
using System.Windows.Forms;
using System.Reflection;

namespace IxvoTro
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label labVersionNo;
        private System.Windows.Forms.Label labVersion;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label labLicense;
        private System.Windows.Forms.Label labLicenseNumber;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label labExpiry;
        private System.ComponentModel.IContainer components = null;

		public AboutForm(String strNameOfLicense, String strTypeOfLicense, DateTime expiry)
        {
            // Must run first: every later line appends to label texts that InitializeComponent
            // sets.
            InitializeComponent();

            Assembly myAssembly = Assembly.GetExecutingAssembly();
            AssemblyName myAssemblyName = myAssembly.GetName();

            string major = myAssemblyName.Version.Major.ToString();
            string minor = myAssemblyName.Version.Minor.ToString();
            string build = myAssemblyName.Version.Build.ToString();
            string revision = myAssemblyName.Version.Revision.ToString();
            labVersion.Text += major + "." + minor + "." + build + "." + revision;

            // The license-type argument goes to labLicense and the name argument to
            // labLicenseNumber.
            labLicense.Text += strTypeOfLicense;
            labLicenseNumber.Text += strNameOfLicense;

            // DateTime.MinValue is the marker for a license with no expiry date.
            if (expiry == DateTime.MinValue)
            {
                labExpiry.Text += "Never";
            }
            else
            {
                labExpiry.Visible = true;
                labExpiry.Text += expiry.ToLongDateString();
            }

            // When the Solriza setting is on, the caption of the version group and the window
            // title are replaced.
            if (global::IxvoTro.Properties.Settings.Default.Solriza)
            {
                groupBox1.Text = "Solriza";
                this.Text = "About Solriza plug-in";
            }

        }

		protected override void WndProc(ref Message m)
		{
			// The default handling runs first, so the hit-test result it produces exists before it
			// is overridden below.
			base.WndProc(ref m);

			// report the sizing borders as a plain border so the dialog cannot be resized
			if (m.Msg == 132)
			{
				int hitTestValue = m.Result.ToInt32();
				if (hitTestValue >= 10 && hitTestValue <= 17)
					m.Result = new IntPtr(18);
			}
		}

		private void OnOk(object sender, EventArgs e)
		{
			// Setting DialogResult makes ShowDialog return OK to the caller.
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.labVersionNo = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.labLicense = new System.Windows.Forms.Label();
            this.labLicenseNumber = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.labExpiry = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.labVersionNo);
            this.groupBox1.Controls.Add(this.labVersion);
            this.groupBox1.Location = new System.Drawing.Point(10, 25);
            this.groupBox1.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox1.Size = new System.Drawing.Size(245, 70);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Perfect It";
            // 
            // labVersionNo
            // 
            this.labVersionNo.AutoSize = true;
            this.labVersionNo.Location = new System.Drawing.Point(9, 46);
            this.labVersionNo.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labVersionNo.Name = "labVersionNo";
            this.labVersionNo.Size = new System.Drawing.Size(173, 13);
            this.labVersionNo.TabIndex = 1;
            this.labVersionNo.Text = "    PerfectIt 3     version  :    ";
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.Location = new System.Drawing.Point(9, 21);
            this.labVersion.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labVersion.Name = "labVersion";
            this.labVersion.Size = new System.Drawing.Size(48, 13);
            this.labVersion.TabIndex = 0;
            this.labVersion.Text = "Version";
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.labExpiry);
            this.groupBox2.Controls.Add(this.labLicense);
            this.groupBox2.Controls.Add(this.labLicenseNumber);
            this.groupBox2.Location = new System.Drawing.Point(10, 100);
            this.groupBox2.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox2.Size = new System.Drawing.Size(245, 101);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "License Details";
            // 
            // labLicense
            // 
            this.labLicense.AutoSize = true;
            this.labLicense.Location = new System.Drawing.Point(9, 46);
            this.labLicense.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labLicense.Name = "labLicense";
            this.labLicense.Size = new System.Drawing.Size(73, 13);
            this.labLicense.TabIndex = 1;
            this.labLicense.Text = "    Licensed to: ";
            // 
            // labLicenseNumber
            // 
            this.labLicenseNumber.AutoSize = true;
            this.labLicenseNumber.Location = new System.Drawing.Point(9, 21);
            this.labLicenseNumber.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labLicenseNumber.Name = "labLicenseNumber";
            this.labLicenseNumber.Size = new System.Drawing.Size(68, 13);
            this.labLicenseNumber.TabIndex = 0;
            this.labLicenseNumber.Text = "License:";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(188, 208);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(68, 24);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.OnOk);
            // 
            // labExpiry
            // 
            this.labExpiry.AutoSize = true;
            this.labExpiry.Location = new System.Drawing.Point(9, 71);
            this.labExpiry.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.labExpiry.Name = "labExpiry";
            this.labExpiry.Size = new System.Drawing.Size(86, 13);
            this.labExpiry.TabIndex = 2;
            this.labExpiry.Text = "    Expires: ";
            // 
            // AboutForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(265, 241);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "About PerfectIt 3";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
