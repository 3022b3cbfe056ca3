using System;
using System.Collections;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The time ruler over the timeline: the calibration programs' ruler (needle, cut points, media
  /// property link) under the name the studio's parts use, and what the track view calls.
  /// </summary>
  public partial class TimeRulerControl : melveLia.Calib.Krypton.TimeRulerControl
  {
    /// <summary>
    /// Sorts the times ascending and removes repeats, so snapping can search them.
    /// </summary>
    public static void SortAndUnique( ArrayList times)
    {
      times.Sort();
      for( int n = times.Count; --n > 0; )
        if( (double)times[n] == (double)times[n - 1])
          times.RemoveAt( n);
    }
  }
}
