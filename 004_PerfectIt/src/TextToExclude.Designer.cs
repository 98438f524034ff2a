namespace IxvoTro
{
    partial class TextToExclude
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextToExclude));
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.lblAdvice = new System.Windows.Forms.Label();
            this.grpFormatting = new System.Windows.Forms.GroupBox();
            this.ToggleItalics = new System.Windows.Forms.CheckBox();
            this.ToggleSpecialText = new System.Windows.Forms.CheckBox();
            this.grpReferences = new System.Windows.Forms.GroupBox();
            this.ToggleRef = new System.Windows.Forms.CheckBox();
            this.ToggleFootnotes = new System.Windows.Forms.CheckBox();
            this.grpStyle = new System.Windows.Forms.GroupBox();
            this.StyleName = new System.Windows.Forms.TextBox();
            this.grpSpecialCaps = new System.Windows.Forms.Label();
            this.grpQuotes = new System.Windows.Forms.GroupBox();
            this.ToggleSmartSingle = new System.Windows.Forms.CheckBox();
            this.ToggleSmartDouble = new System.Windows.Forms.CheckBox();
            this.ToggleGuillemet = new System.Windows.Forms.CheckBox();
            this.ToggleStraightSingle = new System.Windows.Forms.CheckBox();
            this.ToggleStraightDouble = new System.Windows.Forms.CheckBox();
            this.grpFormatting.SuspendLayout();
            this.grpReferences.SuspendLayout();
            this.grpStyle.SuspendLayout();
            this.grpQuotes.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Location = new System.Drawing.Point(119, 410);
            this.btnHelp.Margin = new System.Windows.Forms.Padding(2);
            this.btnHelp.Name = EmbeddedStrings.GetString(-1637667335);
            this.btnHelp.Size = new System.Drawing.Size(98, 24);
            this.btnHelp.TabIndex = 21;
            this.btnHelp.Text = EmbeddedStrings.GetString(-1637672865);
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(8, 410);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = EmbeddedStrings.GetString(-1637646380);
            this.btnCancel.Size = new System.Drawing.Size(98, 24);
            this.btnCancel.TabIndex = 20;
            this.btnCancel.Text = EmbeddedStrings.GetString(-1637659503);
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(230, 410);
            this.btnSave.Margin = new System.Windows.Forms.Padding(2);
            this.btnSave.Name = EmbeddedStrings.GetString(-1637646399);
            this.btnSave.Size = new System.Drawing.Size(98, 24);
            this.btnSave.TabIndex = 19;
            this.btnSave.Text = EmbeddedStrings.GetString(-1637646352);
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // lblAdvice
            // 
            this.lblAdvice.AutoSize = true;
            this.lblAdvice.Location = new System.Drawing.Point(6, 9);
            this.lblAdvice.Name = EmbeddedStrings.GetString(-1637670049);
            this.lblAdvice.Size = new System.Drawing.Size(200, 13);
            this.lblAdvice.TabIndex = 26;
            this.lblAdvice.Text = EmbeddedStrings.GetString(-1637619837);
            // 
            // grpFormatting
            // 
            this.grpFormatting.Controls.Add(this.ToggleItalics);
            this.grpFormatting.Controls.Add(this.ToggleSpecialText);
            this.grpFormatting.Location = new System.Drawing.Point(9, 103);
            this.grpFormatting.Margin = new System.Windows.Forms.Padding(2);
            this.grpFormatting.Name = EmbeddedStrings.GetString(-1637675252);
            this.grpFormatting.Padding = new System.Windows.Forms.Padding(2);
            this.grpFormatting.Size = new System.Drawing.Size(318, 81);
            this.grpFormatting.TabIndex = 30;
            this.grpFormatting.TabStop = false;
            this.grpFormatting.Text = EmbeddedStrings.GetString(-1637652746);
            // 
            // ToggleItalics
            // 
            this.ToggleItalics.AutoSize = true;
            this.ToggleItalics.Location = new System.Drawing.Point(7, 18);
            this.ToggleItalics.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleItalics.Name = EmbeddedStrings.GetString(-1637619886);
            this.ToggleItalics.Size = new System.Drawing.Size(53, 17);
            this.ToggleItalics.TabIndex = 17;
            this.ToggleItalics.Text = EmbeddedStrings.GetString(-1637627734);
            this.ToggleItalics.UseVisualStyleBackColor = true;
            // 
            // ToggleSpecialText
            // 
            this.ToggleSpecialText.Location = new System.Drawing.Point(7, 40);
            this.ToggleSpecialText.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleSpecialText.Name = EmbeddedStrings.GetString(-1637619889);
            this.ToggleSpecialText.Size = new System.Drawing.Size(304, 37);
            this.ToggleSpecialText.TabIndex = 16;
            this.ToggleSpecialText.Text = EmbeddedStrings.GetString(-1637619870);
            this.ToggleSpecialText.UseVisualStyleBackColor = true;
            // 
            // grpReferences
            // 
            this.grpReferences.Controls.Add(this.ToggleRef);
            this.grpReferences.Controls.Add(this.ToggleFootnotes);
            this.grpReferences.Location = new System.Drawing.Point(9, 36);
            this.grpReferences.Margin = new System.Windows.Forms.Padding(2);
            this.grpReferences.Name = EmbeddedStrings.GetString(-1637658851);
            this.grpReferences.Padding = new System.Windows.Forms.Padding(2);
            this.grpReferences.Size = new System.Drawing.Size(318, 62);
            this.grpReferences.TabIndex = 28;
            this.grpReferences.TabStop = false;
            this.grpReferences.Text = EmbeddedStrings.GetString(-1637620017);
            // 
            // ToggleRef
            // 
            this.ToggleRef.AutoSize = true;
            this.ToggleRef.Location = new System.Drawing.Point(7, 17);
            this.ToggleRef.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleRef.Name = EmbeddedStrings.GetString(-1637619993);
            this.ToggleRef.Size = new System.Drawing.Size(148, 17);
            this.ToggleRef.TabIndex = 14;
            this.ToggleRef.Text = EmbeddedStrings.GetString(-1637620067);
            this.ToggleRef.UseVisualStyleBackColor = true;
            // 
            // ToggleFootnotes
            // 
            this.ToggleFootnotes.AutoSize = true;
            this.ToggleFootnotes.Checked = true;
            this.ToggleFootnotes.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToggleFootnotes.Location = new System.Drawing.Point(7, 39);
            this.ToggleFootnotes.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleFootnotes.Name = EmbeddedStrings.GetString(-1637620035);
            this.ToggleFootnotes.Size = new System.Drawing.Size(141, 17);
            this.ToggleFootnotes.TabIndex = 16;
            this.ToggleFootnotes.Text = EmbeddedStrings.GetString(-1637620143);
            this.ToggleFootnotes.UseVisualStyleBackColor = true;
            // 
            // grpStyle
            // 
            this.grpStyle.Controls.Add(this.StyleName);
            this.grpStyle.Controls.Add(this.grpSpecialCaps);
            this.grpStyle.Location = new System.Drawing.Point(9, 322);
            this.grpStyle.Margin = new System.Windows.Forms.Padding(2);
            this.grpStyle.Name = EmbeddedStrings.GetString(-1637658815);
            this.grpStyle.Padding = new System.Windows.Forms.Padding(2);
            this.grpStyle.Size = new System.Drawing.Size(318, 79);
            this.grpStyle.TabIndex = 29;
            this.grpStyle.TabStop = false;
            this.grpStyle.Text = EmbeddedStrings.GetString(-1637620108);
            // 
            // StyleName
            // 
            this.StyleName.Location = new System.Drawing.Point(7, 50);
            this.StyleName.Margin = new System.Windows.Forms.Padding(2);
            this.StyleName.Name = EmbeddedStrings.GetString(-1637620101);
            this.StyleName.Size = new System.Drawing.Size(172, 20);
            this.StyleName.TabIndex = 18;
            // 
            // grpSpecialCaps
            // 
            this.grpSpecialCaps.Location = new System.Drawing.Point(4, 17);
            this.grpSpecialCaps.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.grpSpecialCaps.Name = EmbeddedStrings.GetString(-1637620204);
            this.grpSpecialCaps.Size = new System.Drawing.Size(309, 32);
            this.grpSpecialCaps.TabIndex = 17;
            this.grpSpecialCaps.Text = EmbeddedStrings.GetString(-1637620217);
            // 
            // grpQuotes
            // 
            this.grpQuotes.Controls.Add(this.ToggleSmartSingle);
            this.grpQuotes.Controls.Add(this.ToggleSmartDouble);
            this.grpQuotes.Controls.Add(this.ToggleGuillemet);
            this.grpQuotes.Controls.Add(this.ToggleStraightSingle);
            this.grpQuotes.Controls.Add(this.ToggleStraightDouble);
            this.grpQuotes.Location = new System.Drawing.Point(9, 189);
            this.grpQuotes.Margin = new System.Windows.Forms.Padding(2);
            this.grpQuotes.Name = EmbeddedStrings.GetString(-1637658713);
            this.grpQuotes.Padding = new System.Windows.Forms.Padding(2);
            this.grpQuotes.Size = new System.Drawing.Size(318, 128);
            this.grpQuotes.TabIndex = 27;
            this.grpQuotes.TabStop = false;
            this.grpQuotes.Text = EmbeddedStrings.GetString(-1637620252);
            // 
            // ToggleSmartSingle
            // 
            this.ToggleSmartSingle.AutoSize = true;
            this.ToggleSmartSingle.Location = new System.Drawing.Point(7, 83);
            this.ToggleSmartSingle.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleSmartSingle.Name = EmbeddedStrings.GetString(-1637620245);
            this.ToggleSmartSingle.Size = new System.Drawing.Size(124, 17);
            this.ToggleSmartSingle.TabIndex = 22;
            this.ToggleSmartSingle.Text = EmbeddedStrings.GetString(-1637620352);
            this.ToggleSmartSingle.UseVisualStyleBackColor = true;
            // 
            // ToggleSmartDouble
            // 
            this.ToggleSmartDouble.AutoSize = true;
            this.ToggleSmartDouble.Location = new System.Drawing.Point(7, 61);
            this.ToggleSmartDouble.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleSmartDouble.Name = EmbeddedStrings.GetString(-1637620397);
            this.ToggleSmartDouble.Size = new System.Drawing.Size(131, 17);
            this.ToggleSmartDouble.TabIndex = 21;
            this.ToggleSmartDouble.Text = EmbeddedStrings.GetString(-1637620408);
            this.ToggleSmartDouble.UseVisualStyleBackColor = true;
            // 
            // ToggleGuillemet
            // 
            this.ToggleGuillemet.AutoSize = true;
            this.ToggleGuillemet.Location = new System.Drawing.Point(7, 105);
            this.ToggleGuillemet.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleGuillemet.Name = EmbeddedStrings.GetString(-1637620453);
            this.ToggleGuillemet.Size = new System.Drawing.Size(87, 17);
            this.ToggleGuillemet.TabIndex = 20;
            this.ToggleGuillemet.Text = EmbeddedStrings.GetString(-1637620426);
            this.ToggleGuillemet.UseVisualStyleBackColor = true;
            // 
            // ToggleStraightSingle
            // 
            this.ToggleStraightSingle.AutoSize = true;
            this.ToggleStraightSingle.Location = new System.Drawing.Point(7, 39);
            this.ToggleStraightSingle.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleStraightSingle.Name = EmbeddedStrings.GetString(-1637620446);
            this.ToggleStraightSingle.Size = new System.Drawing.Size(131, 17);
            this.ToggleStraightSingle.TabIndex = 19;
            this.ToggleStraightSingle.Text = EmbeddedStrings.GetString(-1637620540);
            this.ToggleStraightSingle.UseVisualStyleBackColor = true;
            // 
            // ToggleStraightDouble
            // 
            this.ToggleStraightDouble.AutoSize = true;
            this.ToggleStraightDouble.Location = new System.Drawing.Point(7, 17);
            this.ToggleStraightDouble.Margin = new System.Windows.Forms.Padding(2);
            this.ToggleStraightDouble.Name = EmbeddedStrings.GetString(-1637620507);
            this.ToggleStraightDouble.Size = new System.Drawing.Size(142, 17);
            this.ToggleStraightDouble.TabIndex = 18;
            this.ToggleStraightDouble.Text = EmbeddedStrings.GetString(-1637620577);
            this.ToggleStraightDouble.UseVisualStyleBackColor = true;
            // 
            // TextToExclude
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(336, 443);
            this.Controls.Add(this.grpFormatting);
            this.Controls.Add(this.grpReferences);
            this.Controls.Add(this.grpStyle);
            this.Controls.Add(this.grpQuotes);
            this.Controls.Add(this.lblAdvice);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSave);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(EmbeddedStrings.GetString(-1637675403))));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedStrings.GetString(-1637620548);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EmbeddedStrings.GetString(-1637671753);
            this.grpFormatting.ResumeLayout(false);
            this.grpFormatting.PerformLayout();
            this.grpReferences.ResumeLayout(false);
            this.grpReferences.PerformLayout();
            this.grpStyle.ResumeLayout(false);
            this.grpStyle.PerformLayout();
            this.grpQuotes.ResumeLayout(false);
            this.grpQuotes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Label lblAdvice;
        private System.Windows.Forms.GroupBox grpFormatting;
        private System.Windows.Forms.CheckBox ToggleItalics;
        private System.Windows.Forms.CheckBox ToggleSpecialText;
        private System.Windows.Forms.GroupBox grpReferences;
        private System.Windows.Forms.CheckBox ToggleRef;
        private System.Windows.Forms.CheckBox ToggleFootnotes;
        private System.Windows.Forms.GroupBox grpStyle;
        private System.Windows.Forms.TextBox StyleName;
        private System.Windows.Forms.Label grpSpecialCaps;
        private System.Windows.Forms.GroupBox grpQuotes;
        private System.Windows.Forms.CheckBox ToggleSmartSingle;
        private System.Windows.Forms.CheckBox ToggleSmartDouble;
        private System.Windows.Forms.CheckBox ToggleGuillemet;
        private System.Windows.Forms.CheckBox ToggleStraightSingle;
        private System.Windows.Forms.CheckBox ToggleStraightDouble;
    }
}
