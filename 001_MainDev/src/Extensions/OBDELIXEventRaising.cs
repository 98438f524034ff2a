using System;
using System.Collections.Generic;

namespace ObroVik.Extensions
{
	/// <summary>
	/// Marks the time an event of the framework is being raised; with EventOptions.LockRegionState the region
	/// state of the task panes cannot be changed by the event handlers.
	/// </summary>
	internal class OBDELIXEventRaising : IDisposable
	{
		[ThreadStatic]
		private static Stack<OBDELIXEventRaising> raising;

		private readonly string eventName;
		private readonly EventOptions options;

		internal OBDELIXEventRaising(string eventName, EventOptions options)
		{
			this.eventName = eventName;
			this.options = options;
			if (raising == null) raising = new Stack<OBDELIXEventRaising>();
			raising.Push(this);
			Log.AddMessage("Raising " + eventName);
		}

		internal string EventName { get { return eventName; } }

		/// <summary>True while an event that locks the region state is being raised.</summary>
		internal static bool IsRegionStateLocked
		{
			get
			{
				return raising != null && raising.Count > 0 &&
					(raising.Peek().options & EventOptions.LockRegionState) == EventOptions.LockRegionState;
			}
		}

		public void Dispose()
		{
			if (raising != null && raising.Count > 0 && raising.Peek() == this)
				raising.Pop();
		}
	}
}
