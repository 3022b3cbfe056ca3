/*
 * Defines the data and event types the control exchanges with its host, the public calls that add,
 * remove and update tracks, and the collections that hold bobs. BasicBobCollection keeps bobs in a
 * list, for drawing and enumeration order, and in a Guid map, for lookup; the two must stay in
 * step. BobCollection adds bulk operations over selected bobs for drags and selection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using melveLia.VidInpaintServive;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
#region |   Public accessible sub-classes   |
    public class TrackInfo
    {
      public int TrackNumber;
      public double StartTime;
      public double DurationTime;
      public bool Selected;
      public Guid ID;
    }

    public class KeyframeInfo
    {
      public int TrackNumber;
      public double Time;
      public bool Selected;
      public Guid ID;
    }

    public class Info
    {
        public int Tracks = 0;
        public int Keyframes = 0;
        public int SelectedTracks = 0;
        public int SelectedKeyframes = 0;
    }

    /// <summary>
    /// Lists of the IDs of bobs that moved, for TimeChanged.
    /// </summary>
    public class TimeEventArgs : EventArgs
    {
      public List<Guid> Tracks = new List<Guid>();
      public List<Guid> Keyframes = new List<Guid>();
    }
    
    /// <summary>
    /// Sets of the IDs whose selection flipped, for SelectedChanged; a set ignores repeated
    /// changes.
    /// </summary>
    public class SelectChangeEventArgs : EventArgs
    {
      public HashSet<Guid> Tracks = new HashSet<Guid>();
      public HashSet<Guid> Keyframes = new HashSet<Guid>();
    }

    public enum ObjectType { Unknown, Track, Keyframe }
    public enum HitType { None, TrackBody, KeyframeBody, TrackStart, TrackEnd }
#endregion

#region |   Public accessible   |
    /// <summary>
    /// Creates the track with the default body color; a tag that is already present makes the map's
    /// Add throw ArgumentException.
    /// </summary>
    public void AddTrack( int trackNumber, double startTime, double durationTime, Guid tag, melveLia.VidInpaintServive.VisibleDesciption[] visibleDsc, bool isGroup, bool isMember)
    {
      TrackBob bob = new TrackBob();

      bob.TrackNumber = trackNumber;
      bob.StartTime = startTime;
      bob.DurationTime = durationTime;
      bob.ID = tag;
      bob.VisibleDsc = visibleDsc;
      bob.BodyColor = this.DefaultTrackColor;
      bob.IsGroup = isGroup;
      bob.IsMember = isMember;

      Tracks.Add( bob, bob.ID);
      InvalidateBackground();
    }

    public void ClearTracks()
    {
      Tracks.Clear();
      // Rebuilding the knobs empties them, since no track remains.
      UpdateTrackKnobs();
      InvalidateBackground();
    }

    public void RemoveTrack( Guid tag)
    {
      if( Tracks.Contains( tag)) 
      { 
        Tracks.Remove( tag);
        UpdateTrackKnobs();
        InvalidateBackground();
      }
    }

    public void SetTrackNumber( Guid tag, int trackNumber)
    {
      Bob bob = Tracks.FindID( tag);
      if( bob != null && bob.TrackNumber != trackNumber)
      {
        bob.TrackNumber = trackNumber;
        InvalidateBackground();
      }
    }

    /// <summary>
    /// Raises no event; the caller reports changes through changeArgs.
    /// </summary>
    public void SelectTrack( Guid tag, bool select, SelectChangeEventArgs changeArgs)
    {
      Bob bob = Tracks.FindID( tag);
      if( bob != null && bob.Selected != select)
      {
        bob.ChangeSelect( select, changeArgs != null ? changeArgs.Tracks : null);
        InvalidateBackground();
      }
    }

    public void SelectTrackNumberRange( int numberA, int numberB, SelectChangeEventArgs changeArgs)
    {
      // Order-independent and inclusive; 5 and 2 select rows 2 to 5.
      if( numberA > numberB)
      {
        int n = numberA;
        numberA = numberB;
        numberB = n;
      }

      foreach( TrackBob b in Tracks)
      {
        if( b.TrackNumber >= numberA && b.TrackNumber <= numberB)
        {
          b.ChangeSelect( true, changeArgs != null ? changeArgs.Tracks : null);
        }
      }
    }

    public void SetTrackTime( Guid tag, double startTime, double durationTime, melveLia.VidInpaintServive.VisibleDesciption[] visibleDsc)
    {
      TrackBob bob = (TrackBob)Tracks.FindID( tag);
      if( bob != null)
      {
        // Updates and repaints only when the times or the visibility description differ.
        if( bob.StartTime != startTime || bob.DurationTime != durationTime || !VisibleDesciption.Identical( bob.VisibleDsc, visibleDsc))
        {
          bob.VisibleDsc = visibleDsc;
          bob.StartTime = startTime;
          bob.DurationTime = durationTime;
          InvalidateBackground();
        }
      }
    }

    public void SetKeyframeTimecodes( Guid tag, melveLia.MedullaClr.MediaClr.TimeCode[] tcs)
    {
      TrackBob bob = (TrackBob)Tracks.FindID( tag);
      // Compares array references, so a new array with equal contents still counts as a change.
      if( bob != null && bob.KeyframeTimecodes != tcs)
      {
        bob.KeyframeTimecodes = tcs;
        InvalidateBackground();
      }
    }

    public void SetTrackKernel( Guid tag, bool visible, double startTime, double durationTime)
    {
      TrackBob bob = (TrackBob)Tracks.FindID( tag);
      if( bob != null)
      {
        if( bob.KernelStartTime != startTime || bob.KernelDurationTime != durationTime || 
            bob.KernelVisible != visible)
        {
          bob.KernelVisible = visible;
          bob.KernelStartTime = startTime;
          bob.KernelDurationTime = durationTime;
          InvalidateBackground();
        }
      }
    }
#endregion

    public class BasicBobCollection : IEnumerable<Bob>
    {
      /// <summary>
      /// The list keeps enumeration and drawing order, and IDMap finds bobs by ID; every removal
      /// updates both.
      /// </summary>
      List<Bob> Bobs = new List<Bob>();
      SortedDictionary<Guid, Bob> IDMap = new SortedDictionary<Guid, Bob>();

      public int Count { get { return Bobs.Count; } }
      
      public bool Contains( Guid id)
      {
        return IDMap.ContainsKey( id);
      }

      public void Add( Bob bob, Guid id)
      {
        bob.ID = id;
        Bobs.Add( bob);
        IDMap.Add( id, bob);
      }

      public void Clear()
      {
        Bobs.Clear();
        IDMap.Clear();
      }

      public void Remove( Guid id)
      {
        if( IDMap.ContainsKey( id))
        {
          Bob bob = IDMap[ id];
          Bobs.Remove( bob);
          IDMap.Remove( id);
        }
      }

      public void RemoveAt( int index)
      {
        Bob b = Bobs[ index];
        Bobs.RemoveAt( index);
        IDMap.Remove( b.ID);
      }

      public void RemoveRange( int index, int count)
      {
        // Removes from the back so the earlier indices stay valid.
        for( int i = index + count - 1; i >= index; --i)
          this.RemoveAt( i);
      }

      /// <summary>
      /// Stores, for each removed bob, the index it will have after the earlier removals, so
      /// removing them in order works; removing A and C from [A, B, C] records 0 and 1 and leaves
      /// [B].
      /// </summary>
      public void RemoveRange( Guid[] ids)
      {
        if( ids.Length == 0)
          return;

        HashSet<Guid> set = new HashSet<Guid>( ids);
        int[] indices = new int[ ids.Length];
        int ieft = 0;
        int j = 0;

        foreach( Bob b in Bobs)
        {
          if( set.Contains( b.ID))
          { 
            indices[ieft++] = j; 
            IDMap.Remove( b.ID);
          }
          else
            ++j;
        }

        for( int i = 0; i < ieft; ++i)
        {
          Bobs.RemoveAt( indices[ i]);
        }
      }

      /// <summary>
      /// −1 when the bob is not in the list.
      /// </summary>
      public int IndexOf( Bob bob)
      {
        return Bobs.IndexOf( bob);
      }

      public Bob this[ int index]
      { get { return Bobs[ index]; } }

      public Bob FindID( Guid id)
      {
        if( !IDMap.ContainsKey( id))
          return null;
        
        return IDMap[ id];
      }

      /// <summary>
      /// Pairs in ascending Guid order, not in list order.
      /// </summary>
      public Tuple<Guid, Bob>[] ToKeySortedArray()
      {
        Tuple<Guid, Bob>[] sortedBobs = new Tuple<Guid, Bob>[ IDMap.Count];
        int n = 0;
        
        foreach( KeyValuePair<Guid, Bob> p in IDMap)
          sortedBobs[n++] = new Tuple<Guid, Bob>( p.Key, p.Value);
        
        return sortedBobs;
      }

      public void Sort( Comparison<Bob> comparison)
      {
        Bobs.Sort( comparison);
      }

      /// <summary>
      /// Returning the struct enumerator lets foreach avoid an allocation.
      /// </summary>
      public List<Bob>.Enumerator GetEnumerator()
      {
        return Bobs.GetEnumerator();
      }
      IEnumerator<Bob> IEnumerable<Bob>.GetEnumerator()
      {
        return Bobs.GetEnumerator();
      }
      IEnumerator IEnumerable.GetEnumerator()
      {
        return Bobs.GetEnumerator();
      }
    }

    public class BobCollection : BasicBobCollection
    {
      public void MoveTimeIfSelected( double delta)
      {
        foreach( Bob b in this)
        {
          // Locked bobs are skipped.
          if( b.Selected && !b.Locked)
            b.MoveTime( delta);
        }
      }

      /// <summary>
      /// Each selected bob may shrink the delta toward zero, locked ones included; +0.5 with bobs
      /// allowing 0.3 and 0.4 gives 0.3.
      /// </summary>
      public double GetMaxMoveTimeIfSelected( ViewInfo ctrl, SnapInfo snap, double delta)
      {
        foreach( Bob b in this)
        {
          if( b.Selected)
          {
            if( delta > 0)
              delta = Math.Min( delta, b.GetMaxMoveTime( ctrl, snap, delta));
            else
              delta = Math.Max( delta, b.GetMaxMoveTime( ctrl, snap, delta));
          }      
        }
        
        return delta;
      }

      public void SetSelect( bool set, HashSet<Guid> changeSet)
      {
        foreach( Bob b in this)
        { 
          b.ChangeSelect( set, changeSet);
        }
      }

      public void SetEditing( bool set)
      { 
        foreach( Bob b in this)
        { 
          b.Editing = set;
        }
      }

      public void SetEditingIfSelected( bool set)
      { 
        foreach( Bob b in this)
        { 
          if( b.Selected && !b.Locked)
            b.Editing = set;
        }
      }

      public int CountSelected()
      {
        int n = 0;
        foreach( Bob b in this)
        { 
          if( b.Selected)
            ++n;
        }
        return n;
      }

      public Bob FindFirstSelected()
      {
        foreach( Bob b in this)
        { 
          if( b.Selected)
            return b;
        }
        return null;
      }

      public void AddTagsIfSelected( List<Guid> list)
      {
        foreach( Bob b in this)
        { 
          if( b.Selected)
            list.Add( b.ID);
        }
      }

      public List<Bob> GetTrackNumberSorted()
      {
        List<Bob> list = new List<Bob>( this);
        
        // Returns a copy sorted by row; the collection itself is not reordered.
        list.Sort( (a, b) => { return a.TrackNumber - b.TrackNumber; });
        return list;
      }

      public void SortTrackNumber()
      {
        if( this.Count < 2) return;

        // The first element's type decides the comparison, so the collection must hold one kind of
        // bob; keyframes are ordered by row, then by time.
        if( this[0] is KeyframeBob)
        {
          this.Sort( (a,b)=> 
            { 
              int result = a.TrackNumber.CompareTo( b.TrackNumber);
              if( result == 0)
              {
                KeyframeBob keyA = (KeyframeBob)a;
                KeyframeBob keyB = (KeyframeBob)b;
                System.Diagnostics.Debug.Assert( keyA != null);
                result = keyA.Time.CompareTo( keyB.Time);
              }
              return result;
            });
        }
        else
        {
          this.Sort( (a,b)=> { return a.TrackNumber - b.TrackNumber; });
        }
      }
    }

  }
}
