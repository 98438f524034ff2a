namespace IxvoTro
{
	partial class AdditionalInfoPane
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		internal System.Windows.Forms.Button ExpandButton;
		internal System.Windows.Forms.Label InfoLabel;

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

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.ExpandButton = new System.Windows.Forms.Button();
            this.InfoLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ExpandButton
            // 
            this.ExpandButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExpandButton.Location = new System.Drawing.Point(240, 11);
            this.ExpandButton.Name = "ShowHide";
            this.ExpandButton.Size = new System.Drawing.Size(53, 25);
            this.ExpandButton.TabIndex = 13;
            this.ExpandButton.Text = "Show";
            this.ExpandButton.UseVisualStyleBackColor = true;
            // 
            // InfoLabel
            // 
            this.InfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.InfoLabel.BackColor = System.Drawing.Color.White;
            this.InfoLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.InfoLabel.Location = new System.Drawing.Point(10, 12);
            this.InfoLabel.Name = "lblListDescription";
            this.InfoLabel.Size = new System.Drawing.Size(220, 23);
            this.InfoLabel.TabIndex = 12;
            this.InfoLabel.Text = "Additional information";
            this.InfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AdditionalInfoPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ExpandButton);
            this.Controls.Add(this.InfoLabel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MinimumSize = new System.Drawing.Size(0, 32);
            this.Name = "AdditionalInfoPane";
            this.Size = new System.Drawing.Size(300, 46);
            this.ResumeLayout(false);

		}

		#endregion
	}
}
