/*
 * Holds a transcoding job's settings as plain properties over private fields, with no checks on
 * set, and implements the dispose pattern. The constructor sets the process value to 0, disables
 * both cut points and enables video and audio. Disposing through Dispose() or the finalizer ends
 * in ClearObjects: the true path reaches it via ReleaseObjects, the false path calls it directly.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr
{
	public partial class MediaSimpleTranscoderClr : IMediaTranscoderClr, IDisposable
	{
		public MediaSimpleTranscoderClr() : base()
		{
			mTranscoderProcess = 0;
			// Both cut points start as TimeCode.Disabled, so a new object has no cut range until
			// one is set.
			CutIn        =	TimeCode.Disabled;
			CutOut       =	TimeCode.Disabled;
			VideoEnabled =	true;
			AudioEnabled =	true;
		}
		
		~MediaSimpleTranscoderClr()
		{
			Dispose( false );
		}

		private void ReleaseObjects()
		{
			ClearObjects();
		}
		
		public string SourceFileName
		{
			get { return _source;  }
			set { _source = value; }
		}
		
		public string TargetFileName
		{
			get { return _target;  }
			set { _target = value; }
		}
		
		public TimeCode CutIn
		{
			get { return _cutIn;  }
			set { _cutIn = value; }
		}
		
		public TimeCode CutOut
		{
			get { return _cutOut;  }
			set { _cutOut = value; }
		}

		
		public bool VideoEnabled
		{
			// MarshalAs U1 makes the getter's result cross to native code as a one-byte boolean,
			// and the setter's parameter is marshalled the same way.
			[ return: MarshalAs( UnmanagedType.U1 ) ] get { return _b_videoEnabled;  }
			[ param: MarshalAs( UnmanagedType.U1 ) ] set { _b_videoEnabled = value; }
		}
		
		
		public bool AudioEnabled
		{
			[ return: MarshalAs( UnmanagedType.U1 ) ] get { return _b_audioEnabled;  }
			[ param: MarshalAs( UnmanagedType.U1 ) ] set { _b_audioEnabled = value; }
		}

		
		public Guid EncodeProfile
		{
			get { return profile;  }
			set { profile = value; }
		}

		public Guid VideoFormat
		{
			get { return videoFormat;  }
			set { videoFormat = value; }
		}
		
		public Guid VideoCodec
		{
			get { return mainVideoFmt;  }
			set { mainVideoFmt = value; }
		}
		
		public Guid AudioCodec
		{
			get { return mainAudioFmt;  }
			set { mainAudioFmt = value; }
		}

		public Size PixelSize
		{
			get { return pixelSize;  }
			set { pixelSize = value; }
		}

		public Guid SourceCryptType
		{
			get { return _source_crypt;  }
			set { _source_crypt = value; }
		}

		public Guid TargetCryptType
		{
			get { return _target_crypt;  }
			set { _target_crypt = value; }
		}

		public string SourceCryptKey
		{
			get { return _source_crypt_key;  }
			set { _source_crypt_key = value; }
		}

		public string TargetCryptKey
		{
			get { return _target_crypt_key;  }
			set { _target_crypt_key = value; }
		}
		
		
		public virtual int Abort()
		{
			// Abort does no work here and always returns 0; it is virtual, so a derived class may
			// override it.
			int ret = 0; 

			return ret;
		}



		protected virtual void Dispose( [ MarshalAs( UnmanagedType.U1 ) ] bool _bDisposing )
		{
			if( _bDisposing )
			{
				this.ReleaseObjects();
			}
			else
			{
				this.ClearObjects();
			}
		}
		
		public void Dispose()
		{
			this.Dispose( true );
			// Suppressing finalization after the explicit cleanup stops the finalizer from later
			// calling Dispose(false) and clearing the objects a second time.
			GC.SuppressFinalize( this );
		}
	}
}
