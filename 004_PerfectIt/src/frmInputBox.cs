/*
 * A small dialog with a fixed size that asks for one line of text, using a prompt and a default
 * value supplied by the caller. OK, or Enter in the text box, copies the text into TextInputted
 * and closes with DialogResult.OK. Cancel closes with DialogResult.Cancel and leaves TextInputted
 * unset. Window hit-testing is adjusted so the edges cannot be dragged to resize the box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace IxvoTro
{

	public class InputBox : Form
	{
		public string TextInputted;

        private const int WM_NCHITTEST = 0x84;
        private const int HTLEFT = 10;
        private const int HTBOTTOMRIGHT = 17;
        private const int HTBORDER = 18;

		public InputBox(string strStartLabel, string defaultTextBox)
		{
			InitializeComponent();
			label1.Text = strStartLabel;
			exTextBox1.Text = defaultTextBox;
			// Focus starts in the text box so typing can begin at once.
			ActiveControl = exTextBox1;
		}

        // stop the box being resized from its edges
        protected override void WndProc(ref Message m)
        {
            
            base.WndProc(ref m);

            if (m.Msg == WM_NCHITTEST)
            {
                Int32 result = m.Result.ToInt32();
                // Hit-test codes 10 to 17 cover the four edges and four corners. Replacing them
                // with HTBORDER makes each spot act as a plain border, with no resize cursor and
                // no drag.
                if (result >= HTLEFT && result <= HTBOTTOMRIGHT)
                    m.Result = new IntPtr(HTBORDER);
            }

        }

		private void cmdOK_Click(System.Object eventSender, System.EventArgs eventArgs)
		{
			TextInputted = exTextBox1.Text;
			DialogResult = DialogResult.OK;
			Close();
		}


		private void exTextBox1_KeyDown(System.Object eventSender, System.Windows.Forms.KeyEventArgs eventArgs)
		{
			// Return submits exactly like the OK button; the key event args are passed along but
			// are not read.
			if (eventArgs.KeyCode == Keys.Return)
				cmdOK_Click(eventSender, eventArgs);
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
	    private System.Windows.Forms.Button cmdOK;
	    private System.Windows.Forms.Button cmdCancel;
	    private System.Windows.Forms.Label label1;
	    private ExTextBox exTextBox1;
		private void InitializeComponent()
		{
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.exTextBox1 = new ExTextBox();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Location = new System.Drawing.Point(238, 86);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(2);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(72, 24);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Location = new System.Drawing.Point(161, 86);
            this.cmdCancel.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(72, 24);
            this.cmdCancel.TabIndex = 2;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(295, 40);
            this.label1.TabIndex = 3;
            this.label1.Text = "Add a word or phrase which should not be considered an inconsistency";
            // 
            // exTextBox1
            // 
            this.exTextBox1.BackColor = System.Drawing.SystemColors.Window;
            this.exTextBox1.BorderColor = System.Drawing.Color.LightGray;
            this.exTextBox1.ErrorBorder = false;
            this.exTextBox1.Location = new System.Drawing.Point(11, 56);
            this.exTextBox1.Margin = new System.Windows.Forms.Padding(2);
            this.exTextBox1.MultiLine = false;
            this.exTextBox1.Name = "exTextBox1";
            this.exTextBox1.Padding = new System.Windows.Forms.Padding(4);
            this.exTextBox1.Size = new System.Drawing.Size(298, 21);
            this.exTextBox1.TabIndex = 0;
            this.exTextBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.exTextBox1_KeyDown);
            // 
            // InputBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(318, 119);
            this.ControlBox = false;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmdCancel);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.exTextBox1);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "InputBox";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Ignore a word or phrase";
            this.ResumeLayout(false);
        }

	    private void cmdCancel_Click(object sender, EventArgs e)
	    {
            DialogResult = DialogResult.Cancel;
            Close();
	    }
	}
}
