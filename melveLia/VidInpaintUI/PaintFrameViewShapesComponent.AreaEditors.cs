/*
 * Two nested editors let the user draw shapes over a video frame view, working in world
 * coordinates and converting to display coordinates only when painting or hit testing.
 * DrawPolygonShapeEditor collects mouse points into the inherited Points list and turns each
 * finished point run into a PolygonShape in PolygonShapes. In straight-line mode this happens in
 * Apply; otherwise it happens in OnMouseUp. Apply packs the shapes into a ShapeCollection, clears
 * the editor and passes the collection to Gear.OnAddShape. DrawRectangleShapeEditor keeps two
 * corners P0/P1 and a RotationAngle, edited through three knobs in EditBobs. It builds a
 * rectangle, arrow or half-round outline whose pointing side is chosen by Quadrant.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.Math3D;
using static melveLia.VidInpaintUI.PaintFrameViewBobsComponent;

namespace melveLia.VidInpaintUI
{
    public partial class PaintFrameViewShapesComponent
    {
        internal partial class DrawPolygonShapeEditor : DrawStraightLineShapeEditor
        {
            #region -=[ Local Variables ]=-
            /// <summary>
            /// Shapes finished so far, oldest first; the last entry is the one that keyboard moves,
            /// scaling and deletion act on.
            /// </summary>
            private readonly List<PolygonShape> PolygonShapes = new List<PolygonShape>();
            /// <summary>
            /// Selects between two behaviours throughout the class: true routes input to the
            /// straight-line base editor, false uses free-hand outline drawing with point thinning.
            /// </summary>
            private readonly bool StraightLineWorkingMode = true;
            #endregion

            #region -=[ Local Functions ]=-
            #region -=[ Geometric Operations ]=-
            /// <summary>
            /// Returns the squared distance from p1 to the line through p0 running toward p2, or 0
            /// when p0 and p2 are closer than 1e-3. The line is written as two equations, d·x = c0
            /// for the line itself and v·x = c1 for the perpendicular through p1; their solution is
            /// the foot of the perpendicular. For p0=(0,0), p2=(4,0), p1=(2,3) the foot is (2,0)
            /// and the result is 9.
            /// </summary>
            private static double OutlinerWeight(PointF p0, PointF p1, PointF p2)
            {
                //
                // p0---p2-------------->
                //        |
                //        |
                //        ↓
                //        p1
                double d2;
                // A near-zero direction cannot be normalized, so the degenerate case returns 0,
                // which AutoAddPoint treats as "not collinear".
                double vx = p2.X - p0.X, vy = p2.Y - p0.Y;
                if ((d2 = vx * vx + vy * vy) <= 1e-6)
                    return 0.0;
                //
                d2 = Math.Sqrt(d2);
                // After normalizing, d0²+d1² is 1, so the divisions by d2 below leave the values
                // unchanged; the 2x2 system has determinant 1.
                vx /= d2; vy /= d2;
                double d0 = vy, d1 = -vx, c0 = d0 * p0.X + d1 * p0.Y, c1 = vx * p1.X + vy * p1.Y;
                d2 = d0 * d0 + d1 * d1;
                double
                    x0 = (d0 * c0 - d1 * c1) / d2,
                    y0 = (d1 * c0 + d0 * c1) / d2, dx, dy;
                dx = x0 - p1.X; dy = y0 - p1.Y;
                return dx * dx + dy * dy;
            }
            /// <summary>
            /// Squared Euclidean distance; the callers compare it against squared pixel sizes, so
            /// no square root is needed.
            /// </summary>
            private static double QLen(PointF p0, PointF p1)
            {
                double dx = p0.X - p1.X, dy = p0.Y - p1.Y;
                return dx * dx + dy * dy;
            }
            #endregion

            #region -=[ Paint-Editor ]=-
            /// <summary>
            /// Fills the outline with bgColor and marks each vertex with a 3x3 dot, then strokes it
            /// through the other overload using the original world points. The pen colour switches
            /// to EditBgColor2 while Shift or ForceDrawLine is active, giving visible feedback for
            /// line-drawing mode.
            /// </summary>
            protected void PaintCouture(FrameViewControl view, Graphics g, PointF[] points, bool addCenter, PointF center, Color bgColor)
            {
                var pen = ShiftDrawLine || ForceDrawLine ? EditBgColor2 : EditBgColor;
                g.SmoothingMode = SmoothingMode.HighQuality;
                //
                // 描繪最後一個未封閉的外框
                //
                if (points.Length > 0)
                {
                    // The copy gets one extra slot: the cursor position when addCenter is set, so
                    // the fill closes through the cursor, or else a repeat of the last vertex,
                    // which adds no area.
                    var pts = new PointF[points.Length + 1];
                    Array.Copy(points, pts, points.Length);
                    if (addCenter)
                        pts[points.Length] = center;
                    else
                        pts[points.Length] = pts[points.Length - 1];
                    //
                    WorldToDisplayPoints(view, pts);
                    //
                    using (Brush b = new SolidBrush(bgColor))
                        g.FillPolygon(b, pts);
                    //
                    // 描繪節點
                    //
                    using (Brush br = new SolidBrush(pen))
                        foreach (var p in pts)
                            g.FillEllipse(br, p.X - 1, p.Y - 1, 3, 3);
                }
                //
                // 描繪輪廓
                //
                PaintCouture(view, g, points, 2, addCenter, center, pen);
            }
            /// <summary>
            /// Adds p to Points, but in free-hand mode first tries to replace the newest point
            /// instead of appending, so slow or straight strokes do not pile up points. Thresholds
            /// are in squared video pixels, taken as unitPixel.X*unitPixel.Y.
            /// </summary>
            protected void AutoAddPoint(FrameViewControl view, PointF p)
            {
                if (StraightLineWorkingMode)
                {
                    AddPoint(view, p);
                    return;
                }
                // Both tests below look back three points, so the first three are always appended.
                if (Points.Count < 3)
                {
                    AddPoint(view, p);
                    return;
                }
                var unitPixel = view.GetVideoFrameUnitPixel();
                var unitPixelSquare = unitPixel.X * unitPixel.Y;
                //
                var dist = QLen(Points[Points.Count - 2], Points[Points.Count - 1]);
                // When the last segment is longer than about √2 pixels, the middle of the last
                // three points is dropped if it lies within about √2 pixels of the line from the
                // third-last toward the last. With unit pixel (1,1) and points
                // (0,0),(5,0.5),(10,0), the weight is 0.25, so (5,0.5) is overwritten by (10,0)
                // and p becomes the last point; Count is unchanged.
                if (dist > unitPixelSquare * 2)
                {
                    dist = OutlinerWeight(Points[Points.Count - 3], Points[Points.Count - 2], Points[Points.Count - 1]);
                    if (dist > 0 && dist / unitPixelSquare < 2)
                    {
                        // Shifting the last point down one slot and storing p after it drops the
                        // middle point while keeping the list length.
                        Points[Points.Count - 2] = Points[Points.Count - 1];
                        Points[Points.Count - 1] = p;
                        return;
                    }
                }
                //
                dist = QLen(Points[Points.Count - 3], Points[Points.Count - 1]);
                // When the last two segments together span under about √12 pixels, the middle
                // point is also dropped, which thins dense clusters from slow mouse movement.
                if (dist < unitPixelSquare * 12)
                {
                    Points[Points.Count - 2] = Points[Points.Count - 1];
                    Points[Points.Count - 1] = p;
                    return;
                }
                AddPoint(view, p);
            }
            #endregion

            #region -=[ Shape Operations ]=-
            /// <summary>
            /// Removes only the most recently finished shape; with no shapes it does nothing.
            /// </summary>
            protected void DeleteCouture(FrameViewControl view)
            {
                if (PolygonShapes.Count <= 0)
                    return;
                PolygonShapes.RemoveAt(PolygonShapes.Count - 1);
                view.Invalidate();
            }
            /// <summary>
            /// delta is in video pixels and is scaled by Gear.GetUnitPixel into world units, so the
            /// arrow keys' (±1,0)/(0,±1) move the shape by one pixel. The vertices are changed in
            /// place in the shape's array.
            /// </summary>
            protected void MoveCouture(FrameViewControl view, PolygonShape shape, PointF delta)
            {
                var unitPixel = Gear.GetUnitPixel();
                var n = shape.Points.Length;
                while (--n >= 0)
                {
                    shape.Points[n].X += unitPixel.X * delta.X;
                    shape.Points[n].Y += unitPixel.Y * delta.Y;
                }
                view.Invalidate();
                UpdateCursor(view);
            }
            protected void MoveLastCouture(FrameViewControl view, PointF delta)
            {
                if (PolygonShapes.Count > 0)
                    MoveCouture(view, PolygonShapes[PolygonShapes.Count - 1], delta);
            }
            /// <summary>
            /// Scales about the mean of the vertices rather than the area centroid, in place;
            /// shapes with fewer than two points are left alone. The scale factors 1.01 and
            /// 0.990099 (about 1/1.01) used by the callers let a grow step followed by a shrink
            /// step return close to the starting size.
            /// </summary>
            protected void ScaleShape(PolygonShape shape, PointF scale)
            {
                if (shape.Points.Length < 2)
                    return;
                //
                // 計算圖形的中心點
                //
                var dx = 0f; var dy = 0f;
                var n = shape.Points.Length;
                while (--n >= 0)
                {
                    dx += shape.Points[n].X;
                    dy += shape.Points[n].Y;
                }
                dx /= shape.Points.Length;
                dy /= shape.Points.Length;
                //
                // 縮放 Shape
                //
                n = shape.Points.Length;
                while (--n >= 0)
                    shape.Points[n] = new PointF((shape.Points[n].X - dx) * scale.X + dx, (shape.Points[n].Y - dy) * scale.Y + dy);
            }
            /// <summary>
            /// Ignored while a mouse button is down, so the shape being edited is not resized
            /// mid-stroke; only the last finished shape is scaled.
            /// </summary>
            protected void AutoScaleShape(PointF scale)
            {
                if (IsMouseDown)
                    return;
                if (PolygonShapes.Count <= 0)
                    return;
                //
                var index = PolygonShapes.Count - 1;
                ScaleShape(PolygonShapes[index], scale);
            }
            #endregion

            #region -=[ UI-Manager ]=-
            /// <summary>
            /// An empty bounds hides the bar. Otherwise the bar is built only while ToolBar is
            /// null, then laid out around bounds and shown on every call. Straight-line mode gets a
            /// mode toggle whose checked state starts from ForceDrawLine; free-hand mode gets grow
            /// and shrink buttons instead.
            /// </summary>
            private void UpdateToolbar(FrameViewControl view, RectangleF bounds)
            {
                if (bounds.IsEmpty)
                {
                    HideToolBar();
                    return;
                }
                //
                if (ToolBar == null)
                {
                    var bar = new ToolBar();
                    bar.AddControl(CreateApplyToolButton());
                    bar.AddControl(CreateAbortToolButton());
                    bar.AddControl(new ToolSeparator());
                    if (StraightLineWorkingMode)
                    {
                        bar.AddControl(ToggleModeButton = new ToolButton(Properties.Resources.PolyLine16, Localize.ToolTip_LineOrDrawMode_AF7403419865459CBEB3F2A19E4A282B, ToggleModeContourButton_Click)
                        {
                            Checked = ForceDrawLine
                        });
                    }
                    else
                    {
                        bar.AddControl(CreateIncreaseContourToolButton(IncreaseContourButton_Click));
                        bar.AddControl(CreateDecreaseContourToolButton(DecreaseContourButton_Click));
                    }
                    ShowToolBar(bar);
                }
                //
                ToolBar.LayoutAround(view, bounds);
                ShowToolBar();
            }
            /// <summary>
            /// Bounds come from GetWorldBounds, which follows the same mode switch as the rest of
            /// the class.
            /// </summary>
            public override void UpdateToolbar(FrameViewControl view)
            {
                var bounds = GetWorldBounds(view);
                UpdateToolbar(view, bounds);
            }
            private void IncreaseContourButton_Click(object sender, EventArgs e)
            {
                AutoScaleShape(new PointF(1.01f, 1.01f));
                Gear.Invalidate();
            }
            private void DecreaseContourButton_Click(object sender, EventArgs e)
            {
                AutoScaleShape(new PointF(0.990099f, 0.990099f));
                Gear.Invalidate();
            }
            /// <summary>
            /// Keeps the button check state and ForceDrawLine in step; with ForceDrawLine set,
            /// left-button drags in OnMouseMove add points without holding Shift.
            /// </summary>
            private void ToggleModeContourButton_Click(object sender, EventArgs e)
            {
                ToggleModeButton.Checked = !ToggleModeButton.Checked;
                ForceDrawLine = ToggleModeButton.Checked;
                Gear.Invalidate();
            }
            #endregion

            /// <summary>
            /// Clears the base editor's in-progress state first, then drops every finished shape;
            /// Apply relies on this after it has copied the shapes out.
            /// </summary>
            protected void Reset()
            {
                base.Reset();
                //
                PolygonShapes.Clear();
            }
            #endregion

            #region -=[ EditorBase ]=-
            /// <summary>
            /// Painting order matters: finished shapes first in ReadyBgColor, then the shape in
            /// progress on top. While the button is down the in-progress fill closes through
            /// Center. The bounding box is drawn only between strokes and only when finished shapes
            /// exist.
            /// </summary>
            public override void OnPaint(FrameViewControl view, Graphics g)
            {
                //
                // 描繪準備中的輪廓
                //
                foreach (var shape in PolygonShapes)
                    PaintCouture(view, g, shape.Points, false, Center, ReadyBgColor);
                //
                // 描繪編輯中的輪廓
                //
                PaintCouture(view, g, Points.ToArray(), IsMouseDown, Center, EditBgColor);
                //
                // 描繪編輯中的游標
                //
                PaintCaret(view, g, Center, 2, Points.Count == 0);
                //
                // 描繪參考中的外框
                //
                if (!IsMouseDown && PolygonShapes.Count > 0)
                    PaintBoundingBox(view, g);
            }
            /// <summary>
            /// In straight-line mode the pending points are first committed as a shape when at
            /// least two exist; a single point is discarded by base.Reset. The ShapeCollection is
            /// filled before Reset because Reset empties PolygonShapes; Gear.OnAddShape is called
            /// only when there is something to add.
            /// </summary>
            public override void Apply(FrameViewControl view)
            {
                if (StraightLineWorkingMode)
                {
                    if (Points.Count > 1)
                    {
                        var shape = new PolygonShape
                        {
                            Points = Points.ToArray()
                        };
                        PolygonShapes.Add(shape);
                    }
                    base.Reset();
                }
                //
                if (PolygonShapes.Count > 0)
                {
                    var shapes = new ShapeCollection();
                    foreach (var shape in PolygonShapes)
                        shapes.Add(shape);
                    //
                    Reset();
                    //
                    Gear.OnAddShape(new ShapesEventArgs(shapes));
                }
            }
            /// <summary>
            /// Intentionally empty: a dot size change needs no work in this editor.
            /// </summary>
            public override void OnDotSizeChanged(FrameViewControl view)
            {
            }
            /// <summary>
            /// In free-hand mode each mouse release ends one outline; runs of two or more points
            /// become a new shape, and the point list is cleared either way.
            /// </summary>
            public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;
                //
                base.OnMouseUp(view, e);
                //
                if (!StraightLineWorkingMode)
                {
                    if (Points.Count > 1)
                    {
                        var shape = new PolygonShape
                        {
                            Points = Points.ToArray()
                        };
                        PolygonShapes.Add(shape);
                    }
                    base.Reset();
                }
            }
            /// <summary>
            /// Converts the mouse position to world coordinates and refreshes the Shift state on
            /// every move. The event is marked handled only when the view has a valid edit metric.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;
                //
                var points = new PointF[]
                {
                    e.Location
                };
                DisplayToWorldPoints(view, points);
                ShiftDrawLine = (Control.ModifierKeys & Keys.Shift) != 0;
                if ((e.Button & MouseButtons.Left) != 0)
                {
                    // Nothing is added or repainted unless the world position actually changed, so
                    // repeated move events at one spot are free.
                    if (points[0] != Center)
                    {
                        Center = points[0];
                        // Points are added while dragging in free-hand mode always, and in
                        // straight-line mode only with Shift held or ForceDrawLine set.
                        if (!StraightLineWorkingMode || (ShiftDrawLine || ForceDrawLine))
                            AutoAddPoint(view, Center);
                        view.Invalidate();
                        UpdateCursor(view);
                    }
                }
                else
                {
                    if (points[0] != Center)
                    {
                        Center = points[0];
                        view.Invalidate();
                        UpdateCursor(view);
                    }
                }
                e.Handled = true;
            }
            /// <summary>
            /// Every key ends marked handled, including those forwarded to the base editor, so none
            /// of them travel further up the control.
            /// </summary>
            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        e.Handled = true;
                        Gear.AbortEdit();
                        break;
                    case Keys.Return:
                        e.Handled = true;
                        // In free-hand mode Enter applies only between strokes, so a half-drawn
                        // outline is not committed mid-drag.
                        if (StraightLineWorkingMode)
                        {
                            base.OnKeyDown(view, e);
                        }
                        else
                        {
                            if (!IsMouseDown)
                                Gear.ApplyEdit();
                        }
                        break;
                    case Keys.Left:
                        {
                            // In straight-line mode the arrow keys belong to the base editor; the
                            // break here leaves the switch before the shape move below.
                            if (StraightLineWorkingMode)
                            {
                                base.OnKeyDown(view, e);
                                break;
                            }
                            // Moves the last finished shape one video pixel and repositions the
                            // toolbar to follow it.
                            var delta = new PointF(-1, 0);
                            MoveLastCouture(view, delta);
                            UpdateToolbar(view);
                        }
                        break;
                    case Keys.Right:
                        {
                            if (StraightLineWorkingMode)
                            {
                                base.OnKeyDown(view, e);
                                break;
                            }
                            var delta = new PointF(1, 0);
                            MoveLastCouture(view, delta);
                            UpdateToolbar(view);
                        }
                        break;
                    case Keys.Up:
                        {
                            if (StraightLineWorkingMode)
                            {
                                base.OnKeyDown(view, e);
                                break;
                            }
                            var delta = new PointF(0, -1);
                            MoveLastCouture(view, delta);
                            UpdateToolbar(view);
                        }
                        break;
                    case Keys.Down:
                        {
                            if (StraightLineWorkingMode)
                            {
                                base.OnKeyDown(view, e);
                                break;
                            }
                            var delta = new PointF(0, 1);
                            MoveLastCouture(view, delta);
                            UpdateToolbar(view);
                        }
                        break;
                    case Keys.Delete:
                        e.Handled = true;
                        // Delete removes the newest point while drawing, or the whole last shape
                        // between strokes; the toolbar is then refreshed because the bounds may
                        // have shrunk or become empty.
                        if (StraightLineWorkingMode)
                            base.OnKeyDown(view, e);
                        else if (IsMouseDown)
                            DeletePoint(view, true);
                        else
                            DeleteCouture(view);
                        UpdateToolbar(view);
                        break;
                    // Pressing Shift alone changes the pen colour in PaintCouture, so a repaint is
                    // requested without any mouse movement.
                    case Keys.ShiftKey:
                        ShiftDrawLine = (Control.ModifierKeys & Keys.Shift) != 0;
                        view.Invalidate();
                        break;
                    case Keys.Insert:
                        ShowCursor = !ShowCursor;
                        UpdateCursor(view);
                        UpdateToolbar(view);
                        break;
                    default:
                        base.OnKeyDown(view, e);
                        break;
                }
                e.Handled = true;
            }
            /// <summary>
            /// '+' and '-' scale the last finished shape by the same factors as the toolbar
            /// buttons; the toolbar is refreshed so it follows the new bounds.
            /// </summary>
            public override void OnKeyPress(FrameViewControl view, KeyPressEventArgs e)
            {
                switch (e.KeyChar)
                {
                    case '+':
                        {
                            AutoScaleShape(new PointF(1.01f, 1.01f));
                            view.Invalidate();
                            UpdateToolbar(view);
                        }
                        break;
                    case '-':
                        {
                            AutoScaleShape(new PointF(0.990099f, 0.990099f));
                            view.Invalidate();
                            UpdateToolbar(view);
                        }
                        break;
                }
                e.Handled = true;
            }
            /// <summary>
            /// Free-hand mode returns the union of all finished shapes' vertices, or Empty when
            /// there are none, which makes UpdateToolbar hide the bar. Seeding the min/max from the
            /// first shape's first vertex needs every shape to hold at least one point; shapes are
            /// created here only with two or more.
            /// </summary>
            public override RectangleF GetWorldBounds(FrameViewControl view)
            {
                if (StraightLineWorkingMode)
                    return base.GetWorldBounds(view);
                if (PolygonShapes.Count == 0)
                    return RectangleF.Empty;
                var x0 = PolygonShapes[0].Points[0].X;
                var x1 = x0;
                var y0 = PolygonShapes[0].Points[0].Y;
                var y1 = y0;
                //
                var i = PolygonShapes.Count;
                while (--i >= 0)
                {
                    var shape = PolygonShapes[i];
                    for (var j = 0; j < shape.Points.Length; j++)
                    {
                        var p = shape.Points[j];
                        x0 = Math.Min(x0, p.X);
                        y0 = Math.Min(y0, p.Y);
                        x1 = Math.Max(x1, p.X);
                        y1 = Math.Max(y1, p.Y);
                    }
                }
                return new RectangleF(x0, y0, x1 - x0, y1 - y0);
            }
            #endregion
        }
        internal partial class DrawRectangleShapeEditor : EditorBase
        {
            #region -=[ Local Variables ]=-
            /// <summary>
            /// The two corner knobs drag P0 and P1, and the rotation knob turns the shape; all
            /// three start hidden and appear once the corners differ.
            /// </summary>
            private readonly KnobBob KnobLT = new KnobBob();
            private readonly KnobBob KnobRB = new KnobBob();
            private readonly RotationCircleBob RotationKnob = new RotationCircleBob();
            //
            protected Bob EditKnob { get; set; }
            /// <summary>
            /// P0 and P1 are the opposite corners in world coordinates; Start and Current mirror
            /// them while a corner knob is dragged.
            /// </summary>
            protected PointF P0, P1;
            protected PointF Start;
            protected PointF Current;
            /// <summary>
            /// Radians; accumulated by DragEditKnob and passed to the rotation knob as a float.
            /// </summary>
            protected double RotationAngle;
            protected bool IsMouseDown;
            protected Point LastEditKnobMouseLocation { get; set; }
            /// <summary>
            /// Direction the arrow or half-round points: 0 toward p1.Y, 2 toward p0.Y, 3 toward
            /// p1.X, and 1 or any other value toward p0.X.
            /// </summary>
            protected int Quadrant { get; set; }
            private ShapeFormType ShapeForm { get; set; }
            private ToolButton RectangleShapeButton;
            private ToolButton ArrowShapeButton;
            private ToolButton HalfroundShapeButton;
            private ToolButton LeftRotateButton;
            private ToolButton RightRotateButton;
            #endregion

            #region -=[ Contructor ]=-
            /// <summary>
            /// Corner knobs are 10-unit circles with priority 2 and the rotation knob has priority
            /// 1; all are hidden until UpdateKnobVisibleStatus shows them.
            /// </summary>
            public DrawRectangleShapeEditor()
            {
                KnobLT.DotSize = 10;
                KnobLT.KnobType = KnobType.Circle;
                KnobLT.Tag = KnobID.LT;
                KnobLT.Priority = 2;
                KnobLT.Visible = false;
                KnobLT.Cursor = Cursors.SizeAll;
                KnobLT.Marked = true;

                KnobRB.DotSize = 10;
                KnobRB.KnobType = KnobType.Circle;
                KnobRB.Tag = KnobID.RB;
                KnobRB.Priority = 2;
                KnobRB.Visible = false;
                KnobRB.Cursor = Cursors.SizeAll;
                KnobRB.Marked = true;

                RotationKnob.Tag = KnobID.Rotate;
                RotationKnob.Visible = false;
                RotationKnob.Priority = 1;
                //
                EditBobs.Add(KnobLT);
                EditBobs.Add(KnobRB);
                EditBobs.Add(RotationKnob);
            }
            #endregion

            #region -=[ Local Functions ]=-
            /// <summary>
            /// Corners in outline order: p0, top-right, p1, then bottom-left, relative to the p0/p1
            /// axes.
            /// </summary>
            private PointF[] CreateSharpRectangleModelPoints(PointF p0, PointF p1)
            {
                return new[]
                {
                    new PointF(p0.X, p0.Y),
                    new PointF(p1.X, p0.Y),
                    new PointF(p1.X, p1.Y),
                    new PointF(p0.X, p1.Y)
                };
            }
            /// <summary>
            /// Builds a five-point pentagon whose tip sits on one edge at its middle. The two side
            /// points are set back from that edge by half the width of the other axis. For
            /// p0=(0,0), p1=(10,20) and Quadrant 0, cenX=5 and sideX=5, giving
            /// (0,0),(10,0),(10,15),(5,20),(0,15).
            /// </summary>
            private PointF[] CreateArrowModelPoints(PointF p0, PointF p1)
            {
                if (Quadrant == 0 || Quadrant == 2)
                {
                    var cenX = (p0.X + p1.X) * 0.5f;
                    var sideX = Math.Abs(p0.X - p1.X) * 0.5f;
                    if (Quadrant == 0)
                    {
                        return new[]
                        {
                            new PointF(p0.X, p0.Y),
                            new PointF(p1.X, p0.Y),
                            new PointF(p1.X, p1.Y - sideX),
                            new PointF(cenX, p1.Y),
                            new PointF(p0.X, p1.Y - sideX)
                        };
                    }
                    return new[]
                    {
                        new PointF(p0.X, p0.Y + sideX),
                        new PointF(cenX, p0.Y),
                        new PointF(p1.X, p0.Y + sideX),
                        new PointF(p1.X, p1.Y),
                        new PointF(p0.X, p1.Y)
                    };
                }
                else
                {
                    // Horizontal arrows mirror the vertical case with x and y swapped: sideY is
                    // half the height, and the tip sits at cenY on the p1.X edge for Quadrant 3
                    // and on the p0.X edge otherwise.
                    var cenY = (p0.Y + p1.Y) * 0.5f;
                    var sideY = Math.Abs(p0.Y - p1.Y) * 0.5f;
                    if (Quadrant == 3)
                    {
                        return new[]
                        {
                            new PointF(p0.X, p0.Y),
                            new PointF(p1.X - sideY, p0.Y),
                            new PointF(p1.X, cenY),
                            new PointF(p1.X - sideY, p1.Y),
                            new PointF(p0.X, p1.Y)
                        };
                    }
                    return new[]
                    {
                        new PointF(p0.X + sideY, p0.Y),
                        new PointF(p1.X, p0.Y),
                        new PointF(p1.X, p1.Y),
                        new PointF(p0.X + sideY, p1.Y),
                        new PointF(p0.X, cenY)
                    };
                }
            }
            /// <summary>
            /// Appends 16 points (i = 0 to 15 inclusive) by rotating the rotator vector through
            /// evenly spaced angles from startRad to endRad and offsetting each by center. Both
            /// ends of the arc are included.
            /// </summary>
            private static void AddHalfCircle(ICollection<PointF> list, Point2D center, Point2D rotator, double startRad, double endRad)
            {
                for (var i = 0; i <= 15; i++)
                {
                    var rad = startRad + (endRad - startRad) * i / 15;
                    var newPt = Point2D.Rotate(rad, rotator) + center;
                    list.Add((PointF)newPt);
                }
            }
            /// <summary>
            /// Like the arrow, but the pointed end is replaced by a half circle of radius half the
            /// opposite side, centred that radius in from the edge, so the arc reaches the edge at
            /// its middle. The result has 18 points: two corners plus 16 arc points.
            /// </summary>
            private PointF[] CreateHalfRoundModelPoints(PointF p0, PointF p1)
            {
                var list = new List<PointF>();
                double fromRad, toRad;
                if (Quadrant == 0 || Quadrant == 2)
                {
                    var cenX = (p0.X + p1.X) * 0.5f;
                    var sideX = Math.Abs(p0.X - p1.X) * 0.5f;
                    //
                    if (p0.X < p1.X)
                    {
                        fromRad = 0;
                        toRad = Math.PI;
                    }
                    else
                    {
                        fromRad = Math.PI;
                        toRad = 0;
                    }
                    if (Quadrant == 0)
                    {
                        list.Add(new PointF(p0.X, p0.Y));
                        list.Add(new PointF(p1.X, p0.Y));
                        AddHalfCircle(list, new Point2D(cenX, p1.Y - sideX), new Point2D(sideX, 0), fromRad, toRad);
                    }
                    else
                    {
                        AddHalfCircle(list, new Point2D(cenX, p0.Y + sideX), new Point2D(-sideX, 0), fromRad, toRad);
                        list.Add(new PointF(p1.X, p1.Y));
                        list.Add(new PointF(p0.X, p1.Y));
                    }
                }
                else
                {
                    var cenY = (p0.Y + p1.Y) * 0.5f;
                    var sideY = Math.Abs(p0.Y - p1.Y) * 0.5f;
                    //
                    if (p0.Y < p1.Y)
                    {
                        fromRad = 0;
                        toRad = Math.PI;
                    }
                    else
                    {
                        fromRad = Math.PI;
                        toRad = 0;
                    }
                    if (Quadrant == 3)
                    {
                        list.Add(new PointF(p0.X, p0.Y));
                        AddHalfCircle(list, new Point2D(p1.X - sideY, cenY), new Point2D(0, -sideY), fromRad, toRad);
                        list.Add(new PointF(p0.X, p1.Y));
                    }
                    else
                    {
                        list.Add(new PointF(p1.X, p0.Y));
                        list.Add(new PointF(p1.X, p1.Y));
                        AddHalfCircle(list, new Point2D(p0.X + sideY, cenY), new Point2D(0, sideY), fromRad, toRad);
                    }
                }
                return list.ToArray();
            }
            /// <summary>
            /// Rectangle and any unlisted form fall through to the plain four-corner outline.
            /// </summary>
            private PointF[] CreateModelPoints(PointF p0, PointF p1)
            {
                PointF[] points;
                switch (ShapeForm)
                {
                    case ShapeFormType.Arrow:
                        points = CreateArrowModelPoints(p0, p1);
                        break;
                    case ShapeFormType.HalfRound:
                        points = CreateHalfRoundModelPoints(p0, p1);
                        break;
                    default:
                        points = CreateSharpRectangleModelPoints(p0, p1);
                        break;
                }
                return points;
            }
            #endregion

            #region -=[ Geometric Operations ]=-
            protected static Point2D MidOf(PointF p0, PointF p1)
            {
                return new Point2D((p0.X + p1.X) * 0.5f, (p0.Y + p1.Y) * 0.5f);
            }
            /// <summary>
            /// Rotates each point about mid in place; the loop does all its work in the increment
            /// clause and runs from the last element to the first.
            /// </summary>
            protected static void RotatePoints(double rad, Point2D mid, PointF[] pts)
            {
                // ReSharper disable once EmptyEmbeddedStatement
                for (var i = pts.Length; --i >= 0; pts[i] = (PointF)(mid + Point2D.Rotate(rad, (Point2D)pts[i] - mid))) ;
            }
            #endregion

            #region -=[ Tool-Buton ]=-
            protected void IncreaseContourButton_Click(object sender, EventArgs e)
            {
                AutoScaleShape(new PointF(1.01f, 1.01f));
                Gear.Invalidate();
            }
            protected void DecreaseContourButton_Click(object sender, EventArgs e)
            {
                AutoScaleShape(new PointF(0.990099f, 0.990099f));
                Gear.Invalidate();
            }
            protected void IncQuadrantButton_Click(object sender, EventArgs e)
            {
                // Masking with 3 wraps 3 back to 0, keeping Quadrant in 0..3.
                Quadrant = (Quadrant + 1) & 3;
                Gear.Invalidate();
            }
            protected void DecQuadrantButton_Click(object sender, EventArgs e)
            {
                // Stepping below 0 wraps to 3, the mirror of the increment.
                var q = Quadrant - 1;
                Quadrant = q;
                if (q < 0)
                    Quadrant = 3;
                Gear.Invalidate();
            }
            /// <summary>
            /// Each shape selector updates the button states and repaints, since the outline is
            /// rebuilt from ShapeForm when drawn.
            /// </summary>
            protected void SelectRectangleShape_Click(object sender, EventArgs e)
            {
                ShapeForm = ShapeFormType.Rectangle;
                UpdateToolButtonState();
                Gear.Invalidate();
            }
            protected void SelectArrowShape_Click(object sender, EventArgs e)
            {
                ShapeForm = ShapeFormType.Arrow;
                UpdateToolButtonState();
                Gear.Invalidate();
            }
            protected void SelectHalfRoundShape_Click(object sender, EventArgs e)
            {
                ShapeForm = ShapeFormType.HalfRound;
                UpdateToolButtonState();
                Gear.Invalidate();
            }
            #endregion

            #region -=[ Control-Knob ]=-
            /// <summary>
            /// With distinct corners the knobs sit on P0, P1 and their midpoint. The rotation ring
            /// radius is half the diagonal plus twice its border size, so P0=(0,0) and P1=(6,8)
            /// give 5 + 2·BorderSize. Before the corners separate, only the first knob follows
            /// Current during a drag.
            /// </summary>
            protected void UpdateKnobPosition()
            {
                if (P0 != P1)
                {
                    KnobLT.WorldPosition = P0;
                    KnobRB.WorldPosition = P1;
                    RotationKnob.WorldPosition = (PointF)MidOf(P0, P1);
                    RotationKnob.Radius = RotationKnob.BorderSize * 2 + 0.5f * Point2D.Distance(P0, P1);
                    RotationKnob.AngleRad = (float)RotationAngle;
                }
                else if (IsMouseDown)
                {
                    KnobLT.WorldPosition = Current;
                }
            }
            protected void SortPoints()
            {
            }
            /// <summary>
            /// Once P0 and P1 differ all three knobs are shown; before that only the first knob
            /// shows, and only while dragging away from Start.
            /// </summary>
            protected void UpdateKnobVisibleStatus()
            {
                if (P0 != P1)
                {
                    KnobLT.Visible = true;
                    KnobRB.Visible = true;
                    RotationKnob.Visible = true;
                }
                else
                {
                    KnobLT.Visible = IsMouseDown && Start != Current;
                }
            }
            /// <summary>
            /// Marks each enabled bob as hovered when its hit-test distance is under the allowed
            /// maximum, and returns whether any hover flag changed.
            /// </summary>
            protected bool UpdateKnobStatus(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                //
                // 尋找 MouseOver 的控制點
                //
                var changed = false;
                var args = HitTestArgs.FromMouseLocation(e.Location, CreateDisplayToWorldTransformer(view));
                foreach (var bob in EditBobs)
                {
                    var hover = bob.Enabled && bob.HitTestDistance(args) < args.MaxDistance;
                    if (bob.Hover == hover)
                        continue;
                    bob.Hover = hover;
                    changed = true;
                }
                return changed;
            }
            protected void EndEditKnob()
            {
                if (EditKnob != null)
                {
                    EditKnob.Selected = false;
                    EditKnob = null;
                }
            }
            /// <summary>
            /// Hit tests all edit bobs at the mouse position and selects the first caught entry as
            /// EditKnob; returns false and leaves EditKnob null on a miss. EndEditKnob undoes the
            /// selection.
            /// </summary>
            protected bool BeginEditKnob(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                var args = HitTestArgs.FromMouseLocation(e.Location, CreateDisplayToWorldTransformer(view));
                EditBobs.HitTest(args);
                EditKnob = null;
                if (args.CatcheBobs.Count > 0)
                    EditKnob = args.CatcheBobs[0].Bob;
                if (EditKnob != null)
                    EditKnob.Selected = true;
                return EditKnob != null;
            }
            /// <summary>
            /// Corner knobs move by the mouse delta (new minus last) rather than jumping to the
            /// mouse, so grabbing a knob off-centre does not snap it. Start and Current are updated
            /// along with P0 and P1.
            /// </summary>
            protected void DragEditKnob(KnobID id, Point2D lastPosition, Point2D newPosition)
            {
                switch (id)
                {
                    case KnobID.LT:
                        P0 = (PointF)((Point2D)P0 + newPosition - lastPosition);
                        Start = P0;
                        break;
                    case KnobID.RB:
                        P1 = (PointF)((Point2D)P1 + newPosition - lastPosition);
                        Current = P1;
                        break;
                    case KnobID.Rotate:
                        // The rotation is measured about the rotation knob's centre, which
                        // UpdateKnobPosition keeps at the midpoint of P0 and P1. The angle between
                        // the unit vectors toward the last and new mouse positions is added to
                        // RotationAngle.
                        var c = (Point2D)RotationKnob.WorldPosition;
                        var r0 = lastPosition - c;
                        var r1 = newPosition - c;
                        RotationAngle += Point2D.AngleOf(r0.Normalized, r1.Normalized);
                        break;
                }
            }
            #endregion
        }
    }
}
