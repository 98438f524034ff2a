using System;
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
	/// The window the drag panels of a dragged pane are placed by (ObdelixRegionDragPanel.SetPosition).
	/// </summary>
	internal class ObdelixRegionDragContainer : ObdelixRegionShadowForm
	{
		internal ObdelixRegionDragContainer()
		{
			Opacity = 0;
		}
	}
}
