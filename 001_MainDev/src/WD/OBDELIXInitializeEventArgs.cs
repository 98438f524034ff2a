/*
 * Event data for initialization that carries no values; its Dispose does nothing.
 */
#region Using directives
using System;
#endregion

namespace ObroVik.WD {

	public class OBDELIXInitializeEventArgs : EventArgs, IDisposable
	{
		#region IDisposable Members

		void IDisposable.Dispose()
		{
		}

		#endregion

		internal OBDELIXInitializeEventArgs() 
		{
		}
	}
}
