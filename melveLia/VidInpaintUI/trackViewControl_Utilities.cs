/*
 * Contains the snap search, the snapshot of view settings passed to bobs, the conversion of
 * visibility and keyframe times to pixel positions, and the background rendering with grid, row
 * lines, bobs and cut markers. It also does hit testing, which ranks knobs, short selected tracks,
 * keyframes and tracks in that order. AutoMoveTimeIfSelected limits and applies a move of the
 * selection or of one track edge and raises TimeChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;

using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Public accessible sub-classes   |
    /// <summary>
    /// Positions holds several ascending time lists; Toleranz is the largest distance, in seconds,
    /// that AutoTime snaps across.
    /// </summary>
    public class SnapInfo
    {
      public List<double[]> Positions;
      public double Toleranz;

      /// <summary>
      /// Binary search for the element nearest tm in an ascending array; it returns −1 for an empty
      /// array. For [1, 2, 4] and tm 2.9 the search ends at index 2, then steps back to 1 because 2
      /// is closer than 4.
      /// </summary>
      static int FindNear( double[] TimeValues, double tm)
      {
        int first = 0;
        int last = TimeValues.Length - 1;
        
        
        while( first < last)
        {
          int mid = (first + last) / 2;
          
          if( tm < TimeValues[mid])
            last = mid;
          else if( tm > TimeValues[mid])
            first = mid + 1;
          else
            last = first = mid;
        }
        
        // calc near
        if( last > 0 && Math.Abs( TimeValues[last-1] - tm) < Math.Abs( TimeValues[last] - tm))
          --last; 
        
        return last;
      }

      /// <summary>
      /// Snaps to the closest candidate over all lists that is strictly closer than Toleranz;
      /// otherwise tm comes back unchanged.
      /// </summary>
      public double AutoTime( double tm)
      {
        if( Positions != null)
        {
          double snapTime = tm;
          double minDiff = Toleranz;

          foreach( double[] timesArray in Positions)
          {
            int index = FindNear( timesArray, tm);
            if( index >= 0)
            {
              double rel = Math.Abs( tm - timesArray[ index]);
              if( rel < minDiff)
              { 
                snapTime = timesArray[ index];  
                minDiff = rel;
              }
            }
          }

          tm = snapTime;
        }
        return tm;
      }

      /// <summary>
      /// Looks at up to four candidates around the nearest one, with indices clamped into the
      /// array. It keeps the closest one whose difference tm − candidate lies strictly between
      /// minTol and maxTol, and returns tm unchanged when none qualifies.
      /// </summary>
      public double AutoTime( double tm, double minTol, double maxTol)
      {
        if( Positions != null)
        {
          double snapTime = tm;
          double minDiff = Double.MaxValue;

          foreach( double[] timesArray in Positions)
          {
            int index = FindNear( timesArray, tm);
            if( index >= 0)
            {
              for( int n = index - 2; n < index + 2; ++n)
              {
                double index_time = timesArray[ Math.Min( (timesArray.Length-1), Math.Max( 0, n))]; 

                double diff = tm - index_time;
                if( ( diff < maxTol) && ( diff > minTol))
                {
                  diff = Math.Abs( diff);
                  if( diff < minDiff)
                  { 
                    snapTime = index_time;  
                    minDiff = diff;
                  }
                }
              }
            }
          }

          tm = snapTime;
        }
        return tm;
      }

      /// <summary>
      /// Both bounds are exclusive, so a candidate equal to tm is never chosen, here or in the
      /// backward variant.
      /// </summary>
      public double AutoForwardWithoutCurrent( double tm)
      {
        return AutoTime( tm, 0, Double.MaxValue);
      }

      public double AutoBackwardWithoutCurrent( double tm)
      {
        return AutoTime( tm, Double.MinValue, 0);
      }
    }
    
    /// <summary>
    /// A copy of the control's edit range and frame rate taken at one moment, handed to bob methods
    /// so they need no reference to the control.
    /// </summary>
    public class ViewInfo
    {
      public double EditStartTime;
      public double EditEndTime;
      
      public double FrameRate;
      public double FrameDuration;
      public FrameRate VideoRate;

      public static ViewInfo From( TrackViewControl ctrl)
      {
        ViewInfo vi = new ViewInfo();
        vi.EditStartTime = ctrl.EditStartTime;
        vi.EditEndTime = ctrl.EditEndTime;
        vi.FrameRate = ctrl.FrameRate;
        // Duration of one frame; 0.04 s at 25 fps.
        vi.FrameDuration = 1.0 / vi.FrameRate;
        vi.VideoRate = ctrl.VideoRate;

        return vi;
      }
    }

    /// <summary>
    /// A pixel X and whether the content counts as visible from there on.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Visible:{Visible}  X:{XPixelLocation}")]
    internal class VisibleLocation
    {
      public bool Visible;
      public float XPixelLocation;

      public VisibleLocation()
      {
      }

      public VisibleLocation( float x, bool visible)
      {
        XPixelLocation = x;
        Visible = visible;
      }

      /// <summary>
      /// Uses only the matrix's X scale and X offset; returns null when there are no descriptions,
      /// and DrawTrack then marks nothing.
      /// </summary>
      public static VisibleLocation[] FromDesciptions( Matrix worldToViewMatrix, melveLia.VidInpaintServive.VisibleDesciption[] dsc, double startTime, double durationTime)
      {
        if( dsc == null || dsc.Length == 0)
          return null;

        double offsetX = worldToViewMatrix.OffsetX;
        double scaleX = worldToViewMatrix.Elements[0];
        VisibleLocation[] locations = new VisibleLocation[ dsc.Length];

        for( int n = dsc.Length; --n >= 0; )
        {
          float x = (float)(dsc[n].TimeCode.Time * scaleX + offsetX);
          locations[n] = new VisibleLocation( x, dsc[n].Visible);
        }
        return locations;
      }

      public static VisibleLocation[] FromDesciptions( Matrix worldToViewMatrix, melveLia.MedullaClr.MediaClr.TimeCode[] dsc, double startTime, double durationTime)
      {
        if( dsc == null || dsc.Length == 0)
          return null;

        double offsetX = worldToViewMatrix.OffsetX;
        double scaleX = worldToViewMatrix.Elements[0];
        VisibleLocation[] locations = new VisibleLocation[ dsc.Length];

        for( int n = dsc.Length; --n >= 0; )
        {
          // Disabled or invalid time codes become hidden entries at x = −1.
          if( TimeCode.IsDisabledOrInvalid( dsc[n]))
            locations[n] = new VisibleLocation( -1, false);
          else
          {
            float x = (float)(dsc[n].Time * scaleX + offsetX);
            locations[n] = new VisibleLocation( x, true);
          }
        }
        return locations;
      }
    }
#endregion

#region |   Utilities   |
    /// <summary>
    /// Arcs are drawn in radius-by-radius boxes, so radius acts as the corner diameter; width and
    /// height shrink by one so the outline stays inside bounds.
    /// </summary>
    GraphicsPath CreateRoundRectanglePath( Graphics g, Rectangle bounds, int radius)
    {
      bounds.Width -= 1;
      bounds.Height -= 1;

      GraphicsPath path = new GraphicsPath();
      path.AddArc( bounds.Left, bounds.Top, radius, radius, 180, 90);
      path.AddLine( bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
      path.AddArc( bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
      path.AddLine( bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
      path.AddArc( bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
      path.AddLine( bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
      path.AddArc( bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
      path.AddLine( bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
      path.CloseFigure();
      return path;
    }

    static void DrawTimeBorderBar( Graphics g, Brush b, int x, int width, Rectangle clientBounds)
    {
      g.FillRectangle( b, x, clientBounds.X, width, clientBounds.Height);
    }
      
    /// <summary>
    /// Zigzag down the height, alternating half the width left and right every width pixels; width
    /// 6 over 60 pixels gives 11 points.
    /// </summary>
    static void DrawTimeBorderZack( Graphics g, Pen p, int x, int width, Rectangle clientBounds)
    {
      int w2 = width / 2;
      int parts = 1 + clientBounds.Height / width; 
      Point[] p2 = new Point[parts];
      
      for( int n = 0; n < parts; ++n)
      { 
        p2[ n] = new Point( x + w2 * ( ( n & 1) == 0 ? -1 : +1), clientBounds.Y + n * width);
      }

      g.DrawLines( p, p2);
    }

    void DrawBackground( Graphics g, Rectangle bounds)
    {
      using( Brush b = new SolidBrush( BackgroundColor))
        g.FillRectangle( b, bounds);
    }

    /// <summary>
    /// Rebuilds the cached bitmap: background, grid lines, row lines, bobs, the media end zigzag,
    /// the cut or mark bars, and the dimming outside them.
    /// </summary>
    void UpdateBackgroundImage()
    {
      // Grid lines at least about 48 pixels apart.
      long oneFrameP = GetFrameStep( 48);
      
      Rectangle displayBounds = DisplayBounds;
      Rectangle bounds = this.ClientRectangle;
      
      RectangleF viewBounds;
      Bitmap bm = NewBackgroundBitmap( bounds.Size);

      // Converts the client corners to world time and then replaces Y with client pixels, so the
      // bounds given to PaintBobs mix seconds across with pixels down.
      PointF[] p = new PointF[] { new PointF( (float)bounds.Left, (float)bounds.Top - DisplayStartTrackIndex * TrackPitch), 
                                  new PointF( (float)bounds.Right, (float)bounds.Bottom - DisplayStartTrackIndex * TrackPitch)};
      ViewToWorldMatrix.TransformPoints( p);
      viewBounds = new RectangleF( p[0].X, p[0].Y, p[1].X - p[0].X, p[1].Y - p[0].Y);
      viewBounds.Y = bounds.Y;
      viewBounds.Height = bounds.Height;

      using( Graphics g = Graphics.FromImage( bm))
      {
        Rectangle clientBounds = bounds;
        int pixelLeft = clientBounds.Left;
        int pixelRight = clientBounds.Right;
        // While trimming, the cut points are marked and the media end is the limit; otherwise the
        // mark points and the cut-out are used.
        bool cut = this.MediaProperty.Trimming;
        int pixelCutIn = clientBounds.Left + TimeToPixelPosition32( cut ? TimeLevel.CutInTimeCode : TimeLevel.MarkInTimeCode);
        int pixelCutOut = clientBounds.Left + TimeToPixelPosition32( cut ? TimeLevel.CutOutTimeCode : TimeLevel.MarkOutTimeCode);
        int pixelMediaEnd = clientBounds.Left + TimeToPixelPosition32( cut ? TimeLevel.MediaEndTimeCode : TimeLevel.CutOutTimeCode);
        int cutInOutHalfWidth = cut ? 2 : 2;
        
        // Paint Outside image
        DrawBackground( g, clientBounds);

        DrawNoniusFrameLines( g, displayBounds, Color.FromArgb( 50, Color.Silver), oneFrameP);

        DrawTrackLines( g, displayBounds, Color.FromArgb( ShowCompactTracks ? 60 : 90, Color.Silver));

        PaintBobs( g, this.WorldToViewMatrix, viewBounds);

        // PaintMediaEnd
        if( pixelMediaEnd < clientBounds.Right + 20)
        { 
          using( Pen p3 = new Pen( BackgroundColor, 3))
            DrawTimeBorderZack( g, p3, pixelMediaEnd + 4, 6, clientBounds);
        }
        
        using( Brush b = new SolidBrush( Color.Gray))
        {
          DrawTimeBorderBar( g, b, pixelCutIn - cutInOutHalfWidth, cutInOutHalfWidth, clientBounds);
          DrawTimeBorderBar( g, b, pixelCutOut, cutInOutHalfWidth, clientBounds);
        }

        // Paint mask that perhaps slightly fils inside, disturbing vg
        if( Enabled)
        {
          // While enabled, dims the areas outside the bars with the background color at alpha 80.
          Rectangle in_displayBounds = new Rectangle( pixelLeft, clientBounds.Top + 2, pixelCutIn - pixelLeft - cutInOutHalfWidth, clientBounds.Height - 2);
          Rectangle out_displayBounds = new Rectangle( pixelCutOut + cutInOutHalfWidth, clientBounds.Top + 2, pixelRight - pixelCutOut, clientBounds.Height - 2);
                
          // Both rectangles are clipped to the client area, which uses the same coordinates.
          in_displayBounds.Intersect( clientBounds);
          out_displayBounds.Intersect( clientBounds);

          using( Brush b = new SolidBrush( Color.FromArgb( 80, BackgroundColor)))
          { 
            if( in_displayBounds.Width > 0)
              g.FillRectangle( b, in_displayBounds);
            if( out_displayBounds.Width > 0)
              g.FillRectangle( b, out_displayBounds);
          }
        }
      }
    }

    /// <summary>
    /// Does nothing when the needle lies outside bounds.
    /// </summary>
    void DrawNeedle( Graphics g, double time, Rectangle bounds)
    {
      int needlePos = TimeToPixelPosition32( time);

      if( (needlePos < bounds.Left) || (needlePos > (bounds.Right + 1)))
        return;

      // Frame width in whole pixels; 100 px/s at 25 fps gives 4, so the band is shown.
      int frameWidth = (int)(DisplayPixelPerSecond / FrameRate);
      int frameEndPos = needlePos + frameWidth;

      g.SmoothingMode = SmoothingMode.HighSpeed;

      if( ShowTimeSpan)
      {
        if(  frameWidth > 2)
        { 
          using( Brush b = new SolidBrush( Color.FromArgb( 70, NeedleColor)))
            g.FillRectangle( b, needlePos, bounds.Top, frameWidth, bounds.Height);
        }

        if(  frameWidth >= 1)
        {
          using( Pen p = new Pen( Color.FromArgb( frameWidth <= 3 ? 180 : 180, NeedleColor)))
            g.DrawLine( p, frameEndPos, bounds.Top, frameEndPos, bounds.Bottom);
        }
      }
      using( Pen p = new Pen( NeedleColor))
        g.DrawLine( p, needlePos, bounds.Top, needlePos, bounds.Bottom);
    }

    /// <summary>
    /// Draws vertical lines every frameStep frames across the edit range, shifted by the media
    /// offset. It draws at most 5000 lines and stops at the edit end or past the right edge.
    /// </summary>
    void DrawNoniusFrameLines( Graphics g, Rectangle bounds, Color lineColor, long frameStep)
    {
      using( Pen p = new Pen( lineColor))         
      {
        FrameRate rate = FrameRateRational;
        double displayStart = DisplayStartTime;

        double startOffsetFrames = displayStart * FrameRate;

        double magnetStart = (EditStartTime + NoniusTimeOffset - displayStart) * FrameRate;
        double magnetEnd = (EditEndTime + NoniusTimeOffset - displayStart) * FrameRate;
        
        long oneFrameNoniusInPixel = TimeToPixelOffset( NoniusTimeOffset);
        
        g.SmoothingMode = SmoothingMode.HighSpeed;

	      // Init vor loop
        TimeCode stime = TimeCode.From((long)(magnetStart + startOffsetFrames) * rate.Den, rate.Den, rate.Num);
        long pixelPosition = TimeToPixelPosition( stime) - oneFrameNoniusInPixel;
        
        // Subtracts a whole number of frameStep steps, derived from the pixel position of the edit
        // start, so the lines stay on the same frame grid.
        magnetStart -= Math.Floor( pixelPosition / DisplayPixelPerSecond / (long)(frameStep) * rate.Rate) * frameStep;

        for( long n = 0; n < 5000; ++n)
        {
          double seconds = magnetStart + n * (long)(frameStep);
          if (seconds > magnetEnd) 
            return;

          if( (seconds >= magnetStart) && (seconds <= magnetEnd))
          {   
            TimeCode time = TimeCode.From((long)(seconds + startOffsetFrames) * rate.Den, rate.Den, rate.Num);
            long pixelPosition2 = TimeToPixelPosition( time) - oneFrameNoniusInPixel;
            if ( pixelPosition2 > bounds.Right) 
              return;

            g.DrawLine( p, (float)pixelPosition2, (float)bounds.Top, (float)pixelPosition2, (float)bounds.Bottom);
          }
        }
      }
    }

    /// <summary>
    /// Draws a line under each row and the row number at both sides; labels are skipped when rows
    /// are closer together than the font height, and row 0 gets none.
    /// </summary>
    void DrawTrackLines( Graphics g, Rectangle bounds, Color lineColor)
    {
      g.SmoothingMode = SmoothingMode.HighSpeed;

      using( Font font = new Font(FontFamily.GenericSansSerif, this.Font.Height * 0.8f, 
        FontStyle.Regular, GraphicsUnit.Pixel))
      using( Pen p = new Pen( lineColor))
      {
        int lineDistance = font.Height + 1;
        
        // Starts one pitch above the top, shifted by the vertical scroll, and skips whole rows
        // above the top arithmetically; pitch 18 and startY −40 skip 2 rows and start at −4.
        int startY = bounds.Top - TrackPitch + this.AutoScrollPosition.Y;
        int startTrack = 0;

        if( startY < 0 )
        {
          startTrack = (-startY) / TrackPitch;
          startY += startTrack * TrackPitch;
        }

        int lastWrittenTrack = startY - lineDistance;

        for( int y = startY; y < bounds.Bottom; y += TrackPitch)
        {
          if( (y - lastWrittenTrack) >= lineDistance )
          {          
            int drawNumber = startTrack + this.DisplayStartTrackIndex;
            if( drawNumber > 0 )
            { 
              String s = drawNumber.ToString();
              SizeF sz = g.MeasureString( s, font);
              g.DrawString( s, font, Brushes.DarkGray, bounds.Left + 8, y - 1);
              g.DrawString( s, font, Brushes.DarkGray, bounds.Right - 8 - sz.Width, y - 1);
              lastWrittenTrack = y;
            }
          }
          g.DrawLine( p, bounds.Left, y + TrackHeight, bounds.Right, y + TrackHeight);
          ++ startTrack;
        }
      }
    }

#endregion
#region |   Mouse   |
    /// <summary>
    /// Type is None and Bob is null when nothing was hit.
    /// </summary>
    class BobHitInfo
    {
      public HitType Type;
      public Bob Bob;
    }

    /// <summary>
    /// Returns 0 when p lies inside the bob and the horizontal gap when p is within CatchRadius of
    /// a side; otherwise float.MaxValue. A 2-pixel band is added above and below.
    /// </summary>
    float BobHitDistance( TrackViewControl.ViewInfo vi, TrackViewControl.Bob b, Point p, int CatchRadius, double startTime, double endTime)
    {
      float minDistance = float.MaxValue;
      int clickBonus = 2;

      if( b.Enabled && b.Visible && b.ContainsTimeRange( vi, startTime, endTime))
      {
        RectangleF bobRect = b.GetViewBounds( vi, WorldToViewMatrix );
        
        if( ( p.Y >= (bobRect.Top - clickBonus)) && ( p.Y <= (bobRect.Bottom + clickBonus)))
        {
          if( ( p.X >= bobRect.Left) && ( p.X <= bobRect.Right))
              minDistance = 0;
          else if( ( p.X >= (bobRect.Left - CatchRadius)) && ( p.X < bobRect.Left))
            minDistance = bobRect.Left - p.X;
          else if( ( p.X <= (bobRect.Right + CatchRadius)) && ( p.X >= bobRect.Right))
            minDistance = p.X - bobRect.Right;
        }
      }  

      return minDistance;
    }

    /// <summary>
    /// Ranks candidates in this order: knobs; selected tracks shorter than five times the search
    /// window, which may replace a knob; keyframes; then all tracks. Only distances under 1000
    /// count, and on ties the earlier bob wins.
    /// </summary>
    BobHitInfo HitTestAtWindowPosition( Point p)
    {
      BobHitInfo result = new BobHitInfo();
      TrackViewControl.ViewInfo vi = TrackViewControl.ViewInfo.From( this);
      TrackViewControl.Bob bob = null;
      
      float minDistance = 1000;

      // A window of 8 pixels to each side, converted to seconds, prefilters the bobs by time.
      PointF[] p2 = new PointF[] { new PointF( p.X - 8, p.Y), new PointF( p.X + 8, p.Y) };
      ViewToWorldMatrix.TransformPoints( p2);
      double startTime = p2[0].X;
      double endTime = p2[1].X;

      if( bob == null)
      {
        foreach( TrackViewControl.Bob b in TrackKnobs)
        {
          float distance = BobHitDistance( vi, b, p, 8, startTime, endTime);

          if( distance < minDistance)
          {
            minDistance = distance;
            bob = b;
          }
        }
      }

      if( bob != null)
      {
        foreach( TrackViewControl.Bob b in Tracks)
        {
          if( b.Selected)
          { 
            TrackViewControl.TrackBob trackBob = (TrackViewControl.TrackBob)b;

            // At 100 px/s the window is 0.16 s, so only selected tracks shorter than 0.8 s are
            // considered, and one shorter than 0.16 s takes the hit even when it is farther away.
            if( trackBob.DurationTime < (endTime - startTime) * 5)
            {
              float distance = BobHitDistance( vi, b, p, 8, startTime, endTime);

              if( distance < minDistance)
              {
                minDistance = distance;
                bob = b;
                break;
              }
              else if( trackBob.DurationTime < (endTime - startTime) )
              { 
                bob = b;
                break;
              }
            }
          }
        }
      }

      if( bob == null)
      {
        foreach( TrackViewControl.Bob b in Keyframes)
        {
          float distance = BobHitDistance( vi, b, p, 8, startTime, endTime);

          if( distance < minDistance)
          {
            minDistance = distance;
            bob = b;
          }          
        }
      }

      if( bob == null)
      {
        foreach( TrackViewControl.Bob b in Tracks)
        {
          float distance = BobHitDistance( vi, b, p, 8, startTime, endTime);

          if( distance < minDistance)
          {
            minDistance = distance;
            bob = b;
          }          
        }
      }

      if( bob != null )
      {
        result.Bob = bob;
        result.Type = bob.Hit;
      }
      return result;
    }

    /// <summary>
    /// Limits and applies a move according to CommonEditMode. It returns true when a bob mode
    /// applied with a hit bob, and realDelta gets the delta actually used, which is 0 in None mode.
    /// </summary>
    bool AutoMoveTimeIfSelected( double delta, SnapInfo snap, out double realDelta)
    {
      bool returnBool = false;
      switch( CommonEditMode)
      {
      case EditMode.None:
        delta = 0;
        break;
      case EditMode.MouseMoveBobPosition:
        if( LastHitBob != null)
        {
          TrackViewControl.ViewInfo vi = TrackViewControl.ViewInfo.From( this);
          returnBool = true;
          if( delta > 0)
          {
            // Every selected keyframe and track limits the move, locked ones included; for a
            // positive delta the smallest limit wins, for a negative one the largest.
            delta = Math.Min( Keyframes.GetMaxMoveTimeIfSelected( vi, snap, delta), Tracks.GetMaxMoveTimeIfSelected( vi, snap, delta));
          }
          else
          {
            delta = Math.Max( Keyframes.GetMaxMoveTimeIfSelected( vi, snap, delta), Tracks.GetMaxMoveTimeIfSelected( vi, snap, delta));
          }
          if( !LastHitBob.Editing && !LastHitBob.Locked)
          {
            LastHitBob.Editing = true;
            InvalidateBackground();
          }

          if (delta != 0) 
          {
            TimeEventArgs args = new TimeEventArgs();
            // With KeyframeMoveable off, keyframes stay where they are while tracks move.
            if( this.KeyframeMoveable)
            { 
              Keyframes.MoveTimeIfSelected( delta);
              Keyframes.AddTagsIfSelected( args.Keyframes);  
            }
            Tracks.MoveTimeIfSelected( delta);
            Tracks.AddTagsIfSelected( args.Tracks);
            // When no bob was selected nothing moved, so no event is raised and the delta is
            // reported as zero.
            if( args.Tracks.Count > 0 || args.Keyframes.Count > 0)
              OnTimeChanged( args);
            else
              delta = 0;            
          }
        }
        break;

      case EditMode.MouseMoveBobStart:    
      case EditMode.MouseMoveBobEnd:      
        if( LastHitBob != null)
        {
          returnBool = true;
          if( !LastHitBob.Editing)
          {
            LastHitBob.Editing = true;
            InvalidateBackground();
          }

          delta = LastHitBob.GetMaxMoveTime( TrackViewControl.ViewInfo.From( this), snap, delta);
          if (delta != 0) 
          {
            TimeEventArgs args = new TimeEventArgs();        
            EditBobHit.Bob.MoveTime( delta);
            mLastMouseEditTime += delta;
            Tracks.AddTagsIfSelected( args.Tracks);  
            InvalidateBackground();
            OnTimeChanged( args);
          }
        }
        break;

      case EditMode.MouseMoveCursor:     
        break;
      }
      realDelta = delta;
      return returnBool;
    }
#endregion
  }
}
