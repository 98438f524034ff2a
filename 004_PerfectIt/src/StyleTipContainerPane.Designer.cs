using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTro
{
    public class StyleTipContainerPane : System.Windows.Forms.UserControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            this.TipGroupBox = new System.Windows.Forms.GroupBox();
            this.FirstTipCheckBox = new System.Windows.Forms.CheckBox();
            this.SecondTipCheckBox = new System.Windows.Forms.CheckBox();
            this.TipLabel = new System.Windows.Forms.Label();
            this.TipGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // TipGroupBox
            // 
            this.TipGroupBox.Controls.Add(this.FirstTipCheckBox);
            this.TipGroupBox.Controls.Add(this.SecondTipCheckBox);
            this.TipGroupBox.Controls.Add(this.TipLabel);
            this.TipGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TipGroupBox.Location = new System.Drawing.Point(8, 4);
            this.TipGroupBox.Name = EmbeddedStrings.GetString(-1637661139);
            this.TipGroupBox.Size = new System.Drawing.Size(284, 70);
            this.TipGroupBox.TabIndex = 11;
            this.TipGroupBox.TabStop = false;
            this.TipGroupBox.Text = EmbeddedStrings.GetString(-1637644510);
            // 
            // FirstTipCheckBox
            // 
            this.FirstTipCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FirstTipCheckBox.AutoSize = true;
            this.FirstTipCheckBox.Location = new System.Drawing.Point(261, 50);
            this.FirstTipCheckBox.Name = EmbeddedStrings.GetString(-1637619013);
            this.FirstTipCheckBox.Size = new System.Drawing.Size(15, 14);
            this.FirstTipCheckBox.TabIndex = 6;
            this.FirstTipCheckBox.TabStop = false;
            this.FirstTipCheckBox.UseVisualStyleBackColor = true;
            // 
            // SecondTipCheckBox
            // 
            this.SecondTipCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SecondTipCheckBox.AutoSize = true;
            this.SecondTipCheckBox.Location = new System.Drawing.Point(263, 50);
            this.SecondTipCheckBox.Name = EmbeddedStrings.GetString(-1637619135);
            this.SecondTipCheckBox.Size = new System.Drawing.Size(15, 14);
            this.SecondTipCheckBox.TabIndex = 1;
            this.SecondTipCheckBox.TabStop = false;
            this.SecondTipCheckBox.UseVisualStyleBackColor = true;
            // 
            // TipLabel
            // 
            this.TipLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TipLabel.Location = new System.Drawing.Point(6, 19);
            this.TipLabel.Name = EmbeddedStrings.GetString(-1637619102);
            this.TipLabel.Size = new System.Drawing.Size(251, 43);
            this.TipLabel.TabIndex = 0;
            this.TipLabel.Text = EmbeddedStrings.GetString(-1637619175);
            // 
            // StyleTipContainerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.TipGroupBox);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = EmbeddedStrings.GetString(-1637619144);
            this.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.Size = new System.Drawing.Size(300, 82);
            this.TipGroupBox.ResumeLayout(false);
            this.TipGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.CheckBox FirstTipCheckBox;
        internal System.Windows.Forms.CheckBox SecondTipCheckBox;
        internal System.Windows.Forms.GroupBox TipGroupBox;
        internal System.Windows.Forms.Label TipLabel;
        // notes shown in place of the tip when a test has no fixes, or when all its changes are made
        internal System.Windows.Forms.Label lblNoFixes = new System.Windows.Forms.Label { Visible = false };
        internal System.Windows.Forms.Label txtAllChangesMade = new System.Windows.Forms.Label { Visible = false };
        private int collapsedHeight = 0;
        private int expandedHeight = 0;
        private bool requestedVisible = false;
        private bool updatingSuppression = false;
        private bool suppressed = false;
        private bool collapsed = false;

        public StyleTipContainerPane()
        {
            InitializeComponent();
            requestedVisible = Visible;
            expandedHeight = this.Height;
            collapsedHeight = (int)Math.Round((double)(expandedHeight * 0.8f));
        }

        public bool Visible
        {
            get
            {
                return base.Visible;
            }
            set
            {
                if (!IsSuppressed() || !value)
                    base.Visible = value;
                if (!updatingSuppression)
                    requestedVisible = value;
            }
        }

        internal bool IsSuppressed()
        {
            return suppressed;
        }

        internal void SetSuppressed(bool value)
        {
            if (suppressed != value)
            {
                updatingSuppression = true;
                suppressed = value;
                if (value)
                {
                    requestedVisible = Visible;
                    Visible = false;
                }
                else
                    Visible = requestedVisible;
                updatingSuppression = false;
            }
        }

        internal bool IsCollapsed()
        {
            return collapsed;
        }

        internal void SetCollapsed(bool value)
        {
            if (collapsed != value)
            {
                collapsed = value;
                this.Height = (collapsed) ? collapsedHeight : expandedHeight;
            }
        }
    }
}
