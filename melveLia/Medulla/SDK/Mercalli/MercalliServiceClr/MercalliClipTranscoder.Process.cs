using System;
using melveLia.Medulla.Media;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
/// <summary>
/// The engine's transcode process of the clip, through the stabiliser unit, between the cut
/// points; in tryout mode at most the first two seconds.
/// </summary>
public partial class MercalliClipTranscoder {
	public override unsafe float Progress {
		get { return mTranscoderProcess == null ? 0 : mTranscoderProcess->getProgress ( ); }
	}
	public override unsafe void Create ( ) {
		double start = TimeCode.IsDisabledOrInvalid ( CutInTimeCode ) ? 0 : CutInTimeCode.Time;
		double end = TimeCode.IsDisabledOrInvalid ( CutOutTimeCode ) ? -1 : CutOutTimeCode.Time;
		// A tryout exports at most the first two seconds.
		if ( Tryout && ( end < 0 || end - start > 2.0 ) ) {
			end = start + 2.0;
		}
		mTranscoderProcess = IMediaTranscoderProcess.Create ( SourceFileName, TargetFileName, start, end );
	}
	public override unsafe void Begin ( ) {
		Check ( mTranscoderProcess->begin ( ), "Transcoder::Begin" );
	}
	/// <summary>
	/// True while frames are left; a negative status throws.
	/// </summary>
	public override unsafe bool NextFrame ( ) {
		return Check ( mTranscoderProcess->next ( ), "Transcoder::NextFrame" ) == 0;
	}
	public override unsafe void Finish ( ) {
		Check ( mTranscoderProcess->finish ( ), "Transcoder::Finish" );
	}
	public override unsafe void Abort ( ) {
		if ( mTranscoderProcess != null ) {
			mTranscoderProcess->abort ( );
		}
	}
	int Check ( int result, string step ) {
		if ( result < 0 ) {
			throw new MediaTranscodeServiceComponent.ExportException ( SourceFileName, TargetFileName, result, step );
		}
		return result;
	}
	/// <summary>
	/// The process is freed once; repeated calls do nothing.
	/// </summary>
	unsafe void PrvDisposeInternal ( ) {
		if ( mTranscoderProcess != null ) {
			mTranscoderProcess->free ( 1 );
			mTranscoderProcess = null;
		}
		MercalliUnit = null;
	}
}
}
