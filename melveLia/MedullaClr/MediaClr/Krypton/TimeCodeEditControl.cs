using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The time code field under the studio's name: the calibration programs' time code edit, and
  /// the links the studio's main window sets on it.
  /// </summary>
  public class TimeCodeEditControl : melveLia.Calib.Krypton.TimeCodeEditControl
  {
    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBin { get; set; }

    [DefaultValue( null)]
    public KryptonCustomPalette CustomPalette { get; set; }
  }
}
