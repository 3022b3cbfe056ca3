/*
 * Keeps a time ruler, an optional second ruler, a scroll-and-zoom bar and a linked
 * MediaPropertyComponent in step, and maps app key codes to zoom, measure and navigation commands.
 * The zoom factor mTimelineScale and the time measure held on the shared MediaSingletonComponent
 * give the ruler scale through TimelineScale. UpdateMetric pushes that scale into the scrollbar
 * range and the rulers, and UpdateScroll moves the scrollbar so the current media time stays
 * visible. UpdateDisplayStartTimeFromScrollbar then copies the resulting start time to the rulers.
 * Handlers for media, scrollbar, size and singleton events funnel into these methods, and
 * DisableNotifyCount suppresses them while the component is writing to the linked objects itself.
 * Handlers are ignored between BeginInit and EndInit, and the singleton subscription is made only
 * in EndInit outside the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.MedullaClr.MediaClr.Service;

using MediaSingletonComponent = melveLia.MedullaClr.MediaClr.Service.MediaSingletonComponent;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
   public class TimelineRulerServiceComponent : System.ComponentModel.Component, System.ComponentModel.ISupportInitialize, IAppKeyCodeHandler
   {
      #region Events

      public event EventHandler MetricModeChanged = null;
      public event EventHandler SnappingChanged = null;

      #endregion

      #region Construction

      public 
      TimelineRulerServiceComponent() : base()
         {
         InitializeComponent();
         PrvInit();
         }

      public
      TimelineRulerServiceComponent(IContainer container) : base()
         {
         // Adding itself to the container makes the container dispose this component along with
         // it.
         container.Add(this);
         InitializeComponent();
         PrvInit();
         }

      private
      void    
      PrvInit()
         {

         }

      private
      void
      PrvDispose()
         {
         // The singleton's event list holds a delegate to this component until this removal.
         // Clearing the linked properties afterwards runs each setter's unhook path.
         MediaSingletonComponent.Singleton.PropertyChanged -= new EventHandler(Singleton_PropertyChanged);
         MetricModeChanged = null;
         SnappingChanged = null;
         this.MediaProperty = null;
         this.RulerControl = null;
         this.TimeScrollbar = null;
         this.Ruler = null;
         this.Slave1 = null;
         this.AppKeys = null;
         }

      #endregion
      #region ISupportInitialize

      /// <summary>
      /// True by default, so the component works when built without BeginInit/EndInit. It is false
      /// only between those calls, and the handlers that check it do nothing then.
      /// </summary>
      private bool Initialized = true;

      public
      void  
      BeginInit() 
         { 
         Initialized = false;
         }
      
      public void 
      EndInit() 
         { 
         Initialized = true;

         // The singleton subscription and the first metric computation are skipped in the
         // designer. mMeasure is seeded here so the first Singleton_PropertyChanged can tell
         // whether the measure really changed.
         if (!DesignMode && !Medulla.IsInDesigner)
            {
            MediaSingletonComponent.Singleton.PropertyChanged += new EventHandler(Singleton_PropertyChanged);
            mMeasure = MediaSingletonComponent.Singleton.TimeMeasure;
            this.UpdateTimeLevel();
            this.UpdateMetric();
            this.SyncDisplayMetric();
            }
         }

      #endregion
      #region Singleton prop changed 
      private
      void 
      Singleton_PropertyChanged(object sender, EventArgs e)
         {
         try
            {
            DisableNotifyCount++;
            // The mode change is always forwarded. The scale is reset only when the measure
            // changed, and only from the outermost call; while CoreSetMeasure itself is changing
            // the singleton, the counter is above 1.
            this.OnMetricModeChanged(EventArgs.Empty);
            if(this.DisableNotifyCount == 1 && mMeasure != MediaSingletonComponent.Singleton.TimeMeasure)
               {
               mTimelineScale = 1.0;
               this.UpdateMetric();
               }
            // Updated even when the reset was skipped, so the next outside change is compared
            // against the current measure.
            mMeasure = MediaSingletonComponent.Singleton.TimeMeasure;
            }
         finally { DisableNotifyCount--; }
         }
      public void OnSnappingChanged(EventArgs e)
         {
         if (SnappingChanged != null) SnappingChanged(this, e);
         }
      public void OnMetricModeChanged(EventArgs e)
         {
         if (MetricModeChanged != null) MetricModeChanged(this, e);
         }
      #endregion
      #region Controls linking

      private ITimeRulerMetrics mRuler = null;
      private ITimeRulerMetrics mSlave1 = null;
      /// <summary>
      /// Supplies the base pixels-per-second that SyncDisplayMetric copies to Ruler and Slave1; its
      /// DisplayMetricChanged event triggers a re-sync.
      /// </summary>
      private ITimeRulerMetrics mSyncDisplayMetricsFrom = null;

      [Category("Linking")]
      [Description("Ruler Control")]
      public
      ITimeRulerMetrics    Ruler
         {
         get
            {
            return mRuler;
            }
         set
            {
            if (mRuler != value)
               {
               mRuler = value;
               }
            }
         }

      [Category("Linking")]
      [Description("Optional")]
      public
      ITimeRulerMetrics    Slave1
         {
         get
            {
            return mSlave1;
            }
         set
            {
            if (mSlave1 != value)
               {
               mSlave1 = value;
               }
            }
         }

      [Category("Linking")]
      [Description("Notify any metric change of this control")]
      public
      ITimeRulerMetrics    SyncDisplayMetricsFrom
         {
         get
            {
            return mSyncDisplayMetricsFrom;
            }
         set
            {
            if (mSyncDisplayMetricsFrom != value)
               {
               if(mSyncDisplayMetricsFrom != null)
                  {
                  mSyncDisplayMetricsFrom.DisplayMetricChanged -= new EventHandler(MSyncDisplayMetricsFrom_DisplayMetricChanged);
                  }
               mSyncDisplayMetricsFrom = value;
               if(mSyncDisplayMetricsFrom != null)
                  {
                  mSyncDisplayMetricsFrom.DisplayMetricChanged += new EventHandler(MSyncDisplayMetricsFrom_DisplayMetricChanged);
                  }
               }
            }
         }

      private
      void     
      MSyncDisplayMetricsFrom_DisplayMetricChanged(object sender, EventArgs e)
         {
         // Ignored while DisableNotifyCount is nonzero, so changes made from inside UpdateMetric
         // or UpdateScroll do not start another metric update.
         if(this.Initialized && this.DisableNotifyCount == 0 && !this.DesignMode)
            {
            this.UpdateMetric();
            this.SyncDisplayMetric();
            }
         }

      private 
      Control mRulerControl = null;
      [Category("Linking")]
      public 
      Control     RulerControl
         {
         get
            {
            return mRulerControl;
            }
         set
            {
            if (mRulerControl != value)
               {
               if (mRulerControl != null)
                  {
                  mRulerControl.SizeChanged -= new EventHandler(MRulerControl_SizeChanged);
                  }
               mRulerControl = value;
               if (mRulerControl != null)
                  {
                  mRulerControl.SizeChanged += new EventHandler(MRulerControl_SizeChanged);
                  }
               }
            }
         }

      private
      void    
      MRulerControl_SizeChanged(object sender, EventArgs e)
         {
         // A resize changes RulerDisplayWidth and with it the scrollbar range, so UpdateMetric(1)
         // recomputes the range and recentres on the current time. This handler does not check
         // DisableNotifyCount.
         if (this.Initialized && !this.DesignMode)
            {
            this.UpdateMetric(1);
            }
         }

      private 
      IScrollAndZoomBar    mTimeScrollbar    = null;

      [Category("Linking")]
      public
      IScrollAndZoomBar TimeScrollbar
         {
         get
            {
            return mTimeScrollbar;
            }
         set
            {
            if(mTimeScrollbar != value)
               {
               if(mTimeScrollbar != null)
                  {
                  mTimeScrollbar.PositionChanged -= new EventHandler(this.MTimeScrollbar_PositionChanged);
                  mTimeScrollbar.ZoomChanged -= new EventHandler<ZoomBarEventArgs>( MTimeScrollbar_ZoomChanged );
                  }
               mTimeScrollbar = value;
               if(mTimeScrollbar != null)
                  {
                  mTimeScrollbar.PositionChanged += new EventHandler(this.MTimeScrollbar_PositionChanged);
                  mTimeScrollbar.ZoomChanged += new EventHandler<ZoomBarEventArgs>( MTimeScrollbar_ZoomChanged );
                  }
               }

            }
         }

      private
      void
      MTimeScrollbar_ZoomChanged(object sender, ZoomBarEventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0 && !this.DesignMode)
            {
            // e.Zoom is applied as a factor on the current scale, not as an absolute scale.
            this.PerformDeltaZoom(e.Zoom);
            }
         }

      private
      void
      MTimeScrollbar_PositionChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0  && !this.DesignMode)
            {
            // Only the ruler start times follow a user scroll; the scale is unchanged.
            this.UpdateDisplayStartTimeFromScrollbar();
            }
         }

      private MediaPropertyComponent mMediaProperty = null;
      [Category("Linking")]
      public 
      MediaPropertyComponent   MediaProperty
         {
         get
            {
            return mMediaProperty;
            } 
         set
            {
            if (value != mMediaProperty)
               {
               if (mMediaProperty != null)
                  {
                  mMediaProperty.MediaTimeChanged -= new EventHandler(this.MMediaProperty_MediaTimeChanged);
                  mMediaProperty.MediaRangeChanged -= new EventHandler(this.MMediaProperty_MediaRangeChanged);
                  // MarkRangeChanged shares the MediaRangeChanged handler, so a mark change
                  // re-reads the time level and repositions the scroll without centering.
                  mMediaProperty.MarkRangeChanged -= new EventHandler(this.MMediaProperty_MediaRangeChanged);
                  mMediaProperty.TrimmingChanged -= new EventHandler(this.MMediaProperty_TrimmingChanged);
                  mMediaProperty.MediaChanged -= new EventHandler(this.MMediaProperty_MediaChanged);
                  mMediaProperty.SlicedChanged -= new EventHandler(this.MMediaProperty_SlicedChanged);
                  }
               mMediaProperty = value;
               if (mMediaProperty != null)
                  {
                  mMediaProperty.MediaTimeChanged += new EventHandler(this.MMediaProperty_MediaTimeChanged);
                  mMediaProperty.MediaRangeChanged += new EventHandler(this.MMediaProperty_MediaRangeChanged);
                  mMediaProperty.MarkRangeChanged += new EventHandler(this.MMediaProperty_MediaRangeChanged);
                  mMediaProperty.TrimmingChanged += new EventHandler(this.MMediaProperty_TrimmingChanged);
                  mMediaProperty.SlicedChanged += new EventHandler(this.MMediaProperty_SlicedChanged);
                  mMediaProperty.MediaChanged += new EventHandler(this.MMediaProperty_MediaChanged);
                  }
               }
            }
      }

      private
      void
      MMediaProperty_MediaChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0)
            {
            // Only sets a flag. The next MediaRangeChanged re-applies the zoom once through
            // PerformDeltaZoom(1) and clears it.
            this.MediaChangedWorkaround = true;
            }
         }

      private
      void
      MMediaProperty_TrimmingChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0)
            {
            // The level is refreshed first because the Media* properties read it. The zoom is then
            // re-applied at the same factor and the view is centred on the current time.
            this.UpdateTimeLevel();
            this.SyncDisplayMetric();
            this.PerformDeltaZoom(1);
            this.UpdateScroll(true);
            }
         }

      private 
      void
      MMediaProperty_SlicedChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0)
            {
            // Sliced makes UpdateTimeLevel pick ClippedSliceLevel instead of ClippedStdLevel; the
            // remaining steps match the trimming handler.
            this.UpdateTimeLevel();
            this.SyncDisplayMetric();
            this.PerformDeltaZoom(1);
            this.UpdateScroll(true);
            }
         }

      private
      void
      MMediaProperty_MediaRangeChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0)
            {
            this.UpdateTimeLevel();
            this.SyncDisplayMetric();
            if(this.MediaChangedWorkaround)
               {
               this.PerformDeltaZoom(1);
               this.MediaChangedWorkaround = false;
               }
            this.UpdateScroll(false);
            }
         }

      private
      void
      MMediaProperty_MediaTimeChanged(object sender, EventArgs e)
         {
         if(this.Initialized && this.DisableNotifyCount == 0)
            {
            // Keeps the cursor inside the visible window as the media time moves, without
            // recentring.
            this.UpdateScroll(false);
            }
         }

      private 
      AppKeysComponent  mAppKeys     = null;
      [Category("Linking")]
      [DefaultValue(typeof(AppKeysComponent), "null")]
      public
      AppKeysComponent  AppKeys
         {
         get
            {
            return mAppKeys;
            } 
         set
            {
            if(mAppKeys != value)
               {
               if(mAppKeys != null)
                  {
                  // The handler registration moves from the old keys component to the new one, so
                  // the newly linked AppKeysComponent is the one that calls OnKeyCode.
                  mAppKeys.UnregisterCtrlKeyHandler(this);
                  }

               mAppKeys = value;
               
               if(mAppKeys != null)
                  {
                  mAppKeys.RegisterCtrlKeyHandler(this);
                  }
               
               }
            }
         }
      #endregion
      #region Public Properties

      /// <summary>
      /// Key group that OnKeyCode requires in args.SuperGroup before it acts on any code.
      /// </summary>
      private Keys    mSuperAppKey   = Keys.T;
      [Category("Config")]
      [DefaultValue(typeof(Keys), "T")]
      public Keys SuperAppKey
         {
         get { return mSuperAppKey; }
         set { mSuperAppKey = value;}
         }

      [Category("Param")]
      [DefaultValue(typeof(TimeMeasureType), "Auto")]
      public
      TimeMeasureType    Measure
         {
         get
            {
            // The measure lives on the shared singleton, so every component reading it sees the
            // same value. Setting it goes through CoreSetMeasure, which also resets the zoom.
            return MediaSingletonComponent.Singleton.TimeMeasure;
            }
         set
            {
            this.CoreSetMeasure(value);
            }
         }

      private bool mSnapping = false;
      [Category("Param")]
      [DefaultValue(false)]
      public
      bool  Snapping
         {
         get
            {
            return mSnapping;
            }
         set
            {
            if(mSnapping != value)
               {
               mSnapping = value;
               // The new value is kept even when the event is suppressed.
               if(this.Initialized && this.DisableNotifyCount == 0)
                  {
                  this.OnSnappingChanged(EventArgs.Empty);
                  }
               }
            }
         }

      #endregion
      #region TimelineScale Property

      /// <summary>
      /// Raw zoom factor. In Auto, a value of 1 makes ScrollbarRangeEnd equal the ruler width, so
      /// the whole duration fits on the ruler.
      /// </summary>
      double mTimelineScale = 1;
      /// <summary>
      /// Last measure seen on the singleton, compared in Singleton_PropertyChanged to detect a real
      /// change.
      /// </summary>
      TimeMeasureType mMeasure = TimeMeasureType.Auto;

      private
      double
      TimelineScale
         {
         get
            {
            // In Auto the raw factor is the scale. Other measures convert it using the synced
            // ruler's pixel density, and without SyncDisplayMetricsFrom they return 1.
            if(this.Measure == TimeMeasureType.Auto) return mTimelineScale;
            ITimeRulerMetrics Sync = this.SyncDisplayMetricsFrom;
            if (Sync == null) return 1;

            
            double Puff = Ruler.TimeCodeTextDisplayWidth;
            // Pixels per second of the synced ruler with its own nonius scale divided out: 100
            // px/s at nonius 2 gives 50.
            double MDpP = Sync.DisplayPixelPerSecond / Sync.NoniusScale; 
            double ret = mTimelineScale / MDpP;

            switch(this.Measure)
               {
               #region TimeMeasureType.Frame
               default:
               case TimeMeasureType.Frame:
                  // Example with Puff 100, MDpP 50 and mTimelineScale 1: Frame at 25 fps gives
                  // 1/50 * 50 * 25 = 25, Second gives 2, Minute 100/60/50 ≈ 0.033, Hour ≈ 0.00056.
                  // Any measure not listed uses the Frame formula.
                  ret *= Puff / 2 * this.MediaFrameRate;
                  break;
               #endregion
               #region TimeMeasureType.Second
               case TimeMeasureType.Second:
                  ret *= Puff;
                  break;
               #endregion 
               #region TimeMeasureType.Minute
               case TimeMeasureType.Minute:
                  ret *= Puff / 60;
                  break;
               #endregion
               #region TimeMeasureType.Hour
               case TimeMeasureType.Hour:
                  ret *= Puff / 3600;
                  break;
               #endregion
               }

            return ret;
            }
         set
            {
            if(mTimelineScale != value)
               {
               // Only stores the raw factor; UpdateMetric must run for it to reach the scrollbar
               // and rulers.
               mTimelineScale = value;
               }
            }
         }
      
      #endregion
      #region MediaDurationTime Property

      private
      double
      MediaDurationTime
         {
         get
            {
            // Returns 1.0 without online media, so duration-based factors still have a nonzero
            // divisor. Trimming measures the full media span, otherwise the cut-in to cut-out
            // span, both taken from the TimeLevel last set by UpdateTimeLevel.
            if (MediaProperty == null || !MediaProperty.Online) return 1.0;
            
            if (MediaProperty.Trimming)
               return (TimeLevel.MediaEndTimeCode-TimeLevel.MediaStartTimeCode).Time;

            return (TimeLevel.CutOutTimeCode-TimeLevel.CutInTimeCode).Time;
            }
         }

      #endregion
      #region MediaStartTime Property

      private
      double
      MediaStartTime
         {
         get
            {
            if (MediaProperty == null || !MediaProperty.Online) return 0.0;

            if (MediaProperty.Trimming)
               return TimeLevel.MediaStartTimeCode.Time;

            return TimeLevel.CutInTimeCode.Time;
            }
         }

      #endregion
      #region MediaCurrentTime Property

      private
      double
      MediaCurrentTime
         {
         get
            {
            if (MediaProperty == null) 
               return 0.0;

            // Unlike the other Media* properties, this one does not check Online.
            return (Double)MediaProperty.MediaTime;
            }
         }

      #endregion
      #region MediaFrameRate Property
      private
      double
      MediaFrameRate
         {
         get
            {
            // The offline fallback of 30 keeps the Frame scale formula defined.
            if (MediaProperty == null || !MediaProperty.Online) return 30;

            return (Double)MediaProperty.FrameRate.Rate;
            }	
         }
      #endregion
      #region ScrollbarTimeOffset Property

      private
      double
      ScrollbarTimeOffset
         {
         get
            {
            if (TimeScrollbar == null) return 0.0;

            // Scrollbar pixels converted to seconds after MediaStartTime.
            return TimeScrollbar.Position*PixelToTimeFactor;
            }	
         }

      #endregion
      #region PixelToTimeFactor Property

      /// <summary>
      /// Example: a 100 s duration over a scrollbar End of 1600 gives 0.0625 seconds per pixel.
      /// </summary>
      private
      double
      PixelToTimeFactor
         {
         get
            {
            // Duration in seconds per scrollbar pixel; none while the ruler has no width.
            double end = ScrollbarRangeEnd;
            return end > 0 ? MediaDurationTime / end : 0.0;
            }
         }

      private
      double
      TimeToPixelFactor
         {
         get
            {
            // Inverse of PixelToTimeFactor, used by UpdateScroll to turn a start time back into a
            // scrollbar position.
            return ScrollbarRangeEnd / MediaDurationTime;
            }
         }

      #endregion
      #region ScrollbarRangeEnd Property

      private
      double
      ScrollbarRangeEnd
         {
         get
            {
            // Scrollbar length in pixels. An 800 px ruler at scale 2 gives 1600, and UpdateMetric
            // sets Content to 800, so half the duration is visible at once.
            return TimelineScale * RulerDisplayWidth;
            }
         }

      #endregion
      #region RulerDisplayWidth Property

      private
      int
      RulerDisplayWidth
         {
         get
            {
            // Without a linked control a width of 10 is assumed.
            if (RulerControl == null) 
               return 10;

            return RulerControl.Width;
            }
         }

      #endregion
      #region Vars
      /// <summary>
      /// Re-entrancy counter, incremented inside try/finally by the methods that update the linked
      /// ruler, scrollbar or singleton. Handlers act only when it is zero, so the component's own
      /// writes do not start another round of updates.
      /// </summary>
      private int DisableNotifyCount = 0;
      #endregion

      #region CoreSetMeasure

      private void 
      CoreSetMeasure(TimeMeasureType mode)
         {
         try
            {
            DisableNotifyCount++;
            // mTimelineScale is reset before the singleton is written, because
            // Singleton_PropertyChanged skips its own reset while this method holds the counter.
            if (MediaSingletonComponent.Singleton.TimeMeasure != mode)
               {
               double val = 1.0;
               mTimelineScale = val;
               MediaSingletonComponent.Singleton.TimeMeasure = mode;
               this.UpdateMetric();
               }
            }
          finally { DisableNotifyCount--; }
         }

      #endregion
      #region UpdateTimeLevel()

      private
      void 
      UpdateTimeLevel()
         {
         if(MediaProperty != null) 
            {
            // Every Media* time property reads TimeLevel, so this must run before them whenever
            // the media, range, trimming or slicing changes.
            TimeLevel = this.MediaProperty.Sliced ? this.MediaProperty.ClippedSliceLevel : this.MediaProperty.ClippedStdLevel;
            }
         }

      #endregion
      #region UpdateMetric(updateMode)

      /// <summary>
      /// Holds new TimeLevel(0) until UpdateTimeLevel first runs with a linked property.
      /// </summary>
      MediaPropertyComponent.TimeLevel TimeLevel = new MediaPropertyComponent.TimeLevel(0);

      private
      void 
      UpdateMetric(int updateMode)
         {
         try
            {
            this.DisableNotifyCount++;
            // Read once and given to both rulers.
            double TS = this.TimelineScale;

      
            if (TimeScrollbar != null)
               {
               // End follows the scale while Content stays the ruler width, so End minus Content
               // is the scrollable range in pixels.
               TimeScrollbar.End = (long)ScrollbarRangeEnd;
               TimeScrollbar.Content = RulerDisplayWidth;
               }
            if (Ruler != null)
               Ruler.NoniusScale = TS;
            if (Slave1 != null)
               Slave1.NoniusScale = TS;
               
            // Below 0 skips scrolling, 0 keeps the cursor in view without moving it to the middle,
            // and above 0 centres on the current time.
            if(updateMode >= 0)
               {
               this.UpdateScroll(updateMode > 0);
               }
            }
         finally { DisableNotifyCount--; }
         }
      private void 
      UpdateMetric()
         {
         UpdateMetric(0);
         }
      #endregion
      #region UpdateScroll

      private 
      void
      UpdateScroll(bool center)
         {
         // Without media or a scrollbar there is nothing to position, and the ruler start time is
         // left as it was.
         if (this.mMediaProperty == null || this.TimeScrollbar == null) return;
         try
            {
            this.DisableNotifyCount++;
            bool trimMode = MediaProperty.Trimming;
            double ct = MediaCurrentTime;
            double me = MediaDurationTime; 
            double ms = MediaStartTime;

            // Current window in media seconds: sp is its start, sw its width and se its end. For
            // example, a 100 s duration at scale 2 gives a 50 s window.
            double sp = ms + ScrollbarTimeOffset;
            double sw = me / TimelineScale;
            double se = sp + sw;

            if( me <= 0.0 )
               TimeScrollbar.Position     = 0;
            else
               {
               if(center)
                  {
                  // Puts the current time at the middle of the window: ct 60 with sw 50 gives sp
                  // 35.
                  sp = ct-sw*0.5;

                  }
               else
                  {
                  bool needsUpdating = false;
                  double delta = 0.0;
                  double inOfCurrentSlice = MediaProperty.ClippedInTimeCode.Time;
                  double outOfCurrentSlice= MediaProperty.ClippedOutTimeCode.Time;
                  bool inSlice = ct >= inOfCurrentSlice && ct < outOfCurrentSlice;

                  if(ct <= sp)   // Pre
                     {
                     // The current time is before the window, so it lands a quarter of the way in:
                     // ct 20 with sw 50 gives sp 7.5.
                     delta = ct-sw*0.25-sp;
                     needsUpdating = true;
                     }
                  else if(ct >= se) // Post
                     {
                     // The current time is after the window, so it lands three quarters of the way
                     // in: ct 80 with sw 50 gives sp 42.5 and se 92.5.
                     delta = ct-sw+sw*0.25-sp;
                     needsUpdating = true;
                     }
                  
                  // Move when needed:
                  
                  if(needsUpdating)
                     {
                     // While the left or right mouse button is held, the jump is limited to 10
                     // scrollbar pixels per call in the direction of the move.
                     if(System.Windows.Forms.Control.MouseButtons.HasFlag(MouseButtons.Left) || Control.MouseButtons.HasFlag(MouseButtons.Right))
                        {
                        delta = Math.Sign(delta) * 10 * PixelToTimeFactor;
                        }
                     // Shift the view frame
                     sp+=delta;
                     se+=delta;
                     // Reset so the slice adjustment below starts from zero.
                     delta = 0.0;
                     // Need to check whether the shift has made the in/out left and right outside the displayable range. Shift a second time if so:
                     }

                  // The slice adjustment runs only after a shift, and only when the current time
                  // lies in [in, out).
                  bool deltaExistsAsWell = needsUpdating && inSlice;

                  ///////////
                  // Check whether the in/out parenthesis is still inside the range, since we are _not_ centering the cursor. We wouldnt want for the cursor to appear and disappear from the bar when
                  // moving around, as this makes it harder for the user to estimate the location of the cursor within the "play-ground" of the timeline.
                  if(deltaExistsAsWell)
                     {
                     // Are the in and out within range they both?
                     if(inOfCurrentSlice >= sp && outOfCurrentSlice <= se)
                        {
                        // In this case, the in/out range is centered within the visible range.
                        delta += (inOfCurrentSlice - ((se - sp) - (outOfCurrentSlice - inOfCurrentSlice)) /2.0);
                        // Example: with a window of 0 to 50 and a slice of 10 to 30, 30 s are
                        // spare, so sp becomes 10 − 15 = −5 and the slice sits in the middle of −5
                        // to 45.
                        delta -= sp;
                        
                        }
                     else if(inOfCurrentSlice > sp)
                        {
                        // Only the in point is past the window start, so the window is moved to
                        // start at the in point.
                        delta += inOfCurrentSlice - sp;
                        }
                     else if (outOfCurrentSlice < se)
                        {
                        // Only the out point is before the window end, so the window is moved to
                        // end at the out point.
                        delta += outOfCurrentSlice - se;
                        }
                     sp+=delta;
                     se+=delta;
                     }
                  }


               // The position is clamped to 0 through End − Content, and it is written only when
               // it moves by more than one pixel.
               long po = (long)((sp - ms) * TimeToPixelFactor);
               po = Math.Min(TimeScrollbar.End - TimeScrollbar.Content, po);
               po = Math.Max(0, po);
               if( Math.Abs(TimeScrollbar.Position - po) > 1)
                  {
                  TimeScrollbar.Position  = po;
                  }
               }
            // Called even when Position was not written, so the rulers follow the scrollbar's
            // actual, clamped position.
            this.UpdateDisplayStartTimeFromScrollbar();
            }
         finally { DisableNotifyCount--; }
         }

      #endregion
      #region UpdateDisplayStartTimeFromScrollbar

      private void UpdateDisplayStartTimeFromScrollbar()
         {
         // Reads the scrollbar position back and converts it to seconds.
         double sp = this.MediaStartTime + this.ScrollbarTimeOffset;
         if (Ruler != null)
            Ruler.DisplayStartTime = sp;
         if (Slave1 != null)
            Slave1.DisplayStartTime = sp;
         }
      #endregion
      #region SyncDisplayMetric

      private void SyncDisplayMetric()
         {
         ITimeRulerMetrics Sync = this.SyncDisplayMetricsFrom;
         if (Sync != null)
            {
            // Ruler and Slave1 get the synced ruler's base density; the synced ruler itself is
            // skipped so it is not written from its own value.
            double MDpP = Sync.DisplayPixelPerSecond / Sync.NoniusScale; 
            if (Ruler != null && Ruler != Sync)
               Ruler.DisplayPixelPerSecond = MDpP;
            if (Slave1 != null && Slave1 != Sync)
               Slave1.DisplayPixelPerSecond = MDpP;
            }
         }

      #endregion
      #region PerformDeltaZoom
      /// <summary>
      /// Performs a relative zoom by the specified zoom factor.
      /// </summary>
      /// <param name="zoom">Zoom factor to use.</param>
      private 
      void 
      PerformDeltaZoom(double zoom)
         {
         try
            {
            DisableNotifyCount++;
            // The local shadows the property. The factor multiplies the raw mTimelineScale, so a
            // zoom of 1 re-applies the current scale, and in Auto it also raises the scale to at
            // least 1.
            double TimelineScale = zoom * mTimelineScale;
            if (this.Measure == TimeMeasureType.Auto)
               {
               TimelineScale = Math.Max( 1, TimelineScale );
               }
            this.TimelineScale = TimelineScale;

            if (TimeScrollbar != null)
               {
               TimeScrollbar.End = (long)ScrollbarRangeEnd;
               }
            // UpdateMetric sets End again and recentres on the current time.
            UpdateMetric(1);
            }
         finally { DisableNotifyCount--; }
         }
      #endregion
      #region InternalApplyZoom
      private
      void 
      InternalApplyZoom(double Scale)
         {
         // Outside Auto, a scale below 1 switches to the next higher measure at scale 15, and a
         // scale of 15 or more switches to the next lower one at scale 1. Setting Measure resets
         // the scale through CoreSetMeasure, and the last line then overrides that reset. At Hour
         // a scale below 1 is clamped to 1.
         if (this.Measure != TimeMeasureType.Auto)
            {
            if (Scale < 1)
               {
               if (this.Measure < TimeMeasureType.Hour)
                  {
                  this.Measure = (TimeMeasureType)((int)this.Measure + 1);
                  Scale = 15;
                  }
               }
            else if (Scale >= 15 && this.Measure > TimeMeasureType.Frame)
               {
               this.Measure = (TimeMeasureType)((int)this.Measure - 1);
               Scale = 1;
               }
            }
         this.TimelineScale = Math.Max(1, Scale);
         }
      #endregion
      #region IncZoom

      private
      void
      IncZoom(int dir)
         {
         // Each step is a factor of 1.5: 1 becomes 1.5 and then 2.25 when zooming in, and 1
         // becomes 0.667 when zooming out.
         double Scale = mTimelineScale;
         if (dir > 0)
            Scale *= 3/2.0;
         else if (dir < 0)
            Scale /= 3/2.0;
         this.InternalApplyZoom(Scale);
         UpdateMetric(1);
         }

      #endregion
      #region OnKeyCode
      public
      void
      OnKeyCode(AppKeyCodeEventArgs args)
         {
         if (args.SuperGroup == this.SuperAppKey)
            {
            // Measure keys are tried first; the instance keys are tried only when
            // PerformStaticShortKey did not handle the code.
            if (PerformStaticShortKey(args.Code) || PerformShortKey(args.Code))
               {
               args.Handled = true;
               }
            }
         }

      bool
      PerformShortKey(Keys code)
         {
         bool ret = false;

         switch(code)
            {

            #region Plus -> Zoom In
            case Keys.V:
            case Keys.Oemplus: // '+'
            this.ZoomIn();
            ret = true;
            break;
            #endregion
            #region Minus -> Zoom Out
            case Keys.J:
            case Keys.OemMinus: // '-'
            this.ZoomOut();
            ret = true;
            break;
            #endregion

            #region Left (arrow) -> FrameBackward
            case Keys.Left: // Arrow 
             this.FrameBackward();
             ret = true;
             break;
            #endregion
            #region Right (arrow) -> FrameForward
            case Keys.Right: // Arrow 
             this.FrameForward();
             ret = true;
             break;
            #endregion

            #region Home -> Go to in
            case Keys.Home:
             this.GoToIn();
             ret = true;
             break;
            #endregion
            #region End -> Go to out
            case Keys.End:
             this.GoToOut();
             ret = true;
             break;
            #endregion
            }
         return ret;
         }

      static
      bool
      PerformStaticShortKey(Keys code)
         {
         bool ret = false;

         // Auto here means that no measure key was pressed; the 0 key sets Auto itself in its own
         // case.
         TimeMeasureType TMP = TimeMeasureType.Auto;
         // 0 -> Auto
         // 1 -> Frame
         // 2 -> Second
         // 3 -> Minute
         // 4 -> Hour

         switch(code)
            {

            #region 0 -> Auto
            case Keys.D0:
            // Passes through Second when the measure is already Auto, so the final Auto assignment
            // is a change of value.
            if (MediaSingletonComponent.Singleton.TimeMeasure == TimeMeasureType.Auto)
               {
               MediaSingletonComponent.Singleton.TimeMeasure = TimeMeasureType.Second;
               }
            MediaSingletonComponent.Singleton.TimeMeasure = TimeMeasureType.Auto;
            ret = true;
            break;
            #endregion
            #region 1 -> Frame Mode
            case Keys.D1:
            TMP = TimeMeasureType.Frame;
            ret = true;
            break;
            #endregion
            #region 2 -> Second Mode
            case Keys.D2:
            TMP = TimeMeasureType.Second;
            ret = true;
            break;
            #endregion
            #region 3 -> Minute Mode
            case Keys.D3:
            TMP = TimeMeasureType.Minute;
            ret = true;
            break;
            #endregion
            #region 4 -> Hour Mode
            case Keys.D4:
            TMP = TimeMeasureType.Hour;
            ret = true;
            break;
            #endregion
            }
         if (TMP != TimeMeasureType.Auto)
            {
            // Setting Auto first makes the assignment of TMP a change of value even when TMP is
            // already the current measure.
            MediaSingletonComponent.Singleton.TimeMeasure = TimeMeasureType.Auto;
            MediaSingletonComponent.Singleton.TimeMeasure = TMP;
            }
         return ret;
         }

      public static
      bool
      PerformKeyDown(KeyEventArgs e)
         {
         // Static entry for any KeyDown handler: only keys pressed with Ctrl and not yet handled
         // are checked, and only the measure keys apply because there is no instance.
         if(e.Control && !e.Handled)
            {
            if (PerformStaticShortKey(e.KeyCode))
               {
               e.Handled = true;
               }
            }
         return e.Handled;
         }
      #endregion
      #region Public Service Methode

      #region ResetZoom
      public void ResetZoom()
         {
         // A zoom that is already 1 is not re-applied, so the view is not recentred.
         if (mTimelineScale != 1.0)
            {
            this.TimelineScale = 1.0;
            UpdateMetric(1);
            }
         }
      #endregion
      #region ZoomIn
      public
      void
      ZoomIn()
         {
         IncZoom(1);
         }
      #endregion
      #region ZoomOut
      public
      void
      ZoomOut()
         {
         IncZoom(-1);
         }
      #endregion
      #region FrameForward
      public void FrameForward()
         {
         if(this.MediaProperty != null)
            {
            this.MediaProperty.FrameForward();
            }
         }
      #endregion
      #region FrameBackward
      public void FrameBackward()
         {
         if(this.MediaProperty != null)
            {
            this.MediaProperty.FrameBackward();
            }
         }
      #endregion
      #region GoToIn
      public void GoToIn()
         {
         if(MediaProperty != null)
            {
            this.MediaProperty.GotoIn();
            }
         }
      #endregion
      #region GoToOut
      public void GoToOut()
         {
         if(MediaProperty != null)
            {
            this.MediaProperty.GotoOut();
            }
         }
      #endregion

      #endregion

      #region Overrides

      /// <summary>
      /// Set by MMediaProperty_MediaChanged and cleared by MMediaProperty_MediaRangeChanged after
      /// one re-zoom.
      /// </summary>
      private bool MediaChangedWorkaround = false;

      protected override void Dispose( bool disposing )
         {
         if( disposing )
            {
            // Unhooks from the singleton and all linked objects before the container is disposed.
            PrvDispose();
            }
         if( disposing )
            {
            if (components != null)
               {
               components.Dispose();
               }
            }
         base.Dispose( disposing );
         }

      #endregion

      #region Component Designer generated code
      /// <summary> 
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary> 
      /// Required method for Designer support - do not modify 
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }
      #endregion
   }
}
