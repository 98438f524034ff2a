/*
 * Keyboard hook whose base constructor installs the thread keyboard hook; it then stores the given
 * parent and host window handle.
 */
using System;
using System.Security.Permissions;
using ObroVik.Extensions;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    internal class ADXXLKeyboardHook : OBDELIXKeyboardHook
    {
        public ADXXLKeyboardHook(nint ObdelixHostHandle, ADXXLHook parent)
            : base() 
        {
            this.fParent = parent;
            this.HostHandle = ObdelixHostHandle;
        }
    }
}
