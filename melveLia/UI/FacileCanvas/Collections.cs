using System;

namespace melveLia.UI.FacileCanvas
{
    #region Collections

    /// <summary>
    /// Collection of Gadgets, the collection is the owner of the gadgets
    /// </summary>
    public class GadgetCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<Gadget>, IDisposable
    {
        // dispose all elements
        public void Dispose()
        {
            // The collection owns its gadgets: disposing it disposes every gadget and then empties
            // the list.
            foreach (Gadget g in this)
                g.Dispose();

            // remove entries
            this.Clear();
        }
    }

    /// <summary>
    /// The list of MouseNotifys
    /// </summary>
    public class MouseNotifyCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<MouseNotify>
    {}

    /// <summary>
    /// the list of KeyboardNotifys
    /// </summary>
    public class KeyboardNotifyCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<KeyboardNotify>
    {}

    /// <summary>
    /// Collection of Painters, the collection is the owner of the Painters
    /// </summary>
    public class PainterCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<Painter>, IDisposable
    {
        // dispose all elements
        public void Dispose()
        {
            // The collection owns its painters; each one is disposed before the list is cleared.
            foreach (Painter p in this)
                p.Dispose();

            // remove entries
            this.Clear();
        }
    }

    /// <summary>
    /// the list of HitTesters
    /// </summary>
    public class HitTesterCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<HitTester>
    {}

    #endregion
}
