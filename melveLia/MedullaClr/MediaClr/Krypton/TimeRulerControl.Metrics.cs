using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The ruler's scale as the timeline ruler service keeps it in step with the track views. The
  /// ruler itself always shows the whole media; the values are kept and reported.
  /// </summary>
  public partial class TimeRulerControl : ITimeRulerMetrics
  {
    private double mDisplayPixelPerSecond = 100;
    private double mNoniusScale = 1;
    private double mDisplayStartTime;

    public event EventHandler DisplayMetricChanged;

    private void SetMetric( ref double field, double value)
    {
      if( field == value)
        return;
      field = value;
      DisplayMetricChanged?.Invoke( this, EventArgs.Empty);
    }

    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double DisplayPixelPerSecond
    {
      get { return mDisplayPixelPerSecond; }
      set { SetMetric( ref mDisplayPixelPerSecond, value); }
    }

    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double NoniusScale
    {
      get { return mNoniusScale; }
      set { SetMetric( ref mNoniusScale, value); }
    }

    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double DisplayStartTime
    {
      get { return mDisplayStartTime; }
      set { SetMetric( ref mDisplayStartTime, value); }
    }

    [Browsable( false)]
    public double TimeCodeTextDisplayWidth
    {
      get { return TextRenderer.MeasureText( "00:00:00:00", Font).Width; }
    }
  }
}
