using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
	/// <summary>
	/// The Outlook regions a form can be shown in, numbered as the item types of the framework.
	/// </summary>
	internal enum OBDELIXOlItemType
	{
		ObdelixOlUnknown = 0,
		ObdelixOlFolderList = 1,
		ObdelixOlOutlookBar = 2,
		ObdelixOlNavigationPane = 3,
		ObdelixOlReadingPane = 10,
		ObdelixOlTodoBar = 11,
		ObdelixOlInspectorCloseButton = 36,
		ObdelixOlFolderBand = 37
	}

	/// <summary>
	/// A borderless, see-through window above the host that marks a region (while dragging a pane).
	/// </summary>
	internal class ObdelixRegionShadowForm : Form
	{
		internal ObdelixRegionShadowForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.Manual;
			TopMost = true;
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		internal IntPtr ObdelixHandle
		{
			get { return Handle; }
		}
	}

	/// <summary>
	/// Shows the places a dragged pane can be dropped at as drag panels above it.
	/// </summary>
	internal class ObdelixRegionDragContainer : ObdelixRegionShadowForm
	{
		private readonly List<ObdelixRegionDragPanel> panels = new List<ObdelixRegionDragPanel>();

		internal ObdelixRegionDragContainer()
		{
			Opacity = 0;
		}

		// marks each place (screen rectangles)
		internal void ShowDropPlaces(IEnumerable<Rectangle> places)
		{
			HideDropPlaces();
			foreach (Rectangle place in places)
			{
				ObdelixRegionDragPanel panel = new ObdelixRegionDragPanel(this);
				panel.Show();
				panel.SetPosition(place.Left, place.Top, place.Width, place.Height);
				panels.Add(panel);
			}
		}

		internal void HideDropPlaces()
		{
			foreach (ObdelixRegionDragPanel panel in panels)
				panel.Dispose();
			panels.Clear();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) HideDropPlaces();
			base.Dispose(disposing);
		}
	}
}
