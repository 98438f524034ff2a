/*
 * Shows an error dialog with the log text and lets the user copy it, send it through the default
 * mail client as the subject of a mail message, continue or cancel. Continue and Cancel set the
 * DialogResult to OK or Cancel. The constructor can hide the continue option and move Cancel into
 * its place, and a setting swaps a brand name in two labels.
 */
using System;
using System.Windows.Forms;
using TorvoTor;
using TorvoTor.Logging;

namespace IxvoTro
{
    public class ExceptionForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the text as passed in. Report sends this copy, while Copy to Clipboard takes the
        /// text box, which the user can edit.
        /// </summary>
        string m_strRaw;

        #region Dialog Items
        private System.Windows.Forms.TextBox txtLogText;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReport;
        private System.Windows.Forms.Button btnCont;
        private System.Windows.Forms.Label lblCont;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button btnIgnore;
        private System.Windows.Forms.Button btnClipboard;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion

        public ExceptionForm(string strLogText, bool blnShowContinue)
        {
            InitializeComponent();

            txtLogText.Text = strLogText;
            m_strRaw = strLogText;

            if (!blnShowContinue)
            {
                btnCont.Visible = false;
                lblCont.Visible = false;
                // Cancel moves up into the hidden Continue button's place so that no gap is left.
                btnIgnore.Top = btnCont.Top;
            }

            if (IxvoTro.Properties.Settings.Default.Solriza)
            {
                // Change 'TorvoTor' to 'Solriza' where it occurs
                label1.Text = label1.Text.Replace("TorvoTor", "Solriza");
                lblCont.Text = lblCont.Text.Replace("TorvoTor", "Solriza");
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// The argument is replaced by the stored text, so the subject is always built from the
        /// text given to the constructor.
        /// </summary>
        private void btnReport_Click(string strSubject)
        {
            // Has to be max 2000 characters
            strSubject = m_strRaw;

            // Text of up to 2000 characters is sent unchanged; longer text is shortened by the
            // steps below.
            if (strSubject.Length > 2000)
            {
                // Remove occurences of "\n"
                strSubject = strSubject.Replace("\n", string.Empty);

                // Remove text within <*TorvoTor*>...</*TorvoTor*>
                int nStartILI = strSubject.IndexOf("<*TorvoTor*>");
                int nEndILI = strSubject.IndexOf("</*TorvoTor*>");
                // Only the first start marker and the first end marker are used. The cut keeps the
                // end marker itself, because the second part starts at nEndILI.
                if (nStartILI > -1 & nEndILI > -1)
                {
                    if (nEndILI > nStartILI)
                    {
                        // Remove chunk
                        strSubject = strSubject.Substring(0, nStartILI) + strSubject.Substring(nEndILI);
                    }
                }


                // Remove middle of exception text
                int nStartEx = strSubject.IndexOf("Stack Trace");
                // When the heading lies beyond the first 1995 characters, 430 characters starting
                // 400 before it are put in front of the whole text, followed by "...", so the
                // heading survives the cut to 2000 below. For example, a heading at 3000 copies
                // characters 2600 to 3029.
                if (nStartEx > 1995)
                {
                    int nStartEx2 = nStartEx - 400;
                    strSubject = strSubject.Substring(nStartEx2, 430) + "..." + strSubject;
                }

                // Trim to size allowed by mailto - still doesn't always come up in Outlook 2003...
                if (strSubject.Length > 2000)
                    strSubject = strSubject.Substring(0, 2000);
            }


            // Launch default mail client
            try
            {
                // EscapeDataString percent-encodes the subject so that spaces and reserved
                // characters stay inside the query value.
                string strUrl = "mailto:support@vendor.example?subject=" + Uri.EscapeDataString(strSubject);

                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = strUrl;
                // Shell execution hands the mailto URL to the handler registered for that scheme.
                p.StartInfo.UseShellExecute = true;
                p.StartInfo.RedirectStandardOutput = false;
                p.Start();
            }
            catch (Exception)
            {
                System.Windows.Forms.MessageBox.Show("Error opening mail client, please email support@vendor.example details of this error.");
            }
        }

        private void btnClipboard_Click(object sender, EventArgs e)
        {
            // Copies the current text box content, which may have been edited, not the stored
            // original.
            System.Windows.Forms.Clipboard.SetText(txtLogText.Text);
            System.Windows.Forms.MessageBox.Show("Text copied to clipboard");
        }

        private void textBox2_TextChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExceptionForm));
            this.txtLogText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReport = new System.Windows.Forms.Button();
            this.btnCont = new System.Windows.Forms.Button();
            this.lblCont = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.btnIgnore = new System.Windows.Forms.Button();
            this.btnClipboard = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // txtLogText
            // 
            this.txtLogText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtLogText.Location = new System.Drawing.Point(10, 120);
            this.txtLogText.Margin = new System.Windows.Forms.Padding(2);
            this.txtLogText.Multiline = true;
            this.txtLogText.Name = "txtLogText";
            this.txtLogText.Size = new System.Drawing.Size(451, 262);
            this.txtLogText.TabIndex = 0;
            this.txtLogText.TextChanged += new System.EventHandler(this.textBox2_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(7, 13);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(339, 43);
            this.label1.TabIndex = 1;
            this.label1.Text = "If you were running PerfectIt, the exception below needs to be reported to Intel" +
            "ligent Editing, along with a description of what you were doing (e.g., what doc" +
            "ument you were editing, and whether you were using a macro or the Styles dialog" +
            ")";
            // 
            // btnReport
            // 
            this.btnReport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReport.Location = new System.Drawing.Point(364, 34);
            this.btnReport.Margin = new System.Windows.Forms.Padding(2);
            this.btnReport.Name = "btnReport";
            this.btnReport.Size = new System.Drawing.Size(96, 24);
            this.btnReport.TabIndex = 2;
            this.btnReport.Text = "Report";
            this.btnReport.UseVisualStyleBackColor = true;
            this.btnReport.Click += new System.EventHandler((sender, e) => btnReport_Click(m_strRaw));
            // 
            // btnCont
            // 
            this.btnCont.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCont.Location = new System.Drawing.Point(364, 62);
            this.btnCont.Margin = new System.Windows.Forms.Padding(2);
            this.btnCont.Name = "btnCont";
            this.btnCont.Size = new System.Drawing.Size(96, 24);
            this.btnCont.TabIndex = 3;
            this.btnCont.Text = "Continue";
            this.btnCont.UseVisualStyleBackColor = true;
            this.btnCont.Click += new System.EventHandler((sender, e) => { this.DialogResult = System.Windows.Forms.DialogResult.OK;});
            // 
            // lblCont
            // 
            this.lblCont.Location = new System.Drawing.Point(7, 56);
            this.lblCont.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblCont.Name = "lblCont";
            this.lblCont.Size = new System.Drawing.Size(339, 44);
            this.lblCont.TabIndex = 4;
            this.lblCont.Text = "If you\'d like to keep working, you can continue, but it\'s possible PerfectIt m" +
            "ight not function correctly. It\'s probably best to save your work and reset yo" +
            "ur session.";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 102);
            this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(67, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "Error Details";
            // 
            // btnIgnore
            // 
            this.btnIgnore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnIgnore.Location = new System.Drawing.Point(364, 90);
            this.btnIgnore.Margin = new System.Windows.Forms.Padding(2);
            this.btnIgnore.Name = "btnIgnore";
            this.btnIgnore.Size = new System.Drawing.Size(96, 24);
            this.btnIgnore.TabIndex = 6;
            this.btnIgnore.Text = "Cancel";
            this.btnIgnore.UseVisualStyleBackColor = true;
            this.btnIgnore.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnClipboard
            // 
            this.btnClipboard.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClipboard.Location = new System.Drawing.Point(364, 6);
            this.btnClipboard.Margin = new System.Windows.Forms.Padding(2);
            this.btnClipboard.Name = "btnClipboard";
            this.btnClipboard.Size = new System.Drawing.Size(96, 24);
            this.btnClipboard.TabIndex = 7;
            this.btnClipboard.Text = "Copy to Clipboard";
            this.btnClipboard.UseVisualStyleBackColor = true;
            this.btnClipboard.Click += new System.EventHandler(this.btnClipboard_Click);
            // 
            // ExceptionForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(470, 391);
            this.ControlBox = false;
            this.Controls.Add(this.btnClipboard);
            this.Controls.Add(this.btnIgnore);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnCont);
            this.Controls.Add(this.btnReport);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtLogText);
            this.Controls.Add(this.lblCont);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "ExceptionForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TorvoTor - PerfectIt";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
