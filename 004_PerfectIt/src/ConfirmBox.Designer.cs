namespace IxvoTro
{
    partial class ConfirmBox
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.ConfirmationCheckbox = new System.Windows.Forms.CheckBox();
            this.btnNo = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Font = new System.Drawing.Font(EmbeddedStrings.GetString(-1637659270), 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMessage.Location = new System.Drawing.Point(10, 7);
            this.lblMessage.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblMessage.Name = EmbeddedStrings.GetString(-1637659361);
            this.lblMessage.Size = new System.Drawing.Size(230, 66);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = EmbeddedStrings.GetString(-1637659337);
            // 
            // CancelButton
            // 
            this.CancelButton.Location = new System.Drawing.Point(10, 102);
            this.CancelButton.Margin = new System.Windows.Forms.Padding(2);
            this.CancelButton.Name = EmbeddedStrings.GetString(-1637659394);
            this.CancelButton.Size = new System.Drawing.Size(112, 25);
            this.CancelButton.TabIndex = 4;
            this.CancelButton.Text = EmbeddedStrings.GetString(-1637659503);
            this.CancelButton.UseVisualStyleBackColor = true;
            this.CancelButton.Click += new System.EventHandler(this.CancelButton_Click);
            // 
            // OkButton
            // 
            this.OkButton.Location = new System.Drawing.Point(128, 102);
            this.OkButton.Margin = new System.Windows.Forms.Padding(2);
            this.OkButton.Name = EmbeddedStrings.GetString(-1637659516);
            this.OkButton.Size = new System.Drawing.Size(112, 24);
            this.OkButton.TabIndex = 3;
            this.OkButton.Text = EmbeddedStrings.GetString(-1637675344);
            this.OkButton.UseVisualStyleBackColor = true;
            this.OkButton.Click += new System.EventHandler(this.OkButton_Click);
            // 
            // ConfirmationCheckbox
            // 
            this.ConfirmationCheckbox.AutoSize = true;
            this.ConfirmationCheckbox.Location = new System.Drawing.Point(10, 78);
            this.ConfirmationCheckbox.Margin = new System.Windows.Forms.Padding(2);
            this.ConfirmationCheckbox.Name = EmbeddedStrings.GetString(-1637659467);
            this.ConfirmationCheckbox.Size = new System.Drawing.Size(115, 17);
            this.ConfirmationCheckbox.TabIndex = 5;
            this.ConfirmationCheckbox.Text = EmbeddedStrings.GetString(-1637659486);
            this.ConfirmationCheckbox.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.Location = new System.Drawing.Point(10, 102);
            this.btnNo.Margin = new System.Windows.Forms.Padding(2);
            this.btnNo.Name = EmbeddedStrings.GetString(-1637659558);
            this.btnNo.Size = new System.Drawing.Size(112, 24);
            this.btnNo.TabIndex = 6;
            this.btnNo.Text = EmbeddedStrings.GetString(-1637659573);
            this.btnNo.UseVisualStyleBackColor = true;
            this.btnNo.Click += (sender, e) =>
            {
                this.DialogResult = System.Windows.Forms.DialogResult.No;
                this.Close();
            };
            // 
            // ConfirmBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(250, 136);
            this.ControlBox = false;
            this.Controls.Add(this.btnNo);
            this.Controls.Add(this.ConfirmationCheckbox);
            this.Controls.Add(this.CancelButton);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.lblMessage);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = EmbeddedStrings.GetString(-1637659534);
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = EmbeddedStrings.GetString(-1637659539);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblMessage;
        private new System.Windows.Forms.Button CancelButton;
        private System.Windows.Forms.Button OkButton;
        private System.Windows.Forms.CheckBox ConfirmationCheckbox;
        private System.Windows.Forms.Button btnNo;
    }
}
