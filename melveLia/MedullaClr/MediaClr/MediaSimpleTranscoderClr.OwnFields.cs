/*
 * Holds the settings of one transcode job as plain properties that store and return their backing
 * fields with no checks: file names, cut points, switches for keeping video and audio, format,
 * codec and encryption GUIDs, pixel size and keys. The constructor sets the defaults. Disposal
 * through Dispose or through the finalizer ends in DoDispose.
 */
using System;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	public partial class MediaSimpleTranscoderClr : IMediaTranscoderClr, IDisposable
	{
		

		/// <summary>
		/// Both cut points start as Disabled and both streams start enabled. Names, keys, GUIDs and
		/// the size keep their language defaults until a caller sets them.
		/// </summary>
		public unsafe MediaSimpleTranscoderClr()
		{
			mTranscoderProcess = null;
			CutIn = TimeCode.Disabled;
			CutOut = TimeCode.Disabled;
			VideoEnabled = true;
			AudioEnabled = true;
		}
		/// <summary>
		/// Runs only when Dispose was not called, because Dispose suppresses finalization. It
		/// passes false, so cleanup takes the branch that calls DoDispose directly.
		/// </summary>
		~MediaSimpleTranscoderClr()
		{
			Dispose(false);
		}

		private void DisposeManaged()
		{
			DoDispose();
		}


		string m_SourceFileName;
		public string SourceFileName
		{
			get
			{
				return m_SourceFileName;
			}
			set
			{
				m_SourceFileName = value;
			}
		}

		string m_TargetFileName;
		public string TargetFileName
		{
			get
			{
				return m_TargetFileName;
			}
			set
			{
				m_TargetFileName = value;
			}
		}


		TimeCode m_CutIn;
		public TimeCode CutIn
		{
			get
			{
				return m_CutIn;
			}
			set
			{
				m_CutIn = value;
			}
		}

		TimeCode m_CutOut;
		public TimeCode CutOut
		{
			get
			{
				return m_CutOut;
			}
			set
			{
				m_CutOut = value;
			}
		}

		bool m_VideoEnabled;
		public bool VideoEnabled
		{
			// MarshalAs U1 makes this bool cross interop as a single byte instead of the default
			// four-byte Win32 BOOL. The AudioEnabled accessors do the same.
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return m_VideoEnabled;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				m_VideoEnabled = value;
			}
		}

		bool m_AudioEnabled;
		public bool AudioEnabled
		{
			[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return m_AudioEnabled;
			}
			[param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
			set
			{
				m_AudioEnabled = value;
			}
		}

		Guid m_EncodeProfile;
		public Guid EncodeProfile
		{
			get
			{
				return m_EncodeProfile;
			}
			set
			{
				m_EncodeProfile = value;
			}
		}


		Guid m_VideoFormat;
		public Guid VideoFormat
		{
			get
			{
				return m_VideoFormat;
			}
			set
			{
				m_VideoFormat = value;
			}
		}


		Guid m_VideoCodec;
		public Guid VideoCodec
		{
			get
			{
				return m_VideoCodec;
			}
			set
			{
				m_VideoCodec = value;
			}
		}


		Guid m_AudioCodec;
		public Guid AudioCodec
		{
			get
			{
				return m_AudioCodec;
			}
			set
			{
				m_AudioCodec = value;
			}
		}


		Size m_PixelSize;
		public Size PixelSize
		{
			get
			{
				return m_PixelSize;
			}
			set
			{
				m_PixelSize = value;
			}
		}


		Guid m_SourceCryptType;
		public Guid SourceCryptType
		{
			get
			{
				return m_SourceCryptType;
			}
			set
			{
				m_SourceCryptType = value;
			}
		}


		Guid m_TargetCryptType;
		public Guid TargetCryptType
		{
			get
			{
				return m_TargetCryptType;
			}
			set
			{
				m_TargetCryptType = value;
			}
		}

		string m_SourceCryptKey;
		public string SourceCryptKey
		{
			get
			{
				return m_SourceCryptKey;
			}
			set
			{
				m_SourceCryptKey = value;
			}
		}

		string m_TargetCryptKey;
		public string TargetCryptKey
		{
			get
			{
				return m_TargetCryptKey;
			}
			set
			{
				m_TargetCryptKey = value;
			}
		}


		public int Abort()
		{
			return 0;
		}

		/// <summary>
		/// Both branches reach DoDispose. The disposing path goes through DisposeManaged, and the
		/// finalizer path calls it directly. On that path, other managed objects may already have
		/// been finalized.
		/// </summary>
		protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				DisposeManaged();
			else
			{
				DoDispose();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			// After cleanup has run once, this stops the finalizer from running DoDispose a second
			// time.
			GC.SuppressFinalize(this);
		}
	}
}
