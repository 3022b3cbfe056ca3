/*
 * Describes one drawable contour as a point list plus drawing attributes (line and fill colour,
 * dash style, contour type, optional effect and texture coordinates). Static factories pick a
 * contour type and colours for dots, line sets, polylines and filled planes or triangles.
 * Single-colour constructors derive a translucent fill from the line colour, while the factories
 * for unfilled shapes pass Color.Transparent as the fill.
 */
using System;
using System.Drawing;

using melveLia.Math3D;

namespace melveLia.Math3D.Artless
{
	public class ArtlessConture3D
		{
		public Point3D[] Points;
		public Point3D[] Tex0Coors;
		/// <summary>
		/// Stays Polygon unless a factory changes it, so Dot, both Line overloads, Plane and
		/// Triangle all yield Polygon contours.
		/// </summary>
		public ArtlessContureType ContureType = ArtlessContureType.Polygon;
		public Color LineColor;
		public Color FillColor;
		/// <summary>
		/// Left at default(DashStyle), which is Solid, by the constructors that take no style.
		/// </summary>
		public System.Drawing.Drawing2D.DashStyle LineStyle;
		public ArtlessEffect	Effect;

		public ArtlessConture3D(Color fillColor, Color lineColor, System.Drawing.Drawing2D.DashStyle lineStyle)
			{
			LineColor = lineColor;
			FillColor = fillColor;
			LineStyle = lineStyle;
			}

		public ArtlessConture3D(Color fillColor, Color lineColor)
			{
			LineColor = lineColor;
			FillColor = fillColor;
			}

		public ArtlessConture3D(Color color, System.Drawing.Drawing2D.DashStyle lineStyle)
			{
			LineColor = color;
			// The fill keeps the line's RGB with alpha capped at 100: opaque blue (A=255) gives
			// A=100, while A=40 stays 40.
			FillColor = System.Drawing.Color.FromArgb(Math.Min((byte)100, color.A), color);
			LineStyle = lineStyle;
			}

		public ArtlessConture3D(Color color)
			{
			LineColor = color;
			FillColor = System.Drawing.Color.FromArgb(Math.Min((byte)100, color.A), color);
			}
		/// <summary>
		/// Results in a blue line with the same blue at alpha 100 as fill.
		/// </summary>
		public ArtlessConture3D()
			: this(System.Drawing.Color.Blue)
			{ }

		#region Create
		public static ArtlessConture3D Dot(Color color, Point3D p)
			{
			ArtlessConture3D res	= new ArtlessConture3D(color);
			res.Points				= new Point3D[] { p };
			return res;
			}

		public static ArtlessConture3D Dot(Color color, Point2D p)
			{
			return Dot(color, new Point3D(p));
			}

		public static ArtlessConture3D BigDot(Color color, Point3D p)
			{
			ArtlessConture3D res = new ArtlessConture3D(color);
			res.ContureType = ArtlessContureType.BigPoints;
			res.Points = new Point3D[] { p };
			return res;
			}

		public static ArtlessConture3D BigDot(Color color, Point2D p)
			{
			return BigDot(color, new Point3D(p));
			}

		public static ArtlessConture3D Line(Color color, System.Drawing.Drawing2D.DashStyle lineStyle, params Point3D[] points)
			{
			ArtlessConture3D res = new ArtlessConture3D(System.Drawing.Color.Transparent, color, lineStyle);
			// The params array is stored as is, so later writes to the caller's array change this
			// contour's points.
			res.Points = points;
			return res;
			}

		public static ArtlessConture3D Line(Color color, params Point3D[] points)
			{
			ArtlessConture3D res = new ArtlessConture3D(System.Drawing.Color.Transparent, color);
			res.Points = points;
			return res;
			}

		public static ArtlessConture3D Lines(Color color, params Point3D[] points)
			{
			ArtlessConture3D res = new ArtlessConture3D(System.Drawing.Color.Transparent, color);
			res.ContureType = ArtlessContureType.Line;
			res.Points = points;
			return res;
			}

		public static ArtlessConture3D Polyline(Color color, params Point3D[] points)
			{
			ArtlessConture3D res = new ArtlessConture3D(System.Drawing.Color.Transparent, color);
			res.ContureType = ArtlessContureType.Polyline;
			res.Points = points;
			return res;
			}

		/// <summary>
		/// Arguments go line colour first here, while the constructor takes fill colour first.
		/// </summary>
		public static ArtlessConture3D Plane(Color lineColor, Color fillColor, params Point3D[] points)
			{
			ArtlessConture3D polygon = new ArtlessConture3D(fillColor, lineColor);
			polygon.Points = points;
			return polygon;
            }

		public static ArtlessConture3D Plane(Color fillColor, params Point3D[] points)
			{
			ArtlessConture3D polygon = new ArtlessConture3D(fillColor);
			polygon.Points = points;
			return polygon;
			}

		public static ArtlessConture3D Triangle(Color lineColor, Color fillColor, Point3D a, Point3D b, Point3D c)
			{
			ArtlessConture3D polygon = new ArtlessConture3D(fillColor, lineColor);
			polygon.Points = new Point3D[] { a, b, c };
			return polygon;
			}

		public static ArtlessConture3D Triangle(Color fillColor, Point3D a, Point3D b, Point3D c)
			{
			ArtlessConture3D polygon = new ArtlessConture3D(fillColor);
			polygon.Points = new Point3D[] { a, b, c };
			return polygon;
			}
		#endregion
		}
	}
