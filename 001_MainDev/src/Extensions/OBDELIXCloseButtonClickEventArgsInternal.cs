using System;

namespace ObroVik.Extensions
{
    using System;
    using System.Security.Permissions;

    /// <summary>
    /// Handlers set CloseForm to false to keep the form open; it starts true, so a handler that
    /// leaves it alone lets the form close.
    /// </summary>
    internal class OBDELIXCloseButtonClickEventArgsInternal : EventArgs, IDisposable
    {
        /// <summary>
        /// Gets or sets a value indicating whether the system should close the containing form.
        /// </summary>
        public bool CloseForm
        {
            get => this.fCloseForm;
            set
            {
                if (value != this.fCloseForm)
                {
                    this.fCloseForm = value;
                }
            }
        }

        private bool fCloseForm = true;
        internal OBDELIXCloseButtonClickEventArgsInternal()
        {
            this.fCloseForm = true;
        }

        void IDisposable.Dispose()
        {

        }
    }
}
