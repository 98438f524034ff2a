/*
 * Carries data for the event raised before a task pane instance is created: the collection item it
 * serves, a Cancel flag a handler may set, and an optional pane class type; Dispose drops the item
 * reference.
 */
using System;

namespace ObroVik.WD {
	public class OBDELIXBeforeTaskPaneInstanceCreateEventArgs : EventArgs, IDisposable {

		#region IDisposable Members

		void IDisposable.Dispose()
		{
			item = null;
		}

		#endregion

		private bool cancel = false;
		private OBDELIXWordTaskPanesCollectionItem item = null;
		private Type taskPaneClassType = null;

		public bool Cancel 
		{
			get 
			{
				return cancel;
			}
			set 
			{
				cancel = value;
			}
		}

		public OBDELIXWordTaskPanesCollectionItem Item 
		{
			get 
			{
				return item;
			}
		}

		public Type TaskPaneClassType 
		{
			get 
			{
				return taskPaneClassType;
			}
			set 
			{
				// IsSubclassOf is false for OBDELIXWordTaskPane itself, so only derived types are
				// stored and any other type throws.
				if (value.IsSubclassOf(typeof(OBDELIXWordTaskPane)))
					taskPaneClassType = value;
				else
					throw new Exception(value.Name + " is not an " + typeof(OBDELIXWordTaskPane).ToString());
			}
		}

		internal OBDELIXBeforeTaskPaneInstanceCreateEventArgs(OBDELIXWordTaskPanesCollectionItem item) 
		{
			this.item = item;
		}

	}
}
