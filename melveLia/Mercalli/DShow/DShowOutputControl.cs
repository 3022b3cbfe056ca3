/*
 * Hosts a DirectShow IVideoWindow as a child of this user control and paints a rounded, filled
 * backdrop behind it. Assigning VideoWindow, directly or through the public OpenDShowWindow
 * overload, detaches any previous window, gives the new one this control's handle as owner and
 * positions it. The position is recomputed when the control is resized or when VideoSize,
 * VideoPadding or RespectVideoSizeLimits change, fitting the source aspect ratio into the client
 * area. BackColor and BorderImage only trigger a repaint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DirectShowLib;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.DShow
{
    using System.ComponentModel;
    using System.Diagnostics;

    //  Control for embedding DirectShow video into a form.

    public class DShowOutputControl : UserControl
    {
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// Source frame size, used for the aspect ratio and, when RespectVideoSizeLimits is set, as
        /// the largest size shown. A zero Width or Height makes ResizeVideoWindow divide by zero;
        /// that exception is caught and traced there.
        /// </summary>
        private Size mVideoSize = new Size(720, 480);
        /// <summary>
        /// Added to the fitted rectangle's offset and subtracted from its size in
        /// ResizeVideoWindow.
        /// </summary>
        private Padding mVideoPadding = new Padding(3);
        /// <summary>
        /// Fill colour for the rounded backdrop, kept apart from base.BackColor, which stays
        /// Transparent.
        /// </summary>
        private Color mBackColor = Color.Black;
        private bool mRespectVideoSizeLimits = true;
        
        /// <summary>
        /// The control detaches this window and drops the reference, but does not release the
        /// object.
        /// </summary>
        private IVideoWindow mVideoWindow = null;
        private Image mBorderImage = null;
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only drops the video window reference. It does not call CloseDShowWindow, so the
                // window is not detached from this control's handle here.
                DisposeCleanup(); // just in case
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DShowOutputControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            base.BackColor = System.Drawing.Color.Transparent;
            this.Name = "DShowOutputControl";
            this.ResumeLayout(false);

        }

        public DShowOutputControl()
            : base()
        {
            // SupportsTransparentBackColor must be set before base.BackColor is made Transparent,
            // or WinForms rejects that colour.
            SetStyle(ControlStyles.ContainerControl, true); // This control is effectively a container
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            // With AllPaintingInWmPaint, background and foreground are painted in one buffered
            // pass, which OnPaint relies on because it paints the background itself.
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            base.BackColor = Color.Transparent;
            InitializeComponent();
            
            BorderStyle = BorderStyle.None;
        }

        private void DisposeCleanup()
        {
            mVideoWindow = null; // just in case the caller forgets
        }

        /// <summary>
        /// The control itself. Both the owner handle given to the video window and the client size
        /// used for layout come from here.
        /// </summary>
        private Control Panel
        {
            get { return this; }
        }

        public Size VideoSize
        {
            get { return mVideoSize; }
            set
            {
                if (mVideoSize != value)
                {
                    mVideoSize = value;
                    ResizeVideoWindow();
                }
            }
        }

        public IVideoWindow VideoWindow
        {
            get { return mVideoWindow; }
            set
            {
                // Order matters: CloseDShowWindow works on the current field and sets it to null,
                // so the old window is detached before the new reference is stored. Assigning the
                // same instance again does nothing, and assigning null only detaches.
                if (mVideoWindow != value)
                {
                    CloseDShowWindow();
                    mVideoWindow = value;
                    OpenDShowWindow();
                    ResizeVideoWindow();
                }
            }
        }


        [Category("Layout")]
        public Padding VideoPadding
        {
            [DebuggerStepThrough]
            get { return mVideoPadding; }
            set
            {
                if (mVideoPadding != value)
                {
                    mVideoPadding = value;
                    ResizeVideoWindow();
                }
            }
        }

       

        /// <summary>
        /// Declares a separate BackColor alongside the inherited one. The inherited value stays
        /// Transparent so the parent shows through outside the rounded corners. This value fills
        /// the rounded shape in OnPaint.
        /// </summary>
        [Category("View")]
        public Color BackColor
        {
            get { return mBackColor; }
            set
            {
                if (mBackColor != value)
                {
                    mBackColor = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue(true)]
        [Browsable(true)]
        public bool RespectVideoSizeLimits
        {
            [DebuggerStepThrough]
            get { return mRespectVideoSizeLimits; }
            set
            {
                if (mRespectVideoSizeLimits != value)
                {
                    mRespectVideoSizeLimits = value;
                    ResizeVideoWindow();
                }
            }
        }

        [Category("View")]
        [DefaultValue(typeof(Image), "")]
        [Browsable(true)]
        public Image BorderImage
        {
            [DebuggerStepThrough]
            get { return mBorderImage; }
            set
            {
                if (mBorderImage != value)
                {
                    mBorderImage = value;
                    Invalidate();
                }
            }

        }


        public void CloseDShowWindow()
        {
            if (mVideoWindow != null)
            {
                Trace.WriteLine("DShowOutputControl CloseDShowWindow");

                try
                {
                    // Turning off AutoShow, hiding the window and clearing its owner detach it
                    // from this control. Any failure is traced and ignored so the reference below
                    // is still cleared.
                    mVideoWindow.put_AutoShow(OABool.False);
                    mVideoWindow.put_Visible(OABool.False);
                    mVideoWindow.put_Owner(IntPtr.Zero);
                    mVideoWindow.put_Visible(OABool.False);
                }
                catch (Exception exp)
                {
                    Debugging.TraceException(exp);
                }

                // Allow for this to be called after the window has been closed -
                // when the VMR-9 object is destroyed.
                mVideoWindow = null;
            }
        }


        public void OpenDShowWindow(IVideoWindow win)
        {
            VideoWindow = win;
        }

        private void OpenDShowWindow()
        {
            if (mVideoWindow != null)
            {
                Trace.WriteLine("DShowOutputControl OpenDShowWindow");

                // The Child style plus the owner handle make the renderer draw inside this
                // control. Reading Panel.Handle creates the control's handle if it does not exist
                // yet.
                mVideoWindow.put_WindowStyle(
                    WindowStyle.Child |
                    WindowStyle.ClipSiblings |
                    WindowStyle.ClipChildren
                    );
                mVideoWindow.put_Owner(Panel.Handle);
                mVideoWindow.put_Visible(OABool.True);
            }
        }

        private void ResizeVideoWindow()
        {
            try
            {
                Trace.WriteLine("DShowOutputControl ResizeVideoWindow");

                if (mVideoWindow != null)
                {
                    // Two pixels are removed from each client dimension before fitting.
                    const int border = 2; // border plus hairline gap around border
                    int w = Panel.ClientSize.Width - border;
                    int h = Panel.ClientSize.Height - border;

                    if (RespectVideoSizeLimits)
                    {
                        w = Math.Min(w, VideoSize.Width);
                        h = Math.Min(h, VideoSize.Height);
                    }

                    // Fits by width first and falls back to height. Take client 800x500 and
                    // VideoSize 720x480 with limits off: w=798 and h=498. newH=480*798/720=532,
                    // which exceeds 498, so newW=720*498/480=747 and newH=498. With limits on,
                    // w=720 and h=480, giving 720x480. Integer division truncates.
                    int newH = (VideoSize.Height * w) / VideoSize.Width;
                    int newW = w;

                    if (newH > h)
                    {
                        newW = (VideoSize.Width * h) / VideoSize.Height;
                        newH = h;
                    }

                    // Centres the fitted size, then applies padding. For 800x500 with a 747x498
                    // fit and padding 3, this gives x=3+26=29, y=3+1=4, width=741, height=492.
                    mVideoWindow.SetWindowPosition(
                        VideoPadding.Left + (Panel.ClientSize.Width - newW) / 2,
                        VideoPadding.Top + (Panel.ClientSize.Height - newH) / 2,
                        newW - VideoPadding.Horizontal,
                        newH - VideoPadding.Vertical);
                }
            }
            catch (Exception exp)
            {
                Debugging.TraceException(exp);
            }
        }

        /// <summary>
        /// Builds a closed rounded-rectangle outline. Radius is passed as the arc's bounding-box
        /// size, so each corner curve is radius pixels across. Width and height shrink by one so
        /// Right and Bottom land on the last pixel inside bounds.
        /// </summary>
        private System.Drawing.Drawing2D.GraphicsPath CreateRoundRectanglePath(
            Graphics g, Rectangle bounds, int radius)
        {
            bounds.Width -= 1;
            bounds.Height -= 1;

            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

            path.AddArc(bounds.Left,  bounds.Top,    radius, radius, 180, 90);
            path.AddLine(bounds.Left + radius, bounds.Top, bounds.Right - radius, bounds.Top);
			path.AddArc(bounds.Right - radius, bounds.Top, radius, radius, 270, 90);
			path.AddLine(bounds.Right, bounds.Top + radius, bounds.Right, bounds.Bottom - radius);
			path.AddArc(bounds.Right - radius, bounds.Bottom - radius, radius, radius, 0, 90);
            path.AddLine(bounds.Right - radius, bounds.Bottom, bounds.Left + radius, bounds.Bottom);
			path.AddArc(bounds.Left, bounds.Bottom - radius, radius, radius, 90, 90);
            path.AddLine(bounds.Left, bounds.Bottom - radius, bounds.Left, bounds.Top + radius);
            path.CloseFigure();

            return path;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            // A video window can only be attached after Panel.Handle has created the handle, so
            // before that there is nothing to move.
            if (IsHandleCreated)
            {
                ResizeVideoWindow();
            }
        }

        /// <summary>
        /// Left empty so no separate background erase runs. OnPaint calls the base version itself
        /// within the same pass.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle clientRect = ClientRectangle;

            // One pixel shorter, on top of the path's own reduction, so the anti-aliased bottom
            // edge stays inside the client area.
            clientRect.Height -= 1;

            // The base background is painted first so the transparent parent shows in the corners.
            // The rounded fill then goes over it.
            base.OnPaintBackground(e);

            using (System.Drawing.Drawing2D.GraphicsPath roundRectPath = CreateRoundRectanglePath(e.Graphics, clientRect, 8))
            {
                e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

                using (Brush bb = new SolidBrush(BackColor))
                {
                    e.Graphics.FillPath(bb, roundRectPath);
                }

                // Draws the image unscaled near each corner. For a 200x100 client and a 16x16
                // image, the rectangle becomes 200x99 and then 196x95. The top-right copy is
                // placed at x=196-16-4=176 and the bottom row at y=95-16-4=75.
                if (BorderImage != null)
                {
                    clientRect.Width -= 4;
                    clientRect.Height -= 4;

                    e.Graphics.DrawImageUnscaled(BorderImage,
                        new System.Drawing.Point(4, 4));

                    e.Graphics.DrawImageUnscaled(BorderImage,
                        new System.Drawing.Point(clientRect.Width - BorderImage.Width - 4, 4));

                    e.Graphics.DrawImageUnscaled(BorderImage,
                        new System.Drawing.Point(4, clientRect.Height - BorderImage.Height - 4));

                    e.Graphics.DrawImageUnscaled(BorderImage,
                        new System.Drawing.Point(clientRect.Width - BorderImage.Width - 4,
                            clientRect.Height - BorderImage.Height - 4));
                }

            }
        }

    }
}
