using System.Windows.Forms;

namespace IxvoTro
{
    /// <summary>
    /// This UserControl shows an 'additional information' label and a button.
    /// The control is either in its normal state, where it keeps its designed height,
    /// or in its expanded state, where its height is set to the height of its MinimumSize.
    /// </summary>
	public partial class AdditionalInfoPane : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// height of the control when it's in its expanded state (taken from MinimumSize)
        /// </summary>
        private int intMinimumSize = 0;

        /// <summary>
        /// height of the control when it's in its normal configuration
        /// </summary>
        private int intNormalSize = 0;

        /// <summary>
        /// whether the control is in its expanded state
        /// </summary>
        private bool blnToggle = false;

        #region Class Methods
        /// <summary>
       /// Standard constructor for the control.
       /// Set the [intNormalSize] and [intMinimumSize] values
        /// </summary>
		public AdditionalInfoPane()
		{
            // The heights are read only after InitializeComponent, so they hold the designed
            // values, 46 and 32, not the defaults.
            InitializeComponent();
            // Captured once; later changes to Height or MinimumSize are not picked up when the
            // state is toggled.
            intNormalSize = this.Height;
            intMinimumSize = this.MinimumSize.Height;
		}

        
        /// <summary>
        /// Returns whether the control is in its expanded state
        /// </summary>
        /// <returns>true when expanded</returns>
        internal bool IsExpanded()
        {
            return blnToggle;
        }

        /// <summary>
        /// Sets the state of the control, altering its height if the state changes.
        /// </summary>
        /// <param name="blnState">true for the expanded state</param>
        internal void SetExpanded(bool blnState)
        {
            // Height is only touched when the state actually changes, so repeating the current
            // state leaves any height set elsewhere alone.
            if (blnToggle != blnState)
            {
                //toggle the state
                blnToggle = blnState;
                if (blnToggle == true)
                    this.Height = intMinimumSize;
                else
                    this.Height = intNormalSize;
            }
        }
        

        #endregion
    }

}
