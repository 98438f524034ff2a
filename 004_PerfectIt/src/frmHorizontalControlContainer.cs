/*
 * A user control that fills its parent. It has a 30-pixel strip docked at the top and, below it,
 * an auto-sizing table with four columns and one row docked to the left. Clear empties both areas
 * so callers can fill them again.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace IxvoTro
{
	public class HorizontalContainer : UserControl
	{
		public HorizontalContainer()
		{
			InitializeComponent();
			this.Dock = DockStyle.Fill;
		}

		private IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		internal System.Windows.Forms.Panel TopPanel;
		internal System.Windows.Forms.TableLayoutPanel LeftLayoutPanel;

		public void Clear()
		{
			TopPanel.Controls.Clear();
			LeftLayoutPanel.Controls.Clear();
		}

		private void InitializeComponent()
		{
			this.TopPanel = new System.Windows.Forms.Panel();
			this.LeftLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.SuspendLayout();
			// 
			// TopPanel
			// 
			this.TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.TopPanel.Location = new System.Drawing.Point(0, 0);
			this.TopPanel.Name = "leftEdgePanel";
			this.TopPanel.Size = new System.Drawing.Size(304, 30);
			this.TopPanel.TabIndex = 0;
			// 
			// LeftLayoutPanel
			// 
			this.LeftLayoutPanel.AutoSize = true;
			this.LeftLayoutPanel.ColumnCount = 4;
			this.LeftLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.LeftLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.LeftLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.LeftLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this.LeftLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
			this.LeftLayoutPanel.Location = new System.Drawing.Point(0, 30);
			this.LeftLayoutPanel.Name = "controlPanel";
			this.LeftLayoutPanel.RowCount = 1;
			this.LeftLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.LeftLayoutPanel.Size = new System.Drawing.Size(0, 170);
			this.LeftLayoutPanel.TabIndex = 1;
			// 
			// HorizontalContainer
			// 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.Controls.Add(this.LeftLayoutPanel);
			this.Controls.Add(this.TopPanel);
			this.Name = "HorizontalContainer";
			this.Size = new System.Drawing.Size(304, 200);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
