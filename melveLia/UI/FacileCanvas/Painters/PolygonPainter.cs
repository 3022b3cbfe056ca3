using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace melveLia.UI.FacileCanvas.Painters
{
	/// <summary>
	/// Draws a polygon on the surface.
	/// </summary>
	public class PolygonPainter : Painter
	{
        private VertexCollection mPolygon;
        private StylePack mStyle;
        private float mOutlineSize;
        private bool mShowOutline = true;
        private bool mCloseContour;
        private DashStyle mOutlineDashStyle = DashStyle.Custom;

        /// <summary>
        /// Initialize with a specific style.
        /// </summary>
        /// <param name="style"></param>
        public PolygonPainter(StylePack style)
        {
            mStyle = style;
        }
        /// <summary>
        /// Initialize with a default design ( StyleA() ).
        /// </summary>
        public PolygonPainter()
            : this(StylePack.StyleA())
        {
        }

        /// <summary>
        /// Get or set the shape vertices in design coordinates.
        /// </summary>
        public VertexCollection Polygon
        {
            get { return mPolygon; }
            set { mPolygon = value; }
        }

        /// <summary>
        /// Get or set the style to use.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public StylePack Style
        {
            get { return mStyle; }
            set { mStyle = value; }
        }

        /// <summary>
        /// Get or set an explicit outline size for this painter.  If this 
        /// value is 0, then the <see cref="melveLia.UI.FacileCanvas.DesignParam.OutlineSize"/>
        /// design param is queried to determine the size of the outline.
        /// </summary>
        public float OutlineSize
        {
            get { return mOutlineSize; }
            set { mOutlineSize = value; }
        }

        /// <summary>
        /// Get or set the dash style to use when drawing the outline of this painter. If this 
        /// value is <see cref="DashStyle.Custom"/>(default), then the the
        /// <see cref="melveLia.UI.FacileCanvas.DesignParam.OutlineDashStyle"/>
        /// design param is queried to determine the dash style of the outline.
        /// </summary>
        public DashStyle OutlineDashStyle
        {
            get { return mOutlineDashStyle; }
            set { mOutlineDashStyle = value; }
        }

        /// <summary>
        /// Show or hide the outline.
        /// </summary>
        public bool ShowOutline
        {
            get { return mShowOutline; }
            set { mShowOutline = value; }
        }

        /// <summary>
        /// Determines if the the shape should be automatically closed.
        /// </summary>
        public bool CloseContour
        {
            get { return mCloseContour; }
            set { mCloseContour = value; }
        }

		/// <summary>
		/// Fewer than two vertices cannot form a line, so null, empty and single-point polygons
		/// draw nothing.
		/// </summary>
		public override void Paint(PaintArgs args)
		{
            if (Polygon == null || Polygon.Count <= 1) return;
            // Vertices are held in design coordinates and are mapped to view coordinates here. The
            // collection itself is never changed.
            PointF[] pts = Polygon.TransformPoints(args.Display.ViewMatrix);

            // The polygon is never filled. With ShowOutline off, this painter draws nothing at
            // all.
            if (ShowOutline)
            {
                DrawOutline(args.Graphics, pts, Style.OutlineColor(args.Gadget), OutlineSize <= 0 ? Style.OutlineSize(args.Gadget) : OutlineSize, OutlineDashStyle == DashStyle.Custom ? Style.OutlineDashStyle(args.Gadget) : OutlineDashStyle);
            }
		}

        private void DrawOutline(Graphics g, PointF[] pts, Color otColor, float outlineSize, DashStyle outlineDashStyle )
        {
            g.SmoothingMode = SmoothingMode.AntiAlias;
            // Unlike the other painters, this one clamps the pen width here and not in Paint.
            if (outlineSize <= 0) outlineSize = 1;
            using (Pen p = new Pen(otColor, outlineSize))
            {
                p.DashStyle = outlineDashStyle;
                // DrawPolygon joins the last point back to the first one. DrawLines leaves the
                // shape open.
                if (CloseContour)
                {
                    g.DrawPolygon(p, pts);
                }
                else
                {
                    g.DrawLines(p, pts);
                }
            }
        }
	}
}
