using System.Windows.Forms;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Helpers;

namespace melveLia.Heroglyph.UI
{
    /// <summary>
    /// Container for Local event handler
    /// </summary>
    public class LocalizedEventHandler
    {
        // Our WindowManager reference
        private WindowManager WindowManager;

        /// <summary>
        /// Constructor for LocalizedEventHandler
        /// </summary>
        /// <param name="wm"></param>
        public LocalizedEventHandler(WindowManager wm)
        {
            this.WindowManager = wm;
        }

        /// <summary>
        /// Runs as a list control Format handler; without a window manager e.Value is left as the
        /// control's default text.
        /// </summary>
        private void ListControl_Format(object sender, ListControlConvertEventArgs e)
        {
            // Do we have a WindowManager
            if (WindowManager != null)
                e.Value = LocalizeTextAttribute.DisplayText(WindowManager, e.ListItem);
        }

        /// <summary>
        /// Creates a new ListControlConvertEventHandler for local texts 
        /// </summary>
        /// <returns></returns>
        public static ListControlConvertEventHandler ListControlConvertEventHandler(WindowManager windowManager)
        {
            // The handler holds the window manager it was created with; each call returns a new
            // delegate bound to a new instance.
            LocalizedEventHandler leh = new LocalizedEventHandler(windowManager);
            return new ListControlConvertEventHandler(leh.ListControl_Format);
        }
    }
}
