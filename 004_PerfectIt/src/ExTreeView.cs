/*
 * Extends the WinForms tree view with three-state check boxes, where a parent shows whether all,
 * none or some of its children are checked. States are read and written as native state image
 * indexes. Clicks and the Space key push a node's new state down to its descendants, and then each
 * ancestor is recomputed from its children. A shared flag stops the AfterCheck events raised by
 * these updates from starting more updates.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace IxvoTro
{
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ExTreeView : TreeView
	{
        /// <summary>
        /// True while the control is changing check states itself. The AfterCheck, Space and click
        /// handlers do nothing while it is set, because each node.Checked assignment raises
        /// AfterCheck.
        /// </summary>
        bool bHandlingClickChecklboxes = false;
        public ExTreeView()
        {
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            // Enable double buffering and partial (tri-state) check boxes for the TreeView control.
            int EX_DOUBLEBUFFER = 0x04;
            int EX_PARTIALCHECKBOXES = 0x80;
            int STYLE = EX_DOUBLEBUFFER | EX_PARTIALCHECKBOXES;
            // The wParam is the mask of styles to change and the lParam holds their values, so any
            // other extended styles are left as they are.
            WinAPI.SendMessage(Handle, WinAPI.TVM_SETEXTENDEDSTYLE, (IntPtr)STYLE, (IntPtr)STYLE);
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Indeterminate is written as state image index 3, which sits in bits 12 to 15 of the item
        /// state (0x3000). This happens only on Windows major version 6 or later. The other two
        /// states go through node.Checked.
        /// </summary>
        public void SetItemState(TreeNode node, CheckState state)
        {
            if (state == CheckState.Indeterminate)
            {
                if (Environment.OSVersion.Version.Major >= 6) // Windows Vista or higher
                {
                    WinAPI.TV_ITEM item = new WinAPI.TV_ITEM();
                    item.mask = 0x18; // TVIF_STATE | TVIF_HANDLE
                    item.hItem = node.Handle;
                    item.stateMask = WinAPI.TVIS_STATEIMAGEMASK;
                    item.state = 0x3000;
                    WinAPI.SendMessage(Handle, WinAPI.TVM_SETITEM, IntPtr.Zero, ref item);
                }
            }
            else
                node.Checked = (state == CheckState.Checked);
        }

        /// <summary>
        /// Index 2 (0x2000) reads as Checked, index 3 as Indeterminate and anything else as
        /// Unchecked. Below major version 6 no message is sent, state stays 0 and the result is
        /// Unchecked.
        /// </summary>
        public CheckState GetItemState(TreeNode node)
        {
            WinAPI.TV_ITEM item = new WinAPI.TV_ITEM();
            if (Environment.OSVersion.Version.Major >= 6) // Windows Vista or higher
            {
                item.mask = 0x18; // TVIF_STATE | TVIF_HANDLE
                item.hItem = node.Handle;
                item.stateMask = WinAPI.TVIS_STATEIMAGEMASK;
                item.state = 0;
                WinAPI.SendMessage(Handle, WinAPI.TVM_GETITEM, IntPtr.Zero, ref item);
                item.state = item.state & WinAPI.TVIS_STATEIMAGEMASK;   //mask it
            }
            if (item.state == 0x3000)
                return CheckState.Indeterminate;
            return (item.state == 0x2000)
                ? CheckState.Checked
                : CheckState.Unchecked;
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();

            // Derives parent states from the initial node states once, with the guard set.
            CheckBoxes = true;
            bHandlingClickChecklboxes = true;
            UpdateChildState(Nodes);
            bHandlingClickChecklboxes = false;
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);

            if (bHandlingClickChecklboxes)
                return;

            bHandlingClickChecklboxes = true;
            UpdateParentState(e.Node.Parent);
            bHandlingClickChecklboxes = false;
        }

        public override void Refresh()
        {
            base.Refresh();
            bHandlingClickChecklboxes = true;
            UpdateChildState(Nodes);
            bHandlingClickChecklboxes = false;
        }

        protected void UpdateChildState(TreeNodeCollection Nodes, bool Checked)
        {
            foreach (TreeNode node in Nodes)
            {
                node.Checked = Checked;
                if (node.Nodes.Count > 0)
                    UpdateChildState(node.Nodes, Checked);
            }
        }

        /// <summary>
        /// Works post-order: a node's children are settled before UpdateNodeState reads them, so
        /// states bubble up from the leaves in one pass.
        /// </summary>
        protected void UpdateChildState(TreeNodeCollection Nodes)
        {
            foreach (TreeNode node in Nodes)
            {
                if (node.Nodes.Count > 0)
                    UpdateChildState(node.Nodes);
                UpdateNodeState(node);
            }
        }

        /// <summary>
        /// Any Indeterminate child gives Indeterminate, no Unchecked child gives Checked, a mix
        /// gives Indeterminate, and all Unchecked gives Unchecked. For example, children Checked,
        /// Unchecked, Checked count 2 checked and 1 unchecked, so the node becomes Indeterminate.
        /// Nodes without children are left as they are.
        /// </summary>
        private void UpdateNodeState(TreeNode node)
        {
            int IndeterminateChildren = 0;
            int CheckedChildren = 0;
            int UncheckedChildren = 0;
            if (node.Nodes.Count > 0)
            {
                CheckState OldState = CheckState.Unchecked;
                foreach (TreeNode child in node.Nodes)
                {
                    CheckState ChildState = GetItemState(child);
                    if (ChildState == CheckState.Checked)
                        CheckedChildren++;
                    else if (ChildState == CheckState.Indeterminate)
                    {
                        IndeterminateChildren++;
                        // One Indeterminate child already decides the result, so the remaining
                        // children need not be counted.
                        break;
                    }
                    else
                        UncheckedChildren++;
                }
                if (IndeterminateChildren > 0)
                    OldState = CheckState.Indeterminate;
                else if (UncheckedChildren == 0)
                    OldState = CheckState.Checked;
                else if (CheckedChildren > 0)
                    OldState = CheckState.Indeterminate;

                SetItemState(node, OldState);
            }
        }

        /// <summary>
        /// Recomputes the node and then each ancestor up to the root, nearest first, so each level
        /// reads the already updated level below it.
        /// </summary>
        protected void UpdateParentState(TreeNode tn)
        {
            if (tn != null)
            {
                UpdateNodeState(tn);
                if (tn.Parent != null)
                    UpdateParentState(tn.Parent);
            }
        }

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			if (e.KeyCode == Keys.Space && SelectedNode != null && !bHandlingClickChecklboxes)
			{
				// the tree view has ticked or unticked the node itself (its parents follow in OnAfterCheck): its children follow it
				bHandlingClickChecklboxes = true;
				UpdateChildState(SelectedNode.Nodes, SelectedNode.Checked);
				bHandlingClickChecklboxes = false;
			}
		}

		protected override void WndProc(ref Message m)
		{
            // A left press on a check box is handled here instead of by the native control.
            // Unchecked and Indeterminate become Checked, and Checked becomes Unchecked.
            if (m.Msg == (int)WinAPI.WM_LBUTTONDOWN)
            {
				Point pt = MousePosition;
				pt = PointToClient(pt);
                TreeViewHitTestInfo info = HitTest(pt);
				if (info != null && info.Node != null && info.Location == TreeViewHitTestLocations.StateImage && !bHandlingClickChecklboxes)
				{
					CheckState state = GetItemState(info.Node);
					if (state == CheckState.Indeterminate ||state == CheckState.Unchecked)
						state = CheckState.Checked;
					else
						state = CheckState.Unchecked;
					
					// Order matters: first the node, then all its descendants to match it, then
					// its ancestors, which read the new values below them.
					bHandlingClickChecklboxes = true;
					SetItemState(info.Node, state);
					UpdateChildState(info.Node.Nodes, state == CheckState.Checked);
					UpdateParentState(info.Node.Parent);
					bHandlingClickChecklboxes = false;
					// The press is not passed on, so the native control does not toggle the box a
					// second time.
					return;
				}
			}

            base.WndProc(ref m);
        }
	}
}
