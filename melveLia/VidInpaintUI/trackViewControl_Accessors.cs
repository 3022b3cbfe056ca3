/*
 * Declares the control's properties. The linking properties connect the media property, playback
 * and bin components. The media property setter moves six event subscriptions, so time, range and
 * media changes refresh the cached time level, the needle and the paint cache. Several timing
 * properties store 0 or double.MinValue to mean "follow the linked media" and compute the value on
 * read. Appearance and timing setters repaint only after initialization and clear the cached
 * background when it depends on them. Internal properties hold the edit modes, hover and hit state
 * and the snapping rule used by the mouse and keyboard handlers.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using melveLia.VidInpaintServive;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Clear editing properties   |

    private Image mCurrentKnobImage = null;
    private Point mCurrentKnobOffset = new Point();
    /// <summary>
    /// Kept in a field so the setter can unhook the handlers from the old component before hooking
    /// the new one.
    /// </summary>
    private melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent mMediaProperty;
    private melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent mPlaybackService;
    private melveLia.MedullaClr.MediaClr.Service.MediaBinComponent mMediaBin;

    [ Category( "Linking" ) ]
    public melveLia.MedullaClr.MediaClr.Service.MediaPropertyComponent MediaProperty
    {
      get { return this.mMediaProperty; }

      set
      {        
        // Assigning the same instance again does nothing, so handlers are never attached twice.
        if( this.mMediaProperty != value)
        {
          if( this.mMediaProperty != null)
          {        
            this.mMediaProperty.MediaRangeChanged -= new EventHandler( this.MediaProperty_MediaRangeChanged);
            // Mark range changes share the range handler, since both refresh the cached time
            // level.
            this.mMediaProperty.MarkRangeChanged -= new EventHandler( this.MediaProperty_MediaRangeChanged);      
            this.mMediaProperty.MediaTimeChanged -= new EventHandler( this.MediaProperty_MediaTimeChanged);
            this.mMediaProperty.MediaChanged -= new EventHandler( this.MediaProperty_MediaChanged);
            this.mMediaProperty.TrimmingChanged -= new EventHandler(this.MediaProperty_TrimmingChanged);
            this.mMediaProperty.SlicedChanged -= new EventHandler(this.MediaProperty_SlicedChanged);
          }

          this.mMediaProperty = value;

          if( this.mMediaProperty != null)
          {
            this.mMediaProperty.MediaRangeChanged += new EventHandler( this.MediaProperty_MediaRangeChanged);
            this.mMediaProperty.MarkRangeChanged += new EventHandler( this.MediaProperty_MediaRangeChanged);      
            this.mMediaProperty.MediaTimeChanged += new EventHandler( this.MediaProperty_MediaTimeChanged);
            this.mMediaProperty.MediaChanged += new EventHandler( this.MediaProperty_MediaChanged);
            this.mMediaProperty.TrimmingChanged += new EventHandler(this.MediaProperty_TrimmingChanged);
            this.mMediaProperty.SlicedChanged += new EventHandler(this.MediaProperty_SlicedChanged);
          }
        }
      }
    }

    private void MediaProperty_SlicedChanged(object sender, EventArgs e)
    {
      // Ignored in the designer, before EndInit, and while this control is itself changing
      // MediaProperty.
      if( !(this.DesignMode || !this.Initialized || this.DisableNotifyCount > 0) )
      {
        // required: TimeLevel -> CutInTimeCode, CutOutTimeCode
        this.ClearPaintCache();
        this.ReadTimeValues();
        this.Invalidate();
      }
    }

    private void MediaProperty_TrimmingChanged(object sender, EventArgs e)
    {
      if( !(this.DesignMode || !this.Initialized || this.DisableNotifyCount > 0) )
      {
        // required: TimeLevel -> CutInTimeCode, CutOutTimeCode
        this.ClearPaintCache();
        this.ReadTimeValues();
        this.Invalidate();
      }
    }

    private void MediaProperty_MediaChanged(object sender, EventArgs e)
    {
      if( !(this.DesignMode || !this.Initialized || this.DisableNotifyCount > 0) )
      {
        // Reset for default Video 00:00 - 00:05
        this.ClearPaintCache();
        // The guard stops the NeedleTime setter from writing the time straight back to
        // MediaProperty.
        ++DisableNotifyCount;
        // Zero and double.MinValue are the sentinels that make FrameRate and EditDurationTime
        // follow the new media instead of earlier overrides.
        this.FrameRate = 0.0;
        this.EditDurationTime = double.MinValue;
        this.NeedleTime = this.MediaProperty.MediaTime;
        --DisableNotifyCount;
      }
    }

    private void MediaProperty_MediaTimeChanged(object sender, EventArgs e)
    {
      if( !(this.DesignMode || !this.Initialized || this.DisableNotifyCount > 0) )
      {
        ++DisableNotifyCount;
        // Copies the media time into the needle; the raised guard keeps the setter from assigning
        // it back.
        this.NeedleTime = this.MediaProperty.MediaTime;
        --DisableNotifyCount;
      }
    }

    private void MediaProperty_MediaRangeChanged(object sender, EventArgs e)
    {
      if( !(this.DesignMode || !this.Initialized || this.DisableNotifyCount > 0) )
      {
        // required: TimeLevel -> MarkInTimeCode, MarkOutTimeCode
        this.ClearPaintCache();
        this.ReadTimeValues();
        this.Invalidate();
      }
    }

    [ Category( "Linking" ) ]
    [ DefaultValue( typeof( MediaPlaybackComponent ), "null" ) ]
    public melveLia.MedullaClr.MediaClr.Service.MediaPlaybackComponent PlaybackService
    {
      get
      { return this.mPlaybackService; }

      set
      { this.mPlaybackService = value; }
    }

    [ Category( "Linking" ) ]
    [ DefaultValue( typeof( MediaBinComponent ), "null" ) ]
    public melveLia.MedullaClr.MediaClr.Service.MediaBinComponent MediaBin
    {
      get
      { return this.mMediaBin; }

      set
      { this.mMediaBin = value; }
    }



    /// <summary>
    /// The color is baked into the cached bitmap, so a change must clear the cache.
    /// </summary>
    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Black")]
    public Color BackgroundColor 
    {
      get { return this.mBackgroundColor; }

      set 
      { 
        if (this.mBackgroundColor != value) 
        {
          this.mBackgroundColor = value;
          
          if( Initialized)
          {
            this.ClearPaintCache();
            this.Invalidate();
          }
        }
      }
    }
    Color mBackgroundColor = Color.Black;

    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Red")]
    public Color NeedleColor 
    {
      // Invalidate is enough because the needle is drawn outside the cached bitmap.
      get { return this.mCurrentNeedleColor; }

      set 
      { 
        if (mCurrentNeedleColor != value) 
        {
          mCurrentNeedleColor = value;

          if( Initialized)
            Invalidate();
        }
      }
    }
    Color mCurrentNeedleColor = Color.Red;

    [Category("View Design")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public Image NeedleKnobImage 
    {
      get { return this.mCurrentKnobImage; }

      set 
      { 
        if (mCurrentKnobImage != value) 
        {
          mCurrentKnobImage = value;

          if( Initialized)
            Invalidate();
        }
      }
    }

    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Size), "0;0")]
    public Point NeedleKnobOffset 
    {
      get { return mCurrentKnobOffset; }

      set
      { 
        if (mCurrentKnobOffset != value) 
        {
          mCurrentKnobOffset = value;

          if( Initialized)
            Invalidate();
        }
      }
    }

    /// <summary>
    /// Read-only and hidden from the designer; PrvInit fixes the real back color to transparent.
    /// </summary>
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public new Color BackColor 
    {
      get { return base.BackColor; }
    }

    /// <summary>
    /// Applied to tracks when they are added, and by SetParamColorSelectGrayLocked in add mode;
    /// changing it does not recolor existing tracks.
    /// </summary>
    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "DarkTurquoise")]
    public Color DefaultTrackColor 
    {
      get { return this.mDefaultTrackColor; }

      set 
      {
        if (this.mDefaultTrackColor != value) 
        {
          this.mDefaultTrackColor = value;

          if( Initialized)
            this.InvalidateBackground();
        }
      }
    }
    private Color mDefaultTrackColor = Color.DarkTurquoise;

    /// <summary>
    /// Body color for tracks that SetParamColorSelectGrayLocked sets with addMode false.
    /// </summary>
    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Orchid")]
    public Color AlternateTrackColor 
    {
      get { return this.mAlternateTrackColor; }

      set 
      {
        if (this.mAlternateTrackColor != value) 
        {
          this.mAlternateTrackColor = value;

          if( Initialized)
            this.InvalidateBackground();
        }
      }
    }
    private Color mAlternateTrackColor = Color.Orchid;

    /// <summary>
    /// OnPaint copies it into the static Skin.TrackSEFgColor on each rebuild, and that color paints
    /// the edge knobs.
    /// </summary>
    [Category("View Design")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "LightCoral")]
    public Color DefaultSETrackColor 
    {
      get { return this.mDefaultSETrackColor; }

      set 
      {
        if (this.mDefaultSETrackColor != value) 
        {
          this.mDefaultSETrackColor = value;

          if( Initialized)
            this.InvalidateBackground();
        }
      }
    }
    private Color mDefaultSETrackColor = Color.LightCoral;

    /// <summary>
    /// Controls the translucent frame-wide band and the end line beside the needle;
    /// UpdateFromSingleton also overwrites it.
    /// </summary>
    [Category("View Design")]
    [DefaultValue(true)]
    public bool ShowTimeSpan 
    {
      get { return this.mShowTimeSpan; }

      set 
      {
        if (this.mShowTimeSpan != value)
        {
          this.mShowTimeSpan = value;

          if( Initialized)
            this.Invalidate();
        }
      }
    }
    bool mShowTimeSpan = true;

    /// <summary>
    /// Switching rewrites the static row metrics, so every instance changes size.
    /// </summary>
    [Category("View Design")]
    [DefaultValue(false)]
    public bool ShowCompactTracks
    {
      get { return mShowCompactTracks; }

      set
      {
        if( mShowCompactTracks != value)
        {
          mShowCompactTracks = value;

          if( Initialized)
          {
            UpdateCompactTracksMetrics();
            ClearPaintCache();
            Invalidate();
          }
        }
      }
    }
    private bool mShowCompactTracks = false;

#endregion
#region |   Clear timing properties   |

    bool Trimming
    {
      get { return this.MediaProperty.Trimming; }
    }

    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double DisplayPixelPerSecond 
    {
      // With AutoFit, the scale stretches the edit duration across the width inside the padding:
      // an 816-pixel client with 8-pixel side padding and 8 s gives 100 pixels per second, times
      // NoniusScale. A duration of zero or less falls back to the stored scale.
      get 
      {
        if( this.AutoFit )
        {
          double duration = this.EditDurationTime;
          if( duration > 0)
            return NoniusScale * (ClientSize.Width - this.Padding.Horizontal) / duration;
        }

        return NoniusScale * mDisplayPixelPerSecond;
      }

      set 
      {
        // The setter is ignored while AutoFit is on; values below 0.001 are raised to it so
        // divisions by the scale stay finite.
        if( !this.AutoFit )
        {
          value = Math.Max( 0.001, value);

          if (this.mDisplayPixelPerSecond != value)
          {
            this.mDisplayPixelPerSecond = value;
            
            if( Initialized)
            {
              ClearPaintCache();
              UpdateWorkToViewMatrix();
              Invalidate();
            }
          }
        }
      }
    }
    double mDisplayPixelPerSecond = 100.0;
     
    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double DisplayStartTime 
    {
      get { return this.mDisplayStartTime; }
      set 
      {
        if (this.mDisplayStartTime != value) 
        {
          this.mDisplayStartTime = value;
          // The matrix is rebuilt even before EndInit; only the cache clearing and repaint wait
          // for initialization.
          this.UpdateWorkToViewMatrix();

          if( Initialized)
          {
            this.ClearPaintCache();
            Invalidate();
          }
        }
      }
    }
    double mDisplayStartTime;

    [Category("Timing")]    
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    [DefaultValue(25)]
    public double FrameRate 
    {
      get 
      {
        // Zero means not overridden: the media's rate when the media is online, otherwise 29.97.
        if( this.mFrameRate == 0.0)
        {
          if( this.MediaProperty != null && this.MediaProperty.Online)
            return this.MediaProperty.FrameRate.Rate;

          return 29.97;
        }
        return this.mFrameRate;
      }

      set
      {

        // A value equal to the media's own rate is stored as 0, so the property keeps following
        // the media if its rate changes later.
        if( this.MediaProperty != null)
        {
          if( this.MediaProperty.FrameRate.Rate == value)
            value = 0.0;
        }

        if (this.mFrameRate != value)
        {
          this.mFrameRate = value;
        
          if( Initialized)
          {
            this.ClearPaintCache();
            Invalidate();
          }
        }
      }
    }
    double mFrameRate = 0.0;

    /// <summary>
    /// Reads MediaProperty directly, so it needs a linked component.
    /// </summary>
    FrameRate VideoRate
    {
      get { return this.MediaProperty.FrameRate; }
    }

    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double NeedleCursorStep
    { 
      // Zero means one frame; at 25 fps each step is 0.04 s.
      get
      {
        // required: MediaProperty.FrameRate
        if( this.mNeedleCursorStep == 0)
          return ( 1.0 / this.FrameRate);

        return this.mNeedleCursorStep;
      }

      set
      { mNeedleCursorStep = value; }
    }
    double mNeedleCursorStep = 0;

    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double EditStartTime
    {
      get 
      {        
        // double.MinValue means derived from the cached TimeLevel: the media start while trimming,
        // otherwise the cut-in, and 0 with no online media.
        if( mEditStartTime == double.MinValue)
        {
          if( this.MediaProperty != null && this.MediaProperty.Online)
          {
            if( this.MediaProperty.Trimming) 
              return this.TimeLevel.MediaStartTimeCode.Time;
            else
              return this.TimeLevel.CutInTimeCode.Time;
          } 
          else      
            return 0;
        }
        else
          return mEditStartTime;
      }

      set
      {
        if( mEditStartTime != value)
        {
          this.mEditStartTime = value;

          if( Initialized)
          {
            this.ClearPaintCache();
            this.Invalidate();
          }
        }
      }
    }
    double mEditStartTime = double.MinValue;

    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double EditEndTime
    { 
      // Always derived, so it follows any override of the start or the duration.
      get { return this.EditStartTime + this.EditDurationTime; }
    }

    [Category("Timing")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double EditDurationTime
    {
      get 
      {        
        // double.MinValue means derived from TimeLevel; with no online media the view defaults to
        // 5 seconds.
        if( mEditDurationTime == double.MinValue)
        {
          if( this.MediaProperty != null && this.MediaProperty.Online)
          {
            if( this.MediaProperty.Trimming) 
              return (this.TimeLevel.MediaEndTimeCode - this.TimeLevel.MediaStartTimeCode).Time;
            else
              return (this.TimeLevel.CutOutTimeCode - this.TimeLevel.CutInTimeCode).Time;
          }
          else
              return 5.0;  
        }
        else
          return this.mEditDurationTime;
      }

      set
      {
        // A value equal to the media duration is stored as the sentinel, so the property keeps
        // following the media.
        if( this.MediaProperty != null)
        {
          if( this.MediaProperty.Online && 
              this.MediaProperty.MediaDuration == value)
            value = double.MinValue;
        }

        if( this.mEditDurationTime != value)
        {
          this.mEditDurationTime = value;

          if( Initialized)
          {
            this.ClearPaintCache();
            this.Invalidate();
          }
        }
      }
    }
    double mEditDurationTime = double.MinValue;

    [Category("Timing")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool AutoFit 
    {
      get { return this.mAutoFit; }

      set 
      {
        // Switching changes where DisplayPixelPerSecond comes from, so the matrix is rebuilt.
        if (this.mAutoFit != value) 
        {
          this.mAutoFit = value;

          if( Initialized)
          {
            this.ClearPaintCache();
            this.UpdateWorkToViewMatrix();
            Invalidate();
          }
        }
      }
    }
    bool mAutoFit = true;
    
#endregion
#region |   Clear Edit properties   |

    [Category("Edit")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double NeedleTime 
    { 
      get 
      { 
        // double.MinValue means follow MediaTime; the result is always clamped into the edit range
        // by ClaimTimeSE.
        double tm = mNeedleTime;

        if( ( mNeedleTime == double.MinValue) &&
            ( this.MediaProperty != null))
        {
          tm = this.MediaProperty.MediaTime;
        }
        
        return ClaimTimeSE( tm);
      }

      set 
      {        
        if( this.mNeedleTime != value)
        {
          this.mNeedleTime = value;
        
          // Forwarded to MediaProperty only after initialization, outside a guarded update and for
          // a real time; the guard stops MediaTimeChanged from setting the needle back.
          if( Initialized && (DisableNotifyCount <= 0) && 
              ( this.MediaProperty != null) && 
              ( this.mNeedleTime != double.MinValue))
          {
            ++DisableNotifyCount;
            this.MediaProperty.MediaTime = value;

            // With online media the needle goes back to following MediaTime, so the stored value
            // acts only as a request; with offline media it stays as set.
            if( this.MediaProperty.Online)
              this.mNeedleTime = double.MinValue;
            --DisableNotifyCount;
          }
          
          if( Initialized)
          {
            this.Invalidate();
            // Refresh paints synchronously right after the invalidation.
            this.Refresh();
          }
        }
      }
    }
    double mNeedleTime = double.MinValue;

    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public double NoniusScale
    { 
      // Multiplies DisplayPixelPerSecond in both AutoFit and fixed mode; unlike most setters it
      // repaints even before EndInit.
      get { return mNoniusScale; }
      set
      {
        if( this.mNoniusScale != value)
        {
          this.mNoniusScale = value;
          this.ClearPaintCache();
          this.Invalidate();
        }
      }
    }
    private double mNoniusScale = 1.0;

    /// <summary>
    /// An extra 2-pixel margin above and below the track area, inside Padding.
    /// </summary>
    private static Padding InnerDisplayPadding = new Padding( 0, 2, 0, 2);
    
    /// <summary>
    /// The track area in client pixels; a 400 by 100 client with the default padding 8, 4, 8, 4
    /// gives X 8, Y 6, width 384 and height 88.
    /// </summary>
    private Rectangle DisplayBounds
    {
      get { return new Rectangle(this.Padding.Left + InnerDisplayPadding.Left, 
                                this.Padding.Top + InnerDisplayPadding.Top, 
                                this.ClientSize.Width - this.Padding.Horizontal - InnerDisplayPadding.Horizontal, 
                                this.ClientSize.Height - this.Padding.Vertical - InnerDisplayPadding.Vertical); }
    }

    /// <summary>
    /// Built by UpdateWorkToViewMatrix. World X is seconds and world Y is pixel rows counted from
    /// track 0; view coordinates are client pixels.
    /// </summary>
    Matrix mWorldToViewMatrix = new Matrix();
    Matrix mViewToWorldMatrix = new Matrix();
  
    public Matrix WorldToViewMatrix
    { 
      get { return mWorldToViewMatrix; }
      private set { mWorldToViewMatrix = value; } 
    }

    public Matrix ViewToWorldMatrix
    { 
      get { return mViewToWorldMatrix; } 
      private set { mViewToWorldMatrix = value; } 
    }

    /// <summary>
    /// A change clears the cache, and the next paint rebuilds the matrix with the new row offset.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden)]
    public int DisplayStartTrackIndex 
    {  
      get { return mDisplayStartTrackIndex; }

      set 
      {
        if (mDisplayStartTrackIndex != value) 
        {
          mDisplayStartTrackIndex = value;
          this.ClearPaintCache();
          Invalidate();
        }
      }
    }
    int mDisplayStartTrackIndex;

    /// <summary>
    /// Default padding is 8 pixels left and right and 4 pixels top and bottom.
    /// </summary>
    protected override System.Windows.Forms.Padding DefaultPadding
    { get { return new Padding(8, 4, 8, 4); } }

    [Category("Edit")]
    [Browsable(true)]
    [DefaultValue(true)]
    public bool Snapping
    {
      // Raises SnappingChanged on a change after initialization; during drags Alt inverts it (see
      // InternalAutoSnap).
      get { return mSnapping; }

      set
      {
        if( this.mSnapping != value)
        {
          this.mSnapping = value;

          if( Initialized)
            OnSnappingChanged( EventArgs.Empty);
        }
      }
    }
    private bool mSnapping = true;

    [Category("Edit")]
    [Description("Legt fest, ob ein Keyframe auf der Zeitachse verschiebbar ist.")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool KeyframeMoveable 
    {
      // When false, position drags and arrow moves shift only the selected tracks and leave
      // keyframes in place.
      get { return this.mKeyframeMoveable; }

      set 
      { this.mKeyframeMoveable = value; }
    }
    bool mKeyframeMoveable = true;

    [Category("Edit")]
    [Description("Durch das Auswählen eines Keyframes wird auch der entsprechende Track selektiert.")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "false")]
    public bool SelectingKeyframeTrack
    {
      // When true, selecting a keyframe by click also selects the tracks on its row.
      get { return mSelectingKeyframeTrack; }

      set
      { mSelectingKeyframeTrack = value; }
    }
    private bool mSelectingKeyframeTrack = false;

    [Category("Edit")]
    [Description("Das selektierte Objekt wird durch Cursor Left/Right verschoben/verändert")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "false")]
    public bool CursorMoveEnabled
    {
      // When true, Left and Right move the selection by one frame. When false, they step the play
      // position, and with Ctrl they jump to the next snap time.
      get { return mCursorMoveEnabled; }

      set
      { mCursorMoveEnabled = value; }
    }
    private bool mCursorMoveEnabled = false;

    [Browsable(false)]
    public TrackViewControl.ObjectType LastClickedObjectType 
    {
      // Set by mouse presses; SelectAll uses it to choose between tracks and keyframes.
      get { return mLastClickedObjectType; }
      private set { mLastClickedObjectType = value; }
    }
    TrackViewControl.ObjectType mLastClickedObjectType = TrackViewControl.ObjectType.Unknown;

    [Browsable(false)]
    public bool IsAnyTrackSelected
    { 
      get { return Tracks.CountSelected() > 0; }
    }
    [Browsable(false)]
    public bool TracksEmpty
    { 
      get { return Tracks.Count == 0; }
    }
    [Browsable(false)]
    public bool IsAnyKeyframeSelected
    { 
      get { return Keyframes.CountSelected() > 0; }
    }
#endregion
#region |   Svisible  |

    public TrackViewControl.BobCollection TrackBobs
    { get { return Tracks; } }

    public TrackViewControl.BobCollection KeyframeBobs
    { get { return Keyframes; } }

    /// <summary>
    /// HoverBobHit is the bob under the pointer while no button is pressed. EditBobHit is the hit
    /// of the last press and drives drags and double clicks.
    /// </summary>
    BobHitInfo mHoverBobHit = new BobHitInfo();
    BobHitInfo mEditBobHit = new BobHitInfo();
    
    BobHitInfo HoverBobHit
    {
      get { return mHoverBobHit; }
      set { mHoverBobHit = value; }
    }

    BobHitInfo EditBobHit
    {
      get { return mEditBobHit; }
      set { mEditBobHit = value; }
    }
    
    
    EditMode MouseEditMode
    {
      get { return mMouseEditMode; }
      set 
      {
        if( mMouseEditMode != value)
        {
          mMouseEditMode = value;

          // Leaving edit mode clears the explicit needle-hide flag.
          if( mMouseEditMode == EditMode.None)
            InternalHideNeedle = false;

          if( Initialized)
            UpdateCursor();
        }
      }
    }
    
    /// <summary>
    /// The mode that keyboard moves use. Unlike MouseEditMode it is not reset when a drag ends, so
    /// arrow keys keep moving what was last clicked.
    /// </summary>
    EditMode CommonEditMode
    {
      get { return mCommonEditMode; }
      set 
      { 
        if( mCommonEditMode != value)
        {
          mCommonEditMode = value;
        }
      }
    }

    bool SingleFrameMedia
    {
      // True when the edit range is at most 1.1 frames, which is 0.044 s or less at 25 fps; the
      // needle is then hidden.
      get { return EditDurationTime <= 1.1/FrameRate;}
    }
    
    bool InternalHideNeedle 
    {
      // Combines the explicit flag with single-frame media.
      get { return mInternalHideNeedle || SingleFrameMedia; }
      set 
      { 
        if( mInternalHideNeedle != value)
        {
          mInternalHideNeedle = value;
        
          if( Initialized)
            this.Invalidate();
        }
      }
    }

    bool InternalAutoSnap
    {
      get 
      {
        // Holding Alt inverts the Snapping setting while it is held.
        if( (Control.ModifierKeys & Keys.Alt) != 0)
          return !Snapping;
        return Snapping;
      }
    }
    double NoniusTimeOffset
    {
      get 
      { 
        // The media offset time code, or 0 when no media is linked or the offset is disabled or
        // invalid; the frame grid is shifted by it.
        if( this.MediaProperty != null && 
            !TimeCode.IsDisabledOrInvalid( this.MediaProperty.MediaOffsetTimeCode)
          )
          return this.MediaProperty.MediaOffsetTimeCode.Time;
        return 0;
      }
    }

    FrameRate FrameRateRational
    {
      get 
      {
        // Same rules as FrameRate, returned as a rational rate; the NTSC fallback matches the
        // 29.97 that FrameRate returns.
        if(  mFrameRate == 0)
        {
          if( this.MediaProperty != null && this.MediaProperty.Online)
            return this.MediaProperty.FrameRate;
          else
            return melveLia.MedullaClr.MediaClr.FrameRate.RateNtsc2997;
        }
        return melveLia.MedullaClr.MediaClr.FrameRate.From( mFrameRate);
      }
    }

      /// <summary>
      /// Milliseconds from Environment.TickCount; OnMouseMove compares it with the time of the last
      /// press.
      /// </summary>
      int CurrentTickCount { get { return Environment.TickCount; } }
    #endregion
  }
}
