using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ObroVik.Extensions;

namespace ObroVik.WD
{
    /// <summary>
    /// A hidden window with a known caption that receives the framework's registered messages (close button
    /// clicks, view changes) and hands each to the receiver added for it.
    /// </summary>
    internal class ADXXReceiverWindow : Control
    {
        private readonly List<CustomWindowMessage> messages = new List<CustomWindowMessage>();

        internal ADXXReceiverWindow(string caption)
        {
            Text = caption;
            Visible = false;
            CreateControl();
        }

        internal void AddMessage(CustomWindowMessage message)
        {
            message.ReceiverHandle = Handle;
            messages.Add(message);
        }

        protected override void WndProc(ref Message m)
        {
            foreach (CustomWindowMessage message in messages.ToArray())
            {
                if (message.ID != 0 && message.ID == m.Msg)
                {
                    m.Result = message.ProcessMessage(m.WParam, m.LParam);
                    return;
                }
            }
            base.WndProc(ref m);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (CustomWindowMessage message in messages)
                    message.Dispose();
                messages.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
