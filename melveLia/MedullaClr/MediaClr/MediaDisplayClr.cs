// Stand-in for the engine's DirectX video display (not the real renderer): the frame view draws
// through it when MediaDisplayAllowed is set. Here it draws with GDI+ into a back buffer of the
// window's size and shows it on Present; spherical views are drawn flat.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr
{
    public class MediaDisplayClr
    {
        Control mWindow;

        /// <summary>GDI+ drawing is always there.</summary>
        public static bool TestAvailable()
        {
            return true;
        }

        public float Zoom { get; set; } = 1;
        public Guid DisplayType { get; set; }
        public Guid DisplayOrientation { get; set; }
        public float ZeroParallaxDepth { get; set; } = 1;
        public PointF SphericalViewRotation { get; private set; }

        public void Open(IntPtr hwnd)
        {
            mWindow = Control.FromHandle(hwnd);
        }

        public void Close()
        {
            mWindow = null;
        }

        public void SetSphericalViewRotation(float pitch, float yaw)
        {
            SphericalViewRotation = new PointF(pitch, yaw);
        }

        public MediaSphericalDisplayMetricClr CreateSphericalDisplayMetric(SphericalVideoCaptureMetric metric, float eyeOffset)
        {
            return new MediaSphericalDisplayMetricClr(metric, eyeOffset);
        }

        /// <summary>A drawing pass over the window; null when the display is not open.</summary>
        public MediaDXGraphicsClr CreateGraphics()
        {
            if (mWindow == null || mWindow.IsDisposed || mWindow.Width <= 0 || mWindow.Height <= 0)
                return null;
            return new MediaDXGraphicsClr(mWindow);
        }
    }

    public class MediaSphericalDisplayMetricClr
    {
        public MediaSphericalDisplayMetricClr(SphericalVideoCaptureMetric metric, float eyeOffset)
        {
            CaptureMetric = metric;
            EyeOffset = eyeOffset;
        }

        public SphericalVideoCaptureMetric CaptureMetric { get; private set; }
        public float EyeOffset { get; private set; }
    }

    public class MediaDXGraphicsClr
    {
        readonly Control mWindow;
        Bitmap mBackBuffer;

        internal MediaDXGraphicsClr(Control window)
        {
            mWindow = window;
            mBackBuffer = new Bitmap(window.Width, window.Height);
            using (Graphics g = Graphics.FromImage(mBackBuffer))
                g.Clear(window.BackColor);   // a presented buffer covers the whole window
        }

        public void DrawBitmap(IMediaFrame frame, MedullaMedia.DeinterlaceModeType fields, Rectangle bounds)
        {
            if (frame == null || mBackBuffer == null)
                return;
            using (Bitmap bitmap = MedullaMedia.CreateBitmap(frame, fields))
            using (Graphics g = Graphics.FromImage(mBackBuffer))
                g.DrawImage(bitmap, bounds);
        }

        public unsafe void DrawBitmap(ComObject frame, MedullaMedia.DeinterlaceModeType fields, Rectangle bounds)
        {
            if (frame != null)
                DrawBitmap(melveLia.Medulla.NativeObject.Target<IMediaFrame>(frame.Pointer.ToPointer()), fields, bounds);
        }

        /// <summary>Latitude and longitude lines every 30 degrees over the bounds.</summary>
        public void DrawSphereGrid(int style, Rectangle bounds)
        {
            using (Graphics g = Graphics.FromImage(mBackBuffer))
            using (Pen pen = new Pen(Color.FromArgb(128, Color.White)))
            {
                for (int i = 1; i < 12; i++)
                    g.DrawLine(pen, bounds.Left + bounds.Width * i / 12, bounds.Top, bounds.Left + bounds.Width * i / 12, bounds.Bottom);
                for (int i = 1; i < 6; i++)
                    g.DrawLine(pen, bounds.Left, bounds.Top + bounds.Height * i / 6, bounds.Right, bounds.Top + bounds.Height * i / 6);
            }
        }

        /// <summary>GDI+ drawing on the back buffer, for overlays.</summary>
        public Graphics CreateGraphics()
        {
            return Graphics.FromImage(mBackBuffer);
        }

        public void Present()
        {
            if (mBackBuffer != null && !mWindow.IsDisposed)
                using (Graphics g = mWindow.CreateGraphics())
                    g.DrawImageUnscaled(mBackBuffer, 0, 0);
        }

        public void Close()
        {
            if (mBackBuffer != null)
            {
                mBackBuffer.Dispose();
                mBackBuffer = null;
            }
        }
    }
}
