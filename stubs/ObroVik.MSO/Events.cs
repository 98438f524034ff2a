// Stand-in for the Add-in Express core: the delegates, event args and enums that 001/004 use.
using System;

namespace ObroVik.MSO
{
    public delegate void OBDELIXEvents_EventHandler(object sender, EventArgs e);
    public delegate void OBDELIXKeyDown_EventHandler(object sender, OBDELIXKeyDownEventArgs e);
    public delegate void OBDELIXTaskPaneBeforeCreate_EventHandler(object sender, OBDELIXTaskPaneCreateEventArgs e);
    public delegate void OBDELIXTaskPaneAfterCreate_EventHandler(object sender, OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance instance, object control);
    public delegate void OBDELIXTaskPaneBeforeShow_EventHandler(object sender, OBDELIXTaskPaneShowEventArgs e);
    public delegate void OBDELIXRibbonBeforeCreate_EventHandler(object sender, string ribbonId);
    public delegate void OBDELIXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void OBDELIXRibbonOnActionSelected_EventHandler(object sender, IRibbonControl control, string selectedId, int selectedIndex);
    public delegate void OBDELIXClick_EventHandler(object sender);
    public delegate void OBDELIXChange_EventHandler(object sender);
    public delegate void OBDELIXHostActiveObject_EventHandler(object sender, object hostObj);
    public delegate void OBDELIXWordProtectedViewWindowOpen_EventHandler(object sender, object e);

    [Flags]
    public enum OBDELIXOfficeHostApp
    {
        ohaNone = 0,
        ohaExcel = 1,
        ohaWord = 2,
        ohaOutlook = 4,
        ohaPowerPoint = 8
    }

    public enum OBDELIXRibbons
    {
        msrNone = 0,
        msrWordDocument = 1
    }

    public enum OBDELIXRibbonXControlSize
    {
        Regular = 0,
        Large = 1
    }

    public enum OBDELIXMsoButtonStyle
    {
        obdelixMsoButtonAutomatic = 0,
        obdelixMsoButtonIcon = 1,
        obdelixMsoButtonCaption = 2,
        obdelixMsoButtonIconAndCaption = 3
    }

    public class OBDELIXKeyDownEventArgs : EventArgs
    {
        public OBDELIXKeyDownEventArgs(int virtualKey, bool ctrl, bool shift)
        {
            VirtualKey = virtualKey;
            Ctrl = ctrl;
            Shift = shift;
        }

        public int VirtualKey { get; private set; }
        public bool Ctrl { get; private set; }
        public bool Shift { get; private set; }
        public bool Handled { get; set; }
    }

    public class OBDELIXTaskPaneCreateEventArgs : EventArgs
    {
        public OBDELIXTaskPaneCreateEventArgs(OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance instance)
        {
            Instance = instance;
        }

        public OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance Instance { get; private set; }
        public bool Cancel { get; set; }
    }

    public class OBDELIXTaskPaneShowEventArgs : EventArgs
    {
        public OBDELIXTaskPaneShowEventArgs(OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance instance)
        {
            Instance = instance;
        }

        public OBDELIXTaskPane.OBDELIXCustomTaskPaneInstance Instance { get; private set; }
        public bool Cancel { get; set; }
    }

    // Office's custom task panes; the add-in uses only the instance type in its event signatures.
    public class OBDELIXTaskPane
    {
        public class OBDELIXCustomTaskPaneInstance
        {
            public OBDELIXCustomTaskPaneInstance(object window, object control)
            {
                Window = window;
                Control = control;
            }

            public object Window { get; private set; }
            public object Control { get; private set; }
        }
    }
}
