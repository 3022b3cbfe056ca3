// Stand-in for the Krypton toolkit, written from this project's callers: not the real library.
// The members that the calibration parts (015) use beside the others.
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public partial class KryptonButton
    {
        /// <summary>Whether the button takes the focus when clicked or tabbed to.</summary>
        public new bool CanFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }
}
