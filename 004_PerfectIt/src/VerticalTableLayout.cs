/*
 * Table layout panel whose minimum size can be computed on every read by an assigned delegate
 * instead of a stored value.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTro
{
    [ToolboxItem(false)]
    public class VerticalTableLayout : TableLayoutPanel
    {
        public Func<Size> GetMinimumSize = null;

        public VerticalTableLayout()
        {
        }

        public override Size MinimumSize { 
            get { 
                // While the delegate is set, values given to the setter are stored but never
                // returned.
                if(GetMinimumSize != null) return GetMinimumSize();

                return base.MinimumSize;
            }
            set
            {
                base.MinimumSize = value;
            }
        }

    }
}
