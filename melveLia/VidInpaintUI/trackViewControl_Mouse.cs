/*
 * Holds the conversions between time and pixels, the world-to-view matrix, auto-scrolling, the
 * grid step choice and bob painting, and declares the bob types. Bob is the base of every
 * clickable item: TrackBob for a track's time span, KeyframeBob for a point on a row and
 * TrackSEKnobBob for the start and end handles of the selected track. Each bob reports its view
 * rectangle, whether it overlaps a time window, how far it may move within the edit range and the
 * snap targets, and how to apply a move. The control combines these for hit testing and drags,
 * with world X in seconds and world Y in pixel rows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;

namespace melveLia.VidInpaintUI
{
  using Medulla = melveLia.MedullaClr.Medulla;
  public partial class TrackViewControl
  {
    TrackViewControl.EditMode mMouseEditMode = TrackViewControl.EditMode.None;
    TrackViewControl.EditMode mCommonEditMode = TrackViewControl.EditMode.None;
    bool mInternalHideNeedle = false;

    /// <summary>
    /// Read once and shared by all instances; OnMouseUp compares it against differences of
    /// PerformanceTime.
    /// </summary>
    private static readonly double DoubleClickIntervalTime = Medulla.GetDoubleClickTime();
    
    /// <summary>
    /// Absolute difference of two tick counts.
    /// </summary>
    static int SubTickCount(int a, int b) { if(a < b) return b - a; return a - b; }

    /// <summary>
    /// Clamps into [EditStartTime, EditEndTime]; the needle uses it.
    /// </summary>
    double ClaimTimeSE( double tm)
    {
      return Math.Max( Math.Min( tm, EditEndTime),  EditStartTime );
    }

    /// <summary>
    /// The upper bound is half a frame before the edit end; for an edit range of 0 to 10 s at 25
    /// fps it caps at 9.98.
    /// </summary>
    double ClaimTimeSL( double tm)
    {
      return Math.Max( Math.Min( tm, EditEndTime - (0.5 / FrameRate)),  EditStartTime );
    }

    /// <summary>
    /// The lower bound is one frame after the edit start.
    /// </summary>
    double ClaimTimeFE( double tm)
    {
      return Math.Max( Math.Min( tm, EditEndTime),  EditStartTime + (1/ FrameRate) );
    }

    double RoundTimeToFrame(double time)
    {
      // Rounds to the nearest frame start; 1.23 s at 25 fps is 30.75 frames, which rounds to 31
      // and gives 1.24 s.
      return(System.Math.Floor( time * FrameRate + 0.5) / FrameRate);
    }

    /// <summary>
    /// Inverse of TimeToPixelPosition; with left 8, 100 pixels per second and DisplayStartTime 2, x
    /// = 58 maps to 2.5 s.
    /// </summary>
    double TimeFormPixelPosition( int position)
    {
      Rectangle bounds = this.DisplayBounds;

      return ((position - bounds.Left) / DisplayPixelPerSecond) + DisplayStartTime;
    }
    /// <summary>
    /// Converts a duration to a pixel length without the view offset.
    /// </summary>
    long TimeToPixelOffset( double time)
    {
      return (long) (time * DisplayPixelPerSecond);
    }
    long TimeToPixelOffset( TimeCode tc)
    {
      return TimeToPixelOffset( tc.Time);
    }

    long TimeToPixelPosition( double time)
    {      
      Rectangle bounds = this.DisplayBounds;
      return (long) ((time - DisplayStartTime) * DisplayPixelPerSecond + bounds.Left);
    }

    /// <summary>
    /// Clamped to the range −1000 to 100000 so far-away times still give a usable int for GDI+
    /// drawing.
    /// </summary>
    int TimeToPixelPosition32( double time)
    {
      long pos = TimeToPixelPosition( time);
      
      pos = Math.Max( -1000, pos);
      pos = Math.Min( 100000, pos);

      return (int) pos;
    }

    long TimeToPixelPosition( TimeCode tc)
    {
      return TimeToPixelPosition( tc.Time);
    }

    int TimeToPixelPosition32( TimeCode tc)
    {
      return TimeToPixelPosition32( tc.Time);
    }

    void UpdateWorkToViewMatrix()
    {
      Rectangle bounds = this.DisplayBounds;
      
      // Matrix operations prepend, so points are first shifted by −DisplayStartTime, then scaled
      // to pixels, then moved to the display origin and the vertical scroll. X comes out the same
      // as TimeToPixelPosition computes it.
      Matrix worldToView = new Matrix();
      worldToView.Translate(bounds.Left, bounds.Top + this.AutoScrollPosition.Y - DisplayStartTrackIndex * TrackPitch);
      worldToView.Scale((float)DisplayPixelPerSecond, 1.0f);
      worldToView.Translate(-(float)DisplayStartTime, 0.0f);
      // Cloned before Invert because Invert changes the matrix in place.
      WorldToViewMatrix = worldToView.Clone();
      
      worldToView.Invert();
      this.ViewToWorldMatrix = worldToView;
    }

    internal enum AutoScrollSteps { Pixel, Page};
    void ShowTimePosition( double time, AutoScrollSteps steps)
    {
      // Scrolls only when AutoScroll is on and a window handle exists.
      if( !this.AutoScroll || !IsHandleCreated )
        return;

      int distToBorder = 30;
      int clientWidth = this.ClientSize.Width;

      int minLeftPos = distToBorder + this.Padding.Left;
      int minRightPos = clientWidth - (distToBorder + this.Padding.Right);

      int timePos = TimeToPixelPosition32( time);
      int newPixelPos = 0;

      // A time within 30 pixels plus padding of an edge is moved: Pixel puts it back at that
      // margin and Page puts it at the client center. With width 800, padding 8 and 100 px/s,
      // timePos 790 passes the right margin 762, and Page moves DisplayStartTime by (790 − 400) /
      // 100 = 3.9 s.
      if( timePos < minLeftPos)
      {
        switch( steps)
        {
          case AutoScrollSteps.Pixel: newPixelPos = minLeftPos; break;
          case AutoScrollSteps.Page: newPixelPos = clientWidth / 2; break;
        }
      }
      else if( timePos > minRightPos)
      {
        switch( steps)
        {
          case AutoScrollSteps.Pixel: newPixelPos = minRightPos;  break;
          case AutoScrollSteps.Page: newPixelPos = clientWidth / 2; break;
        }
      }

      // Zero means the time is inside the margins.
      if( newPixelPos != 0)
      {
        double delta = (timePos - newPixelPos) / DisplayPixelPerSecond;
        DisplayStartTime += delta;
    
        // The view never scrolls before time 0.
        if( DisplayStartTime < 0 )
          DisplayStartTime = 0;
      }
    }

    /// <summary>
    /// Chooses how many frames apart the grid lines are, so they stay roughly pixelDistance pixels
    /// apart. Steps are picked from multiples of one second of frames and from 2, 5, 10, 20, 50 or
    /// 100 frames. At 100 px/s and 25 fps a frame is 4 px, so 48 pixels span 12 frames, which
    /// becomes 10.
    /// </summary>
    long GetFrameStep( int pixelDistance)
    {
      long oneFrameP = 1;
      double framePixelPerSecond = (DisplayPixelPerSecond / FrameRate);
      double framesPerDistance = pixelDistance / framePixelPerSecond;
      
      if( framesPerDistance > 1)
      {
        if( framesPerDistance >= (FrameRate * 60)) // 60
          oneFrameP = (long) Math.Ceiling( FrameRate * 60);
        else if( framesPerDistance >= (FrameRate * 30)) // 30
          oneFrameP = (long) Math.Ceiling( FrameRate * 20);
        else if( framesPerDistance >= (FrameRate * 10)) // 10
          oneFrameP = (long) Math.Ceiling(FrameRate * 10);
        else if( framesPerDistance >= (FrameRate * 5)) // 5
          oneFrameP = (long) Math.Ceiling(FrameRate * 5);
        else if( framesPerDistance >= (FrameRate * 2))
          oneFrameP = (long) Math.Ceiling(FrameRate * 2);
        else if( framesPerDistance >= FrameRate)
          oneFrameP = (long) Math.Ceiling(FrameRate);

        // The frame-count floors apply after the seconds steps, and the larger value wins.
        if( framesPerDistance >= 100) // 100
          oneFrameP = Math.Max( 100, oneFrameP);
        else if( framesPerDistance >= 50) // 50
          oneFrameP = Math.Max( 50, oneFrameP);
        else if( framesPerDistance >= 20) // 20
          oneFrameP = Math.Max( 20, oneFrameP);
        else if( framesPerDistance >= 10) // 10
          oneFrameP = Math.Max( 10, oneFrameP);
        else if( framesPerDistance >= 5) // 5
          oneFrameP = Math.Max( 5, oneFrameP);
        else if( framesPerDistance >= 2) // 2
          oneFrameP = Math.Max( 2, oneFrameP);
      }
      
      // Never less than one frame.
      return Math.Max( 1, oneFrameP);
    }

    #region | Drawing |
    /// <summary>
    /// Paints the knobs, then the tracks sorted by row, then the keyframes. Its bounds carry X in
    /// seconds and Y in client pixels, as UpdateBackgroundImage builds them.
    /// </summary>
    void PaintBobs( Graphics g, Matrix worldToViewMatrix, RectangleF bounds )
    {
      // draw result bobs 
      TrackViewControl.ViewInfo vi = TrackViewControl.ViewInfo.From( this);

      // Six pixels expressed in seconds through the matrix's X scale; keyframes closer than this
      // on the same row are drawn as one.
      double clickBonus = 6.0 / worldToViewMatrix.Elements[0];
      double keyframesLastPaintedTime = bounds.Left - clickBonus;
      int keyframesLastTrackNumber = -1;
      TrackViewControl.KeyframeBob lastSelectedKeyframe = null;
      TrackViewControl.KeyframeBob lastUnselectedKeyframe = null;

      foreach( TrackViewControl.Bob b in TrackKnobs)
      {
        if( b.Visible)
          b.Paint( vi, g, worldToViewMatrix, bounds);
      }

      // Sorts the Tracks collection in place, so later enumeration and indexing follow track
      // numbers.
      this.Tracks.SortTrackNumber();

      foreach( TrackViewControl.Bob b in Tracks)
      {
        if( b.Visible)
          b.Paint( vi, g, worldToViewMatrix, bounds);
      }

      foreach( TrackViewControl.Bob bob in Keyframes)
      {
        if( bob.Visible)
        {
          /*
           * Optimization:
           * Draw one bob when keyframes are ...
           *  - on the same track
           *  - overlapping with clickBonus
           * Exception 1: When the unpainted bob is selected, draw this later.
           * Exception 2: When two or more selected bobs exist, draw always another one, not the first.
           */
          TrackViewControl.KeyframeBob keyframe = (TrackViewControl.KeyframeBob)bob;
          // A keyframe more than clickBonus away from the last painted one, or on another row,
          // starts a new cluster and is painted; a deferred selected keyframe from the previous
          // cluster is painted first.
          if( (keyframe.TrackNumber != keyframesLastTrackNumber) ||
              (Math.Abs( keyframe.Time - keyframesLastPaintedTime) > clickBonus) )
          {
            if( lastUnselectedKeyframe != null)
            {
              lastUnselectedKeyframe.Paint( vi, g, worldToViewMatrix, bounds);
              lastUnselectedKeyframe = null;
            }
            keyframesLastPaintedTime = keyframe.Time;
            keyframesLastTrackNumber = keyframe.TrackNumber;
            bob.Paint( vi, g, worldToViewMatrix, bounds);
          }
          else
          {
            // Inside a cluster, a hovered keyframe is painted.
            if( bob.Hover)
            {
              if( lastUnselectedKeyframe != null)
              {
                lastUnselectedKeyframe.Paint( vi, g, worldToViewMatrix, bounds);
                lastUnselectedKeyframe = null;
              }

              bob.Paint( vi, g, worldToViewMatrix, bounds);
            }
            else if( bob.Selected)
            {
              // The first selected keyframe of a cluster is painted at once. Later ones are held
              // in lastUnselectedKeyframe, each replacing the last, and only the one held is
              // painted.
              if( lastSelectedKeyframe == null)
              {
                lastSelectedKeyframe = keyframe;
                bob.Paint( vi, g, worldToViewMatrix, bounds);
              }
              else
              {
                lastUnselectedKeyframe = keyframe;
              }
            }
          }
        }
      }

      // Paints the keyframe still held at the end.
      if( lastUnselectedKeyframe != null )
      {
        lastUnselectedKeyframe.Paint( vi, g, worldToViewMatrix, bounds);
      }
    }
    #endregion

    //=========================================================================================================================
    public abstract class Bob
    {
      /// <summary>
      /// Key in the owning collection; BasicBobCollection.Add overwrites it with the id it is
      /// given.
      /// </summary>
      public System.Guid ID;
      /// <summary>
      /// Changes only through ChangeSelect, so every change can be recorded.
      /// </summary>
      public bool Selected { get; private set; }
      public bool Hover = false;
      public bool Editing = false;
      public bool Marked = false;
      public bool Gray = false;
      public bool Locked = false;
      public bool Visible = true;
      public bool Enabled = true;
      
      /// <summary>
      /// The hit type HitTestAtWindowPosition reports when this bob is hit.
      /// </summary>
      public TrackViewControl.HitType Hit = HitType.None;
      public int TrackNumber = 0;
      
      /// <summary>
      /// Records the ID only on a real change; the HashSet ignores repeats, and a null set records
      /// nothing.
      /// </summary>
      public void ChangeSelect( bool value, System.Collections.Generic.HashSet<System.Guid> changeSet)
      {
        if( Selected != value)
        {
          Selected = value;
          if( changeSet != null)
            changeSet.Add( this.ID);
        }
      }

      /// <summary>
      /// Paint culls by drawBounds, GetViewBounds gives a pixel rectangle, ContainsTimeRange
      /// prefilters hit tests, GetMaxMoveTime limits a requested delta and MoveTime applies it.
      /// </summary>
      public abstract void Paint( ViewInfo ctrl, Graphics g, Matrix worldToViewMatrix, RectangleF drawBounds);
      public abstract RectangleF GetViewBounds( ViewInfo ctrl, Matrix worldToViewMatrix);
      public abstract bool ContainsTimeRange( ViewInfo ctrl, double startTime, double endTime);
      public abstract double GetMaxMoveTime( ViewInfo ctrl, SnapInfo snap, double delta);
      public abstract void MoveTime( double delta);
    }
    
    public class TrackBob : Bob
    {
      public TrackBob()
      {
        Hit = TrackViewControl.HitType.TrackBody;
        TrackingActivated = false;
        KernelVisible = false;
        IsGroup = false;
        IsMember = false;
        AddMode = true;
      }
      public double StartTime;
      public double DurationTime;
      
      /// <summary>
      /// When set, the track is painted orange and the ready range is drawn over it.
      /// </summary>
      public bool TrackingActivated;
      
      public bool IsGroup;
      public bool IsMember;
      public bool AddMode;

      public double TrackingReadyStartTime;
      public double TrackingReadyDurationTime;

      public melveLia.VidInpaintServive.VisibleDesciption[] VisibleDsc;
      public melveLia.MedullaClr.MediaClr.TimeCode[] KeyframeTimecodes;

      /// <summary>
      /// When KernelVisible is set, the body outside the kernel range is cross-hatched.
      /// </summary>
      public bool KernelVisible;
      public double KernelStartTime;
      public double KernelDurationTime;

      public System.Drawing.Color BodyColor = System.Drawing.Color.PaleGreen;

      /// <summary>
      /// The row's world y is trackNumber × TrackPitch. Spans narrower than 6 scaled pixels are
      /// widened evenly about their center, so a 2-pixel span grows by 2 on each side to 6.
      /// </summary>
      static RectangleF ViewBoundsFromTimeRange( Matrix worldToViewMatrix, int trackNumber, double start, double duration, bool isGroup, bool isMember)
      {
        int y = trackNumber * TrackPitch;
        int h = TrackHeight;
        PointF[] p = new PointF[] { new PointF( (float) start, y), new PointF( (float)(start + duration), y + h) };
        worldToViewMatrix.TransformPoints( p);
        PointF lt = p[0];
        PointF rb = p[1];
        float w = rb.X - lt.X;

        int min = HighDpiSupport.ToPixelDisplay( 6);

        if( w < min)
        {
          w = min - w;
          lt.X -= w/2;
          rb.X += w/2;
          w = rb.X - lt.X;
        }

        return new RectangleF( lt.X, lt.Y, w, rb.Y - lt.Y);
      }

      public override RectangleF GetViewBounds( ViewInfo ctrl, Matrix worldToViewMatrix)
      {
        return ViewBoundsFromTimeRange( worldToViewMatrix, TrackNumber, StartTime, DurationTime, this.IsGroup, this.IsMember);
      }

      public override bool ContainsTimeRange( ViewInfo ctrl, double startTime, double endTime)
      {
        // Inclusive overlap test.
        return startTime <= ( StartTime + DurationTime) && StartTime <= endTime;
      }

      public override void Paint( ViewInfo ctrl, Graphics g, Matrix worldToViewMatrix, RectangleF drawBounds)
      {
        // Horizontal culling is in seconds because drawBounds carries world X; vertical culling is
        // in pixels.
        if( drawBounds.Left > (this.StartTime + this.DurationTime) || drawBounds.Right < this.StartTime)
          return;

        RectangleF viewBounds = ViewBoundsFromTimeRange( worldToViewMatrix, TrackNumber, StartTime, DurationTime, this.IsGroup, this.IsMember);
        if( viewBounds.Bottom  < drawBounds.Top || viewBounds.Top > drawBounds.Bottom)
          return;
        
        RectangleF kernelViewBounds = viewBounds;
        Color trackColor = this.BodyColor;
        Skin.ConturType contur = Skin.ConturType.None;
        // The VisibleDsc times become visible or hidden markers, and KeyframeTimecodes become the
        // simple keyframe columns.
        VisibleLocation[] visibleVsc = VisibleLocation.FromDesciptions( worldToViewMatrix, VisibleDsc, this.StartTime, this.DurationTime);
        VisibleLocation[] visibleKeyframes = VisibleLocation.FromDesciptions( worldToViewMatrix, KeyframeTimecodes, this.StartTime, this.DurationTime);
        double pixelPerSecond = worldToViewMatrix.Elements[0];
        // Pixels per frame from the matrix scale; 100 px/s at 25 fps gives 4.
        double pixelPerFrame = ctrl.FrameDuration * pixelPerSecond;

        if( this.KernelVisible)
        {
          kernelViewBounds = ViewBoundsFromTimeRange( worldToViewMatrix, TrackNumber, this.KernelStartTime, this.KernelDurationTime, this.IsGroup, this.IsMember);
          // The kernel is limited to the body.
          kernelViewBounds.Intersect( viewBounds);
        }

        // Color priority is tracking, then gray, then a member in add mode, then a group in add
        // mode, else BodyColor.
        if( this.TrackingActivated)
          trackColor = Color.Orange;
        else if( this.Gray)
          trackColor = Color.Silver;
        else if( this.IsMember && this.AddMode)
          trackColor = Color.Green;
        else if( this.IsGroup && this.AddMode)
        {
          trackColor = Color.DeepSkyBlue;
          // Clears the bob's own KernelVisible field, so the kernel stays hidden on later paints
          // as well, not only in this one.
          KernelVisible = false;
        }

        // Do not show Marm when track too small
        if( TrackHeight > 12)
        {
          // Groups get bricks on the bottom edge and members on both edges.
          if( this.IsGroup)
            contur = Skin.ConturType.BottomBriks;
          else if( this.IsMember)
            contur = Skin.ConturType.BothBriks;
        }

        Skin.DrawTrack( g, viewBounds, pixelPerFrame, kernelViewBounds, visibleVsc, visibleKeyframes, trackColor, contur, KernelVisible, Hover, Enabled, Selected, Editing, Marked, Locked);

        if( this.TrackingActivated)
        {
          RectangleF readyRange = ViewBoundsFromTimeRange( worldToViewMatrix, TrackNumber, this.TrackingReadyStartTime, this.TrackingReadyDurationTime, this.IsGroup, this.IsMember);
          // The ready range is drawn only where it overlaps the body.
          readyRange.Intersect( viewBounds);

          Skin.DrawTrack_Tracking( g, readyRange, trackColor, Hover, Enabled, Selected, Editing, Marked);
        }
      }

      /// <summary>
      /// Snaps the start first; if the start snapped, the end is not tried, so at most one edge
      /// snaps. The result is then clamped so the whole span stays inside the edit range: with an
      /// edit range of 0 to 10, start 8, duration 1.5 and delta +1, the limit 8.5 gives a delta of
      /// 0.5.
      /// </summary>
      public override double GetMaxMoveTime( ViewInfo ctrl, SnapInfo snap, double delta)
      { 
        if( snap != null)
        {
          // first
          double pos_FIRST_images = StartTime + delta;
          double pos_FIRST_snapped = snap.AutoTime( pos_FIRST_images);

          if( pos_FIRST_images != pos_FIRST_snapped)
          {
            snap = null;
            // The snap offset is added to the delta; a start at 2.97 snapping to 3.0 adds 0.03.
            delta += pos_FIRST_snapped - pos_FIRST_images;
          }
        }

        if( snap != null)
        {
          // last
          double pos_LAST_images = StartTime + DurationTime + delta;
          double pos_LAST_snapped = snap.AutoTime( pos_LAST_images);

          if( pos_LAST_images != pos_LAST_snapped)
          {
            snap = null;
            delta += pos_LAST_snapped - pos_LAST_images;
          }
        }
        
        // general
        if (delta > 0 ) 
        {
          double last_displ = StartTime + delta;
          double last_clip = ctrl.EditEndTime - DurationTime;
          if (last_displ > last_clip) 
          {
            delta = last_clip - StartTime;
          }
        } 
        else 
        {
          double first_displ = StartTime + delta;
          if (first_displ < ctrl.EditStartTime) 
          {
            delta = ctrl.EditStartTime - StartTime;
          }
        }

        return delta;
      }
      
      public override void MoveTime( double delta)
      {
        StartTime += delta;
      }

    }

    public class KeyframeBob : Bob
    {
      public KeyframeBob()
      {
        Hit = TrackViewControl.HitType.KeyframeBody;
      }
      /// <summary>
      /// The start of the keyframe's frame, in seconds.
      /// </summary>
      public double Time;

      public override RectangleF GetViewBounds( ViewInfo ctrl, Matrix worldToViewMatrix)
      {
        // Centered vertically on the row and horizontally on the middle of its frame; row 2 with
        // pitch 18 and height 16 gives y = 44.
        int y = TrackNumber * TrackPitch + TrackHeight / 2;
        PointF[] p = new PointF[] { new PointF( (float) (Time + ctrl.FrameDuration * 0.5), y) };
        worldToViewMatrix.TransformPoints( p); 

        return new RectangleF( p[0].X - TrackViewControl.KeyframeWidth / 2, p[0].Y - TrackViewControl.KeyframeHeight / 2, TrackViewControl.KeyframeWidth, TrackViewControl.KeyframeHeight);
      }

      public override bool ContainsTimeRange( ViewInfo ctrl, double startTime, double endTime)
      {
        // Counts the keyframe's whole frame as its extent.
        return startTime <= (Time + ctrl.FrameDuration) && Time <= endTime;
      }

      public override void Paint( ViewInfo ctrl, Graphics g, Matrix worldToViewMatrix, RectangleF drawBounds)
      {
        if( drawBounds.Left > (this.Time + ctrl.FrameDuration) || drawBounds.Right < this.Time)
          return;

        int y = TrackNumber * TrackViewControl.TrackPitch + TrackHeight / 2;
        PointF[] p = new PointF[] { new PointF( (float) (Time + ctrl.FrameDuration * 0.5), y) };
        worldToViewMatrix.TransformPoints( p);
        
        PointF viewBounds = p[0];
        
        // Vertical culling uses only the center point.
        if( viewBounds.Y < drawBounds.Top || viewBounds.Y > drawBounds.Bottom)
          return;

        Skin.DrawKeyframe( g, viewBounds, this.Selected, Hover, Enabled, Editing);
      }

      public override double GetMaxMoveTime( ViewInfo ctrl, SnapInfo snap, double delta)
      { 
        double pos_images = Time + delta;
        if( snap != null)
          pos_images = snap.AutoTime( pos_images);

        if (delta > 0 ) 
        {
          // The latest allowed time is one frame before the edit end, and the earliest is the edit
          // start.
          double last_clip = ctrl.EditEndTime - (1.0 / ctrl.FrameRate);
          if (pos_images > last_clip) 
          {
            delta = last_clip - Time;
          }
        } 
        else 
        {
          double first_clip = ctrl.EditStartTime;
          if (pos_images < first_clip) 
          {
            delta = first_clip - Time;
          }
        }
        
        return delta;
      }

      public override void MoveTime( double delta)
      {
        Time += delta;
      }
    }

    public class TrackSEKnobBob : Bob
    {
      /// <summary>
      /// The track whose edge this knob drags; the knob keeps no times of its own.
      /// </summary>
      public TrackBob Track;
      public TrackSEKnobBob( TrackBob track, HitType hit)
      {
        Track = track;
        Hit = hit;
      }

      public override RectangleF GetViewBounds( ViewInfo ctrl, Matrix worldToViewMatrix)
      {
        // Locked tracks give an empty rectangle and paint no knob.
        if( Track.Locked)
          return RectangleF.Empty;

        // The knob is 7 scaled pixels wide and sits outside the start edge or outside the end
        // edge.
        int w = HighDpiSupport.ToPixelDisplay( 7);
        PointF[] p;

        int y = Track.TrackNumber * TrackPitch;
        if( Hit == HitType.TrackStart)
          p = new PointF[] { new PointF( (float) Track.StartTime, y) };
        else
          p = new PointF[] { new PointF( (float)(Track.StartTime + Track.DurationTime), y) }; 
        
        worldToViewMatrix.TransformPoints( p);  

        if( Hit == HitType.TrackStart)
          return new RectangleF( p[0].X - w, p[0].Y, w, TrackHeight);
        else
          return new RectangleF( p[0].X, p[0].Y, w, TrackHeight);
      }

      public override bool ContainsTimeRange( ViewInfo ctrl, double startTime, double endTime)
      {
        return startTime <= ( Track.StartTime + Track.DurationTime) && Track.StartTime <= endTime;
      }

      public override void MoveTime( double delta)
      {
        // Moving the start also shortens the duration by the same amount, so the end stays fixed.
        if( Hit == HitType.TrackStart)
        {
          Track.StartTime += delta;
          Track.DurationTime -= delta; 
        }
        else
          Track.DurationTime += delta;
      }

      /// <summary>
      /// Keeps the track at least two frames long and inside the edit range. At 25 fps two frames
      /// are 0.08 s, so dragging the start of a track from 1.0 to 2.0 s by +1.0 hits the limit
      /// 1.92, and the delta becomes 0.92.
      /// </summary>
      public override double GetMaxMoveTime( ViewInfo ctrl, SnapInfo snap, double delta)
      {
        double frameTime = 2.0 / ctrl.FrameRate; // at least two frame duration
        double trackStart = Track.StartTime;
        double trackEnd = Track.StartTime + Track.DurationTime;
        double start = Track.StartTime;
        double end = Track.StartTime + Track.DurationTime;
        
        if( Hit == HitType.TrackStart)
        {
          trackStart += delta;
          
          if( snap != null)
          {
            double snapped = snap.AutoTime( trackStart);
            delta += snapped - trackStart; 
            trackStart = snapped;
          }

          if (delta > 0)
          {
            double maxClipEnd = end - frameTime; 
            if (trackStart > maxClipEnd)
            {
              delta = maxClipEnd - Track.StartTime;
            }
          } 
          else 
          {
            double minClipStart = ctrl.EditStartTime; 
            if (trackStart < minClipStart)
            {
              delta = minClipStart - Track.StartTime;
            }
          }
        } 
        else 
        {
          trackEnd += delta;
          
          if( snap != null)
          {
            double snapped = snap.AutoTime( trackEnd);
            delta += snapped - trackEnd;
            trackEnd = snapped;
          }

          if (delta > 0) 
          {
            double maxClipEnd = ctrl.EditEndTime;
            if (trackEnd > maxClipEnd)
            {
              delta = maxClipEnd - end;
            }
          } 
          else 
          {
            double minClipStart = start + frameTime; 
            if (trackEnd < minClipStart)
            {
              delta = minClipStart - end;
            }
          }
        }

        return delta;
      }

      public override void Paint( ViewInfo ctrl, Graphics g, Matrix worldToViewMatrix, RectangleF drawBounds)
      {
        // Locked tracks show no knobs.
        if( Track.Locked)
          return;

        RectangleF viewBounds = GetViewBounds( ctrl, worldToViewMatrix);
        Skin.DrawTrackSEKnob( g, viewBounds, this.Selected, Hover, Enabled, Editing, Hit);
      }
    }
  }
}
