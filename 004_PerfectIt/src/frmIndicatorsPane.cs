/*
 * A strip with two indicators, one for spelling and one for inverted view, each a panel holding an
 * icon and a label. The pane stays visible only while at least one indicator panel is shown.
 * Showing either panel makes the pane visible at once. Hiding one posts a private window message,
 * and the pane's visibility is recomputed when that message is handled.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxvoTro
{

	public class IndicatorsPane : UserControl
	{
		public IndicatorsPane()
		{
			InitializeComponent();

		}
        /// <summary>
        /// Message id this control posts to its own handle; WndProc recognises it by this value.
        /// </summary>
        private uint UM_VISIBLECHANGED = 1042;

        private IContainer components = null;
        private PictureBox spellingPic;
        private Label lblViewSpelling;
        private PictureBox invertedPic;
        private Panel invertedHorizontalPanel;
        private Label Label1;
        private Panel spellingHorizontalPanel;

		internal bool GetFirstIndicatorVisible()
		{
			return spellingHorizontalPanel.Visible;
		}
		/// <summary>
		/// PostMessage returns at once and the message is handled later by the message loop. By
		/// then the panel below has already been hidden, so WndProc sees its new state.
		/// </summary>
		internal void SetFirstIndicatorVisible(bool value)
		{
            if (value)
                Visible = true;
            else
                WinAPI.PostMessage(Handle, UM_VISIBLECHANGED, IntPtr.Zero, IntPtr.Zero);
			spellingHorizontalPanel.Visible = value;
		}
		internal bool GetSecondIndicatorVisible()
		{
			return invertedHorizontalPanel.Visible;
		}
		internal void SetSecondIndicatorVisible(bool value)
		{
            if (value)
                Visible = true;
            else
                WinAPI.PostMessage(Handle, UM_VISIBLECHANGED, IntPtr.Zero, IntPtr.Zero);
			invertedHorizontalPanel.Visible = value;
		}

        /// <summary>
        /// The base call runs first, then the pane is hidden only if both indicator panels are now
        /// hidden.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == UM_VISIBLECHANGED)
            {
                // double check we're not going to let a blank form appear
                Visible = (spellingHorizontalPanel.Visible || invertedHorizontalPanel.Visible);
            }
        }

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IndicatorsPane));
            this.spellingHorizontalPanel = new System.Windows.Forms.Panel();
            this.lblViewSpelling = new System.Windows.Forms.Label();
            this.spellingPic = new System.Windows.Forms.PictureBox();
            this.invertedHorizontalPanel = new System.Windows.Forms.Panel();
            this.invertedPic = new System.Windows.Forms.PictureBox();
            this.Label1 = new System.Windows.Forms.Label();
            this.spellingHorizontalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spellingPic)).BeginInit();
            this.invertedHorizontalPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invertedPic)).BeginInit();
            this.SuspendLayout();
            // 
            // spellingHorizontalPanel
            // 
            this.spellingHorizontalPanel.Controls.Add(this.lblViewSpelling);
            this.spellingHorizontalPanel.Controls.Add(this.spellingPic);
            this.spellingHorizontalPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.spellingHorizontalPanel.Location = new System.Drawing.Point(0, 0);
            this.spellingHorizontalPanel.Name = "spellingHorizontalPanel";
            this.spellingHorizontalPanel.Size = new System.Drawing.Size(138, 36);
            this.spellingHorizontalPanel.TabIndex = 52;
            // 
            // lblViewSpelling
            // 
            this.lblViewSpelling.AutoSize = true;
            this.lblViewSpelling.BackColor = System.Drawing.Color.Transparent;
            this.lblViewSpelling.Location = new System.Drawing.Point(41, 10);
            this.lblViewSpelling.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblViewSpelling.Name = "lblViewSpelling";
            this.lblViewSpelling.Size = new System.Drawing.Size(78, 13);
            this.lblViewSpelling.TabIndex = 51;
            this.lblViewSpelling.Text = "View default spelling";
            // 
            // spellingPic
            // 
            this.spellingPic.BackColor = System.Drawing.Color.Transparent;
            this.spellingPic.Image = ((System.Drawing.Image)(resources.GetObject("spellingPic.Image")));
            this.spellingPic.Location = new System.Drawing.Point(10, 1);
            this.spellingPic.Margin = new System.Windows.Forms.Padding(2);
            this.spellingPic.Name = "spellingPic";
            this.spellingPic.Size = new System.Drawing.Size(26, 23);
            this.spellingPic.TabIndex = 50;
            this.spellingPic.TabStop = false;
            // 
            // invertedHorizontalPanel
            // 
            this.invertedHorizontalPanel.Controls.Add(this.invertedPic);
            this.invertedHorizontalPanel.Controls.Add(this.Label1);
            this.invertedHorizontalPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.invertedHorizontalPanel.Location = new System.Drawing.Point(138, 0);
            this.invertedHorizontalPanel.Name = "invertedHorizontalPanel";
            this.invertedHorizontalPanel.Size = new System.Drawing.Size(162, 36);
            this.invertedHorizontalPanel.TabIndex = 53;
            // 
            // invertedPic
            // 
            this.invertedPic.BackColor = System.Drawing.Color.Transparent;
            this.invertedPic.Image = ((System.Drawing.Image)(resources.GetObject("invertedPic.Image")));
            this.invertedPic.Location = new System.Drawing.Point(10, 1);
            this.invertedPic.Margin = new System.Windows.Forms.Padding(2);
            this.invertedPic.Name = "invertedPic";
            this.invertedPic.Size = new System.Drawing.Size(26, 23);
            this.invertedPic.TabIndex = 53;
            this.invertedPic.TabStop = false;
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.BackColor = System.Drawing.Color.Transparent;
            this.Label1.Location = new System.Drawing.Point(41, 10);
            this.Label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(104, 13);
            this.Label1.TabIndex = 52;
            this.Label1.Text = "Inverted view enabled";
            // 
            // IndicatorsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.invertedHorizontalPanel);
            this.Controls.Add(this.spellingHorizontalPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "IndicatorsPane";
            this.Size = new System.Drawing.Size(300, 36);
            this.spellingHorizontalPanel.ResumeLayout(false);
            this.spellingHorizontalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spellingPic)).EndInit();
            this.invertedHorizontalPanel.ResumeLayout(false);
            this.invertedHorizontalPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.invertedPic)).EndInit();
            this.ResumeLayout(false);

		}
	}
}
