/*
 * Handles selection for the timeline control. It rebuilds the start and end drag knobs for a
 * single selected track. It applies clicks to tracks and keyframes and records every changed ID in
 * the sets of a change event. It also builds the ascending lists of snap times that drags and
 * cursor jumps align to. The first GetSnapInfo call of a gesture caches these lists in SnapTimes,
 * and they stay until ClearSnapTimes runs on mouse up. The selection helpers here never raise
 * SelectedChanged; callers collect the IDs in a SelectChangeEventArgs and fire it once.
 */
using System;
using System.Collections;
using System.Collections.Generic;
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
  public partial class TrackViewControl
  {
    /// <summary>
    /// Each array is one ascending list of candidate times; SnapInfo searches every list and keeps
    /// the closest hit. The list object is handed to SnapInfo by reference, so clearing it here
    /// also empties any SnapInfo built from it.
    /// </summary>
    private List<double[]> SnapTimes = new List<double[]>();

    /// <summary>
    /// Knobs exist only when exactly one track is selected and that track is neither a group nor
    /// locked. Every other case leaves TrackKnobs empty, which also removes stale knobs. Each knob
    /// gets a fresh Guid because knobs are not tied to host IDs.
    /// </summary>
    private void UpdateTrackKnobs()
    {
      // Create knobs for the single selected track
      TrackKnobs.Clear();
      if( Tracks.CountSelected() == 1)
      { 
        TrackBob track = (TrackBob)Tracks.FindFirstSelected();
        if( !track.IsGroup && !track.Locked)
        {
          TrackKnobs.Add( new TrackSEKnobBob( track, HitType.TrackStart), Guid.NewGuid());
          TrackKnobs.Add( new TrackSEKnobBob( track, HitType.TrackEnd), Guid.NewGuid());
        }
      }
    }

    /// <summary>
    /// Selects every track that carries the given number, since several tracks may share one row.
    /// </summary>
    private void SelectTrackByTrackNumber( int trackNumber, HashSet<Guid> changeSet)
    {
      foreach( Bob b in Tracks)
      {
        if( b.TrackNumber == trackNumber)
          b.ChangeSelect( true, changeSet);
      }
    }

    /// <summary>
    /// The hit type decides the change set, so the ID lands in the Tracks or Keyframes set of the
    /// event; any other hit type selects without recording. A bob that is already selected is left
    /// alone, so no change is reported for it.
    /// </summary>
    void SelectedBob( BobHitInfo hi, SelectChangeEventArgs changeArgs)
    {
      if( ! hi.Bob.Selected)
      {
        HashSet<Guid> changeSet = null; ;
        switch( hi.Type)
        {
        case HitType.TrackBody:
          changeSet = changeArgs != null ? changeArgs.Tracks : null;
          break;
        case HitType.KeyframeBody:
          changeSet = changeArgs != null ? changeArgs.Keyframes : null;
          break;
        }

        hi.Bob.ChangeSelect( true, changeSet);
      }

      // With SelectingKeyframeTrack on, clicking a keyframe also selects the tracks on the same
      // row.
      if( hi.Type == HitType.KeyframeBody && SelectingKeyframeTrack)
      {
            SelectTrackByTrackNumber( hi.Bob.TrackNumber, changeArgs != null ? changeArgs.Tracks : null);
      }
    }

    //============================================================================

    double[] GetMediaTimeValue( bool withCurrent, bool withCutIn, bool withCutOut)
    {
      // Collects snap times from the media. withCurrent adds the start and end of the current
      // frame, withCutIn adds the edit range start and withCutOut adds the start of the range's
      // last frame. The list is sorted because SnapInfo.FindNear does a binary search. Example at
      // 25 fps with MediaTime 2.0: the current pair is 2.0 and 2.04.
      ArrayList timeValues = new ArrayList();
      double frameDuration = MediaProperty.FrameDuration.ToDouble();

      TimeBounds range = this.MediaProperty.EditTimeRange;

      if( withCurrent)
      { 
        timeValues.Add( MediaProperty.MediaTime);
        timeValues.Add( MediaProperty.MediaTime + frameDuration);
      }

      if( withCutIn)
        timeValues.Add( range.Start.Time);
      
      // One frame is subtracted so snapping lands on the start of the last frame inside the range,
      // not just past it.
      if( withCutOut)
        timeValues.Add( range.End.Time - frameDuration);

      timeValues.Sort();
      return (double[])timeValues.ToArray( typeof( double));
    }

    void ClearSnapTimes()
    {
      SnapTimes.Clear();
    }

    void UpdateSnapTimes( bool withCurrentTC, bool withRangeTC, bool fromRight)
    {
      // The start and end of selected tracks are left out, so a dragged track does not snap onto
      // its own edges.
      SnapTimes.Clear();
      SnapTimes.Add( GetUnselectedTrackTimeValues(fromRight));

      // Both range flags come from withRangeTC, so cut-in and cut-out are always added together.
      if( MediaProperty != null)
        SnapTimes.Add( GetMediaTimeValue( withCurrentTC, withRangeTC, withRangeTC));
    }

    SnapInfo GetSnapInfo( bool withCurrentTC, bool withRangeTC, bool fromRight)
    {
      // Returns null when snapping is off at this moment (Alt inverts the Snapping setting);
      // callers then move without snapping.
      if( !InternalAutoSnap)
        return null;

      // The lists are built only once per gesture: flags passed on later calls are ignored until
      // ClearSnapTimes empties SnapTimes.
      if( SnapTimes.Count == 0)
        UpdateSnapTimes( withCurrentTC, withRangeTC, fromRight);

      SnapInfo snap = new SnapInfo();

      double pixelPerSecond = DisplayPixelPerSecond;
      snap.Positions = SnapTimes;
      
      // The tolerance is 35 screen pixels expressed in seconds; at 100 pixels per second the snap
      // distance is 0.35 s.
      snap.Toleranz = 35.0 / pixelPerSecond;

      return snap;
    }

    SnapInfo GetSnapInfo()
    {
      return GetSnapInfo( true, true, false);
    }

    SnapInfo GetRightSnapInfo()
    {
      return GetSnapInfo( true, true, true);
    }

    SnapInfo GetCursorMoveSnapInfo()
    {
      // Unlike GetSnapInfo, this ignores the snapping setting and never returns null. It snaps to
      // the edit range ends and to the times of all tracks, but not to the current frame.
      SnapInfo snap = new SnapInfo();

      double pixelPerSecond = DisplayPixelPerSecond;
      snap.Toleranz = 35.0 / pixelPerSecond;
      
      snap.Positions = new List<double[]>();
      snap.Positions.Add( GetMediaTimeValue( false, true, true));
      snap.Positions.Add( GetTrackTimeValues( 0, 0, false));

      return snap;
    }


    TrackInfo TrackInfoFromBob( TrackBob b)
    {
      return new TrackInfo()
      {
        TrackNumber = b.TrackNumber,
        StartTime = b.StartTime,
        DurationTime =  b.DurationTime,
        Selected = b.Selected,
        ID = b.ID
      };
    }

    private void UpdateTrackMarkedStatus()
    {
      // Collects the rows that hold a selected keyframe; the dictionary serves as a set and its
      // values are unused.
      Dictionary<int, int> markedTrackNumber = new Dictionary<int,int>();
      foreach( Bob b in Keyframes)
      {
        if( b.Selected)
        {
          if( !markedTrackNumber.ContainsKey( b.TrackNumber))
            markedTrackNumber.Add( b.TrackNumber, 0);
        }
      }

      // Only unselected tracks are updated, so a selected track keeps whatever Marked value it
      // had.
      foreach( Bob b in Tracks)
      {
        if( b.Selected == false)
          b.Marked = markedTrackNumber.ContainsKey( b.TrackNumber);
      }
    }

    KeyframeInfo KeyframeInfoFromBob( KeyframeBob b)
    {
      return new KeyframeInfo()
      {
        TrackNumber = b.TrackNumber,
        Time = b.Time,
        Selected = b.Selected,
        ID = b.ID
      };
    }

    bool SelectTrackKeyframes( int trackNumber, bool select, melveLia.MedullaClr.MediaClr.TimeBounds timeRange, SelectChangeEventArgs changeArgs)
    {
      // A disabled or invalid range means no time filter; otherwise both bounds are inclusive.
      bool returnBool = false;
      bool hasTimeRange = !TimeBounds.IsDisabledOrInvalid( timeRange);

      // Only keyframes whose state actually differs are touched, so the method returns true only
      // if at least one keyframe changed.
      foreach( Bob b in Keyframes)
      {
        // Key frames only on selected tracks
        if( b.TrackNumber == trackNumber && b.Selected != select)
        {
          KeyframeBob key = (KeyframeBob)b;

          if( hasTimeRange)
          {
            if( key.Time < timeRange.Start.Time)
              continue;

            if( key.Time > timeRange.End.Time)
              continue;
          }

          key.ChangeSelect( select, changeArgs != null ? changeArgs.Keyframes : null);
          returnBool = true;
        }
      }
      return returnBool;
    }
  }
}
