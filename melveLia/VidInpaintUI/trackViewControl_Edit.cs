/*
 * Provides the editing helpers: ending mouse edits, moving the play position, Select All, raising
 * the clipboard and delete events, choosing the cursor, sizing the scroll area, scrolling a bob
 * into view and setting the mark range from a track. Bob times change while the drag is still
 * running, so ending an edit only clears the editing flags and the mode. Clipboard and delete
 * actions only raise events for the host.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Media;

using melveLia.VidInpaintServive;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Methodes   |
    /// <summary>
    /// Clears the editing flags on all three collections and returns to no mouse mode;
    /// CommonEditMode stays as it is. Update forces the repaint at once.
    /// </summary>
    void AbortMouseEdit()
    {
      if( MouseEditMode != EditMode.None)
      {
        Keyframes.SetEditing( false);
        Tracks.SetEditing( false);
        TrackKnobs.SetEditing( false);

        MouseEditMode = EditMode.None;
        UpdateCursor();
        InvalidateBackground();
        this.Update();
      }
    }

    /// <summary>
    /// Moves are applied during the drag, so finishing an edit does the same as aborting it.
    /// </summary>
    void ApplyMouseEdit()
    {
      AbortMouseEdit();
    }

    void NotPossibleBeep()
    {
      SystemSounds.Beep.Play();
    }

    void MouseMoveCursor( double time)
    {
      if( this.MediaProperty == null)
        return;

      using( new ComponentFactory.Krypton.Toolkit.WaitCursorSpan())
      {
        // The time is clamped between the media's first and last time code before MediaTime is
        // set.
        time = Math.Min( time, this.MediaProperty.MediaLastTimeCode.Time);
        time = Math.Max( time, this.MediaProperty.MediaStartTimeCode.Time);
        this.MediaProperty.MediaTime = time;
      }
    }

#endregion

#region |   Edit   |

    public void SelectAll( melveLia.MedullaClr.MediaClr.TimeBounds timeRange)
    {
      bool changed = false;
      bool hasTimeRange = !melveLia.MedullaClr.MediaClr.TimeBounds.IsDisabledOrInvalid( timeRange);

      SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();
      // After a keyframe click, Select All selects keyframes, but only on tracks that are already
      // selected; otherwise it adds every unselected track that overlaps the range.
      if( LastClickedObjectType == ObjectType.Keyframe)
      {
        foreach( TrackViewControl.Bob b in Tracks)
        {
          // Key frames only on selected tracks
          if( b.Selected)
            if( SelectTrackKeyframes( b.TrackNumber, true, timeRange, changeArgs))
              changed = true;
        }
      }
      else
      {
        foreach( TrackViewControl.Bob b in Tracks)
        {
          if( b.Selected)
            continue;
          TrackViewControl.TrackBob tb = (TrackViewControl.TrackBob)b;

          if( hasTimeRange)
          {
            // A track is taken when it overlaps the range at all; with a range of 5 to 8 s, a
            // track from 4 to 6 s is selected.
            if(  tb.DurationTime + tb.StartTime < timeRange.Start.Time)
              continue;

            if( tb.StartTime > timeRange.End.Time)
              continue;
          }

          tb.ChangeSelect( true, changeArgs.Tracks);
          changed = true;
        }
      }

      // The knobs, the repaint and the event happen only when something changed.
      if( changed)
      {
        UpdateTrackKnobs();
        InvalidateBackground();
        OnSelectedChanged( changeArgs);
      }
    }

    void PerformCopy()
    {
      OnCopy( EventArgs.Empty);
    }

    void PerformCut()
    {
      OnCut( EventArgs.Empty);
    }

    void PerformPaste()
    {
      OnPaste( EventArgs.Empty);
    }

    void PerformDelete()
    {
      OnDelete( EventArgs.Empty);
    }

    void PerformContextMenu( Point screenPoint)
    {
      // The menu point travels in X and Y as screen coordinates, with no button.
      OnContextMenu( new MouseEventArgs( MouseButtons.None, 0, screenPoint.X, screenPoint.Y, 0));
    }

    void UpdateCursor()
    {
      // Hand over bodies, a resize arrow over knobs and during edge drags, No while dragging a
      // locked bob, and a wait cursor while disabled.
      Cursor c =  Cursors.Default;
      
      if( this.Enabled)
      {
        switch( this.MouseEditMode)
        {
        case EditMode.None:
          switch( this.HoverBobHit.Type)
          {
          case HitType.TrackBody:
          case HitType.KeyframeBody:c = Cursors.Hand; break;
          case HitType.TrackStart:
          case HitType.TrackEnd: c = Cursors.SizeWE; break;
          }
          break;
        case EditMode.MouseMoveBobPosition: 
          if( EditBobHit.Bob != null && EditBobHit.Bob.Locked)
            c = Cursors.No;
          break;
        case EditMode.MouseMoveBobStart: c = Cursors.SizeWE; break;
        case EditMode.MouseMoveBobEnd: c = Cursors.SizeWE; break;
        }
      }
      else
      {
        c = Cursors.WaitCursor;
      }
      this.Cursor = c;
    }

    void UpdateScrollBars()
    { 
      // The scroll height covers the highest visible track number minus the rows scrolled off by
      // index. Last track 3, start index 0, pitch 18 and vertical padding 8 give 4 × 18 + 8 + 2 =
      // 82 pixels.
      int lastTrackNumber = 0;
      foreach( Bob b in this.Tracks)
      {
        if( b.Visible)
          lastTrackNumber = Math.Max( lastTrackNumber, b.TrackNumber);
      }

      lastTrackNumber -= this.DisplayStartTrackIndex;

      int h = (lastTrackNumber + 1) * TrackViewControl.TrackPitch + this.Padding.Vertical + 2; // + 2 for border
      this.SetAutoScrollMinSize( new Size( 0, h));
    }

    void SetAutoScrollMinSize( Size sz)
    {
      if( sz != this.AutoScrollMinSize)
      {
        this.AutoScrollMinSize = sz;

        // The metric event fires only when the minimum size really changes.
        OnDisplayMetricChanged( EventArgs.Empty);
      }
    }

    void VerticalBringInView( Bob b)
    {
      if( b != null)
      {  
        ViewInfo ctrl = ViewInfo.From( this);
        RectangleF viewBounds = b.GetViewBounds( ctrl, this.WorldToViewMatrix);
      
        // The view bounds already include the scroll offset, because the matrix carries it.
        VerticalBringInView( (int)viewBounds.Y, (int)viewBounds.Height);
      }
    }

    void VerticalBringInView( int y, int height)
    {
      Rectangle bounds = this.DisplayBounds;

      int bobBoundsTop = y;
      int bobBoundsBottom = y + height;
      int offset = 0;

      // Scrolls by the overflow on whichever side the bob sticks out, and the top edge wins. A
      // display top of 6 and a bob top of −12 give an offset of 18, which scrolls up 18 pixels.
      if( bobBoundsTop < bounds.Y)
        offset = bounds.Y - bobBoundsTop;
      else if( bobBoundsBottom > bounds.Bottom)
        offset = bounds.Bottom - bobBoundsBottom;

      if( offset != 0)
        this.AutoScrollPosition = new Point(-this.AutoScrollPosition.X, -(this.AutoScrollPosition.Y + offset));
    }

    void SetMarkRangeToBob( TrackBob bob)
    {
      // Both times are rounded to whole frames of the media rate.
      TimeCode start = TimeCode.FromRoundSeconds( bob.StartTime, VideoRate);
      TimeCode end = TimeCode.FromRoundSeconds( bob.StartTime + bob.DurationTime, VideoRate);

      MediaPropertyComponent.TimeLevel level = this.MediaProperty.Level;
      level.MarkInTimeCode = start;
      level.MarkOutTimeCode = end;
      // The changed level is assigned back so the component applies it, and then playback moves
      // into the new range.
      this.MediaProperty.Level = level;

      this.MediaProperty.GotoInnerRange( start, end);
    }
#endregion
  }
}
