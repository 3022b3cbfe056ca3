using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace melveLia.UI.FacileCanvas.Displays
{
	/// <summary>
	/// Provide a pan/zoom view interface.
	/// </summary>
	public class PanZoomDisplay : Display
	{
        /// <summary>
        /// Get or set the view pan and offset value.
        /// </summary>
        [DefaultValue(typeof(PointF), "0;0")]
        [Category("View")]
        public PointF Pan
		{
			get { return mPan; }
			set
			{
                // Setting the same value skips rebuilding the matrix and repainting.
                if ( mPan != value )
                {
				    mPan = value;
				    UpdateMatrix();
				    Invalidate();
                }
			}
		}

        /// <summary>
        /// Get or set the zoom value.
        /// </summary>
        [DefaultValue(typeof(float), "1")]
        [Category("View")]
		public float Zoom
		{
			get { return mZoom; }
			set
			{
                if ( mZoom != value )
                {
				    mZoom = value;
				    UpdateMatrix();
				    Invalidate();
                }
			}
		}

        /// <summary>
        /// Scale is applied first and Translate is prepended after it, so the pan is in design
        /// units. A point is shifted by Pan and then scaled by Zoom: with Zoom 2 and Pan (10,0),
        /// the point (0,0) maps to (20,0).
        /// </summary>
        public void UpdateMatrix()
        {
            Matrix m = new Matrix();
            m.Scale(Zoom, Zoom);
            m.Translate(Pan.X, Pan.Y);
            ViewMatrix = m;
        }
        PointF mPan = new PointF(0,0);
        float mZoom = 1;
	}
}
