/*
 * Collects, for one pin direction of a filter or for a single pin, how many pins are connected or
 * unconnected and which distinct major/sub media type pairs those pins offer, kept in separate
 * lists by connection state. FromFilter opens a pin enumerator and hands it to FromPins, which
 * walks every pin of the requested direction and enumerates each pin's media types. FromPin does
 * the same for one pin and takes the direction from the pin itself. The resulting lists are then
 * queried by major type through NextMajorIndex, which all the Has, Get and Pairs members build on.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using DirectShowLib;
using static DirectShowLib.DsEnumertor;

using DirectShowLib.GraphMap;

namespace DirectShowLib.Conversion
{
    [System.Diagnostics.DebuggerDisplay("{Direction}: Connected={ConnectedPinCount} Unconncted={UnconnectedPinCount}")]
	public class ConnectedMediaTypeInfo
	{
        /// <summary>
        /// Set by FromPins to the requested direction and by FromPin to the pin's own direction; it
        /// stays at the enum default in the object FromFilter returns for a null filter.
        /// </summary>
        public PinDirection Direction;
    
        /// <summary>
        /// Each visited pin adds one to exactly one of these two counters, depending on whether it
        /// has a connected peer.
        /// </summary>
        public int ConnectedPinCount;
        public int UnconnectedPinCount;

        /// <summary>
        /// Distinct pairs in order of first appearance; AddUnique compares with
        /// MediaTypeGuidPair.Equals, so a pair offered by several pins is kept once.
        /// </summary>
        public List<MediaTypeGuidPair> ConnectedMediaTypes = new List<MediaTypeGuidPair>();        
        public List<MediaTypeGuidPair> UnconnectedMediaTypes = new List<MediaTypeGuidPair>();

        
        /// <summary>
        /// True when either list holds any pair whose major type is the stream type.
        /// </summary>
        public bool HasStream
        {
            get { return HasConnectedMajorType(DirectShowLib.MediaType.Stream) || HasUnconnectedMajorType(DirectShowLib.MediaType.Stream); }
        }

        public bool HasVideo
        {
            get { return HasConnectedMajorType(DirectShowLib.MediaType.Video) || HasUnconnectedMajorType(DirectShowLib.MediaType.Video); }
        }

        public bool HasAudio
        {
            get { return HasConnectedMajorType(DirectShowLib.MediaType.Audio) || HasUnconnectedMajorType(DirectShowLib.MediaType.Audio); }
        }


        public bool HasConnectedStream
        {
            get    {   return HasConnectedMajorType(DirectShowLib.MediaType.Stream);   }
        }

        public bool HasConnectedVideo
        {
            get    {   return HasConnectedMajorType(DirectShowLib.MediaType.Video);   }
        }

        public bool HasConnectedAudio
        {
            get    {   return HasConnectedMajorType(DirectShowLib.MediaType.Audio);   }
        }
        
        
        public bool HasUnconnectedStream
        {
            get    {   return HasUnconnectedMajorType(DirectShowLib.MediaType.Stream);   }
        }

        public bool HasUnconnectedVideo
        {
            get    {   return HasUnconnectedMajorType(DirectShowLib.MediaType.Video);   }
        }

        public bool HasUnconnectedAudio
        {
            get    {   return HasUnconnectedMajorType(DirectShowLib.MediaType.Audio);   }
        }

        /// <summary>
        /// Each read builds a new array by scanning the connected list, and returns an empty array
        /// rather than null when nothing matches.
        /// </summary>
        public MediaTypeGuidPair[] ConnctedStreamTypes
		{
			get	{	return GetConnectedPairsOfMajorType(DirectShowLib.MediaType.Stream); }
		}

        public MediaTypeGuidPair[] ConnctedVideoTypes
		{
			get	{	return GetConnectedPairsOfMajorType(DirectShowLib.MediaType.Video); }
		}

        public MediaTypeGuidPair[] ConnctedAudioTypes
		{
			get	{	return GetConnectedPairsOfMajorType(DirectShowLib.MediaType.Audio); }
		}

		
        public MediaTypeGuidPair[] UnconnctedStreamTypes
		{
			get	{	return GetUnconnectedPairsOfMajorType(DirectShowLib.MediaType.Stream); }
		}

        public MediaTypeGuidPair[] UnconnctedVideoTypes
		{
			get	{	return GetUnconnectedPairsOfMajorType(DirectShowLib.MediaType.Video); }
		}

        public MediaTypeGuidPair[] UnconnctedAudioTypes
		{
			get	{	return GetUnconnectedPairsOfMajorType(DirectShowLib.MediaType.Audio); }
		}


		
		
		public bool HasConnectedMajorType(Guid majorType)
		{
			return (NextMajorIndex(ConnectedMediaTypes, majorType, 0) >= 0);
		}

		public bool HasUnconnectedMajorType(Guid majorType)
		{
			return (NextMajorIndex(UnconnectedMediaTypes, majorType, 0) >= 0);
		}


        /// <summary>
        /// Returns the subtype of the first pair with this major type in list order, or Guid.Empty
        /// when no pair matches.
        /// </summary>
        public Guid GetConnectedSubTypeOf(Guid majorType)
		{
			return GetSubOfMajorType(ConnectedMediaTypes, majorType);
		}

		public Guid GetUnconnectedSubTypeOf(Guid majorType)
		{
			return GetSubOfMajorType(UnconnectedMediaTypes, majorType);
		}

        public MediaTypeGuidPair[] GetConnectedPairsOfMajorType(Guid majorGuid)
		{
			return PairArrayOfMajorType(ConnectedMediaTypes, majorGuid);
		}

        public MediaTypeGuidPair[] GetUnconnectedPairsOfMajorType(Guid majorGuid)
		{
			return PairArrayOfMajorType(UnconnectedMediaTypes, majorGuid);
		}

		
		/// <summary>
		/// A linear Contains check, so adding n pairs costs on the order of n squared comparisons;
		/// insertion order is kept.
		/// </summary>
		private static void AddUnique(List<MediaTypeGuidPair> lst, MediaTypeGuidPair guid)
		{
			if( ! lst.Contains(guid) )
				lst.Add(guid);
		}


		/// <summary>
		/// Returns the first index at or after startIndex whose major type matches, or -1; a
		/// startIndex at or beyond Count returns -1 at once.
		/// </summary>
		private static int NextMajorIndex(List<MediaTypeGuidPair> lst, Guid majorGuid, int startIndex)
		{
			for(int i = startIndex; i < lst.Count; i++)
				if( lst[i].MajorType == majorGuid )
					return i;

			return -1;
		}
		
		private static Guid GetSubOfMajorType(List<MediaTypeGuidPair> lst, Guid majorGuid)
		{
			int index = ConnectedMediaTypeInfo.NextMajorIndex(lst, majorGuid, 0);
			if( index >= 0 )
			{
				return lst[index].SubType;
			}
			else
				return Guid.Empty;
		}
		
		private static MediaTypeGuidPair[] PairArrayOfMajorType(List<MediaTypeGuidPair> lst, Guid majorGuid)
		{
			System.Collections.ArrayList rtn = new System.Collections.ArrayList();
			
			// Each search resumes one past the last hit. For majors [Video, Audio, Video] and
			// Video, indexes 0 and then 2 are found, and the search from 3 returns -1, which ends
			// the loop.
			for(int index = ConnectedMediaTypeInfo.NextMajorIndex(lst, majorGuid, 0);
				index >= 0; 
				index = ConnectedMediaTypeInfo.NextMajorIndex(lst, majorGuid, index+1))
			{
				rtn.Add(lst[index]);
			}
			
			return (MediaTypeGuidPair[])rtn.ToArray(typeof(MediaTypeGuidPair));
		}
		 
		/// <summary>
		/// A null filter yields an empty info instead of an exception; otherwise the pin enumerator
		/// is disposed as soon as FromPins returns.
		/// </summary>
		public static ConnectedMediaTypeInfo FromFilter(IBaseFilter filter, PinDirection direction)
		{			
			ConnectedMediaTypeInfo rtn = null;
			
			if( filter == null  )
			{
				rtn = new ConnectedMediaTypeInfo();
			}
			else
			{
				
                using( PinEnumerator pins = new PinEnumerator(filter) )
				{
					rtn =  FromPins(pins, direction);
				}
			}
			
			return rtn;
		}
		 
		public static ConnectedMediaTypeInfo FromPins(PinEnumerator pins, PinDirection direction)
		{
			ConnectedMediaTypeInfo rtn = new ConnectedMediaTypeInfo();
			rtn.Direction = direction;

			// Reset makes the walk start from the first pin, even if the caller already advanced
			// the enumerator.
			pins.Reset();
			while( pins.MoveNext() )
			{
				if( pins.CurrentDirection == direction )
				{
					// The connection state is read once per pin and decides both the counter and
					// the target list for all of that pin's media types.
					bool isPinConnected = pins.IsCurrentPinConnected;
					if( isPinConnected )
						rtn.ConnectedPinCount ++;
					else
						rtn.UnconnectedPinCount ++;
				
					// A fresh media type enumerator is opened for each pin and disposed before the
					// next pin is visited.
					using( AMMediaTypeEnumerator mta = pins.CurrentAMMediaTypeEnumerator() )
					{
						while( mta.MoveNext()  )
						{	
                            MediaTypeGuidPair tip = new MediaTypeGuidPair(mta.Current.majorType, mta.Current.subType);

							if( isPinConnected )
								AddUnique(rtn.ConnectedMediaTypes, tip);
							else
								AddUnique(rtn.UnconnectedMediaTypes, tip);
						}
					}
				}
			}
			
			return rtn;
		}

		/// <summary>
		/// Unlike FromPins, this applies no direction filter: the pin is always counted, and
		/// Direction comes from QueryPinInfo.
		/// </summary>
		public static ConnectedMediaTypeInfo FromPin(IPin pin)
		{
			ConnectedMediaTypeInfo rtn = new ConnectedMediaTypeInfo();

			PinInfo pinInfo = new PinInfo();
			IPin	opposite = null;
			
			try
			{
				// A failing HRESULT throws here; the finally block still runs.
				int hr = pin.QueryPinInfo(out pinInfo);
                DsError.ThrowExceptionForHR(hr);
				
				rtn.Direction = pinInfo.dir;

					// The return code of ConnectedTo is not checked; a null opposite pin is
					// treated as unconnected.
					pin.ConnectedTo(out opposite);
					bool isPinConnected = (opposite != null);
					
					if( isPinConnected )
						rtn.ConnectedPinCount ++;
					else
						rtn.UnconnectedPinCount ++;
				
					using( AMMediaTypeEnumerator mta = new AMMediaTypeEnumerator(pin) )
					{
						while( mta.MoveNext()  )
						{	
                            MediaTypeGuidPair tip = new MediaTypeGuidPair(mta.Current.majorType, mta.Current.subType);

							if( isPinConnected )
								AddUnique(rtn.ConnectedMediaTypes, tip);
							else
								AddUnique(rtn.UnconnectedMediaTypes, tip);
						}
					}
			}
			finally
			{
				// FreePinInfo releases the filter reference that QueryPinInfo placed in pinInfo,
				// and the peer pin from ConnectedTo is released here as well.
				DsUtils.FreePinInfo(pinInfo);
				
				if( opposite != null )
					Marshal.ReleaseComObject(opposite);
			}

			return rtn;
		}

		/// <summary>
		/// Writes one line per unconnected pair, giving the major type and subtype as readable
		/// names; nothing is written when the list is empty.
		/// </summary>
		public void WriteUnconnectedMediaTypes(ObserverEvent evObserver) 
		{
			for(int i = 0; i < UnconnectedMediaTypes.Count; i++)
			{
				evObserver.Write(null, "Unconnected MediaType: {0} {1}", DsToString.MediaTypeToString(UnconnectedMediaTypes[i].MajorType), DsToString.MediaSubTypeToString(UnconnectedMediaTypes[i].SubType));
			}
		}
	}
}
