using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia.MedullaClr.MediaClr.Service;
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
    /// Asks the timeline's other controls for the times the needle snaps to: each adds an array.
    /// </summary>
    public class SnapTimesEventArgs : EventArgs
    {
      public readonly List<double[]> Times = new List<double[]>();
    }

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

    [Category( "Linking"), DefaultValue( null)]
    public MediaBinComponent MediaBin { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaServiceComponent MediaService { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaPlaybackComponent PlaybackService { get; set; }

    [DefaultValue( null)]
    public KryptonCustomPalette CustomPalette { get; set; }

    /// <summary>The control that gets the focus after the ruler was clicked.</summary>
    [DefaultValue( null)]
    public Control ControlToForwardFocus { get; set; }

    public bool AutoFit { get; set; }

    public bool HeaderSpliceVisible { get; set; }

    public new bool Online { get; set; }

    public bool ShowFrameCacheMarks { get; set; }

    public bool ShowTooptips { get; set; }

    [DefaultValue( null)]
    public string SpliceText { get; set; }

    /// <summary>Whether GetNextSnapTime stops at the other controls' times.</summary>
    [DefaultValue( false)]
    public bool Snapping { get; set; }

    /// <summary>Raised to collect the times the needle snaps to.</summary>
    public event EventHandler<SnapTimesEventArgs> ImportSnapTimes;

    /// <summary>Raised on Shift+Delete.</summary>
    public event EventHandler ShiftDelete;

    /// <summary>
    /// The nearest snap time after (forward) or before the time: the cut in and out, and with
    /// Snapping the times the ImportSnapTimes handlers add. Without one the time stays.
    /// </summary>
    public double GetNextSnapTime( double time, bool forward)
    {
      ArrayList times = new ArrayList();
      if( MediaProperty != null)
      {
        times.Add( MediaProperty.MediaCutInTime);
        times.Add( MediaProperty.MediaCutOutTime);
      }
      if( Snapping)
      {
        SnapTimesEventArgs e = new SnapTimesEventArgs();
        ImportSnapTimes?.Invoke( this, e);
        foreach( double[] array in e.Times)
          times.AddRange( array);
      }
      SortAndUnique( times);
      if( forward)
      {
        foreach( double t in times)
          if( t > time)
            return t;
      }
      else
      {
        for( int n = times.Count; --n >= 0; )
          if( (double)times[n] < time)
            return (double)times[n];
      }
      return time;
    }

    protected override void OnKeyDown( KeyEventArgs e)
    {
      if( e.KeyCode == Keys.Delete && e.Shift)
        ShiftDelete?.Invoke( this, EventArgs.Empty);
      base.OnKeyDown( e);
    }

    protected override void OnMouseUp( MouseEventArgs e)
    {
      base.OnMouseUp( e);
      ControlToForwardFocus?.Focus();
    }
  }
}
