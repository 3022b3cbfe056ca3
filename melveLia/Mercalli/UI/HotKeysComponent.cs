/*
 * Turns keyboard window messages into playback commands: PerformMessage reads the key code from
 * WParam, GetKey maps it (only 0x20 becomes Space), and PerformKey raises TogglePlayback.
 * PerformMessage returns whatever a handler set in Cancel for the key-down, and remembers that key
 * so its key-up also returns true.
 */
using System.ComponentModel;
using System.Windows.Forms;
namespace melveLia.Mercalli.UI
{
    public partial class HotKeysComponent : Component
    {
        const int WM_KEYDOWN = 0x0100;
        const int WM_KEYUP = 0x0101;

        /// <summary>
        /// Set only when a key-down returned true, and cleared by the matching key-up.
        /// </summary>
        private Keys LastDownKey = 0;

        public HotKeysComponent() {
            InitializeComponent(); }

        public HotKeysComponent(IContainer container)
        {
            container.Add(this);
            InitializeComponent();
        }

        private Keys GetKey(int code)
        {
            switch (code)
            {
                case 0x20: return Keys.Space;

                default: return Keys.None;
            }
        }

        private bool PerformKey(Keys code)
        {
            CancelEventArgs e = new CancelEventArgs(false);
            switch (code)
            {
                case Keys.Space:
                    this.OnTogglePlayback(e);
                    break;

                default: break;
            }

            // Cancel starts false, so a key with no action or no subscriber returns false.
            return e.Cancel;
        }

        public bool PerformMessage(ref Message m)
        {
            bool DelegateMessage = false;

            if (this.DesignMode || !this.Enabled) return false;
            // Messages that arrive while another form is the application's active form are
            // ignored.
            if (this.ActiveForm != Form.ActiveForm) return false;
            switch (m.Msg)
            {
                case WM_KEYDOWN:
                {
                    Keys key = GetKey(m.WParam.ToInt32());
                    if (key != Keys.None)
                    {
                        DelegateMessage = PerformKey(key);
                        if(DelegateMessage) LastDownKey = key;                    
                    }
                }
                break;
                case WM_KEYUP:
                {
                    Keys key = GetKey(m.WParam.ToInt32());
                    // A key-up whose key-down returned false still returns false.
                    if (key != Keys.None && key == LastDownKey)
                    {
                        DelegateMessage = true;
                        LastDownKey = Keys.None;
                    }
                }
                break;
            }
            return DelegateMessage;
        }
    }
}
