namespace IxvoTro
{
    partial class PerfectItTaskPane
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.startMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.allTestsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fixMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.firstMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ignoreAllMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.balloonMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem hideMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            System.Windows.Forms.ToolStripMenuItem helpTopicsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tipsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solrizaMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.licenseMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.balloonTimer = new System.Windows.Forms.Timer(this.components);
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Dock = System.Windows.Forms.DockStyle.Top;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.editMenuItem,
            this.viewMenuItem,
            this.helpMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(300, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileMenuItem
            // 
            this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.startMenuItem,
            this.checkMenuItem,
            this.allTestsMenuItem,
            this.exportMenuItem,
            this.printMenuItem});
            this.fileMenuItem.Name = "fileMenuItem";
            this.fileMenuItem.Text = "&File";
            this.fileMenuItem.Click += new System.EventHandler(this.OnPlaceholderClick);
            // 
            // startMenuItem
            // 
            this.startMenuItem.Name = "startMenuItem";
            this.startMenuItem.Text = "Start";
            this.startMenuItem.Click += new System.EventHandler(this.StartOrAdvanceCheck);
            // 
            // checkMenuItem
            // 
            this.checkMenuItem.Name = "checkMenuItem";
            this.checkMenuItem.Text = "Check again";
            this.checkMenuItem.Click += new System.EventHandler(this.ResetToNextFunction);
            // 
            // allTestsMenuItem
            // 
            this.allTestsMenuItem.Name = "allTestsMenuItem";
            this.allTestsMenuItem.Text = "Go to test";
            // 
            // exportMenuItem
            // 
            this.exportMenuItem.Name = "exportMenuItem";
            this.exportMenuItem.Text = "Summary of Errors";
            this.exportMenuItem.Click += new System.EventHandler(this.reviewTextToolStripMenuItem_Click);
            // 
            // printMenuItem
            // 
            this.printMenuItem.Name = "printMenuItem";
            this.printMenuItem.Text = "Print";
            this.printMenuItem.Enabled = false;
            this.printMenuItem.Click += new System.EventHandler(this.OnNoOpClick);
            // 
            // editMenuItem
            // 
            this.editMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fixMenuItem});
            this.editMenuItem.Name = "editMenuItem";
            this.editMenuItem.Text = "&Edit";
            // 
            // fixMenuItem
            // 
            this.fixMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fixMenuItem2,
            this.firstMenuItem,
            this.ignoreAllMenuItem});
            this.fixMenuItem.Name = "fixMenuItem";
            this.fixMenuItem.Text = "Style sheet";
            // 
            // fixMenuItem2
            // 
            this.fixMenuItem2.Name = "fixMenuItem2";
            this.fixMenuItem2.Text = "Fix";
            this.fixMenuItem2.Click += new System.EventHandler(this.HandleAddClick);
            // 
            // firstMenuItem
            // 
            this.firstMenuItem.Name = "firstMenuItem";
            this.firstMenuItem.Text = "Ignore";
            this.firstMenuItem.Click += new System.EventHandler(this.ApplyBespokeStyle);
            // 
            // ignoreAllMenuItem
            // 
            this.ignoreAllMenuItem.Name = "ignoreAllMenuItem";
            this.ignoreAllMenuItem.Text = "Ignore";
            this.ignoreAllMenuItem.Click += new System.EventHandler(this.HandleApplyClick);
            // 
            // viewMenuItem
            // 
            this.viewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.balloonMenuItem,
            hideMenuItem});
            this.viewMenuItem.Name = "viewMenuItem";
            this.viewMenuItem.Text = "&View";
            // 
            // balloonMenuItem
            // 
            this.balloonMenuItem.Name = "balloonMenuItem";
            this.balloonMenuItem.Text = "Help on this test";
            this.balloonMenuItem.Click += new System.EventHandler(this.OnRunClick);
            // 
            // hideMenuItem
            // 
            hideMenuItem.Name = "hideMenuItem";
            hideMenuItem.Text = "Hide";
            hideMenuItem.Click += new System.EventHandler(this.OnHideClick);
            // 
            // helpMenuItem
            // 
            this.helpMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            helpTopicsMenuItem,
            this.tipsMenuItem,
            this.solrizaMenuItem,
            this.licenseMenuItem,
            this.aboutMenuItem});
            this.helpMenuItem.Name = "helpMenuItem";
            this.helpMenuItem.Text = "&Help";
            // 
            // helpTopicsMenuItem
            // 
            helpTopicsMenuItem.Name = "helpTopicsMenuItem";
            helpTopicsMenuItem.Text = "Help";
            helpTopicsMenuItem.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // tipsMenuItem
            // 
            this.tipsMenuItem.Name = "tipsMenuItem";
            this.tipsMenuItem.Text = "Getting started";
            this.tipsMenuItem.Click += new System.EventHandler(this.OnGettingStartedClick);
            // 
            // solrizaMenuItem
            // 
            this.solrizaMenuItem.Name = "solrizaMenuItem";
            this.solrizaMenuItem.Text = "Support";
            this.solrizaMenuItem.Click += new System.EventHandler(this.OnSupportLinkClick);
            // 
            // licenseMenuItem
            // 
            this.licenseMenuItem.Name = "licenseMenuItem";
            this.licenseMenuItem.Text = "Buy";
            this.licenseMenuItem.Visible = false;
            this.licenseMenuItem.Click += new System.EventHandler(this.ShowRegisterForm);
            // 
            // aboutMenuItem
            // 
            this.aboutMenuItem.Name = "aboutMenuItem";
            this.aboutMenuItem.Text = "About";
            this.aboutMenuItem.Click += new System.EventHandler(this.OnAboutClick);
            // 
            // balloonTimer
            // 
            this.balloonTimer.Interval = 1500;
            this.balloonTimer.Tick += new System.EventHandler(this.OnBalloonTimerTick);
            // 
            // PerfectItTaskPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(300, 560);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "PerfectItTaskPane";
            this.Text = "PerfectIt";
            this.Load += new System.EventHandler(this.OnPaneLoaded);
            this.Shown += new System.EventHandler(this.OnPaneShown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OnHelpClick);
            this.OBDELIXBeforeTaskPaneShow += new ObroVik.WD.OBDELIXBeforeTaskPaneShowEventHandler(this.OnBeforeTaskPaneShow);
            this.OBDELIXAfterTaskPaneShow += new ObroVik.WD.OBDELIXAfterTaskPaneShowEventHandler(this.OnAfterTaskPaneShow);
            this.OBDELIXCloseButtonClick += new ObroVik.WD.OBDELIXCloseButtonClickEventHandler(this.OnTaskPaneClose);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RestoreWordSettings);
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
