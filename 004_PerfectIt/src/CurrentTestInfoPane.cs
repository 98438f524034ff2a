/*
 * Switches the pane between two heights. Collapsing sets Height to MinimumSize.Height (32 in the
 * designer layout), and expanding restores the height read after InitializeComponent (46). The
 * designer's Resize handler recentres the label and progress bar vertically.
 */
using System.Windows.Forms;

namespace IxvoTro
{
    public partial class CurrentTestInfoPane : UserControl
    {
        private int mExpandedHeight = 0;
        private int mCollapsedHeight = 0;
        private bool mCollapsed = false;

        public CurrentTestInfoPane()
        {
            InitializeComponent();
            mCollapsedHeight = this.Height;
            mExpandedHeight = this.MinimumSize.Height;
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
                this.Height = mCollapsed ? mExpandedHeight : mCollapsedHeight;
            }
        }
    }
}
