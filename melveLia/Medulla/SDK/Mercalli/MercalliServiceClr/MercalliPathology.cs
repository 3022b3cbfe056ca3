/*
 * Stores parallel arrays of time codes and deshake frame infos and looks them up by index or by
 * time. Set keeps the given array references without copying them or comparing their lengths.
 * Count follows only the time code array.
 */
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class MercalliPathology {
	private DeshakeFrameInfo[] mFrameInfos;
	private TimeCode[] mTimeCodes;
	public MercalliPathology ( ) {
		Clear ( );
	}
	public int Count {
		get { return mTimeCodes == null ? 0 : mTimeCodes.Length; }
	}
	public TimeCode[] TimeCodes {
		get { return mTimeCodes; }
	}
	public DeshakeFrameInfo[] FrameInfos {
		get { return mFrameInfos; }
	}
	public void Clear ( ) {
		mFrameInfos = new DeshakeFrameInfo[ 0 ];
		mTimeCodes = new TimeCode[ 0 ];
	}
	public void Set ( TimeCode[ ] tcs , DeshakeFrameInfo[ ] fis ) {
		mFrameInfos = fis;
		mTimeCodes = tcs;
	}
	public int IndexNearTime( TimeCode tc ) {
		return IndexNearTime ( tc.Time );
	}
	/// <summary>
	/// This is a binary search over time codes. For example, with times 0, 1, 2, 3 and time 2.5,
	/// the middle index 2 is not later than 2.5, so beg becomes 3 with len 1 and 3 is returned. On
	/// an empty array the loop never runs and -1 is returned.
	/// </summary>
	public int IndexNearTime( double time ) {
		int result = -1;
		int len;
		int beg = 0;
		len = mTimeCodes.Length;
		while ( len > 1 ) {
			result = beg + len/2;
			if ( mTimeCodes[ result ].Time > time ) {
				result -= 1;
				len /= 2;
			} else {
				result += 1;
				beg = result;
				len = (len-1) / 2;
			}
		}
		// Clamps a result past the end to the last index.
		return result < mTimeCodes.Length ? result : mTimeCodes.Length - 1;
	}
	public TimeCode GetTimeCodeAt ( int index ) {
		return mTimeCodes[ index ];
	}
	public DeshakeFrameInfo GetFrameInfoAt ( int index ) {
		return mFrameInfos[ index ];
	}
}
}
