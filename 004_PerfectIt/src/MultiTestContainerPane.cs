/*
 * Shows a small pane with a test type label and two buttons, built from the settings model passed
 * at construction. RefreshData copies the model's TestTypeString into the label and can be called
 * again after the model changes.
 */
namespace IxvoTro
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using MultiDoc;

    public class MultiTestContainerPane : UserControl
    {
        public MultiTestContainerPane(MultiDocSettingsModel model)
        {
            if (model == null)
            {
                // A null model is rejected here, since RefreshData reads the model straight after
                // layout is built.
                throw new ArgumentNullException("model");
            }

            this.model = model;
            this.InitializeComponent();
            // The label exists only after InitializeComponent, so the first refresh must follow
            // it.
            RefreshData();
        }

        public void RefreshData()
        {
            TestTypeLabel.Text = model.TestTypeString;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private GroupBox relatedDialogsGroupBox;

        internal Label TestTypeLabel;

        internal Button RightButton;

        internal Button LeftButton;

        private readonly MultiDocSettingsModel model;

        private IContainer components = null;

        private void InitializeComponent()
        {
            this.relatedDialogsGroupBox = new System.Windows.Forms.GroupBox();
            this.TestTypeLabel = new System.Windows.Forms.Label();
            this.RightButton = new System.Windows.Forms.Button();
            this.LeftButton = new System.Windows.Forms.Button();
            this.relatedDialogsGroupBox.SuspendLayout();
            this.SuspendLayout();

            this.relatedDialogsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom) 
                              | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.relatedDialogsGroupBox.Controls.Add(this.TestTypeLabel);
            this.relatedDialogsGroupBox.Controls.Add(this.RightButton);
            this.relatedDialogsGroupBox.Controls.Add(this.LeftButton);
            this.relatedDialogsGroupBox.Location = new System.Drawing.Point(8, 4);
            this.relatedDialogsGroupBox.Name = "agw";
            this.relatedDialogsGroupBox.Size = new System.Drawing.Size(284, 45);
            this.relatedDialogsGroupBox.TabIndex = 38;
            this.relatedDialogsGroupBox.TabStop = false;
            this.relatedDialogsGroupBox.Text = "Related Dialogs";
            this.TestTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | AnchorStyles.Bottom)
                               | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
            this.TestTypeLabel.AutoEllipsis = true;
            this.TestTypeLabel.Location = new System.Drawing.Point(6, 21);
            this.TestTypeLabel.Name = "lblTestType";
            this.TestTypeLabel.Size = new System.Drawing.Size(144, 13);
            this.TestTypeLabel.TabIndex = 2;
            this.TestTypeLabel.Text = "Listbox Items for";
            this.RightButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.RightButton.Location = new System.Drawing.Point(218, 14);
            this.RightButton.Name = "btnShowUnhandled";
            this.RightButton.Size = new System.Drawing.Size(55, 24);
            this.RightButton.TabIndex = 1;
            this.RightButton.Text = "Issues";
            this.RightButton.UseVisualStyleBackColor = true;
            this.LeftButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.LeftButton.Location = new System.Drawing.Point(156, 14);
            this.LeftButton.Name = "btnShowHandled";
            this.LeftButton.Size = new System.Drawing.Size(57, 24);
            this.LeftButton.TabIndex = 0;
            this.LeftButton.Text = "Fixed";
            this.LeftButton.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96f, 96f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.relatedDialogsGroupBox);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "MultiTestContainerPane";
            this.Size = new System.Drawing.Size(300, 53);
            this.relatedDialogsGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
