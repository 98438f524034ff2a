using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTro
{
    public class TaskListContainerPane : System.Windows.Forms.UserControl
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
            this.HiddenButtonPanel = new System.Windows.Forms.Panel();
            this.ThirdHiddenButton = new System.Windows.Forms.Button();
            this.SecondHiddenButton = new System.Windows.Forms.Button();
            this.FirstHiddenButton = new System.Windows.Forms.Button();
            this.ButtonPanel = new System.Windows.Forms.Panel();
            this.FifthButton = new System.Windows.Forms.Button();
            this.FourthButton = new System.Windows.Forms.Button();
            this.ThirdButton = new System.Windows.Forms.Button();
            this.SecondButton = new System.Windows.Forms.Button();
            this.FirstButton = new System.Windows.Forms.Button();
            this.ListPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.FirstListBox = new AdvancedListBox();
            this.SecondListBox = new AdvancedListBox();
            this.ThirdListBox = new AdvancedListBox();
            this.FourthListBox = new AdvancedListBox();
            this.FifthListBox = new AdvancedListBox();
            this.HiddenButtonPanel.SuspendLayout();
            this.ButtonPanel.SuspendLayout();
            this.ListPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // HiddenButtonPanel
            // 
            this.HiddenButtonPanel.Controls.Add(this.ThirdHiddenButton);
            this.HiddenButtonPanel.Controls.Add(this.SecondHiddenButton);
            this.HiddenButtonPanel.Controls.Add(this.FirstHiddenButton);
            this.HiddenButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.HiddenButtonPanel.Location = new System.Drawing.Point(236, 0);
            this.HiddenButtonPanel.Name = EmbeddedStrings.GetString(-1637658300);
            this.HiddenButtonPanel.Size = new System.Drawing.Size(64, 179);
            this.HiddenButtonPanel.TabIndex = 0;
            this.HiddenButtonPanel.Visible = false;
            // 
            // ThirdHiddenButton
            // 
            this.ThirdHiddenButton.Location = new System.Drawing.Point(4, 85);
            this.ThirdHiddenButton.Name = EmbeddedStrings.GetString(-1637619236);
            this.ThirdHiddenButton.Size = new System.Drawing.Size(53, 25);
            this.ThirdHiddenButton.TabIndex = 13;
            this.ThirdHiddenButton.Text = EmbeddedStrings.GetString(-1637619216);
            this.ThirdHiddenButton.UseVisualStyleBackColor = true;
            // 
            // SecondHiddenButton
            // 
            this.SecondHiddenButton.Location = new System.Drawing.Point(4, 54);
            this.SecondHiddenButton.Name = EmbeddedStrings.GetString(-1637619206);
            this.SecondHiddenButton.Size = new System.Drawing.Size(53, 25);
            this.SecondHiddenButton.TabIndex = 11;
            this.SecondHiddenButton.Text = EmbeddedStrings.GetString(-1637619302);
            this.SecondHiddenButton.UseVisualStyleBackColor = true;
            // 
            // FirstHiddenButton
            // 
            this.FirstHiddenButton.Location = new System.Drawing.Point(4, 23);
            this.FirstHiddenButton.Name = EmbeddedStrings.GetString(-1637619314);
            this.FirstHiddenButton.Size = new System.Drawing.Size(53, 25);
            this.FirstHiddenButton.TabIndex = 12;
            this.FirstHiddenButton.Text = EmbeddedStrings.GetString(-1637619265);
            this.FirstHiddenButton.UseVisualStyleBackColor = true;
            // 
            // ButtonPanel
            // 
            this.ButtonPanel.Controls.Add(this.FifthButton);
            this.ButtonPanel.Controls.Add(this.FourthButton);
            this.ButtonPanel.Controls.Add(this.ThirdButton);
            this.ButtonPanel.Controls.Add(this.SecondButton);
            this.ButtonPanel.Controls.Add(this.FirstButton);
            this.ButtonPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.ButtonPanel.Location = new System.Drawing.Point(172, 0);
            this.ButtonPanel.Name = EmbeddedStrings.GetString(-1637658416);
            this.ButtonPanel.Size = new System.Drawing.Size(64, 179);
            this.ButtonPanel.TabIndex = 1;
            // 
            // FifthButton
            // 
            this.FifthButton.Location = new System.Drawing.Point(4, 146);
            this.FifthButton.Name = EmbeddedStrings.GetString(-1637619295);
            this.FifthButton.Size = new System.Drawing.Size(53, 25);
            this.FifthButton.TabIndex = 12;
            this.FifthButton.Text = EmbeddedStrings.GetString(-1637619216);
            this.FifthButton.UseVisualStyleBackColor = true;
            // 
            // FourthButton
            // 
            this.FourthButton.Location = new System.Drawing.Point(4, 115);
            this.FourthButton.Name = EmbeddedStrings.GetString(-1637667335);
            this.FourthButton.Size = new System.Drawing.Size(53, 25);
            this.FourthButton.TabIndex = 11;
            this.FourthButton.Text = EmbeddedStrings.GetString(-1637619302);
            this.FourthButton.UseVisualStyleBackColor = true;
            // 
            // ThirdButton
            // 
            this.ThirdButton.Location = new System.Drawing.Point(4, 84);
            this.ThirdButton.Name = EmbeddedStrings.GetString(-1637619374);
            this.ThirdButton.Size = new System.Drawing.Size(53, 25);
            this.ThirdButton.TabIndex = 10;
            this.ThirdButton.Text = EmbeddedStrings.GetString(-1637619377);
            this.ThirdButton.UseVisualStyleBackColor = true;
            // 
            // SecondButton
            // 
            this.SecondButton.Location = new System.Drawing.Point(4, 54);
            this.SecondButton.Name = EmbeddedStrings.GetString(-1637619332);
            this.SecondButton.Size = new System.Drawing.Size(53, 25);
            this.SecondButton.TabIndex = 9;
            this.SecondButton.Text = EmbeddedStrings.GetString(-1637619345);
            this.SecondButton.UseVisualStyleBackColor = true;
            // 
            // FirstButton
            // 
            this.FirstButton.Location = new System.Drawing.Point(4, 23);
            this.FirstButton.Name = EmbeddedStrings.GetString(-1637619437);
            this.FirstButton.Size = new System.Drawing.Size(53, 25);
            this.FirstButton.TabIndex = 8;
            this.FirstButton.Text = EmbeddedStrings.GetString(-1637619453);
            this.FirstButton.UseVisualStyleBackColor = true;
            // 
            // ListPanel
            // 
            this.ListPanel.Controls.Add(this.HeaderLabel);
            this.ListPanel.Controls.Add(this.FirstListBox);
            this.ListPanel.Controls.Add(this.SecondListBox);
            this.ListPanel.Controls.Add(this.ThirdListBox);
            this.ListPanel.Controls.Add(this.FourthListBox);
            this.ListPanel.Controls.Add(this.FifthListBox);
            this.ListPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListPanel.Location = new System.Drawing.Point(0, 0);
            this.ListPanel.Name = EmbeddedStrings.GetString(-1637619404);
            this.ListPanel.Padding = new System.Windows.Forms.Padding(8, 24, 6, 8);
            this.ListPanel.Size = new System.Drawing.Size(172, 179);
            this.ListPanel.TabIndex = 2;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Location = new System.Drawing.Point(8, 8);
            this.HeaderLabel.Name = EmbeddedStrings.GetString(-1637619420);
            this.HeaderLabel.Size = new System.Drawing.Size(105, 13);
            this.HeaderLabel.TabIndex = 31;
            this.HeaderLabel.Text = EmbeddedStrings.GetString(-1637619504);
            // 
            // FirstListBox
            // 
            this.FirstListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FirstListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FirstListBox.Font = new System.Drawing.Font(EmbeddedStrings.GetString(-1637659270), 8.25F);
            this.FirstListBox.FormattingEnabled = true;
            this.FirstListBox.IntegralHeight = false;
            this.FirstListBox.ItemHeight = 20;
            this.FirstListBox.Location = new System.Drawing.Point(8, 24);
            this.FirstListBox.Name = EmbeddedStrings.GetString(-1637619510);
            this.FirstListBox.Size = new System.Drawing.Size(158, 147);
            this.FirstListBox.TabIndex = 30;
            this.FirstListBox.TabStop = false;
            this.FirstListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(FirstListBox_DrawItem);
            // 
            // SecondListBox
            // 
            this.SecondListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SecondListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.SecondListBox.FormattingEnabled = true;
            this.SecondListBox.IntegralHeight = false;
            this.SecondListBox.ItemHeight = 20;
            this.SecondListBox.Location = new System.Drawing.Point(8, 24);
            this.SecondListBox.Name = EmbeddedStrings.GetString(-1637619479);
            this.SecondListBox.Size = new System.Drawing.Size(158, 147);
            this.SecondListBox.TabIndex = 29;
            this.SecondListBox.TabStop = false;
            this.SecondListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler((object sender, System.Windows.Forms.DrawItemEventArgs args) =>
          {
              DrawListItem(sender, args);
          });
            // 
            // ThirdListBox
            // 
            this.ThirdListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThirdListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.ThirdListBox.FormattingEnabled = true;
            this.ThirdListBox.IntegralHeight = false;
            this.ThirdListBox.ItemHeight = 20;
            this.ThirdListBox.Location = new System.Drawing.Point(8, 24);
            this.ThirdListBox.Name = EmbeddedStrings.GetString(-1637619570);
            this.ThirdListBox.Size = new System.Drawing.Size(158, 147);
            this.ThirdListBox.TabIndex = 33;
            this.ThirdListBox.TabStop = false;
            this.ThirdListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler((object sender, System.Windows.Forms.DrawItemEventArgs args) =>
            {
                DrawListItem(sender, args);
            });
            // 
            // FourthListBox
            // 
            this.FourthListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FourthListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FourthListBox.Font = new System.Drawing.Font(EmbeddedStrings.GetString(-1637659270), 8.25F);
            this.FourthListBox.FormattingEnabled = true;
            this.FourthListBox.IntegralHeight = false;
            this.FourthListBox.ItemHeight = 20;
            this.FourthListBox.Location = new System.Drawing.Point(8, 24);
            this.FourthListBox.Name = EmbeddedStrings.GetString(-1637619550);
            this.FourthListBox.Size = new System.Drawing.Size(158, 147);
            this.FourthListBox.TabIndex = 32;
            this.FourthListBox.TabStop = false;
            this.FourthListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler((object sender, System.Windows.Forms.DrawItemEventArgs args) =>
            {
                DrawListItem(sender, args);
            });
            // 
            // FifthListBox
            // 
            this.FifthListBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FifthListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.FifthListBox.FormattingEnabled = true;
            this.FifthListBox.IntegralHeight = false;
            this.FifthListBox.ItemHeight = 20;
            this.FifthListBox.Location = new System.Drawing.Point(8, 24);
            this.FifthListBox.Name = EmbeddedStrings.GetString(-1637619621);
            this.FifthListBox.Size = new System.Drawing.Size(158, 147);
            this.FifthListBox.TabIndex = 28;
            this.FifthListBox.TabStop = false;
            this.FifthListBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(FifthListBox_DrawItem);
            // 
            // TaskListContainerPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ListPanel);
            this.Controls.Add(this.ButtonPanel);
            this.Controls.Add(this.HiddenButtonPanel);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = EmbeddedStrings.GetString(-1637619587);
            this.Size = new System.Drawing.Size(300, 179);
            this.HiddenButtonPanel.ResumeLayout(false);
            this.ButtonPanel.ResumeLayout(false);
            this.ListPanel.ResumeLayout(false);
            this.ListPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Panel HiddenButtonPanel;
        private System.Windows.Forms.Panel ButtonPanel;
        private System.Windows.Forms.Panel ListPanel;
        internal System.Windows.Forms.Label HeaderLabel;
        internal AdvancedListBox FirstListBox;
        internal AdvancedListBox SecondListBox;
        internal AdvancedListBox ThirdListBox;
        internal AdvancedListBox FourthListBox;
        internal AdvancedListBox FifthListBox;
        internal System.Windows.Forms.Button FifthButton;
        internal System.Windows.Forms.Button FourthButton;
        internal System.Windows.Forms.Button ThirdButton;
        internal System.Windows.Forms.Button SecondButton;
        internal System.Windows.Forms.Button FirstButton;
        internal System.Windows.Forms.Button ThirdHiddenButton;
        internal System.Windows.Forms.Button SecondHiddenButton;
        internal System.Windows.Forms.Button FirstHiddenButton;

        public TaskListContainerPane()
        {
            InitializeComponent();
            this.FirstListBox.MinimumHeightProvider = new Func<int>(GetButtonsBottom);
            this.FifthListBox.MinimumHeightProvider = new Func<int>(GetButtonsBottom);
            this.SecondListBox.MinimumHeightProvider = new Func<int>(GetButtonsBottom);
            this.FourthListBox.MinimumHeightProvider = new Func<int>(GetButtonsBottom);
            this.ThirdListBox.MinimumHeightProvider = new Func<int>(GetButtonsBottom);
        }

        internal bool IsButtonPanelVisible()
        {
            return ButtonPanel.Visible;
        }

        internal void SetButtonPanelVisible(bool visible)
        {
            this.SuspendLayout();
            HiddenButtonPanel.Visible = !visible;
            ButtonPanel.Visible = visible;
            this.ResumeLayout();
        }

        internal int GetButtonPanelOffset()
        {
            if (ButtonPanel.Visible)
                return (FifthButton.Visible) ? 0 : FifthButton.Bottom - FourthButton.Bottom;
            else
                return (ThirdHiddenButton.Visible) ? 0 : ThirdHiddenButton.Bottom - SecondHiddenButton.Bottom;
        }

        private int GetButtonsBottom()
        {
            if (ButtonPanel.Visible)
                return (FifthButton.Visible) ? FifthButton.Bottom : FourthButton.Bottom;
            else
                return (ThirdHiddenButton.Visible) ? ThirdHiddenButton.Bottom : SecondHiddenButton.Bottom;
        }

        public bool IsItTopListbox(ListBox listToCheck)
        {
            return (ListPanel.Controls.GetChildIndex(listToCheck) == 0);
        }

        public bool TryResize()
        {
            if (!Visible)
                return false;
            if (!(ListPanel.Controls.Count > 0))
                return false;

            int currentBottom = ListPanel.Controls[0].Bottom;
            int desiredBottom = GetButtonsBottom();

            return (currentBottom > desiredBottom);
        }

        private void DrawListItem(object sender, System.Windows.Forms.DrawItemEventArgs args)
        {
            if (args.Index != -1)
            {
                ListBox listBox = sender as ListBox;
                int horizontalPadding = Utils.ScaleInt(3);
                int topPadding = 0;
                int bottomPadding = Utils.ScaleInt(1);
                ImageEntry entry = (ImageEntry)listBox.Items[args.Index];
                if (entry == null) return;
                args.DrawBackground();
                Rectangle imageRect = Rectangle.Empty;
                if (entry.Picture != null)
                {
                    imageRect = new Rectangle(0, 0, entry.Picture.Width, entry.Picture.Height);
                    Rectangle imageTarget = new Rectangle(args.Bounds.Left + horizontalPadding, args.Bounds.Top + (args.Bounds.Height - imageRect.Height)/2, imageRect.Width, imageRect.Height);
                    args.Graphics.DrawImage(entry.Picture, imageTarget, imageRect, System.Drawing.GraphicsUnit.Pixel);
                }
                Brush textBrush;
                if ((args.State & DrawItemState.Selected) == DrawItemState.Selected)
                    textBrush = SystemBrushes.HighlightText;
                else
                    textBrush = new SolidBrush(args.ForeColor);

                int textLeft = args.Bounds.Left + imageRect.Width + horizontalPadding*2;
                int textTop = args.Bounds.Top + topPadding;
                int textWidth = args.Bounds.Width - horizontalPadding*2 - imageRect.Width;
                int textHeight = args.Bounds.Height - topPadding - bottomPadding;
                Rectangle textRect = new Rectangle(textLeft, textTop, textWidth, textHeight);
                string prefix = entry.Prefix;
                string title = entry.Title;
                string suffix = entry.Suffix;
                Font boldFont = new Font(listBox.Font, FontStyle.Bold);
                int reservedWidth = Utils.ScaleInt(24);
                if (listBox.Items.Count > 9)
                    reservedWidth = Utils.ScaleInt(41);
                System.Drawing.StringFormat stringFormat = System.Drawing.StringFormat.GenericTypographic;
                stringFormat.LineAlignment = System.Drawing.StringAlignment.Center;
                stringFormat.FormatFlags = System.Drawing.StringFormatFlags.MeasureTrailingSpaces;

                if (string.IsNullOrEmpty(title))
                {
                    Size prefixSize = TextRenderer.MeasureText(args.Graphics, prefix, listBox.Font);
                    if (prefixSize.Width > listBox.Width - reservedWidth)
                    {
                        double overflowRatio = (double)prefixSize.Width / (double)(listBox.Width - reservedWidth);
                        int prefixLength = prefix.Length;
                        double fittingLength = (double)prefixLength / overflowRatio;
                        int fittingChars = (int)fittingLength;
                        prefix = prefix.Substring(0, Math.Max(fittingChars - 3, 0));
                        if (prefix.LastIndexOf(EmbeddedStrings.GetString(-1637660278)) > 10)
                            prefix = prefix.Substring(0, prefix.LastIndexOf(EmbeddedStrings.GetString(-1637660278))) + EmbeddedStrings.GetString(-1637642880);
                    }
                }
                else
                {
                    Size plainSize = TextRenderer.MeasureText(args.Graphics, prefix + suffix, listBox.Font);
                    Size boldSize = TextRenderer.MeasureText(args.Graphics, title, boldFont);

                    if (plainSize.Width + boldSize.Width > listBox.Width - reservedWidth)
                    {
                        double overflowRatio = (double)(plainSize.Width + boldSize.Width) / (double)(listBox.Width - reservedWidth);
                        int totalLength = prefix.Length + title.Length + suffix.Length;
                        double fittingLength = (double)totalLength / overflowRatio;
                        int fittingChars = (int)fittingLength;

                        if (prefix.Length + title.Length < fittingChars & prefix.Length + title.Length + suffix.Length > fittingChars)
                        {
                            int usedChars = prefix.Length + title.Length;
                            int suffixChars = fittingChars - usedChars;
                            if (suffixChars > 4)
                            {
                                suffixChars -= 3;
                                suffix = suffix.Substring(0, suffixChars);
                                if (suffix.LastIndexOf(EmbeddedStrings.GetString(-1637660278)) > -1)
                                    suffix = suffix.Substring(0, suffix.LastIndexOf(EmbeddedStrings.GetString(-1637660278))) + EmbeddedStrings.GetString(-1637642880);
                                else if (suffix.Length < 6)
                                    suffix = EmbeddedStrings.GetString(-1637642880);
                            }
                            else
                                suffix = string.Empty;
                        }
                        else if (prefix.Length + title.Length > fittingChars)
                        {
                            suffix = string.Empty;
                            int prefixChars = fittingChars - title.Length;
                            if (prefixChars > 4)
                            {
                                prefixChars -= 3;
                                prefix = prefix.Substring(prefix.Length - prefixChars, prefixChars);
                            }
                            else
                                prefix = string.Empty;
                        }
                    }
                }
                TextFormatFlags textFlags = TextFormatFlags.SingleLine | TextFormatFlags.VerticalCenter | TextFormatFlags.WordEllipsis | TextFormatFlags.NoPadding;
                Color textColor = (textBrush is SolidBrush) ? (textBrush as SolidBrush).Color : SystemColors.HighlightText;
                TextRenderer.DrawText(args.Graphics, prefix, listBox.Font, textRect, textColor, textFlags);
                if (!string.IsNullOrEmpty(title))
                {
                    Size drawnPrefixSize = TextRenderer.MeasureText(args.Graphics, prefix, listBox.Font, args.Bounds.Size, textFlags);
                    Size drawnTitleSize = TextRenderer.MeasureText(args.Graphics, title, boldFont, args.Bounds.Size, textFlags);

                    textLeft = textLeft + drawnPrefixSize.Width;
                    textWidth = textWidth - drawnPrefixSize.Width;
                    textRect = new Rectangle(textLeft, textTop, drawnTitleSize.Width, textHeight);
                    TextRenderer.DrawText(args.Graphics, title, boldFont, textRect, textColor, textFlags);
                    textLeft = textLeft + drawnTitleSize.Width;
                    textWidth = textWidth - drawnTitleSize.Width;
                    textRect = new Rectangle(textLeft, textTop, textWidth, textHeight);
                    TextRenderer.DrawText(args.Graphics, suffix, listBox.Font, textRect, textColor, textFlags);
                }
            }
        }

        private void FirstListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs args)
        {
            DrawListItem(sender, args);
        }

        private void FifthListBox_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs args)
        {
            DrawListItem(sender, args);
        }

    }
}
