// Stand-in for the Add-in Express core's command-bar components (toolbar, main menu, pop-up, button,
// drop-down list) and its keyboard-shortcut component: the properties and events 004 sets.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ObroVik.MSO
{
    public abstract class OBDELIXCommandBarControl : Component
    {
        protected OBDELIXCommandBarControl(IContainer container)
        {
            Enabled = true;
            Visible = true;
            if (container != null)
                container.Add(this);
        }

        public string Caption { get; set; }
        public string ControlTag { get; set; }
        public bool Enabled { get; set; }
        public bool Visible { get; set; }
        public int UpdateCounter { get; set; }
        public int BeforeID { get; set; }
    }

    public class OBDELIXCommandBarControls : Collection<OBDELIXCommandBarControl>
    {
    }

    public class OBDELIXCommandBar : Component
    {
        public OBDELIXCommandBar(IContainer container)
        {
            Controls = new OBDELIXCommandBarControls();
            if (container != null)
                container.Add(this);
        }

        public string CommandBarName { get; set; }
        public string CommandBarTag { get; set; }
        public OBDELIXCommandBarControls Controls { get; private set; }
        public OBDELIXOfficeHostApp SupportedApps { get; set; }
        public int UpdateCounter { get; set; }
    }

    public class OBDELIXMainMenu : OBDELIXCommandBar
    {
        public OBDELIXMainMenu(IContainer container) : base(container)
        {
        }

        public OBDELIXOfficeHostApp SupportedApp { get; set; }
    }

    public class OBDELIXCommandBarPopup : OBDELIXCommandBarControl
    {
        public OBDELIXCommandBarPopup(IContainer container) : base(container)
        {
            Controls = new OBDELIXCommandBarControls();
        }

        public OBDELIXCommandBarControls Controls { get; private set; }
    }

    public class OBDELIXCommandBarButton : OBDELIXCommandBarControl
    {
        public OBDELIXCommandBarButton(IContainer container) : base(container)
        {
        }

        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public Color ImageTransparentColor { get; set; }
        public OBDELIXMsoButtonStyle Style { get; set; }

        public event OBDELIXClick_EventHandler Click;

        public void HostClick()
        {
            if (Enabled && Click != null)
                Click(this);
        }
    }

    public class OBDELIXCommandBarDropDownList : OBDELIXCommandBarControl
    {
        public OBDELIXCommandBarDropDownList(IContainer container) : base(container)
        {
            Items = new List<string>();
        }

        public List<string> Items { get; private set; }

        // 1-based like Office's command-bar combo boxes; 0 when nothing is chosen
        public int ListIndex { get; set; }

        public string Text
        {
            get { return ListIndex >= 1 && ListIndex <= Items.Count ? Items[ListIndex - 1] : string.Empty; }
        }

        public event OBDELIXChange_EventHandler Change;

        public void HostSelect(int index)
        {
            ListIndex = index + 1;
            if (Enabled && Change != null)
                Change(this);
        }
    }

    public class OBDELIXKeyboardShortcut : Component
    {
        public OBDELIXKeyboardShortcut(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }
    }
}
