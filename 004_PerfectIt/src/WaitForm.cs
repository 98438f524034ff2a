/*
 * Modeless progress window shown over the host while long work runs on the UI thread. Callers show
 * it, then advance the bar with AddToProgress and change its texts with AddInstruction or
 * strInstructionText. Each update repaints at once and pumps pending messages so the window stays
 * drawn. On load it centres itself on the active window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TorvoTor.Logging;
using TorvoTor.PerfectIt.Core;
using Word = Microsoft.Office.Interop.Word;
using IxvoTro.Properties;

namespace IxvoTro
{
    public partial class WaitForm : Form
    {
        /// <summary>
        /// When non-empty, this is copied into the instruction label on every AddToProgress call.
        /// </summary>
        public string strInstructionText;

        public WaitForm(string overRideTitle = "")
        {
            this.InitializeComponent();

            if (Settings.Default.Solriza)
            {
                var sName = ProgramProperties.PerfectItName(Settings.Default.Solriza);
                lblWait.Text = lblWait.Text.Replace("PerfectIt", sName);
            }


            // A non-empty title replaces the header text, including any name substitution made
            // above.
            if(!string.IsNullOrEmpty(overRideTitle))
            {
                lblWait.Text = overRideTitle;
            }
        }

        public void AddToProgress(int count)
        {
            // Overshoot is clamped to Maximum. For example, value 95, maximum 100 and count 10
            // fill the bar to 100.
            if (pbWait.Value + count <= pbWait.Maximum)
            {
                pbWait.Value += count;
                if (!string.IsNullOrEmpty(strInstructionText)) lblTitle.Text = strInstructionText;
                lblTitle.Refresh();
                pbWait.Refresh();
                Refresh();
                // Pumps the message queue so repaints are handled between steps of the caller's
                // work.
                Application.DoEvents();
            }
            else
            {
                pbWait.Value = pbWait.Maximum;
                if (!string.IsNullOrEmpty(strInstructionText)) lblTitle.Text = strInstructionText;
                lblTitle.Refresh();
                pbWait.Refresh();
                Refresh();
                Application.DoEvents();
            }
        }


        public void ResetProgress()
        {
            pbWait.Value = 0;
            Refresh();
        }

        public new void Show()
        {
            // Hides Form.Show, so calls made through a WaitForm reference pass the window from
            // WinAPI.GetOwnerWindow as owner.
            base.Show(WinAPI.GetOwnerWindow());
            Application.DoEvents();
        }


        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);
        }

        public void AddInstruction(string strInstruction = "", string strHeaderTitle = "")
        {
            if (!string.IsNullOrEmpty(strInstruction))
            {
                lblTitle.Text = strInstruction;
                lblTitle.Refresh();
            }

            if (!string.IsNullOrEmpty(strHeaderTitle))
            {
                lblWait.Text = strHeaderTitle;
                lblWait.Refresh();
            }
        }


        /// <summary>
        /// Same sizing override as the exclusion dialog: hit results 10 to 17 become 18, so the
        /// window cannot be resized from its edges.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);

            // Listen for operating system messages ( HitTest inside borders)
            if (m.Msg == 0x84)
            {
                var NcHitResult = (int)m.Result;
                if (NcHitResult >= 10 && NcHitResult <= 17)
                    m.Result = (IntPtr)18;
            }
        }

        private void WaitForm_Load(object sender, EventArgs e)
        {
            WinAPI.RECT pbounds;

            WinAPI.GetWindowRect(WinAPI.GetActiveWindow(), out pbounds);

            // Centres the form in the active window's rectangle. For example, left 100, right 900
            // and width 281 give x = 100 + (800 - 281) / 2 = 359, using integer division.
            this.Location = new Point(pbounds.Left + ((pbounds.Right - pbounds.Left) - this.Width) / 2, pbounds.Top + ((pbounds.Bottom - pbounds.Top) - this.Height) / 2);
        }
    }
}
