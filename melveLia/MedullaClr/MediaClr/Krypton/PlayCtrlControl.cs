using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The transport buttons under the studio's name: the calibration programs' play control, and
  /// the links and options the studio's main window sets on it.
  /// </summary>
  public class PlayCtrlControl : melveLia.Calib.Krypton.PlayCtrlControl
  {
    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBinService { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPropertyComponent MediaProperty { get; set; }

    [DefaultValue( null)]
    public KryptonCustomPalette CustomPalette { get; set; }

    /// <summary>Shows the play button as busy while a calculation runs.</summary>
    [DefaultValue( false)]
    public bool AlternativePlayButton { get; set; }

    [DefaultValue( false)]
    public bool ShowGotoCutIOButton { get; set; }

    [DefaultValue( false)]
    public bool ShowPageNavButton { get; set; }

    [DefaultValue( false)]
    public bool ShowRepeatingButton { get; set; }

    [DefaultValue( false)]
    public bool ShowSpeedButton { get; set; }

    [DefaultValue( true)]
    public bool TimeSliceNavigation { get; set; } = true;
  }
}
