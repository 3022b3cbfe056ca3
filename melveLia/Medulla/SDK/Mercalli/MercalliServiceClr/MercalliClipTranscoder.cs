/*
 * Wraps a media clip transcode with deshake settings: the constructor stores the profile, tryout
 * flag, decoration images, display attributes and an opaque unit object, and sets the native
 * process pointer to null. Dispose runs Dispose(true), which calls PrvDisposeInternal before the
 * base class Dispose. PrvDispose routes the base class to the same internal cleanup.
 */
using System;
using melveLia;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.TranscodeClr;
using melveLia.Medulla.Base;
using melveLia.Medulla.Mercalli;
using melveLia.Medulla.Media;
using melveLia.Medulla.Media.Base;
using System.Drawing;
using System.Drawing.Imaging;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliClipTranscoder : MediaClipTranscoder, IDisposable {
	public MercalliClipTranscoder ( MediaClip sourceClip,
			MediaClip targetClip,
			MediaTranscodeProfile profile,
			bool tryoutMode, 
			Image sourceDecoImage,
			Image targetDecoImage,
			CommonDisplayAttributs displayAttr, 
			Object mercalliUnit
			) : base ( sourceClip, targetClip ) {
		DisplayAttributs = displayAttr;
		MercalliUnit = mercalliUnit;
		Profile = profile;
		Tryout = tryoutMode;
		SourceDecoImage = sourceDecoImage;
		TargetDecoImage = targetDecoImage;
		// The flag turns true only at the end of the try block; if anything throws before that,
		// the finally block calls Dispose, so a partly built object releases its resources before
		// the exception leaves the constructor.
		bool dispose = false;
		try {
			unsafe { 
				mTranscoderProcess = null;
				dispose = true;
			}
		} finally {
			if ( !dispose ) {
				Dispose ( );
			}
		}
	}
	unsafe IMediaTranscoderProcess * mTranscoderProcess;
	CommonDisplayAttributs DisplayAttributs;
	Object MercalliUnit;
	MediaTranscodeProfile Profile;
	bool Tryout;
	Image SourceDecoImage;
	Image TargetDecoImage;

	protected virtual void Dispose ( bool disposing ) {
		// When disposing, the base class is disposed even if internal cleanup throws; the
		// finalizer path skips the base Dispose and only runs internal cleanup.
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
	override public void PrvDispose( ) {
		PrvDisposeInternal ( );
	}
}
}
