/*
 * Implements the media base over an engine IMedia object opened from a path, a parameter set or an
 * existing object. FromPathMO checks that the media has a usable video stream before handing the
 * wrapper out. Video and audio streams, the CPU decoder and the stream infos are fetched lazily on
 * first use and cached in fields; the decoder is built from the video stream. Frame requests go
 * through the decoder and come back wrapped as SuperVidFrame or, for display,
 * SuperDisplayVidFrame. Close drops every cached reference and releases the underlying object,
 * after which stream, decoder and info lookups return null.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using System;
    using System.Drawing;
    using System.Runtime.ExceptionServices;
    using System.Runtime.InteropServices;

    public class SuperMedia : ISuperMedia, IDisposable
    {
        /// <summary>
        /// Holds the object as received so Close can release it; mMedia is the same object seen as
        /// IMedia.
        /// </summary>
        private object mMediaObject;
        private IMedia mMedia;
        private IMediaStream mVidStream;
        private IMediaStream mAudStream;
        private IMediaVideoCpuFrameDecoder mVidCpuFrameDecoder;
        private IAsyncProgress mAsyncProgress;
        private IMediaTimeRegionClr mCacheTimeRegion;
        private MediaFileInfo mCacheMediaFileInfo;
        private VideoStreamInfo mCacheVideoStreamInfo;
        private AudioStreamInfo mCacheAudioStreamInfo;
        /// <summary>
        /// When true, VideoStreamInf returns its cached info without asking the stream again.
        /// </summary>
        public bool Config_CacheVideoStreamInf;
        public static AsyncTaskProgress OpenMediaProgress;

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                DisposeUnmanaged();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public static SuperMedia FromMedia(IntPtr mediaObject)
        {
            if (mediaObject == IntPtr.Zero)
            {
                throw new ArgumentNullException("mediaObject");
            }
            object o;
            if (mediaObject == IntPtr.Zero)
            {
                o = null;
            }
            else
            {
                // Gets the runtime wrapper for the IUnknown pointer; the caller's own reference on
                // the pointer stays the caller's to release.
                o = Marshal.GetObjectForIUnknown(mediaObject);
            }
            return FromMedia(o);
        }

        /// <summary>
        /// Wraps the object without any stream check, unlike FromPathMO; an object that is not
        /// IMedia throws InvalidCastException at the cast.
        /// </summary>
        public static SuperMedia FromMedia(object mediaObject)
        {
            if (mediaObject == null)
            {
                throw new ArgumentNullException("mediaObject");
            }
            SuperMedia media = new SuperMedia();
            media.mMediaObject = mediaObject;
            media.mMedia = (IMedia) mediaObject;
            return media;
        }

        public static bool TryOpenMedia(out ComInterface<IMedia> mediaInterface, OpenMediaParam p)
        {
            object mediaObject = null;
            if (!MedullaMedia.TryOpenMedia(out mediaObject, p))
            {
                mediaInterface = null;
                return false;
            }
            // On failure the out value is null; on success the raw object is wrapped in
            // ComInterface<IMedia>.
            mediaInterface = new ComInterface<IMedia>(mediaObject);
            return true;
        }

        public static bool TryOpenMedia(out object iMediaObject, OpenMediaParam p)
        {
            return MedullaMedia.TryOpenMedia(out iMediaObject, p);
        }

        public static SuperMedia FromPath(string path)
        {
            return FromPath(path, Guid.Empty, null);
        }

        /// <summary>
        /// Returns null when the engine cannot open the path, but throws from FromPathMO when the
        /// media opens and then fails the checks.
        /// </summary>
        public static SuperMedia FromPath(string path, Guid cryptType, string cryptKey)
        {
            OpenMediaParam param;
            OpenMediaParam openParam = new OpenMediaParam {
                FileName = path,
                CryptType = cryptType,
                CryptKey = cryptKey
            };
            SuperMedia media = null;
            object iMediaObject = null;
            param = openParam;
            if (MedullaMedia.TryOpenMedia(out iMediaObject, param))
            {
                // Properties were never set on openParam, so its default value is passed on.
                media = FromPathMO(iMediaObject, openParam.Properties);
            }
            return media;
        }

        /// <summary>
        /// The media of the first file, with the properties given; the engine here reads one
        /// file a media. forExporting opens it the same way.
        /// </summary>
        public static SuperMedia FromPath(OpenMediaParam[] p, ValueItem[] properties, bool forExporting)
        {
            // Only p[0] is opened; an empty array throws IndexOutOfRangeException and a null one
            // throws NullReferenceException.
            OpenMediaParam first = p[0];
            first.Properties = properties;
            return FromPath(first);
        }

        public static SuperMedia FromPath(OpenMediaParam p)
        {
            SuperMedia media = null;
            OpenMediaParam param = p;
            object iMediaObject = null;
            if (MedullaMedia.TryOpenMedia(out iMediaObject, param))
            {
                media = FromPathMO(iMediaObject, p.Properties);
            }
            return media;
        }

        private void DisposeManaged()
        {
            Close();
        }

        private void DisposeUnmanaged()
        {
            Close();
        }

        /// <summary>
        /// Returns null for a null object. Otherwise it throws with a message starting "Unsupported
        /// video format" if there is no video stream, no stream info, no whole frame of duration or
        /// an out-of-range size.
        /// </summary>
        public static SuperMedia FromPathMO(object mediaObject, ValueItem[] properties)
        {
            VideoStreamInfo streamInfo;
            if (mediaObject == null)
            {
                return null;
            }
            string error = null;
            string unsupported = "Unsupported video format";
            SuperMedia media = new SuperMedia {
                mMediaObject = mediaObject,
                mMedia = (IMedia) mediaObject
            };
            // Reading VideoStream here already caches the stream lookup on the new wrapper.
            if (media.VideoStream == null)
            {
                error = unsupported;
            }
            else
            {
                streamInfo = media.VideoStreamInf;
                if (streamInfo == null)
                {
                    error = unsupported;
                }
                else
                {
                    ref TimeCode duration = ref streamInfo.Duration;
                    // Duration needs a non-zero step, an enabled value and at least one whole
                    // step. Value 1001 with Step 1001 gives 1 frame and passes; Value 500 with
                    // Step 1001 gives 0 and fails.
                    if ((duration.Step != 0L) && ((duration.Value != TimeCode.DisabledValue) && ((duration.Value / duration.Step) > 0L)))
                    {
                        // Width and height must each be at least 4 and no more than the upper
                        // bound; for example, 2x1080 fails with "(Resolution 2x1080)" appended.
                        if (((streamInfo.Size.Width < 4) || (streamInfo.Size.Height < 4)) || ((streamInfo.Size.Width > 0xfa00) || (streamInfo.Size.Height > 0xfa00)))
                        {
                            error = unsupported + " (Resolution " + streamInfo.Size.Width + "x" + streamInfo.Size.Height + ")";
                        }
                    }
                    else
                    {
                        error = unsupported + " (Duration <= 0 frames)";
                    }
                }
            }
            if (error != null)
            {
                throw new Exception(error);
            }
            return media;
        }

        public override string Path
        {
            get
            {
                // Reads the path entry from the media's value set on every access; after Close it
                // gives null, since mMedia is cleared.
                string fileNameByObject = MedullaMedia.GetPath(mMedia);
                GC.KeepAlive(this);
                return fileNameByObject;
            }
        }

        public override IMedia Media
        {
            get
            {
                return mMedia;
            }
        }

        public override MediaFileInfo MediaFileInf
        {
            get
            {
                // An open media has file infos; the engine stand-in reads no capture date.
                if (mCacheMediaFileInfo == null && mMedia != null)
                    mCacheMediaFileInfo = new MediaFileInfo();
                return mCacheMediaFileInfo;
            }
            set
            {
                mCacheMediaFileInfo = value;
            }
        }

        public override IMediaStream VideoStream
        {
            get
            {
                return ValidateVidStream();
            }
        }

        public override VideoStreamInfo VideoStreamInf
        {
            get
            {
                VideoStreamInfo mVidInf;
                mVidInf = mCacheVideoStreamInfo;
                // A null cache always falls through to a query, even with caching switched on.
                if ((mVidInf != null) && Config_CacheVideoStreamInf)
                {
                    return mVidInf;
                }
                if (mMedia != null)
                {
                    IMediaStream str = ValidateVidStream();
                    // The same object is kept while the stream's info is unchanged, as readers
                    // tell the media's own info from an override by reference.
                    VideoStreamInfo vi = MedullaMedia.GetVideoStreamInfo(str);
                    if (!VideoStreamInfo.Equals(vi, mCacheVideoStreamInfo))
                        mCacheVideoStreamInfo = vi;
                }
                GC.KeepAlive(this);
                return mCacheVideoStreamInfo;
            }
        }

        /// <summary>
        /// Get the VideoCpuFrameDecoder
        /// </summary>
        public override IMediaVideoCpuFrameDecoder VideoCpuFrameDecoder
        {
            get
            {
                return ValidateVidCpuFrameDecoder();
            }
        }

        public override IMediaStream AudioStream
        {
            get
            {
                return ValidateAudStream();
            }
        }

        public override AudioStreamInfo AudioStreamInf
        {
            get
            {
                AudioStreamInfo info = this.mCacheAudioStreamInfo;
                // Unlike the video info, this is kept after the first non-null result with no
                // switch; a null result is retried on the next read.
                if (info == null)
                {
                    if (mMedia != null)
                    {
                        IMediaStream str = ValidateAudStream();
                        mCacheAudioStreamInfo = MedullaMedia.GetAudioStreamInfo(str);
                    }
                    GC.KeepAlive(this);
                    info = mCacheAudioStreamInfo;
                }
                return info;
            }
        }

        /// <summary>
        /// Set this before requesting display frames, since each one takes the value current at its
        /// creation.
        /// </summary>
        public IAsyncProgress AsyncProgress
        {
            get
            {
                return mAsyncProgress;
            }
            set
            {
                mAsyncProgress = value;
            }
        }

        public override IMediaTimeRegionClr CacheTimeRegion
        {
            get
            {
                return mCacheTimeRegion;
            }
            set
            {
                mCacheTimeRegion = value;
            }
        }

        public override void Close()
        {
            // Caches and wrappers are cleared first; the mMediaObject null check then makes a
            // second Close leave the released object alone.
            mMedia = null;
            mVidStream = null;
            mAudStream = null;
            mVidCpuFrameDecoder = null;
            mAsyncProgress = null;
            mCacheMediaFileInfo = null;
            mCacheVideoStreamInfo = null;
            mCacheAudioStreamInfo = null;
            object mediaObject = mMediaObject;
            if (mediaObject != null)
            {
                // A COM object loses this wrapper's reference; any other object is disposed if it
                // implements IDisposable.
                if (Marshal.IsComObject(mediaObject)) Marshal.ReleaseComObject(mediaObject);
                else (mediaObject as IDisposable)?.Dispose();
                mMediaObject = null;
            }
        }

        public override ISuperVidFrame GetVideoFrame(Size size, TimeCode tc, Guid format)
        {
            IMediaFrame frame;
            // Uses an empty purpose, unlike the preview purpose used for display frames.
            Guid purpose = Guid.Empty;
            frame = MedullaMedia.GetVideoFrame(ValidateVidCpuFrameDecoder(), size, tc, format, purpose);
            GC.KeepAlive(this);
            SuperVidFrame frame2;

            // A null engine frame gives null rather than an empty wrapper.
            if (frame == null)
            {
                frame2 = null;
            }
            else
            {
                frame2 = new SuperVidFrame(frame);
            }
            return frame2;
        }

        public override ISuperVidFrame GetDisplayVideoFrame(DisplayFrameParams param, TimeCode tc, Guid format, uint s3dEyeMask)
        {
            IMediaFrame frame;
            IAsyncProgress mAsyncProgress;
            Guid purpose = MediaParam.MediaPurpose_Preview;
            frame = MedullaMedia.GetVideoFrame(ValidateVidCpuFrameDecoder(), param, tc, format, purpose, s3dEyeMask);
            GC.KeepAlive(this);
            SuperDisplayVidFrame frame2;

            if (frame == null)
            {
                frame2 = null;
            }
            else
            {
                // The progress is copied into the frame now, so later changes to AsyncProgress do
                // not reach this frame.
                mAsyncProgress = this.mAsyncProgress;
                frame2 = new SuperDisplayVidFrame(frame, mAsyncProgress);
            }
            return frame2;
        }

        public override bool UpdateVideoProperty(ValueItem[] props)
        {
            bool flag;
            flag = false;
            // Cleared first so the next VideoStreamInf read queries the stream again, whether the
            // update succeeds, fails or props is empty.
            mCacheVideoStreamInfo = null;
            if ((props != null) && (props.Length > 0))
            {
                IntPtr punkObject;
                IMediaStream stream = ValidateVidStream();
                if (stream != null)
                {
                    // GetIUnknownForObject adds a reference; the finally block releases it even
                    // when the update throws.
                    punkObject = Marshal.GetIUnknownForObject(stream);
                    try
                    {
                        flag = MedullaMedia.UpdateVideoProperty(punkObject, props);
                    }
                    finally
                    {
                        Marshal.Release(punkObject);
                    }
                    if (flag)
                    {
                        mCacheVideoStreamInfo = null;
                    }
                }
            }
            return flag;
        }

        /// <summary>
        /// Fetched once while the media is open; a null result is retried on the next call, and
        /// after Close the stream stays null because mMedia is cleared.
        /// </summary>
        private IMediaStream ValidateVidStream()
        {
            if (mVidStream == null)
            {
                IMedia mMedia = this.mMedia;
                if (mMedia != null)
                {
                    mVidStream = MedullaMedia.GetVideoStream(mMedia);
                }
            }
            GC.KeepAlive(this);
            return mVidStream;
        }

        /// <summary>
        /// Needs the media to be open; the decoder is built from the video stream, which is fetched
        /// first if it is not cached yet.
        /// </summary>
        private IMediaVideoCpuFrameDecoder ValidateVidCpuFrameDecoder()
        {
            if ((mVidCpuFrameDecoder == null) && (mMedia != null))
            {
                IMediaStream mVidStream = ValidateVidStream();
                mVidCpuFrameDecoder = MedullaMedia.GetVideoCpuFrameDecoder(mVidStream);
            }
            GC.KeepAlive(this);
            return mVidCpuFrameDecoder;
        }

        private IMediaStream ValidateAudStream()
        {
            if (mAudStream == null)
            {
                IMedia mMedia = this.mMedia;
                if (mMedia != null)
                {
                    mAudStream = MedullaMedia.GetAudioStream(mMedia);
                }
            }
            GC.KeepAlive(this);
            return mAudStream;
        }
    }
}
