/*
 * Hosts the timeline control's lifecycle, events and input handling. A mouse press hit-tests
 * tracks, keyframes and edge knobs, updates the selection and sets MouseEditMode. OnMouseMove then
 * uses that mode to drag bobs, resize a track or scrub the play position, and OnMouseUp ends the
 * edit and drops the cached snap times. Standard double-click is switched off, so OnMouseUp
 * detects double clicks from the timing and position of the last two presses. Painting copies a
 * cached background bitmap, which ClearPaintCache discards and OnPaint rebuilds, and draws the
 * needle on top. Keys drive frame stepping, track navigation, in and out points and playback, and
 * they raise clipboard and delete events for the host to act on.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

using melveLia.VidInpaintServive;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.VidInpaintUI
{
  using Medulla = melveLia.MedullaClr.Medulla;
  public partial class TrackViewControl : System.Windows.Forms.UserControl, System.ComponentModel.ISupportInitialize
  {

#region| Constructors & Destructor |
    public TrackViewControl( )
    {
      // Switched off so Windows Forms raises no double click of its own; OnMouseUp builds one from
      // the last two presses.
      SetStyle( ControlStyles.StandardDoubleClick, false);

      InitializeComponent();
      
      PrvInit();
    }

    void PrvInit( )
    {
      // Double buffering and redraw on resize avoid flicker; OnPaint copies the cached bitmap over
      // the whole client area.
      SetStyle( ControlStyles.OptimizedDoubleBuffer, true );
      SetStyle( ControlStyles.ResizeRedraw, true );
      SetStyle( ControlStyles.SupportsTransparentBackColor, true );
      // Set through base because the class redeclares BackColor as a read-only property.
      base.BackColor =  Color.Transparent;
      // The metrics are static, so this resets the shared sizes to normal for every instance;
      // EndInit switches to compact later if ShowCompactTracks is set.
      SetupNormalMetrics();
    }

    /// <summary>
    /// Clears the collections, unlinks the components and detaches every subscriber, so the control
    /// keeps no outside references after disposal.
    /// </summary>
    void PrvDispose( )
    {
      Tracks.Clear();
      Keyframes.Clear();
      
      this.PlaybackService = null;
      // Going through the property setter also unhooks the six MediaProperty handlers.
      this.MediaProperty = null;
      this.MediaBin = null;
      
      // Removing the handler drops the singleton's reference to this control through its event.
      MediaSingletonComponent.Singleton.PropertyChanged -= new EventHandler(this.MediaSingleton_PropertyChanged);
      
      this.TimeChanged = null;
      this.SelectedChanged = null;
      
      this.Delete = null;
      this.ShiftDelete = null;
      this.Cut = null;
      this.Copy = null;
      this.Paste = null;
      this.ContextMenu = null;
      
      this.DisplayMetricChanged = null;
      this.SnappingChanged = null;
      this.PrePaint = null;
      this.ToggleHide = null;
    }

    /// <summary>
    /// Between BeginInit and EndInit, setters skip repaints and notifications because Initialized
    /// is false.
    /// </summary>
    public void BeginInit()
    {
      Initialized = false;
    }

    public void EndInit()
    {
      // In the designer the singleton is not subscribed and the metrics and matrix are not
      // computed.
      if (!this.DesignMode) 
      {
        this.UpdateCompactTracksMetrics();
        MediaSingletonComponent.Singleton.PropertyChanged += new EventHandler(this.MediaSingleton_PropertyChanged);
        UpdateWorkToViewMatrix();
        UpdateFromSingleton();
      }
      // Set last, so the calls above still run with redraws suppressed.
      Initialized = true;
    }
#endregion

#region |   Events   |
    /// <summary>
    /// TimeChanged carries the IDs of bobs that moved; SelectedChanged carries the IDs whose
    /// selection flipped.
    /// </summary>
    public event EventHandler<TimeEventArgs> TimeChanged;   
    public event EventHandler<SelectChangeEventArgs> SelectedChanged;

    /// <summary>
    /// Delete, ShiftDelete, Cut, Copy and Paste only signal the request; the control itself removes
    /// or copies nothing.
    /// </summary>
    public event EventHandler Delete;
    public event EventHandler ShiftDelete;

    public event EventHandler Cut;
    public event EventHandler Copy;
    public event EventHandler Paste;
    /// <summary>
    /// PerformContextMenu raises this with screen coordinates in X and Y and no button.
    /// </summary>
    public event MouseEventHandler ContextMenu;
    public event EventHandler ToggleHide;

    public event EventHandler DisplayMetricChanged;
    public event EventHandler SnappingChanged;
    public event EventHandler PrePaint;

    /// <summary>
    /// Each On method raises its event only when a handler is attached.
    /// </summary>
    public void OnSnappingChanged( EventArgs e )
    {
      if( SnappingChanged != null )
        SnappingChanged( this, e );
    }

    public void OnDelete( EventArgs e )
    {
      if( Delete != null )
        Delete( this, e );
    }

    public void OnCut( EventArgs e )
    {
      if( Cut != null )
        Cut( this, e );
    }

    public void OnCopy( EventArgs e )
    {
      if( Copy != null )
        Copy( this, e );
    }

    public void OnPaste( EventArgs e )
    {
      if( Paste != null )
        Paste( this, e );
    }

    public void OnContextMenu( MouseEventArgs e )
    {
      if( ContextMenu != null )
        ContextMenu( this, e );
    }

    public void OnSelectedChanged( SelectChangeEventArgs e ) 
    {
      if( SelectedChanged != null )
        SelectedChanged( this, e );
    }

    public void OnTimeChanged( TimeEventArgs e ) 
    {
      if( TimeChanged != null )
        TimeChanged( this, e );
    }

    public void OnDisplayMetricChanged( EventArgs e )
    {
      if( DisplayMetricChanged != null )
        DisplayMetricChanged( this, e );
    }

    public void OnShiftDelete( EventArgs e )
    {
      if( ShiftDelete != null )
        ShiftDelete( this, e );
    }

    public void OnPrePaint( EventArgs e )
    {
      if( PrePaint != null )
        PrePaint( this, e );
    }

    public void OnToggleHide( EventArgs e )
    {
      if( ToggleHide != null )
        ToggleHide( this, e );
    }

#endregion

#region |   Properties   |

    /// <summary>
    /// False only between BeginInit and EndInit; most setters check it before repainting.
    /// </summary>
    private bool Initialized = true;
    /// <summary>
    /// Tracks holds TrackBob items and Keyframes holds KeyframeBob items. TrackKnobs holds no knobs
    /// or the two TrackSEKnobBob items of the single selected track.
    /// </summary>
    private BobCollection Tracks = new BobCollection();
    private BobCollection TrackKnobs = new BobCollection();
    private BobCollection Keyframes = new BobCollection();
    /// <summary>
    /// Cached copy of MediaProperty.ClippedLevel; ReadTimeValues refreshes it, and it feeds the
    /// edit range and the cut and mark markers.
    /// </summary>
    private MediaPropertyComponent.TimeLevel TimeLevel = new MediaPropertyComponent.TimeLevel(0);

    /// <summary>
    /// Reentrancy counter. While it is above zero, the MediaProperty change handlers do nothing and
    /// NeedleTime does not write back to MediaProperty, so a change does not echo between the two.
    /// </summary>
    private int DisableNotifyCount;
    /// <summary>
    /// The hover bob at the last press; AutoMoveTimeIfSelected moves nothing while it is null.
    /// </summary>
    private Bob LastHitBob;
    /// <summary>
    /// Environment.TickCount at the last press; OnMouseMove waits more than 250 ms after it before
    /// applying drag steps.
    /// </summary>
    private int LastClickTickCount;
    /// <summary>
    /// Index 0 holds the latest press and index 1 the one before; OnMouseUp compares against index
    /// 1 to detect a double click.
    /// </summary>
    private double LastMouseDownTime0;
    private double LastMouseDownTime1;
    private double LastDoubleClickTime;
    private Point LastMouseDownLocation0;
    private Point LastMouseDownLocation1;
    private MouseButtons LastMouseDownButtons;
    /// <summary>
    /// The mStart fields record the press position and its frame-rounded time. Every applied drag
    /// step advances mLastMouseEditTime, so each move passes on only the increment since the last
    /// step.
    /// </summary>
    private Point mLastMouseLocation;
    private Point mStartMouseLocation;
    private double mStartMouseEditTime;
    private double mLastMouseEditTime;

    /// <summary>
    /// Row metrics are static, so all instances share them; SetupNormalMetrics and
    /// SetupCompactMetrics overwrite them.
    /// </summary>
    private static int TrackHeight;
    private static int KeyframeWidth;
    private static int KeyframeHeight;
    private static int TrackPitch;
    private static int MosaicKeyframeSize;

    private System.ComponentModel.IContainer components;

    /// <summary>
    /// None means no drag; the other modes say whether a drag moves the selected bobs, one track
    /// edge or the play cursor.
    /// </summary>
    public enum EditMode { None, MouseMoveBobPosition, MouseMoveBobStart, MouseMoveBobEnd, MouseMoveCursor }

#endregion

#region |   Utilities   |

    /// <summary>
    /// Compact rows use a 7-pixel track on a pitch one pixel taller and square 4-pixel keyframes,
    /// in pixels before HighDpiSupport scaling. MosaicKeyframeSize keeps its previous value.
    /// </summary>
    void SetupCompactMetrics()
    {
      TrackHeight = HighDpiSupport.ToPixelDisplay( 7);
      KeyframeWidth = HighDpiSupport.ToPixelDisplay( 4);

      TrackPitch = TrackHeight + 1;
      KeyframeHeight = KeyframeWidth;
    }

    /// <summary>
    /// Normal rows use a 16-pixel track on an 18-pixel pitch, which leaves a 2-pixel gap that
    /// ConturPolygon uses for the top bricks.
    /// </summary>
    void SetupNormalMetrics()
    {
      TrackHeight = HighDpiSupport.ToPixelDisplay( 16);
      KeyframeWidth = HighDpiSupport.ToPixelDisplay( 10);

      TrackPitch = HighDpiSupport.ToPixelDisplay( 18);
      MosaicKeyframeSize = HighDpiSupport.ToPixelDisplay( 10);
      KeyframeHeight = KeyframeWidth;
    }

    void UpdateCompactTracksMetrics()
    {
      if( ShowCompactTracks)
        SetupCompactMetrics();
      else
        SetupNormalMetrics();
    }
#endregion

#region |   Public   |
    /// <summary>
    /// Discarding the cached bitmap forces OnPaint to rebuild it; a bare Invalidate would only copy
    /// the old image again.
    /// </summary>
    public void InvalidateBackground()
    {
      ClearPaintCache();
      this.Invalidate();
    }

    /// <summary>
    /// The counts are taken at call time and are not kept up to date afterwards.
    /// </summary>
    public Info GetInfo()
    {
      return new Info()
      {
        Tracks = Tracks.Count,
        Keyframes = Keyframes.Count,
        SelectedTracks = Tracks.CountSelected(),
        SelectedKeyframes = Keyframes.CountSelected()
      };
    }

    /// <summary>
    /// Appends the times of all tracks, selected or not, as one more snap list.
    /// </summary>
    public void ExportSnapTimes( List<double[]> times)
    {
      times.Add( GetTrackTimeValues());
    }

    public void UpdateLayoutMetric()
    {
      // Does nothing before the window handle exists.
      if( this.IsHandleCreated)
      {
        UpdateScrollBars();
        // AutoScrollPosition reads back negative offsets but is set with positive ones, so
        // negating re-applies the current position after the minimum scroll size has changed.
        this.AutoScrollPosition = new Point( -this.AutoScrollPosition.X, -this.AutoScrollPosition.Y);
      }
    }

    public void TogglePlayback()
    {
      if( this.PlaybackService != null)
        this.PlaybackService.TogglePlayback();
    }

    public void StopPlayback()
    {
      if( this.PlaybackService != null)
        this.PlaybackService.Stop();
    }

    public void StartPlayback()
    {
      if( this.PlaybackService != null)
        this.PlaybackService.Play();
    }

    /// <summary>
    /// Reads the clipped time level while the guard is raised, so this control's handlers ignore
    /// any change events fired during the read.
    /// </summary>
    void ReadTimeValues()
    {
      try
      {
        ++DisableNotifyCount;
        TimeLevel = this.MediaProperty.ClippedLevel;
      }
      finally
      {
        --DisableNotifyCount;
      }
    }
#endregion

    /// <summary>
    /// Dropping the cache rebuilds the bitmap for the new enabled state; disabling also cancels a
    /// drag in progress.
    /// </summary>
    protected override void OnEnabledChanged( System.EventArgs e )
    {
      ClearPaintCache();
      base.OnEnabledChanged( e );

      if( !this.Enabled )
      {
        MouseEditMode = EditMode.None;
      }
    }

    protected override void OnSizeChanged(System.EventArgs e) 
    {
      // Both the bitmap size and the world-to-view mapping depend on the client size.
      ClearPaintCache();
      UpdateWorkToViewMatrix();
      base.OnSizeChanged(e);
    }

    protected override void OnClientSizeChanged( System.EventArgs e )
    {
      base.OnClientSizeChanged( e );

      // Tells the host that the display metrics changed; nothing is raised during initialization.
      if( Initialized )
        OnDisplayMetricChanged( EventArgs.Empty);
    }

    protected override void OnGotFocus(System.EventArgs e) 
    {
      // Focus changes drop the cache so the next paint rebuilds the bitmap.
      ClearPaintCache();

      if( Initialized )
        this.Invalidate();

      base.OnGotFocus(e);
    }

    protected override void OnLostFocus(System.EventArgs e) 
    {
      ClearPaintCache();

      if( Initialized )
        this.Invalidate();

      base.OnLostFocus(e);
    }

    protected override void OnPaddingChanged(System.EventArgs e) 
    {
      ClearPaintCache();

      if( Initialized )
      {
        // Padding moves DisplayBounds, and the world-to-view matrix is built from DisplayBounds.
        UpdateWorkToViewMatrix();
        this.Invalidate();
      }

      base.OnPaddingChanged(e);
    }

    protected override void OnScroll( ScrollEventArgs se )
    {
      // Scrolling changes the vertical offset that UpdateWorkToViewMatrix reads, so the matrix and
      // the bitmap are rebuilt.
      ClearPaintCache();

      if( Initialized )
      {
        UpdateWorkToViewMatrix();
        this.Invalidate();
      }

      base.OnScroll( se );
    }


    /// <summary>
    /// Left empty so Windows Forms does not clear the area before OnPaint; OnPaint paints the
    /// background itself.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs e) 
    {
    }

    protected override void OnPaint(PaintEventArgs e) 
    {
      // Nothing is drawn until a media property component is linked.
      if( this.MediaProperty == null )
        return ;

      try
      {
        // PrePaint runs before the cache check, so its handlers can still change tracks and the
        // rebuild below will show them.
        OnPrePaint( EventArgs.Empty);

        // A null bitmap means something changed. The matrix, scroll size and marked flags are
        // rebuilt before the bitmap because painting the bitmap reads all three.
        if (BackgroundBitmap == null)
        {
          // Each rebuild copies this instance's knob color into the static skin.
          TrackViewControl.Skin.TrackSEFgColor = DefaultSETrackColor;
          UpdateWorkToViewMatrix();
          UpdateScrollBars();
          UpdateTrackMarkedStatus();
          UpdateBackgroundImage();
        }

        // Paints the parent through the transparent back color before the bitmap is copied on top.
        base.OnPaintBackground(e);
        e.Graphics.DrawImageUnscaledAndClipped(BackgroundBitmap, this.ClientRectangle);
      
        // The needle is drawn live, not cached, so moving it needs no bitmap rebuild.
        if (Enabled && !this.InternalHideNeedle)
          DrawNeedle( e.Graphics, this.NeedleTime, DisplayBounds);
      }
      catch( Exception ex )
      {
        // Exceptions from painting are logged and not rethrown.
        Medulla.DebugException(ex );
      }
    }

    protected override void OnMouseDown(MouseEventArgs e) 
    {
      bool     CTRL = ( ModifierKeys & Keys.Control) != 0; 
      bool     SHIFT = ( ModifierKeys & Keys.Shift) != 0; 
      bool  RIGHT = ( e.Button & MouseButtons.Right) != 0;
      
      // The press time is rounded to a frame so drag deltas start on a frame boundary.
      mLastMouseLocation = e.Location;
      mStartMouseLocation = e.Location;
      mStartMouseEditTime = RoundTimeToFrame( TimeFormPixelPosition( e.X) );
      mLastMouseEditTime = mStartMouseEditTime; 

      // Shifts the previous press into slot 1 before recording this one; OnMouseUp needs the older
      // press to detect a double click.
      LastMouseDownLocation1 = LastMouseDownLocation0;
      LastMouseDownLocation0 = e.Location;
      LastMouseDownButtons = e.Button;
      LastMouseDownTime1 = LastMouseDownTime0;
      LastMouseDownTime0 = melveLia.pSystemClr.Performence.PerformanceTime();

      if (Enabled) 
      {
        // Keeps the bob hit before this press for Shift range selection of keyframes.
        Bob lastBob = LastHitBob;
        this.Focus(); 
        LastClickTickCount = CurrentTickCount;
        
        // EditBobHit comes from a fresh hit test, while LastHitBob is taken from the hover state
        // that OnMouseMove keeps, so the two can differ.
        EditBobHit = HitTestAtWindowPosition( e.Location);       
        if( LastHitBob != HoverBobHit.Bob)
        { 
          // The previously hit bob loses its editing flag.
          if( LastHitBob != null)
            LastHitBob.Editing = false;

          LastHitBob = HoverBobHit.Bob;
        }

        // Every press clears hover and forgets the hover bob.
        if (HoverBobHit.Bob != null) 
        {
          HoverBobHit.Bob.Hover = false;
          HoverBobHit.Bob = null;
          InvalidateBackground();
        }

        // The hit type decides the action; a right click still updates the selection first and
        // then opens the context menu below.
        switch (EditBobHit.Type) 
        {
        case HitType.None:
          // A right click on empty space keeps the selection so the context menu acts on it.
          if (!RIGHT) 
          {
            SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();

            // Everything is deselected, and every changed ID is recorded for one SelectedChanged
            // event.
            Keyframes.SetSelect( false, changeArgs.Keyframes);
            Tracks.SetSelect( false, changeArgs.Tracks);
            UpdateTrackKnobs();
            InvalidateBackground();
            OnSelectedChanged( changeArgs);

            LastClickedObjectType = ObjectType.Unknown;
            
            // With no tracks at all, a press on empty space starts scrubbing the play position;
            // with tracks it ends any edit mode.
            if( Tracks.Count == 0)
            {
              MouseEditMode = EditMode.MouseMoveCursor;
              CommonEditMode = MouseEditMode;
              MouseMoveCursor( mLastMouseEditTime);
            }
            else
            {
              MouseEditMode = EditMode.None;
              CommonEditMode = MouseEditMode;
            }
          } 
          break;

        case HitType.TrackBody:
        case HitType.KeyframeBody: 
          {
            SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();
            LastClickedObjectType = EditBobHit.Type == HitType.TrackBody ? ObjectType.Track : ObjectType.Keyframe;

            // Ctrl toggles the clicked bob without starting a drag. CommonEditMode still becomes
            // MouseMoveBobPosition, so arrow keys can move the selection.
            if( CTRL)
            {
              MouseEditMode = EditMode.None;
              if( !EditBobHit.Bob.Selected)
              {
                SelectedBob( EditBobHit, changeArgs);
                VerticalBringInView( EditBobHit.Bob);
              }
              else if( EditBobHit.Type == HitType.TrackBody)
                EditBobHit.Bob.ChangeSelect( false, changeArgs.Tracks);
              else if( EditBobHit.Type == HitType.KeyframeBody)
                EditBobHit.Bob.ChangeSelect( false, changeArgs.Keyframes);
              
              CommonEditMode = TrackViewControl.EditMode.MouseMoveBobPosition;
            }
            else if ( EditBobHit.Bob.Selected && EditBobHit.Type == HitType.TrackBody)
            {
              // move track
              MouseEditMode = TrackViewControl.EditMode.MouseMoveBobPosition;
              // Pressing a selected track drops all keyframe selection and, without Shift, the
              // selection of other tracks. The clicked track ends up selected, but its ID is still
              // recorded because it was cleared and set again. Selected unlocked tracks are
              // flagged as editing for the drag.
              CommonEditMode = TrackViewControl.EditMode.MouseMoveBobPosition;

              Keyframes.SetSelect( false, changeArgs.Keyframes);
              if( !SHIFT)
                Tracks.SetSelect( false, changeArgs.Tracks);
              EditBobHit.Bob.ChangeSelect( true, changeArgs.Tracks);
              Tracks.SetEditingIfSelected( true);
              VerticalBringInView( EditBobHit.Bob);
            }
            else if( EditBobHit.Type == HitType.KeyframeBody)
            {
              // special key frame select behaviour
              if( !SHIFT || !( lastBob is KeyframeBob))
              {
                // Without Shift, or when the previous hit was not a keyframe, the click starts a
                // new selection.
                Keyframes.SetSelect( false, changeArgs.Keyframes);
                Tracks.SetSelect( false, changeArgs.Tracks);
              }
              else
              {
                // IndexOf returns -1 if lastBob is no longer in the collection; the range then
                // starts at the clicked keyframe.
                int lastIndex = Keyframes.IndexOf( lastBob);
                int keyFrameIndex = Keyframes.IndexOf( EditBobHit.Bob);
                if( lastIndex < 0)
                  lastIndex = keyFrameIndex;
                
                // Reorg selection range
                if( lastIndex > keyFrameIndex)
                {
                  // The indices are swapped so the loop runs from the lower one; a previous index
                  // of 7 and a clicked index of 3 select indices 3 to 7 in collection order.
                  int normIndex = lastIndex;
                  lastIndex = keyFrameIndex;
                  keyFrameIndex = normIndex;
                }

                // Select range
                for( int index = lastIndex; index <= keyFrameIndex; ++index)
                  Keyframes[index].ChangeSelect( true, changeArgs.Keyframes);
              }

              // Selects the clicked keyframe and records it if it was not selected yet.
              SelectedBob( EditBobHit, changeArgs);
              Tracks[EditBobHit.Bob.TrackNumber].ChangeSelect( true, changeArgs.Tracks);
              VerticalBringInView( EditBobHit.Bob);

              CommonEditMode = EditMode.MouseMoveBobPosition;
            }
            else
            {
              // A plain click on an unselected track replaces the whole selection.
              Keyframes.SetSelect( false, changeArgs.Keyframes);
              Tracks.SetSelect( false, changeArgs.Tracks);

              // Shift after a track click selects every track whose number lies between the two
              // clicked rows, inclusive and in either order.
              if( SHIFT && ( lastBob is TrackBob))
              {
                TrackBob lastTrackBob = (TrackBob)lastBob;
                TrackBob trackBob = (TrackBob)EditBobHit.Bob;

                this.SelectTrackNumberRange( lastTrackBob.TrackNumber, trackBob.TrackNumber, changeArgs);
              }
              else
              {
                SelectedBob( EditBobHit, changeArgs);
              }
              VerticalBringInView( EditBobHit.Bob);
              CommonEditMode = TrackViewControl.EditMode.MouseMoveBobPosition;
            }

            // One event reports all changes of this press, and the knobs follow the new selection.
            OnSelectedChanged( changeArgs);
            UpdateTrackKnobs();
            InvalidateBackground();
          }
          break;

        // Knob presses set a resize mode; the knob is flagged as editing so it paints in the
        // editing color.
        case HitType.TrackStart:
          MouseEditMode = EditMode.MouseMoveBobStart;
          CommonEditMode = MouseEditMode;
          LastClickedObjectType = ObjectType.Track;
          EditBobHit.Bob.Editing = true;
          InvalidateBackground();
          break;

        case HitType.TrackEnd:
          MouseEditMode = EditMode.MouseMoveBobEnd;
          CommonEditMode = MouseEditMode;
          LastClickedObjectType = ObjectType.Track;
          EditBobHit.Bob.Editing = true;
          InvalidateBackground();
          break;
        }

        // Opened after the selection update so the menu acts on what was just clicked.
        if( RIGHT)
          PerformContextMenu( this.PointToScreen( e.Location));
      }
    }
    
    protected override void OnMouseUp(MouseEventArgs e) 
    {
      // Runs only while the control does its own double-click detection, that is while
      // StandardDoubleClick is off.
      if(!GetStyle(ControlStyles.StandardDoubleClick))
      {
        double time = melveLia.pSystemClr.Performence.PerformanceTime();

        // A double click needs the previous press at the same point with the same buttons within
        // the system interval, and no double click inside the last interval, so a triple click
        // does not fire twice.
        if( (this.LastMouseDownLocation1 == e.Location) && 
            (this.LastMouseDownButtons == e.Button) && 
          (time - this.LastMouseDownTime1 < DoubleClickIntervalTime) && 
            (time - this.LastDoubleClickTime > DoubleClickIntervalTime))
        {
          OnMouseDoubleClick(e);
          this.LastDoubleClickTime = melveLia.pSystemClr.Performence.PerformanceTime();
        }
      }
      
      // Ends any drag and drops the snap lists, so the next gesture rebuilds them from the new
      // positions.
      ApplyMouseEdit();
      ClearSnapTimes();
    }

    protected override void OnMouseMove(MouseEventArgs e) 
    {
      // Drag steps are ignored until more than 250 ms have passed since the last press.
      bool PROCEED = SubTickCount( LastClickTickCount, CurrentTickCount) > 250;
      
      switch (MouseEditMode) 
      {
      case TrackViewControl.EditMode.MouseMoveBobPosition: 
        if( PROCEED)
        {
          // Only the change since the last applied step is passed on; with mLastMouseEditTime at
          // 2.00 and the pointer at 2.13 s at 25 fps, the step rounds to 0.12.
          double deltaTime = RoundTimeToFrame( TimeFormPixelPosition( e.X) - mLastMouseEditTime);
          
          // The limits may shrink the step, so mLastMouseEditTime advances only by what was
          // applied, and the rest is tried again on the next move.
          if( AutoMoveTimeIfSelected( deltaTime, GetSnapInfo(), out deltaTime))
            mLastMouseEditTime += deltaTime;
          
          InvalidateBackground();
        }
        break;

      case TrackViewControl.EditMode.MouseMoveBobStart:    
      case TrackViewControl.EditMode.MouseMoveBobEnd:      
        if( PROCEED)
        {
          double deltaTime = RoundTimeToFrame( TimeFormPixelPosition( e.X) - mLastMouseEditTime);

          // The start knob asks for the left-edge snap list and the end knob for the right-edge
          // list; whichever call comes first in the drag builds the cached lists.
          deltaTime = EditBobHit.Bob.GetMaxMoveTime( TrackViewControl.ViewInfo.From( this), MouseEditMode == EditMode.MouseMoveBobStart ? GetSnapInfo() : GetRightSnapInfo(), deltaTime);
          if (deltaTime != 0) 
          {
            TimeEventArgs args = new TimeEventArgs();        
            EditBobHit.Bob.MoveTime( deltaTime);
            mLastMouseEditTime += deltaTime;
            Tracks.AddTagsIfSelected( args.Tracks);  
            InvalidateBackground();
            OnTimeChanged( args);
          }
        }
        break;

      case TrackViewControl.EditMode.MouseMoveCursor:   
        if( PROCEED)
        {
          // Here the variable holds an absolute time, not a delta: the pointer's frame-rounded
          // time, snapped to the edit range ends and clamped below half a frame before the end.
          double deltaTime = RoundTimeToFrame( TimeFormPixelPosition( e.X));
          SnapInfo snap = GetSnapInfo( false, true, false);

          if( snap != null)
            deltaTime = snap.AutoTime( deltaTime);

          deltaTime = ClaimTimeSL( deltaTime);

          // MediaTime is set only when the time actually changes.
          if( deltaTime != mLastMouseEditTime)
          {
            mLastMouseEditTime = deltaTime;
            MouseMoveCursor( deltaTime);
          }
        }
        break;
      
      default:
        // With no button held, tracks which bob is under the pointer; it repaints and updates the
        // cursor only when that bob changes.
        if( e.Button == MouseButtons.None)
        {
          BobHitInfo mouseOverHit = HitTestAtWindowPosition( e.Location);

          if( mouseOverHit.Bob != HoverBobHit.Bob)
          { 
            if (HoverBobHit.Bob != null) 
              HoverBobHit.Bob.Hover = false;
            
            HoverBobHit = mouseOverHit;
            
            if (HoverBobHit.Bob != null) 
              HoverBobHit.Bob.Hover = true;
            
            InvalidateBackground();
            UpdateCursor();
          }
        }
        break;
      }
      mLastMouseLocation = e.Location;
      
    }

    protected override void OnMouseLeave(System.EventArgs e) 
    {
      // During a drag the hover state and the cursor are left as they are.
      if( this.MouseEditMode == EditMode.None)
      {
        if( HoverBobHit.Bob != null)
        { 
          HoverBobHit.Bob.Hover = false;
          InvalidateBackground();
        };

        UpdateCursor();
      }

      base.OnMouseLeave(e);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e) 
    {
      // Acts on the bob from the last press; each case moves the play position, and a track double
      // click also sets the mark range.
      if( Enabled)
      {
        switch (EditBobHit.Type)
        {
        case HitType.TrackBody:
          TrackBob trb = (TrackBob)EditBobHit.Bob;
          VerticalBringInView( trb);
          // Double-clicking a track sets the mark range to it and moves playback into that range.
          SetMarkRangeToBob( trb);
          break;
        
        case HitType.KeyframeBody:
          KeyframeBob kfb = (KeyframeBob)EditBobHit.Bob;
          MediaProperty.MediaTime = RoundTimeToFrame( kfb.Time);
          break;
        
        case HitType.TrackStart:
          TrackSEKnobBob ksb = (TrackSEKnobBob)EditBobHit.Bob;
          MediaProperty.MediaTime = RoundTimeToFrame( ksb.Track.StartTime);
          break;
        
        case HitType.TrackEnd:
          TrackSEKnobBob ksb2 = (TrackSEKnobBob)EditBobHit.Bob;
          // Goes to the start of the track's last frame; a start of 2.0 s and a duration of 1.0 s
          // at 25 fps give 2.96 s.
          MediaProperty.MediaTime = RoundTimeToFrame( ksb2.Track.StartTime + ksb2.Track.DurationTime - (1.0 / this.FrameRateRational.Rate));
          break;
        
        default: 
          break;
        }
      }
    }

    protected override void OnMouseWheel( MouseEventArgs e)
    {
      // The singleton setting decides which wheel direction steps forward; each wheel event moves
      // one frame whatever the size of Delta.
      int signum =  (MediaSingletonComponent.Singleton.MouseWheelForward) ? 1 : -1;

      if( (e.Delta * signum) > 0)
        FrameForward();
      else
        FrameBackward();
      // Page scrolling recenters the view when the needle leaves the visible margin.
      ShowTimePosition( NeedleTime, AutoScrollSteps.Page);
    }

    protected override void OnPreviewKeyDown( PreviewKeyDownEventArgs e)
    {
      // These keys are claimed as input keys so they reach OnKeyDown instead of moving focus or
      // triggering a dialog button.
      switch( e.KeyCode)
      {
      case Keys.Return:
      case Keys.Escape:
      case Keys.Space:
      case Keys.End:
      case Keys.Home:
      case Keys.Left:
      case Keys.Up:
      case Keys.Right:
      case Keys.Down:
      case Keys.Delete:
      case Keys.A:
      case Keys.I:
      case Keys.O:
        e.IsInputKey = true;
        break;
      case Keys.MediaNextTrack:
      case Keys.MediaPreviousTrack:
        // The media track keys are claimed only when a bin is linked to act on them.
        if( MediaBin != null)
          e.IsInputKey = true;
        break;
      default:
        base.OnPreviewKeyDown( e);
        break;
      }
    }
    
    protected override void OnKeyDown( KeyEventArgs e)
    {
      double auTime = 0.0;
      bool shift = (Control.ModifierKeys & Keys.Shift) != 0; 

      // The ruler service gets the key first; if it handles the key, nothing else happens.
      if( TimelineRulerServiceComponent.PerformKeyDown( e) )
        return;

      switch( e.KeyCode)
      {
        case Keys.Apps:
        {
          // Opens the context menu for the Apps key and marks the key handled.
          Medulla.VerboseEvent(String.Concat("Key: ", e.Modifiers.ToString(), "+", e.KeyCode.ToString()));
          this.PerformContextMenu( this.PointToScreen( this.Location));
          e.Handled = true;
          e.SuppressKeyPress = true;
        }
        break;

        case Keys.Left: // 0x25 LEFT ARROW key
        {
          Medulla.VerboseEvent("OnKeyDown Left");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // With CursorMoveEnabled, the key first tries to move the selection by one frame.
          // AutoMoveTimeIfSelected returns true only in a bob mode of CommonEditMode with a hit
          // bob, so the play position steps only when that is not the case. A move that was tried
          // but limited to zero makes the beep.
          if( CursorMoveEnabled && !AutoMoveTimeIfSelected( -1.0 / FrameRate, null, out auTime))
          {
            FrameBackward();
            ShowTimePosition( NeedleTime, AutoScrollSteps.Page);
          }
          else if( !CursorMoveEnabled)
          {
            // Jump/PositionSlieder
            if( e.Control)
              this.JumpBackward();
            else
              FrameBackward();
          }
          else if( auTime != 0)
            this.InvalidateBackground();
          else
            this.NotPossibleBeep();
          
          this.Refresh();
        }
        break;

        case Keys.Right: // 0x27 RIGHT ARROW key
        {
          Medulla.VerboseEvent("OnKeyDown Right");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Same as Left, with a step of one frame forward.
          if( CursorMoveEnabled && !AutoMoveTimeIfSelected( 1.0 / FrameRate, null, out auTime))
          {
            FrameForward();
            ShowTimePosition( NeedleTime, AutoScrollSteps.Page);
          }
          else if( !CursorMoveEnabled)
          {
            // Jump/PositionSlieder
            if( e.Control)
              this.JumpForward();
            else
              FrameForward();
          }
          else if( auTime != 0)
            this.InvalidateBackground();
          else
            this.NotPossibleBeep();
          
          this.Refresh();
        }
        break;

        case Keys.Up: // 0x26 UP ARROW  key 
        {
          Medulla.VerboseEvent("OnKeyDown Up");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Shift adds the previous track to the selection instead of replacing it.
          SelectAndGotoPrevTrack( shift);
        }
        break;

        case Keys.Down: // 0x28 DOWN ARROW key
        {
          Medulla.VerboseEvent("OnKeyDown Down");
          e.Handled = true;
          e.SuppressKeyPress = true;
          SelectAndGotoNextTrack( shift);
        }
        break;
        
        case Keys.B: // 0x42 
        {
          Medulla.VerboseEvent("OnKeyDown B");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // B and N step one frame and scroll only as far as needed to keep the needle inside the
          // margin.
          FrameBackward();
          ShowTimePosition( NeedleTime, AutoScrollSteps.Pixel);
          this.Refresh();
        }
        break;
        
        case Keys.N: // 0x4E 
        {
          Medulla.VerboseEvent("OnKeyDown N");
          e.Handled = true;
          e.SuppressKeyPress = true;
          FrameForward();
          ShowTimePosition( NeedleTime, AutoScrollSteps.Pixel);
          this.Refresh();
        }
        break;
        
        case Keys.H : // 0x48 
        {
          Medulla.VerboseEvent("OnKeyDown H");
          e.Handled = true;
          e.SuppressKeyPress = true;

          OnToggleHide(EventArgs.Empty);
        }
        break;

        case Keys.Home: // 0x24 HOME key
        {
          Medulla.VerboseEvent("OnKeyDown Home");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Home and End go to the in and out point through MediaProperty; without one they do
          // nothing.
          GoToIn();
          this.Refresh();
        }
        break;

        case Keys.End: // 0x23 END key 
        {
          Medulla.VerboseEvent("OnKeyDown End");
          e.Handled = true;
          e.SuppressKeyPress = true;
          GoToOut();
          this.Refresh();
        }
        break;

        case Keys.Escape: // 0x1B ESC key 
        {
          Medulla.VerboseEvent("OnKeyDown Escape");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Escape ends only the mouse edit state; bobs already moved keep their new times.
          AbortMouseEdit();
        }
        break;

        case Keys.Return: // 0x0D RETURN key 
        case Keys.Space: // 0x20 SPACE key 
        case Keys.MediaPlayPause: // 0xB3 MEDIA_PLAY_PAUSE key 
        {
          Medulla.VerboseEvent("OnKeyDown Toggle Play");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Return, Space and Play/Pause toggle playback; with no playback service linked nothing
          // happens.
          TogglePlayback();
        }
        break;

        case Keys.Play: // 0xFA PLAY key  
        {
          Medulla.VerboseEvent("OnKeyDown Play");
          e.Handled = true;
          e.SuppressKeyPress = true;
          StartPlayback();
        }
        break;

        case Keys.MediaStop: // 0xB2 MEDIA_STOP key
        {
          Medulla.VerboseEvent("OnKeyDown Stop");
          e.Handled = true;
          e.SuppressKeyPress = true;
          StopPlayback();
        }
        break;

        case Keys.I: // 0x49 I key 
        {
          Medulla.VerboseEvent("OnKeyDown I");
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetInAtCurrent();
        }
        break;

        case Keys.O: // 0x4F O key 
        {
          Medulla.VerboseEvent("OnKeyDown O");
          e.Handled = true;
          e.SuppressKeyPress = true;
          SetOutAtCurrent();
        }
        break;

        case Keys.Tab: // 0x09 TAB key 
        {
          Medulla.VerboseEvent("OnKeyDown TAB");
          e.Handled = true;
          e.SuppressKeyPress = true;
          // Tab walks through tracks like the arrows but never adds to the selection.
          if( e.Shift )
            SelectAndGotoPrevTrack( false);
          else
            SelectAndGotoNextTrack( false);
        }
        break;

        case Keys.MediaPreviousTrack: // 0xB1 MEDIA_PREV_TRACK key 
        {
          Medulla.VerboseEvent("OnKeyDown PreviousTrack");
          // The key is marked handled only when the bin actually changed the clip.
          if( (this.MediaBin != null) && this.MediaBin.SelectPredOrFirstClip())
          {
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
        }        
        break;

        case Keys.MediaNextTrack: // 0xB0 MEDIA_NEXT_TRACK key 
        {
          Medulla.VerboseEvent("OnKeyDown NextTrack");
          if( (this.MediaBin != null) && this.MediaBin.SelectNextOrFirstClip())
          {
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
        }
        break;

        case Keys.Delete: // 0x2E DELETE key 
        {
          Medulla.VerboseEvent("OnKeyDown Delete");
          // Shift+Delete raises ShiftDelete directly; plain Delete raises Delete through
          // PerformDelete.
          if( e.Shift )
            OnShiftDelete( EventArgs.Empty);
          else
            PerformDelete();
          e.Handled = true;
          e.SuppressKeyPress = true;
        }
        break;

        case Keys.A: // control 0x41 A key, 
        {
          Medulla.VerboseEvent("OnKeyDown A");
          if( e.Control )
          {
            e.Handled = true;
            e.SuppressKeyPress = true;
            // Ctrl+A selects within the current edit range; the last clicked object type decides
            // whether tracks or keyframes are selected.
            SelectAll( MediaProperty.EditTimeRange);
          }
        }
        break;

        case Keys.X: // control 0x58 X key (shift + delete)
        {
          if( e.Control)
          {
            Medulla.VerboseEvent("OnKeyDown CTRL+X");
            PerformCut();
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
        }
        break;
        case Keys.C: // control 0x43 C key (CTRL+Ins)
        {
          if( e.Control)
          {
            Medulla.VerboseEvent("OnKeyDown CTRL+C");
            PerformCopy();
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
        }
        break;

        case Keys.V: // control 0x56 V key (Shift+Ins)
        {
          if( e.Control)
          {
            Medulla.VerboseEvent("OnKeyDown CTRL+V");
            PerformPaste();
            e.Handled = true;
            e.SuppressKeyPress = true;
          }
        }
        break;
        default:
          base.OnKeyDown( e);
        break;
      }
    }

    public override void Refresh()
    {
      base.Refresh();
    }
    
    private void MediaSingleton_PropertyChanged(object sender, EventArgs e)
    {
      // Re-reads the singleton settings whenever any singleton property changes.
      UpdateFromSingleton();
    }

    #region | V4 |
    protected override void Dispose( bool disposing )
    {
      // PrvDispose runs only on explicit disposal with components set; InitializeComponent always
      // creates components, so that holds after construction.
      if( disposing && ( components != null ) )
      {
        this.PrvDispose();
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion

    /// <summary>
    /// Font-based autoscaling with the container that Dispose checks.
    /// </summary>
    private void InitializeComponent( )
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    }
  }
}
