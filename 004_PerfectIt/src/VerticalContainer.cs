/*
 * User control that keeps a header panel on top and sizes a VerticalTableLayout to fill the rest.
 * It switches to scrolling when the free height is below the table's minimum. The Resize handler
 * wired in InitializeContainer does the sizing, and RefreshLayout reruns it on demand.
 */
using System;
using System.Windows.Forms;

namespace IxvoTro
{
    public partial class VerticalContainer : UserControl
    {
        public VerticalContainer()
        {
            InitializeContainer();

            this.Dock = DockStyle.Fill;

            verticalTableLayout1.Resize += delegate (object sender, EventArgs e)
            {
                // Raised with the table, not this control, as sender.
                LayoutResize?.Invoke(verticalTableLayout1, e);
            };
        }

        public event EventHandler LayoutResize;


        public void Clear()
        {
            headerPanel.Controls.Clear();
            verticalTableLayout1.Controls.Clear();
        }

        void VerticalContainer_Resize(object sender, EventArgs e)
        {
            if(verticalTableLayout1 != null)
            {
                var freeheight = this.Height - headerPanel.Height;
                var minheight = verticalTableLayout1.MinimumSize.Height;

                // Example: height 560 minus a 30-pixel header leaves 530. With a minimum of 600,
                // the table is pinned at 600 and the control scrolls.
                if (freeheight < minheight)
                {
                    AutoScroll = true;
                    verticalTableLayout1.Height = minheight;
                }
                else
                {
                    AutoScroll = false;
                    verticalTableLayout1.Height = freeheight;
                }
            }
        }

        internal void RefreshLayout()
        {
            VerticalContainer_Resize(this, null);
        }
    }
}
