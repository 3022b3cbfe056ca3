/*
 * Carries the trigger string from Notify.Invoke to each subscriber.
 */
using System;

namespace melveLia.Heroglyph.UI {

    public class NotifyArgs : EventArgs {
        public NotifyArgs(string trigger) {
            Trigger = trigger;
        }
        public string Trigger { get; private set; }
    }

}
