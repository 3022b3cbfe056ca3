/*
 * Keeps a named list of subscribers and calls them with the trigger text each time Invoke runs.
 * Any exception they throw goes to WindowManager.HandleError instead of the caller. Subscribing
 * and unsubscribing lock on the instance, and Dispose drops every subscriber at once.
 */
using melveLiaIntuiUiV1;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace melveLia.Heroglyph.UI {
    [ComVisible(true)]
    public class Notify : INotify, melveLiaIntuiUiV1.IDisposable {
        private readonly string mName;

        public Notify(string name) {
            mName = name;
        }

        private EventHandler<NotifyArgs> mHandler;
        public event EventHandler<NotifyArgs> Handler {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                mHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                mHandler -= value;
            }
        }
        public void Dispose() {
            mHandler = null;
        }

        public void Invoke(string trigger) {
            if (mHandler != null) {
                try {
                    mHandler(this, new NotifyArgs(trigger));
                }
                catch (Exception e) {
                    // A subscriber that throws stops the rest of the chain from running for that
                    // call.
                    WindowManager.HandleError(e);
                }
            }
        }

        public string name => mName;
    }
}
