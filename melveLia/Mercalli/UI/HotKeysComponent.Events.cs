/*
 * Raises TogglePlayback with a CancelEventArgs whose Cancel flag handlers may set for the caller.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace melveLia.Mercalli.UI
{
    partial class HotKeysComponent
    {
        public event EventHandler<CancelEventArgs> TogglePlayback;

        public virtual void OnTogglePlayback(CancelEventArgs e)
        {
            // A local copy makes the delegate that was checked the one invoked.
            EventHandler<CancelEventArgs> TogglePlaybackHandler = TogglePlayback;
            if (TogglePlaybackHandler != null) TogglePlaybackHandler(this, e);
        }
    }
}
