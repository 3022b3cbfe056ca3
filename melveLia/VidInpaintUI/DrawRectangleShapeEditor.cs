/*
 * Interactive editor for a rectangle-based shape in one of three forms: rectangle, arrow or
 * half-round. The shape is drawn by dragging, adjusted with knobs, the mouse and the keyboard, and
 * committed as a PolygonShape. A committed shape is two world-space corners, P0 and P1, plus
 * RotationAngle; while a drag is in progress, Start and Current hold the live corners and
 * IsMouseDown is set. Releasing the mouse copies Start and Current into P0 and P1. Later presses
 * grab knobs or move the whole shape. Apply builds the model points, rotates them about the
 * midpoint and hands them to Gear.OnAddShape. DrawEllipseShapeEditor reuses the same interaction
 * with ellipse points.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using melveLia;
using melveLia.Math3D;
using melveLia.MedullaClr.MediaClr.FormControls;

using melveLia.VidInpaintUI.Properties;

namespace melveLia.VidInpaintUI
{
    partial class PaintFrameViewShapesComponent : Component, ISupportInitialize
    {
        internal partial class DrawRectangleShapeEditor
            : EditorBase
        {
            /// <summary>
            /// Only Rectangle disables the rotate buttons in UpdateToolButtonState; the other two
            /// forms enable them.
            /// </summary>
            private enum ShapeFormType
            {
                Rectangle,
                Arrow,
                HalfRound
            }

            /// <summary>
            /// Converts the previous and current mouse positions to world coordinates and passes
            /// both to the knob-specific overload chosen by EditKnob.Tag. It returns false, without
            /// touching the last position, when the mouse has not moved, so callers can skip the
            /// update and repaint.
            /// </summary>
            protected bool DragEditKnob(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (LastEditKnobMouseLocation == e.Location)
                {
                    return false;
                }

                PointF[] pts = new PointF[] { LastEditKnobMouseLocation, e.Location };
                PaintFrameViewShapesComponent.DisplayToWorldPoints(view, pts);
                DragEditKnob((KnobID)EditKnob.Tag, (Point2D)pts[0], (Point2D)pts[1]);
                LastEditKnobMouseLocation = e.Location;
                return true;
            }

            /// <summary>
            /// The cursor is hidden during a new-shape drag and shown as a cross at all other
            /// times.
            /// </summary>
            protected void UpdateCursor(FrameViewControl view)
            {
                if (IsMouseDown)
                {
                    view.HideCursor();
                    return;
                }
                view.ShowCursor(Cursors.Cross);
            }

            /// <summary>
            /// Zeroing all points leaves P0 equal to P1, which the editor treats as "no shape":
            /// Apply and double-click do nothing, GetWorldBounds is empty and the toolbar hides.
            /// </summary>
            protected void Reset()
            {
                Current = PointF.Empty;
                Start = PointF.Empty;
                P0 = PointF.Empty;
                P1 = PointF.Empty;
            }

            /// <summary>
            /// The delta is in display pixels and is converted per axis with Gear.GetUnitPixel.
            /// Both corners shift by the same amount, so the size is kept. With a unit pixel of
            /// (0.5, 0.5), a delta of (-1, 0) moves both corners by -0.5 in X.
            /// </summary>
            protected void MoveObject(FrameViewControl view, PointF delta)
            {
                PointF sz = Gear.GetUnitPixel();

                P0.X += sz.X * delta.X;
                P0.Y += sz.Y * delta.Y;

                P1.X += sz.X * delta.X;
                P1.Y += sz.Y * delta.Y;
                view.Invalidate();
                UpdateCursor(view);
            }

            /// <summary>
            /// Shifts only the drag anchor, for arrow-key nudges while a new shape is being dragged
            /// out.
            /// </summary>
            protected void MoveStart(FrameViewControl view, PointF delta)
            {
                PointF sz = Gear.GetUnitPixel();

                Start.X += sz.X * delta.X;
                Start.Y += sz.Y * delta.Y;
                view.Invalidate();
                UpdateCursor(view);
            }

            /// <summary>
            /// Moving only P1 keeps P0 fixed, so this resizes the shape rather than moving it.
            /// </summary>
            protected void MoveP1(FrameViewControl view, PointF delta)
            {
                PointF sz = Gear.GetUnitPixel();

                P1.X += sz.X * delta.X;
                P1.Y += sz.Y * delta.Y;
                view.Invalidate();
                UpdateCursor(view);
            }

            /// <summary>
            /// The delta is added to RotationAngle, which OnRotate feeds with radians; the arrow
            /// keys step by 0.01.
            /// </summary>
            protected void DeltaRotate(FrameViewControl view, double delta)
            {
                RotationAngle += delta;
                view.Invalidate();
                UpdateCursor(view);
            }

            /// <summary>
            /// Scales both corners about their midpoint and is ignored during a drag. With P0 =
            /// (0,0), P1 = (10,4) and scale 1.01, the midpoint is (5,2), giving P0 = (-0.05,-0.02)
            /// and P1 = (10.05,4.02).
            /// </summary>
            protected void AutoScaleShape(PointF scale)
            {
                if (!IsMouseDown)
                {
                    float midX = (P0.X + P1.X) / 2;
                    float midY = (P0.Y + P1.Y) / 2;

                    P0.X = (P0.X - midX) * scale.X + midX;
                    P0.Y = (P0.Y - midY) * scale.Y + midY;

                    P1.X = (P1.X - midX) * scale.X + midX;
                    P1.Y = (P1.Y - midY) * scale.Y + midY;
                }
            }

            protected void NextQuadrant(FrameViewControl view)
            {
                // The mask wraps 3 back to 0, keeping Quadrant in 0..3.
                Quadrant = ((Quadrant + 1) & 3);
                view.Invalidate();
                UpdateCursor(view);
            }

            protected void PredQuadrant(FrameViewControl view)
            {
                // Stepping down from 0 wraps to 3, mirroring NextQuadrant.
                if (--Quadrant < 0)
                {
                    Quadrant = 3;
                }
                view.Invalidate();
                UpdateCursor(view);
            }

            /// <summary>
            /// Needs the buttons created in UpdateToolbar. Exactly one form button ends up checked.
            /// </summary>
            protected void UpdateToolButtonState()
            {
                LeftRotateButton.Enabled = ShapeForm != ShapeFormType.Rectangle;
                RightRotateButton.Enabled = ShapeForm != ShapeFormType.Rectangle;

                RectangleShapeButton.Checked = ShapeForm == ShapeFormType.Rectangle;
                ArrowShapeButton.Checked = ShapeForm == ShapeFormType.Arrow;
                HalfroundShapeButton.Checked = ShapeForm == ShapeFormType.HalfRound;
            }

            /// <summary>
            /// Builds the model points from the two corners, rotates them about the midpoint in
            /// world space, converts them to display coordinates and fills them; no outline is
            /// drawn. An empty point array skips painting.
            /// </summary>
            protected virtual void PaintCouture(FrameViewControl view, Graphics g, PointF p0, PointF p1, Color bgColor)
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                PointF[] pts = CreateModelPoints(p0, p1);
                if (0 != pts.Length)
                {
                    RotatePoints(RotationAngle, MidOf(p0, p1), pts);

                    PaintFrameViewShapesComponent.WorldToDisplayPoints(view, pts);

                    using (Brush brush = new SolidBrush(bgColor))
                    {
                        g.FillPolygon(brush, pts);
                    }
                }
            }

            public override void Uninstall()
            {
                Gear.SetEncloseGadgetBoxVisible(true);
                Gear.SetGadgetEnabled(true);
                base.Uninstall();
            }

            public override void Install(PaintFrameViewShapesComponent gear)
            {
                base.Install(gear);
                Gear.SetEncloseGadgetBoxVisible(false);
                Gear.SetGadgetEnabled(false);
            }

            public override void Apply(FrameViewControl view)
            {
                // The points are computed before Reset, because Reset zeroes P0 and P1.
                if (P0 != P1)
                {
                    PolygonShape shape = new PolygonShape();
                    shape.Points = CreateModelPoints(P0, P1);
                    RotatePoints(RotationAngle, MidOf(P0, P1), shape.Points);
                    Reset();
                    Gear.OnAddShape(new ShapesEventArgs(shape));
                }
            }

            public override void OnPaint(FrameViewControl view, Graphics g)
            {
                // During a drag the live Start–Current preview is painted; otherwise the committed
                // corners are painted with their bounding box.
                PaintCouture(view, g, (IsMouseDown ? Start : P0), (IsMouseDown ? Current : P1), EditorBase.EditBgColor);
                UpdateCursor(view);

                if (!IsMouseDown)
                {
                    PaintBoundingBox(view, g);
                }
            }
            /// <summary>
            /// A double-click commits only an existing shape; the event is marked handled either
            /// way.
            /// </summary>
            public override void OnMouseDoubleClick(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (P0 != P1)
                {
                    Gear.ApplyEdit();
                }
                e.Handled = true;
            }

            public override void OnMouseDown(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                // Presses are ignored entirely unless the view reports a valid edit metric.
                if (view.ValidEditMetric)
                {
                    // ResetRotationKnob
                    PaintFrameViewBobsComponent.RotationCircleBob bob = RotationKnob;
                    PointF unit = view.GetWorldUnitPixel();
                    // The rotation knob's border is reset to 16 display pixels in world units on
                    // each press, so its on-screen size stays the same at any zoom.
                    bob.BorderSize = unit.X * 16;

                    // The press position is recorded in both branches, so the first move delta is
                    // measured from here.
                    LastEditKnobMouseLocation = e.Location;
                    // If a shape exists, the press starts a knob edit and hides the toolbar.
                    // Otherwise it begins a new drag at the world point under the cursor.
                    if (P0 != P1)
                    {
                        BeginEditKnob(view, e);
                        HideToolBar();
                    }
                    else
                    {
                        Current = Start = PaintFrameViewShapesComponent.DisplayToWorldPoint(view, e.Location);
                        IsMouseDown = true;
                    }
                    UpdateKnobVisibleStatus();
                    UpdateCursor(view);
                    Invalidate();
                    e.Handled = true;
                }
            }

            public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (view.ValidEditMetric)
                {
                    // Ends either a knob edit or a new-shape drag. A click without movement (Start
                    // equal to Current) leaves P0 and P1 as they were. SortPoints runs after each
                    // change made here, and then the knobs, cursor and toolbar are refreshed.
                    if (EditKnob != null)
                    {
                        EndEditKnob();
                        IsMouseDown = false;
                        SortPoints();
                    }
                    else if (IsMouseDown)
                    {
                        if (Start != Current)
                        {
                            P0 = Start;
                            P1 = Current;
                            SortPoints();
                        }
                        IsMouseDown = false;
                    }

                    UpdateKnobPosition();
                    UpdateKnobVisibleStatus();
                    UpdateCursor(view);
                    UpdateToolbar(view);
                    Invalidate();
                    e.Handled = true;
                }
            }

            public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (view.ValidEditMetric)
                {
                    // While a knob is held, only that knob is dragged and nothing else is updated.
                    if (EditKnob != null)
                    {
                        if (DragEditKnob(view, e))
                        {
                            UpdateKnobPosition();
                            Invalidate();
                        }
                    }
                    else
                    {
                        // Only pts[0], the current mouse position in world space, is read below.
                        PointF[] pts = new PointF[] { (PointF)e.Location, LastEditKnobMouseLocation };
                        PaintFrameViewShapesComponent.DisplayToWorldPoints(view, pts);
                        // During a new-shape drag, Current follows the mouse and repaints happen
                        // only when it actually changes.
                        if (IsMouseDown)
                        {
                            if (pts[0] != Current)
                            {
                                Current = pts[0];
                                UpdateKnobPosition();
                                UpdateKnobVisibleStatus();
                                Invalidate();
                            }
                        }
                        else
                        {
                            // With no drag in progress, holding the left button moves the whole
                            // shape by the pixel delta since the previous event.
                            if ((e.Button & MouseButtons.Left) != 0)
                            {
                                MoveObject(view, new PointF(e.Location.X - LastEditKnobMouseLocation.X, e.Location.Y - LastEditKnobMouseLocation.Y));
                            }
                            UpdateKnobPosition();
                            UpdateKnobVisibleStatus();
                            // A repaint happens only when the knob hover status reports a change.
                            if (UpdateKnobStatus(view, e))
                            {
                                Invalidate();
                            }
                        }
                        // Updated on every move so the next delta is relative to this event.
                        LastEditKnobMouseLocation = e.Location;
                    }
                    e.Handled = true;
                }
            }

            public override void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Escape:
                    case Keys.Left:
                    case Keys.Right:
                    case Keys.Up:
                    case Keys.Down:
                    case Keys.Delete:
                        // Marking these keys as input keys stops WinForms from using them for
                        // focus or dialog handling, so they reach OnKeyDown.
                        e.IsInputKey = true;
                        break;
                }
            }

            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                bool hasShift = 0 != (e.Modifiers & Keys.Shift);
                // True when Control is not held. Without Control: Shift plus an arrow moves P1 by
                // one pixel; plain Left or Right rotates by ±0.01; plain Up or Down scales. With
                // Control, the arrows move Start during a drag, or otherwise the whole shape by
                // one pixel.
                bool hasShiftCtrl = 0 == (e.Modifiers & Keys.Control);

                switch (e.KeyCode)
                {
                    case Keys.Delete:
                        e.Handled = true;
                        // Discards the shape; after Reset, UpdateToolbar finds empty bounds and
                        // hides the bar.
                        Reset();
                        view.Invalidate();
                        UpdateToolbar(view);
                        break;

                    case Keys.Return:
                        e.Handled = true;
                        Gear.ApplyEdit();
                        break;

                    case Keys.Escape:
                        e.Handled = true;
                        Gear.AbortEdit();
                        break;
                    case Keys.Left:
                        if (hasShiftCtrl)
                        {
                            if (hasShift)
                                MoveP1(view, new PointF(-1, 0));
                            else
                                DeltaRotate(view, -0.01f);
                        }
                        else
                        {
                            if (IsMouseDown)
                            {
                                MoveStart(view, new PointF(-1, 0));
                            }
                            else
                            {
                                MoveObject(view, new PointF(-1, 0));
                            }
                        }
                        UpdateToolbar(view);
                        break;

                    case Keys.Right:
                        if (hasShiftCtrl)
                        {
                            if (hasShift)
                                MoveP1(view, new PointF(1, 0));
                            else
                                DeltaRotate(view, 0.01f);
                        }
                        else
                        {
                            if (IsMouseDown)
                            {
                                MoveStart(view, new PointF(1, 0));
                            }
                            else
                            {
                                MoveObject(view, new PointF(1, 0));
                            }
                        }
                        UpdateToolbar(view);
                        break;

                    case Keys.Up:
                        if (hasShiftCtrl)
                        {
                            if (hasShift)
                            {
                                MoveP1(view, new PointF(0, -1));
                            }
                            else
                            {
                                // The same 1.01 step as the '+' key, applied only when no drag is
                                // in progress.
                                AutoScaleShape(new PointF(1.01f, 1.01f));
                                Invalidate();
                            }

                        }
                        else
                        {
                            if (IsMouseDown)
                            {
                                MoveStart(view, new PointF(0, -1));
                            }
                            else
                            {
                                MoveObject(view, new PointF(0, -1));
                            }
                        }
                        UpdateToolbar(view);
                        break;

                    case Keys.Down:
                        if (hasShiftCtrl)
                        {
                            if (hasShift)
                            {
                                MoveP1(view, new PointF(0, 1));
                            }
                            else
                            {
                                // 0.990099 is about 1/1.01, so one Down step roughly undoes one Up
                                // step.
                                AutoScaleShape(new PointF(0.990099f, 0.990099f));
                                Invalidate();
                            }

                        }
                        else
                        {
                            if (IsMouseDown)
                            {
                                MoveStart(view, new PointF(0, 1));
                            }
                            else
                            {
                                MoveObject(view, new PointF(0, 1));
                            }
                        }
                        UpdateToolbar(view);
                        break;

                    case Keys.Insert:
                        UpdateCursor(view);
                        UpdateToolbar(view);
                        break;

                    case Keys.Space:
                        // Space advances Quadrant just as the right-rotate button does.
                        NextQuadrant(view);
                        UpdateToolbar(view);
                        break;

                    default:
                        base.OnKeyDown(view, e);
                        break;
                }
                // Knob positions are refreshed and the key is marked handled whichever branch ran,
                // including the default branch after base.OnKeyDown.
                UpdateKnobPosition();
                e.Handled = true;
            }

            public override void OnKeyPress(FrameViewControl view, KeyPressEventArgs e)
            {
                // Character shortcuts: '+' and '-' scale, and A, R and H switch the form. All of
                // them are ignored during a drag.
                switch (e.KeyChar)
                {
                    case '+':
                        if (!IsMouseDown)
                        {
                            AutoScaleShape(new PointF(1.01f, 1.01f));
                            Invalidate();
                            UpdateToolbar(view);
                        }
                        break;
                    case '-':
                        if (!IsMouseDown)
                        {
                            AutoScaleShape(new PointF(0.990099f, 0.990099f));
                            Invalidate();
                            UpdateToolbar(view);
                        }
                        break;

                    case 'A':
                    case 'a':
                        if (!IsMouseDown)
                        {
                            SelectArrowShape_Click(null, EventArgs.Empty);
                        }
                        break;
                    case 'R':
                    case 'r':
                        if (!IsMouseDown)
                        {
                            SelectRectangleShape_Click(null, EventArgs.Empty);
                        }
                        break;
                    case 'H':
                    case 'h':
                        if (!IsMouseDown)
                        {
                            SelectHalfRoundShape_Click(null, EventArgs.Empty);
                        }
                        break;
                }
                UpdateKnobPosition();
                e.Handled = true;
            }

            public override void OnRotate(FrameViewControl view, float radDeltaAngle)
            {
                // Rotation gestures use the same path as the Left and Right keys, followed by a
                // knob refresh.
                DeltaRotate(view, radDeltaAngle);
                UpdateKnobPosition();
            }

            public override void OnScale(FrameViewControl view, PointF s)
            {
                // Scale gestures use AutoScaleShape, so they too are ignored during a drag.
                AutoScaleShape(s);
                Invalidate();
                UpdateKnobPosition();
            }

            public override RectangleF GetWorldBounds(FrameViewControl view)
            {
                // Equal corners mean there is no shape; callers rely on the empty result to hide
                // the toolbar.
                if (P0 == P1)
                {
                    return RectangleF.Empty;
                }

                PointF[] pts = CreateModelPoints(P0, P1);
                RotatePoints(RotationAngle, MidOf(P0, P1), pts);
                // The box is axis-aligned around the rotated points, so it can be larger than the
                // unrotated shape.
                return M2DUtil.GetBoundingRectangleF(pts);
            }

            public override void UpdateToolbar(FrameViewControl view)
            {
                // The bar is hidden while there is no shape. It is built once, and every call lays
                // it out again around the current bounds.
                RectangleF bounds = GetWorldBounds(view);
                if (bounds.IsEmpty)
                {
                    HideToolBar();
                    return;
                }

                if (ToolBar == null)
                {
                    ToolBar bar = new ToolBar();

                    bar.AddControl(CreateApplyToolButton());
                    bar.AddControl(CreateAbortToolButton());

                    bar.AddControl(new ToolSeparator());
                    bar.AddControl(CreateIncreaseContourToolButton(IncreaseContourButton_Click));
                    bar.AddControl(CreateDecreaseContourToolButton(DecreaseContourButton_Click));

                    // The form buttons are kept in fields so UpdateToolButtonState can keep their
                    // checked states in sync with ShapeForm.
                    RectangleShapeButton = new ToolButton(Resources.FormRect, ShortKeyToolTip(Keys.R), SelectRectangleShape_Click);
                    ArrowShapeButton = new ToolButton(Resources.FormArrowRect, ShortKeyToolTip(Keys.A), SelectArrowShape_Click);
                    HalfroundShapeButton = new ToolButton(Resources.FormRoundRect, ShortKeyToolTip(Keys.H), SelectHalfRoundShape_Click);

                    bar.AddControl(new ToolSeparator());
                    bar.AddControl(RectangleShapeButton);
                    bar.AddControl(ArrowShapeButton);
                    bar.AddControl(HalfroundShapeButton);

                    LeftRotateButton = CreateLeftRotateToolButton(DecQuadrantButton_Click);
                    RightRotateButton = CreateRightRotateToolButton(IncQuadrantButton_Click, ShortKeyToolTip(Keys.Space));

                    bar.AddControl(new ToolSeparator());
                    bar.AddControl(LeftRotateButton);
                    bar.AddControl(RightRotateButton);
                    // Called only after the buttons exist and before the bar is first shown.
                    UpdateToolButtonState();

                    ShowToolBar(bar);
                }
                ToolBar.LayoutAround(view, bounds);
                ShowToolBar();
            }

        }

        /// <summary>
        /// Ellipse variant: it inherits the mouse, key and knob handling and changes only painting,
        /// Apply and the toolbar.
        /// </summary>
        internal class DrawEllipseShapeEditor : DrawRectangleShapeEditor
        {
            protected override void PaintCouture(FrameViewControl view, Graphics g, PointF p0, PointF p1, Color bgColor)
            {
                // The same pipeline as the base version, using ellipse points between the corners
                // instead of model points.
                PointF[] pts = CreateEllipsePoints(p0, p1);
                RotatePoints(RotationAngle, MidOf(p0, p1), pts);

                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

                PaintFrameViewShapesComponent.WorldToDisplayPoints(view, pts);

                using (Brush brush = new SolidBrush(bgColor))
                {
                    g.FillPolygon(brush, pts);
                }
            }

            public override void Apply(FrameViewControl view)
            {
                if (P0 != P1)
                {
                    PolygonShape shape = new PolygonShape();
                    // As in the base Apply, the points are built before Reset clears the corners.
                    shape.Points = CreateEllipsePoints(P0, P1);
                    RotatePoints(RotationAngle, MidOf(P0, P1), shape.Points);
                    Reset();
                    Gear.OnAddShape(new ShapesEventArgs(shape));
                }
            }

            /// <summary>
            /// The bar has no form or rotate buttons. It is still hidden for an empty shape and
            /// laid out again around the bounds on each call.
            /// </summary>
            public override void UpdateToolbar(FrameViewControl view)
            {
                RectangleF bounds = GetWorldBounds(view);
                if (bounds.IsEmpty)
                {
                    HideToolBar();
                    return;
                }

                if (ToolBar == null)
                {
                    ToolBar bar = new ToolBar();
                    bar.AddControl(CreateApplyToolButton());
                    bar.AddControl(CreateAbortToolButton());
                    bar.AddControl(new ToolSeparator());
                    bar.AddControl(CreateIncreaseContourToolButton(IncreaseContourButton_Click));
                    bar.AddControl(CreateDecreaseContourToolButton(DecreaseContourButton_Click));

                    ShowToolBar(bar);
                }
                ToolBar.LayoutAround(view, bounds);
                ShowToolBar();
            }
        }

    }
}
