/*
 * Owns a Mercalli extension and a media extension, hands them out through GetObject by interface
 * type, and tracks unsaved changes with a touch counter. Touch raises the counter and fires
 * TouchChanged. Saved copies the counter into the last-save value and fires the event only when
 * the two differed. Dispose calls ObjectDispose on both extensions.
 */
using System;
using melveLia;
using melveLia.pProject;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public class MercalliProject : IProject {
	public MercalliProject ( ) {
		mMercalliProject = new MercalliProjectExt ( );
		mMediaProject = new MediaProjectExt ( );
	}
	/// <summary>
	/// Both branches run the same cleanup.
	/// </summary>
	protected virtual void Dispose ( bool disposing ) {
		if ( disposing ) {
			PrvDispose ( );
		} else {
			PrvDispose ( );
		}
	}
	public void Dispose ( ) {
		Dispose ( true );
		GC.SuppressFinalize ( this );
	}
	private void PrvDispose ( ) {
		if ( mMercalliProject != null ) {
			mMercalliProject.ObjectDispose ( );
		}
		if ( mMediaProject != null ) {
			mMediaProject.ObjectDispose ( );
		}
	}
	/// <summary>
	/// The match is exact type equality, not assignability, so asking for a concrete class such as
	/// MercalliProjectExt throws instead of returning the extension.
	/// </summary>
	public virtual Object GetObject ( Type objectType ) {
		Object result;
		if ( objectType == null ) {
			throw new NullReferenceException ( "objectType" );
		}
		if ( typeof( IMercalliProjectExt ) == objectType ) {
			result = mMercalliProject;
		} else if ( typeof( IMediaProjectExt ) == objectType ) {
			result = mMediaProject;
		} else {
			throw new Exception ( "Unsupported type: " + objectType.ToString ( ) );
		}
		return result;
	}
	MercalliProjectExt mMercalliProject;
	MediaProjectExt mMediaProject;
	int mTouchCount;
	int mLastSaveTouchCount;
	public event EventHandler TouchChanged;
	public int TouchCount {
		get { return mTouchCount; }
	}
	public int LastSaveTouchCount {
		get { return mLastSaveTouchCount; }
	}
	/// <summary>
	/// Each change raises the count by one; the project is unsaved while it differs from the
	/// count at the last save.
	/// </summary>
	public void Touch ( ) {
		++mTouchCount;
		if ( TouchChanged != null ) {
			TouchChanged ( this, EventArgs.Empty );
		}
	}
	/// <summary>
	/// Saving again with no Touch in between leaves the counts equal and raises no event.
	/// </summary>
	public void Saved ( ) {
		if ( mLastSaveTouchCount != mTouchCount ) {
			mLastSaveTouchCount = mTouchCount;
			if ( TouchChanged != null ) {
				TouchChanged ( this, EventArgs.Empty );
			}
		}
	}
}
}
