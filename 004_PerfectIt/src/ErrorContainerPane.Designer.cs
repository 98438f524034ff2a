namespace IxvoTro
{
    partial class ErrorContainerPane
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
            this.ClearButton = new System.Windows.Forms.Button();
            this.NextButton = new System.Windows.Forms.Button();
            this.ProgressTrackBar = new System.Windows.Forms.TrackBar();
            this.grpError = new System.Windows.Forms.GroupBox();
            this.lblErrorSample = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.ProgressTrackBar)).BeginInit();
            this.grpError.SuspendLayout();
            this.SuspendLayout();
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ClearButton.Location = new System.Drawing.Point(240, 41);
            this.ClearButton.Name = EmbeddedStrings.GetString(-1637659608);
            this.ClearButton.Size = new System.Drawing.Size(53, 26);
            this.ClearButton.TabIndex = 18;
            this.ClearButton.Text = EmbeddedStrings.GetString(-1637659706);
            this.ClearButton.UseVisualStyleBackColor = true;
            // 
            // NextButton
            // 
            this.NextButton.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.NextButton.Location = new System.Drawing.Point(240, 9);
            this.NextButton.Name = EmbeddedStrings.GetString(-1637659702);
            this.NextButton.Size = new System.Drawing.Size(53, 26);
            this.NextButton.TabIndex = 17;
            this.NextButton.Text = EmbeddedStrings.GetString(-1637659676);
            this.NextButton.UseVisualStyleBackColor = true;
            // 
            // ProgressTrackBar
            // 
            this.ProgressTrackBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ProgressTrackBar.AutoSize = false;
            this.ProgressTrackBar.Location = new System.Drawing.Point(241, 74);
            this.ProgressTrackBar.Name = EmbeddedStrings.GetString(-1637659672);
            this.ProgressTrackBar.Size = new System.Drawing.Size(51, 22);
            this.ProgressTrackBar.TabIndex = 20;
            this.ProgressTrackBar.TabStop = false;
            this.ProgressTrackBar.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // grpError
            // 
            this.grpError.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpError.Controls.Add(this.lblErrorSample);
            this.grpError.Location = new System.Drawing.Point(8, 4);
            this.grpError.Name = EmbeddedStrings.GetString(-1637659771);
            this.grpError.Size = new System.Drawing.Size(221, 90);
            this.grpError.TabIndex = 19;
            this.grpError.TabStop = false;
            this.grpError.Text = EmbeddedStrings.GetString(-1637659714);
            // 
            // lblErrorSample
            // 
            this.lblErrorSample.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.lblErrorSample.Location = new System.Drawing.Point(6, 19);
            this.lblErrorSample.Name = EmbeddedStrings.GetString(-1637659818);
            this.lblErrorSample.Size = new System.Drawing.Size(209, 64);
            this.lblErrorSample.TabIndex = 2;
            this.lblErrorSample.Text = EmbeddedStrings.GetString(-1637659826);
            // 
            // ErrorContainerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.NextButton);
            this.Controls.Add(this.ProgressTrackBar);
            this.Controls.Add(this.grpError);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = EmbeddedStrings.GetString(-1637659806);
            this.Size = new System.Drawing.Size(300, 101);
            ((System.ComponentModel.ISupportInitialize)(this.ProgressTrackBar)).EndInit();
            this.grpError.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox grpError;
        internal System.Windows.Forms.Button ClearButton;
        internal System.Windows.Forms.Button NextButton;
        internal System.Windows.Forms.TrackBar ProgressTrackBar;
        private System.Windows.Forms.Label lblErrorSample;
    }
}
