/*
 * A designer-built pane holding a group box with two radio buttons, each beside a bordered note
 * label, plus an instruction label and a caption below them. The fields are internal so that code
 * elsewhere in the assembly can reach them.
 */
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
        /// <summary>
        /// Hidden at start and placed exactly on lowerNoteLabel's bounds, just as EditableBox sits
        /// over the upper row, so showing either one covers the label beneath it.
        /// </summary>
        internal Label BespokeBox;
        internal TextBox EditableBox;
        internal Label lblAfterDescription;
        internal Label lbMainMatchInstructions;
        /// <summary>
        /// Starts hidden at the lower radio button's position.
        /// </summary>
        internal Label ddlMainMatchesOptions;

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
            this.BespokeBox = new System.Windows.Forms.Label();
            this.EditableBox = new System.Windows.Forms.TextBox();
            this.lblAfterDescription = new System.Windows.Forms.Label();
            this.lbMainMatchInstructions = new System.Windows.Forms.Label();
            this.ddlMainMatchesOptions = new System.Windows.Forms.Label();
            this.optionsGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // optionsGroup
            // 
            this.optionsGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.optionsGroup.Controls.Add(this.ddlMainMatchesOptions);
            this.optionsGroup.Controls.Add(this.lowerNoteLabel);
            this.optionsGroup.Controls.Add(this.lowerRadioButton);
            this.optionsGroup.Controls.Add(this.upperRadioButton);
            this.optionsGroup.Controls.Add(this.upperNoteLabel);
            this.optionsGroup.Controls.Add(this.BespokeBox);
            this.optionsGroup.Controls.Add(this.EditableBox);
            this.optionsGroup.Controls.Add(this.lblAfterDescription);
            this.optionsGroup.Controls.Add(this.lbMainMatchInstructions);
            this.optionsGroup.Location = new System.Drawing.Point(8, 4);
            this.optionsGroup.Name = "gbHyphen";
            this.optionsGroup.Size = new System.Drawing.Size(284, 130);
            this.optionsGroup.TabIndex = 4;
            this.optionsGroup.TabStop = false;
            this.optionsGroup.Text = "Hyphens";
            // 
            // lowerNoteLabel
            // 
            this.lowerNoteLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lowerNoteLabel.Location = new System.Drawing.Point(26, 81);
            this.lowerNoteLabel.Name = "lblSuggestion";
            this.lowerNoteLabel.Size = new System.Drawing.Size(252, 24);
            this.lowerNoteLabel.TabIndex = 10;
            // 
            // lowerRadioButton
            // 
            this.lowerRadioButton.AutoSize = true;
            this.lowerRadioButton.Location = new System.Drawing.Point(6, 84);
            this.lowerRadioButton.Name = "rbChangeHyphens";
            this.lowerRadioButton.Size = new System.Drawing.Size(17, 17);
            this.lowerRadioButton.TabIndex = 5;
            this.lowerRadioButton.UseVisualStyleBackColor = true;
            // 
            // upperRadioButton
            // 
            this.upperRadioButton.AutoSize = true;
            this.upperRadioButton.Location = new System.Drawing.Point(6, 58);
            this.upperRadioButton.Name = "rbIgnoreHyphens";
            this.upperRadioButton.Size = new System.Drawing.Size(17, 17);
            this.upperRadioButton.TabIndex = 4;
            this.upperRadioButton.UseVisualStyleBackColor = true;
            // 
            // upperNoteLabel
            // 
            this.upperNoteLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.upperNoteLabel.Location = new System.Drawing.Point(26, 55);
            this.upperNoteLabel.MaximumSize = new System.Drawing.Size(268, 52);
            this.upperNoteLabel.Name = "lblIssue";
            this.upperNoteLabel.Size = new System.Drawing.Size(252, 24);
            this.upperNoteLabel.TabIndex = 9;
            // 
            // BespokeBox
            // 
            this.BespokeBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BespokeBox.Location = new System.Drawing.Point(26, 81);
            this.BespokeBox.Name = "BespokeBox";
            this.BespokeBox.Size = new System.Drawing.Size(252, 24);
            this.BespokeBox.Visible = false;
            // 
            // EditableBox
            // 
            this.EditableBox.Location = new System.Drawing.Point(26, 53);
            this.EditableBox.Name = "EditableBox";
            this.EditableBox.Size = new System.Drawing.Size(252, 20);
            this.EditableBox.Visible = false;
            // 
            // lblAfterDescription
            // 
            this.lblAfterDescription.AutoSize = true;
            this.lblAfterDescription.Location = new System.Drawing.Point(24, 106);
            this.lblAfterDescription.Name = "lblAfterDescription";
            // 
            // lbMainMatchInstructions
            // 
            this.lbMainMatchInstructions.Location = new System.Drawing.Point(4, 17);
            this.lbMainMatchInstructions.Name = "lbMainMatchInstructions";
            this.lbMainMatchInstructions.Size = new System.Drawing.Size(274, 38);
            // 
            // ddlMainMatchesOptions
            // 
            this.ddlMainMatchesOptions.Location = new System.Drawing.Point(6, 84);
            this.ddlMainMatchesOptions.Name = "ddlMainMatchesOptions";
            this.ddlMainMatchesOptions.Size = new System.Drawing.Size(272, 27);
            this.ddlMainMatchesOptions.Visible = false;
            // 
            // FixContainerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.optionsGroup);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "FixContainerPane";
            this.Size = new System.Drawing.Size(300, 138);
            this.optionsGroup.ResumeLayout(false);
            this.optionsGroup.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
