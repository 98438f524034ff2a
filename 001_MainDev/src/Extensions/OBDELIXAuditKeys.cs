using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ObroVik.Extensions
{
    // Keeps the pressed/released state of the keys: the modifier keys as WinForms reports them, every other key as
    // the last key message of this thread's message loop left it.
    internal class OBDELIXAuditKeys : IMessageFilter
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;

        private readonly Dictionary<Keys, AuditKeyState> states = new Dictionary<Keys, AuditKeyState>();

        internal OBDELIXAuditKeys()
        {
            Application.AddMessageFilter(this);
        }

        internal AuditKey this[Keys key]
        {
            get
            {
                AuditKey result = new AuditKey();
                result.EnableAction = true;
                Keys modifiers = Control.ModifierKeys;
                switch (key)
                {
                    case Keys.Menu:
                        result.State = (modifiers & Keys.Alt) == Keys.Alt ? AuditKeyState.csPressed : AuditKeyState.csReleased;
                        break;
                    case Keys.ShiftKey:
                        result.State = (modifiers & Keys.Shift) == Keys.Shift ? AuditKeyState.csPressed : AuditKeyState.csReleased;
                        break;
                    case Keys.ControlKey:
                        result.State = (modifiers & Keys.Control) == Keys.Control ? AuditKeyState.csPressed : AuditKeyState.csReleased;
                        break;
                    default:
                        AuditKeyState state;
                        result.State = states.TryGetValue(key, out state) ? state : AuditKeyState.csReleased;
                        break;
                }
                return result;
            }
        }

        public bool PreFilterMessage(ref Message m)
        {
            Keys key = (Keys)((long)m.WParam & 0xFFFF);
            if (m.Msg == WM_KEYDOWN || m.Msg == WM_SYSKEYDOWN)
                states[key] = AuditKeyState.csPressed;
            else if (m.Msg == WM_KEYUP || m.Msg == WM_SYSKEYUP)
                states[key] = AuditKeyState.csReleased;
            return false;
        }
    }
}
