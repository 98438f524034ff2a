/*
 * Asks the user a question in a fixed-size dialog and reports the answer through DialogResult. The
 * constructor fills in the message and title, hides Cancel and No as requested and relabels OK and
 * No. Each button sets its DialogResult and closes the form, and only OK copies the optional
 * checkbox into StopShowingCheckbox.
 */
using System;
using System.Windows.Forms;

namespace IxvoTro
{
    public partial class ConfirmBox : Form
    {
        private const int WM_NCHITTEST = 0x84;
        private const int HTLEFT = 10;
        private const int HTBOTTOMRIGHT = 17;
        private const int HTBORDER = 18;

        /// <summary>
        /// Stays false unless the dialog closes through OK, since only OkButton_Click reads the
        /// checkbox.
        /// </summary>
        public bool StopShowingCheckbox;

        /// <param name="ShowOptionalCheckbox">Whether or not to display the optional checkbox</param>
        /// <param name="strQuestionToUser">The question we are displaying to the user</param>
        public ConfirmBox(bool ShowOptionalCheckbox, string strQuestionToUser, bool ShowCancel = true, string strTitle = "", bool ShowNo = false, string yesButtonText = "", string noButtonText = "")
        {
            InitializeComponent();

            ConfirmationCheckbox.Visible = ShowOptionalCheckbox;
            lblMessage.Text = strQuestionToUser;

            if (!ShowCancel)
            {
                CancelButton.Hide();
            }

            if (!ShowNo)
            {
                btnNo.Hide();
            }

            // The caption is replaced even when strTitle is empty, so the default leaves a blank
            // title.
            this.Text = strTitle;

            if (!string.IsNullOrEmpty(yesButtonText))
            {
                OkButton.Text = yesButtonText;
            }

            if (!string.IsNullOrEmpty(noButtonText))
            {
                btnNo.Text = noButtonText;
            }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            if (m.Msg == WM_NCHITTEST)
            {
                int hitResult = m.Result.ToInt32();
                // After default hit-testing, results 10 through 17 (the edge and corner sizing
                // zones) are reported as plain border, so the dialog cannot be resized by
                // dragging.
                if (hitResult >= HTLEFT && hitResult <= HTBOTTOMRIGHT)
                    m.Result = new IntPtr(HTBORDER);
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.StopShowingCheckbox = ConfirmationCheckbox.Checked;
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        private void CancelButton_Click(object sender, EventArgs e)
        {
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Close();
        }
    }
}
