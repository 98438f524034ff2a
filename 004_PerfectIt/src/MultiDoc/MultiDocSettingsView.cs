/*
 * A fixed-size dialog for editing a MultiDocSettingsModel. Radio buttons pick the test type, and a
 * grid lists the folders with buttons to add and remove them. The radio buttons are bound to the
 * model's IsTestType flags. Folder edits change the model's list right away and then rebuild the
 * grid. OK asks the controller to save the settings before closing, while Cancel closes without
 * that call, even though the model already holds any edits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace IxvoTro.MultiDoc
{
    public class MultiDocSettingsView : Form
    {
        private const int WM_NCHITTEST = 0x0084;

        private MultiDocSettingsModel _model;
        private readonly MultiDocController _controller;
        private GroupBox groupBoxRadioButtons;
        private RadioButton radioButtonFix;
        private RadioButton radioButtonError;
        private GroupBox groupBoxFolders;
        private Button buttonOk;
        private FolderBrowserDialog browserDialogFolderAdd;
        private Button buttonAddFolder;
        private RadioButton radioButtonServerGather;
        private Button buttonCancel;
        private DataGridView datagridViewFolders;
        private Button buttonRemove;
        private IContainer components = null;

        public MultiDocSettingsView(MultiDocSettingsModel model, MultiDocController controller)
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            if (controller is null)
            {
                throw new ArgumentNullException(nameof(controller));
            }

            this._model = model;
            this._controller = controller;

            // The controls exist only after InitializeComponent, so the bindings must come after
            // it. Each binding writes to the model as soon as Checked changes.
            InitializeComponent();
            radioButtonError.DataBindings.Add("Checked", this._model, "IsTestTypeError", true, DataSourceUpdateMode.OnPropertyChanged, false);
            radioButtonFix.DataBindings.Add("Checked", this._model, "IsTestTypeFix", true, DataSourceUpdateMode.OnPropertyChanged, false);
            radioButtonServerGather.DataBindings.Add("Checked", this._model, "IsTestTypeGather", true, DataSourceUpdateMode.OnPropertyChanged, false);

            UpdateDataGrid();
        }

        private void UpdateDataGrid()
        {
            // The grid gets a fresh list of wrappers, not the model's list, so every change to
            // FolderList must be followed by this call before the grid shows it. Row indexes match
            // FolderList indexes because the order is kept. Plain strings bound to a grid would
            // show their Length property rather than their text.
            datagridViewFolders.DataSource = _model.FolderList.Select(e => new ValueWrapper<string>(e)).ToList();
        }

        protected override void WndProc(ref Message m)
        {
            // The base handler runs first so that m.Result already holds the hit-test answer
            // before it is replaced.
            base.WndProc(ref m);

            if (m.Msg == WM_NCHITTEST)
            {
                var value = m.Result.ToInt32();

                if (value >= 10 && value <= 17) // Containing these values means (Win32): is a window border
                    m.Result = (IntPtr) 18; // Reports a plain border instead, so the window cannot be resized by dragging.
            }
        }

        private void ButtonOk_Click(object sender, EventArgs e)
        {
            _controller.SaveSettings();
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void ButtonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private void ButtonAddFolder_Click(object sender, EventArgs e)
        {
            if (browserDialogFolderAdd.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var selectedPath = browserDialogFolderAdd.SelectedPath;
            // An empty path is skipped. No duplicate check is made, so the same folder can be
            // added twice.
            if (!string.IsNullOrEmpty(selectedPath))
            {
                _model.FolderList.Add(selectedPath);
                UpdateDataGrid();
            }
        }

        private void ButtonRemove_Click(object sender, EventArgs e)
        {
            int count = datagridViewFolders.SelectedRows.Count;
            if (!(count > 0))
            {
                return;
            }

            // Sorting the indexes ascending and walking from the end removes the larger ones
            // first. For example, selected rows 1 and 3 remove index 3 and then index 1, so each
            // removal still hits the intended folder.
            var indices = datagridViewFolders.SelectedRows.Cast<DataGridViewRow>().Select(row => row.Index).OrderBy(index => index).ToList();

            // Go backwards since RemoveAt moves the remaining list down
            for (int i = count - 1; i >= 0; i--)
            {
                var index = indices[i];
                _model.FolderList.RemoveAt(index);
            }

            UpdateDataGrid();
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
        /// Builds and lays out the controls. AutoScaleMode.Dpi with AutoScaleDimensions of 144
        /// means these sizes are for 144 DPI and are scaled to the real DPI at run time. The grid
        /// is read-only with whole-row selection, which ButtonRemove_Click relies on.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(MultiDocSettingsView));
            this.groupBoxRadioButtons = new GroupBox();
            this.radioButtonServerGather = new RadioButton();
            this.radioButtonFix = new RadioButton();
            this.radioButtonError = new RadioButton();
            this.groupBoxFolders = new GroupBox();
            this.datagridViewFolders = new DataGridView();
            this.buttonAddFolder = new Button();
            this.browserDialogFolderAdd = new FolderBrowserDialog();
            this.buttonOk = new Button();
            this.buttonCancel = new Button();
            this.buttonRemove = new Button();
            this.groupBoxRadioButtons.SuspendLayout();
            this.groupBoxFolders.SuspendLayout();
            ((ISupportInitialize)this.datagridViewFolders).BeginInit();
            this.SuspendLayout();
            // 
            // groupBoxRadioButtons
            // 
            this.groupBoxRadioButtons.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxRadioButtons.Controls.Add(this.radioButtonServerGather);
            this.groupBoxRadioButtons.Controls.Add(this.radioButtonFix);
            this.groupBoxRadioButtons.Controls.Add(this.radioButtonError);
            this.groupBoxRadioButtons.Location = new Point(11, 11);
            this.groupBoxRadioButtons.Margin = new Padding(2);
            this.groupBoxRadioButtons.Name = "groupBoxRadioButtons";
            this.groupBoxRadioButtons.Padding = new Padding(2);
            this.groupBoxRadioButtons.Size = new Size(542, 156);
            this.groupBoxRadioButtons.TabIndex = 0;
            this.groupBoxRadioButtons.TabStop = false;
            this.groupBoxRadioButtons.Text = "Test type";
            // 
            // radioButtonServerGather
            // 
            this.radioButtonServerGather.AutoSize = true;
            this.radioButtonServerGather.Location = new Point(14, 98);
            this.radioButtonServerGather.Margin = new Padding(2);
            this.radioButtonServerGather.Name = "radioButtonServerGather";
            this.radioButtonServerGather.Size = new Size(158, 24);
            this.radioButtonServerGather.TabIndex = 2;
            this.radioButtonServerGather.TabStop = true;
            this.radioButtonServerGather.Text = "Gather";
            this.radioButtonServerGather.UseVisualStyleBackColor = true;
            // 
            // radioButtonFix
            // 
            this.radioButtonFix.AutoSize = true;
            this.radioButtonFix.Location = new Point(14, 66);
            this.radioButtonFix.Margin = new Padding(2);
            this.radioButtonFix.Name = "radioButtonFix";
            this.radioButtonFix.Size = new Size(302, 24);
            this.radioButtonFix.TabIndex = 1;
            this.radioButtonFix.TabStop = true;
            this.radioButtonFix.Text = "Fix";
            this.radioButtonFix.UseVisualStyleBackColor = true;
            // 
            // radioButtonError
            // 
            this.radioButtonError.AutoSize = true;
            this.radioButtonError.Location = new Point(14, 34);
            this.radioButtonError.Margin = new Padding(2);
            this.radioButtonError.Name = "radioButtonError";
            this.radioButtonError.Size = new Size(143, 24);
            this.radioButtonError.TabIndex = 0;
            this.radioButtonError.TabStop = true;
            this.radioButtonError.Text = "Error";
            this.radioButtonError.UseVisualStyleBackColor = true;
            // 
            // groupBoxFolders
            // 
            this.groupBoxFolders.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.groupBoxFolders.Controls.Add(this.buttonRemove);
            this.groupBoxFolders.Controls.Add(this.datagridViewFolders);
            this.groupBoxFolders.Controls.Add(this.buttonAddFolder);
            this.groupBoxFolders.Location = new Point(11, 171);
            this.groupBoxFolders.Margin = new Padding(2);
            this.groupBoxFolders.Name = "groupBoxFolders";
            this.groupBoxFolders.Padding = new Padding(2);
            this.groupBoxFolders.Size = new Size(542, 382);
            this.groupBoxFolders.TabIndex = 1;
            this.groupBoxFolders.TabStop = false;
            this.groupBoxFolders.Text = "Folders";
            // 
            // datagridViewFolders
            // 
            this.datagridViewFolders.AllowUserToAddRows = false;
            this.datagridViewFolders.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
            this.datagridViewFolders.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.datagridViewFolders.ColumnHeadersVisible = false;
            this.datagridViewFolders.Location = new Point(10, 24);
            this.datagridViewFolders.Name = "datagridViewFolders";
            this.datagridViewFolders.ReadOnly = true;
            this.datagridViewFolders.RowHeadersVisible = false;
            this.datagridViewFolders.RowTemplate.Height = 28;
            this.datagridViewFolders.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.datagridViewFolders.Size = new Size(443, 353);
            this.datagridViewFolders.TabIndex = 3;
            // 
            // buttonAddFolder
            // 
            this.buttonAddFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonAddFolder.Location = new Point(458, 24);
            this.buttonAddFolder.Margin = new Padding(2);
            this.buttonAddFolder.Name = "buttonAddFolder";
            this.buttonAddFolder.Size = new Size(80, 36);
            this.buttonAddFolder.TabIndex = 1;
            this.buttonAddFolder.Text = "Add";
            this.buttonAddFolder.UseVisualStyleBackColor = true;
            this.buttonAddFolder.Click += new EventHandler(this.ButtonAddFolder_Click);
            // 
            // browserDialogFolderAdd
            // 
            this.browserDialogFolderAdd.ShowNewFolderButton = false;
            // 
            // buttonOk
            // 
            this.buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonOk.Location = new Point(423, 560);
            this.buttonOk.Margin = new Padding(2);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new Size(126, 36);
            this.buttonOk.TabIndex = 2;
            this.buttonOk.Text = "OK";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new EventHandler(this.ButtonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.buttonCancel.Location = new Point(293, 560);
            this.buttonCancel.Margin = new Padding(2);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(126, 36);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.ButtonCancel_Click);
            // 
            // buttonRemove
            // 
            this.buttonRemove.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.buttonRemove.Location = new Point(458, 64);
            this.buttonRemove.Margin = new Padding(2);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new Size(80, 36);
            this.buttonRemove.TabIndex = 4;
            this.buttonRemove.Text = "Remove";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new EventHandler(this.ButtonRemove_Click);
            // 
            // MultiDocSettingsView
            // 
            this.AutoScaleDimensions = new SizeF(144F, 144F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.ClientSize = new Size(564, 607);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.groupBoxFolders);
            this.Controls.Add(this.groupBoxRadioButtons);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.Margin = new Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MultiDocSettingsView";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "MultiDoc settings";
            this.groupBoxRadioButtons.ResumeLayout(false);
            this.groupBoxRadioButtons.PerformLayout();
            this.groupBoxFolders.ResumeLayout(false);
            ((ISupportInitialize)this.datagridViewFolders).EndInit();
            this.ResumeLayout(false);
        }
    }
}
