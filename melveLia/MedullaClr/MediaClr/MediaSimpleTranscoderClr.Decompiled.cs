/*
 * Holds the settings for one transcode job as plain get/set properties: source and target file
 * names, cut-in and cut-out time codes, video and audio switches, format and codec GUIDs, pixel
 * size, and a crypt type and key for each side. No property checks its value, so null names or
 * keys are stored as given. Teardown goes through Dispose, and both the disposing and the
 * non-disposing path end in ReleaseResources.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace melveLia.MedullaClr.MediaClr
{
	public partial class MediaSimpleTranscoderClr : IMediaTranscoderClr, IDisposable
	{
		// Constructors:
		public MediaSimpleTranscoderClr()
		{
			// Sets the process value to zero, puts both cut points at TimeCode.Disabled and
			// switches both video and audio on.
			mTranscoderProcess = 0L;
			CutIn = TimeCode.Disabled;
			CutOut = TimeCode.Disabled;
			VideoEnabled = true;
			AudioEnabled = true;
		}

		// Destructors:
		private void DestroyInstance()
		{
			ReleaseResources();
		}

		public string SourceFileName
		{
			get
			{
				String ret = mSourceFileName;
				return ret;
			}//get

			set
			{
				mSourceFileName = value;
			}//set
		}//property

		public string TargetFileName
		{
			get
			{
				String ret = mTargetFileName;
				return ret;
			}//get

			set
			{
				mTargetFileName = value;
			}//set
		}//property

		public TimeCode CutIn
		{
			get
			{
				TimeCode ret = mCutIn;
				return ret;
			}//get

			set
			{
				mCutIn = value;
			}//set
		}//property

		public TimeCode CutOut
		{
			get
			{
				TimeCode ret = mCutOut;
				return ret;
			}//get

			set
			{
				mCutOut = value;
			}//set
		}//property

		public bool VideoEnabled
		{
			// The flag crosses the interop boundary as a single byte rather than the default
			// four-byte Windows BOOL.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool ret = mVideoEnabled;
				return ret;
			}//get

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mVideoEnabled = value;
			}//set
		}//property

		public bool AudioEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool ret = mAudioEnabled;
				return ret;
			}//get

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mAudioEnabled = value;
			}//set
		}//property

		public Guid EncodeProfile
		{
			get
			{
				Guid ret = mEncodeProfile;
				return ret;
			}//get

			set
			{
				mEncodeProfile = value;
			}//set
		}//property

		public Guid VideoFormat
		{
			get
			{
				Guid ret = mVideoFormat;
				return ret;
			}//get

			set
			{
				mVideoFormat = value;
			}//set
		}//property

		public Guid VideoCodec
		{
			get
			{
				Guid ret = mVideoCodec;
				return ret;
			}//get

			set
			{
				mVideoCodec = value;
			}//set
		}//property

		public Guid AudioCodec
		{
			get
			{
				Guid ret = mAudioCodec;
				return ret;
			}//get

			set
			{
				mAudioCodec = value;
			}//set
		}//property

		/// <summary>
		/// Size is a value type, so the getter returns a copy, and editing that copy leaves the
		/// stored size unchanged.
		/// </summary>
		public Size PixelSize
		{
			get
			{
				Size ret = mPixelSize;
				return ret;
			}//get

			set
			{
				mPixelSize = value;
			}//set
		}//property

		public Guid SourceCryptType
		{
			get
			{
				Guid ret = mSourceCryptType;
				return ret;
			}//get

			set
			{
				mSourceCryptType = value;
			}//set
		}//property

		public Guid TargetCryptType
		{
			get
			{
				Guid ret = mTargetCryptType;
				return ret;
			}//get

			set
			{
				mTargetCryptType = value;
			}//set
		}//property

		public string SourceCryptKey
		{
			get
			{
				String ret = mSourceCryptKey;
				return ret;
			}//get

			set
			{
				mSourceCryptKey = value;
			}//set
		}//property

		public string TargetCryptKey
		{
			get
			{
				String ret = mTargetCryptKey;
				return ret;
			}//get

			set
			{
				mTargetCryptKey = value;
			}//set
		}//property

		/// <summary>
		/// Returns 0 at once without reading or changing any state of this object.
		/// </summary>
		public override int Abort()
		{
			int ret = 0;
			return ret;
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// With disposing true the call goes through DestroyInstance, which itself calls
			// ReleaseResources, so both branches release in the same way.
			if (disposing)
			{
				DestroyInstance();
				return;
			}//fi
			ReleaseResources();
		}//Dispose

		public void Dispose()
		{
			Dispose(true);
			// Removes the object from the finalization queue after an explicit Dispose, so
			// finalization does not repeat the release.
			System.GC.SuppressFinalize(this);
		}//Dispose
	}//end of class MediaSimpleTranscoderClr
}//end of namespace melveLia.MedullaClr.MediaClr
