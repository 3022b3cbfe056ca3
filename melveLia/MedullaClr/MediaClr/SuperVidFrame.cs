/*
 * Wraps a decoded frame from SuperMedia.GetVideoFrame and turns it into a bitmap on request.
 * Unlike the display frame, it takes no lock and reads its frame info from the engine on every
 * access. Close releases the frame's COM reference once, and both dispose paths call it.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using global::System;
    using global::System.Drawing;
    using global::System.Runtime.ExceptionServices;
    using global::System.Runtime.InteropServices;

    /// <remarks>
    /// Represents the wrapper of IMediaFrame
    /// </remarks>
    public partial class SuperVidFrame : ISuperVidFrame, IDisposable
    {
        private IMediaFrame mFrame;

        private void DisposeManaged()
        {
            Close();
        }

        private void DisposeUnmanaged()
        {
            Close();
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
                // Not cached: each read queries the frame's value set again; after Close the frame
                // is null and the null path of GetVideoFrameInfo is taken.
                VideoFrameInfo info = MedullaMedia.GetVideoFrameInfo(mFrame);
                GC.KeepAlive(this);
                return info;
            }
        }

        public override void Close()
        {
            IMediaFrame frame = mFrame;
            if (frame != null)
            {
                // The runtime wrapper is released only for COM objects; the field is cleared in
                // both cases, so a second Close does nothing.
                if (Marshal.IsComObject(frame)) Marshal.ReleaseComObject(frame);
                mFrame = null;
            }
        }

        public override Bitmap CreateBitmap(MedullaMedia.DeinterlaceModeType fields)
        {
            IMediaFrame frame = mFrame;
            // After Close there is no frame, so null is returned without calling the engine.
            if (frame == null)
            {
                return null;
            }
            Bitmap bitmap = MedullaMedia.CreateBitmap(frame, fields);
            GC.KeepAlive(this);
            return bitmap;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both values of disposing lead to Close, so either path releases the frame the same
            // way.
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
    }
}
