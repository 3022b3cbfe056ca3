/*
 * Keeps the current media's stream information, cursor time, cut range and mark range, and
 * publishes their changes as events. A linked MediaServiceComponent and MediaBinComponent feed it:
 * their change and tick events call UpdateProperties, which compares the media's file, video and
 * audio info, or overrides held in NewStatusQuo, with the applied StatusQuo snapshot. It then
 * resets or clamps the cursor, offset and cut points and raises events for what really changed.
 * Cut and mark points live in two TimeLevel values, a standard level and a slice level; Sliced
 * picks the active one, and Trimming picks whether the cut range or the mark range is the edit
 * range. Setters and UpdateProperties share DisableNotifyCount to mute nested events, and display
 * texts are cached per TextID until an update clears them or the idle handler rebuilds the range
 * texts.
 */
using System;
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using System.ComponentModel;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.Service
{
  /// <summary>
  /// As a Component it can sit in a designer container; ISupportInitialize lets the designer
  /// bracket property assignment with BeginInit and EndInit, during which Initialized is false and
  /// UpdateProperties and most change events stay silent.
  /// </summary>
  [ToolboxItem(true)]
  [DefaultEvent("MediaChanged")]
  [DefaultProperty("MediaService")]
  [Description("Media-Properties")]
  public class MediaPropertyComponent
    : Component
    , ISupportInitialize
  {
    /// <summary>
    /// Starts true, so an instance created in code without BeginInit reacts to property changes at
    /// once; BeginInit clears it until EndInit.
    /// </summary>
    bool Initialized                                         = true;
    /// <summary>
    /// DisableNotifyCount is a nesting counter: while above zero, gated setters store values
    /// without raising events and UpdateProperties returns at once. InnerIdelCount guards OnIdel
    /// against nested runs. MediaChanged fires whenever MediaCount has moved away from
    /// LastMediaCount.
    /// </summary>
    int  DisableNotifyCount, InnerIdelCount, MediaCount, LastMediaCount;
    /// <summary>
    /// Set when range, mark, trimming or slice state changes; the next idle pass clears it and
    /// rebuilds the range and offset texts.
    /// </summary>
    bool TextModified;
    
    /// <summary>
    /// Snapshot of the three stream descriptions. StatusQuo holds the values the properties report;
    /// NewStatusQuo holds explicitly set overrides that UpdateProperties prefers over the media's
    /// own info.
    /// </summary>
    struct StatusQuoInfo
    {
      // ====================================================================
      // Init
      // ====================================================================
      public MediaFileInfo  MI { get; set; }
      public VideoStreamInfo VI { get; set; }
      public AudioStreamInfo AI { get; set; }
      
      public StatusQuoInfo(MediaFileInfo mi, VideoStreamInfo vi, AudioStreamInfo ai)
      {
        this.MI = mi;
        this.VI = vi;
        this.AI = ai;
      }
      /// <summary>
      /// True only when all three members match under the types' static Equals.
      /// </summary>
      public bool Equals(StatusQuoInfo v)
      {
        return MediaFileInfo.Equals(this.MI, v.MI)
               && VideoStreamInfo.Equals(this.VI, v.VI)
               && AudioStreamInfo.Equals(this.AI, v.AI);
      }
      /// <summary>
      /// Same comparison against loose values, so callers need not build a StatusQuoInfo first.
      /// </summary>
      public bool Equals(MediaFileInfo mi, VideoStreamInfo vi, AudioStreamInfo ai)
      {
        return MediaFileInfo.Equals(this.MI, mi)
               && VideoStreamInfo.Equals(this.VI, vi)
               && AudioStreamInfo.Equals(this.AI, ai);
      }
    };
    
    /// <summary>
    /// Every stream-dependent property reads StatusQuo; the private setters of MediaFileInf,
    /// VideoStreamInf and AudioStreamInf write NewStatusQuo, which UpdateProperties consults first.
    /// </summary>
    StatusQuoInfo StatusQuo;
    StatusQuoInfo NewStatusQuo;
    /// <summary>
    /// Linked components; their setters move the event subscriptions along with the reference.
    /// </summary>
    MediaServiceComponent mMediaService;
    MediaBinComponent mMediaBin;
    bool mPlaying;
    bool mSliced;
    bool mSliceEnabled;
    
    /// <summary>
    /// Keys of the display-text cache; each text property stores its composed string under one of
    /// these.
    /// </summary>
    enum TextID
    {
      MediaDuration,
      MediaCutRange,
      MediaTimeOffset,

      VideoFormat,
      VideoPixel,
      VideoCodec,
      VideoRate,
      VideoFramePacking,
      VideoCameraType,
      VideoInterpupillaryDistance,
      VideoSVCM,
      VideoFieldOrder,
      VideoColorSpace,
      VideoColorPrimaries,
      VideoTransferCharacteristic,
      VideoColorRange,
      VideoDisplayOrientation,
      AudioFormat,
      AudioCodec,
      AudioSampleRate,
      AudioChannelLayout,
    };
    /// <summary>
    /// Cache of composed texts. MakeText fills it lazily, UpdateProperties clears it whenever
    /// stream info changes, and OnIdel drops only the range and offset entries.
    /// </summary>
    readonly Dictionary<TextID, string> TextDict = new Dictionary<TextID, string>();

    /// <summary>
    /// Composers receive the current stream info and return the text to cache.
    /// </summary>
    delegate string ComposeTextVI(VideoStreamInfo vi);
    delegate string ComposeTextAI(AudioStreamInfo ai);
    delegate string ComposeTextMI(MediaFileInfo mi);

    /// <summary>
    /// The standard level receives the caret clip's ranges and the SetCut and SetMark calls; the
    /// slice level is filled by SetTimeLevel and the slice setters. Both start from the
    /// all-disabled TimeLevel constructor.
    /// </summary>
    TimeLevel mStdLevel   = new TimeLevel(0);
    TimeLevel mSliceLevel = new TimeLevel(0);
    /// <summary>
    /// A disabled offset makes the relative timeline start at zero.
    /// </summary>
    TimeCode mMediaOffsetTimeCode = TimeCode.Disabled;
    TimeCode mMediaTimeCode       = TimeCode.Ntsc2997Frame0;

    /// <summary>
    /// When true, UpdateProperties pulls enabled cut points into the new media's range after a
    /// media change.
    /// </summary>
    [Category("Config"), DefaultValue(true)]
    public bool Config_RespectMediaTimeRange { get; set; } = true;
    
    /// <summary>
    /// When true, setting a cut or mark out at the cursor stores the frame after the cursor instead
    /// of the cursor itself.
    /// </summary>
    [Category("Config"), DefaultValue(true)]
    public bool Config_SnapToFrameRateGrid { get; set; } = true;
    
    /// <summary>
    /// Starts in trimming mode, where the cut range rather than the mark range is the edit range.
    /// </summary>
    bool mTrimming   = true;
    
    // ======================================================================
    // Ctor /  Dtor
    // ======================================================================
    public MediaPropertyComponent()
    {
      // InitializeComponent only creates the components container that Dispose releases.
      InitializeComponent();
    }
    public MediaPropertyComponent(IContainer container)
    {
      // Registering with the container lets it dispose this component together with the others.
      container.Add(this);
      InitializeComponent();
    }

    private void PrvDispose()
    {
      // Unhooks the idle refresh that EndInit subscribed.
      MedullaSingletonComponentClr.Idle -= this.OnIdel;
      
      // The count is never decremented again, so after disposal every gated setter stays silent
      // and UpdateProperties returns at once; the MediaService reset below therefore runs no
      // update.
      DisableNotifyCount++;
      // Playing is not gated, so current PlayingChanged subscribers still hear this before the
      // handler lists are cleared.
      this.Playing = false;
      // Setting the links to null removes this component's handlers from the service and the bin.
      this.MediaService = null;
      this.MediaBin = null;
      // Dropping the handler lists releases the references this component holds to its
      // subscribers.
      this.TextChanged = null;
      this.MediaTimeChanged = null;
      this.OnlineChanged = null;
      this.MediaChanged = null;
      this.MarkRangeChanged = null;
      this.PlayingChanged = null;
      this.MultiSelectedChanged = null;
      this.OffsetTimeCodeChanged = null;
      this.TrimmingChanged = null;
      this.SlicedChanged = null;
      this.SliceLevelChanged = null;
      this.EditTimeRangeChanged = null;
      this.SliceEnabledChanged = null;
    }

    /// <summary>
    /// Public entry to the same teardown Dispose(true) performs, without disposing the container.
    /// </summary>
    public void ObjectDispose()
    {
      PrvDispose();
    }

    /// <summary>
    /// Suspends updates while a designer or caller assigns properties in bulk.
    /// </summary>
    public void BeginInit()
    {
      this.Initialized = false;
    }
    /// <summary>
    /// Re-enables updates. The idle hook that drives TextChanged is attached only here and only at
    /// run time, so an instance that never sees EndInit never raises TextChanged from idle.
    /// </summary>
    public void EndInit()
    {
      this.Initialized = true;
      if(this.DesignMode == false
         && Medulla.IsInDesigner == false)
      {
        MedullaSingletonComponentClr.Idle += this.OnIdel;
      }
    }

    /// <summary>
    /// Raised by OnIdel once modified texts have been dropped from the cache.
    /// </summary>
    [Description("Text-Property changed")]
    public event EventHandler TextChanged;

    [Description("Property 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber' modified")]
    public event EventHandler MediaTimeChanged;

    [Description("Property 'Media' modified or any other media-property was changed.")]
    public event EventHandler OnlineChanged;
    
    /// <summary>
    /// UpdateProperties raises this whenever MediaCount moved since the last raise, which happens
    /// on every applied stream change.
    /// </summary>
    [Description("Property 'MediaDuration', 'MediaTime', 'MediaTimeCode', 'VideoFrameNumber', 'Media', 'FrameRate' modified")]
    public event EventHandler MediaChanged;
    
    /// <summary>
    /// Raised through OnMediaRangeChanged, which also marks the texts modified.
    /// </summary>
    [Description("Property 'MediaCutInTime', 'MediaCutOutTime', 'MediaCutInTimeCode', 'MediaCutOutTimeCode' modified")]
    public event EventHandler MediaRangeChanged;
    
    [Description("Property 'MarkInTime', 'MarkOutTime', 'MarkInTimeCode', 'MarkOutTimeCode' modified")]
    public event EventHandler MarkRangeChanged;
    
    [Description("Property 'Playing' modified")]
    public event EventHandler PlayingChanged;
    
    [Description("Property 'MultiSelected' modified")]
    public event EventHandler MultiSelectedChanged;

    [Description("Property 'OffsetTimeCode' modified")]
    public event EventHandler OffsetTimeCodeChanged;
    
    [Description("Property 'Trimming' modified")]
    public event EventHandler TrimmingChanged;
    
    [Description("Property 'Sliced' modified")]
    public event EventHandler SlicedChanged;
    
    [Description("Property 'SliceLevel' modified")]
    public event EventHandler SliceLevelChanged;
    
    [Description("Property 'EditTimeRange' modified")]
    public event EventHandler EditTimeRangeChanged;
    
    [Description("Property 'SliceEnabled' modified")]
    public event EventHandler SliceEnabledChanged;

    /// <summary>
    /// The On methods raise their event without conditions; gating by Initialized and
    /// DisableNotifyCount happens in the callers.
    /// </summary>
    public void OnTextChanged(EventArgs e)
    {
      this.TextChanged?.Invoke(this, e);
    }
    public void OnPlayingChanged(EventArgs e)
    {
      this.PlayingChanged?.Invoke(this, e);
    }
    /// <summary>
    /// Marks the texts stale before notifying, so the next idle pass rebuilds the range text.
    /// </summary>
    public void OnMediaRangeChanged(EventArgs e)
    {
      TextModified = true;
      this.MediaRangeChanged?.Invoke(this, e);
    }
    public void OnMarkRangeChanged(EventArgs e)
    {
      TextModified = true;
      this.MarkRangeChanged?.Invoke(this, e);
    }
    public void OnMediaChanged(EventArgs e)
    {
      this.MediaChanged?.Invoke(this, e);
    }
    public void OnOnlineChanged(EventArgs e)
    {
      this.OnlineChanged?.Invoke(this, e);
    }
    public void OnMediaTimeChanged(EventArgs e)
    {
      this.MediaTimeChanged?.Invoke(this, e);
    }
    public void OnMultiSelectedChanged(EventArgs e)
    {
      this.MultiSelectedChanged?.Invoke(this, e);
    }
	
    public void OnOffsetTimeCodeChanged(EventArgs e)
    {
      this.OffsetTimeCodeChanged?.Invoke(this, e);
    }
    public void OnTrimmingChanged(EventArgs e)
    {
      this.TrimmingChanged?.Invoke(this, e);
    }
    public void OnSlicedChanged(EventArgs e)
    {
      this.SlicedChanged?.Invoke(this, e);
    }
    public void OnSliceLevelChanged(EventArgs e)
    {
      this.SliceLevelChanged?.Invoke(this, e);
    }
    public void OnEditTimeRangeChanged(EventArgs e)
    {
      this.EditTimeRangeChanged?.Invoke(this, e);
    }
    public void OnSliceEnabledChanged(EventArgs e)
    {
      this.SliceEnabledChanged?.Invoke(this, e);
    }
        
    // ======================================================================
    // MediaService
    // ======================================================================
    [Category("Linking")]
    public MediaServiceComponent MediaService
    {
      get
      {
        return this.mMediaService;
      }
      set
      {
        // Assigning the service already linked does nothing, so handlers are never attached twice.
        if(this.mMediaService != value)
        {
          // Captured before the swap so that unlinking a service that had media still triggers an
          // update that clears the state.
          ISuperMedia oldMedia = this.mMediaService?.Media;
          if(this.mMediaService != null) {
            this.mMediaService.MediaChanged -= this.MMediaService_MediaChanged;
            this.mMediaService.PropertyTick -= this.MMediaService_PropertyTick;
          }
          this.mMediaService = value;
          if(this.mMediaService != null) {
            this.mMediaService.MediaChanged += this.MMediaService_MediaChanged;
            this.mMediaService.PropertyTick += this.MMediaService_PropertyTick;
          }
          
		  // During designer initialization only the subscriptions change; the update waits for a
		  // later tick or media change.
		  if(Initialized)
		  {
            // Skips the update when neither the old nor the new service has media. The MediaCount
            // bump persists even when UpdateProperties finds nothing to apply and returns early.
            if(mMediaService != null && mMediaService.Media != null
               || oldMedia != null)
            {
              this.MediaCount++;
              UpdateProperties(true);
            }
          }
        }
      }
    }
    
    // ----------------------------------------------------------------------
    private void MMediaService_PropertyTick(object sender, EventArgs e)
    {
      // Periodic ticks run the plain update, which acts only when stream info has changed.
      if(Initialized)
      {
        UpdateProperties();
      }
    }
    private void MMediaService_MediaChanged(object sender, EventArgs e)
    {
      // A new media goes through the afterNewMedia path, which re-validates cut points and the
      // cursor against the new duration.
      if(Initialized)
      {
        this.MediaCount++;
        UpdateProperties(true);
      }
    }

    // ======================================================================
    // MediaBinComponent
    // ======================================================================
    [Category("Linking")]
    [DefaultValue(typeof(MediaBinComponent), "null")]
    public MediaBinComponent MediaBin
    {
      get
      {
        return this.mMediaBin;
      }
      set
      {
        if(this.mMediaBin != value
           && this.mMediaBin != value)
        {
          // Handlers move from the old bin to the new one; assigning null just unhooks them.
          if(this.mMediaBin != null)
          {
            this.mMediaBin.SelectedClipsChanged -= this.MMediaBin_SelectedClipsChanged;
            this.mMediaBin.ClipPropertyChanged  -= this.MMediaBin_ClipPropertyChanged;
          }
          
          this.mMediaBin = value;
          
          if(this.mMediaBin != null)
          {
            this.mMediaBin.SelectedClipsChanged += this.MMediaBin_SelectedClipsChanged;
            this.mMediaBin.ClipPropertyChanged  += this.MMediaBin_ClipPropertyChanged;
          }
        }
      }
    }
    
    // ----------------------------------------------------------------------
    private void MMediaBin_ClipPropertyChanged(object sender, MediaClipEventArgs e)
    {
      // Offset and media changes re-run the stream comparison; range changes of the caret clip are
      // copied into the standard level.
      if(Initialized)
      {
        if(e.PropertyName == MediaBinComponent.ClipProperty_OffsetTimeCode
            || e.PropertyName == MediaBinComponent.ClipProperty_MediaOrStream)
        {
          UpdateProperties();
        }
        else if(e.PropertyName == MediaBinComponent.ClipProperty_TimeRange)
        {
          // Only the caret clip's range is mirrored, and not while notifications are suppressed.
          if(this.DisableNotifyCount == 0
             && this.MediaBin != null
             && object.ReferenceEquals(this.MediaBin.CaretClip, e.Clip))
          {
            // trim is false, so the clip's values are taken as they are rather than clamped into
            // the media range.
            SetCutInOut(e.Clip.CutInTimeCode, e.Clip.CutOutTimeCode, false);
          }
        }
        else if(e.PropertyName == MediaBinComponent.ClipProperty_MarkRange)
        {
          if(this.DisableNotifyCount == 0
             && this.MediaBin != null
             && object.ReferenceEquals(this.MediaBin.CaretClip, e.Clip))
          {
            SetMarkInOut(e.Clip.MarkInTimeCode, e.Clip.MarkOutTimeCode, false);
          }
        }
      }
    }
    
    // ----------------------------------------------------------------------
    private void MMediaBin_SelectedClipsChanged(object sender, EventArgs e)
    {
      // Selection changes are handled by the plain update.
      if(Initialized)
      {
        UpdateProperties();
      }
    }

    // ======================================================================
    // Media Offset-Timecode
    // ======================================================================
    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaOffsetTimeCode
    {
      get
      {
        return this.mMediaOffsetTimeCode;
      }
      set
      {
        // ValueEquals decides equality, so assigning an equal timecode raises nothing.
        if(TimeCode.ValueEquals(this.mMediaOffsetTimeCode, value) == false)
        {
          this.mMediaOffsetTimeCode = value;
          if(Initialized && this.DisableNotifyCount == 0)
          {
            OnOffsetTimeCodeChanged(EventArgs.Empty);
          }
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaStartTimeCode
    {
      get
      {
        // Converts the clip offset into the media's frame timebase, rounding to the nearest frame;
        // with no offset the relative timeline starts at zero. Every Relative property adds this
        // start to an internal time.
        Rational frameRate = this.FrameDuration;
        if(TimeCode.IsDisabledOrInvalid(this.mMediaOffsetTimeCode))
        {
          return TimeCode.From(0, frameRate);
        }
        return TimeCode.ChangeTimebase(this.mMediaOffsetTimeCode, frameRate, TimeCode.TimeCodeRound.NEAREST);
      }
    }
    
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaLastTimeCode
    {
      get
      {
        // One frame step before the relative end, with no clamp at zero unlike MediaLastTimeCode.
        TimeCode last = this.RelativeMediaEndTimeCode;
        last.Value -= last.Step;
        
        return last;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaEndTimeCode
    {
      get
      {
        // End is start plus duration, so it is exclusive: the last frame sits one step earlier.
        return this.RelativeMediaStartTimeCode + this.MediaDurationTimeCode;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaCutInTimeCode
    {
      get
      {
        // An unset cut in falls back to the relative start; a set one is shifted by the start.
        TimeCode cut = this.Base_CutInTimeCode;
        if(TimeCode.IsDisabledOrInvalid(cut))
        {
          return this.RelativeMediaStartTimeCode;
        }
        return this.RelativeMediaStartTimeCode + cut;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaCutOutTimeCode
    {
      get
      {
        // An unset cut out falls back to the relative end.
        TimeCode cut = this.Base_CutOutTimeCode;
        if(TimeCode.IsDisabledOrInvalid(cut))
        {
          return this.RelativeMediaEndTimeCode;
        }
        return this.RelativeMediaStartTimeCode + cut;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMarkInTimeCode
    {
      get
      {
        TimeCode mark = this.Base_MarkInTimeCode;
        if(TimeCode.IsDisabledOrInvalid(mark))
        {
          return this.RelativeMediaStartTimeCode;
        }
        return this.RelativeMediaStartTimeCode + mark;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMarkOutTimeCode
    {
      get
      {
        TimeCode mark = this.Base_MarkOutTimeCode;
        if(TimeCode.IsDisabledOrInvalid(mark))
        {
          return this.RelativeMediaEndTimeCode;
        }
        return this.RelativeMediaStartTimeCode + mark;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaTimeCode
    {
      get
      {
        // A disabled cursor maps to the relative start.
        TimeCode media = this.MediaTimeCode;
        if(TimeCode.IsDisabledOrInvalid(media))
        {
          return this.RelativeMediaStartTimeCode;
        }
        return this.RelativeMediaStartTimeCode + media;
      }
      set
      {
        // Disabled input is ignored; otherwise the relative start is subtracted to get back an
        // internal media time. Example: a relative start of one hour and a value of one hour plus
        // ten frames store ten frames.
        if(TimeCode.IsDisabledOrInvalid(value) == false)
        {
          TimeCode media = value - this.RelativeMediaStartTimeCode;
          this.MediaTimeCode = media;
        }
      }
    }
    
    // ======================================================================
    // Media Start-/End-Timecode
    // ======================================================================

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaCutInTimeCodeAtFrame
    {
      get
      {
        // Floors the relative cut in onto the frame grid, then removes any remainder of Value
        // modulo Step. Example: Value 1003 with Step 1001 leaves remainder 2, so Value becomes
        // 1001.
        TimeCode tc = TimeCode.FromRoundFloor(this.RelativeMediaCutInTimeCode, this.FrameDuration);
        long adj = tc.Value % tc.Step;
        tc.Value -= Math.Abs(adj);

        return tc;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeMediaCutOutTimeCodeAtFrame
    {
      get
      {
        // Same flooring for the cut out; the SMPTE cut-out text then takes one frame before this.
        TimeCode tc = TimeCode.FromRoundFloor(this.RelativeMediaCutOutTimeCode, this.FrameDuration);
        long adj = tc.Value % tc.Step;
        tc.Value -= Math.Abs(adj);

        return tc;
      }
    }

    // ======================================================================
    // clipped cut-in-out
    // ======================================================================
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeClippedInTimeCode
    {
      get
      {
        // Clipped in point shifted into the relative timeline.
        return this.RelativeMediaStartTimeCode + this.ClippedInTimeCode;
      }
    }


    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode RelativeClippedOutTimeCode
    {
      get
      {
        return this.RelativeMediaStartTimeCode + this.ClippedOutTimeCode;
      }
    }

    // ======================================================================
    // MediaTimeRange, start,end
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaStartTimeCode
    {
      get
      {
        // Internal media time starts at zero in the frame-duration timebase.
        return TimeCode.From(0, this.FrameDuration);
      }
    }
    
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaLastTimeCode
    {
      get
      {
        // One step before the exclusive end, kept at zero or above so empty media gives zero
        // instead of a negative value. Example: end Value 3003 with Step 1001 gives 2002; end 0
        // gives 0.
        TimeCode last = this.MediaEndTimeCode;
        last.Value = Math.Max(0, last.Value - last.Step);
        
        return last;
      }
    }

    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaEndTimeCode
    {
      get
      {
        // The internal end equals the duration because the start is zero.
        return this.MediaDurationTimeCode;
      }
    }

    // ======================================================================
    // MediaTime, FrameNumber
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MediaTime
    {
      get
      {
        return this.MediaTimeCode.Time;
      }
      set
      {
        // The seconds value is snapped to the frame timebase, and the MediaTimeCode setter rounds
        // it to the frame rate again.
        if(this.MediaTimeCode.Time != value)
        {
          this.MediaTimeCode = TimeCode.FromRoundSeconds(value, this.FrameDuration);
        }
      }
    }

    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaTimeCode
    {
      get
      {
        return this.mMediaTimeCode;
      }
      set
      {
        // Goes through SetMediaTimeCode with rounding and the change event on.
        this.SetMediaTimeCode(value);
      }
    }
    
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public long VideoFrameNumber
    {
      get
      {
        return this.MediaTimeCode.FrameNumber;
      }
      set
      {
        // Builds a timecode whose Value is the frame number times the frame rate denominator, in
        // the frame-duration timebase.
        this.MediaTimeCode = TimeCode.From(value * this.FrameRate.Den, this.FrameDuration);
      }
    }

    // ======================================================================
    // MediaCutInTime, MediaCutInTimeCode
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MediaCutInTime
    {
      get
      {
        // An unset cut in reports the media start time.
        if(this.Base_CutInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode.Time;
        }
        return this.MediaCutInTimeCode.Time;
      }
      set
      {
        if(this.MediaCutInTimeCode.Time != value)
        {
          // double.MinValue is the sentinel that clears the cut in instead of setting a time.
          if(value == double.MinValue)
          {
            this.MediaCutInTimeCode = TimeCode.Disabled;
          }
          else
          {
            this.MediaCutInTimeCode = TimeCode.FromRoundSeconds(value, this.FrameDuration);
          }
        }
      }
	}

    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutInTimeCode
    {
      get
      {
        // The getter substitutes the media start when the point is unset, but the setter compares
        // against the raw stored value, so assigning Disabled to an unset point does nothing.
        if(this.Base_CutInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode;
        }
        return this.Base_CutInTimeCode;
      }
      set
      {
        if(TimeCode.ValueEquals(this.Base_CutInTimeCode, value) == false)
        {
          // Stored through Base_CutInTimeCode, which writes into whichever level is active.
          this.Base_CutInTimeCode = value;
          if(Initialized && this.DisableNotifyCount == 0)
          {
            OnMediaRangeChanged(EventArgs.Empty);
            OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }
    [DefaultValue(false)]
    public bool MediaCutInEnabled
    {
      get
      {
        // Enabled means the active level holds a cut in that is not Disabled.
        return this.Base_CutInTimeCode != TimeCode.Disabled;
      }
      set
      {
        if(this.MediaCutInEnabled != value)
        {
          if(value)
          {
            // Enabling places the cut in at the media start; disabling stores Disabled.
            this.MediaCutInTimeCode = this.MediaStartTimeCode;
          }
          else
          {
            this.MediaCutInTimeCode = TimeCode.Disabled;
          }
        }
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutInTimeCodeAtRate
		{
			get
			{
        // Unset falls back to the start; a set value is floored onto the frame grid so an in point
        // never moves past the frame it lies in.
        if(this.Base_CutInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode;
        }
        return TimeCode.FromRoundFloor(this.Base_CutInTimeCode, this.FrameDuration);
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutInTimeCodeAtFrame
		{
			get
			{
        // Removes any remainder left after the floor. Example: Value 2005 with Step 1001 gives
        // remainder 3 and Value 2002.
        TimeCode tc = this.MediaCutInTimeCodeAtRate;
        long adj = tc.Value % tc.Step;
        tc.Value -= Math.Abs(adj);

        return tc;
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteCutInTimeCodeText
    {
      get
      {
        // SMPTE text of the frame-aligned relative cut in, in the application-wide timecode
        // format.
        return MedullaMedia.SmpteTimeCodeTextFrom(this.RelativeMediaCutInTimeCodeAtFrame, this.TimeCodeFormat);
      }
    }

    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public long MediaCutInVideoFrameNumber
    {
      get
      {
        Rational frameRate = this.FrameDuration;
        // Without a positive frame duration there is no frame grid, so the frame number is
        // reported as zero.
        if(frameRate.Num <= 0 || frameRate.Den <= 0)
        {
          return 0;
        }
        // In points round down to their frame.
        TimeCode aiTC = TimeCode.ChangeTimebase(this.MediaCutInTimeCode, frameRate, TimeCode.TimeCodeRound.FLOOR);
        return aiTC.FrameNumber;
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteRelativeClippedInTimeCodeText
    {
      get
      {
        // Start of the edit range shifted by the clip offset, formatted as SMPTE.
        TimeBounds tb = this.RelativeTimeBounds(this.EditTimeRange);
        return MedullaMedia.SmpteTimeCodeTextFrom(tb.Start, this.TimeCodeFormat);
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteRelativeClippedOutTimeCodeText
    {
      get
      {
        TimeBounds tb = this.RelativeTimeBounds(this.EditTimeRange);
        // The end is exclusive, so the frame before it is shown as the last frame.
        return MedullaMedia.SmpteTimeCodeTextFrom(this.PredTimeCode(tb.End), this.TimeCodeFormat);
      }
    }
	
    // ======================================================================
    // MediaCutOutTime, MediaCutOutTimeCode
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MediaCutOutTime
    {
      get
      {
        // An unset cut out reports the media end time.
        if(this.MediaCutOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode.Time;
        }
        return this.MediaCutOutTimeCode.Time;
      }
      set
      {
        if(this.MediaCutOutTimeCode.Time != value)
        {
          // Same sentinel handling as MediaCutInTime.
          if(value == double.MinValue)
          {
            this.MediaCutOutTimeCode = TimeCode.Disabled;
          }
          else
          {
            this.MediaCutOutTimeCode = TimeCode.FromRoundSeconds(value, this.FrameDuration);
          }
        }
      }
	}
    
    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutOutTimeCode
    {
      get
      {
        // An unset cut out reports the media end, so callers always get a usable exclusive end.
        if(this.Base_CutOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode;
        }
        return this.Base_CutOutTimeCode;
      }
      set
      {
        if(TimeCode.ValueEquals(this.Base_CutOutTimeCode, value) == false)
        {
          this.Base_CutOutTimeCode = value;
          if(Initialized && this.DisableNotifyCount == 0)
          {
            OnMediaRangeChanged(EventArgs.Empty);
            OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [DefaultValue(false)]
    public bool MediaCutOutEnabled
    {
      get
      {
        return this.Base_CutOutTimeCode != TimeCode.Disabled;
      }
      set
      {
        if(this.MediaCutOutEnabled != value)
        {
          if(value)
          {
            // Enabling places the cut out at the media end.
            this.MediaCutOutTimeCode = this.MediaEndTimeCode;
          }
          else
          {
            this.MediaCutOutTimeCode = TimeCode.Disabled;
          }
        }
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutOutTimeCodeAtRate
		{
			get
			{
        // A set cut out is rounded up onto the frame grid, so a partial frame stays inside the
        // range.
        if(this.Base_CutOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode;
        }
        return TimeCode.FromRoundCeil(this.Base_CutOutTimeCode, this.FrameDuration);
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaCutOutTimeCodeAtFrame
		{
			get
			{
        // Rounds any remainder up to the next whole step. Example: Value 1003 with Step 1001 gives
        // remainder 2, so 999 is added and Value becomes 2002; an exact multiple is left alone.
        TimeCode tc = this.MediaCutOutTimeCodeAtRate;
        long adj = tc.Value % tc.Step;
        if(adj != 0)
        {
          tc.Value += (tc.Step - Math.Abs(adj));
        }
        return tc;
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteCutOutTimeCodeText
    {
      get
      {
        // One frame before the exclusive relative cut out, so the text names the last included
        // frame.
        return MedullaMedia.SmpteTimeCodeTextFrom(this.PredTimeCode(this.RelativeMediaCutOutTimeCodeAtFrame), this.TimeCodeFormat);
      }
    }

    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public long MediaCutOutVideoFrameNumber
    {
      get
      {
        Rational frameRate = this.FrameDuration;
        if(frameRate.Num <= 0 || frameRate.Den <= 0)
        {
          return 0;
        }
        // Out points round up to their frame.
        TimeCode aiTC = TimeCode.ChangeTimebase(this.MediaCutOutTimeCode, frameRate, TimeCode.TimeCodeRound.CEIL);
        return aiTC.FrameNumber;
      }
    }

    // ======================================================================
    // MarkInTime
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MarkInTime
    {
      get
      {
        // An unset mark in reports the media start time.
        if(this.Base_MarkInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode.Time;
        }
          return this.MarkInTimeCode.Time;
      }
      set
      {
        if(this.MarkInTimeCode.Time != value)
        {
          if(value == double.MinValue)
          {
            this.MarkInTimeCode = TimeCode.Disabled;
          }
          else
          {
            this.MarkInTimeCode = TimeCode.FromRoundSeconds(value, this.FrameDuration);
          }
        }
      }
	}
    
    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkInTimeCode
    {
      get
      {
        // Same fallback-to-start rule as the cut in, applied to the mark in.
        if(this.Base_MarkInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode;
        }
        return this.Base_MarkInTimeCode;
      }
      set
      {
        // Mark changes raise MarkRangeChanged rather than MediaRangeChanged.
        if(TimeCode.ValueEquals(this.Base_MarkInTimeCode, value) == false)
        {
          this.Base_MarkInTimeCode = value;
          if(Initialized && this.DisableNotifyCount == 0)
          {
            OnMarkRangeChanged(EventArgs.Empty);
            OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkInTimeCodeAtRate
		{
			get
			{
        // Floored onto the frame grid like the cut in.
        if(this.Base_MarkInTimeCode == TimeCode.Disabled)
        {
          return this.MediaStartTimeCode;
        }
        return TimeCode.FromRoundFloor(this.Base_MarkInTimeCode, this.FrameDuration);
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkInTimeCodeAtFrame
		{
			get
			{
        TimeCode tc = this.MarkInTimeCodeAtRate;
        long adj = tc.Value % tc.Step;
        tc.Value -= Math.Abs(adj);

        return tc;
			}
		}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteMarkInTimeCodeText
    {
      get
      {
        // Unlike the cut-in text, this one is not shifted by the clip offset.
        return MedullaMedia.SmpteTimeCodeTextFrom(this.MarkInTimeCodeAtFrame, this.TimeCodeFormat);
      }
    }

    // ======================================================================
    // MarkOutTime,MarkOutTimeCode
    // ======================================================================
    [Category("Media")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MarkOutTime
    {
      get
      {
        if(this.MarkOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode.Time;
        }
        return this.MarkOutTimeCode.Time;
      }
      set
      {
        if(this.MarkOutTimeCode.Time != value)
        {
          if(value == double.MinValue)
          {
            this.MarkOutTimeCode = TimeCode.Disabled;
          }
          else
          {
            this.MarkOutTimeCode = TimeCode.FromRoundSeconds(value, this.FrameDuration);
          }
        }
      }
	}
    
    [Category("Media")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkOutTimeCode
    {
      get
      {
        // An unset mark out falls back to the media end.
        if(this.Base_MarkOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode;
        }
        return this.Base_MarkOutTimeCode;
      }
      set
      {
        if(TimeCode.ValueEquals(this.Base_MarkOutTimeCode, value) == false)
        {
          this.Base_MarkOutTimeCode = value;
          if(Initialized && this.DisableNotifyCount == 0)
          {
            OnMarkRangeChanged(EventArgs.Empty);
            OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkOutTimeCodeAtRate
		{
			get
			{
        if(this.Base_MarkOutTimeCode == TimeCode.Disabled)
        {
          return this.MediaEndTimeCode;
        }
        // Rounded up onto the frame grid like the cut out.
        return TimeCode.FromRoundCeil(this.Base_MarkOutTimeCode, this.FrameDuration);
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MarkOutTimeCodeAtFrame
		{
			get
			{
        // Same round-up as MediaCutOutTimeCodeAtFrame.
        TimeCode tc = this.MarkOutTimeCodeAtRate;
        long adj = tc.Value % tc.Step;
        if(adj != 0)
        {
          tc.Value += (tc.Step - Math.Abs(adj));
        }

        return tc;
			}
		}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SmpteMarkOutTimeCodeText
    {
      get
      {
        // Shows the frame-aligned mark out itself, not the frame before it, and without the clip
        // offset.
        return MedullaMedia.SmpteTimeCodeTextFrom(this.MarkOutTimeCodeAtFrame, this.TimeCodeFormat);
      }
    }
    // ======================================================================
    // ClippedInTimeCode, ClippedOutTimeCode, ClippedOutLastTimeCode
    // ======================================================================
    public TimeCode ClippedInTimeCode
    {
      get
      {
        // In trimming mode the cut in alone bounds the range; otherwise the later of cut in and
        // mark in wins. Example: cut in at frame 10 and mark in at frame 25 give 25 when not
        // trimming.
        TimeCode tInCut = this.MediaCutInTimeCode;
        if(this.Trimming == false)
        {
          TimeCode mstart = this.MarkInTimeCode;
          if(mstart > tInCut)
          {
            tInCut = mstart;
          }
        }
        return tInCut;
      }
    }
    public TimeCode ClippedOutTimeCode
    {
      get
      {
        // Mirror of ClippedInTimeCode: outside trimming the earlier of cut out and mark out wins.
        TimeCode tOutCut = this.MediaCutOutTimeCode;
        if(this.Trimming == false)
        {
          TimeCode mend   = this.MarkOutTimeCode;
          if(mend < tOutCut)
          {
            tOutCut = mend;
          }
        }
        return tOutCut;
      }
    }

    public TimeCode ClippedOutLastTimeCode
    {
      get
      {
        // Floors the clipped out onto the frame grid and steps back one frame to get the last
        // included frame; a disabled or invalid value passes through unchanged.
        TimeCode last = this.ClippedOutTimeCode;
        if(TimeCode.IsDisabledOrInvalid(last) == false)
        {
          last = TimeCode.FromRoundFloor(last, this.FrameDuration);
          last.Value -= last.Step;
        }
        return last;
      }
    }

    // ======================================================================
    // CutInOutDuration
    // ======================================================================
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MediaCutInOutDuration
    {
      get
      {
        // Seconds between cut in and cut out, with unset points replaced by media start and end.
        return this.MediaCutOutTime - this.MediaCutInTime;
      }
    }

    // ======================================================================
    // ClippedInOut
    // ======================================================================
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MarkInOutDuration
    {
      get
      {
        // Seconds between mark in and mark out.
        return this.MarkOutTime - this.MarkInTime;
      }
    }
    
    [Browsable(false)]
    public IMediaClipCollection SelectedClips
    {
      get
      {
        // Null when no bin is linked.
        return this.MediaBin?.SelectedClips;
      }
    }
    [Browsable(false)]
    public MediaClip CaretClip
    {
      get
      {
        return this.MediaBin?.CaretClip;
      }
    }

    // ======================================================================
    // Media
    // ======================================================================
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ISuperMedia Media
    {
      get
      {
        // Null without a service or when the service has no media; Online mirrors this after each
        // applied update.
        return this.MediaService?.Media;
      }
    }

    // ======================================================================
    // MediaFileInfo
    // ======================================================================
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public MediaFileInfo MediaFileInf
    {
      get
      {
        // Reads the applied snapshot; the private setter writes only the override in NewStatusQuo,
        // which takes effect at the next UpdateProperties.
        return this.StatusQuo.MI;
      }
      private set
      {
        this.NewStatusQuo.MI = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeBounds EditTimeRange
		{
			get
			{
				// Uses the normalized level so unset points are filled in: trimming picks the cut
				// range, otherwise the mark range.
				TimeLevel tLevel = this.ClippedLevel;
				return this.Trimming ? tLevel.CutRange : tLevel.MarkRange;
			}
		}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public double MediaDuration
    {
      get
      {
        return this.MediaDurationTimeCode.Time;
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeCode MediaDurationTimeCode
		{
			get
			{
        // Without video info the duration defaults to a fixed zero timecode.
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.Duration;
        }
        return TimeCode.Ntsc2997Frame0;
			}
		}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VideoStreamInfo VideoStreamInf
    {
      get
      {
        return this.StatusQuo.VI;
      }
      private set
      {
        this.NewStatusQuo.VI = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public FrameRate FrameRate
    {
      get
      {
        // Without video info a fixed default rate keeps all frame arithmetic working.
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.FrameRate;
        }
        return MedullaClr.MediaClr.FrameRate.RateNtsc2997;
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Rational FrameDuration
    {
      get
      {
        // Most rounding in this component uses this frame duration as the timebase.
        return this.FrameRate.FrameDuration;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Guid VidCameraType
    {
      get
      {
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.CameraType;
        }
        return Guid.Empty;
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public Guid VidFramePacking
    {
      get
      {
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.FramePacking;
        }
        return Guid.Empty;
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public float InterpupillaryDistance
    {
      get
      {
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.IPD;
        }
        return 0.07f;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public SphericalVideoCaptureMetric SVCM
    {
      get
      {
        if(this.StatusQuo.VI != null)
        {
          return this.StatusQuo.VI.SVCM;
        }
        return SphericalVideoCaptureMetric.Default;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool S3D
    {
      get
      {
        // Stereo 3D means side-by-side or top-bottom frame packing.
        return VidFramePacking == MediaParam.FramePacking_S3D_SideBySide
                || VidFramePacking == MediaParam.FramePacking_S3D_TopBottom;
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool SphericalVideo
    {
      get
      {
        return this.VidCameraType == MediaParam.CameraType_Spherical;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public AudioStreamInfo AudioStreamInf
    {
      get
      {
        return this.StatusQuo.AI;
      }
      private set
      {
        this.NewStatusQuo.AI = value;
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel StdLevel
    {
      get
      {
        return this.mStdLevel;
      }
      set
      {
        // The flags are computed before storing so the right events can be chosen afterwards; a
        // change only in the media start or end fields raises just EditTimeRangeChanged.
        if(this.mStdLevel != value)
        {
          bool changedCut = this.mStdLevel.CutInTimeCode != value.CutInTimeCode
                             || this.mStdLevel.CutOutTimeCode != value.CutOutTimeCode;
          bool changedMark = this.mStdLevel.MarkInTimeCode != value.MarkInTimeCode
                             || this.mStdLevel.MarkOutTimeCode != value.MarkOutTimeCode;

          this.mStdLevel = value;
          if(this.Initialized && this.DisableNotifyCount == 0)
          {
            if(changedCut)
            {
              OnMediaRangeChanged(EventArgs.Empty);
            }
            if(changedMark)
            {
              OnMarkRangeChanged(EventArgs.Empty);
            }
            OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel SliceLevel
    {
      get
      {
        return this.mSliceLevel;
      }
      set
      {
        // SliceLevelChanged fires whenever events are not muted; the range events fire only while
        // Sliced, because only then is the slice level the active one.
        if(this.mSliceLevel != value)
        {
          bool oldCut  = this.mSliceLevel.CutInTimeCode  != value.CutInTimeCode
                          || this.mSliceLevel.CutOutTimeCode != value.CutOutTimeCode;
        
          bool oldMark = this.mSliceLevel.MarkInTimeCode  != value.MarkInTimeCode
                          || this.mSliceLevel.MarkOutTimeCode != value.MarkOutTimeCode;
      
          this.mSliceLevel = value;
          if(this.Initialized && this.DisableNotifyCount == 0)
          {
            OnSliceLevelChanged(EventArgs.Empty);

            if(this.Sliced)
            {
              if(oldCut)
              {
                OnMediaRangeChanged(EventArgs.Empty);
              }
              if(oldMark)
              {
                OnMarkRangeChanged(EventArgs.Empty);
              }
              OnEditTimeRangeChanged(EventArgs.Empty);
            }
          }
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel ClippedSliceLevel
		{
			get
			{
        // Mode 1 confines the slice level inside the standard level's cut points.
        return this.ClipTimeLevel(this.SliceLevel, 1);
			}
		}
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel ClippedStdLevel
		{
			get
			{
        // Mode 0 bounds the standard level by the media itself.
        return this.ClipTimeLevel(this.StdLevel, 0);
			}
		}

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel ClippedLevel
    {
      get
      {
        // The normalized form of whichever level is active; assigning it stores the normalized
        // values back into that level.
        if(this.Sliced == false)
        {
          return this.ClippedStdLevel;
        }
        return this.ClippedSliceLevel;
      }
      set
      {
        if(this.Sliced)
        {
          this.SliceLevel = value;
        }
        else
        {
          this.StdLevel = value;
        }
      }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TimeLevel Level
    {
      get
      {
        // Raw active level: the slice level while Sliced, else the standard level. The Base_
        // accessors read and write through here.
        if(this.Sliced == false)
        {
          return this.StdLevel;
        }
        return this.SliceLevel;
      }
      set
      {
        if(this.Sliced)
        {
          this.SliceLevel = value;
        }
        else
        {
          this.StdLevel = value;
        }
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Online
    {
      // Set by UpdateProperties and SetVideoStreamInfo.
      get;
      private set;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool MultiSelected
    {
      // True only while the bin allows multi-select and more than one clip is selected.
      get;
      private set;
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Playing
    {
      get
      {
        return this.mPlaying;
      }
      set
      {
        // No Initialized or DisableNotifyCount gate here, so every change raises PlayingChanged.
        if(this.mPlaying != value)
        {
          this.mPlaying = value;
          OnPlayingChanged(EventArgs.Empty);
        }
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Trimming
    {
      get
      {
        return this.mTrimming;
      }
      set
      {
        // Switches the edit range between cut and mark range; events are gated only by
        // Initialized, not by DisableNotifyCount.
        if(this.mTrimming != value)
        {
          this.mTrimming = value;
          this.TextModified = true;
          if(Initialized)
          {
            this.OnTrimmingChanged(EventArgs.Empty);
            this.OnEditTimeRangeChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool Sliced
    {
      get
      {
        return this.mSliced;
      }
      set
      {
        if(this.mSliced != value)
        {
          // Turning slicing on needs SliceEnabled; turning it off is always accepted.
          if(this.SliceEnabled || value == false)
          {
            this.mSliced = value;
            this.TextModified = true;
            if(Initialized && this.DisableNotifyCount == 0)
            {
              OnSlicedChanged(EventArgs.Empty);
              OnEditTimeRangeChanged(EventArgs.Empty);
            }
          }
        }
      }
    }

    [Category("Media")]
    [DefaultValue(false)]
    [Description("Festlegen, ob TimeSlice-Objekt unterstützt werden")]
    public bool SliceEnabled
    {
      get
      {
        return this.mSliceEnabled;
      }
      set
      {
        if(this.mSliceEnabled != value)
        {
          this.mSliceEnabled = value;
          // No event while a designer edits the property.
          if(Initialized && this.DesignMode == false)
          {
            OnSliceEnabledChanged(EventArgs.Empty);
          }
        }
      }
    }
    // ======================================================================
    // MediaDurationText
    // ======================================================================
    [Browsable(false)]
    public string MediaDurationText
    {
      get
      {
        // Duration text; empty until video info is present.
        return this.MakeText(
          TextID.MediaDuration
          , delegate(VideoStreamInfo vi)
            {
              return MediaPropertyComponent.TimeText(vi.Duration.Time);
            }
          );
      }
    }
    
    // ======================================================================
    // MediaTimeOffset
    // ======================================================================
    [Browsable(false)]
    public string TimeOffsetText
    {
      get
      {
        // Composed through the video overload, so it is empty while no video info exists; OnIdel
        // drops this entry so offset changes show up.
        return this.MakeText(
          TextID.MediaTimeOffset
          , delegate(VideoStreamInfo vi)
            {
              return MedullaMedia.SmpteTimeCodeTextFrom(this.MediaOffsetTimeCode, this.TimeCodeFormat);
            }
          );
      }
    }

        // ======================================================================
    // VideoText
    // ======================================================================
    [Browsable(false)]
    public string VideoFormatText
    {
      get
      {
        return this.MakeText(
          TextID.VideoFormat,
          delegate(VideoStreamInfo vi)
          {
            // Width x height followed by the pixel aspect ratio with three decimals, for example
            // 1920x1080 : 1.000.
            return string.Format("{0}x{1} : {2:0.000}"
                                 , vi.Size.Width
                                 , vi.Size.Height
                                 , vi.PixelAspectRatio.Rate);
          }
          );
      }
    }
    
    [Browsable(false)]
    public string VideoPixelText
    {
      get
      {
        return this.MakeText(
          TextID.VideoPixel
          , delegate(VideoStreamInfo vi)
            {
              return MedullaMedia.VideoFormatStaticText(vi.MediaFormat);
            }
          );
      }
    }
    
    [Browsable(false)]
    public string VideoCodecText
    {
      get
      {
        return this.MakeText(
          TextID.VideoCodec
          , delegate(VideoStreamInfo vi)
            {
              return vi.CodecName;
            }
          );
      }
    }
    
    [Browsable(false)]
    public string VideoRateText
    {
      get
      {
        return this.MakeText(
          TextID.VideoRate
          , delegate(VideoStreamInfo vi)
            {
              // A leading tilde marks a variable frame rate, for example ~29.970 followed by the
              // unit text.
              return string.Format("{0}{1:0.000} {2}"
                                  , vi.VariableRate ? "~" : ""
                                  , vi.FrameRate.Rate
                                  , Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755);
            }
          );
      }
    }
    
    [Browsable(false)]
    public string VideoFieldOrderText
    {
      get
      {
        return this.MakeText(
          TextID.VideoFieldOrder
          , delegate(VideoStreamInfo vi)
            {
              // Interlaced streams name their field order; progressive ones get their own label.
              return vi.Interlaced ? (vi.TopFieldFirst ? Localize.Status_TopFieldFirst_06D3FEA5D7F24C57928B2C8F0CEA3B85
                                        : Localize.Status_BottomFieldFirst_2C24933BDAE1448BB684DC1000253C0C)
                                        : Localize.Status_ProgressiveVideo_CB5664A6E21A41CAAED27442F5E5CB3A;
            }
          );
      }
    }

    [Browsable(false)]
    public string VidFramePackingText
    {
      get
      {
        return this.MakeText(
          TextID.VideoFramePacking
          , delegate(VideoStreamInfo vi)
            {
              // Only the two stereo packings get a label; anything else yields an empty string.
              return vi.FramePacking == MediaParam.FramePacking_S3D_SideBySide ? Localize.Standard_Left_Right_EE80BD8D831D431692F6275561A356FF
                      : (vi.FramePacking == MediaParam.FramePacking_S3D_TopBottom ? Localize.Standard_Top_Bottom_E6FF3BCCC4CC445DBE42DF13D15C4146 : "");
            }
          );
      }
    }

    [Category("Text")]
    public string VidCameraTypeText
    {
      get
      {
        return this.MakeText(
          TextID.VideoCameraType
          , delegate(VideoStreamInfo vi)
            {
              return this.SphericalVideo ? Localize.Standard_Spherical_CD6A37021495431BB3AE04D6B2DC28EC : "";
            }
          );
      }
    }
    
    [Browsable(false)]
    public string InterpupillaryDistanceText
    {
      get
      {
        return this.MakeText(
          TextID.VideoInterpupillaryDistance
          , delegate(VideoStreamInfo vi)
            {
              // Multiplies the stored distance by 1000 and rounds it for the mm text; shown only
              // for stereo 3D.
              return this.S3D ? Math.Round(vi.IPD*1000).ToString() + " mm"  : "";
            }
          );
      }
    }
    
    [Browsable(false)]
    public string SVCMText
    {
      get
      {
        return this.MakeText(
          TextID.VideoSVCM
          , delegate(VideoStreamInfo vi)
            {
              // Converts capture longitude and latitude from radians to whole degrees; empty
              // unless the video is spherical.
              return this.SphericalVideo
                      ? string.Format("{0}° {1}°"
                          , Math.Round(vi.SVCM.Longitude*180/Math.PI)
                          , Math.Round(vi.SVCM.Latitude*180/Math.PI))
                      : "";
            }
          );
      }
    }

    [Browsable(false)]
    public string VideoColorSpaceText
    {
      get
      {
        return this.MakeText(
          TextID.VideoColorSpace
          , delegate(VideoStreamInfo vi)
            {
              return vi.ColorSpaceText;
            }
          );
      }
    }
    [Browsable(false)]
    public string VideoColorPrimariesText
    {
      get
      {
        return this.MakeText(
          TextID.VideoColorPrimaries
          , delegate(VideoStreamInfo vi)
            {
              return vi.ColorPrimariesText;
            }
        );
      }
    }
    [Browsable(false)]
    public string VideoTransferCharacteristicText
    {
      get
      {
        return this.MakeText(
          TextID.VideoTransferCharacteristic
          , delegate(VideoStreamInfo vi)
            {
              return vi.TransferCharacteristicText;
            }
        );
      }
    }
    [Browsable(false)]
    public string VideoColorRangeText
    {
      get
      {
        return this.MakeText(
          TextID.VideoColorRange
          , delegate(VideoStreamInfo vi)
            {
              return vi.ColorRangeText;
            }
          );
      }
    }

    [Browsable(false)]
    public string DisplayOrientationText
    {
      get
      {
        return this.MakeText(
          TextID.VideoDisplayOrientation
          , delegate(VideoStreamInfo vi)
            {
              return vi.DisplayOrientationText;
            }
          );
      }
    }

    // ======================================================================
    // AudioText
    // ======================================================================
    [Category("Text")]
    public string AudioCodecText
    {
      get
      {
        return this.MakeText(
          TextID.AudioCodec
          , delegate(AudioStreamInfo ai)
            {
              return ai.CodecName;
            }
          );
      }
    }
    
    [Category("Text")]
    public string AudioFormatText
    {
      get
      {
        return this.MakeText(
          TextID.AudioFormat
          , delegate(AudioStreamInfo ai)
            {
              return MedullaMedia.AudioFormatStaticText(ai.MediaFormat);
            }
          );
      }
    }
    
    [Category("Text")]
    public string AudioSampleRateText
    {
      get
      {
        return this.MakeText(
          TextID.AudioSampleRate
          , delegate(AudioStreamInfo ai)
            {
              // The sample rate is shown as its double value followed by Hz.
              return string.Format("{0} {1}", ai.SampleRate.ToDouble(), "Hz");
            }
          );
      }
    }
    
    [Category("Text")]
    public string AudioChannelLayoutText
    {
      get
      {
        return this.MakeText(
          TextID.AudioChannelLayout
          , delegate(AudioStreamInfo ai)
            {
              return ai.ChannelLayoutText;
            }
          );
      }
    }

    // ======================================================================
    // RangeText
    // ======================================================================
    [Category("Text")]
    public string MediaRangeText
    {
      get
      {
        return this.MakeText(
          TextID.MediaCutRange
          , delegate(VideoStreamInfo vi)
            {
              // Offset-shifted edit range: start, last included frame one before the exclusive
              // end, and the length as TimeText. The result stays cached until OnIdel invalidates
              // it.
              TimeBounds tb = this.RelativeTimeBounds(this.EditTimeRange);
              return string.Format("{0}: {1} {2} {3} : {4}"
                                    , Localize.Status_Range_2B65AA649A0C40B78336AC0E73AB6C3E
                                    , MedullaMedia.SmpteTimeCodeTextFrom(tb.Start, this.TimeCodeFormat)
                                    , Localize.Status_RangeTo_4428D15E872441BD98C6464393C761F9
                                    , MedullaMedia.SmpteTimeCodeTextFrom(this.PredTimeCode(tb.End), this.TimeCodeFormat)
                                    , TimeText(tb.Duration.Time));
            }
          );
      }
    }

    TimeCodeFormatType TimeCodeFormat
    {
      get
      {
        // The format comes from the application-wide media singleton, so every SMPTE text follows
        // it.
        return MediaSingletonComponent.Singleton.TimeCodeFormat;
      }
    }


    TimeCode Base_CutInTimeCode 
    {
      get
      {
        return this.Level.CutInTimeCode;
      }
      set
      {
        // TimeLevel is a struct, so the active level is copied, changed and assigned back;
        // assigning through the Level setter raises the range events.
        TimeLevel tl = this.Level;
        tl.CutInTimeCode = value;
        this.Level = tl;
      }
    }
    TimeCode Base_CutOutTimeCode
    {
      get
      {
        return this.Level.CutOutTimeCode;
      }
      set
      {
        TimeLevel tl = this.Level;
        tl.CutOutTimeCode = value;
        this.Level = tl;
      }
    }
    TimeCode Base_MarkInTimeCode
    {
      get
      {
        return this.Level.MarkInTimeCode;
      }
      set
      {
        TimeLevel tl = this.Level;
        tl.MarkInTimeCode = value;
        this.Level = tl;
      }
    }
    TimeCode Base_MarkOutTimeCode
    {
      get
      {
        return this.Level.MarkOutTimeCode;
      }
      set
      {
        TimeLevel tl = this.Level;
        tl.MarkOutTimeCode = value;
        this.Level = tl;
      }
    }
    // ======================================================================
    // RelativeTimeBounds
    // ======================================================================
    public TimeBounds RelativeTimeBounds(TimeBounds tb)
    {
      // Both the offset and the start must be usable; otherwise the bounds come back unchanged.
      // Only Start is reassigned.
      if(TimeCode.IsDisabledOrInvalid(this.mMediaOffsetTimeCode)==false
         && TimeCode.IsDisabledOrInvalid(tb.Start)==false)
      {
        tb.Start = tb.Start + this.mMediaOffsetTimeCode;
      }
      return tb;
    }

    // ======================================================================
    public void ActivateWorkArea()
    {
      // Leaves trimming mode so the mark range becomes the edit range; with slices enabled the
      // slice level also becomes active.
      if(this.SliceEnabled)
      {
        this.Trimming = false;
        this.Sliced = true;
      }
      else
      {
        this.Trimming = false;
      }
    }

    // ======================================================================
    // UpdateProperties
    // ======================================================================
    public void UpdateProperties(bool afterNewMedia)
    {
      // No work in the designer, before EndInit, or while another update or bulk setup is running;
      // that early return also stops re-entry from the event handlers raised below.
      if(this.DesignMode || this.Initialized == false || this.DisableNotifyCount != 0)
      {
        return;
      }
      
      try
      {
        bool correctClip = false;
        // An explicit override wins over the media's own info; without media and without override
        // the value is null. Audio and file info are picked by the same rule.
        VideoStreamInfo newVi = (this.NewStatusQuo.VI != null) 
                                  ? this.NewStatusQuo.VI
                                  : (this.Media != null)
                                    ? this.Media.VideoStreamInf 
                                    : null;

        AudioStreamInfo newAi = (this.NewStatusQuo.AI != null) 
                                  ? this.NewStatusQuo.AI
                                  : (this.Media != null) 
                                    ? this.Media.AudioStreamInf
                                    : null;

        MediaFileInfo newMi = (this.NewStatusQuo.MI != null) 
                                ? this.NewStatusQuo.MI 
                                : (this.Media != null) 
                                  ? this.Media.MediaFileInf 
                                  : null;
        
        this.DisableNotifyCount++; // Ereignisse sperren
        
        bool miDiff;
        // A different reference always counts as a change; the same reference is still compared by
        // value against what the media reports now.
        if(object.ReferenceEquals(newMi, this.StatusQuo.MI) == false)
        {
          miDiff = true;
        }
        else
        {
          miDiff = MediaFileInfo.Equals(this.StatusQuo.MI, this.Media?.MediaFileInf) == false;
        }

        bool viDiff;
        if(object.ReferenceEquals(newVi, this.StatusQuo.VI) == false)
        {
          viDiff = true;
        }
        else
        {
          viDiff = VideoStreamInfo.Equals(this.StatusQuo.VI, this.Media?.VideoStreamInf) == false;
        }

        bool aiDiff;
        if(object.ReferenceEquals(newAi, this.StatusQuo.AI) == false)
        {
          aiDiff = true;
        }
        else
        {
          aiDiff = AudioStreamInfo.Equals(this.StatusQuo.AI, this.Media?.AudioStreamInf) == false;
        }

        // Nothing differs, so no state or events change; the finally block still releases the
        // suppression.
        if(miDiff == false && viDiff == false && aiDiff == false)
        {
          return;
        }
        
        this.StatusQuo = new StatusQuoInfo(newMi, newVi, newAi);
        // Without media the whole snapshot becomes the override. With media, only entries that are
        // not the media's own objects stay in NewStatusQuo, so later updates keep following the
        // media for the rest.
        if(this.Media == null)
        {
          this.NewStatusQuo = this.StatusQuo;
        }
        else
        {
          this.NewStatusQuo = new StatusQuoInfo(object.ReferenceEquals(newMi, this.Media.MediaFileInf)
                                                  ? null 
                                                  : newMi
                                                , object.ReferenceEquals(newVi, this.Media.VideoStreamInf)
                                                  ? null 
                                                  : newVi
                                                , object.ReferenceEquals(newAi, this.Media.AudioStreamInf)
                                                  ? null 
                                                  : newAi
                                                );
        }
        
        
        // Every applied change bumps MediaCount, which makes MediaChanged fire below, and drops
        // all cached texts.
        this.MediaCount++;
        this.TextModified = true;
        this.TextDict.Clear();
        // Old values are kept so events can be raised afterwards for what really changed, since
        // the setters stay silent while the count is raised.
        TimeCode oldTimeCode = this.MediaTimeCode;
        TimeCode oldTimeOffset = this.MediaOffsetTimeCode;

        bool oldOnline       = this.Online;
        bool oldMultiSelect  = this.MultiSelected;
        this.Online = (this.Media != null);
        this.MultiSelected = (this.MediaBin != null) && this.MediaBin.MultiSelectEnabled && (this.MediaBin.SelectedClips.Count > 1);
        
        // Without file or video info the cursor and offset reset and the component reports
        // offline, even if a media object exists.
        if(this.StatusQuo.MI == null || this.StatusQuo.VI == null)
        {
          this.MediaTimeCode = TimeCode.Ntsc2997Frame0;
          this.MediaOffsetTimeCode = TimeCode.Disabled;
          this.Online = false;
          this.MultiSelected = false;
        }
        else if(viDiff)
        {
          // A new video stream takes its offset from the caret clip.
          this.MediaOffsetTimeCode = (this.CaretClip == null) 
                                      ? TimeCode.Disabled : this.CaretClip.OffsetTimeCode;
          if(afterNewMedia)
          {
            // An unset cut point follows the new duration, so the range is reported as changed.
            if(this.MediaCutInEnabled == false)
            {
              correctClip = true;
            }
            else if(this.Config_RespectMediaTimeRange )
            {
              // With RespectMediaTimeRange on, out-of-range cut points are pulled to the nearer
              // media bound.
              if( this.MediaCutInTimeCode < this.MediaStartTimeCode )
              {
                this.MediaCutInTimeCode = this.MediaStartTimeCode;
                correctClip = true;
              }
              else if( this.MediaCutInTimeCode > this.MediaEndTimeCode)
              {
                this.MediaCutInTimeCode = this.MediaEndTimeCode;
                correctClip = true;
              }
            }

            if(this.MediaCutOutEnabled == false)
            {
              correctClip = true;
            }
            else if(this.Config_RespectMediaTimeRange )
            {
              if( this.MediaCutOutTimeCode < this.MediaStartTimeCode )
              {
                this.MediaCutOutTimeCode = this.MediaStartTimeCode;
                correctClip = true;
              }
              else if( this.MediaCutOutTimeCode > this.MediaEndTimeCode)
              {
                this.MediaCutOutTimeCode = this.MediaEndTimeCode;
                correctClip = true;
              }
            }

            // The cursor is kept at or before the last frame, at or after the start, and within
            // enabled cut points. Example: 100-frame media and the cursor at frame 150 give frame
            // 99; with the cut in enabled at 20 and the cursor at 10, it moves to 20.
            TimeCode tmp = this.MediaTimeCode;
            if(tmp > this.MediaLastTimeCode)
            {
              tmp = this.MediaLastTimeCode;
            }
            if(tmp < this.MediaStartTimeCode)
            {
              tmp = this.MediaStartTimeCode;
            }
            if( this.MediaCutInEnabled && tmp < this.MediaCutInTimeCode )
            {
              tmp = this.MediaCutInTimeCode;
            }
            else if( this.MediaCutOutEnabled && tmp > this.MediaCutOutTimeCode )
            {
              tmp = this.MediaCutOutTimeCode;
            }
            this.MediaTimeCode = tmp;
          }
        }
        
        // These calls raise events directly, bypassing the muted setters, so subscribers hear each
        // real change once.
        if(oldTimeCode != this.MediaTimeCode)
        {
          this.OnMediaTimeChanged(EventArgs.Empty);
        }
        
        if(oldTimeOffset != this.MediaOffsetTimeCode)
        {
          this.OnOffsetTimeCodeChanged(EventArgs.Empty);
        }
        
        if(correctClip)
        {
          this.OnMediaRangeChanged(EventArgs.Empty);
          this.OnEditTimeRangeChanged(EventArgs.Empty);
        }
        
        if(this.MediaCount != this.LastMediaCount)
        {
          this.LastMediaCount = this.MediaCount;
          this.OnMediaChanged(EventArgs.Empty);
        }

        if(this.Online != oldOnline)
        {
          OnOnlineChanged(EventArgs.Empty);
        }
        
        if(this.MultiSelected != oldMultiSelect)
        {
          OnMultiSelectedChanged(EventArgs.Empty);
        }
      }
      finally
      {
        // Releases the suppression on every path, including the early return.
        this.DisableNotifyCount--;
      }
    }

    // ----------------------------------------------------------------------------
    public void UpdateProperties()
    {
      UpdateProperties(false);
    }

    // ----------------------------------------------------------------------------
    public void CompactSetup
      (MediaFileInfo mediaFileInf
      , VideoStreamInfo vidStreamInf
      , AudioStreamInfo audStreamInf      
      , TimeCode offsetTimeCode
      , TimeCode cutInTimeCode
      , TimeCode cutOutTimeCode
      , TimeCode markInTimeCode
      , TimeCode markOutTimeCode
      )
    {
      try
      {
        this.DisableNotifyCount++; // Ereignisse sperren
        
        // Writes the applied snapshot directly, bypassing NewStatusQuo and the change comparison
        // of UpdateProperties.
        StatusQuo = new StatusQuoInfo(mediaFileInf, vidStreamInf, audStreamInf);

        this.MediaOffsetTimeCode = offsetTimeCode;
        // The cursor is clamped into the new media's bounds.
        if( this.MediaTimeCode > this.MediaEndTimeCode )
        {
          this.MediaTimeCode = this.MediaEndTimeCode;
        }
        if( this.MediaTimeCode < this.MediaStartTimeCode )
        {
          this.MediaTimeCode = this.MediaStartTimeCode;
        }

        // trim false keeps the given points unclamped; useDisabledTC true lets Disabled arguments
        // clear stored points instead of keeping them.
        this.SetCutInOut(cutInTimeCode, cutOutTimeCode, false, true);
        this.SetMarkInOut(markInTimeCode, markOutTimeCode, false, true, true);
      }
      finally
      {
        this.DisableNotifyCount--;
      }
      
      // Raised after suppression ends and without a change check, so subscribers always refresh
      // once after a bulk setup.
      OnOffsetTimeCodeChanged(EventArgs.Empty);
      OnMediaRangeChanged(EventArgs.Empty);
      OnMarkRangeChanged(EventArgs.Empty);
      OnEditTimeRangeChanged(EventArgs.Empty);
      OnMediaTimeChanged(EventArgs.Empty);
    }

    public void SetVideoStreamInfo(VideoStreamInfo vi)
    {
      // The old end is captured first so a duration change can be detected.
      TimeCode oldENDTC = this.VideoStreamInf == null ? TimeCode.Disabled : this.VideoStreamInf.Duration;
      bool oldOnline = Online;
      // Writes both the override and the applied snapshot, so the stream takes effect at once and
      // a later UpdateProperties keeps preferring it.
      this.VideoStreamInf = vi;
      this.StatusQuo.VI = vi;
      TimeCode newENDTC = this.VideoStreamInf == null ? TimeCode.Disabled : this.VideoStreamInf.Duration;
      // Online is forced true whatever the stream value.
      this.Online = true;
      if( this.VideoStreamInf == null )
      {
        this.MediaTimeCode = TimeCode.Ntsc2997Frame0;
      }
      else
      {
        // Keeps the cursor between media start and end.
        this.MediaTimeCode = TimeCode.Clamp(this.MediaTimeCode, this.MediaStartTimeCode, this.MediaEndTimeCode);
      }

      // Range events fire only when the duration changed, and OnlineChanged only on the
      // offline-to-online step; none of them are gated by DisableNotifyCount.
      if( oldENDTC != newENDTC )
      {
        this.OnMediaRangeChanged(EventArgs.Empty);
        this.OnEditTimeRangeChanged(EventArgs.Empty);
      }

      if( oldOnline == false )
      {
        OnOnlineChanged(EventArgs.Empty);
      }
    }
    public void SetComposeVideoStreamInfo(Size vidSize, TimeCode duration)
    {
    
      // Synthetic stream with square pixels; the frame rate is derived from the duration's
      // timebase.
      VideoStreamInfo aInfo = new VideoStreamInfo();
      {
        aInfo.Duration 			  = duration;
        aInfo.FrameRate			  = duration.ToFrameRate;
        aInfo.PixelAspectRatio  = Rational.From(1,1);
        aInfo.Size              = vidSize;
      }
      SetVideoStreamInfo(aInfo);
    }

    public void SetTestVideoStreamInfo()
    {
      SetComposeVideoStreamInfo(new Size(1280, 720), TimeCode.From(2702700L, 1001, 30000));
    }

    /// <summary>
    /// Plain struct holding six timecodes; copies are independent, so changes must be assigned back
    /// to take effect.
    /// </summary>
    public struct TimeLevel
    {
      public TimeCode CutInTimeCode;
      public TimeCode CutOutTimeCode;
      public TimeCode MarkInTimeCode;
      public TimeCode MarkOutTimeCode;
      public TimeCode MediaStartTimeCode;
      public TimeCode MediaEndTimeCode;

      /// <summary>
      /// The argument only selects this constructor; all six points start Disabled, whereas the
      /// parameterless default would hold default TimeCode values.
      /// </summary>
      public TimeLevel(int a)
      {
        this.CutInTimeCode = TimeCode.Disabled;
        this.CutOutTimeCode = TimeCode.Disabled;
        this.MarkInTimeCode = TimeCode.Disabled;
        this.MarkOutTimeCode = TimeCode.Disabled;
        this.MediaStartTimeCode = TimeCode.Disabled;
        this.MediaEndTimeCode = TimeCode.Disabled;
      }

      public TimeBounds CutRange
      {
        get
        {
          // Builds bounds from absolute in and out values.
          return TimeBounds.FromFromAbsValue(this.CutInTimeCode, this.CutOutTimeCode);
        }
        set
        {
          this.CutInTimeCode = value.Start;
          this.CutOutTimeCode = value.End;
        }
      }

      public TimeBounds MarkRange
      {
        get
        {
          return TimeBounds.FromFromAbsValue(this.MarkInTimeCode, this.MarkOutTimeCode);
        }
        set
        {
          this.MarkInTimeCode = value.Start;
          this.MarkOutTimeCode = value.End;
        }
      }

      public bool CutRangeValid
      {
        get
        {
          // Valid only when both ends are set.
          return TimeCode.IsDisabledOrInvalid(this.CutInTimeCode) == false
                 && TimeCode.IsDisabledOrInvalid(this.CutOutTimeCode) == false;
        }
      }

      public bool MarkRangeValid
      {
        get
        {
          return TimeCode.IsDisabledOrInvalid(this.MarkInTimeCode) == false
                 && TimeCode.IsDisabledOrInvalid(this.MarkOutTimeCode) == false;
        }
      }

      public static bool IsEquals(TimeLevel a, TimeLevel b)
      {
        // All six fields take part, including the media bounds that ClipTimeLevel fills in.
        return a.MarkInTimeCode == b.MarkInTimeCode
               && a.MarkOutTimeCode == b.MarkOutTimeCode
               && a.CutInTimeCode == b.CutInTimeCode
               && a.CutOutTimeCode == b.CutOutTimeCode
               && a.MediaStartTimeCode == b.MediaStartTimeCode
               && a.MediaEndTimeCode == b.MediaEndTimeCode;
      }

      public static bool operator ==(TimeLevel a, TimeLevel b)
      {
        return TimeLevel.IsEquals(a, b);
      }

      public static bool operator !=(TimeLevel a, TimeLevel b)
      {
        return TimeLevel.IsEquals(a, b) == false;
      }

      public override bool Equals(Object obj)
      {
        if(obj == null || (obj is TimeLevel) == false)
        {
          return false;
        }
        return TimeLevel.IsEquals(this, (TimeLevel)obj);
      }

      public override Int32 GetHashCode()
      {
        return 0;
      }
    }

    public TimeLevel RelativeTimeLevel(TimeLevel tl)
    {
      // Shifts every set point by the clip offset; unset points, or a disabled offset, leave the
      // level as it is.
      if(TimeCode.IsDisabledOrInvalid(this.mMediaOffsetTimeCode) == false)
      {
        if(TimeCode.IsDisabledOrInvalid(tl.CutInTimeCode) == false)
        {
          tl.CutInTimeCode = tl.CutInTimeCode + this.mMediaOffsetTimeCode;
        }
        if(TimeCode.IsDisabledOrInvalid(tl.CutOutTimeCode) == false)
        {
          tl.CutOutTimeCode = tl.CutOutTimeCode + this.mMediaOffsetTimeCode;
        }
        if(TimeCode.IsDisabledOrInvalid(tl.MarkInTimeCode) == false)
        {
          tl.MarkInTimeCode = tl.MarkInTimeCode + this.mMediaOffsetTimeCode;
        }
        if(TimeCode.IsDisabledOrInvalid(tl.MarkOutTimeCode) == false)
        {
          tl.MarkOutTimeCode = tl.MarkOutTimeCode + this.mMediaOffsetTimeCode;
        }
        if(TimeCode.IsDisabledOrInvalid(tl.MediaStartTimeCode) == false)
        {
          tl.MediaStartTimeCode = tl.MediaStartTimeCode + this.mMediaOffsetTimeCode;
        }
        if(TimeCode.IsDisabledOrInvalid(tl.MediaEndTimeCode) == false)
        {
          tl.MediaEndTimeCode = tl.MediaEndTimeCode + this.mMediaOffsetTimeCode;
        }
      }
      return tl;
    }
    public TimeLevel ClipTimeLevel(TimeLevel tl, int mode)
    {
      // Both modes start with the media bounds rounded to the frame grid; mode 1 then narrows them
      // to the standard level's cut points where those are set, so a slice cannot reach outside
      // the standard cut range.
      if(mode != 1)
      {
        tl.MediaStartTimeCode = TimeCode.FromRound(this.MediaStartTimeCode, this.FrameDuration);
        tl.MediaEndTimeCode   = TimeCode.FromRound(this.MediaEndTimeCode,   this.FrameDuration);
      }
      else
      {
        tl.MediaStartTimeCode = TimeCode.FromRound(this.MediaStartTimeCode, this.FrameDuration);
        tl.MediaEndTimeCode   = TimeCode.FromRound(this.MediaEndTimeCode,   this.FrameDuration);
        
        if( TimeCode.IsDisabledOrInvalid(mStdLevel.CutInTimeCode) == false )
        {
          tl.MediaStartTimeCode = mStdLevel.CutInTimeCode;
        }
        if( TimeCode.IsDisabledOrInvalid(mStdLevel.CutOutTimeCode) == false )
        {
          tl.MediaEndTimeCode = mStdLevel.CutOutTimeCode;
        }
      }
      
      // Unset in points take the lower bound and early ones are raised to it; others are rounded
      // to the frame grid. The out point mirrors this against the upper bound.
      if(TimeCode.IsDisabledOrInvalid(tl.CutInTimeCode) )
      {
        tl.CutInTimeCode = tl.MediaStartTimeCode;
      }
      else if( tl.CutInTimeCode < tl.MediaStartTimeCode )
      {
        tl.CutInTimeCode = tl.MediaStartTimeCode;
      }
      else 
      {
        tl.CutInTimeCode = TimeCode.FromRound(tl.CutInTimeCode, this.FrameDuration);
      }

      if(TimeCode.IsDisabledOrInvalid(tl.CutOutTimeCode) )
      {
        tl.CutOutTimeCode = tl.MediaEndTimeCode;
      }
      else if( tl.CutOutTimeCode > tl.MediaEndTimeCode )
      {
        tl.CutOutTimeCode = tl.MediaEndTimeCode;
      }
      else
      {
        tl.CutOutTimeCode = TimeCode.FromRound(tl.CutOutTimeCode, this.FrameDuration);
      }

      // Reversed cut points are swapped. Example: in 200 and out 50 become in 50 and out 200.
      if( tl.CutInTimeCode > tl.CutOutTimeCode )
      {
        TimeCode tmp = tl.CutInTimeCode;
        tl.CutInTimeCode = tl.CutOutTimeCode;
        tl.CutOutTimeCode = tmp;
      }
	  
	  
      // Mark points default to, and are limited by, the cut range just computed, in the same way.
      if(TimeCode.IsDisabledOrInvalid(tl.MarkInTimeCode))
      {
        tl.MarkInTimeCode = tl.CutInTimeCode;
      }
      else if( tl.MarkInTimeCode < tl.CutInTimeCode )
      {
        tl.MarkInTimeCode = tl.CutInTimeCode;
      }
      else
      {
        tl.MarkInTimeCode = TimeCode.FromRound(tl.MarkInTimeCode, this.FrameDuration);
      }

      if(TimeCode.IsDisabledOrInvalid(tl.MarkOutTimeCode))
      {
        tl.MarkOutTimeCode = tl.CutOutTimeCode;
      }
      else if( tl.MarkOutTimeCode > tl.CutOutTimeCode )
      {
        tl.MarkOutTimeCode = tl.CutOutTimeCode;
      }
      else
      {
        tl.MarkOutTimeCode = TimeCode.FromRound(tl.MarkOutTimeCode, this.FrameDuration);
      }

      // An empty or reversed mark range is replaced by the whole cut range. Example: cut 0 to 300
      // with marks 50 and 40 gives marks 0 to 300.
      if( tl.MarkOutTimeCode.Value - tl.MarkInTimeCode.Value <= 0)
      {
        tl.MarkInTimeCode  = tl.CutInTimeCode;
        tl.MarkOutTimeCode = tl.CutOutTimeCode;
      }
      
      return tl;
    }

		public void FrameForward()
		{
      // Moves the cursor one frame forward, staying inside the range ClipTimeCode allows.
      MediaTimeCode = SuccTimeCodeClipped(MediaTimeCode);
		}

    public void FrameBackward()
		{
      MediaTimeCode = PredTimeCodeClipped(MediaTimeCode);
		}

    public TimeCode SuccTimeCodeClipped(TimeCode tc, int steps)
    {
      // Rounds up to a frame first, then advances by steps times Step before clipping; with Step
      // 1001 and two steps that adds 2002.
      TimeCode tInCurrent = TimeCode.FromRoundCeil(tc, this.FrameDuration);
      tInCurrent.Value += tInCurrent.Step*steps;
      tInCurrent = ClipTimeCode(tInCurrent);
      return tInCurrent;
    }
    public TimeCode SuccTimeCodeClipped(TimeCode tc)
    {
      return SuccTimeCodeClipped(tc, 1);
    }
    public TimeCode SuccTimeCode(TimeCode tc, int steps)
		{
      // Same stepping without clipping, so the result can pass the media end; the slice-out and
      // sliced mark-out setters use it for exclusive out points.
      TimeCode tInCurrent = TimeCode.FromRoundCeil(tc, this.FrameDuration);
      tInCurrent.Value += tInCurrent.Step*steps;
      return tInCurrent;
		}

    public TimeCode SuccTimeCode(TimeCode tc)
    {
      return SuccTimeCode(tc, 1);
    }

		public TimeCode SuccRelativeTimeCodeClipped(TimeCode tc)
		{
      // The upper limit is the last frame before the relative end; no lower limit is applied.
      TimeCode tEnd = TimeCode.FromRound(this.RelativeMediaEndTimeCode, this.FrameDuration);

      TimeCode tInCurrent = TimeCode.FromRoundCeil(tc, this.FrameDuration);
      tInCurrent.Value = Math.Min(tEnd.Value - tEnd.Step, tInCurrent.Value + tInCurrent.Step);
		  return tInCurrent;
    }

    public TimeCode PredTimeCodeClipped(TimeCode tc)
		{
      // Floors to a frame, steps back one, then clips; at the first allowed frame the result stays
      // there.
      TimeCode tOutCurrent = TimeCode.FromRoundFloor(tc, this.FrameDuration);
      tOutCurrent.Value -= tOutCurrent.Step;
      tOutCurrent = ClipTimeCode(tOutCurrent);
      return tOutCurrent;
    }

    public TimeCode PredRelativeTimeCodeClipped(TimeCode tc)
		{
      // Stays at or after the relative start.
      TimeCode tStart = TimeCode.FromRound(this.RelativeMediaStartTimeCode, this.FrameDuration);

      TimeCode tOutCurrent = TimeCode.FromRoundFloor(tc, this.FrameDuration);
      tOutCurrent.Value = Math.Max(tStart.Value, tOutCurrent.Value - tOutCurrent.Step);
      return tOutCurrent;
    }

    public TimeCode PredTimeCode(TimeCode tc)
		{
      // Unclipped: turns an exclusive end into its last frame, as used for display and GotoOut.
      TimeCode tOutCurrent = TimeCode.FromRoundFloor(tc, this.FrameDuration);
      tOutCurrent.Value -= tOutCurrent.Step;
      return tOutCurrent;
    }

    public TimeCode ClipTimeCode(TimeCode tc)
    {
      TimeCode tInCut;
      TimeCode tOutCut;
      
      TimeLevel tLevel;
      // In trimming mode the standard level rules: its cut range when sliced, else the whole
      // media. Otherwise the active clipped level's cut range bounds the cursor.
      if(this.Trimming)
      {
        tLevel =  this.ClippedStdLevel;
        
        // Nur Original anzeigen. Clip anzeigen, wenn Slice aktiv.
        if(this.Sliced)
        {
          tInCut  = tLevel.CutInTimeCode;
          tOutCut = tLevel.CutOutTimeCode;
        }
        else
        {
          tInCut  = tLevel.MediaStartTimeCode;
          tOutCut = tLevel.MediaEndTimeCode;
        }
      }
      else
      {
        tLevel =  this.ClippedLevel;
        tInCut  = tLevel.CutInTimeCode;
        tOutCut = tLevel.CutOutTimeCode;
      }

      TimeCode tTimeCode = TimeCode.FromRound(tc, this.FrameDuration);
      
      // The out bound is exclusive, so the cursor stops one step before it. Example: in 0 and out
      // 10010 with Step 1001 allow 0 through 9009.
      tOutCut.Value -= tOutCut.Step;
      tTimeCode.Value = Math.Min(tOutCut.Value, tTimeCode.Value);
      tTimeCode.Value = Math.Max(tInCut.Value,  tTimeCode.Value);
      
      return tTimeCode;
    }

    public TimeCode WorkareaClipTimeCode(TimeCode tc)
    {
      // Bounds the cursor by the current edit range rather than the cut range alone.
      TimeLevel tLevel = this.ClippedLevel;

      TimeCode tIn  = this.Trimming ? tLevel.CutInTimeCode  : tLevel.MarkInTimeCode;
      TimeCode tOut = this.Trimming ? tLevel.CutOutTimeCode : tLevel.MarkOutTimeCode;
      
      TimeCode tTimeCode = TimeCode.FromRound(tc, this.FrameDuration);
      
      tTimeCode.Value = Math.Min(tOut.Value - tOut.Step, tTimeCode.Value);
      tTimeCode.Value = Math.Max(tIn.Value, tTimeCode.Value);
      
      return tTimeCode;
    }

    public void CorrectMarkInOut()
    {
      // Re-applies the current marks with clamping and swap rules, pulling them into the media
      // range.
      this.SetMarkInOut(this.MarkInTimeCode, this.MarkOutTimeCode, true);
    }

		public void SetCutInOut(TimeCode cutIn, TimeCode cutOut, bool trim, bool useDisabledTC)
		{
      bool changed = false;

      // A disabled or invalid argument means leave that end alone, unless useDisabledTC is set.
      bool inIsDisabled = TimeCode.IsDisabledOrInvalid(cutIn);
      bool outIsDisabled = TimeCode.IsDisabledOrInvalid(cutOut);

      // trim nur bei InOut-Setzung anwenden, nicht bei RangeChanged
      if(!inIsDisabled && trim)
      {
        cutIn = TimeCode.Clamp(cutIn, this.MediaStartTimeCode, this.MediaEndTimeCode);
      }
      
      if(!outIsDisabled && trim)
      {
        cutOut = TimeCode.Clamp(cutOut, this.MediaStartTimeCode, this.MediaEndTimeCode);
      }

      // With both ends given, reversed order is swapped. With one end given, if it crosses the
      // other stored end of the active level, the missing end is set equal to it. Example: stored
      // out 100 and a new in 150 with Disabled out store in 150 and out 150.
      if(!inIsDisabled && !outIsDisabled)
      {
        if(cutIn > cutOut)
        {
          TimeCode.Swap(ref cutIn, ref cutOut);
        }
      }
      else if (!inIsDisabled && !TimeCode.IsDisabledOrInvalid(this.Base_CutOutTimeCode) && (cutIn > this.Base_CutOutTimeCode))
      {
        cutOut = cutIn;
        outIsDisabled = false;
      }
      else if (!outIsDisabled && !TimeCode.IsDisabledOrInvalid(this.Base_CutInTimeCode) && (this.Base_CutInTimeCode > cutOut))
      {
        cutIn = cutOut;
        inIsDisabled = false;
      }

      // Compared and written against the standard level's fields directly, bypassing the StdLevel
      // setter and its events, even when the slice level is active.
      if(this.mStdLevel.CutInTimeCode != cutIn
         || this.mStdLevel.CutOutTimeCode != cutOut)
      {
        changed = true;
        this.DisableNotifyCount++;
        if(useDisabledTC || !inIsDisabled)
        {
          this.mStdLevel.CutInTimeCode = cutIn;
        }
        if(useDisabledTC || !outIsDisabled)
        {
          this.mStdLevel.CutOutTimeCode = cutOut;
        }
        this.DisableNotifyCount--;
      }
      
      // Events only when something was written and no outer operation muted them; inside
      // UpdateProperties or CompactSetup the caller raises them.
      if(changed && this.DisableNotifyCount == 0)
      {
        this.OnMediaRangeChanged(EventArgs.Empty);
        this.OnEditTimeRangeChanged(EventArgs.Empty);
      }
		}

		public void SetRelativeCutInOut(TimeCode cutIn, TimeCode cutOut, bool trim)
		{
      if(TimeCode.IsDisabledOrInvalid(cutIn) == false)
			{
        // Relative inputs are converted back to internal media time before the usual rules apply.
        cutIn = cutIn - this.RelativeMediaStartTimeCode;
			}
      if(TimeCode.IsDisabledOrInvalid(cutOut) == false)
      {
        cutOut = cutOut - this.RelativeMediaStartTimeCode;
      }

      this.SetCutInOut(cutIn, cutOut, trim);
		}

    public void SetCutInOut(TimeCode cutIn, TimeCode cutOut, bool trim)
		{
      // Disabled ends are ignored by default.
      this.SetCutInOut(cutIn, cutOut, trim, false);
		}

		public void SetCutInOut(TimeCode cutIn, TimeCode cutOut)
		{
      // The default clamps into the media range.
      this.SetCutInOut(cutIn, cutOut, true);
		}

		public void SetRelativeCutInOut(TimeCode cutIn, TimeCode cutOut)
		{
      this.SetRelativeCutInOut(cutIn, cutOut, true);
		}

    public void SetMarkInOut(TimeCode markIn, TimeCode markOut, bool trim, bool useDisabledTC, bool raiseEvent)
    {
      bool changed = false;
      
      bool mInIsDisabled = TimeCode.IsDisabledOrInvalid(markIn);
      bool mOutIsDisabled = TimeCode.IsDisabledOrInvalid(markOut);

      // Clamp nur bei InOut-Setzung anwenden, nicht bei RangeChanged
      if(!mInIsDisabled && trim)
      {
        // Same rules as SetCutInOut, applied to the marks of the standard level.
        markIn = TimeCode.Clamp(markIn, this.MediaStartTimeCode, this.MediaEndTimeCode);
      }
      
      if(!mOutIsDisabled && trim)
      {
        markOut = TimeCode.Clamp(markOut, this.MediaStartTimeCode, this.MediaEndTimeCode);
      }
      
      if(!mInIsDisabled && !mOutIsDisabled)
      {
        if(markIn > markOut)
        {
          TimeCode.Swap(ref markIn, ref markOut);
        }
      }
      else if (!mInIsDisabled && !TimeCode.IsDisabledOrInvalid(this.Base_MarkOutTimeCode) && (markIn > this.Base_MarkOutTimeCode))
      {
        markOut = markIn;
        mOutIsDisabled = false;
      }
      else if (!mOutIsDisabled && !TimeCode.IsDisabledOrInvalid(this.Base_MarkInTimeCode) && (this.Base_MarkInTimeCode > markOut))
      {
        markIn = markOut;
        mInIsDisabled = false;
      }

      if(this.mStdLevel.MarkInTimeCode != markIn
          || this.mStdLevel.MarkOutTimeCode != markOut)
      {
        changed = true;
        this.DisableNotifyCount++;
        if(useDisabledTC || !mInIsDisabled)
        {
          this.mStdLevel.MarkInTimeCode = markIn;
        }
        if(useDisabledTC || !mOutIsDisabled)
        {
          this.mStdLevel.MarkOutTimeCode = markOut;
        }
        this.DisableNotifyCount--;
      }
      
      if(changed && this.DisableNotifyCount == 0)
      {
        this.OnMarkRangeChanged(EventArgs.Empty);
        this.OnEditTimeRangeChanged(EventArgs.Empty);
      }
    }

    public void SetMarkInOut(TimeCode markIn, TimeCode markOut, bool trim)
    {
      this.SetMarkInOut(markIn, markOut, trim, false, true);
    }

		public void SetRelativeMarkInOut(TimeCode cutIn, TimeCode cutOut, bool trim)
		{
      if(TimeCode.IsDisabledOrInvalid(cutIn) == false)
			{
        cutIn = cutIn - this.RelativeMediaStartTimeCode;
			}
      if(TimeCode.IsDisabledOrInvalid(cutOut) == false)
      {
        cutOut = cutOut - this.RelativeMediaStartTimeCode;
      }

      this.SetMarkInOut(cutIn, cutOut, trim);
		}

		public void SetMarkInOut(TimeCode markIn, TimeCode markOut)
		{
      this.SetMarkInOut(markIn, markOut, true);
		}

		public void SetRelativeMarkInOut(TimeCode markIn, TimeCode markOut)
		{
      this.SetRelativeMarkInOut(markIn, markOut, true);
		}

	  public void SetInOut(TimeCode cutIn, TimeCode cutOut)
	  {
	    // Sets whichever range is the edit range.
	    if(this.Trimming)
	    {
	      this.SetCutInOut(cutIn, cutOut);
	    }
	    else
	    {
	      this.SetMarkInOut(cutIn, cutOut);
	    }
	  }

		public void SetTimeLevel(MediaTimeSlice slice)
		{
      // No slice, or a folder, makes the slice level a copy of the standard level; otherwise the
      // slice's mark and cut ranges replace those of the slice level, and the SliceLevel setter
      // raises events.
      if(slice == null || slice.IsFolder)
      {
        this.SliceLevel = this.StdLevel;
      }
      else
      {
        TimeLevel tLevel = this.SliceLevel;
        tLevel.MarkRange = slice.MarkTimeRange;
        tLevel.CutRange = slice.SliceTimeRange;
        this.SliceLevel = tLevel;
      }
		}
    public bool SetMediaTimeCode(TimeCode tc, bool roundToFrameRate, bool raiseChangeEvent)
    {
      bool changed = false;
      if(roundToFrameRate)
      {
        // Rounds onto the frame-rate grid before comparing, so values that round to the same frame
        // change nothing.
        tc = TimeCode.RoundFrame(tc, this.FrameRate);
      }
      if(TimeCode.ValueEquals(this.mMediaTimeCode, tc) == false)
      {
        this.mMediaTimeCode = tc;
        changed = true;
        if(this.Initialized && this.DisableNotifyCount == 0)
        {
          if(raiseChangeEvent)
          {
            this.OnMediaTimeChanged(EventArgs.Empty);
          }
        }
      }
      // Reports whether the stored value changed, whether or not an event was raised.
      return changed;
    }
    public bool SetMediaTimeCode(TimeCode tc, bool roundToFrameRate)
    {
      return this.SetMediaTimeCode(tc, roundToFrameRate, true);
    }

    public bool SetMediaTimeCode(TimeCode tc)
    {
      return this.SetMediaTimeCode(tc, true, true);
    }

		public void SetCutInAtCurrent()
		{
      // Only the in point moves; the Disabled out keeps the stored out unless the new in crosses
      // it.
      this.SetCutInOut(this.MediaTimeCode, TimeCode.Disabled);
		}

	  public void SetCutOutAtCurrent()
	  {
	    // Out points are exclusive, so snapping stores the frame after the cursor, clipped by
	    // ClipTimeCode, to include the cursor frame.
	    if (this.Config_SnapToFrameRateGrid)
	      this.SetCutInOut(TimeCode.Disabled, this.SuccTimeCodeClipped(this.MediaTimeCode));
	    else
	      this.SetCutInOut(TimeCode.Disabled, this.MediaTimeCode);
	  }

	  public void SetMarkInAtCurrent()
		{
      // While sliced, the mark goes into the normalized slice level and is stored back through
      // ClippedLevel, which writes SliceLevel.
      if(this.Sliced)
      {
        TimeLevel tLevel = this.ClippedLevel;
        tLevel.MarkInTimeCode = this.MediaTimeCode;
        this.ClippedLevel = tLevel;
         
      }
      else
      {
        this.SetMarkInOut(this.MediaTimeCode, TimeCode.Disabled);
      }
		}

		public void SetMarkOutAtCurrent()
		{
      if(this.Sliced)
      {
        TimeLevel tLevel = this.ClippedLevel;
        // Exclusive out: the frame after the cursor.
        tLevel.MarkOutTimeCode = this.SuccTimeCode(this.MediaTimeCode);
        this.ClippedLevel = tLevel;
      }
      else if (this.Config_SnapToFrameRateGrid)
        this.SetMarkInOut(TimeCode.Disabled, this.SuccTimeCodeClipped(this.MediaTimeCode));
	    else
	      this.SetMarkInOut(TimeCode.Disabled, this.MediaTimeCode);

    }

		public void SetSliceInAtCurrent()
		{
      TimeLevel tLevel = this.SliceLevel;
      tLevel.CutInTimeCode = this.MediaTimeCode;
			// If the new in passes the out, the out follows it, leaving an empty slice.
			if(tLevel.CutInTimeCode > tLevel.CutOutTimeCode)
			{
        tLevel.CutOutTimeCode = tLevel.CutInTimeCode;
			}
			this.SliceLevel = tLevel;
		}

	  public void SetSliceOutAtCurrent()
	  {
	    TimeLevel tLevel = this.SliceLevel;
	    // Exclusive out one frame after the cursor; an out before the in drags the in along.
	    tLevel.CutOutTimeCode = this.SuccTimeCode(this.MediaTimeCode);
	    if (tLevel.CutInTimeCode > tLevel.CutOutTimeCode)
	    {
	      tLevel.CutInTimeCode = tLevel.CutOutTimeCode;
	    }

	    this.SliceLevel = tLevel;
	  }

		public void SetInAtCurrent()
		{
			// Trimming and sliced sets the slice cut in, trimming alone the cut in, otherwise the
			// mark in.
			if(this.Trimming)
			{
				if(this.Sliced)
				{
					this.SetSliceInAtCurrent();
				}
				else
				{
					this.SetCutInAtCurrent();
				}
			}
			else
			{
				this.SetMarkInAtCurrent();
			}
		}

		public void SetOutAtCurrent()
		{
			if(this.Trimming)
			{
        if(this.Sliced)
        {
          this.SetSliceOutAtCurrent();
        }
        else
        {
          this.SetCutOutAtCurrent();
        }
			}
			else
			{
				this.SetMarkOutAtCurrent();
			}
		}

	  public void GotoCutIn()
	  {
	    // Jumps to the cut in, kept inside the range ClipTimeCode allows.
	    if (this.MediaCutInTimeCode != TimeCode.Disabled)
	      this.MediaTimeCode = this.ClipTimeCode(this.MediaCutInTimeCode);
	  }
	  public void GotoCutOut()
	  {
	    // Jumps to the last frame before the exclusive cut out.
	    if (this.MediaCutOutTimeCode != TimeCode.Disabled)
	      this.MediaTimeCode = this.PredTimeCodeClipped(this.MediaCutOutTimeCode);
	  }

	  public void GotoMarkIn()
	  {
	    if (this.MarkInTimeCode != TimeCode.Disabled)
	      this.MediaTimeCode = this.ClipTimeCode(this.MarkInTimeCode);
	  }

	  public void GotoMarkOut()
	  {
	    if (this.MarkOutTimeCode != TimeCode.Disabled)
	      this.MediaTimeCode = this.PredTimeCodeClipped(this.MarkOutTimeCode);
	  }

	  public void GotoInnerCutRange()
	  {
	    // Pulls the cursor into the cut range of the active normalized level.
	    TimeLevel tLevel = this.ClippedLevel;
	    this.GotoInnerRange(tLevel.CutInTimeCode, tLevel.CutOutTimeCode);
	  }

	  public void GotoInnerRange()
	  {
	    TimeLevel tLevel = this.ClippedLevel;
	    if (this.Trimming)
	    {
	      this.GotoInnerRange(tLevel.CutInTimeCode, tLevel.CutOutTimeCode);
	    }
	    else
	    {
	      this.GotoInnerRange(tLevel.MarkInTimeCode, tLevel.MarkOutTimeCode);
	    }
	  }

	  public void GotoInnerRange(TimeCode inTC, TimeCode outTC)
	  {
	    // The cursor moves only if it lies outside: first up to the in point, then back to the
	    // last frame before the out point.
	    if (inTC != TimeCode.Disabled && this.MediaTimeCode < inTC)
	    {
	      this.MediaTimeCode = inTC;
	    }

	    if (outTC != TimeCode.Disabled)
	    {
	      TimeCode tOut = this.PredTimeCodeClipped(outTC);
	      if (this.MediaTimeCode > tOut)
	      {
	        this.MediaTimeCode = tOut;
	      }
	    }
	  }

	  public void GotoIn()
	  {
      // Jumps to the start of the edit range.
      this.MediaTimeCode = this.EditTimeRange.Start;
	  }
	  public void GotoOut()
	  {
      // Jumps to the last frame of the edit range.
      this.MediaTimeCode = this.PredTimeCode(this.EditTimeRange.End);
	  }
    
    // ----------------------------------------------------------------------
    public void SerializeSettings(MedullaSerialization writer)
    {
      // Stores the mode flags and the cursor time in seconds in the writer's value set.
      using(ValueSetObject valueSet = writer.ObtainMetas())
      {
        valueSet.SetBool(MediaParam.ID_Trimming,    Trimming);
        valueSet.SetBool(MediaParam.ID_Sliced,      Sliced);
        valueSet.SetFLOAT64(MediaParam.ID_CursorTime, MediaTime);
      }
    }
    public void DeserializeSettings(MedullaSerialization reader)
    {
      using(ValueSetObject valueSet = reader.ObtainMetas())
      {
        // Each value is optional; assignments go through the setters, so events fire and Sliced
        // only sticks while SliceEnabled is on. Trimming and Sliced are restored before the
        // cursor.
        if(valueSet.ContainsBool(MediaParam.ID_Trimming))
        {
          Trimming   = valueSet.GetBool(MediaParam.ID_Trimming);
        }
        if(valueSet.ContainsBool(MediaParam.ID_Sliced))
        {
          Sliced     = valueSet.GetBool(MediaParam.ID_Sliced);
        }
        if(valueSet.ContainsFLOAT64(MediaParam.ID_CursorTime))
        {
          MediaTime     = valueSet.GetFLOAT64(MediaParam.ID_CursorTime);
        }
      }
    }

    private string MakeText(TextID id, ComposeTextVI compose)
    {
      // Cached texts return at once; a missing stream gives an empty string that is not cached, so
      // the text appears once the stream arrives.
      if(this.TextDict.ContainsKey(id))
      {
        return this.TextDict[id];
      }
      else
      {
        if(this.StatusQuo.VI == null)
        {
          return "";
        }
        string t = compose(this.StatusQuo.VI);
        this.TextDict.Add(id, t);
        return t;
      }
    }
    
    /// <summary>
    /// Audio counterpart of the video overload, with the same caching rules.
    /// </summary>
    private string MakeText(TextID id, ComposeTextAI compose)
    {
      if(this.TextDict.ContainsKey(id))
      {
        return this.TextDict[id];
      }
      else
      {
        if(this.StatusQuo.AI == null)
        {
          return "";
        }
        string t = compose(this.StatusQuo.AI);
        this.TextDict.Add(id, t);
        return t;
      }
    }
    
    private void InvalidateText(TextID id)
    {
      // Removing an absent key leaves the cache unchanged.
      if(this.TextDict.ContainsKey(id))
      {
        this.TextDict.Remove(id);
      }
    }
    
    // ======================================================================
    // TextÄ's
    // ======================================================================
    public static void TextAppendMediaFileInfo(StringBuilder sb, MediaFileInfo v)
    {
      // Adds the capture date line only when the date is valid.
      if(v!=null && MedullaDateTime.IsDisabledOrInvalid(v.CaptureDateTime)==false)
      {
        sb.AppendFormat("{0}: {1}\n", Localize.Standard_RecordingDate_AA33CFA8F59F45EFA85F8A712692682F
                          , v.CaptureDateTime.ToHumanLTZ());
      }
    }

    public static void TextAppendVideoStreamInfo(StringBuilder sb, VideoStreamInfo v)
    {
      if(v!=null)
      {
        // One line with codec, size, pixel aspect, rate and format, then a duration line.
        sb.AppendFormat("{0}: {1} {2}x{3} {4:0.000} {5}{6:0.000}{7} {8}\n"
                  , Localize.Title_Video_929487470F80494AAF84BF81FEDEE531
                  , v.CodecName
                  , v.Size.Width
                  , v.Size.Height
                  , v.PixelAspectRatio.Rate
                  , v.VariableRate ? "~" : ""
                  , v.FrameRate.Rate
                  , Localize.Unit_ShortFps_230AB11961204AB98A3C794A47E61755
                  , MedullaMedia.VideoFormatStaticText(v.MediaFormat));

        sb.AppendFormat( "{0}: {1}\n"
                      , Localize.Status_Duration_C9E927C6141C4D2EAE29EC1E5A431888
                      , MediaPropertyComponent.TimeText(v.Duration.Time) );
      }
    }

    public static void TextAppendAudioStreamInfo(StringBuilder sb, AudioStreamInfo v)
    {
      if(v!=null)
      {
        // One line with codec, sample rate and format.
        sb.AppendFormat("{0}: {1} {2} Hz {3}\n"
                        , Localize.Title_Audio_B32DFBEDA8E64E27B29533292E922647
                        , v.CodecName
                        , v.SampleRate.ToDouble()
                        , MedullaMedia.AudioFormatStaticText(v.MediaFormat));
      }
    }

    public static string TimeText(double timeValue)
    {
      // Splits seconds into hours, minutes and the remainder; the largest nonzero unit picks the
      // format. Example: 3725.5 gives 1h 2m 5.50s, 125.5 gives 2m 5.50s, and 5.5 gives 5.500 with
      // the seconds unit.
      var timeHours = (long) ((double) timeValue / 3600);
      timeValue -= timeHours * 3600;
      long timeMins = (long) ((double) timeValue / 60);
      timeValue -= timeMins * 60;
            
      if(timeHours > 0) {    				
        return string.Format("{0}h {1}m {2:0.00}s", timeHours, timeMins, timeValue);
      } 
      else if(timeMins > 0) {
        return string.Format("{0}m {1:0.00}s", timeMins, timeValue);
      }
      
      return string.Format("{0:0.000} {1}", timeValue, Localize.Unit_ShortSeconds_48A297126460429D8765CEE88DBDDA13 );
    }

    // ----------------------------------------------------------------------------
    // EventHandlers
    // ----------------------------------------------------------------------------
    private void OnIdel(Object sender, EventArgs e)
    {
      try
      {
        // The counter blocks nested runs if a TextChanged handler pumps idle again; the flag is
        // cleared before raising, so changes made during handlers are seen on the next pass.
        this.InnerIdelCount++;
        if( this.InnerIdelCount == 1 && this.TextModified)
        {
          this.TextModified = false;
          // Only the range and offset texts depend on changing state; stream texts stay cached
          // until UpdateProperties clears the cache.
          this.InvalidateText(TextID.MediaCutRange);
          this.InvalidateText(TextID.MediaTimeOffset);
          this.OnTextChanged(EventArgs.Empty);
        }
      }
      catch(Exception ex)
      {
        // Exceptions are logged and swallowed so a handler failure does not escape the idle loop.
        Medulla.DebugException(ex);
      }
      finally
      {
        this.InnerIdelCount--;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Teardown runs only for explicit disposal; finalization skips it.
      if(disposing) 
      {
        this.PrvDispose();
      }
      
      if(disposing && (components != null)) 
      {
        components.Dispose();
      }
      
      base.Dispose(disposing);
    }


    
    #region Von Windows Form-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht 
    /// mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent() {
      components = new System.ComponentModel.Container();
    }
    

    /// <summary> 
    /// Die wichtigsten Komponenten dieser Komponente. 
    /// </summary>
    private System.ComponentModel.IContainer components;
		#endregion
	}
}
