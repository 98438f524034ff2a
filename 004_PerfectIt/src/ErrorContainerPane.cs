/*
 * Shows one error sample in a group box, with Next and Clear buttons and a track bar that follows
 * progress through the items. SetProgress resets the track bar at position 0 and moves it
 * otherwise. SetCollapsed hides the track bar and shrinks the pane, and expanding restores the
 * height captured after InitializeComponent.
 */
using System.Windows.Forms;

namespace IxvoTro 
{
    public partial class ErrorContainerPane : UserControl
    {
        private int mExpandedHeight = 0;

        private bool mCollapsed = false;

        public ErrorContainerPane()
        {
            InitializeComponent();
            mExpandedHeight = this.Height;
        }

        internal void SetProgress(int currentPosition, int totalItems)
        {
            // Position 0 starts a new run: the maximum becomes totalItems, Clear is disabled, and
            // the track bar is enabled only if there is at least one item. Later positions must
            // lie within 0..totalItems from that reset, because TrackBar.Value rejects values
            // outside Minimum..Maximum.
            if (currentPosition == 0)
            {
                ProgressTrackBar.Maximum = totalItems;
                ProgressTrackBar.Value = 0;
                ClearButton.Enabled = false;
                ProgressTrackBar.Enabled = totalItems == 0 ? false : true;
            }
            else
            {
                ClearButton.Enabled = true;
                ProgressTrackBar.Value = currentPosition;
            }
        }

        internal string GetGroupTitle()
        {
            // Returns an empty string if the group box has not been created.
            return grpError != null ? grpError.Text : string.Empty;
        }

        internal void SetGroupTitle(string value)
        {
            if (grpError != null) grpError.Text = value;
        }

        internal string GetMessage()
        {
            return lblErrorSample.Text;
        }

        internal void SetMessage(string value)
        {
            lblErrorSample.Text = value;
        }

        // the place shown has been dealt with: its sample goes
        internal void ClosePopUp()
        {
            ClearContext();
        }

        internal void ClearContext()
        {
            lblErrorSample.Text = string.Empty;
        }

        internal void FocusNextButton()
        {
            NextButton.Focus();
        }

        internal bool IsCollapsed()
        {
            return mCollapsed;
        }

        internal void SetCollapsed(bool value)
        {
            if (mCollapsed != value)
            {
                mCollapsed = value;
                
                // we have to hide these as they take up too much space in the smaller window.
                if (mCollapsed)
                {
                    ProgressTrackBar.Visible = false;
                    // Shrinks by the gap between the group box bottom and the Clear button bottom.
                    // With the designer layout that gap is 94 - 67 = 27, taking the height from
                    // 101 to 74.
                    this.Height -= (this.grpError.Bottom - this.ClearButton.Bottom);
                }
                else
                {
                    ProgressTrackBar.Visible = true;
                    this.Height = mExpandedHeight;
                }
            }
        }
    }
}
