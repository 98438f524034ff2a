using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// PerfectIt's custom combobox control, adjusts the item height without changing the global DPI
    /// </summary>
    [ComVisible(false)]
    public class ExComboBox : ComboBox
    {
        private const uint CB_SETITEMHEIGHT = 0x153;

        private IntPtr _handle = IntPtr.Zero;

        private int _itemHeight = 13;

        private bool _handlingItemHeightChange = false;

        private int mDPI = Utils.DPI;

        public ExComboBox()
        {
            DropDownStyle = ComboBoxStyle.DropDownList;
        }

        [DefaultValue(true)]
        public new int ItemHeight
        {
            get
            {
                return _itemHeight;
            }

            set
            {
                if (_itemHeight != value)
                {
                    _itemHeight = value;
                    SetDropDownHeightOrNot(_itemHeight);
                }
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            _handle = this.Handle;

            // this only sets the height of non-displayed list items. It doesn't set the (useless) height of the
            // displayed item when the control is closed
            SetDropDownHeightOrNot(_itemHeight);
        }

        protected override void OnMove(EventArgs e)
        {
            base.OnMove(e);
            SetDropDownHeightOrNot(_itemHeight);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetDropDownHeightOrNot(_itemHeight);
        }

        private void SetDropDownHeightOrNot(int itemHeight)
        {
            // SendMessage can resize the control, which reenters through OnResize; this flag stops
            // that recursion.
            if (_handlingItemHeightChange)
            {
                return;
            }

            _handlingItemHeightChange = true;

            // With the default item height of 13, the unscaled target is 13 × 1.4 = 18.2 pixels.
            float heightNeededForDisplayedItem = Utils.ScaleFloat(_itemHeight * 1.4f);

            // Before the handle exists there is nothing to send to; OnHandleCreated repeats the
            // call once it does.
            if (_handle != IntPtr.Zero)
            {
                // make sure we check these until the displayed height has been changed to the size we want otherwise it
                // looks odd and makes the combo awkward to use
                while (this.Height < (int)heightNeededForDisplayedItem)
                {
                    // A wParam of -1 sets the height of the selection field, which raises
                    // this.Height; each pass tries one pixel more until the target is met.
                    WinAPI.SendMessage(_handle, CB_SETITEMHEIGHT, new IntPtr(-1), new IntPtr(itemHeight));

                    ++itemHeight;
                }
            }

            _handlingItemHeightChange = false;
        }
    }
}
