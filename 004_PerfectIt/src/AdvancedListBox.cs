using System;
using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// Create a new list box type
    /// </summary>
    /// <remarks>To allow for the minimumsize to be altered</remarks>
    public class AdvancedListBox : ListBox
    {
        /// <summary>
        /// Store the function to get the pane for the control size calculation
        /// </summary>
        internal Func<int> MinimumHeightProvider = null;

        /// <summary>
        /// standard constructor for the control
        /// </summary>
        public AdvancedListBox()
            : base()
        {
            
        }

        /// <summary>
        /// Minimum size worked out from the provider function, when one is set
        /// </summary>
        public override System.Drawing.Size MinimumSize
        {
            get 
            {
                // The provider returns a bottom position, and subtracting Top turns it into a
                // height; for example 200 with Top 50 gives 150, and width 0 sets no width limit.
                if (MinimumHeightProvider != null)
                    return new System.Drawing.Size(0, MinimumHeightProvider() - this.Top);
                else
                    return base.MinimumSize;
            }

            set
            {
                // While a provider is set, the getter ignores this stored value.
                base.MinimumSize = value;
            } 
        }
    }
}
