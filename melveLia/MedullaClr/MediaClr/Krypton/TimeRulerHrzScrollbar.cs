using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
  /// <summary>
  /// The timeline's horizontal scroll bar: the scroll and zoom bar of the timeline ruler service,
  /// with zoom buttons, a snapping toggle and a button that steps the ruler's time measure.
  /// </summary>
  public class TimeRulerHrzScrollbar : UserControl, ISupportInitialize, IScrollAndZoomBar
  {
    private readonly HScrollBar scrollBar = new HScrollBar();
    private readonly KryptonButton zoomOutButton;
    private readonly KryptonButton zoomInButton;
    private readonly KryptonCheckButton snappingButton = new KryptonCheckButton();
    private readonly KryptonButton measureButton;
    private TimelineRulerServiceComponent mTimelineRulerService;
    private long mEnd;
    private long mContent;

    public TimeRulerHrzScrollbar()
    {
      scrollBar.Dock = DockStyle.Fill;
      scrollBar.ValueChanged += delegate { PositionChanged?.Invoke( this, EventArgs.Empty); };
      zoomOutButton = NewButton( "-", delegate { ZoomChanged?.Invoke( this, new ZoomBarEventArgs( 0.5)); });
      zoomInButton = NewButton( "+", delegate { ZoomChanged?.Invoke( this, new ZoomBarEventArgs( 2.0)); });
      measureButton = NewButton( "T", delegate { StepMeasure(); });
      snappingButton.Dock = DockStyle.Right;
      snappingButton.Width = 24;
      snappingButton.Values.Text = "S";
      snappingButton.Click += delegate
      {
        if( mTimelineRulerService != null)
          mTimelineRulerService.Snapping = snappingButton.Checked;
      };
      Controls.Add( scrollBar);
      Controls.Add( snappingButton);
      Controls.Add( measureButton);
      Controls.Add( zoomInButton);
      Controls.Add( zoomOutButton);
    }

    private KryptonButton NewButton( string text, EventHandler click)
    {
      KryptonButton button = new KryptonButton();
      button.Dock = DockStyle.Right;
      button.Width = 24;
      button.Values.Text = text;
      button.Click += click;
      return button;
    }

    public void BeginInit() { }

    public void EndInit() { }

    [Category( "Linking"), DefaultValue( null)]
    public TimelineRulerServiceComponent TimelineRulerService
    {
      get { return mTimelineRulerService; }
      set
      {
        if( mTimelineRulerService != null)
        {
          mTimelineRulerService.SnappingChanged -= Service_SnappingChanged;
          mTimelineRulerService.TimeScrollbar = null;
        }
        mTimelineRulerService = value;
        if( mTimelineRulerService != null)
        {
          mTimelineRulerService.TimeScrollbar = this;
          mTimelineRulerService.SnappingChanged += Service_SnappingChanged;
          snappingButton.Checked = mTimelineRulerService.Snapping;
        }
      }
    }

    [DefaultValue( true)]
    public bool ShowSlider { get { return scrollBar.Visible; } set { scrollBar.Visible = value; } }

    [DefaultValue( true)]
    public bool ShowZoomButtons
    {
      get { return zoomInButton.Visible; }
      set { zoomInButton.Visible = zoomOutButton.Visible = value; }
    }

    [DefaultValue( true)]
    public bool ShowSnappingButton { get { return snappingButton.Visible; } set { snappingButton.Visible = value; } }

    [DefaultValue( true)]
    public bool ShowMeasureModeButton { get { return measureButton.Visible; } set { measureButton.Visible = value; } }

    public event EventHandler PositionChanged;

    public event EventHandler<ZoomBarEventArgs> ZoomChanged;

    /// <summary>The first shown pixel of the whole timeline.</summary>
    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public long Position
    {
      get { return scrollBar.Value; }
      set { scrollBar.Value = (int)Math.Max( scrollBar.Minimum, Math.Min( value, Math.Max( 0, mEnd - mContent))); }
    }

    /// <summary>The width of the whole timeline in pixels.</summary>
    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public long End
    {
      get { return mEnd; }
      set { mEnd = value; UpdateRange(); }
    }

    /// <summary>The shown width in pixels.</summary>
    [Browsable( false), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public long Content
    {
      get { return mContent; }
      set { mContent = value; UpdateRange(); }
    }

    private void UpdateRange()
    {
      // A scroll bar's value reaches Maximum - LargeChange + 1, so the last page ends at End.
      scrollBar.LargeChange = (int)Math.Max( 1, mContent);
      scrollBar.Maximum = (int)Math.Max( 0, mEnd - 1);
    }

    private void Service_SnappingChanged( object sender, EventArgs e)
    {
      snappingButton.Checked = mTimelineRulerService.Snapping;
    }

    /// <summary>Steps the ruler to the next time measure, from Auto to Hour and back.</summary>
    private void StepMeasure()
    {
      if( mTimelineRulerService == null)
        return;
      int next = ((int)mTimelineRulerService.Measure + 1) % Enum.GetValues( typeof( TimeMeasureType)).Length;
      mTimelineRulerService.Measure = (TimeMeasureType)next;
    }
  }
}
