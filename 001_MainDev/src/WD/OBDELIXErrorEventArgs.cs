/*
 * Passes an exception to error handlers, which set Handled to report they dealt with it; Dispose
 * drops the exception reference.
 */
using System;

namespace ObroVik.WD {

	public class OBDELIXErrorEventArgs : EventArgs, IDisposable {
		#region IDisposable Members

		void IDisposable.Dispose()
		{
			_exception = null;
		}

		#endregion

		private Exception _exception = null;
		/// <summary>
		/// Starts false, so an error counts as unhandled unless a handler sets it.
		/// </summary>
		private bool _handled = false;

		internal OBDELIXErrorEventArgs(Exception exception) 
		{
			_exception = exception;
		}

		public Exception Exception 
		{
			get 
			{
				return _exception;
			}
		}

		public bool Handled 
		{
			get 
			{
				return _handled;
			}
			set 
			{
				_handled = value;
			}
		}
	}
}
