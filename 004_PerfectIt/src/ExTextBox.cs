/*
 * Wraps a borderless TextBox inside a padded ScrollableControl and paints a one-pixel border
 * around it: red while ErrorBorder is set, and light gray when the control is disabled. Text,
 * BackColor and MultiLine pass through to the inner box. The inner box's TextChanged, key and
 * Click events are re-raised through this control's own events.
 */
using System;
using System.Drawing;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxvoTro
{
    [ComVisible(false)]
    public class ExTextBox : ScrollableControl 
    {
        //--------------------------------------------------------------

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler TextChangedEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KeyEventHandler KeyDownEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KeyPressEventHandler KeyPressEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private KeyEventHandler KeyUpEvent;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private EventHandler ClickEvent = null;

        
        //--------------------------------------------------------------

        private TextBox txtBox = null;
        private Color _colBorder = Color.DarkGray;    // Default color for control border
        private bool _errBorder = false;    // Is the border red?
        private Color _colBorderHold = Color.DarkGray;    // Border color kept while the error border is shown
        private bool _multiLine = false;    // Default single line

        //--------------------------------------------------------------

        public ExTextBox() : base()
        {
            // Turn on painting style required w/ OnPaint
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);

            // Create our textbox...this is what makes this control useful
            SuspendLayout();

            // make sure it fills the control, this fixes the text box content display issues without
            // changing the ex text box size.
            txtBox = new TextBox();
            // Docking to Fill puts the inner box inside the 4-pixel Padding set below, which
            // leaves the outer strip free for the border drawn in OnPaint.
            txtBox.Dock = DockStyle.Fill;
            txtBox.BorderStyle = BorderStyle.None;
            // Each forwarder passes the inner TextBox as sender rather than this control, and does
            // nothing when no handler is attached.
            txtBox.TextChanged += (sender, e) => { if (TextChangedEvent != null) TextChangedEvent(sender, e); };
            txtBox.KeyDown += (sender, e) => { if (KeyDownEvent != null) KeyDownEvent(sender, e); };
            txtBox.KeyPress += (sender, e) => { if (KeyPressEvent != null) KeyPressEvent(sender, e); };
            txtBox.KeyUp += (sender, e) => { if (KeyUpEvent != null) KeyUpEvent(sender, e); };
            txtBox.Click += (sender, e) => { if (ClickEvent != null) ClickEvent(sender, e); };

            // Put the textbox on the control
            Controls.Add(txtBox);

            // Now we can look pretty
            this.Padding = new System.Windows.Forms.Padding(4, 4, 4, 4);
            // This goes through the BackColor override, which also colours txtBox, so it must come
            // after txtBox exists; the padding strip then matches the text area.
            BackColor = SystemColors.Window;
            ResumeLayout();
        }

        //--------------------------------------------------------------

        public Color BorderColor
        {
            set
            {
                // The colour is stored even while ErrorBorder is on, so it is painted until the
                // error border is cleared, when _colBorderHold replaces it.
                _colBorder = value;
                this.Invalidate();  // Redraw control
            }
            get
            {
                return _colBorder;
            }
        }

        public bool ErrorBorder
        {
            set
            {
                // Setting the same value again does nothing, so repeated true calls cannot
                // overwrite the saved colour with red; for example DarkGray, then true, true,
                // false, ends back at DarkGray.
                if (_errBorder != value)
                {
                    _errBorder = value;
                    if (_errBorder)
                    {
                        _colBorderHold = _colBorder;
                        BorderColor = Color.Red;
                    }
                    else
                        BorderColor = _colBorderHold;
                }
            }
            get
            {
                return _errBorder;
            }
        }

        public bool MultiLine
        {
            set
            {
                if (_multiLine != value)
                {
                    _multiLine = value;
                    txtBox.Multiline = _multiLine;
                    // Only a multi-line box is docked to Fill. The constructor docks Fill while
                    // _multiLine starts false, so Dock stays Fill until MultiLine is set true and
                    // then back to false.
                    txtBox.Dock = _multiLine ? DockStyle.Fill : DockStyle.None;
                }
            }
            get
            {
                return _multiLine;
            }
        }

        /// <summary>
        /// This Text hides Control.Text rather than overriding it, so it reaches the inner box only
        /// when the control is used through an ExTextBox reference; the same holds for the new
        /// events below.
        /// </summary>
        public string Text
        {
            set
            {
                txtBox.Text = value;
            }
            get
            {
                return txtBox.Text;
            }
        }

        public static implicit operator TextBox(ExTextBox ctl)
        {
            return ctl.txtBox;
        }

        //------- Attached properties ----------------------------------

        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
                txtBox.BackColor = value;
            }
        }

        //--------------------------------------------------------------

        public new event EventHandler TextChanged
        {
            add { TextChangedEvent += value; }
            remove { TextChangedEvent -= value; }
        }
        public new event KeyEventHandler KeyDown
        {
            add { KeyDownEvent += value; }
            remove { KeyDownEvent -= value; }
        }
        public new event KeyPressEventHandler KeyPress
        {
            add { KeyPressEvent += value; }
            remove { KeyPressEvent -= value; }
        }
        public new event KeyEventHandler KeyUp
        {
            add { KeyUpEvent += value; }
            remove { KeyUpEvent -= value; }
        }
        public new event EventHandler Click
        {
            add { ClickEvent += value; }
            remove { ClickEvent -= value; }
        }

        //--------------------------------------------------------------

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Size sz = this.ClientSize;

            // Draw border manually
            Pen pen = new Pen(this.Enabled ? _colBorder : Color.LightGray);
            // DrawRectangle with a one-pixel pen covers Width + 1 pixels, so the right and bottom
            // edges use size minus 1; in a 100 x 24 client area the lines fall at x 0 and 99 and
            // at y 0 and 23.
            Rectangle rc = Rectangle.FromLTRB(0, 0, sz.Width - 1, sz.Height - 1);
            e.Graphics.DrawRectangle(pen, rc);

            pen.Dispose();
        }


        //--------------------------------------------------------------

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);

            // Clicks on the padding strip move focus into the inner box. base.OnClick raises the
            // base Click event, not the handlers added through the new Click event.
            if (txtBox != null) txtBox.Focus();
        }

        //--------------------------------------------------------------
    }
}
