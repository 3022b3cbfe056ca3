/*
 * Holds the settings for one transcode job as plain property-backed fields: source and target file
 * names, cut-in and cut-out time codes, video and audio switches, profile, format and codec GUIDs,
 * pixel size, and a crypt type and key for each side. The constructor sets the defaults, and the
 * setters store values as given. Abort returns 0 and changes nothing. Both disposal routes end in
 * ReleaseResources.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;

namespace melveLia.MedullaClr.MediaClr
{
    public partial class MediaSimpleTranscoderClr : IMediaTranscoderClr, IDisposable
    {
        public MediaSimpleTranscoderClr()
        {
            // The process field starts at zero for every new instance.
            mTranscoderProcess = 0;

            // Both cut points default to TimeCode.Disabled, and both streams default to enabled,
            // so a new instance carries video and audio unless a caller turns one off.
            CutIn = TimeCode.Disabled;
            CutOut = TimeCode.Disabled;

            VideoEnabled = true;
            AudioEnabled = true;
        }

        private void DisposeCore()
        {
            ReleaseResources();
        }

        #region IMediaTranscoderClr Member

        /// <summary>
        /// None of these setters validates its input, so null names and keys, Guid.Empty ids and a
        /// zero Size are stored unchanged for the transcode to meet later.
        /// </summary>
        public string SourceFileName
        {
            get
            {
                return mSourceFileName;
            }
            set
            {
                mSourceFileName = value;
            }
        }

        public string TargetFileName
        {
            get
            {
                return mTargetFileName;
            }
            set
            {
                mTargetFileName = value;
            }
        }

        public TimeCode CutIn
        {
            get
            {
                return mCutIn;
            }
            set
            {
                mCutIn = value;
            }
        }

        public TimeCode CutOut
        {
            get
            {
                return mCutOut;
            }
            set
            {
                mCutOut = value;
            }
        }
            
        public bool VideoEnabled
        {
            // U1 marshals the bool as a single byte for unmanaged callers, instead of the default
            // four-byte Win32 BOOL. The setter's parameter uses the same layout, so reads and
            // writes match.
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mVideoEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mVideoEnabled = value;
            }
        }

        public bool AudioEnabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return mAudioEnabled;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            set
            {
                mAudioEnabled = value;
            }
        }

        public Guid EncodeProfile
        {
            get
            {
                return mEncodeProfile;
            }
            set
            {
                mEncodeProfile = value;
            }
        }

        public Guid VideoFormat
        {
            get
            {
                return mVideoFormat;
            }
            set
            {
                mVideoFormat = value;
            }
        }

        public Guid VideoCodec
        {
            get
            {
                return mVideoCodec;
            }
            set
            {
                mVideoCodec = value;
            }
        }

        public Guid AudioCodec
        {
            get
            {
                return mAudioCodec;
            }
            set
            {
                mAudioCodec = value;
            }
        }


        public Size PixelSize
        {
            get
            {
                return mPixelSize;
            }
            set
            {
                mPixelSize = value;
            }
        }
  
        public Guid SourceCryptType
        {
            get
            {
                return mSourceCryptType;
            }
            set
            {
                mSourceCryptType = value;
            }
        }

        public Guid TargetCryptType  
        {
            get
            {
                return mTargetCryptType;
            }
            set
            {
                mTargetCryptType = value;
            }
        }

        /// <summary>
        /// The keys are kept as ordinary strings in fields, and each getter hands back the stored
        /// reference.
        /// </summary>
        public string SourceCryptKey
        {
            get
            {
                return mSourceCryptKey;
            }
            set
            {
                mSourceCryptKey = value;
            }
        }

        public string TargetCryptKey
        {
            get
            {
                return mTargetCryptKey;
            }
            set
            {
                mTargetCryptKey = value;
            }
        }

        /// <summary>
        /// No work is done here: hr is never changed, so every call returns 0 whatever the job's
        /// state.
        /// </summary>
        public int Abort()
        {
            int hr = 0;
            return hr;
        }
        #endregion

        #region IDisposable Member

        /// <summary>
        /// Both branches reach ReleaseResources, the managed one through DisposeCore, so the
        /// disposing flag only chooses the route.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeCore();
            }
            else
            {
                ReleaseResources();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // This runs after disposal has finished, so a finalizer cannot release the same
            // resources a second time.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
