/*
 * Host-facing calls for tracks. They set color, selection, gray and locked state, switch tracking
 * mode on and off, and read track data as TrackInfo or ID lists. They also build snap time lists
 * from tracks and provide navigation that selects the next or previous track in row order, scrolls
 * it into view and sets the mark range to it. Update calls repaint only when a value actually
 * changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using melveLia.VidInpaintServive;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.Krypton;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Track Bobs   |
    public void SetParamColorSelectGrayLocked( SelectChangeEventArgs changeArgs, Guid tag, bool addMode, bool select, bool gray, bool locked, bool isMember)
    {
      TrackBob bob = (TrackBob)Tracks.FindID( tag);
      if( bob != null)
      {
        bool changed = false;
        // addMode picks DefaultTrackColor; otherwise AlternateTrackColor is used.
        Color newColor = addMode ? this.DefaultTrackColor : this.AlternateTrackColor;
        if( bob.BodyColor != newColor)
        {
          bob.BodyColor = newColor;
          changed = true;
        }
        if( bob.Selected != select)
        { 
          bob.ChangeSelect( select, changeArgs != null ? changeArgs.Tracks : null);
          changed = true;
        }
        if( bob.Gray != gray)
        { 
          bob.Gray = gray;
          changed = true;
        }
        if( bob.Locked != locked)
        { 
          bob.Locked = locked;
          changed = true;
        }
        if( bob.IsMember != isMember)
        { 
          bob.IsMember = isMember;
          changed = true;
        }
        // AddMode is stored without counting as a change, although it affects the paint color of
        // groups and members.
        bob.AddMode = addMode;
        
        if( changed)
          InvalidateBackground();
      }
    }

    public void ClearTrackTracking()
    {
      bool changed = false;
      foreach( TrackBob b in Tracks)
      {
        if( b.TrackingActivated)
        { 
          b.TrackingActivated = false;
          changed = true;
        }
      }

      if( changed)
        InvalidateBackground();
    }

    /// <summary>
    /// Tracks listed in tags are switched on with the given ready range, and all others are
    /// switched off.
    /// </summary>
    public void ActivateTrackTracking( Guid[] tags, double readyStartTime, double readyDurationTime)
    {
      bool changed = false;

      foreach( TrackBob b in Tracks)
      {
        if( Array.IndexOf<Guid>( tags, b.ID) < 0)
        {
          if( b.TrackingActivated)
          {
            b.TrackingActivated = false;
            changed = true;
          }
        }
        else
        {
          if( !b.TrackingActivated)
          {
            b.TrackingActivated = true;
            changed = true;
          }

          if( b.TrackingReadyStartTime != readyStartTime)
          {
            b.TrackingReadyStartTime = readyStartTime;
            changed = true;
          }

          if( b.TrackingReadyDurationTime != readyDurationTime)
          {
            b.TrackingReadyDurationTime = readyDurationTime;
            changed = true;
          }
        }
      }

      if( changed)
        InvalidateBackground();
    }

    public TrackInfo GetTrackInfoFor( Guid tag)
    {
      TrackBob bob = ( TrackBob) Tracks.FindID( tag);
      if( bob == null)
        return null;
      
      return TrackInfoFromBob( bob);
    }

    public TrackInfo[] GetTrackInfos()
    {
      TrackInfo[] tracks = new TrackInfo[this.Tracks.Count];
      int n = Tracks.Count;
      while( --n >= 0)
        tracks[n] = TrackInfoFromBob( (TrackBob)Tracks[n]);

      return tracks;
    }

    /// <summary>
    /// Entries for unknown tags are null.
    /// </summary>
    public TrackInfo[] GetTrackInfos( List<Guid> tags)
    {
      TrackInfo[] tracks = new TrackInfo[ tags.Count];
      int n = tags.Count;
      while( --n >= 0)
        tracks[ n] = GetTrackInfoFor( tags[n]);

      return tracks;
    }

    public List<Guid> GetTracks()
    {
      List<Guid> tags = new List<Guid>();
      foreach( Bob bob in Tracks)
      {
        tags.Add( bob.ID);
      }

      return tags;
    }

    public List<Guid> GetTracksIfSelected( bool selected)
    {
      List<Guid> tags = new List<Guid>();
      foreach( Bob bob in Tracks)
      {
        if( bob.Selected == selected)
          tags.Add( bob.ID);
      }

      return tags;
    }

    public List<Guid> GetTracksIfSelectedAndNotLocked( bool selected)
    {
      List<Guid> tags = new List<Guid>();
      foreach( Bob bob in Tracks)
      {
        if( bob.Selected == selected && !bob.Locked)
          tags.Add( bob.ID);
      }

      return tags;
    }

    public List<Guid> GetTracksAt( int trackNumber)
    {
      List<Guid> tags = new List<Guid>();
      foreach( Bob bob in Tracks)
      {
        if( bob.TrackNumber == trackNumber)
          tags.Add( bob.ID);
      }

      return tags;
    }
    
    /// <summary>
    /// The first track found on each row wins.
    /// </summary>
    public Dictionary<int,Guid> BuildTrackIndexGuidMap()
    {
      Dictionary<int,Guid> map = new Dictionary<int,Guid>();
        foreach( Bob bob in Tracks)
      { 
        if( !map.ContainsKey( bob.TrackNumber))
          map.Add( bob.TrackNumber, bob.ID);
      }
        return map;
    }

    /// <summary>
    /// selectedState and kernelRangeState take only selected or kernel-visible tracks with 1, only
    /// the others with −1, and both with 0. The list gets each track's start and the start of its
    /// last frame, kernel edges that lie more than 1.25 frames inside the track, and all visibility
    /// times.
    /// </summary>
    public double[] GetTrackTimeValues( int selectedState, int kernelRangeState, bool fromRight)
    {
      System.Collections.ArrayList timeValues = new System.Collections.ArrayList();
      double frameDurationValue = MediaProperty.FrameDuration.ToDouble();
      double kernelEndTime;

      foreach( Bob b in Tracks)
      {
        TrackBob t = (TrackBob)b;
        
        if( (selectedState >= 0 && b.Selected) || (selectedState <= 0 && !b.Selected) )
        {
          timeValues.Add( t.StartTime);
          // A start of 2.0 and a duration of 1.0 at 25 fps give 2.0 and 2.96.
          timeValues.Add( t.StartTime + t.DurationTime - frameDurationValue);
        }

        if( (kernelRangeState >= 0 && t.KernelVisible) || (kernelRangeState <= 0 && !t.KernelVisible) )
        {
          if( t.KernelStartTime - t.StartTime > (frameDurationValue * 1.25))
            timeValues.Add( t.KernelStartTime);

          // fromRight uses the kernel's exact end; otherwise it uses the start of the kernel's
          // last frame.
          if( fromRight)
            kernelEndTime = t.KernelStartTime + t.KernelDurationTime;
          else
            kernelEndTime = t.KernelStartTime + t.KernelDurationTime - frameDurationValue;

          if( t.StartTime + t.DurationTime - kernelEndTime >= (frameDurationValue * 1.25))
            timeValues.Add( kernelEndTime);
        }

        if( t.VisibleDsc != null)
        {
          for( int n = t.VisibleDsc.Length; --n >= 0; )
            timeValues.Add( t.VisibleDsc[n].TimeCode.Time);
        }
      }
      // Passed through SortAndUnique before conversion; the binary search in SnapInfo needs
      // ascending order.
      TimeRulerControl.SortAndUnique( timeValues);
      return (double[])timeValues.ToArray( typeof( double));
    }

    public double[] GetTrackTimeValues()
    {
      return GetTrackTimeValues( 0, 0, false);
    }

    /// <summary>
    /// Leaves out the start and end of selected tracks, but the kernel and visibility times come
    /// from all tracks.
    /// </summary>
    public double[] GetUnselectedTrackTimeValues( bool fromRight)
    {
      return GetTrackTimeValues( -1, 0, fromRight);
    }
#endregion

#region |   Track Editing   |
    public void BringTrackInView( Guid tag)
    {
      Bob bob = Tracks.FindID( tag);
      VerticalBringInView( bob);
    }

    /// <summary>
    /// Scrolls only when exactly one track is selected.
    /// </summary>
    public void BringSelectedTrackInView()
    {
      Bob trackBob = null;
      int selects = 0;
      
      foreach( Bob bob in Tracks)
      {
        if( bob.Selected)
        {
          trackBob = bob;
          ++selects;
        }
      }

      if( selects == 1)
        VerticalBringInView( trackBob);
    }

    /// <summary>
    /// Uses the first selected track in collection order and needs MediaProperty to set the mark
    /// range.
    /// </summary>
    public void GotoSelectedTrack()
    {
      Bob trackBob = null;
      
      foreach( Bob bob in Tracks)
      {
        if( bob.Selected)
        {
          trackBob = bob;
          break;
        }
      }

      if( trackBob != null)
      {
        TrackBob tb = (TrackBob)trackBob;

        if( this.MediaProperty != null)
        {
          SetMarkRangeToBob( tb);
        }
      }
    }

    public void SelectTrackNumber( int trackIndex)
    {
      if( Tracks.Count == 0)
        return;

      SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();
      List<Bob> sorted = Tracks.GetTrackNumberSorted();

      // trackIndex is a position in row order, clamped to the valid range.
      if( trackIndex < 0)
        trackIndex = 0;
      else if( trackIndex >= Tracks.Count)
        trackIndex = Tracks.Count - 1;

      for( int n = 0; n < sorted.Count; ++n)
      {
        SelectTrack( sorted[n].ID, (n == trackIndex), changeArgs);
      }

      // Keyframe selection is cleared only when some track changed.
      if( changeArgs.Tracks.Count > 0)
      {
        Keyframes.SetSelect( false, changeArgs.Keyframes);
      }

      OnSelectedChanged( changeArgs);
    }

    public void SelectNextTrack( bool addSelection)
    {
      if( Tracks.Count == 0)
        return;

      SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();
      List<Bob> sorted = Tracks.GetTrackNumberSorted();
      int nextTrack = 0;

      // nextTrack becomes the position after the last selected track; with none selected it stays
      // 0, the first track.
      for( int n = 0; n < sorted.Count; ++n)
      { 
        if( sorted[n].Selected)
          nextTrack = n + 1;        
      }

      if( nextTrack >= sorted.Count)
        nextTrack = sorted.Count - 1;

      if( addSelection && sorted.Count > 0)
      {
        SelectTrack( sorted[nextTrack].ID, true, changeArgs);
      }
      else
      {
        Keyframes.SetSelect( false, changeArgs.Keyframes);
        for( int n = 0; n < sorted.Count; ++n)
        { 
          SelectTrack( sorted[n].ID, (n == nextTrack), changeArgs);
        }
      }

      UpdateTrackKnobs();
      OnSelectedChanged( changeArgs);
    }

    public void SelectPrevTrack( bool addSelection)
    {
      if( Tracks.Count == 0)
        return;

      SelectChangeEventArgs changeArgs = new SelectChangeEventArgs();
      List<Bob> sorted = Tracks.GetTrackNumberSorted();
      int prevTrack = sorted.Count - 1;

      // Scanning backwards leaves prevTrack one before the first selected track; with none
      // selected it stays at the last track.
      for( int n = sorted.Count; --n >= 0; )
      { 
        if( sorted[n].Selected)
          prevTrack = n - 1;        
      }
      if( prevTrack < 0)
        prevTrack = 0;

      if( addSelection && sorted.Count > 0)
      {
        SelectTrack( sorted[prevTrack].ID, true, changeArgs);
      }
      else
      {
        Keyframes.SetSelect( false, changeArgs.Keyframes);
        for( int n = 0; n < sorted.Count; ++n)
        { 
          SelectTrack( sorted[n].ID, (n == prevTrack), changeArgs);
        }
      }

      UpdateTrackKnobs();
      OnSelectedChanged( changeArgs);
    }

    public void SelectAndGotoNextTrack( bool addSelection)
    {
      // Selects the track, scrolls a single selection into view, then sets the mark range to the
      // first selected track.
      SelectNextTrack( addSelection);
      BringSelectedTrackInView();
      GotoSelectedTrack();
    }

    public void SelectAndGotoPrevTrack( bool addSelection)
    {
      SelectPrevTrack( addSelection);
      BringSelectedTrackInView();
      GotoSelectedTrack();
    }
#endregion
  }
}
