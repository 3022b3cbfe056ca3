/*
 * Drives a frame-by-frame analysis pass over a source clip through a native deshaker and its
 * analysis iterator, exposed as MoveNext, Finish, Abort and Progress. The constructor rejects a
 * null source clip or unit and starts both native pointers as null. While Analyzer is null,
 * MoveNext returns false, Progress returns 0, and Finish and Abort do nothing. Disposal frees the
 * iterator, then the deshaker, and drops the unit reference.
 */
using System;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.TranscodeClr;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliClipTranscoderAnalyzeAction : MediaClipTranscoderExtraAction, IDisposable {
	public unsafe MercalliClipTranscoderAnalyzeAction ( MediaClip sourceClip, MediaClip targetClip,
			Object mercalliUnit, MercalliAnalyzeRangeMode rangeMode ) 
		: base ( sourceClip, targetClip ) {
		MercalliUnit = mercalliUnit;
		AnalyzeRange = rangeMode;
		// Validation throws inside the try block, so the flag stays false and the finally block
		// disposes the half-built object before the exception propagates.
		bool dispose = false;
		// code to ignore hidden destructor call by finally clause
		try {
			unsafe { 
				Deshaker = null;
				Analyzer = null;
				if ( base.SourceClip == null ) {
					throw new NullReferenceException ( "sourceClip" );
				}
				if ( MercalliUnit == null ) {
					throw new NullReferenceException ( "mercalliUnit" );
				}
				dispose = true;
			}
		} finally {
			if ( !dispose ) {
				Dispose ( );
			}
		}
	}
	Object MercalliUnit;
	unsafe CDeshaker * Deshaker;
	unsafe CDeshaker.AnalysisIterator * Analyzer;
	MercalliAnalyzeRangeMode AnalyzeRange;
	protected virtual void Dispose ( bool disposing ) {
		if ( disposing ) {
			try {
				PrvDisposeInternal ( );
			} finally {
				base.Dispose ( );
			}
		} else {
			PrvDisposeInternal ( );
		}
	}
	public sealed override void Dispose ( ) {
		Dispose ( true );
		GC.SuppressFinalize ( this );
	}
	/// <summary>
	/// Each pointer is set to null right after it is freed, so a second call, such as Dispose after
	/// PrvDispose, frees nothing twice.
	/// </summary>
	unsafe void PrvDisposeInternal( ) {
		CDeshaker.AnalysisIterator * anal;
		CDeshaker * deshaker;
		anal = Analyzer;
		if ( anal != null ) {
			anal->free ( 1 );
			Analyzer = null;
		}
		deshaker = Deshaker;
		if ( deshaker != null ) {
			deshaker->free ( 1 );
			Deshaker = null;
		}
		MercalliUnit = null;
	}
	public override unsafe float Progress {
		get { return Analyzer == null ? 0 : Analyzer->getProgress ( ); }
	}
	public override void PrvDispose ( ) {
		PrvDisposeInternal ( );
	}
	public override unsafe void Finish ( ) {
		if ( Analyzer != null ) {
			Analyzer->run ( );
		}
	}
	/// <summary>
	/// The value from next() picks the result: a negative value throws with the clip's file name,
	/// zero returns true to keep stepping, and any positive value, such as 1, returns false and
	/// ends the loop.
	/// </summary>
	public override unsafe bool MoveNext ( ) {
		int hacant;
		bool result;
		if ( Analyzer == null ) {
			result = false;
		} else {
			hacant = Analyzer->next ( );
			if ( hacant < 0 ) {
				throw new Exception ( "Could not analyze frame: " + base.SourceClip.FileName );
			}
			result = ( hacant == 0 ) ? true : false;
		}
		return result;
	}
	public override unsafe void Abort ( ) {
		if ( Analyzer != null ) {
			Analyzer->abort ( );
		}
	}
}
}
