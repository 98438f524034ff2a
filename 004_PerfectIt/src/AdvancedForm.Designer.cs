namespace IxvoTro
{
    partial class AdvancedForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grpDescription;
        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.GroupBox grpStyleSheets;
        private System.Windows.Forms.Button cmdAddStyleSheet;
        private System.Windows.Forms.Button cmdExport;
        private System.Windows.Forms.Button cmdCombine;
        private System.Windows.Forms.Button cmdDelete;
        private System.Windows.Forms.Button cmdNew;
        private System.Windows.Forms.Label lblStyleSheets;
        private ExComboBox cmbStyleSheets;
        private System.Windows.Forms.GroupBox grpOptions;
        private System.Windows.Forms.Label lblStyleSheetEditor;
        private System.Windows.Forms.Button cmdClose;
        private System.Windows.Forms.Button cmdHelp;
        private System.Windows.Forms.Label lblOptions;
        private System.Windows.Forms.Button cmdOptions;
        private System.Windows.Forms.Button cmdStyleSheet;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvancedForm));
            this.grpDescription = new System.Windows.Forms.GroupBox();
            this.lblDescription = new System.Windows.Forms.Label();
            this.grpStyleSheets = new System.Windows.Forms.GroupBox();
            this.cmdAddStyleSheet = new System.Windows.Forms.Button();
            this.cmdExport = new System.Windows.Forms.Button();
            this.cmdCombine = new System.Windows.Forms.Button();
            this.cmdDelete = new System.Windows.Forms.Button();
            this.cmdNew = new System.Windows.Forms.Button();
            this.lblStyleSheets = new System.Windows.Forms.Label();
            this.cmbStyleSheets = new ExComboBox();
            this.grpOptions = new System.Windows.Forms.GroupBox();
            this.lblOptions = new System.Windows.Forms.Label();
            this.cmdOptions = new System.Windows.Forms.Button();
            this.lblStyleSheetEditor = new System.Windows.Forms.Label();
            this.cmdStyleSheet = new System.Windows.Forms.Button();
            this.cmdClose = new System.Windows.Forms.Button();
            this.cmdHelp = new System.Windows.Forms.Button();
            this.grpDescription.SuspendLayout();
            this.grpStyleSheets.SuspendLayout();
            this.grpOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDescription
            // 
            this.grpDescription.Controls.Add(this.lblDescription);
            this.grpDescription.Location = new System.Drawing.Point(12, 18);
            this.grpDescription.Margin = new System.Windows.Forms.Padding(2);
            this.grpDescription.Name = EmbeddedStrings.GetString(-1637674989);
            this.grpDescription.Padding = new System.Windows.Forms.Padding(2);
            this.grpDescription.Size = new System.Drawing.Size(422, 68);
            this.grpDescription.TabIndex = 0;
            this.grpDescription.TabStop = false;
            this.grpDescription.Text = EmbeddedStrings.GetString(-1637674997);
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(6, 22);
            this.lblDescription.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDescription.Name = EmbeddedStrings.GetString(-1637674972);
            this.lblDescription.Size = new System.Drawing.Size(405, 42);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = EmbeddedStrings.GetString(-1637666852);
            // 
            // grpStyleSheets
            // 
            this.grpStyleSheets.Controls.Add(this.cmdAddStyleSheet);
            this.grpStyleSheets.Controls.Add(this.cmdExport);
            this.grpStyleSheets.Controls.Add(this.cmdCombine);
            this.grpStyleSheets.Controls.Add(this.cmdDelete);
            this.grpStyleSheets.Controls.Add(this.cmdNew);
            this.grpStyleSheets.Controls.Add(this.lblStyleSheets);
            this.grpStyleSheets.Controls.Add(this.cmbStyleSheets);
            this.grpStyleSheets.Location = new System.Drawing.Point(12, 101);
            this.grpStyleSheets.Margin = new System.Windows.Forms.Padding(2);
            this.grpStyleSheets.Name = EmbeddedStrings.GetString(-1637675252);
            this.grpStyleSheets.Padding = new System.Windows.Forms.Padding(2);
            this.grpStyleSheets.Size = new System.Drawing.Size(422, 98);
            this.grpStyleSheets.TabIndex = 1;
            this.grpStyleSheets.TabStop = false;
            this.grpStyleSheets.Text = EmbeddedStrings.GetString(-1637666930);
            // 
            // cmdAddStyleSheet
            // 
            this.cmdAddStyleSheet.Location = new System.Drawing.Point(6, 58);
            this.cmdAddStyleSheet.Margin = new System.Windows.Forms.Padding(2);
            this.cmdAddStyleSheet.Name = EmbeddedStrings.GetString(-1637666912);
            this.cmdAddStyleSheet.Size = new System.Drawing.Size(76, 30);
            this.cmdAddStyleSheet.TabIndex = 6;
            this.cmdAddStyleSheet.Text = EmbeddedStrings.GetString(-1637666979);
            this.cmdAddStyleSheet.UseVisualStyleBackColor = true;
            this.cmdAddStyleSheet.Click += new System.EventHandler(this.cmdAddStyleSheet_Click);
            // 
            // cmdExport
            // 
            this.cmdExport.Location = new System.Drawing.Point(88, 58);
            this.cmdExport.Margin = new System.Windows.Forms.Padding(2);
            this.cmdExport.Name = EmbeddedStrings.GetString(-1637667008);
            this.cmdExport.Size = new System.Drawing.Size(76, 30);
            this.cmdExport.TabIndex = 5;
            this.cmdExport.Text = EmbeddedStrings.GetString(-1637666947);
            this.cmdExport.UseVisualStyleBackColor = true;
            this.cmdExport.Click += new System.EventHandler(this.cmdExport_Click);
            // 
            // cmdCombine
            // 
            this.cmdCombine.Location = new System.Drawing.Point(168, 58);
            this.cmdCombine.Margin = new System.Windows.Forms.Padding(0);
            this.cmdCombine.Name = EmbeddedStrings.GetString(-1637666976);
            this.cmdCombine.Size = new System.Drawing.Size(88, 30);
            this.cmdCombine.TabIndex = 4;
            this.cmdCombine.Text = EmbeddedStrings.GetString(-1637667044);
            this.cmdCombine.UseVisualStyleBackColor = true;
            this.cmdCombine.Click += new System.EventHandler(this.cmdCombine_Click);
            // 
            // cmdDelete
            // 
            this.cmdDelete.Location = new System.Drawing.Point(259, 58);
            this.cmdDelete.Margin = new System.Windows.Forms.Padding(2);
            this.cmdDelete.Name = EmbeddedStrings.GetString(-1637667070);
            this.cmdDelete.Size = new System.Drawing.Size(76, 30);
            this.cmdDelete.TabIndex = 3;
            this.cmdDelete.Text = EmbeddedStrings.GetString(-1637667009);
            this.cmdDelete.UseVisualStyleBackColor = true;
            this.cmdDelete.Click += new System.EventHandler(this.cmdDelete_Click);
            // 
            // cmdNew
            // 
            this.cmdNew.Location = new System.Drawing.Point(339, 58);
            this.cmdNew.Margin = new System.Windows.Forms.Padding(2);
            this.cmdNew.Name = EmbeddedStrings.GetString(-1637667038);
            this.cmdNew.Size = new System.Drawing.Size(76, 30);
            this.cmdNew.TabIndex = 2;
            this.cmdNew.Text = EmbeddedStrings.GetString(-1637667118);
            this.cmdNew.UseVisualStyleBackColor = true;
            this.cmdNew.Click += new System.EventHandler(this.cmdNew_Click);
            // 
            // lblStyleSheets
            // 
            this.lblStyleSheets.Location = new System.Drawing.Point(9, 28);
            this.lblStyleSheets.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStyleSheets.Name = EmbeddedStrings.GetString(-1637667132);
            this.lblStyleSheets.Size = new System.Drawing.Size(176, 22);
            this.lblStyleSheets.TabIndex = 1;
            this.lblStyleSheets.Text = EmbeddedStrings.GetString(-1637667086);
            // 
            // cmbStyleSheets
            // 
            this.cmbStyleSheets.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbStyleSheets.FormattingEnabled = true;
            this.cmbStyleSheets.ItemHeight = 13;
            this.cmbStyleSheets.Location = new System.Drawing.Point(198, 24);
            this.cmbStyleSheets.Margin = new System.Windows.Forms.Padding(2);
            this.cmbStyleSheets.Name = EmbeddedStrings.GetString(-1637667180);
            this.cmbStyleSheets.Size = new System.Drawing.Size(215, 24);
            this.cmbStyleSheets.TabIndex = 0;
            this.cmbStyleSheets.SelectedIndexChanged += new System.EventHandler(this.cmbStyleSheets_SelectedIndexChanged);
            // 
            // grpOptions
            // 
            this.grpOptions.Controls.Add(this.lblOptions);
            this.grpOptions.Controls.Add(this.cmdOptions);
            this.grpOptions.Controls.Add(this.lblStyleSheetEditor);
            this.grpOptions.Controls.Add(this.cmdStyleSheet);
            this.grpOptions.Location = new System.Drawing.Point(12, 208);
            this.grpOptions.Margin = new System.Windows.Forms.Padding(2);
            this.grpOptions.Name = EmbeddedStrings.GetString(-1637667185);
            this.grpOptions.Padding = new System.Windows.Forms.Padding(2);
            this.grpOptions.Size = new System.Drawing.Size(422, 98);
            this.grpOptions.TabIndex = 2;
            this.grpOptions.TabStop = false;
            this.grpOptions.Text = EmbeddedStrings.GetString(-1637667162);
            // 
            // lblOptions
            // 
            this.lblOptions.AutoSize = true;
            this.lblOptions.Location = new System.Drawing.Point(9, 61);
            this.lblOptions.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblOptions.Name = EmbeddedStrings.GetString(-1637667237);
            this.lblOptions.Size = new System.Drawing.Size(119, 17);
            this.lblOptions.TabIndex = 10;
            this.lblOptions.Text = EmbeddedStrings.GetString(-1637667250);
            // 
            // cmdOptions
            // 
            this.cmdOptions.Location = new System.Drawing.Point(198, 56);
            this.cmdOptions.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOptions.Name = EmbeddedStrings.GetString(-1637667226);
            this.cmdOptions.Size = new System.Drawing.Size(218, 30);
            this.cmdOptions.TabIndex = 9;
            this.cmdOptions.Text = EmbeddedStrings.GetString(-1637667303);
            this.cmdOptions.UseVisualStyleBackColor = true;
            this.cmdOptions.Click += new System.EventHandler(this.cmdOptions_Click);
            // 
            // lblStyleSheetEditor
            // 
            this.lblStyleSheetEditor.AutoSize = true;
            this.lblStyleSheetEditor.Location = new System.Drawing.Point(9, 28);
            this.lblStyleSheetEditor.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblStyleSheetEditor.Name = EmbeddedStrings.GetString(-1637667273);
            this.lblStyleSheetEditor.Size = new System.Drawing.Size(59, 17);
            this.lblStyleSheetEditor.TabIndex = 7;
            this.lblStyleSheetEditor.Text = EmbeddedStrings.GetString(-1637667270);
            // 
            // cmdStyleSheet
            // 
            this.cmdStyleSheet.Location = new System.Drawing.Point(198, 20);
            this.cmdStyleSheet.Margin = new System.Windows.Forms.Padding(2);
            this.cmdStyleSheet.Name = EmbeddedStrings.GetString(-1637667285);
            this.cmdStyleSheet.Size = new System.Drawing.Size(218, 30);
            this.cmdStyleSheet.TabIndex = 4;
            this.cmdStyleSheet.Text = EmbeddedStrings.GetString(-1637667392);
            this.cmdStyleSheet.UseVisualStyleBackColor = true;
            this.cmdStyleSheet.Click += new System.EventHandler(this.cmdStyleSheet_Click);
            // 
            // cmdClose
            // 
            this.cmdClose.Location = new System.Drawing.Point(342, 310);
            this.cmdClose.Margin = new System.Windows.Forms.Padding(2);
            this.cmdClose.Name = EmbeddedStrings.GetString(-1637675389);
            this.cmdClose.Size = new System.Drawing.Size(85, 30);
            this.cmdClose.TabIndex = 4;
            this.cmdClose.Text = EmbeddedStrings.GetString(-1637675344);
            this.cmdClose.UseVisualStyleBackColor = true;
            this.cmdClose.Click += new System.EventHandler(this.cmdClose_Click);
            // 
            // cmdHelp
            // 
            this.cmdHelp.Location = new System.Drawing.Point(252, 310);
            this.cmdHelp.Margin = new System.Windows.Forms.Padding(2);
            this.cmdHelp.Name = EmbeddedStrings.GetString(-1637667335);
            this.cmdHelp.Size = new System.Drawing.Size(85, 30);
            this.cmdHelp.TabIndex = 5;
            this.cmdHelp.Text = EmbeddedStrings.GetString(-1637672865);
            this.cmdHelp.UseVisualStyleBackColor = true;
            this.cmdHelp.Click += new System.EventHandler(this.cmdHelp_Click);
            // 
            // AdvancedForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(446, 347);
            this.Controls.Add(this.cmdHelp);
            this.Controls.Add(this.cmdClose);
            this.Controls.Add(this.grpOptions);
            this.Controls.Add(this.grpStyleSheets);
            this.Controls.Add(this.grpDescription);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject(EmbeddedStrings.GetString(-1637675403))));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedStrings.GetString(-1637667352);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EmbeddedStrings.GetString(-1637671074);
            this.grpDescription.ResumeLayout(false);
            this.grpStyleSheets.ResumeLayout(false);
            this.grpOptions.ResumeLayout(false);
            this.grpOptions.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
