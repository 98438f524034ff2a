namespace IxvoTro
{
    partial class WaitForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WaitForm));
            this.pbWait = new System.Windows.Forms.ProgressBar();
            this.lblWait = new System.Windows.Forms.Label();
            this.lblTitle = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // pbWait
            // 
            this.pbWait.Location = new System.Drawing.Point(21, 82);
            this.pbWait.Margin = new System.Windows.Forms.Padding(2);
            this.pbWait.Name = EmbeddedStrings.GetString(-1637620672);
            this.pbWait.Size = new System.Drawing.Size(238, 26);
            this.pbWait.TabIndex = 0;
            // 
            // lblWait
            // 
            this.lblWait.AutoSize = true;
            this.lblWait.Font = new System.Drawing.Font(EmbeddedStrings.GetString(-1637659270), 7.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblWait.Location = new System.Drawing.Point(21, 16);
            this.lblWait.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblWait.Name = EmbeddedStrings.GetString(-1637620611);
            this.lblWait.Size = new System.Drawing.Size(212, 13);
            this.lblWait.TabIndex = 1;
            this.lblWait.Text = EmbeddedStrings.GetString(-1637620626);
            // 
            // lblTitle
            // 
            this.lblTitle.Location = new System.Drawing.Point(21, 37);
            this.lblTitle.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblTitle.Name = EmbeddedStrings.GetString(-1637658509);
            this.lblTitle.Size = new System.Drawing.Size(238, 43);
            this.lblTitle.TabIndex = 2;
            this.lblTitle.Text = EmbeddedStrings.GetString(-1637620688);
            // 
            // WaitForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(281, 126);
            this.ControlBox = false;
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.lblWait);
            this.Controls.Add(this.pbWait);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(EmbeddedStrings.GetString(-1637675403))));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedStrings.GetString(-1637620786);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = EmbeddedStrings.GetString(-1637620737);
            this.Load += new System.EventHandler(this.WaitForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ProgressBar pbWait;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.Label lblTitle;
    }
}
