using System;
using System.Drawing;
using melveLia.Math3D;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// Where a layer's shapes stand in the frame: a layer point p goes to the frame (world) point
	/// (Center + Translate + Rz * ((p - Center) * Scale * foreshortening)) / Depth. Center is the
	/// pivot in layer coordinates; the rotations about X and Y foreshorten the layer (cosine of
	/// the angle), the one about Z turns it, in radians. Depth 1 is the plane of the frame.
	/// </summary>
	public class LayerOrientation
	{
		public Point2D Translate;
		public float Depth = 1f;
		public Point2D Center;
		public Point2D Scale = new Point2D(1f, 1f);
		public Point3D Rotation;

		/// <summary>
		/// The rotation about the view axis, in radians.
		/// </summary>
		public float ZAngle
		{
			get { return Rotation.Z; }
			set { Rotation.Z = value; }
		}

		/// <summary>
		/// The layer's axes as they stand in the frame, before the depth divides.
		/// </summary>
		internal Point2D AxisScale
		{
			get { return new Point2D(Scale.X * (float)Math.Cos(Rotation.Y), Scale.Y * (float)Math.Cos(Rotation.X)); }
		}

		public PointF TransformPoint(PointF p)
		{
			Point2D q = Point2D.Rotate(ZAngle, ((Point2D)p - Center) * AxisScale);
			return (PointF)((Center + Translate + q) / Depth);
		}

		public void TransformPoints(PointF[] p)
		{
			for (int i = 0; i < p.Length; i++)
				p[i] = TransformPoint(p[i]);
		}

		/// <summary>
		/// From the frame back to the layer; an axis the layer has flattened to nothing stays at
		/// the center.
		/// </summary>
		public PointF InvertTransformPoint(PointF p)
		{
			Point2D q = Point2D.Rotate(-ZAngle, (Point2D)p * Depth - Center - Translate);
			Point2D s = AxisScale;
			q = new Point2D(s.X == 0f ? 0f : q.X / s.X, s.Y == 0f ? 0f : q.Y / s.Y);
			return (PointF)(q + Center);
		}

		public void InvertTransformPoints(PointF[] p)
		{
			for (int i = 0; i < p.Length; i++)
				p[i] = InvertTransformPoint(p[i]);
		}

		/// <summary>
		/// The orientation a fraction t of the way from a to b.
		/// </summary>
		public static LayerOrientation Interpolate(LayerOrientation a, LayerOrientation b, float t)
		{
			return new LayerOrientation
			{
				Translate = Point2D.Lerp(a.Translate, b.Translate, t),
				Depth = a.Depth + (b.Depth - a.Depth) * t,
				Center = Point2D.Lerp(a.Center, b.Center, t),
				Scale = Point2D.Lerp(a.Scale, b.Scale, t),
				Rotation = a.Rotation + (b.Rotation - a.Rotation) * t
			};
		}

		/// <summary>
		/// The values in the engine's order: translate x, y, depth, center x, y, scale x, y,
		/// rotation x, y, z.
		/// </summary>
		public float[] ToArray()
		{
			return new float[] { Translate.X, Translate.Y, Depth, Center.X, Center.Y, Scale.X, Scale.Y, Rotation.X, Rotation.Y, Rotation.Z };
		}

		public static LayerOrientation FromArray(float[] v)
		{
			return new LayerOrientation
			{
				Translate = new Point2D(v[0], v[1]),
				Depth = v[2],
				Center = new Point2D(v[3], v[4]),
				Scale = new Point2D(v[5], v[6]),
				Rotation = new Point3D(v[7], v[8], v[9])
			};
		}
	}

	/// <summary>
	/// An edit of an orientation as start and new values: the translation (frame units), the
	/// size (its ratio scales the layer), the rotation about Z and the depth. Values left as
	/// they start change nothing.
	/// </summary>
	public class LayerOrientationEditParams
	{
		public Point2D StartTranslate;
		public Point2D NewTranslate;
		public Point2D StartSize = new Point2D(1f, 1f);
		public Point2D NewSize = new Point2D(1f, 1f);
		public float StartAngleZ;
		public float NewAngleZ;
		public float StartDepth = 1f;
		public float NewDepth = 1f;
		/// <summary>
		/// The size is taken along the layer's own axes rather than the frame's.
		/// </summary>
		public bool IgnoreShapeZAxis;

		public void SetTranslate(Point2D start, Point2D now)
		{
			StartTranslate = start;
			NewTranslate = now;
		}

		public void SetSize(Point2D start, Point2D now)
		{
			StartSize = start;
			NewSize = now;
		}

		public void SetAngleZ(float start, float now)
		{
			StartAngleZ = start;
			NewAngleZ = now;
		}
	}

	/// <summary>
	/// Maps layers onto the frame shown and edits their orientation there. The alternate edit
	/// mode sizes by depth.
	/// </summary>
	public class OrientationTransformer
	{
		public OrientationTransformer(bool alternateEditMode)
		{
			AlternateEditMode = alternateEditMode;
		}

		public bool AlternateEditMode { get; private set; }

		public void TransformPoints(LayerOrientation ori, PointF[] p)
		{
			ori.TransformPoints(p);
		}

		public void TransformPoints(LayerOrientation ori, Point2D[] p)
		{
			for (int i = 0; i < p.Length; i++)
				p[i] = ori.TransformPoint((PointF)p[i]);
		}

		/// <summary>
		/// False when the layer faces the view edge on, has no size or lies behind the eye.
		/// </summary>
		public bool CheckVisible(LayerOrientation ori)
		{
			const float eps = 1e-6f;
			return ori.Depth > 0f
				&& Math.Abs(ori.Scale.X * Math.Cos(ori.Rotation.Y)) > eps
				&& Math.Abs(ori.Scale.Y * Math.Cos(ori.Rotation.X)) > eps;
		}

		/// <summary>
		/// Applies the edit about the orientation's center; true when anything changed.
		/// </summary>
		public bool EditLayerOrientation(LayerOrientation ori, LayerOrientationEditParams oep)
		{
			float[] before = ori.ToArray();

			ori.Translate += (oep.NewTranslate - oep.StartTranslate) * ori.Depth;

			Point2D f = new Point2D(
				oep.StartSize.X == 0f ? 1f : oep.NewSize.X / oep.StartSize.X,
				oep.StartSize.Y == 0f ? 1f : oep.NewSize.Y / oep.StartSize.Y);
			if (!oep.IgnoreShapeZAxis)
			{
				// The frame's axes are turned against the layer's: each layer axis takes the
				// stretch along its direction in the frame, with the sign of the frame axis
				// nearest to it.
				float c = (float)Math.Cos(ori.ZAngle), s = (float)Math.Sin(ori.ZAngle);
				bool straight = Math.Abs(c) >= Math.Abs(s);
				float fx = (float)Math.Sqrt(f.X * c * f.X * c + f.Y * s * f.Y * s) * Math.Sign(straight ? f.X : f.Y);
				float fy = (float)Math.Sqrt(f.X * s * f.X * s + f.Y * c * f.Y * c) * Math.Sign(straight ? f.Y : f.X);
				f = new Point2D(fx, fy);
			}
			ori.Scale *= f;

			ori.ZAngle += oep.NewAngleZ - oep.StartAngleZ;

			if (oep.StartDepth != 0f)
				ori.Depth *= oep.NewDepth / oep.StartDepth;

			float[] after = ori.ToArray();
			for (int i = 0; i < after.Length; i++)
				if (after[i] != before[i])
					return true;
			return false;
		}

		/// <summary>
		/// Before shapes drawn in the frame join a layer: moves the layer's pivot to the middle
		/// of their points, leaving where the layer stands unchanged. True when it moved.
		/// </summary>
		public bool AdaptLayerOrientationByPointCloud(LayerOrientation ori, PointF[] points)
		{
			if (points == null || points.Length == 0)
				return false;
			RectangleF r = M2DUtil.GetBoundingRectangleF(points);
			PointF c = ori.InvertTransformPoint(new PointF(r.Left + r.Width / 2f, r.Top + r.Height / 2f));
			if (Math.Abs(c.X - ori.Center.X) < 1e-6f && Math.Abs(c.Y - ori.Center.Y) < 1e-6f)
				return false;
			MaskLayerMath.ChangeOrientationCenter(ori, c.X, c.Y);
			return true;
		}

		/// <summary>
		/// Frame points into the layer's coordinates, in place.
		/// </summary>
		public void AdaptPointsToMatchLayerOrientation(LayerOrientation ori, PointF[] points)
		{
			ori.InvertTransformPoints(points);
		}
	}

	public static class MaskLayerMath
	{
		/// <summary>
		/// Moves the pivot to (x, y) in layer coordinates, with the translation made up so that
		/// every point of the layer stays where it stands in the frame.
		/// </summary>
		public static void ChangeOrientationCenter(LayerOrientation ori, float x, float y)
		{
			Point2D c = new Point2D(x, y);
			Point2D d = ori.Center - c;
			Point2D moved = Point2D.Rotate(ori.ZAngle, d * ori.AxisScale);
			ori.Translate += d - moved;
			ori.Center = c;
		}
	}
}
