// Stand-in for the Add-in Express core's ribbon components: tab, group, button, drop-down and its items.
// A host draws them from OBDELIXAddinModule.HostRibbonTabs and calls HostClick / HostSelect when the user acts.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;

namespace ObroVik.MSO
{
    // what a ribbon callback gets: the control acted on and the host window it was acted on in
    public interface IRibbonControl
    {
        string Id { get; }
        string Tag { get; }
        object Context { get; }
    }

    public abstract class OBDELIXRibbonControl : Component
    {
        protected OBDELIXRibbonControl()
        {
            Enabled = true;
            Visible = true;
        }

        protected OBDELIXRibbonControl(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public string Id { get; set; }
        public string Caption { get; set; }
        public string Tag { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public OBDELIXRibbons Ribbons { get; set; }
        public Color ImageTransparentColor { get; set; }

        // the control as a ribbon callback sees it; its context is the host's active window
        internal IRibbonControl AsCallbackControl()
        {
            object context = null;
            OBDELIXAddinModule module = OBDELIXAddinModule.CurrentInstance;
            if (module != null && module.HostApplication != null)
                context = module.HostApplication.GetType().InvokeMember("ActiveWindow", BindingFlags.GetProperty, null, module.HostApplication, new object[] { });
            return new RibbonCallbackControl(Id, Tag, context);
        }

        private class RibbonCallbackControl : IRibbonControl
        {
            public RibbonCallbackControl(string id, string tag, object context)
            {
                Id = id;
                Tag = tag;
                Context = context;
            }

            public string Id { get; private set; }
            public string Tag { get; private set; }
            public object Context { get; private set; }
        }
    }

    public class OBDELIXRibbonControls : Collection<OBDELIXRibbonControl>
    {
    }

    public class OBDELIXRibbonTab : OBDELIXRibbonControl
    {
        public OBDELIXRibbonTab(IContainer container) : base(container)
        {
            Controls = new OBDELIXRibbonControls();
        }

        public OBDELIXRibbonControls Controls { get; private set; }
    }

    public class OBDELIXRibbonGroup : OBDELIXRibbonControl
    {
        public OBDELIXRibbonGroup(IContainer container) : base(container)
        {
            Controls = new OBDELIXRibbonControls();
        }

        public OBDELIXRibbonControls Controls { get; private set; }
    }

    public class OBDELIXRibbonButton : OBDELIXRibbonControl
    {
        public OBDELIXRibbonButton(IContainer container) : base(container)
        {
            ShowCaption = true;
        }

        public Image Glyph { get; set; }
        public bool ShowCaption { get; set; }
        public OBDELIXRibbonXControlSize Size { get; set; }

        public event OBDELIXRibbonOnAction_EventHandler OnClick;

        // the user clicked the button in the host's ribbon
        public void HostClick()
        {
            if (Enabled && OnClick != null)
                OnClick(this, AsCallbackControl(), false);
        }
    }

    public class OBDELIXRibbonItem : OBDELIXRibbonControl
    {
        public OBDELIXRibbonItem()
        {
        }

        public OBDELIXRibbonItem AsRibbonItem
        {
            get { return this; }
        }
    }

    public class OBDELIXRibbonItems : Collection<OBDELIXRibbonItem>
    {
        public int IndexOfId(string id)
        {
            for (int i = 0; i < Count; i++)
            {
                if (this[i].Id == id)
                    return i;
            }
            return -1;
        }
    }

    public class OBDELIXRibbonDropDown : OBDELIXRibbonControl
    {
        public OBDELIXRibbonDropDown(IContainer container) : base(container)
        {
            Items = new OBDELIXRibbonItems();
        }

        public OBDELIXRibbonItems Items { get; private set; }
        public string SelectedItemId { get; set; }
        public string SizeString { get; set; }

        // the position of the selected item in Items, -1 when none is selected
        public int SelectedItemIndex
        {
            get { return Items.IndexOfId(SelectedItemId); }
            set { SelectedItemId = value >= 0 && value < Items.Count ? Items[value].Id : null; }
        }

        public event OBDELIXRibbonOnActionSelected_EventHandler OnAction;

        // the user chose the item at index in the host's drop-down
        public void HostSelect(int index)
        {
            SelectedItemIndex = index;
            if (Enabled && OnAction != null)
                OnAction(this, AsCallbackControl(), Items[index].Id, index);
        }
    }
}
