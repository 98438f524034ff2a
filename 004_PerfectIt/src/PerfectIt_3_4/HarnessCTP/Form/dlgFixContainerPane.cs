using TorvoTor.PerfectIt.Core;
using System.Windows.Forms;

namespace IxvoTro
{
    public class FixContainerPane : UserControl
    {

        internal RadioButton lowerRadioButton;
        internal RadioButton upperRadioButton;

        internal GroupBox optionsGroup;
        internal Label lowerNoteLabel;
        internal Label upperNoteLabel;

        internal bool isLocked = false;
        private System.ComponentModel.IContainer components = null;

        public FixContainerPane()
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
            this.optionsGroup = new System.Windows.Forms.GroupBox();
            this.lowerNoteLabel = new System.Windows.Forms.Label();
            this.lowerRadioButton = new System.Windows.Forms.RadioButton();
            this.upperRadioButton = new System.Windows.Forms.RadioButton();
            this.upperNoteLabel = new System.Windows.Forms.Label();
            this.optionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // optionsGroup
            // 
            this.optionsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroup.Controls.Add(this.lowerNoteLabel);
            this.optionsGroup.Controls.Add(this.lowerRadioButton);
            this.optionsGroup.Controls.Add(this.upperRadioButton);
            this.optionsGroup.Controls.Add(this.upperNoteLabel);
            this.optionsGroup.Location = new System.Drawing.Point(8, 4);
            this.optionsGroup.Name = "gbHyphen";
            this.optionsGroup.Size = new System.Drawing.Size(284, 63);
            this.optionsGroup.TabIndex = 4;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = "Hyphens";
            // 
            // lowerNoteLabel
            // 
            this.lowerNoteLabel.AutoSize = true;
            this.lowerNoteLabel.Location = new System.Drawing.Point(4, 38);
            this.lowerNoteLabel.Name = "lblSuggestion";
            this.lowerNoteLabel.Size = new System.Drawing.Size(0, 13);
            this.lowerNoteLabel.TabIndex = 10;
            // 
            // lowerRadioButton
            // 
            this.lowerRadioButton.AutoSize = true;
            this.lowerRadioButton.Location = new System.Drawing.Point(5, 36);
            this.lowerRadioButton.Name = "rbChangeHyphens";
            this.lowerRadioButton.Size = new System.Drawing.Size(112, 17);
            this.lowerRadioButton.TabIndex = 5;
            this.lowerRadioButton.Text = "Change Hyphens";
            this.lowerRadioButton.UseVisualStyleBackColor = true;
            // 
            // upperRadioButton
            // 
            this.upperRadioButton.AutoSize = true;
            this.upperRadioButton.Location = new System.Drawing.Point(5, 16);
            this.upperRadioButton.Name = "rbIgnoreHyphens";
            this.upperRadioButton.Size = new System.Drawing.Size(105, 17);
            this.upperRadioButton.TabIndex = 4;
            this.upperRadioButton.Text = "Ignore Hyphens";
            this.upperRadioButton.UseVisualStyleBackColor = true;
            // 
            // upperNoteLabel
            // 
            this.upperNoteLabel.AutoSize = true;
            this.upperNoteLabel.Location = new System.Drawing.Point(4, 18);
            this.upperNoteLabel.MaximumSize = new System.Drawing.Size(268, 52);
            this.upperNoteLabel.Name = "lblIssue";
            this.upperNoteLabel.Size = new System.Drawing.Size(0, 13);
            this.upperNoteLabel.TabIndex = 9;
            // 
            // FixContainerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.optionsGroup);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FixContainerPane";
            this.Size = new System.Drawing.Size(300, 74);
            this.optionsGroup.ResumeLayout(false);
            this.optionsGroup.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
