// Stand-in for the Krypton ribbon, written from this project's callers: not the real library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public enum GroupButtonType { Push, Check, DropDown, Split }
    public enum GroupItemSize { Small, Medium, Large }
    public class KryptonRibbon : Control { }
    public class KryptonRibbonTab : Component { }
    public class KryptonRibbonContext : Component { }
    public class KryptonRibbonGroup : Component { }
    public abstract class KryptonRibbonGroupItem : Component { }
    public abstract class KryptonRibbonGroupContainer : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupTriple : KryptonRibbonGroupContainer { }
    public class KryptonRibbonGroupLines : KryptonRibbonGroupContainer { }
    public class KryptonRibbonGroupCluster : KryptonRibbonGroupContainer { }
    public class KryptonRibbonGroupButton : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupClusterButton : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupColorButton : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupClusterColorButton : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupCheckBox : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupComboBox : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupTextBox : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupNumericUpDown : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupLabel : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupCustomControl : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupGallery : KryptonRibbonGroupItem { }
    public class KryptonRibbonGroupSeparator : KryptonRibbonGroupItem { }
    public class KryptonRibbonQATButton : Component { }
    public class KryptonRibbonRecentDoc : Component { }
    public class ButtonSpecAppMenu : ButtonSpecAny { }
    public class KryptonGallery : Control { }
    public class GalleryDropMenuEventArgs : EventArgs { }
}
