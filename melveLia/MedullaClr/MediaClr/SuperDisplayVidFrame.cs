/*
 * Wraps a decoded frame fetched for preview display and holds the async progress given by the
 * media that created it. A bitmap is built only after Lock succeeds, and Close calls Unlock before
 * it releases the frame. Frame info is read from the engine once and then kept. Dispose, on either
 * path, comes down to Close.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using melveLia.Medulla;
    using global::System;
    using global::System.ComponentModel;
    using global::System.Drawing;
    using global::System.Runtime.ExceptionServices;
    using global::System.Runtime.InteropServices;

    /// <remarks>
    /// Represents the wrapper of IMediaFrame
    /// </remarks>
    public partial class SuperDisplayVidFrame : ISuperVidFrame, IDisposable
    {
        private IMediaFrame mFrame;

        private IAsyncProgress mAsyncProgress;

        private VideoFrameInfo mVideoFrameInf;

        private unsafe IObjectLock* mObjectLock;

        private void DisposeManaged()
        {
            Close();
        }

        private void DisposeUnmanaged()
        {
            Close();
        }

        /// <summary>
        /// Both values of disposing lead to Close, so either path releases the same resources.
        /// </summary>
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
            // Tells the runtime no finalization is needed once Close has run.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        public override IMediaFrame Frame
        {
            get
            {
                return mFrame;
            }
        }

        public override VideoFrameInfo VideoFrameInf
        {
            get
            {
                // Cached on first read, so the engine is queried only once however often the info
                // is read.
                if (mVideoFrameInf == null)
                {
                    mVideoFrameInf = MedullaMedia.GetVideoFrameInfo(mFrame);
                }
                GC.KeepAlive(this);
                return mVideoFrameInf;
            }
        }

        public override IAsyncProgress AsyncProgress
        {
            get
            {
                return mAsyncProgress;
            }
            internal set
            {
                mAsyncProgress = value;
            }
        }

        public override void Close()
        {
            // Unlock runs before the COM reference is released. Because the frame field is cleared
            // after release, a repeated Close does not release it twice.
            Unlock();
            IMediaFrame frame = mFrame;
            if (frame != null)
            {
                if (Marshal.IsComObject(frame)) Marshal.ReleaseComObject(frame);
                mFrame = null;
            }
            mAsyncProgress = null;
        }

        public override Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields)
        {
            // The bitmap is built only from a locked frame; a failed Lock gives null.
            if (Lock())
            {
                Bitmap bitmap = MedullaMedia.CreateBitmapFromLockedFrame(mFrame, fields);
                GC.KeepAlive(this);
                return bitmap;
            }
            return null;
        }
    }
}
