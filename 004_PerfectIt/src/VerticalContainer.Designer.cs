namespace IxvoTro
{
    partial class VerticalContainer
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

        private void InitializeContainer()
        {
            this.headerPanel = new System.Windows.Forms.Panel();
            this.verticalTableLayout1 = new VerticalTableLayout();
            this.SuspendLayout();
            // 
            // headerPanel
            // 
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = EmbeddedStrings.GetString(-1637658234);
            this.headerPanel.Size = new System.Drawing.Size(300, 30);
            this.headerPanel.TabIndex = 0;
            // 
            // verticalTableLayout1
            // 
            this.verticalTableLayout1.ColumnCount = 1;
            this.verticalTableLayout1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.verticalTableLayout1.Dock = System.Windows.Forms.DockStyle.Top;
            this.verticalTableLayout1.Location = new System.Drawing.Point(0, 30);
            this.verticalTableLayout1.Name = EmbeddedStrings.GetString(-1637658192);
            this.verticalTableLayout1.RowCount = 7;
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.verticalTableLayout1.Size = new System.Drawing.Size(300, 518);
            this.verticalTableLayout1.TabIndex = 3;
            // 
            // VerticalContainer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.verticalTableLayout1);
            this.Controls.Add(this.headerPanel);
            this.Name = EmbeddedStrings.GetString(-1637620568);
            this.Size = new System.Drawing.Size(300, 560);
            this.Resize += new System.EventHandler(this.VerticalContainer_Resize);
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.Panel headerPanel;
        internal VerticalTableLayout verticalTableLayout1;
    }
}
