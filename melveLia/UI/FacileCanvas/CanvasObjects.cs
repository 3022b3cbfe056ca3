using System.Drawing;
using System.Drawing.Drawing2D;
using melveLia.UI.FacileCanvas;

namespace melveLia.UI.FacileCanvas
{
	public class Vertex
	{

        #region Properties

        private float mX;
        /// <summary>
        /// Get or set X.
        /// </summary>
        public float X
        {
            get { return mX; }
            set { mX = value; }
        }

        private float mY;
        /// <summary>
        /// Get or set Y.
        /// </summary>
        public float Y
        {
            get { return mY; }
            set { mY = value; }
        }

        /// <summary>
        /// Get or set location as a <see cref="PointF"/> value.
        /// </summary>
        public PointF Location
        {
            get { return new PointF(X, Y); }
            set
            {
                this.X = value.X;
                this.Y = value.Y;
            }
        }

        #endregion
	}

    public class VertexCollection : ComponentFactory.Krypton.Toolkit.TypedCollection<Vertex>
    {

        #region Properties

        /// <summary>
        /// Get the bounding rectangle of this polygon.
        /// </summary>
        public RectangleF Bounds
        {
            get
            {
                // An empty collection gives RectangleF.Empty, not a rectangle at the origin.
                if (Count == 0) return RectangleF.Empty;
                float minX, minY, maxX, maxY;
                minX = maxX = this[0].X;
                minY = maxY = this[0].Y;
                for (int i = 1; i < Count; i++)
                {
                    if (this[i].X < minX) minX = this[i].X;
                    if (this[i].Y < minY) minY = this[i].Y;
                    if (this[i].X > maxX) maxX = this[i].X;
                    if (this[i].Y > maxY) maxY = this[i].Y;
                }
                // Vertices lying on a single line give a zero width or height. For example, (0,0)
                // and (5,0) give width 5 and height 0.
                return new RectangleF(minX, minY, maxX - minX, maxY - minY);
            }
        }

        #endregion

        #region Public Methods


        /// <summary>
        /// Returns a copy of the set of vertices, transformed by the given matrix.
        /// </summary>
        /// <param name="m"></param>
        public PointF[] TransformPoints(Matrix m)
        {
            PointF[] pts = new PointF[Count];
            for (int i = 0; i < Count; i++)
            {
                pts[i] = this[i].Location;
            }
            m.TransformPoints(pts);
            return pts;
        }


        /// <summary>
        /// Returns a copy of the set of vertices, transformed by the given matrix. This routine
        /// automatically closes the polygon by extending the array to include the first transformed
        /// coordinate. Returns the array of transformed points, including the first point at the end.
        /// </summary>
        /// <param name="m"></param>
        /// <returns>Transformed point list.</returns>
        public PointF[] TransformPolygonPoints(Matrix m)
        {
            // The first vertex is appended at the end to close the ring. This throws if the
            // collection is empty.
            PointF[] pts = new PointF[Count + 1];
            for (int i = 0; i < Count; i++)
            {
                pts[i] = this[i].Location;
            }
            pts[Count] = this[0].Location;
            m.TransformPoints(pts);
            return pts;
        }

        /// <summary>
        /// Offsets this set of vertices by a specific X,Y value.
        /// </summary>
        /// <param name="move"></param>
        public void MoveLocation(PointF move)
        {
            // Moves the Vertex objects in place, so every holder of this collection sees the
            // change.
            this.ForEach(delegate(Vertex v)
            {
                v.X += move.X;
                v.Y += move.Y;
            });
        }

        #endregion
    }
}
