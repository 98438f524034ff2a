namespace IxvoTro
{
    partial class CurrentTestInfoPane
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
            this.TitleLabel = new System.Windows.Forms.Label();
            this.ProgressBar = new ProgressODoom.ProgressBarEx();
            this.progressPainter = new ProgressODoom.PlainProgressPainter();
            this.glossPainter = new ProgressODoom.RoundGlossPainter();
            this.borderPainter = new ProgressODoom.PlainBorderPainter();
            this.SuspendLayout();
            // 
            // TitleLabel
            // 
            this.TitleLabel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.TitleLabel.BackColor = System.Drawing.Color.White;
            this.TitleLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TitleLabel.Location = new System.Drawing.Point(8, 12);
            this.TitleLabel.Name = EmbeddedStrings.GetString(-1637673537);
            this.TitleLabel.Size = new System.Drawing.Size(222, 23);
            this.TitleLabel.TabIndex = 13;
            this.TitleLabel.Text = EmbeddedStrings.GetString(-1637673559);
            this.TitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ProgressBar
            // 
            this.ProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this.ProgressBar.Font = new System.Drawing.Font(EmbeddedStrings.GetString(-1637659270), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.ProgressBar.Location = new System.Drawing.Point(241, 12);
            this.ProgressBar.MarqueePercentage = 25;
            this.ProgressBar.MarqueeSpeed = 30;
            this.ProgressBar.MarqueeStep = 1;
            this.ProgressBar.Maximum = 100;
            this.ProgressBar.Minimum = 0;
            this.ProgressBar.Name = EmbeddedStrings.GetString(-1637659623);
            this.ProgressBar.ProgressPadding = 0;
            this.ProgressBar.ProgressPainter = this.progressPainter;
            this.ProgressBar.ProgressType = ProgressODoom.ProgressType.Smooth;
            this.ProgressBar.ShowPercentage = true;
            this.ProgressBar.Size = new System.Drawing.Size(51, 23);
            this.ProgressBar.TabIndex = 53;
            this.ProgressBar.TabStop = false;
            this.ProgressBar.Value = 0;
            // 
            // progressPainter
            // 
            this.progressPainter.Color = System.Drawing.Color.LimeGreen;
            this.progressPainter.GlossPainter = this.glossPainter;
            this.progressPainter.LeadingEdge = System.Drawing.Color.Transparent;
            this.progressPainter.ProgressBorderPainter = null;
            // 
            // glossPainter
            // 
            this.glossPainter.AlphaHigh = 240;
            this.glossPainter.AlphaLow = 0;
            this.glossPainter.Color = System.Drawing.Color.LightGreen;
            this.glossPainter.Style = ProgressODoom.GlossStyle.Both;
            this.glossPainter.Successor = null;
            this.glossPainter.TaperHeight = 4;
            // 
            // borderPainter
            // 
            this.borderPainter.Color = System.Drawing.Color.Black;
            this.borderPainter.RoundedCorners = false;
            this.borderPainter.Style = ProgressODoom.PlainBorderPainter.PlainBorderStyle.Flat;
            // 
            // CurrentTestInfoPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.TitleLabel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(0, 32);
            this.Name = EmbeddedStrings.GetString(-1637659594);
            this.Size = new System.Drawing.Size(300, 46);
            this.Resize += (sender, e) =>
            {
                this.TitleLabel.Location = new System.Drawing.Point(this.TitleLabel.Left, (this.Height - this.TitleLabel.Height) / 2);
                this.ProgressBar.Location = new System.Drawing.Point(this.ProgressBar.Left, (this.Height - this.ProgressBar.Height) / 2);
            };
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Label TitleLabel;
        internal ProgressODoom.ProgressBarEx ProgressBar;
        private ProgressODoom.PlainProgressPainter progressPainter;
        private ProgressODoom.RoundGlossPainter glossPainter;
        private ProgressODoom.PlainBorderPainter borderPainter;
    }
}
