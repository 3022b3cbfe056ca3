using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Blocks mouse clicks on the controls it is set on, while it is enabled: the form hands it its
    /// messages (PerformMessage), a blocked click raises Blocked, and the next click or key after
    /// one raises Cancled.
    /// </summary>
    public class ClickBlockerComponent : Component
    {
        private const int WM_KEYDOWN = 0x0100;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;
        private readonly List<Control> mControls = new List<Control>();
        private bool mBlocking;

        public class BlockerEventArgs : EventArgs
        {
            public BlockerEventArgs(Control control) { Control = control; }
            public Control Control { get; private set; }
        }

        public ClickBlockerComponent()
        {
            Enabled = true;
        }

        public ClickBlockerComponent(IContainer container) : this()
        {
            container.Add(this);
        }

        public event EventHandler<BlockerEventArgs> Blocked;
        public event EventHandler Cancled;

        [DefaultValue(true)]
        public bool Enabled { get; set; }

        public void SetBlockerEnabled(Control control, bool enabled)
        {
            mControls.Remove(control);
            if (enabled)
                mControls.Add(control);
        }

        /// <summary>True when the message was a click on a blocked control, which then goes no further.</summary>
        public bool PerformMessage(ref Message m)
        {
            bool click = m.Msg == WM_LBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK || m.Msg == WM_RBUTTONDOWN;
            if (!click && m.Msg != WM_KEYDOWN)
                return false;
            if (mBlocking)
            {
                mBlocking = false;
                if (Cancled != null)
                    Cancled(this, EventArgs.Empty);
            }
            Control target = click && Enabled ? BlockedControl(Control.FromChildHandle(m.HWnd)) : null;
            if (target == null)
                return false;
            mBlocking = true;
            if (Blocked != null)
                Blocked(this, new BlockerEventArgs(target));
            return true;
        }

        /// <summary>The blocked control that is the given one or holds it, else null.</summary>
        private Control BlockedControl(Control c)
        {
            for (; c != null; c = c.Parent)
            {
                if (mControls.Contains(c))
                    return c;
            }
            return null;
        }
    }
}
