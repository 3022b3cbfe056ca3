using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace melveLia.UI.FacileCanvas.Displays
{
	/// <summary>
	/// <see cref="AutoFitDisplay"/> adjusts the display so as to maximize the apparent
	/// size of the gadgets.
	/// </summary>
	public class AutoFitDisplay : Display
	{
        PointF mZoomAspect;

        public AutoFitDisplay()
        {
			// The default ideal bounds are a 2x2 square centred on the origin.
			Bounds = new RectangleF(-1,-1,2,2);
			mZoomAspect = new PointF(1,1);
        }

        /// <summary>
        /// Get or set the origin of the ideal view bounds for this display. The display will
        /// attempt to  center and resize the view so as to expand these bounds and show the
        /// maximal sized object within the area of the display.
        /// </summary>
        [Category("View"), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PointF Origin
        {
            get { return this.Location; }
            set { this.Location = value; }
        }

        /// <summary>
        /// Get or set the size associated with the ideal view bounds automatically fitted to this displayer.
        /// See <see cref="Origin"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible), Category("View")]
        public new SizeF Size
        {
            get { return base.Size; }
            set { base.Size = value; }
        }

        /// <summary>
        /// Hide the bounds property as we will directly manipulate Location and Size independently.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new RectangleF Bounds
        {
            get { return base.Bounds; }
            set { base.Bounds = value; }
        }

        /// <summary>
        /// Hide the location property.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new PointF Location { get { return base.Location; } set { base.Location = value; } }

        /// <summary>
        /// Get or set the zoom-stretch aspect value. This value defaults to 1,1. It can be used to
        /// stretch the view independently on both X and Y axis.
        /// </summary>
        [DefaultValue(typeof(PointF), "1;1")]
        public PointF ZoomAspect
        {
            get { return mZoomAspect; }
            set
            {
                // Unlike Pan and Zoom on PanZoomDisplay, this setter does not call Invalidate, so
                // the new aspect appears on the next repaint.
                if (mZoomAspect != value)
                {
                    mZoomAspect = value;
                    UpdateMatrix();
                }
            }
        }

        private bool ShouldSerializeOrigin() { return ! this.Origin.IsEmpty; }

        /// <summary>
        /// Subscribes to the control's events before the base install runs, and removes them in
        /// OnUninstall. Changing one without the other leaks handlers or leaves them firing after
        /// uninstall.
        /// </summary>
        protected override void OnInstall()
        {
            if (this.Control != null)
            {
                this.Control.SizeChanged += new EventHandler(Control_SizeChanged);
                this.Control.HandleCreated += new EventHandler(Control_HandleCreated);
            }
            base.OnInstall();
            UpdateMatrix();
        }

        protected override void OnUninstall()
        {
            if (this.Control != null)
            {
                this.Control.SizeChanged -= Control_SizeChanged;
                this.Control.HandleCreated -= Control_HandleCreated;
            }
            base.OnUninstall();
        }

        public override void OnBoundsChanged(EventArgs e)
        {
            base.OnBoundsChanged(e);
            UpdateMatrix();
        }

        /// <summary>
        /// The control's size may only be final once its handle exists, so the fit is recomputed
        /// then.
        /// </summary>
        void Control_HandleCreated(object sender, EventArgs e)
        {
            UpdateMatrix();
        }

        private void Control_SizeChanged(object sender, EventArgs e)
        {
            UpdateMatrix();
        }

        /// <summary>
        /// Chooses the largest zoom at which Size, stretched by ZoomAspect, fits inside the control
        /// less its margins. Any space left over is centred on the axis that has room.
        /// </summary>
        public override void UpdateMatrix()
        {
            // Determine if we can update
            if (this.Control == null) return;
            // Do autofit calculations
            float Zoom = 1;
            float shift;
            PointF ori = Origin;
            int width = Control.Width - Margin.Horizontal;
            int height = Control.Height - Margin.Vertical;
            // A control too small to hold its margins keeps the previous matrix.
            if (width <= 0 || height <= 0)
                return;
            // The zoom is first fitted to the width, then reduced if the height would overflow.
            // For example, a width of 200 with Size 2x2 gives 100; with a height of 100, it drops
            // to 50.
            Zoom = (float)width / (ZoomAspect.X * Size.Width);
            if (Zoom * ZoomAspect.Y * Size.Height > height)
            {
                Zoom *= height / (Zoom * ZoomAspect.Y * Size.Height);
            }
            if (Zoom * ZoomAspect.X * Size.Width > width)
            {
                Zoom *= width / (Zoom * ZoomAspect.X * Size.Width);
            }
            // Leftover space in device pixels. It is converted back to design units when shifting
            // the origin, and half of it goes on each side.
            shift = (float)Control.Width + Margin.Left - Margin.Right - Zoom * ZoomAspect.X * Size.Width;
            if (shift > 0)
            {
                ori.X -= shift / (Zoom * ZoomAspect.X) / 2F;
            }
            shift = (float)Control.Height + Margin.Top - Margin.Bottom - Zoom * ZoomAspect.Y * Size.Height;
            if (shift > 0)
            {
                ori.Y -= shift / (Zoom * ZoomAspect.Y) / 2F;
            }
            
            // Update matrix
            Matrix m = new Matrix();
            m.Scale(Zoom * ZoomAspect.X, Zoom * ZoomAspect.Y);
            // Translate is prepended after Scale, so the origin is subtracted in design units
            // before scaling.
            m.Translate(-ori.X, -ori.Y);
            ViewMatrix = m;
        }
	}
}
