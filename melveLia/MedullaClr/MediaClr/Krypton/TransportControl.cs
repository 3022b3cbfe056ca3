using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The transport buttons' control. The studio names only its button ids, in a using line; its
  /// play control is PlayCtrlControl.
  /// </summary>
  public class TransportControl : UserControl
  {
    public enum ButtonId
    {
    }
  }
}
