using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// The text at the top of the pane before and after a run: what to do to start,
    /// and the outcome of the checks when they are finished.
    /// </summary>
    public class StartInstructionsPane : UserControl
    {
        internal Label lbTestsToDo;
        internal Label txtNoFixes;

        private System.ComponentModel.IContainer components = null;

        public StartInstructionsPane()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbTestsToDo = new System.Windows.Forms.Label();
            this.txtNoFixes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbTestsToDo
            // 
            this.lbTestsToDo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lbTestsToDo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lbTestsToDo.Location = new System.Drawing.Point(10, 6);
            this.lbTestsToDo.Name = "lbTestsToDo";
            this.lbTestsToDo.Size = new System.Drawing.Size(280, 18);
            this.lbTestsToDo.TabIndex = 0;
            this.lbTestsToDo.Text = "Description";
            // 
            // txtNoFixes
            // 
            this.txtNoFixes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtNoFixes.BackColor = System.Drawing.Color.White;
            this.txtNoFixes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtNoFixes.Location = new System.Drawing.Point(10, 26);
            this.txtNoFixes.Name = "txtNoFixes";
            this.txtNoFixes.Padding = new System.Windows.Forms.Padding(3);
            this.txtNoFixes.Size = new System.Drawing.Size(280, 54);
            this.txtNoFixes.TabIndex = 1;
            this.txtNoFixes.Text = "Choose a style sheet and click Start to check the document.";
            // 
            // StartInstructionsPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtNoFixes);
            this.Controls.Add(this.lbTestsToDo);
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "StartInstructionsPane";
            this.Size = new System.Drawing.Size(300, 88);
            this.ResumeLayout(false);
        }
    }
}
