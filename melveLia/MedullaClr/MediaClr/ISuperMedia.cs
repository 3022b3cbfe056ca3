/*
 * Defines the base for an opened media source that hands out its streams, stream info and decoded
 * video frames. Each convenience GetVideoFrame overload turns seconds into a TimeCode and fills in
 * an empty size, plus the BGR 8-bit format when none is given. It then calls the one abstract
 * GetVideoFrame. The GetDisplayVideoFrame overloads do the same toward the abstract display
 * overload, passing empty or size-only display parameters and an eye mask with every bit set.
 * Subclasses supply the streams, the frame fetches, Close and the property updates.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Runtime.InteropServices;

    public abstract class ISuperMedia
    {
        public abstract string Path
        {
            get;
        }

        public abstract IMedia Media
        {
            get;
        }

        /// <summary>
        /// By default there is no file info: the getter returns null and the setter discards the
        /// value, unless a subclass overrides both.
        /// </summary>
        public virtual MediaFileInfo MediaFileInf
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        public abstract IMediaStream VideoStream
        {
            get;
        }

        public abstract VideoStreamInfo VideoStreamInf
        {
            get;
        }

        public abstract IMediaVideoCpuFrameDecoder VideoCpuFrameDecoder
        {
            get;
        }

        public abstract IMediaStream AudioStream
        {
            get;
        }

        /// <summary>
        /// Default audio info is null for subclasses that do not override it.
        /// </summary>
        public virtual AudioStreamInfo AudioStreamInf
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Default has no time region: reads give null and writes are dropped.
        /// </summary>
        public virtual IMediaTimeRegionClr CacheTimeRegion
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// GC.KeepAlive keeps this object reachable until the frame has been fetched, so the
        /// garbage collector cannot finalize it in the middle of the call.
        /// </summary>
        public ISuperVidFrame GetVideoFrame(double time)
        {
            TimeCode tc;
            Guid format = MediaParam.MediaFormat_BGR_UNIT8;
            tc = TimeCode.FromSeconds(time);
            ISuperVidFrame frame = GetVideoFrame(Size.Empty, tc, format);
            GC.KeepAlive(this);
            return frame;
        }

        public ISuperVidFrame GetVideoFrame(double time, Guid format)
        {
            TimeCode tc = TimeCode.FromSeconds(time);
            ISuperVidFrame frame = GetVideoFrame(Size.Empty, tc, format);
            GC.KeepAlive(this);
            return frame;
        }

        public ISuperVidFrame GetVideoFrame(TimeCode tc, Guid format)
        {
            return GetVideoFrame(Size.Empty, tc, format);
        }

        public abstract ISuperVidFrame GetVideoFrame(Size size, TimeCode tc, Guid format);

        public ISuperVidFrame GetDisplayVideoFrame(double time)
        {
            TimeCode tc;
            Guid format = MediaParam.MediaFormat_BGR_UNIT8;
            tc = TimeCode.FromSeconds(time);
            ISuperVidFrame frame = GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, format, uint.MaxValue);
            GC.KeepAlive(this);
            return frame;
        }

        public ISuperVidFrame GetDisplayVideoFrame(double time, Guid format)
        {
            TimeCode tc = TimeCode.FromSeconds(time);
            ISuperVidFrame frame = GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, format, uint.MaxValue);
            GC.KeepAlive(this);
            return frame;
        }

        public ISuperVidFrame GetDisplayVideoFrame(TimeCode tc, Guid format)
        {
            return GetDisplayVideoFrame(DisplayFrameParams.Empty, tc, format, uint.MaxValue);
        }

        /// <summary>
        /// Builds display parameters from the size with the factor 1f, then asks for the frame with
        /// all eye-mask bits set.
        /// </summary>
        public ISuperVidFrame GetDisplayVideoFrame(Size size, TimeCode tc, Guid format)
        {
            DisplayFrameParams param = new DisplayFrameParams(size, 1f);
            ISuperVidFrame frame = GetDisplayVideoFrame(param, tc, format, uint.MaxValue);
            GC.KeepAlive(this);
            return frame;
        }

        /// <summary>
        /// Every display request ends here; the wrappers above always pass uint.MaxValue, all bits
        /// set, as s3dEyeMask.
        /// </summary>
        public abstract ISuperVidFrame GetDisplayVideoFrame(DisplayFrameParams param, TimeCode tc, Guid format, uint s3dEyeMask);

        public abstract void Close();

        public abstract bool UpdateVideoProperty(ValueItem[] props);
    }
}
