/*
 * Key event data that handlers read, and mark Handled to claim.
 */
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Service{
  public class AppKeyCodeEventArgs {
    public bool  Handled;
    public bool  Control;
    public bool  Repeat;
    public Keys  SuperGroup;
    public Keys  Code;
  }
}
