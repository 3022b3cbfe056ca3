/*
 * Manages the shared Keyframes collection that painting and hit testing read. It adds keyframes
 * without repainting, removes them by track number or by tag and repaints after each removal, and
 * returns keyframe infos or sorted time values.
 */
using System;
using System.Collections.Generic;
using melveLia.VidInpaintServive;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintUI
{
  public partial class TrackViewControl
  {
       
#region |   KeyFrames Bobs   |
    /// <summary>
    /// Adds a keyframe without repainting, so many can be added in a batch. The caller must repaint
    /// afterwards.
    /// </summary>
    public void CoreAddKeyframe( int trackNumber, bool selected, double time, Guid tag)
    {
      KeyframeBob bob = new KeyframeBob();

      bob.TrackNumber = trackNumber;
      bob.Time = time;
      // A null change set means this first selection state is not recorded as a change.
      bob.ChangeSelect( selected, null);
      bob.ID = tag;

      Keyframes.Add( bob, bob.ID);
    }

    public void ClearKeyframes()
    {
      Keyframes.Clear();
      InvalidateBackground();
    }

    /// <summary>
    /// Removes matching keyframes in runs of consecutive indices, walking backwards so earlier
    /// indices stay valid.
    /// </summary>
    public void RemoveKeyframesAtTrack( int trackNumber)
    {
      int lower = -1, upper = -1;

      for( int n = Keyframes.Count; --n >= 0; )
      {
        // Matches form runs of adjacent indices. Example: matches at 5, 4 and 2 remove 4..5 when
        // index 2 is reached, then index 2 after the loop.
        if( Keyframes[n].TrackNumber == trackNumber)
        {
          if( lower < 0)
            lower = upper = n;
          else if( n == (lower - 1))
            lower = n;
          else
          {
            // Removing the higher run first leaves the lower indices still to be visited
            // unchanged.
            Keyframes.RemoveRange( lower, upper - lower + 1);
            lower = upper = n;
          }
        }
      }

      if( lower >= 0)
        Keyframes.RemoveRange( lower, upper - lower + 1);

      InvalidateBackground();
    }

    public void RemoveKeyframes( Guid[] tags)
    {
      Keyframes.RemoveRange( tags);
      InvalidateBackground();
    }

    public KeyframeInfo[] GetKeyframeInfos( List<Guid> tags)
    {
      List<KeyframeInfo> keyframes = new List<KeyframeInfo>();
      for( int n = 0; n < Keyframes.Count; n++)
      {
        KeyframeBob bob = (KeyframeBob)Keyframes[n];
        // A List Contains is a linear search, so the cost grows with keyframes times tags.
        if( tags.Contains( bob.ID))
          keyframes.Add( KeyframeInfoFromBob( bob));
      }

      return keyframes.ToArray();
    }

    public double[] GetKeyframeTimeValue( int selectedState)
    {
      System.Collections.ArrayList timeValues = new System.Collections.ArrayList();
      
      foreach( Bob b in Keyframes)
      {
        // A positive selectedState returns only selected keyframes, a negative one only unselected
        // keyframes, and zero returns all.
        if( (selectedState >= 0 && b.Selected) || (selectedState <= 0 && !b.Selected) )
        {
          KeyframeBob t = (KeyframeBob)b;
          timeValues.Add( t.Time);
        }
      }
      
      // The times come back sorted ascending, whatever the collection order.
      timeValues.Sort();
      return (double[])timeValues.ToArray( typeof( double));
    }


#endregion
  }
}
