using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;

namespace ObroVik.Extensions
{
    /// <summary>
    /// One form of a region: its parameters and the icon shown for it in the region's list.
    /// </summary>
    internal class OBDELIXContainerItem
    {
        internal ObdelixFormParam Param;
        internal Image Icon = null;

        internal OBDELIXContainerItem(ObdelixFormParam param)
        {
            Param = param;
        }
    }

    /// <summary>
    /// The forms that share one region of a host window (same item type and layout); the first is the one the
    /// container pane was created for.
    /// </summary>
    internal class ObdelixContainer
    {
        private readonly OBDELIXContainerControl pane;
        private readonly List<OBDELIXContainerItem> items = new List<OBDELIXContainerItem>();

        internal ObdelixContainer(OBDELIXContainerControl pane)
        {
            this.pane = pane;
        }

        internal int Count { get { return items.Count; } }

        internal OBDELIXContainerItem this[int index]
        {
            get { return index >= 0 && index < items.Count ? items[index] : null; }
        }

        internal void AddForm(ObdelixFormParam param)
        {
            if (GetIndex(param) < 0)
                items.Add(new OBDELIXContainerItem(param));
        }

        internal void DeleteForm(ObdelixFormParam param)
        {
            int index = GetIndex(param);
            if (index >= 0) items.RemoveAt(index);
        }

        internal int GetIndex(ObdelixFormParam param)
        {
            return items.FindIndex(i => i.Param.FormHandle == param.FormHandle);
        }

        // takes over the list of form parameters another region hands over (count structures at list)
        internal void MoveList(IntPtr list, int count)
        {
            int size = Marshal.SizeOf(typeof(ObdelixFormParam));
            for (int i = 0; i < count; i++)
                AddForm((ObdelixFormParam)Marshal.PtrToStructure(new IntPtr(list.ToInt64() + i * size), typeof(ObdelixFormParam)));
        }

        // a form of the region changed its caption or handles
        internal void UpdateParam(IntPtr lParam)
        {
            if (lParam == IntPtr.Zero) return;
            ObdelixFormParam param = ObdelixMarshal.PtrToObdelixFormParam(lParam);
            int index = GetIndex(param);
            if (index >= 0) items[index].Param = param;
            pane.Invalidate();
        }

        internal bool ExistClientLayout()
        {
            return items.Exists(i => i.Param.Layout == OBDELIXWindowLayout.Client);
        }

        // shows the first form of the client layout in the region
        internal bool ActivateClientLayout()
        {
            OBDELIXContainerItem item = items.Find(i => i.Param.Layout == OBDELIXWindowLayout.Client);
            if (item == null) return false;
            System.Windows.Forms.Control form = System.Windows.Forms.Control.FromHandle(item.Param.FormHandle);
            if (form == null) return false;
            form.Visible = true;
            form.BringToFront();
            return true;
        }

        // hides every form of the region, the owner of the region (which asks) last
        internal void HideAllForm(OBDELIXForm owner)
        {
            foreach (OBDELIXContainerItem item in items.ToArray())
            {
                OBDELIXForm form = System.Windows.Forms.Control.FromHandle(item.Param.FormHandle) as OBDELIXForm;
                if (form != null && form != owner && form.Visible)
                    form.HideByManager(false);
            }
            if (owner != null && owner.Visible)
                owner.HideByManager(false);
        }
    }
}
