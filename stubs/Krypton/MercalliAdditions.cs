// Stand-in for the Krypton toolkit (ComponentFactory.Krypton): members that the Mercalli parts
// (melveLia.Mercalli.UI) use, beside the rest of the stand-in.
using System;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public partial class TypedCollection<T>
    {
        /// <summary>Raised when the order of the items changed.</summary>
        public event EventHandler Reordered;

        protected virtual void OnReordered(EventArgs e)
        {
            if (Reordered != null) Reordered(this, e);
        }
    }

    public partial class KryptonCheckButton
    {
        private bool canFocus = true;

        /// <summary>False keeps the button from taking the focus when clicked or tabbed to.</summary>
        public new bool CanFocus
        {
            get { return canFocus && base.CanFocus; }
            set { canFocus = value; SetStyle(ControlStyles.Selectable, value); }
        }
    }
}
