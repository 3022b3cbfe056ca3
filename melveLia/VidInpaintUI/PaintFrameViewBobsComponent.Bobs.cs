using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Math3D;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.pSystemClr.ContainerClr;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
	public partial class PaintFrameViewBobsComponent
	{
		public enum BobEditType
		{
			Size,
			Rotate
		}

		public enum KnobType
		{
			Full,
			Low,
			Circle
		}

		public enum LineType
		{
			Normal,
			Short
		}

		/// <summary>
		/// A drag from one world position to the next; in cursor mode (keys) only the direction
		/// of the new position counts.
		/// </summary>
		public class BobDragArgs : EventArgs
		{
			public PointF LastPosition { get; private set; }
			public PointF NewPosition { get; private set; }
			public bool CursorMode { get; private set; }

			public BobDragArgs(PointF lastPosition, PointF newPosition, bool cursorMode)
			{
				LastPosition = lastPosition;
				NewPosition = newPosition;
				CursorMode = cursorMode;
			}
		}

		/// <summary>
		/// A size (Delta: factors) or turn (Delta.X: radians) of what is selected.
		/// </summary>
		public class BobEditArgs : EventArgs
		{
			public BobEditType Type { get; private set; }
			public PointF Delta { get; private set; }
			public bool Alternate { get; private set; }

			public BobEditArgs(BobEditType type, PointF delta, bool alternate)
			{
				Type = type;
				Delta = delta;
				Alternate = alternate;
			}
		}

		/// <summary>
		/// What a bob paints with: the graphics, the layer and world-to-display transforms, the
		/// size of a display pixel in world units and the opacity of the bob's group.
		/// </summary>
		public class BobGraphics
		{
			public Graphics Graphics { get; private set; }
			public OrientationTransformer OrientationTransform { get; private set; }
			public FrameViewControl.PointTransformer WorldToDisplayTransform { get; private set; }
			public PointF WorldUnitPixel { get; private set; }
			public float Opacity = 1f;

			public BobGraphics(Graphics g, OrientationTransformer orientationTransform, FrameViewControl.PointTransformer worldToDisplay, PointF worldUnitPixel)
			{
				Graphics = g;
				OrientationTransform = orientationTransform;
				WorldToDisplayTransform = worldToDisplay;
				WorldUnitPixel = worldUnitPixel;
			}

			public PointF ToDisplay(PointF world)
			{
				return WorldToDisplayTransform.TransformPoint(world);
			}

			public Color Fade(Color c, float opacity)
			{
				return Color.FromArgb(Math.Max(0, Math.Min(255, (int)(c.A * opacity * Opacity))), c);
			}
		}

		/// <summary>
		/// A bob found by a hit test and how far it is.
		/// </summary>
		public class BobDistance
		{
			public Bob Bob;
			public float Distance;
			public float Priority;
		}

		/// <summary>
		/// A hit test at a world position, within MaxDistance (world units); the bobs it catches,
		/// once sorted, the highest priority and then the nearest first.
		/// </summary>
		public class HitTestArgs
		{
			/// <summary>
			/// How near, in display pixels, counts as on a bob.
			/// </summary>
			public const float PickPixels = 5f;

			public PointF WorldPosition;
			public float MaxDistance;
			/// <summary>
			/// The size of a display pixel in world units.
			/// </summary>
			public float UnitPixel;
			public readonly List<BobDistance> CatcheBobs = new List<BobDistance>();

			public static HitTestArgs FromMouseLocation(Point location, FrameViewControl.PointTransformer displayToWorld)
			{
				PointF[] p = { location, new PointF(location.X + 1, location.Y) };
				displayToWorld.TransformPoints(p);
				float unit = Point2D.Distance(p[0], p[1]);
				return new HitTestArgs { WorldPosition = p[0], UnitPixel = unit, MaxDistance = unit * PickPixels };
			}

			public void Sort()
			{
				CatcheBobs.Sort((a, b) => a.Priority != b.Priority ? b.Priority.CompareTo(a.Priority) : a.Distance.CompareTo(b.Distance));
			}
		}

		/// <summary>
		/// A handle drawn over the frame. Tag ties it to its owner; the highest Priority is taken
		/// first when bobs overlap; Marked tells that it belongs to what is selected.
		/// </summary>
		public abstract class Bob
		{
			public object Tag;
			public float Priority;
			public Cursor Cursor;
			public bool Visible = true;
			public bool Enabled = true;
			public bool Hover;
			public bool Selected;
			public bool Editing;
			public bool Marked;
			/// <summary>
			/// It can only be grabbed while marked.
			/// </summary>
			public bool DisabledIfNotMarked;
			public float Opacity = 1f;
			/// <summary>
			/// Its size or line width in display pixels.
			/// </summary>
			public float DotSize = 5f;

			public virtual void OnPaint(BobGraphics bg)
			{
			}

			/// <summary>
			/// The distance from the hit test's position in world units; float.MaxValue where the
			/// bob can't be caught.
			/// </summary>
			public virtual float HitTestDistance(HitTestArgs args)
			{
				return float.MaxValue;
			}

			/// <summary>
			/// Takes part in hit tests.
			/// </summary>
			internal bool Catchable
			{
				get { return Enabled && (Marked || !DisabledIfNotMarked); }
			}

			protected Color StateColor(Color normal)
			{
				if (Hover)
					return Color.OrangeRed;
				if (Selected || Editing)
					return Color.Gold;
				return normal;
			}
		}

		/// <summary>
		/// A group of bobs with its own priority, visibility, hit testing and opacity, each on top
		/// of its bobs' own.
		/// </summary>
		public class BobCollection : ContainerCollection<Bob>
		{
			public float Priority;
			public bool Visible = true;
			public bool Enabled = true;
			public float Opacity = 1f;

			private bool Counts(Bob b, bool includeDisabled)
			{
				return includeDisabled || (Enabled && b.Enabled);
			}

			public bool ContainsSelectedBob(bool includeDisabled)
			{
				return IndexOfSelectedBob(includeDisabled) >= 0;
			}

			public bool ContainsEditingBob(bool includeDisabled)
			{
				foreach (Bob b in this)
					if (b.Editing && Counts(b, includeDisabled))
						return true;
				return false;
			}

			public bool ContainsHoverBob(bool includeDisabled)
			{
				foreach (Bob b in this)
					if (b.Hover && Counts(b, includeDisabled))
						return true;
				return false;
			}

			/// <summary>
			/// The index of the first selected bob, or -1.
			/// </summary>
			public int IndexOfSelectedBob(bool includeDisabled)
			{
				for (int i = 0; i < Count; i++)
					if (this[i].Selected && Counts(this[i], includeDisabled))
						return i;
				return -1;
			}

			/// <summary>
			/// The index of the selected bob of the highest priority (the first of equals), or -1.
			/// </summary>
			public int IndexOfHighestSelectedBob(bool includeDisabled)
			{
				int found = -1;
				for (int i = 0; i < Count; i++)
					if (this[i].Selected && Counts(this[i], includeDisabled) && (found < 0 || this[i].Priority > this[found].Priority))
						found = i;
				return found;
			}

			/// <summary>
			/// Adds the group's catchable bobs within reach to the hit test, and sorts its catch.
			/// </summary>
			public void HitTest(HitTestArgs args)
			{
				if (!Enabled)
					return;
				foreach (Bob b in this)
				{
					if (!b.Catchable)
						continue;
					float d = b.HitTestDistance(args);
					if (d < args.MaxDistance)
						args.CatcheBobs.Add(new BobDistance { Bob = b, Distance = d, Priority = Priority + b.Priority });
				}
				args.Sort();
			}
		}

		public class BobGroupCollection : ContainerCollection<BobCollection>
		{
		}

		/// <summary>
		/// A square or round handle at a world position, DotSize display pixels across its half.
		/// </summary>
		public class KnobBob : Bob
		{
			public PointF WorldPosition;
			public KnobType KnobType = KnobType.Full;

			public override void OnPaint(BobGraphics bg)
			{
				PointF p = bg.ToDisplay(WorldPosition);
				float r = KnobType == KnobType.Low ? DotSize * 0.6f : DotSize;
				RectangleF rect = new RectangleF(p.X - r, p.Y - r, r * 2, r * 2);
				using (Brush fill = new SolidBrush(bg.Fade(StateColor(Color.White), Opacity)))
				using (Pen pen = new Pen(bg.Fade(Color.Black, Opacity)))
				{
					if (KnobType == KnobType.Circle)
					{
						bg.Graphics.FillEllipse(fill, rect);
						bg.Graphics.DrawEllipse(pen, rect);
					}
					else
					{
						bg.Graphics.FillRectangle(fill, rect);
						bg.Graphics.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
					}
				}
			}

			public override float HitTestDistance(HitTestArgs args)
			{
				return Math.Max(0f, Point2D.Distance(args.WorldPosition, WorldPosition) - DotSize * args.UnitPixel);
			}
		}

		/// <summary>
		/// A line between two world positions, DotSize display pixels wide; the short type draws
		/// only its ends.
		/// </summary>
		public class LineBob : Bob
		{
			public PointF WorldPosition0;
			public PointF WorldPosition1;
			public LineType LineType = LineType.Normal;

			public override void OnPaint(BobGraphics bg)
			{
				PointF a = bg.ToDisplay(WorldPosition0), b = bg.ToDisplay(WorldPosition1);
				using (Pen pen = new Pen(bg.Fade(StateColor(Color.White), Opacity), DotSize))
				{
					if (LineType == LineType.Short)
					{
						PointF d = new PointF((b.X - a.X) * 0.2f, (b.Y - a.Y) * 0.2f);
						bg.Graphics.DrawLine(pen, a, new PointF(a.X + d.X, a.Y + d.Y));
						bg.Graphics.DrawLine(pen, b, new PointF(b.X - d.X, b.Y - d.Y));
					}
					else
						bg.Graphics.DrawLine(pen, a, b);
				}
			}

			public override float HitTestDistance(HitTestArgs args)
			{
				Point2D a = WorldPosition0, d = (Point2D)WorldPosition1 - a, p = args.WorldPosition;
				float len2 = Point2D.Dot(d, d);
				float t = len2 == 0f ? 0f : Math.Max(0f, Math.Min(1f, Point2D.Dot(p - a, d) / len2));
				return Math.Max(0f, Point2D.Distance(p, a + d * t) - DotSize * 0.5f * args.UnitPixel);
			}
		}

		/// <summary>
		/// A ring about a world position (Radius and BorderSize in world units) with a mark at
		/// AngleRad; grabbed on the ring to turn. The simple view is a thin ring alone.
		/// </summary>
		public class RotationCircleBob : Bob
		{
			public PointF WorldPosition;
			public float Radius;
			public float BorderSize;
			public float AngleRad;
			public bool SimpleView;

			public override void OnPaint(BobGraphics bg)
			{
				PointF c = bg.ToDisplay(WorldPosition);
				PointF e = bg.ToDisplay(new PointF(WorldPosition.X + Radius, WorldPosition.Y));
				float r = Point2D.Distance(c, e);
				if (r <= 0f)
					return;
				Color color = bg.Fade(StateColor(Color.White), Opacity);
				using (Pen pen = new Pen(color, SimpleView ? 1f : 2f))
				{
					pen.DashStyle = SimpleView ? DashStyle.Dot : DashStyle.Solid;
					bg.Graphics.DrawEllipse(pen, c.X - r, c.Y - r, r * 2, r * 2);
				}
				if (!SimpleView)
				{
					PointF m = bg.ToDisplay((PointF)((Point2D)WorldPosition + Point2D.Rotate(AngleRad, new Point2D(Radius, 0f))));
					using (Brush b = new SolidBrush(color))
						bg.Graphics.FillEllipse(b, m.X - 4, m.Y - 4, 8, 8);
				}
			}

			public override float HitTestDistance(HitTestArgs args)
			{
				float d = Math.Abs(Point2D.Distance(args.WorldPosition, WorldPosition) - Radius);
				return Math.Max(0f, d - BorderSize * 0.5f);
			}
		}

		/// <summary>
		/// A world rectangle caught anywhere inside; drawn as a faint outline while hovered.
		/// </summary>
		public class RectangleBob : Bob
		{
			public RectangleF WorldRect;

			public override void OnPaint(BobGraphics bg)
			{
				if (!Hover)
					return;
				PointF[] p = { new PointF(WorldRect.Left, WorldRect.Top), new PointF(WorldRect.Right, WorldRect.Top), new PointF(WorldRect.Right, WorldRect.Bottom), new PointF(WorldRect.Left, WorldRect.Bottom) };
				bg.WorldToDisplayTransform.TransformPoints(p);
				using (Pen pen = new Pen(bg.Fade(Color.FromArgb(120, Color.White), Opacity)))
					bg.Graphics.DrawPolygon(pen, p);
			}

			public override float HitTestDistance(HitTestArgs args)
			{
				PointF p = args.WorldPosition;
				float dx = Math.Max(0f, Math.Max(WorldRect.Left - p.X, p.X - WorldRect.Right));
				float dy = Math.Max(0f, Math.Max(WorldRect.Top - p.Y, p.Y - WorldRect.Bottom));
				return (float)Math.Sqrt(dx * dx + dy * dy);
			}
		}

		/// <summary>
		/// A label written just above a world position.
		/// </summary>
		public class TextBob : Bob
		{
			public PointF WorldPosition;
			public string Text = "";

			public override void OnPaint(BobGraphics bg)
			{
				if (string.IsNullOrEmpty(Text))
					return;
				PointF p = bg.ToDisplay(WorldPosition);
				Font font = SystemFonts.DefaultFont;
				SizeF size = bg.Graphics.MeasureString(Text, font);
				using (Brush back = new SolidBrush(bg.Fade(Color.FromArgb(140, Color.Black), Opacity)))
				using (Brush fore = new SolidBrush(bg.Fade(Color.White, Opacity)))
				{
					bg.Graphics.FillRectangle(back, p.X, p.Y - size.Height - 2, size.Width, size.Height);
					bg.Graphics.DrawString(Text, font, fore, p.X, p.Y - size.Height - 2);
				}
			}
		}
	}
}
