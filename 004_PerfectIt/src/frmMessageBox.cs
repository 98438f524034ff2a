/*
 * A message dialog with a fixed size, showing a message and title supplied by the caller in one of
 * two button layouts. In the default layout only OK shows, and it closes without setting
 * DialogResult. With yesNoCancel set, OK is hidden and three buttons show: the one labelled Check
 * returns Yes, Remind returns No, and the one labelled Cancel returns Cancel. Resizing from the
 * edges is blocked through hit-testing.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxvoTro
{

    public class Msgbox : Form
    {
        private const int WM_NCHITTEST = 0x84;
        private const int HTLEFT = 10;
        private const int HTBOTTOMRIGHT = 17;
        private const int HTBORDER = 18;

        private IContainer components = null;

        public Msgbox(string msgToDisplay, string strTitle = "", bool yesNoCancel = false)
        {
            InitializeComponent();
            label1.Text = msgToDisplay;
            Text = strTitle;
            // Only the visibility of the buttons differs between the two layouts; all of them are
            // laid out in the same row by InitializeComponent.
            if (yesNoCancel == true)
                cmdOK.Visible = false;
            else
            {
                btnHide.Visible = false;
                btnSkipTodoWarning.Visible = false;
                btnOpenHelp.Visible = false;
            }
        }

        protected override void WndProc(ref Message m)
        {
            
            base.WndProc(ref m);

            // stop the box being resized from its edges
            if (m.Msg == WM_NCHITTEST)
            {
                Int32 result = m.Result.ToInt32();
                if (result >= HTLEFT && result <= HTBOTTOMRIGHT)
                    m.Result = new IntPtr(HTBORDER);
            }

        }

        /// <summary>
        /// Sets no DialogResult, so when the box is shown modally, closing it this way yields
        /// DialogResult.Cancel.
        /// </summary>
        private void cmdOK_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            Close();
        }

        /// <summary>
        /// Wired to btnOpenHelp, the button labelled Cancel. The click on btnHide goes to an inline
        /// handler that returns Yes.
        /// </summary>
        private void btnHide_Click(System.Object eventSender, System.EventArgs eventArgs)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Handler for the Remind button. Returning No lets callers tell this choice apart from
        /// Cancel.
        /// </summary>
        private void btnSkipTodoWarning_Click(Object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }
                
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	    private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnSkipTodoWarning;
		private System.Windows.Forms.Button btnOpenHelp;
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.btnHide = new System.Windows.Forms.Button();
            this.btnSkipTodoWarning = new System.Windows.Forms.Button();
            this.btnOpenHelp = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 7);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(286, 72);
            this.label1.TabIndex = 1;
            this.label1.Text = "Label1";
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(106, 85);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(91, 24);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // btnHide
            // 
            this.btnHide.Location = new System.Drawing.Point(189, 85);
            this.btnHide.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(61, 24);
            this.btnHide.TabIndex = 3;
            this.btnHide.Text = "Check";
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler((sender, e) =>
            {
                DialogResult = DialogResult.Yes;
                Close();
            });
            // 
            // btnSkipTodoWarning
            // 
            this.btnSkipTodoWarning.Location = new System.Drawing.Point(122, 85);
            this.btnSkipTodoWarning.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnSkipTodoWarning.Name = "btnSkipTodoWarning";
            this.btnSkipTodoWarning.Size = new System.Drawing.Size(61, 24);
            this.btnSkipTodoWarning.TabIndex = 4;
            this.btnSkipTodoWarning.Text = "Remind";
            this.btnSkipTodoWarning.UseVisualStyleBackColor = true;
            this.btnSkipTodoWarning.Click += new System.EventHandler(this.btnSkipTodoWarning_Click);
            // 
            // btnOpenHelp
            // 
            this.btnOpenHelp.Location = new System.Drawing.Point(55, 85);
            this.btnOpenHelp.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.btnOpenHelp.Name = "btnOpenHelp";
            this.btnOpenHelp.Size = new System.Drawing.Size(61, 24);
            this.btnOpenHelp.TabIndex = 5;
            this.btnOpenHelp.Text = "Cancel";
            this.btnOpenHelp.UseVisualStyleBackColor = true;
            this.btnOpenHelp.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // Msgbox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(304, 120);
            this.Controls.Add(this.btnOpenHelp);
            this.Controls.Add(this.btnSkipTodoWarning);
            this.Controls.Add(this.btnHide);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.label1);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.ShowInTaskbar = false;
            this.Margin = new System.Windows.Forms.Padding(2, 2, 2, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Msgbox";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Msgbox";
            this.ResumeLayout(false);

        }
	}
}
