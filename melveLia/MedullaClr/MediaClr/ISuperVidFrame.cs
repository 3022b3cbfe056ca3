/*
 * Defines the base for one decoded video frame: its underlying frame, its info, an optional async
 * progress and a display scale. Subclasses supply Close and bitmap creation.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using global::System;
    using global::System.Drawing;

    public abstract class ISuperVidFrame
    {
        private float fScale;
        /// <summary>
        /// Is the underlying media frame, which is IMediaFrame
        /// </summary>
        public abstract IMediaFrame Frame { get; }

        /// <summary>
        /// Video frame information, which is VideoFrameInfo
        /// </summary>
        public abstract VideoFrameInfo VideoFrameInf { get; }
        
        /// <summary>
        /// The base has no progress: reads give null and the internal setter ignores the value.
        /// </summary>
        public virtual IAsyncProgress AsyncProgress
        {
            get
            {
                return null;
            }
            internal set
            {
            }
        }

        public float Scale { get => fScale;
            set { this.fScale = value; } 
        }

        /// <summary>
        /// Scale starts at 1, so frames that never set it report an unscaled value.
        /// </summary>
        public ISuperVidFrame()
        {
            this.fScale = 1f;
        }

        public abstract void Close();

        public abstract Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields);
    }
}
