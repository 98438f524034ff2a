using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TorvoTor.PerfectIt.Core.Preferences;

namespace IxvoTro
{
    partial class Cleanup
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Cleanup));
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.label21 = new System.Windows.Forms.Label();
            this.EditSelectStyle = new System.Windows.Forms.Button();
            this.close = new System.Windows.Forms.Button();
            this.Help = new System.Windows.Forms.Button();
            this.cmdCleanup = new System.Windows.Forms.Button();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.C18135 = new System.Windows.Forms.CheckBox();
            this.C18126 = new System.Windows.Forms.CheckBox();
            this.C18103 = new System.Windows.Forms.CheckBox();
            this.C18110 = new System.Windows.Forms.CheckBox();
            this.C18115 = new System.Windows.Forms.CheckBox();
            this.C18141 = new System.Windows.Forms.CheckBox();
            this.C18140 = new System.Windows.Forms.CheckBox();
            this.C18137 = new System.Windows.Forms.CheckBox();
            this.C18129 = new System.Windows.Forms.CheckBox();
            this.C18136 = new System.Windows.Forms.CheckBox();
            this.C17770 = new System.Windows.Forms.CheckBox();
            this.C18104 = new System.Windows.Forms.CheckBox();
            this.C18113 = new System.Windows.Forms.CheckBox();
            this.C18300 = new System.Windows.Forms.CheckBox();
            this.C18149 = new System.Windows.Forms.CheckBox();
            this.C18125 = new System.Windows.Forms.CheckBox();
            this.C19903 = new System.Windows.Forms.CheckBox();
            this.C18124 = new System.Windows.Forms.CheckBox();
            this.C20318 = new System.Windows.Forms.CheckBox();
            this.C18128 = new System.Windows.Forms.CheckBox();
            this.C20317 = new System.Windows.Forms.CheckBox();
            this.C18121 = new System.Windows.Forms.CheckBox();
            this.C18114 = new System.Windows.Forms.CheckBox();
            this.C18139 = new System.Windows.Forms.CheckBox();
            this.C18150 = new System.Windows.Forms.CheckBox();
            this.C18112 = new System.Windows.Forms.CheckBox();
            this.C18130 = new System.Windows.Forms.CheckBox();
            this.C18148 = new System.Windows.Forms.CheckBox();
            this.C20333 = new System.Windows.Forms.CheckBox();
            this.C18109 = new System.Windows.Forms.CheckBox();
            this.C18108 = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.Combo1 = new ExComboBox();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.ImagedComboBox1 = new ComboxExtended.ImagedComboBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.groupBox11 = new System.Windows.Forms.GroupBox();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.cmdDeselectAll = new System.Windows.Forms.Button();
            this.cmdSelectAll = new System.Windows.Forms.Button();
            this.groupBox5.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.groupBox11.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.label21);
            this.groupBox5.Location = new System.Drawing.Point(9, 9);
            this.groupBox5.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox5.Size = new System.Drawing.Size(724, 40);
            this.groupBox5.TabIndex = 22;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "About the PerfectIt Cleanup:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(6, 17);
            this.label21.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(605, 13);
            this.label21.TabIndex = 18;
            this.label21.Text = "IMPORTANT:  The PerfectIt Cleanup cannot undo any action so we recommend you run a" +
    "\r\nsnapshot of each test first to check that the change is what you expect.";
            // 
            // EditSelectStyle
            // 
            this.EditSelectStyle.Location = new System.Drawing.Point(385, 381);
            this.EditSelectStyle.Margin = new System.Windows.Forms.Padding(2);
            this.EditSelectStyle.Name = "EditSelectStyle";
            this.EditSelectStyle.Size = new System.Drawing.Size(113, 24);
            this.EditSelectStyle.TabIndex = 21;
            this.EditSelectStyle.Text = "Edit Selected Style";
            this.EditSelectStyle.UseVisualStyleBackColor = true;
            this.EditSelectStyle.Click += new System.EventHandler(this.buttonEditSelectedStyle_Click);
            // 
            // close
            // 
            this.close.Location = new System.Drawing.Point(503, 381);
            this.close.Margin = new System.Windows.Forms.Padding(2);
            this.close.Name = "close";
            this.close.Size = new System.Drawing.Size(113, 24);
            this.close.TabIndex = 20;
            this.close.Text = "Close";
            this.close.UseVisualStyleBackColor = true;
            this.close.Click += new System.EventHandler(this.Close_Click);
            // 
            // Help
            // 
            this.Help.Location = new System.Drawing.Point(385, 352);
            this.Help.Margin = new System.Windows.Forms.Padding(2);
            this.Help.Name = "Help";
            this.Help.Size = new System.Drawing.Size(113, 24);
            this.Help.TabIndex = 18;
            this.Help.Text = "Help";
            this.Help.UseVisualStyleBackColor = true;
            this.Help.Click += new System.EventHandler(this.Help_Click);
            // 
            // cmdCleanup
            // 
            this.cmdCleanup.Location = new System.Drawing.Point(621, 381);
            this.cmdCleanup.Margin = new System.Windows.Forms.Padding(2);
            this.cmdCleanup.Name = "cmdCleanup";
            this.cmdCleanup.Size = new System.Drawing.Size(113, 24);
            this.cmdCleanup.TabIndex = 19;
            this.cmdCleanup.Text = "Perform Cleanup";
            this.cmdCleanup.UseVisualStyleBackColor = true;
            this.cmdCleanup.Click += new System.EventHandler(this.cmdCleanup_Click);
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.C18135);
            this.groupBox6.Controls.Add(this.C18126);
            this.groupBox6.Controls.Add(this.C18103);
            this.groupBox6.Controls.Add(this.C18110);
            this.groupBox6.Controls.Add(this.C18115);
            this.groupBox6.Controls.Add(this.C18141);
            this.groupBox6.Controls.Add(this.C18140);
            this.groupBox6.Controls.Add(this.C18137);
            this.groupBox6.Controls.Add(this.C18129);
            this.groupBox6.Controls.Add(this.C18136);
            this.groupBox6.Controls.Add(this.C17770);
            this.groupBox6.Controls.Add(this.C18104);
            this.groupBox6.Location = new System.Drawing.Point(9, 208);
            this.groupBox6.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox6.Size = new System.Drawing.Size(724, 84);
            this.groupBox6.TabIndex = 17;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Select the task(s) you would like to perform";
            // 
            // C18135
            // 
            this.C18135.AutoSize = true;
            this.C18135.Location = new System.Drawing.Point(592, 61);
            this.C18135.Margin = new System.Windows.Forms.Padding(2);
            this.C18135.Name = "C18135";
            this.C18135.Size = new System.Drawing.Size(112, 17);
            this.C18135.TabIndex = 41;
            this.C18135.Text = "All bullet lead-ins";
            this.C18135.UseVisualStyleBackColor = true;
            // 
            // C18126
            // 
            this.C18126.AutoSize = true;
            this.C18126.Location = new System.Drawing.Point(592, 39);
            this.C18126.Margin = new System.Windows.Forms.Padding(2);
            this.C18126.Name = "C18126";
            this.C18126.Size = new System.Drawing.Size(120, 17);
            this.C18126.TabIndex = 41;
            this.C18126.Text = "Check dates month";
            this.C18126.UseVisualStyleBackColor = true;
            // 
            // C18103
            // 
            this.C18103.AutoSize = true;
            this.C18103.Location = new System.Drawing.Point(592, 17);
            this.C18103.Margin = new System.Windows.Forms.Padding(2);
            this.C18103.Name = "C18103";
            this.C18103.Size = new System.Drawing.Size(89, 17);
            this.C18103.TabIndex = 41;
            this.C18103.Text = "Check STET text";
            this.C18103.UseVisualStyleBackColor = true;
            // 
            // C18110
            // 
            this.C18110.AutoSize = true;
            this.C18110.Location = new System.Drawing.Point(380, 61);
            this.C18110.Margin = new System.Windows.Forms.Padding(2);
            this.C18110.Name = "C18110";
            this.C18110.Size = new System.Drawing.Size(172, 17);
            this.C18110.TabIndex = 41;
            this.C18110.Text = "All Splittable Infinitives - Manual";
            this.C18110.UseVisualStyleBackColor = true;
            // 
            // C18115
            // 
            this.C18115.AutoSize = true;
            this.C18115.Location = new System.Drawing.Point(380, 39);
            this.C18115.Margin = new System.Windows.Forms.Padding(2);
            this.C18115.Name = "C18115";
            this.C18115.Size = new System.Drawing.Size(169, 17);
            this.C18115.TabIndex = 41;
            this.C18115.Text = "Ranges of Citation Templates";
            this.C18115.UseVisualStyleBackColor = true;
            // 
            // C18141
            // 
            this.C18141.AutoSize = true;
            this.C18141.Location = new System.Drawing.Point(380, 17);
            this.C18141.Margin = new System.Windows.Forms.Padding(2);
            this.C18141.Name = "C18141";
            this.C18141.Size = new System.Drawing.Size(183, 17);
            this.C18141.TabIndex = 41;
            this.C18141.Text = "Check Acronyms at First Mention";
            this.C18141.UseVisualStyleBackColor = true;
            // 
            // C18140
            // 
            this.C18140.AutoSize = true;
            this.C18140.Location = new System.Drawing.Point(9, 17);
            this.C18140.Margin = new System.Windows.Forms.Padding(2);
            this.C18140.Name = "C18140";
            this.C18140.Size = new System.Drawing.Size(124, 17);
            this.C18140.TabIndex = 41;
            this.C18140.Text = "Check Cross Reference";
            this.C18140.UseVisualStyleBackColor = true;
            // 
            // C18137
            // 
            this.C18137.AutoSize = true;
            this.C18137.Location = new System.Drawing.Point(9, 39);
            this.C18137.Margin = new System.Windows.Forms.Padding(2);
            this.C18137.Name = "C18137";
            this.C18137.Size = new System.Drawing.Size(128, 17);
            this.C18137.TabIndex = 41;
            this.C18137.Text = "Check Enumerated Lists";
            this.C18137.UseVisualStyleBackColor = true;
            // 
            // C18129
            // 
            this.C18129.AutoSize = true;
            this.C18129.Location = new System.Drawing.Point(184, 61);
            this.C18129.Margin = new System.Windows.Forms.Padding(2);
            this.C18129.Name = "C18129";
            this.C18129.Size = new System.Drawing.Size(168, 17);
            this.C18129.TabIndex = 41;
            this.C18129.Text = "Add back move up or down";
            this.C18129.UseVisualStyleBackColor = true;
            // 
            // C18136
            // 
            this.C18136.AutoSize = true;
            this.C18136.Location = new System.Drawing.Point(9, 61);
            this.C18136.Margin = new System.Windows.Forms.Padding(2);
            this.C18136.Name = "C18136";
            this.C18136.Size = new System.Drawing.Size(155, 17);
            this.C18136.TabIndex = 41;
            this.C18136.Text = "Check Thousand and Million";
            this.C18136.UseVisualStyleBackColor = true;
            // 
            // C17770
            // 
            this.C17770.AutoSize = true;
            this.C17770.Location = new System.Drawing.Point(184, 39);
            this.C17770.Margin = new System.Windows.Forms.Padding(2);
            this.C17770.Name = "C17770";
            this.C17770.Size = new System.Drawing.Size(164, 17);
            this.C17770.TabIndex = 41;
            this.C17770.Text = "Check Initial Capitals (SinGI)";
            this.C17770.UseVisualStyleBackColor = true;
            // 
            // C18104
            // 
            this.C18104.AutoSize = true;
            this.C18104.Location = new System.Drawing.Point(184, 17);
            this.C18104.Margin = new System.Windows.Forms.Padding(2);
            this.C18104.Name = "C18104";
            this.C18104.Size = new System.Drawing.Size(171, 17);
            this.C18104.TabIndex = 41;
            this.C18104.Text = "All list items punct. consistency";
            this.C18104.UseVisualStyleBackColor = true;
            // 
            // C18113
            // 
            this.C18113.AutoSize = true;
            this.C18113.Location = new System.Drawing.Point(380, 17);
            this.C18113.Margin = new System.Windows.Forms.Padding(2);
            this.C18113.Name = "C18113";
            this.C18113.Size = new System.Drawing.Size(138, 17);
            this.C18113.TabIndex = 41;
            this.C18113.Text = "Check Numbers to end";
            this.C18113.UseVisualStyleBackColor = true;
            // 
            // C18300
            // 
            this.C18300.AutoSize = true;
            this.C18300.Location = new System.Drawing.Point(184, 39);
            this.C18300.Margin = new System.Windows.Forms.Padding(2);
            this.C18300.Name = "C18300";
            this.C18300.Size = new System.Drawing.Size(108, 17);
            this.C18300.TabIndex = 41;
            this.C18300.Text = "Check line spacing";
            this.C18300.UseVisualStyleBackColor = true;
            // 
            // C18149
            // 
            this.C18149.AutoSize = true;
            this.C18149.Location = new System.Drawing.Point(592, 17);
            this.C18149.Margin = new System.Windows.Forms.Padding(2);
            this.C18149.Name = "C18149";
            this.C18149.Size = new System.Drawing.Size(100, 17);
            this.C18149.TabIndex = 41;
            this.C18149.Text = "Check listindent";
            this.C18149.UseVisualStyleBackColor = true;
            // 
            // C18125
            // 
            this.C18125.AutoSize = true;
            this.C18125.Location = new System.Drawing.Point(380, 39);
            this.C18125.Margin = new System.Windows.Forms.Padding(2);
            this.C18125.Name = "C18125";
            this.C18125.Size = new System.Drawing.Size(93, 17);
            this.C18125.TabIndex = 41;
            this.C18125.Text = "Check Nonbreaking Spaces";
            this.C18125.UseVisualStyleBackColor = true;
            // 
            // C19903
            // 
            this.C19903.AutoSize = true;
            this.C19903.Location = new System.Drawing.Point(380, 17);
            this.C19903.Margin = new System.Windows.Forms.Padding(2);
            this.C19903.Name = "C19903";
            this.C19903.Size = new System.Drawing.Size(75, 17);
            this.C19903.TabIndex = 41;
            this.C19903.Text = "Check Hyphenated Words";
            this.C19903.UseVisualStyleBackColor = true;
            // 
            // C18124
            // 
            this.C18124.AutoSize = true;
            this.C18124.Location = new System.Drawing.Point(380, 17);
            this.C18124.Margin = new System.Windows.Forms.Padding(2);
            this.C18124.Name = "C18124";
            this.C18124.Size = new System.Drawing.Size(143, 17);
            this.C18124.TabIndex = 41;
            this.C18124.Text = "Add back variant spelling";
            this.C18124.UseVisualStyleBackColor = true;
            // 
            // C20318
            // 
            this.C20318.AutoSize = true;
            this.C20318.Location = new System.Drawing.Point(184, 61);
            this.C20318.Margin = new System.Windows.Forms.Padding(2);
            this.C20318.Name = "C20318";
            this.C20318.Size = new System.Drawing.Size(99, 17);
            this.C20318.TabIndex = 41;
            this.C20318.Text = "Check Inter Word";
            this.C20318.UseVisualStyleBackColor = true;
            // 
            // C18128
            // 
            this.C18128.AutoSize = true;
            this.C18128.Location = new System.Drawing.Point(592, 17);
            this.C18128.Margin = new System.Windows.Forms.Padding(2);
            this.C18128.Name = "C18128";
            this.C18128.Size = new System.Drawing.Size(104, 17);
            this.C18128.TabIndex = 41;
            this.C18128.Text = "All bullet points";
            this.C18128.UseVisualStyleBackColor = true;
            // 
            // C20317
            // 
            this.C20317.AutoSize = true;
            this.C20317.Location = new System.Drawing.Point(9, 39);
            this.C20317.Margin = new System.Windows.Forms.Padding(2);
            this.C20317.Name = "C20317";
            this.C20317.Size = new System.Drawing.Size(128, 17);
            this.C20317.TabIndex = 29;
            this.C20317.Text = "All Camel Cased Words";
            this.C20317.UseVisualStyleBackColor = true;
            // 
            // C18121
            // 
            this.C18121.AutoSize = true;
            this.C18121.Location = new System.Drawing.Point(9, 17);
            this.C18121.Margin = new System.Windows.Forms.Padding(2);
            this.C18121.Name = "C18121";
            this.C18121.Size = new System.Drawing.Size(124, 17);
            this.C18121.TabIndex = 28;
            this.C18121.Text = "Make smart tracking";
            this.C18121.UseVisualStyleBackColor = true;
            // 
            // C18114
            // 
            this.C18114.AutoSize = true;
            this.C18114.Location = new System.Drawing.Point(184, 39);
            this.C18114.Margin = new System.Windows.Forms.Padding(2);
            this.C18114.Name = "C18114";
            this.C18114.Size = new System.Drawing.Size(150, 17);
            this.C18114.TabIndex = 27;
            this.C18114.Text = "All citation template choices";
            this.C18114.UseVisualStyleBackColor = true;
            // 
            // C18139
            // 
            this.C18139.AutoSize = true;
            this.C18139.Location = new System.Drawing.Point(592, 17);
            this.C18139.Margin = new System.Windows.Forms.Padding(2);
            this.C18139.Name = "C18139";
            this.C18139.Size = new System.Drawing.Size(116, 17);
            this.C18139.TabIndex = 26;
            this.C18139.Text = "Check Cross Ref";
            this.C18139.UseVisualStyleBackColor = true;
            // 
            // C18150
            // 
            this.C18150.AutoSize = true;
            this.C18150.Location = new System.Drawing.Point(184, 17);
            this.C18150.Margin = new System.Windows.Forms.Padding(2);
            this.C18150.Name = "C18150";
            this.C18150.Size = new System.Drawing.Size(140, 17);
            this.C18150.TabIndex = 25;
            this.C18150.Text = "Check decimal points";
            this.C18150.UseVisualStyleBackColor = true;
            // 
            // C18112
            // 
            this.C18112.AutoSize = true;
            this.C18112.Location = new System.Drawing.Point(9, 61);
            this.C18112.Margin = new System.Windows.Forms.Padding(2);
            this.C18112.Name = "C18112";
            this.C18112.Size = new System.Drawing.Size(88, 17);
            this.C18112.TabIndex = 24;
            this.C18112.Text = "Check Numbers Section";
            this.C18112.UseVisualStyleBackColor = true;
            // 
            // C18130
            // 
            this.C18130.AutoSize = true;
            this.C18130.Location = new System.Drawing.Point(592, 39);
            this.C18130.Margin = new System.Windows.Forms.Padding(2);
            this.C18130.Name = "C18130";
            this.C18130.Size = new System.Drawing.Size(79, 17);
            this.C18130.TabIndex = 22;
            this.C18130.Text = "Montetaper";
            this.C18130.UseVisualStyleBackColor = true;
            // 
            // C18148
            // 
            this.C18148.AutoSize = true;
            this.C18148.Location = new System.Drawing.Point(9, 39);
            this.C18148.Margin = new System.Windows.Forms.Padding(2);
            this.C18148.Name = "C18148";
            this.C18148.Size = new System.Drawing.Size(96, 17);
            this.C18148.TabIndex = 21;
            this.C18148.Text = "Check listpunct";
            this.C18148.UseVisualStyleBackColor = true;
            // 
            // C20333
            // 
            this.C20333.AutoSize = true;
            this.C20333.Location = new System.Drawing.Point(380, 61);
            this.C20333.Margin = new System.Windows.Forms.Padding(2);
            this.C20333.Name = "C20333";
            this.C20333.Size = new System.Drawing.Size(86, 17);
            this.C20333.TabIndex = 20;
            this.C20333.Text = "Correct ellipses in runs";
            this.C20333.UseVisualStyleBackColor = true;
            // 
            // C18109
            // 
            this.C18109.AutoSize = true;
            this.C18109.Location = new System.Drawing.Point(184, 17);
            this.C18109.Margin = new System.Windows.Forms.Padding(2);
            this.C18109.Name = "C18109";
            this.C18109.Size = new System.Drawing.Size(97, 17);
            this.C18109.TabIndex = 19;
            this.C18109.Text = "All Straight Quotes Ranges";
            this.C18109.UseVisualStyleBackColor = true;
            // 
            // C18108
            // 
            this.C18108.AutoSize = true;
            this.C18108.Location = new System.Drawing.Point(9, 17);
            this.C18108.Margin = new System.Windows.Forms.Padding(2);
            this.C18108.Name = "C18108";
            this.C18108.Size = new System.Drawing.Size(109, 17);
            this.C18108.TabIndex = 18;
            this.C18108.Text = "All Curly Quotes Ranges";
            this.C18108.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(5, 23);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 13);
            this.label1.TabIndex = 17;
            this.label1.Text = "Style sheet to use:";
            // 
            // Combo1
            // 
            this.Combo1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Combo1.FormattingEnabled = true;
            this.Combo1.Location = new System.Drawing.Point(159, 18);
            this.Combo1.Margin = new System.Windows.Forms.Padding(2);
            this.Combo1.Name = "Combo1";
            this.Combo1.Size = new System.Drawing.Size(177, 21);
            this.Combo1.TabIndex = 16;
            this.Combo1.SelectedIndexChanged += new System.EventHandler((object Sender, EventArgs e) =>
            {
                oPrefs = new UserPreferences();
                oPrefs.Read(false);
                oStyles.CurrentStyle = Combo1.Text;
                this.FillCheckboxes();
            });
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.label1);
            this.groupBox8.Controls.Add(this.Combo1);
            this.groupBox8.Location = new System.Drawing.Point(9, 347);
            this.groupBox8.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox8.Size = new System.Drawing.Size(346, 50);
            this.groupBox8.TabIndex = 23;
            this.groupBox8.TabStop = false;
            this.groupBox8.Text = "Select style sheet and Auto List Highlight Colour";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.label2);
            this.groupBox7.Controls.Add(this.ImagedComboBox1);
            this.groupBox7.Controls.Add(this.C18128);
            this.groupBox7.Controls.Add(this.C18124);
            this.groupBox7.Location = new System.Drawing.Point(9, 297);
            this.groupBox7.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox7.Size = new System.Drawing.Size(724, 45);
            this.groupBox7.TabIndex = 24;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Auto List Highlight Colour";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(5, 18);
            this.label2.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(89, 13);
            this.label2.TabIndex = 43;
            this.label2.Text = "Highlight colour for Auto Lists settings:";
            // 
            // ImagedComboBox1
            // 
            this.ImagedComboBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.ImagedComboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ImagedComboBox1.FormattingEnabled = true;
            this.ImagedComboBox1.Location = new System.Drawing.Point(159, 15);
            this.ImagedComboBox1.Margin = new System.Windows.Forms.Padding(2);
            this.ImagedComboBox1.Name = "ImagedComboBox1";
            this.ImagedComboBox1.Size = new System.Drawing.Size(177, 21);
            this.ImagedComboBox1.TabIndex = 42;
            // 
            // groupBox10
            // 
            this.groupBox10.Controls.Add(this.C18149);
            this.groupBox10.Controls.Add(this.C18300);
            this.groupBox10.Controls.Add(this.C18125);
            this.groupBox10.Controls.Add(this.C18108);
            this.groupBox10.Controls.Add(this.C18109);
            this.groupBox10.Controls.Add(this.C18148);
            this.groupBox10.Controls.Add(this.C18112);
            this.groupBox10.Controls.Add(this.C19903);
            this.groupBox10.Controls.Add(this.C20318);
            this.groupBox10.Controls.Add(this.C18130);
            this.groupBox10.Controls.Add(this.C20333);
            this.groupBox10.Location = new System.Drawing.Point(9, 54);
            this.groupBox10.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox10.Size = new System.Drawing.Size(724, 82);
            this.groupBox10.TabIndex = 25;
            this.groupBox10.TabStop = false;
            this.groupBox10.Text = "Cleanup tasks";
            // 
            // groupBox11
            // 
            this.groupBox11.Controls.Add(this.C18121);
            this.groupBox11.Controls.Add(this.C18150);
            this.groupBox11.Controls.Add(this.C18139);
            this.groupBox11.Controls.Add(this.C18113);
            this.groupBox11.Controls.Add(this.C20317);
            this.groupBox11.Controls.Add(this.C18114);
            this.groupBox11.Location = new System.Drawing.Point(9, 142);
            this.groupBox11.Margin = new System.Windows.Forms.Padding(2);
            this.groupBox11.Name = "groupBox11";
            this.groupBox11.Padding = new System.Windows.Forms.Padding(2);
            this.groupBox11.Size = new System.Drawing.Size(724, 60);
            this.groupBox11.TabIndex = 26;
            this.groupBox11.TabStop = false;
            this.groupBox11.Text = "More cleanup tasks";
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            this.imageList1.Images.SetKeyName(2, "");
            this.imageList1.Images.SetKeyName(3, "");
            this.imageList1.Images.SetKeyName(4, "");
            this.imageList1.Images.SetKeyName(5, "");
            this.imageList1.Images.SetKeyName(6, "");
            this.imageList1.Images.SetKeyName(7, "");
            this.imageList1.Images.SetKeyName(8, "");
            this.imageList1.Images.SetKeyName(9, "");
            this.imageList1.Images.SetKeyName(10, "");
            this.imageList1.Images.SetKeyName(11, "");
            this.imageList1.Images.SetKeyName(12, "");
            this.imageList1.Images.SetKeyName(13, "");
            this.imageList1.Images.SetKeyName(14, "");
            this.imageList1.Images.SetKeyName(15, "");
            this.imageList1.Images.SetKeyName(16, "");
            this.imageList1.Images.SetKeyName(17, "");
            // 
            // cmdDeselectAll
            // 
            this.cmdDeselectAll.Location = new System.Drawing.Point(503, 352);
            this.cmdDeselectAll.Margin = new System.Windows.Forms.Padding(2);
            this.cmdDeselectAll.Name = "cmdDeselectAll";
            this.cmdDeselectAll.Size = new System.Drawing.Size(113, 24);
            this.cmdDeselectAll.TabIndex = 27;
            this.cmdDeselectAll.Text = "Deselect all";
            this.cmdDeselectAll.UseVisualStyleBackColor = true;
            this.cmdDeselectAll.Click += new System.EventHandler(this.cmdDeselectAll_Click);
            // 
            // cmdSelectAll
            // 
            this.cmdSelectAll.Location = new System.Drawing.Point(621, 352);
            this.cmdSelectAll.Margin = new System.Windows.Forms.Padding(2);
            this.cmdSelectAll.Name = "cmdSelectAll";
            this.cmdSelectAll.Size = new System.Drawing.Size(113, 24);
            this.cmdSelectAll.TabIndex = 28;
            this.cmdSelectAll.Text = "Select all";
            this.cmdSelectAll.UseVisualStyleBackColor = true;
            this.cmdSelectAll.Click += new System.EventHandler(this.cmdSelectAll_Click);
            // 
            // Cleanup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(742, 412);
            this.Controls.Add(this.cmdSelectAll);
            this.Controls.Add(this.cmdDeselectAll);
            this.Controls.Add(this.groupBox11);
            this.Controls.Add(this.groupBox6);
            this.Controls.Add(this.EditSelectStyle);
            this.Controls.Add(this.groupBox10);
            this.Controls.Add(this.groupBox7);
            this.Controls.Add(this.groupBox8);
            this.Controls.Add(this.groupBox5);
            this.Controls.Add(this.close);
            this.Controls.Add(this.Help);
            this.Controls.Add(this.cmdCleanup);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Cleanup";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "PerfectIt Cleanup";
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox8.ResumeLayout(false);
            this.groupBox8.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.groupBox11.ResumeLayout(false);
            this.groupBox11.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Button EditSelectStyle;
        private System.Windows.Forms.Button close;
        private System.Windows.Forms.Button Help;
        private System.Windows.Forms.Button cmdCleanup;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.Label label1;
        private ExComboBox Combo1;
        private System.Windows.Forms.CheckBox C18130;
        private System.Windows.Forms.CheckBox C18148;
        private System.Windows.Forms.CheckBox C20333;
        private System.Windows.Forms.CheckBox C18109;
        private System.Windows.Forms.CheckBox C18108;
        private System.Windows.Forms.GroupBox groupBox8;
        private System.Windows.Forms.CheckBox C20317;
        private System.Windows.Forms.CheckBox C18121;
        private System.Windows.Forms.CheckBox C18114;
        private System.Windows.Forms.CheckBox C18139;
        private System.Windows.Forms.CheckBox C18150;
        private System.Windows.Forms.CheckBox C18112;
        private System.Windows.Forms.CheckBox C18113;
        private System.Windows.Forms.CheckBox C18300;
        private System.Windows.Forms.CheckBox C18149;
        private System.Windows.Forms.CheckBox C18125;
        private System.Windows.Forms.CheckBox C18135;
        private System.Windows.Forms.CheckBox C18126;
        private System.Windows.Forms.CheckBox C18140;
        private System.Windows.Forms.CheckBox C18137;
        private System.Windows.Forms.CheckBox C18129;
        private System.Windows.Forms.CheckBox C18136;
        private System.Windows.Forms.CheckBox C17770;
        private System.Windows.Forms.CheckBox C18110;
        private System.Windows.Forms.CheckBox C18115;
        private System.Windows.Forms.CheckBox C19903;
        private System.Windows.Forms.CheckBox C18124;
        private System.Windows.Forms.CheckBox C18104;
        private System.Windows.Forms.CheckBox C18141;
        private System.Windows.Forms.CheckBox C20318;
        private System.Windows.Forms.CheckBox C18103;
        private System.Windows.Forms.CheckBox C18128;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.GroupBox groupBox11;
        private ComboxExtended.ImagedComboBox ImagedComboBox1;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button cmdDeselectAll;
        private System.Windows.Forms.Button cmdSelectAll;
    }
}
