/*
 * Holds the shape model and the helper UI pieces nested in PaintFrameViewShapesComponent. Line,
 * polygon and rectangle shapes keep their coordinates, report bounds and points, and build a
 * matching ShapeBob through CreateBob, handing over color, sizes and an ExtraStyle.
 * RecordFeatureShapeBob maps a point set through the orientation and world-to-display transforms
 * and paints each point as a small marker. ToolBar hosts a MenuStrip that can be dragged and that
 * places itself next to a world rectangle, at the bottom or at the center of a view; a drag stops
 * the automatic placement until ResetManualLocation. Detection objects and gadgets pair an ID and
 * bounds with hover and selection flags and bobs. EditorBase is the common base for editors:
 * Install ties it to a component and registers its EditBobs, Uninstall undoes that, and in between
 * it handles wheel zoom, shortcut keys and canvas panning.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;
using melveLia;
using melveLia.Math3D;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.pSystemClr.ContainerClr;
using melveLia.MedullaClr;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;

    public partial class PaintFrameViewShapesComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// Paints a cloud of feature points as two-layer markers: a 3x3 square in GoodFillColor
        /// with a single GoodDotColor pixel at its center.
        /// </summary>
        public class RecordFeatureShapeBob : ShapeBob
        {
            /// <summary>
            /// Points in the bob's source space. Null or empty paints nothing, because
            /// CreateTransformedPoints returns an empty array for both.
            /// </summary>
            public PointF[] GoodPoints;
            public Color GoodFillColor = Color.FromArgb(160, 255, 250, 0);
            public Color GoodDotColor = Color.FromArgb(200, 25, 16, 0);

            public RecordFeatureShapeBob(LayerOrientation ori) : base(ori)
            {
                Priority = 100;
            }

            /// <summary>
            /// Applies the orientation transform first and the world-to-display transform second,
            /// so the result is in display pixels. The work is done on a copy: the result is read
            /// back from tpoints after both calls write into it, so GoodPoints keeps its source
            /// coordinates for the next paint.
            /// </summary>
            PointF[] CreateTransformedPoints(PaintFrameViewBobsComponent.BobGraphics bg, PointF[] points)
            {
                if (points != null && points.Length > 0)
                {
                    PointF[] tpoints = new PointF[points.Length];
                    Array.Copy(points, tpoints, points.Length);
                    TransformPoints(bg.OrientationTransform, tpoints);
                    bg.WorldToDisplayTransform.TransformPoints(tpoints);
                    return tpoints;
                }
                else
                    return new PointF[0];
            }

            /// <summary>
            /// Each square starts one pixel up and to the left of its point, which centers it. For
            /// example, a point at (10,20) fills x 9..12 and y 19..22. Every square uses the same
            /// brush, so the backward loop order makes no visible difference.
            /// </summary>
            void PaintBigPoints(PaintFrameViewBobsComponent.BobGraphics bg, PointF[] points, Color fillColor)
            {
                using (Brush brush = new SolidBrush(fillColor))
                {
                    for (int idx = points.Length; --idx >= 0;)
                        bg.Graphics.FillRectangle(brush, points[idx].X - 1, points[idx].Y - 1, 3, 3);
                }
            }

            /// <summary>
            /// The 1x1 fill sits exactly on the point, which is the center pixel of the square
            /// drawn by PaintBigPoints.
            /// </summary>
            void PaintDotPoints(PaintFrameViewBobsComponent.BobGraphics bg, PointF[] points, Color fillColor)
            {
                using (Brush brush = new SolidBrush(fillColor))
                {
                    for (int idx = points.Length; --idx >= 0;)
                        bg.Graphics.FillRectangle(brush, points[idx].X, points[idx].Y, 1, 1);
                }
            }

            /// <summary>
            /// Squares are painted before dots, so each dark center pixel lands on top of its
            /// lighter square.
            /// </summary>
            public override void OnPaint(PaintFrameViewBobsComponent.BobGraphics bg)
            {
                PointF[] points = CreateTransformedPoints(bg, GoodPoints);

                // Default smoothing means no antialiasing, so the fractional display coordinates
                // still produce crisp pixel blocks on the shared Graphics.
                bg.Graphics.SmoothingMode = SmoothingMode.Default;
                PaintBigPoints(bg, points, GoodFillColor);
                PaintDotPoints(bg, points, GoodDotColor);
            }
        }

        /// <summary>
        /// Base for editable shapes. Each subclass supplies a type Guid, bounds, outline points and
        /// a bob factory. ApplyInvertOrientation rewrites the shape's own coordinates in place.
        /// </summary>
        public abstract class Shape
        {
            /// <summary>
            /// BoldSize is passed on to a bob only by PolygonShape. Color becomes the bob's
            /// FillColor in all three subclasses shown.
            /// </summary>
            public float BoldSize = 0;
            public Color Color = Color.Blue;

            public abstract Guid ShapeType { get; }
            public abstract RectangleF GetBounds();
            public abstract PointF[] GetPoints();
            public abstract ShapeBob CreateBob(LayerOrientation ori, ExtraStyle style);
            public abstract void ApplyInvertOrientation(LayerOrientation ori);
        }

        /// <summary>
        /// Collection that can return the union of its shapes' bounds.
        /// </summary>
        public class ShapeCollection : ContainerCollection<Shape>
        {
            public RectangleF GetBounds()
            {
                // An empty collection gives a zero rectangle at the origin.
                if (Count == 0)
                    return new RectangleF(0, 0, 0, 0);

                // Seeds the extremes from the first shape instead of from zero, so the origin is
                // not pulled into the union. For example, shapes (10,10,5,5) and (20,0,2,2) give
                // left 10, top 0, right 22, bottom 15, which returns (10,0,12,15).
                RectangleF bounds = this[0].GetBounds();
                float left = bounds.Left, top = bounds.Top, right = bounds.Right, bottom = bounds.Bottom;
                for (int idx = 1; idx < Count; idx++)
                {
                    bounds = this[idx].GetBounds();
                    left = Math.Min(left, bounds.Left);
                    top = Math.Min(top, bounds.Top);
                    right = Math.Max(right, bounds.Right);
                    bottom = Math.Max(bottom, bounds.Bottom);
                }

                return new RectangleF(left, top, right - left, bottom - top);
            }
        }
        
        /// <summary>
        /// A polyline drawn with a pen whose width is DotSize.
        /// </summary>
        public class LineShape : Shape
        {
            public PointF[] Points;
            public float DotSize = 0;

            /// <summary>
            /// Requires at least one point: the seed reads Points[Length-1], so an empty array
            /// throws IndexOutOfRangeException and a null array throws NullReferenceException. The
            /// box is grown by half of DotSize on every side so that it covers the stroke. For
            /// example, points (0,0) and (10,4) with DotSize 2 give (-1,-1,12,6).
            /// </summary>
            public override RectangleF GetBounds()
            {
                float l, t, r, b;
                l = r = Points[Points.Length - 1].X;
                t = b = Points[Points.Length - 1].Y;

                // The last point already seeded the extremes, so the loop starts at the
                // second-to-last point and counts down to 0.
                for (int idx = Points.Length - 1; --idx >= 0;)
                {
                    l = Math.Min(l, Points[idx].X);
                    t = Math.Min(t, Points[idx].Y);
                    r = Math.Max(r, Points[idx].X);
                    b = Math.Max(b, Points[idx].Y);
                }

                return new RectangleF(l - DotSize / 2, t - DotSize / 2, r - l + DotSize, b - t + DotSize);
            }

            /// <summary>
            /// DotSize becomes the bob's FgPenSize and Color its FillColor. ApplyStyle runs after
            /// these assignments, so anything it sets on the same members wins.
            /// </summary>
            public override ShapeBob CreateBob(LayerOrientation ori, ExtraStyle style)
            {
                LinesShapeBob bob = new LinesShapeBob(ori);
                bob.Points = Points;
                bob.FgPenSize = DotSize;
                bob.FillColor = Color;
                bob.ApplyStyle(style);
                return bob;
            }

            /// <summary>
            /// Maps the points back through the inverse of the orientation, writing into the Points
            /// array itself.
            /// </summary>
            public override void ApplyInvertOrientation(LayerOrientation ori)
            {
                ori.InvertTransformPoints(Points);
            }

            public override Guid ShapeType => VidInpaintParam.VidInpaintShapeType_Lines;

            public override PointF[] GetPoints() => Points;
        }

        /// <summary>
        /// A closed point outline. Its BoldSize is handed to the bob, but it is not added into the
        /// bounds.
        /// </summary>
        public class PolygonShape : Shape
        {
            public PointF[] Points;

            /// <summary>
            /// Has the same non-empty precondition as LineShape.GetBounds. The box is the plain
            /// min/max of the points with no padding.
            /// </summary>
            public override RectangleF GetBounds()
            {
                float l, t, r, b;
                l = r = Points[Points.Length - 1].X;
                t = b = Points[Points.Length - 1].Y;

                for (int idx = Points.Length - 1; --idx >= 0;)
                {
                    l = Math.Min(l, Points[idx].X);
                    t = Math.Min(t, Points[idx].Y);
                    r = Math.Max(r, Points[idx].X);
                    b = Math.Max(b, Points[idx].Y);
                }

                return new RectangleF(l, t, r - l, b - t);
            }

            /// <summary>
            /// ApplyStyle is called last, after Points, FillColor and BoldSize are set.
            /// </summary>
            public override ShapeBob CreateBob(LayerOrientation ori, ExtraStyle style)
            {
                PolygonShapeBob bob = new PolygonShapeBob(ori);
                bob.Points = Points;
                bob.FillColor = Color;
                bob.BoldSize = BoldSize;
                bob.ApplyStyle(style);
                return bob;
            }

            public override void ApplyInvertOrientation(LayerOrientation ori)
            {
                ori.InvertTransformPoints(Points);
            }

            public override Guid ShapeType => VidInpaintParam.VidInpaintShapeType_Polygon;

            public override PointF[] GetPoints() => Points;
        }

        /// <summary>
        /// An axis-aligned rectangle stored as two corners.
        /// </summary>
        public class RectangleShape : Shape
        {
            public PointF LT;
            public PointF RB;

            /// <summary>
            /// Width and height are RB minus LT, so they come out negative when RB lies left of or
            /// above LT. Nothing reorders the corners.
            /// </summary>
            public override RectangleF GetBounds()
            {
                return new RectangleF(LT.X, LT.Y, RB.X - LT.X, RB.Y - LT.Y);
            }

            public override ShapeBob CreateBob(LayerOrientation ori, ExtraStyle style)
            {
                RectangleShapeBob bob = new RectangleShapeBob(ori);
                bob.LT = LT;
                bob.RB = RB;
                bob.FillColor = Color;
                bob.ApplyStyle(style);
                return bob;
            }

            /// <summary>
            /// Each corner is mapped through the inverse orientation on its own.
            /// </summary>
            public override void ApplyInvertOrientation(LayerOrientation ori)
            {
                LT = ori.InvertTransformPoint(LT);
                RB = ori.InvertTransformPoint(RB);
            }

            public override Guid ShapeType => VidInpaintParam.VidInpaintShapeType_Rectangle;

            /// <summary>
            /// Returns the four corners in the order LT, top-right, RB, bottom-left. With y
            /// pointing down, that is clockwise on screen.
            /// </summary>
            public override PointF[] GetPoints()
            {
                return new PointF[] { new PointF(LT.X, LT.Y), new PointF(RB.X, LT.Y), new PointF(RB.X, RB.Y), new PointF(LT.X, RB.Y) };
            }
        }

        /// <summary>
        /// A small floating bar that holds ToolStrip items.
        /// </summary>
        internal class ToolBar : ContainerControl
        {
            /// <summary>
            /// The MenuStrip fills the control. The ToolBar's own padding shows around it as a
            /// border.
            /// </summary>
            readonly MenuStrip Panel;
            /// <summary>
            /// Kept in screen coordinates. Client coordinates would shift under the pointer
            /// whenever Location changes during a drag.
            /// </summary>
            Point LastMouseLocation;
            /// <summary>
            /// Set by the first drag. While it is set, LayoutAround, LayoutUpper and
            /// LayoutBottomIfNotManuallyMoved leave Location alone; LayoutCenter ignores it, and
            /// only ResetManualLocation clears it.
            /// </summary>
            bool HasManualLocation;

            public bool Movable;
            public EditModeType EditMode;

            public ToolBar()
            {
                // A non-selectable control cannot take input focus, so clicking the bar leaves
                // focus where it was.
                SetStyle(ControlStyles.Selectable, false);

                Panel = new MenuStrip();
                Panel.Dock = DockStyle.Fill;
                Panel.BackColor = Color.Black;
                Panel.AutoSize = true;
                Panel.GripStyle = ToolStripGripStyle.Hidden;
                Panel.RenderMode = ToolStripRenderMode.Professional;
                Panel.Margin = Padding.Empty;
                Panel.Padding = Padding.Empty;
                Panel.ShowItemToolTips = true;

                Cursor = Cursors.Arrow;
                BackColor = Color.Black;
                AutoSize = true;
                Margin = Padding.Empty;

                // This overrides the black set above. The gray shows through the 2-pixel padding
                // as a frame around the black strip.
                BackColor = Color.Gray;
                Padding = new Padding(2);

                Controls.Add(Panel);
            }

            public void AddControl(ToolStripItem ctrl)
            {
                Panel.Items.Add(ctrl);
            }

            /// <summary>
            /// Maps the world rectangle to display pixels and pads it by 60 on every side. It then
            /// tries, in order, centered above it, to its right, and to its left. If none fits, the
            /// bar goes to the client top-left. For example, display rect (200,300,100,50),
            /// preferred size 150x30 and a client area of 800x600 give the padded rect
            /// (140,240,220,170); 240-30=210 is greater than 0, so left is 140+(220-150)/2=175 and
            /// top is 210.
            /// </summary>
            public void LayoutAround(FrameViewControl view, RectangleF worldRect)
            {
                Size preferredSize = PreferredSize;
                Rectangle viewClRect = view.ClientRectangle;
                PointF[] points = new PointF[2]
                {
                    new PointF(worldRect.Left, worldRect.Top),
                    new PointF(worldRect.Right, worldRect.Bottom)
                };
                WorldToDisplayPoints(view, points);
                // The int casts truncate the display coordinates toward zero.
                Rectangle displayRect = new Rectangle((int)points[0].X, (int)points[0].Y, (int)(points[1].X - points[0].X), (int)(points[1].Y - points[0].Y));

                int pad = 60;
                int top = viewClRect.Top;
                int left = viewClRect.Left;
                displayRect.X -= pad;
                displayRect.Y -= pad;
                displayRect.Width += pad * 2;
                displayRect.Height += pad * 2;

                if ((displayRect.Top - preferredSize.Height) > viewClRect.Top)
                {
                    left = displayRect.X + (displayRect.Width - preferredSize.Width) / 2;
                    top = displayRect.Top - preferredSize.Height;
                }
                else if ((displayRect.Right + preferredSize.Width) < viewClRect.Right)
                {
                    left = displayRect.Right;
                    // Aligns the top with the padded bottom, but no lower than the client bottom
                    // minus the bar height, so the bar is not pushed off the bottom edge.
                    top = Math.Min(displayRect.Bottom, viewClRect.Bottom - preferredSize.Height);
                }
                else if ((displayRect.Left - preferredSize.Width) > viewClRect.Left)
                {
                    left = displayRect.Left - preferredSize.Width;
                    top = Math.Min(displayRect.Bottom, viewClRect.Bottom- preferredSize.Height);
                }
                
                // Only negative coordinates are clamped. The right and bottom edges are not
                // checked at this point.
                left = Math.Max(0, left);
                top = Math.Max(0, top);
                
                // The position is always computed, but it is applied only if the user has not
                // dragged the bar.
                if (!HasManualLocation)
                    Location = new Point(left, top);
            }

            /// <summary>
            /// Same mapping as LayoutAround, but with a 40-pixel pad and a preference for corners.
            /// It tries above-right, above-left, then right and left at the padded bottom. Each
            /// choice starts at the padded rect's right edge or ends at its left edge. If none
            /// fits, the bar goes to the client top-left.
            /// </summary>
            public void LayoutUpper(FrameViewControl view, RectangleF worldRect)
            {
                Size preferredSize = PreferredSize;
                Rectangle viewClRect = view.ClientRectangle;
                PointF[] points = new PointF[2]
                {
                    new PointF(worldRect.Left, worldRect.Top),
                    new PointF(worldRect.Right, worldRect.Bottom)
                };
                WorldToDisplayPoints(view, points);
                Rectangle displayRect = new Rectangle((int)points[0].X, (int)points[0].Y, (int)(points[1].X - points[0].X), (int)(points[1].Y - points[0].Y));

                int pad = 40;
                int top = viewClRect.Top;
                int left = viewClRect.Left;
                displayRect.X -= pad;
                displayRect.Y -= pad;
                displayRect.Width += pad * 2;
                displayRect.Height += pad * 2;

                if ((displayRect.Top - preferredSize.Height) > viewClRect.Top && (displayRect.Right + preferredSize.Width) < viewClRect.Right)
                {
                    left = displayRect.Right;
                    top = displayRect.Top - preferredSize.Height;
                }
                else if ((displayRect.Top - preferredSize.Height) > viewClRect.Top && (displayRect.Left - preferredSize.Width) > viewClRect.Left)
                {
                    left = displayRect.Left - preferredSize.Width;
                    top = displayRect.Top - preferredSize.Height;
                }
                else if (displayRect.Bottom < viewClRect.Bottom && (displayRect.Right + preferredSize.Width) < viewClRect.Right)
                {
                    left = displayRect.Right;
                    top = Math.Min(displayRect.Bottom, viewClRect.Bottom - preferredSize.Height);
                }
                else if (displayRect.Bottom < viewClRect.Bottom && (displayRect.Left - preferredSize.Width) > viewClRect.Left)
                {
                    left = displayRect.Left - preferredSize.Width;
                    top = Math.Min(displayRect.Bottom, viewClRect.Bottom - preferredSize.Height);
                }

                left = Math.Max(0, left);
                top = Math.Max(0, top);

                if (!HasManualLocation)
                    Location = new Point(left, top);
            }
            
            /// <summary>
            /// Centers the bar horizontally with its bottom 4 pixels above the client bottom. Size
            /// is updated even when a manual location keeps Location unchanged.
            /// </summary>
            public void LayoutBottomIfNotManuallyMoved(FrameViewControl view)
            {
                Size preferredSize = PreferredSize;
                Rectangle viewClRect = view.ClientRectangle;

                int left = viewClRect.Left + (viewClRect.Width - preferredSize.Width) / 2;
                int top = viewClRect.Top + (viewClRect.Height - preferredSize.Height) - 4;
                Size = preferredSize;
                if (!HasManualLocation)
                    Location = new Point(left, top);
            }

            /// <summary>
            /// Always centers the bar. It ignores HasManualLocation and leaves the flag as it is.
            /// </summary>
            public void LayoutCenter(FrameViewControl view)
            {
                Size preferredSize = PreferredSize;
                Rectangle viewClRect = view.ClientRectangle;

                int left = viewClRect.Left + (viewClRect.Width - preferredSize.Width) / 2;
                int top = viewClRect.Top + (viewClRect.Height - preferredSize.Height) / 2;
                Size = preferredSize;
                Location = new Point(left, top);
            }

            /// <summary>
            /// Widens the left and right padding to 28 pixels and gives it a hand cursor. Mouse
            /// events over the MenuStrip go to the strip itself, so these side margins are where a
            /// drag can start.
            /// </summary>
            public void EnableMoving()
            {
                Movable = true;
                Cursor = Cursors.Hand;
                Panel.Cursor = Cursors.Arrow;
                Padding = new Padding(28, 0, 28, 0);
            }
            
            public void ResetManualLocation()
            {
                HasManualLocation = false;
            }

            protected override void OnPaintBackground(PaintEventArgs e)
            {
                base.OnPaintBackground(e);
            }

            /// <summary>
            /// Only a left press starts a drag, and only once EnableMoving has run. Capturing the
            /// mouse keeps move events arriving even when the pointer leaves the bar.
            /// </summary>
            protected override void OnMouseDown(MouseEventArgs e)
            {
                if (Movable && (e.Button & MouseButtons.Left) != 0)
                {
                    LastMouseLocation = PointToScreen(e.Location);
                    EditMode = EditModeType.Move;
                    Capture = true;
                }

                base.OnMouseDown(e);
            }

            /// <summary>
            /// Releasing any button ends the drag.
            /// </summary>
            protected override void OnMouseUp(MouseEventArgs e)
            {
                EditMode = EditModeType.None;
                Capture = false;
                base.OnMouseUp(e);
            }

            /// <summary>
            /// Moves the bar by the pointer's screen delta, but only if the new rectangle stays
            /// fully inside the parent's client area. A rejected step keeps LastMouseLocation, so
            /// later deltas are measured from the last accepted point and the bar catches up once
            /// it fits again.
            /// </summary>
            protected override void OnMouseMove(MouseEventArgs e)
            {
                if (EditMode == EditModeType.Move)
                {
                    Point mp = PointToScreen(e.Location);
                    if (LastMouseLocation != mp)
                    {
                        Rectangle clrect = Parent.RectangleToScreen(Parent.ClientRectangle);
                        Point newLocation = new Point(Location.X + mp.X - LastMouseLocation.X, Location.Y + mp.Y - LastMouseLocation.Y);
                        Rectangle newRect = new Rectangle(newLocation, Size);

                        if (clrect.Contains(Parent.RectangleToScreen(newRect)))
                        {
                            Location = newLocation;
                            LastMouseLocation = mp;
                        }

                        // Set even when the step was rejected, so any drag attempt turns off
                        // automatic layout.
                        HasManualLocation = true;
                        // Refresh repaints the parent immediately, covering the area the bar has
                        // left.
                        Parent.Refresh();
                    }
                }

                base.OnMouseMove(e);
            }

            public enum EditModeType
            {
                None,
                Move
            }
        }
        
        /// <summary>
        /// A ToolStripButton that shows either text only or an image only, depending on the
        /// constructor used.
        /// </summary>
        internal class ToolButton : ToolStripButton
        {
            public ToolButton()
            {
            }

            public ToolButton(string text)
            {
                Text = text;
                DisplayStyle = ToolStripItemDisplayStyle.Text;
            }
            
            public ToolButton(Image img)
            {
                Image = img;
                DisplayStyle = ToolStripItemDisplayStyle.Image;
            }
            
            /// <summary>
            /// Chains to the text constructor, then adds a tooltip and subscribes the click
            /// handler.
            /// </summary>
            public ToolButton(string text, string toolTip, EventHandler click) : this(text)
            {
                ToolTipText = toolTip;
                Click += click;
            }
            
            public ToolButton(Image img, string toolTip, EventHandler click) : this(img)
            {
                ToolTipText = toolTip;
                Click += click;
            }
        }

        internal class ToolSeparator : ToolStripSeparator
        {
            public ToolSeparator()
            {
            }

            /// <summary>
            /// Replaces the default separator drawing without calling base. It draws one 2-pixel
            /// vertical line at the left of the content area in black at alpha 60.
            /// </summary>
            protected override void OnPaint(PaintEventArgs e)
            {
                using (var pen = new Pen(Color.FromArgb(60, Color.Black), 2))
                {
                    int x = ContentRectangle.Left;
                    int y = ContentRectangle.Top;
                    int h = ContentRectangle.Height;
                    e.Graphics.DrawLine(pen, x, y, x, y + h);
                }
            }
        }

        /// <summary>
        /// The constructor gives every new instance a fresh Guid. ID is a public field, so callers
        /// can still overwrite it.
        /// </summary>
        public class DetectionObject
        {
            public Guid ID;
            public RectangleF Bounds;

            public DetectionObject()
            {
                ID = Guid.NewGuid();
            }
        }

        public class DetectionObjectCollection : ContainerCollection<DetectionObject>
        {
            /// <summary>
            /// Scans from the end and returns the last index whose ID matches. If none matches, the
            /// loop runs past 0 and returns -1; for Count 3 the index goes 2, 1, 0, -1.
            /// </summary>
            public int IndexOfID(Guid value)
            {
                int indexOf = Count;
                while (--indexOf >= 0)
                {
                    if (this[indexOf].ID == value)
                        break;
                }

                return indexOf;
            }
        }

        /// <summary>
        /// Pairs a detection object with its hover and selection state and with the bobs that draw
        /// it.
        /// </summary>
        internal class DetectionGadget
        {
            public DetectionObject Object;
            public bool Hover;
            public bool Selected;
            internal PaintFrameViewBobsComponent.BobCollection Bobs = new PaintFrameViewBobsComponent.BobCollection();
            internal RectangleShapeBob BoundingBox;
            internal PolygonShapeBob FaceCircle;
        }

        internal class DetectionGadgetCollection : ContainerCollection<DetectionGadget>
        {
            /// <summary>
            /// Matches by reference, not by ID, so an equal-ID copy is not found. Like IndexOfID,
            /// it returns the last match or -1.
            /// </summary>
            public int IndexOfObject(DetectionObject value)
            {
                int indexOf = Count;
                while (--indexOf >= 0)
                {
                    if (ReferenceEquals(this[indexOf].Object, value))
                        break;
                }

                return indexOf;
            }

            /// <summary>
            /// Recomputed on every read by scanning the whole collection.
            /// </summary>
            public int SelectedCount
            {
                get
                {
                    int cnt = 0;
                    foreach (var item in this)
                    {
                        if (item.Selected)
                            cnt++;
                    }

                    return cnt;
                }
            }
        }

        internal abstract partial class EditorBase : FrameViewControl.EditorBase
        {
            /// <summary>
            /// True from a mouse down that started a canvas pan until the next mouse up.
            /// </summary>
            bool ViewMoveMode;
            Point LastViewMoveMousePosition;
            /// <summary>
            /// The result of IsMovingCanvas on the previous mouse move. In taped mode, panning
            /// scrolls only when this was already true, so the first move just records a position.
            /// </summary>
            bool LastMovingCanvas;
            
            public PaintFrameViewShapesComponent Gear { get; private set; }
            internal ToolBar ToolBar { get; private set; }

            /// <summary>
            /// Both mode flags read false while no Gear is installed.
            /// </summary>
            public bool TeachInMode => Gear != null && Gear.TeachInMode;
            public bool TapedMode => Gear != null && Gear.TapedMode;
            
            protected FrameViewControl FrameView => Gear?.FrameView;

            /// <summary>
            /// Until Install runs, Gear is null and the key handler's Gear calls would throw.
            /// Install adds EditBobs to the component's BobGroups.
            /// </summary>
            public virtual void Install(PaintFrameViewShapesComponent gear)
            {
                Gear = gear;
                Gear.BobGroups.Add(EditBobs);
            }

            /// <summary>
            /// Removes the toolbar from the component and disposes it, then takes EditBobs out of
            /// BobGroups. RemoveIfExists tolerates a group that is already gone.
            /// </summary>
            public virtual void Uninstall()
            {
                if(ToolBar != null)
                {
                    Gear.RemoveControl(ToolBar);
                    ToolBar.Dispose();
                    ToolBar = null;
                }

                Gear?.BobGroups.RemoveIfExists(EditBobs);
                Gear = null;
            }
            
            /// <summary>
            /// Empty default hooks; subclasses override the ones they need.
            /// </summary>
            public virtual void OnDotSizeChanged(FrameViewControl view)
            {
            }

            public virtual void OnSelectedGadgetChanged(FrameViewControl view)
            {
            }

            public virtual void OnGadgetStatusChanged(FrameViewControl view)
            {
            }

            public virtual void OnViewChanged(FrameViewControl view)
            {
            }

            public virtual void Apply(FrameViewControl view)
            {
            }

            public virtual void UpdateToolbar(FrameViewControl view)
            {
            }
            
            /// <summary>
            /// The default empty rectangle makes GetDisplayBounds return empty as well.
            /// </summary>
            public virtual RectangleF GetWorldBounds(FrameViewControl view)
            {
                return RectangleF.Empty;
            }
            
            public virtual void OnRotate(FrameViewControl view, float radDeltaAngle)
            {
            }

            public virtual void OnScale(FrameViewControl view, PointF s)
            {
            }
            
            public static bool IsMovingCanvas(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                return FrameViewControl.DefaultEditor.IsMovingCanvas(view, e);
            }

            /// <summary>
            /// Each wheel step multiplies the zoom by 1.25 or by 0.8, which are reciprocals. Any
            /// result between 0.9 and 1.1 snaps to exactly 1.0, so 1.28 stepped down to 1.024
            /// becomes 1.0. The zoom is anchored at the mouse position.
            /// </summary>
            public override void OnMouseWheel(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                e.Handled = true;
                float displayScale = (e.Delta > 0 ? 1.25f : 0.8f) * view.DisplayScale;
                if (displayScale <= 1.1f && displayScale >= 0.9f)
                    displayScale = 1.0f;

                Medulla.VerboseEvent(string.Format("OnMouseWheel Zoom: {0:0.00}", displayScale));
                view.SetDisplayZoomWithEnlargement(displayScale, e.Location);
            }
            
            /// <summary>
            /// Each key handled here is marked Handled and SuppressKeyPress, so no KeyPress
            /// character follows. Up and Down act only with Shift; plain arrows and unlisted keys
            /// pass through untouched.
            /// </summary>
            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.B:
                        Medulla.VerboseEvent("OnKeyDown B => FrameBackward");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.FrameBackward();
                        break;

                    case Keys.N:
                        Medulla.VerboseEvent("OnKeyDown N => FrameForward");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.FrameForward();
                        break;

                    case Keys.Home:
                        Medulla.VerboseEvent("OnKeyDown Home => GoToIn");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.GoToIn();
                        break;

                    case Keys.End:
                        Medulla.VerboseEvent("OnKeyDown End => GoToOut");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.GoToOut();
                        break;
                        
                    case Keys.I:
                        Medulla.VerboseEvent("OnKeyDown I => SetInAtCurrent");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.SetInAtCurrent();
                        break;

                    case Keys.O:
                        Medulla.VerboseEvent("OnKeyDown O => SetOutAtCurrent");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.SetOutAtCurrent();
                        break;

                    // Shift+Up does the same as the plus keys below.
                    case Keys.Up:
                        if (e.Shift)
                        {
                            Medulla.VerboseEvent("OnKeyDown + (UP+SHIFT)");
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            Gear.OnParamPlus(EventArgs.Empty);
                        }
                        break;
                    
                    case Keys.Down:
                        if (e.Shift)
                        {
                            Medulla.VerboseEvent("OnKeyDown - (DOWN+SHIFT)");
                            e.Handled = true;
                            e.SuppressKeyPress = true;
                            Gear.OnParamMinus(EventArgs.Empty);
                        }
                        break;
                    
                    case Keys.H:
                        Medulla.VerboseEvent("OnKeyDown H");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.OnParamVisible(new BoolArgs());
                        break;

                    case Keys.F:
                        Medulla.VerboseEvent("OnKeyDown F");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.OnShowFeatures(new BoolArgs());
                        break;

                    case Keys.Oemplus:
                    case Keys.Add:
                        Medulla.VerboseEvent("OnKeyDown +");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.OnParamPlus(EventArgs.Empty);
                        break;

                    case Keys.OemMinus:
                    case Keys.Subtract:
                        Medulla.VerboseEvent("OnKeyDown -");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.OnParamMinus(EventArgs.Empty);
                        break;

                    case Keys.T:
                        Medulla.VerboseEvent("OnKeyDown T");
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        Gear.SetTrackerActive(TrackerActiveArgs.Mode.Toggle);
                        break;
                }
            }

            /// <summary>
            /// The canvas-move test is checked first, so a press that qualifies never reaches the
            /// base editor.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (IsMovingCanvas(view, e))
                {
                    e.Handled = true;
                    ViewMoveMode = true;
                    LastViewMoveMousePosition = e.Location;
                    view.Cursor = Cursors.NoMove2D;
                }
                else
                    base.OnMouseDown(view, e);
            }

            /// <summary>
            /// Pans in two cases: during a drag started by OnMouseDown, or in taped mode while
            /// IsMovingCanvas holds with no press at all. A plain canvas-move hover only sets the
            /// cursor.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                bool movingCanvas = IsMovingCanvas(view, e);
                if (ViewMoveMode || TapedMode && movingCanvas)
                {
                    if (LastViewMoveMousePosition != e.Location)
                    {
                        if (ViewMoveMode || LastMovingCanvas)
                        {
                            // Scrolls by the pointer delta; moving from (100,100) to (110,95)
                            // calls ScrollView(10,-5).
                            view.ScrollView(e.Location.X - LastViewMoveMousePosition.X, e.Location.Y - LastViewMoveMousePosition.Y);
                            view.Invalidate();
                        }
                        
                        LastViewMoveMousePosition = e.Location;
                    }

                    e.Handled = true;
                    view.Cursor = Cursors.NoMove2D;
                }
                else if (movingCanvas)
                {
                    view.Cursor = Cursors.NoMove2D;
                }
                else
                {
                    base.OnMouseMove(view, e);
                }

                // Stored after every move, whichever branch ran, so the next move compares against
                // the latest state.
                LastMovingCanvas = movingCanvas;
            }

            /// <summary>
            /// Ends a mouse-down pan and swallows the release so the base editor does not see it.
            /// Taped panning has no press, so it needs no release handling.
            /// </summary>
            public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (ViewMoveMode)
                {
                    e.Handled = true;
                    ViewMoveMode = false;
                    view.Cursor = Cursors.Default;
                    return;
                }
                
                base.OnMouseUp(view, e);
            }
            
            /// <summary>
            /// Maps the world bounds' corners to display pixels and grows them by the padding on
            /// each side. Empty world bounds are returned unchanged, still in world terms. For
            /// example, display corners (50,40) and (150,90) with Padding(5) give (45,35,110,60).
            /// </summary>
            internal RectangleF GetDisplayBounds(FrameViewControl view, Padding padding)
            {
                RectangleF worldBounds = GetWorldBounds(view);
                PointF[] points = new PointF[2] { new PointF(worldBounds.Left, worldBounds.Top), new PointF(worldBounds.Right, worldBounds.Bottom) };
                if (worldBounds.IsEmpty)
                    return worldBounds;

                WorldToDisplayPoints(view, points);
                return new RectangleF(
                    points[0].X - padding.Left,
                    points[0].Y - padding.Top,
                    (points[1].X - points[0].X) + padding.Horizontal,
                    (points[1].Y - points[0].Y) + padding.Vertical);
            }
        }
    }
}
