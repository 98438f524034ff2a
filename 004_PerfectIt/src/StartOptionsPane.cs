/*
 * Builds a fixed layout with a setup drop-down, three action buttons, a checkbox and labels inside
 * one group box; no handlers are attached here, so the internal controls are left for other code.
 */
#region

using System.Drawing;
using System.Windows.Forms;

#endregion

namespace IxvoTro
{
    public class StartOptionsPane : UserControl
    {
        #region Control

        private GroupBox optionsGroupBox;
        private Label openLabel;
        private Label newLabel;
        private Label selectLabel;
        private Label actionsLabel;
        private Label dontShowLabel;
        /// <summary>
        /// The action buttons stack top to bottom as First, Second, Third.
        /// </summary>
        internal Button ThirdActionButton;
        internal Button SecondActionButton;
        internal Button FirstActionButton;
        internal CheckBox EnableCheckBox;
        internal ExComboBox ChoiceComboBox;


        private System.ComponentModel.IContainer components;

        public StartOptionsPane()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while children are added and resumed at the end, so positions are
        /// computed once.
        /// </summary>
        private void InitializeComponent()
        {
            optionsGroupBox = new GroupBox();
            EnableCheckBox = new CheckBox();
            ChoiceComboBox = new ExComboBox();
            FirstActionButton = new Button();
            SecondActionButton = new Button();
            ThirdActionButton = new Button();
            openLabel = new Label();
            newLabel = new Label();
            selectLabel = new Label();
            actionsLabel = new Label();
            dontShowLabel = new Label();
            optionsGroupBox.SuspendLayout();
            SuspendLayout();


            optionsGroupBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            optionsGroupBox.Controls.Add(EnableCheckBox);
            optionsGroupBox.Controls.Add(ChoiceComboBox);
            optionsGroupBox.Controls.Add(FirstActionButton);
            optionsGroupBox.Controls.Add(SecondActionButton);
            optionsGroupBox.Controls.Add(ThirdActionButton);
            optionsGroupBox.Controls.Add(openLabel);
            optionsGroupBox.Controls.Add(newLabel);
            optionsGroupBox.Controls.Add(selectLabel);
            optionsGroupBox.Controls.Add(actionsLabel);
            optionsGroupBox.Controls.Add(dontShowLabel);
            optionsGroupBox.Location = new Point(10, 5);
            optionsGroupBox.Margin = new Padding(4, 4, 4, 4);
            optionsGroupBox.Name = "grpSelectOptions";
            optionsGroupBox.Padding = new Padding(4, 4, 4, 4);
            optionsGroupBox.Size = new Size(355, 199);
            optionsGroupBox.TabIndex = 39;
            optionsGroupBox.TabStop = false;
            optionsGroupBox.Text = "New or Open";


            EnableCheckBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            EnableCheckBox.AutoSize = true;
            EnableCheckBox.Location = new Point(183, 171);
            EnableCheckBox.Margin = new Padding(4, 4, 4, 4);
            EnableCheckBox.Name = "chkTemplate";
            EnableCheckBox.Size = new Size(18, 17);
            EnableCheckBox.TabIndex = 8;
            EnableCheckBox.TabStop = false;
            EnableCheckBox.UseVisualStyleBackColor = true;


            ChoiceComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ChoiceComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            ChoiceComboBox.FormattingEnabled = true;
            ChoiceComboBox.ItemHeight = 13;
            ChoiceComboBox.Location = new Point(182, 26);
            ChoiceComboBox.Margin = new Padding(4, 4, 4, 4);
            ChoiceComboBox.Name = "cmbSelect";
            ChoiceComboBox.Size = new Size(162, 24);
            ChoiceComboBox.TabIndex = 0;


            FirstActionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            FirstActionButton.Location = new Point(181, 61);
            FirstActionButton.Margin = new Padding(4, 4, 4, 4);
            FirstActionButton.Name = "btnSummary";
            FirstActionButton.Size = new Size(165, 28);
            FirstActionButton.TabIndex = 7;
            FirstActionButton.Text = "Document Change History";
            FirstActionButton.UseVisualStyleBackColor = true;


            SecondActionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            SecondActionButton.Location = new Point(181, 96);
            SecondActionButton.Margin = new Padding(4, 4, 4, 4);
            SecondActionButton.Name = "btnNewSetup";
            SecondActionButton.Size = new Size(165, 28);
            SecondActionButton.TabIndex = 10;
            SecondActionButton.Text = "New";
            SecondActionButton.UseVisualStyleBackColor = true;


            ThirdActionButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            ThirdActionButton.Location = new Point(181, 131);
            ThirdActionButton.Margin = new Padding(4, 4, 4, 4);
            ThirdActionButton.Name = "btnOpen";
            ThirdActionButton.Size = new Size(165, 28);
            ThirdActionButton.TabIndex = 11;
            ThirdActionButton.Text = "Open";
            ThirdActionButton.UseVisualStyleBackColor = true;


            openLabel.AutoEllipsis = true;
            openLabel.AutoSize = true;
            openLabel.Location = new Point(9, 136);
            openLabel.Margin = new Padding(4, 0, 4, 0);
            openLabel.Name = "label5";
            openLabel.Size = new Size(119, 17);
            openLabel.TabIndex = 12;
            openLabel.Text = "Open Ruleset File ...";


            newLabel.AutoSize = true;
            newLabel.Location = new Point(9, 102);
            newLabel.Margin = new Padding(4, 0, 4, 0);
            newLabel.Name = "label6";
            newLabel.Size = new Size(59, 17);
            newLabel.TabIndex = 9;
            newLabel.Text = "New Setup";


            selectLabel.AutoSize = true;
            selectLabel.Location = new Point(9, 35);
            selectLabel.Margin = new Padding(4, 0, 4, 0);
            selectLabel.Name = "label4";
            selectLabel.Size = new Size(88, 17);
            selectLabel.TabIndex = 6;
            selectLabel.Text = "Select a Setup...";


            actionsLabel.AutoSize = true;
            actionsLabel.Location = new Point(9, 69);
            actionsLabel.Margin = new Padding(4, 0, 4, 0);
            actionsLabel.Name = "label3";
            actionsLabel.Size = new Size(43, 17);
            actionsLabel.TabIndex = 5;
            actionsLabel.Text = "Actions";


            dontShowLabel.AutoSize = true;
            dontShowLabel.Location = new Point(9, 171);
            dontShowLabel.Margin = new Padding(4, 0, 4, 0);
            dontShowLabel.Name = "label1";
            dontShowLabel.Size = new Size(118, 17);
            dontShowLabel.TabIndex = 3;
            dontShowLabel.Text = "Don't show this again.";


            AutoScaleDimensions = new SizeF(120F, 120F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(optionsGroupBox);
            Margin = new Padding(2);
            Name = "StartOptionsPane";
            Size = new Size(375, 216);
            optionsGroupBox.ResumeLayout(false);
            optionsGroupBox.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
