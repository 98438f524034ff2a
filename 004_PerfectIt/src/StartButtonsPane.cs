using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// The buttons under the start instructions: start (or start again) the checks,
    /// show or hide the start options, and skip the current check.
    /// </summary>
    public class StartButtonsPane : UserControl
    {
        internal Button UpperButton;
        internal Button LowerButton;
        internal Button btnSkip;

        private System.ComponentModel.IContainer components = null;

        public StartButtonsPane()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.UpperButton = new System.Windows.Forms.Button();
            this.LowerButton = new System.Windows.Forms.Button();
            this.btnSkip = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // UpperButton
            // 
            this.UpperButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.UpperButton.Location = new System.Drawing.Point(10, 6);
            this.UpperButton.Name = "btnStart";
            this.UpperButton.Size = new System.Drawing.Size(130, 30);
            this.UpperButton.TabIndex = 0;
            this.UpperButton.Text = "Start checking";
            this.UpperButton.UseVisualStyleBackColor = true;
            // 
            // LowerButton
            // 
            this.LowerButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.LowerButton.Location = new System.Drawing.Point(190, 6);
            this.LowerButton.Name = "buttonShow";
            this.LowerButton.Size = new System.Drawing.Size(100, 30);
            this.LowerButton.TabIndex = 2;
            this.LowerButton.Text = "Show options";
            this.LowerButton.UseVisualStyleBackColor = true;
            // 
            // btnSkip
            // 
            this.btnSkip.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
            this.btnSkip.Location = new System.Drawing.Point(146, 6);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(40, 30);
            this.btnSkip.TabIndex = 1;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            // 
            // StartButtonsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.UpperButton);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.LowerButton);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "StartButtonsPane";
            this.Size = new System.Drawing.Size(300, 42);
            this.ResumeLayout(false);
        }
    }
}
