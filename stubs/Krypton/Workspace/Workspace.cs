// Stand-in for the Krypton workspace, written from this project's callers: not the real library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;

namespace ComponentFactory.Krypton.Workspace
{
    public class KryptonWorkspace : Control { }
    public class KryptonWorkspaceCell : KryptonNavigator { }
    public class KryptonWorkspaceSequence : Component { public KryptonWorkspaceSequence() { } public KryptonWorkspaceSequence(Orientation o) { } }
    public class StarSize { }
    public class ActiveCellChangedEventArgs : EventArgs { }
}
