/*
 * Holds the editors that turn user input in the frame view into changes on gadgets, and the
 * abstract gadget type they work with. DetectionObjectEditor keeps each gadget in step with the
 * shared Bobs collection. When a gadget is inserted, it builds a padded dashed rectangle and an
 * ellipse outline and adds them to the gadget and to Bobs. When a gadget is removed, it takes them
 * out of both. GadgetEditor shows a floating toolbar above the selected gadgets. It routes mouse,
 * key, rotate and scale input either into cursor drag, rotate and size calls on Gear, or into
 * starting and stopping tracking and teach-in recording through Gear.SetTrackerActive. GadgetBase
 * defines the flags, bob collections and update hooks that gadgets expose, and derives a record
 * mode from those flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.VidInpaintServive;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;

    public partial class PaintFrameViewShapesComponent : Component, ISupportInitialize
    {
        // **************
        internal partial class DetectionObjectEditor : EditorBase
        {
            /// <summary>
            /// State colors for detection gadgets: hover, normal, and selected.
            /// </summary>
            static readonly Color HoverColor = Color.OrangeRed;
            static readonly Color NormalObjectColor = Color.Cyan;
            static readonly Color SelectObjectColor = Color.Gold;
            /// <summary>
            /// Reapplies the per-gadget colors to every gadget in Gadgets, for use after selection
            /// or hover flags change.
            /// </summary>
            void UpdateGadgetColors()
            {
                foreach (DetectionGadget obj in Gadgets)
                    UpdateGadgetColors(obj);
            }
            /// <summary>
            /// Only resets the Hover flags and does not invalidate, so the caller must repaint for
            /// the change to show.
            /// </summary>
            void ClearGadgetHover()
            {
                foreach (DetectionGadget obj in Gadgets)
                    obj.Hover = false;
            }
            /// <summary>
            /// Maps the mouse position from display to world coordinates with the view's
            /// transformer, then hit-tests it against the shared Bobs collection and returns the
            /// filled-in arguments.
            /// </summary>
            PaintFrameViewBobsComponent.HitTestArgs HitTest(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                var htArgs = PaintFrameViewBobsComponent.HitTestArgs.FromMouseLocation(e.Location, CreateDisplayToWorldTransformer(view));
                Bobs.HitTest(htArgs);
                return htArgs;
            }

            /// <summary>
            /// With no gadgets the info button is shown and the toolbar is centred; otherwise the
            /// apply button is shown and the toolbar is placed at the bottom, unless the user has
            /// moved it. Without force, layout only happens when the visibility actually flips. For
            /// example, going from 2 to 3 gadgets only refreshes the Enabled state, while going
            /// from 0 to 2 swaps the buttons and re-lays out.
            /// </summary>
            void UpdateToolButtonState(bool force)
            {
                if (ToolBar == null)
                    return;
                int selection = Gadgets.SelectedCount;
                int count = Gadgets.Count;
                // Apply needs at least one selected gadget, whatever the total count.
                ApplyToolButton.Enabled = selection > 0;
                if (count == 0)
                {
                    if (force || !InfToolButton.Visible)
                    {
                        InfToolButton.Visible = true;
                        ApplyToolButton.Visible = false;
                        if (FrameView != null)
                            ToolBar.LayoutCenter(FrameView);
                    }
                }
                else
                {
                    if (force || InfToolButton.Visible)
                    {
                        InfToolButton.Visible = false;
                        ApplyToolButton.Visible = true;
                        if (FrameView != null)
                            ToolBar.LayoutBottomIfNotManuallyMoved(FrameView);
                    }
                }
            }
            /// <summary>
            /// Removes every selected gadget together with its detection object and repaints once
            /// at the end.
            /// </summary>
            void DeleteSelectedObjects()
            {
                // Gadgets.Remove changes the collection during the loop, so the loop walks a
                // snapshot array.
                var dds = Gadgets.ToArray();
                foreach (DetectionGadget gadget in dds)
                {
                    if (gadget.Selected)
                    {
                        // The index is found by the object's ID before either removal, so the
                        // gadget and its detection object are removed as a pair.
                        var index = DetectionObjects.IndexOfID(gadget.Object.ID);
                        Gadgets.Remove(gadget);
                        DetectionObjects.RemoveAt(index);
                    }
                }
                Invalidate();
            }
            /// <summary>
            /// Any change to the detection objects rebuilds the gadgets. The toolbar is then
            /// refreshed without force, so a toolbar the user placed by hand stays put unless the
            /// info/apply swap happens.
            /// </summary>
            private void DetectionObjects_Modifiled(object sender, EventArgs e)
            {
                Rebuild();
                UpdateToolButtonState(false);
            }
            /// <summary>
            /// Detaches the gadget's bobs from the shared Bobs and drops its references to them, so
            /// a removed gadget is neither drawn nor hit-tested.
            /// </summary>
            private void Gadgets_ItemRemoved(object sender, ContainerCollectionItemEventArgs<DetectionGadget> e)
            {
                DetectionGadget gadget = e.Item;
                Bobs.RemoveRangeIfExists(gadget.Bobs);
                gadget.Bobs.Clear();
                gadget.BoundingBox = null;
                gadget.FaceCircle = null;
            }

            /// <summary>
            /// Builds the visuals for a newly inserted gadget from its detection object's bounds,
            /// colors them, registers them on the gadget and in the shared Bobs, and repaints.
            /// </summary>
            private void Gadgets_ItemInserted(object sender, ContainerCollectionItemEventArgs<DetectionGadget> e)
            {
                // One orientation instance is shared by both bobs of this gadget.
                LayerOrientation lo = new LayerOrientation();
                DetectionGadget gadget = e.Item;
                PointF startLocation = gadget.Object.Bounds.Location;
                PointF endLocation = new PointF(gadget.Object.Bounds.Right, gadget.Object.Bounds.Bottom);
                // The unit pixel is the world size of one display pixel, so the padding below
                // stays 3 screen pixels at any zoom.
                PointF unitPixel = Gear.GetUnitPixel();
                // For example, bounds from (10,20) to (50,80) with a unit pixel of (0.5,0.5) give
                // a box from (8.5,18.5) to (51.5,81.5).
                PointF boundingStart = new PointF(startLocation.X - unitPixel.X * 3, startLocation.Y - unitPixel.Y * 3);
                PointF boundingEnd = new PointF(endLocation.X + unitPixel.X * 3, endLocation.Y + unitPixel.Y * 3);
                gadget.BoundingBox = new RectangleShapeBob(lo)
                {
                    Tag = gadget,
                    LT = boundingStart,
                    RB = boundingEnd,
                    FillColor = Color.Transparent,
                    ContourSize = 0.75f,
                    ContourDashStyle = DashStyle.Dash
                };
                // The ellipse uses the unpadded object bounds, so it sits inside the dashed box.
                gadget.FaceCircle = new PolygonShapeBob(lo)
                {

                    Points = CreateEllipsePoints(startLocation, endLocation),
                    FillColor = Color.Transparent,
                    ContourColor = Color.Blue,
                    ContourDashStyle = DashStyle.Solid
                };
                // Colors are applied before the bobs are published, so the first paint already
                // shows the right state.
                UpdateGadgetColors(gadget);
                // The bobs are recorded on the gadget first, because the removal handler takes
                // exactly gadget.Bobs back out of the shared collection.
                gadget.Bobs.Add(gadget.BoundingBox);
                gadget.Bobs.Add(gadget.FaceCircle);
                Bobs.AddRange(gadget.Bobs);
                Gear.Invalidate();
            }
        }
        // ***************
        internal class GadgetEditor : EditorBase
        {
            /// <summary>
            /// Both buttons are created only when the toolbar is first built, so they are null
            /// until then.
            /// </summary>
            ToolButton VisibleButton;
            ToolButton TrackerButton;

            /// <summary>
            /// True when every selected, unlocked, non-editing gadget is fully visible; it picks
            /// the eye icon and is the value that the visible button toggles.
            /// </summary>
            bool VisibleParam;

            /// <summary>
            /// Set while the left button is held, which turns arrow keys, rotate and scale into
            /// special edits.
            /// </summary>
            private bool LeftMousePressed = false;

            /// <summary>
            /// Tracking needs a component and a non-S3D frame view. When it is false, the tracker
            /// button is disabled and a tracking request falls back to teach-in.
            /// </summary>
            private bool TrackPossible
            {
                get
                {
                    return (Gear != null) && !Gear.FrameView.S3D;
                }
            }

            /// <summary>
            /// The ctrl argument is ignored. Special edit holds while the left button is down or
            /// while taped or teach-in mode is active.
            /// </summary>
            bool GetSpecialEdit(bool ctrl)
            {
                return LeftMousePressed || TapedMode || TeachInMode;
            }
            void StopTaped(bool apply)
            {
                // Stopping with apply keeps what was recorded; cancelling, for example with
                // Escape, takes it back.
                Gear.SetTrackerActive(apply ? TrackerActiveArgs.Mode.Apply : TrackerActiveArgs.Mode.Abort);
            }
            /// <summary>
            /// A tracker request that is not possible becomes teach-in; for example, a double-click
            /// in an S3D view starts teach-in.
            /// </summary>
            void StartTaped(bool tracker)
            {
                if (tracker)
                   tracker = TrackPossible;
                Gear.SetTrackerActive(tracker ? TrackerActiveArgs.Mode.Tracking : TrackerActiveArgs.Mode.TeachIn);
            }
            public override void Uninstall()
            {
                base.Uninstall();
            }

            public override void Install(PaintFrameViewShapesComponent gear)
            {
                base.Install(gear);
            }


            /// <summary>
            /// Selection, view and status changes all lead to the same full toolbar recomputation.
            /// </summary>
            public override void OnSelectedGadgetChanged(FrameViewControl view)
            {
                UpdateToolbar(view);
            }
            public override void OnViewChanged(FrameViewControl view)
            {
                UpdateToolbar(view);
            }
            public override void OnGadgetStatusChanged(FrameViewControl view)
            {
                UpdateToolbar(view);
            }
            /// <summary>
            /// Hides the toolbar when there is no view, the component lacks focus, the mouse is
            /// outside, playback runs, or the edit metric is invalid. Otherwise it counts the
            /// selected gadgets that are neither editing nor locked and hides the toolbar when
            /// there are none. It builds the toolbar once, sets VisibleParam, and places the
            /// toolbar above the first counted gadget.
            /// </summary>
            public override void UpdateToolbar(FrameViewControl view)
            {
                if ((view == null) || !Gear.Focused || !Gear.MouseInnerControl || Gear.Playing || !view.ValidEditMetric)
                {
                    HideToolBar();
                    return;
                }
                int selectedButNotEditing = 0;
                int visibleButNotEditing = 0;
                GadgetBase firstGadget = null;
                foreach (GadgetBase gadget in Gear.Gadgets)
                {
                    if (gadget.Selected && !gadget.Editing && !gadget.Locked)
                    {
                        selectedButNotEditing++;
                        if (!gadget.HalfInvisible)
                            visibleButNotEditing++;
                        if (firstGadget == null)
                            firstGadget = gadget;
                    }
                }
                if (selectedButNotEditing == 0)
                {
                    HideToolBar();
                    return;
                }
                var gadget0 = firstGadget;
                // The toolbar and its buttons are built once and reused on later calls.
                if (ToolBar == null)
                {
                    var tb = new ToolBar();
                    TrackerButton = new ToolButton(Properties.Resources.Tracker16, Localize.ToolTip_ObjectTrackingWithMotionTracker_0315FC0EF65149828E737938FC11BF90
                        + ShortKeyToolTip(Keys.T),
                        TrackerGadgetButton_Click);
                    tb.AddControl(TrackerButton);
                    tb.AddControl(new ToolButton(Properties.Resources.RedSphere16,
                        Localize.Button_TeachIn_FCD13BFE5F7D478FBB8029CC6859A401 + "\n\n" + Localize.ToolTip_ObjectTrackingByFollowing_6D91426F084C4C299BFB21135DE64178,
                        TeachInGadgetButton_Click));
                    tb.AddControl(new ToolSeparator());
                    VisibleButton = new ToolButton(Properties.Resources.eye16,
                        Localize.Standard_Visible_65AF643AD5D7455F8E034123C0D59D19 + ShortKeyToolTip(Keys.H), VisibleGadgetButton_Click);
                    tb.AddControl(VisibleButton);
                    ShowToolBar(tb);
                }
                // For example, with 3 counted gadgets of which one is half invisible, 2 ≠ 3 gives
                // false, so the eye-off icon shows and a click makes them all visible.
                if (visibleButNotEditing == selectedButNotEditing)
                    VisibleParam = true;
                else VisibleParam = false;

                UpdateToolbarStatusButtons();

                ToolBar.LayoutUpper(view, gadget0.GadgetBounds);
                ShowToolBar();
            }

            /// <summary>
            /// In taped mode any press stops recording with apply and is consumed. Otherwise a left
            /// press marks the button as held, and a right press while left is held in teach-in
            /// mode starts taped recording. Unhandled presses reach the base editor.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;

                bool is_left = (e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;
                bool is_right = (e.Button & System.Windows.Forms.MouseButtons.Right) == System.Windows.Forms.MouseButtons.Right;
                bool selectMulti = (Control.ModifierKeys & System.Windows.Forms.Keys.Shift) != 0;
                Medulla.VerboseEvent("OnMouseDown " + (is_left ? "LeftButton " : "") + (is_right ? "RightButton " : "") + (selectMulti ? "SHIFT " : "") + (TapedMode ? "TapedMode " : ""));
                if (TapedMode)
                {
                    StopTaped(true);
                    if (is_left)
                        LeftMousePressed = false;
                    e.Handled = true;
                    return;
                }
                if (is_left)
                    LeftMousePressed = true;
                else if (is_right && LeftMousePressed && TeachInMode)
                {
                    // Shift requests the tracker; without Shift, teach-in starts.
                    StartTaped(selectMulti);
                    e.Handled = true;
                }
                if (!e.Handled)
                    base.OnMouseDown(view, e);
            }

            /// <summary>
            /// During taped mode the view captures the mouse so that moves outside it still arrive.
            /// Inside the view the cursor is hidden, and outside it shows SizeAll. Base handling
            /// always follows.
            /// </summary>
            public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (view.ValidEditMetric && TapedMode)
                {
                    bool wInnerControl = view.Bounds.Contains(e.Location);
                    view.Capture = true;
                    if (wInnerControl)
                        view.HideCursor();
                    else
                        view.ShowCursor(System.Windows.Forms.Cursors.SizeAll);
                }
                base.OnMouseMove(view, e);
            }

            /// <summary>
            /// Taped mode eats the release, but a left release still clears LeftMousePressed, so
            /// special edit ends with the button.
            /// </summary>
            public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;

                bool is_left = (e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;
                Medulla.VerboseEvent("OnMouseUp " + (is_left ? "LeftButton " : "") + (TapedMode ? "TapedMode " : ""));
                if (TapedMode)  // eat
                    e.Handled = true;

                if (is_left)
                    LeftMousePressed = false;

                if (!e.Handled)
                    base.OnMouseUp(view, e);
            }

            /// <summary>
            /// A left double-click outside taped mode asks for tracking, which StartTaped may turn
            /// into teach-in; in taped mode the double-click is swallowed.
            /// </summary>
            public override void OnMouseDoubleClick(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;

                bool is_left = (e.Button & System.Windows.Forms.MouseButtons.Left) == System.Windows.Forms.MouseButtons.Left;
                Medulla.VerboseEvent("OnMouseDoubleClick " + (is_left ? "LeftButton " : "") + (TapedMode ? "TapedMode " : ""));
                if (TapedMode)  // Eat
                    e.Handled = true;
                else if (is_left)
                {
                    StartTaped(true);
                    e.Handled = true;
                }

                if (!e.Handled)
                    base.OnMouseDoubleClick(view, e);
            }

            /// <summary>
            /// Arrow keys are always consumed. Normally they drag by one unit, with Up as negative
            /// Y. In special edit, Left/Right rotate by one and Up/Down resize uniformly, passing
            /// ctrl on; with Shift, Left/Right resize horizontally and Up/Down resize vertically.
            /// For example, Shift+Right while the left button is held calls CursorSize(1, 0,
            /// false).
            /// </summary>
            public override void OnKeyDown(FrameViewControl view, System.Windows.Forms.KeyEventArgs e)
            {
                if (!view.ValidEditMetric)
                    return;

                bool selectMulti = (e.Modifiers & System.Windows.Forms.Keys.Shift) != 0;
                bool ctrl = (e.Modifiers & System.Windows.Forms.Keys.Control) != 0;

                bool special = GetSpecialEdit(ctrl);
                switch (e.KeyCode)
                {
                    case System.Windows.Forms.Keys.Escape:
                        Medulla.VerboseEvent("OnKeyDown Escape " + (TapedMode ? "TapedMode " : ""));
                        // Escape only acts in taped mode, where it aborts recording; otherwise it
                        // goes to the base editor.
                        if (TapedMode)
                        {
                            StopTaped(false);
                            e.Handled = true;
                        }
                        break;
                    case System.Windows.Forms.Keys.Left:
                        Medulla.VerboseEvent("OnKeyDown Left " + (special ? "SpecialEdit " : ""));
                        e.Handled = true;
                        if (special)
                        {
                            if (selectMulti)
                                Gear.CursorSize(-1f, 0, false);
                            else
                                Gear.CursorRotate(-1f);
                        }
                        else
                            Gear.CursorDrag(new PointF(-1f, 0));
                        break;
                    case System.Windows.Forms.Keys.Right:
                        Medulla.VerboseEvent("OnKeyDown Right " + (special ? "SpecialEdit " : ""));
                        e.Handled = true;
                        if (special)
                        {
                            if (selectMulti)
                                Gear.CursorSize(1f, 0, false);
                            else
                                Gear.CursorRotate(1f);
                        }
                        else
                            Gear.CursorDrag(new PointF(1f, 0));
                        break;
                    case System.Windows.Forms.Keys.Up:
                        Medulla.VerboseEvent("OnKeyDown Up " + (special ? "SpecialEdit " : ""));
                        e.Handled = true;
                        if (special)
                        {
                            if (selectMulti)
                                Gear.CursorSize(0, 1f, false);
                            else
                                Gear.CursorSize(1f, ctrl);
                        }
                        else
                            Gear.CursorDrag(new PointF(0, -1f));
                        break;
                    case System.Windows.Forms.Keys.Down:
                        Medulla.VerboseEvent("OnKeyDown Down " + (special ? "SpecialEdit " : ""));
                        e.Handled = true;

                        if (special)
                        {
                            if (selectMulti)
                                Gear.CursorSize(0, -1f, false);
                            else
                                Gear.CursorSize(-1f, ctrl);
                        }
                        else
                            Gear.CursorDrag(new PointF(0, 1f));
                        break;
                    case System.Windows.Forms.Keys.T:
                        Medulla.VerboseEvent("OnKeyDown T " + (TapedMode ? "TapedMode " : ""));
                        // T starts tracking like the toolbar button, but is ignored while already
                        // taped.
                        if (!TapedMode)
                        {
                            e.Handled = true;
                            TrackerGadgetButton_Click(null, null);
                        }
                        break;
                }
                if (!e.Handled)
                    base.OnKeyDown(view, e);
            }
            /// <summary>
            /// Converts radians to degrees using 3.1415 for pi; for example, 0.1 rad gives about
            /// 5.73 degrees. The gesture only acts during special edit.
            /// </summary>
            public override void OnRotate(FrameViewControl view, float radDeltaAngle)
            {
                if (GetSpecialEdit(false))
                    Gear.CursorRotate(radDeltaAngle * 180f / 3.1415f);
            }

            /// <summary>
            /// Turns scale factors into percent deltas; for example, (1.1, 0.9) gives (10, -10).
            /// </summary>
            public override void OnScale(FrameViewControl view, PointF s)
            {
                if (GetSpecialEdit(false))
                    Gear.CursorSize((s.X * 100) - 100, (s.Y * 100) - 100, false);
            }

            /// <summary>
            /// Does nothing until the toolbar exists, because both buttons are created together
            /// with it.
            /// </summary>
            void UpdateToolbarStatusButtons()
            {
                if (ToolBar != null)
                {
                    VisibleButton.Image = VisibleParam ? Properties.Resources.eye16 : Properties.Resources.eyeOff16;
                    TrackerButton.Enabled = TrackPossible;
                }
            }

            /// <summary>
            /// This handler and the ones after it report exceptions through DebugException instead
            /// of letting them escape the UI event.
            /// </summary>
            void DeleteGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    Medulla.VerboseEvent("DeleteGadgetButton_Click");
                    Gear.DeleteSelectedAndNotLockedGadget();
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }

            /// <summary>
            /// Flips the shared visibility choice, sends it to the component, then refreshes the
            /// eye icon to match.
            /// </summary>
            void VisibleGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    VisibleParam = !VisibleParam;
                    Medulla.VerboseEvent($"VisibleGadgetButton_Click Visible={VisibleParam}");
                    Gear.OnParamVisible(new BoolArgs(VisibleParam));
                    UpdateToolbarStatusButtons();
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }

            void PixelateIncreaseGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    Medulla.VerboseEvent("PixelateIncreaseGadgetButton_Click");
                    Gear.OnParamPlus(EventArgs.Empty);
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }
            void PixelateDecreaseGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    Medulla.VerboseEvent("PixelateDecreaseGadgetButton_Click");
                    Gear.OnParamMinus(EventArgs.Empty);
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }
            /// <summary>
            /// Also called from the T key with null arguments. Focusing the frame view lets Escape
            /// and arrow keys reach this editor while the bobs are being dragged.
            /// </summary>
            void TrackerGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    Medulla.VerboseEvent("TrackerGadgetButton_Click");
                    StartTaped(true);
                    Gear.FrameView.Focus();
                    Gear.paintFrameViewBobs.BeginDragBobs();
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }
            /// <summary>
            /// Same sequence as the tracker button, but it always starts teach-in.
            /// </summary>
            void TeachInGadgetButton_Click(object sender, EventArgs e)
            {
                try
                {
                    Medulla.VerboseEvent("TeachInGadgetButton_Click");
                    StartTaped(false);
                    Gear.FrameView.Focus();
                    Gear.paintFrameViewBobs.BeginDragBobs();
                }
                catch (Exception x)
                {
                    Medulla.DebugException(x);
                }
            }
        }
        // *******************
        internal struct GadgetKnobID
        {
            public GadgetBase Gadget;
            public KnobID KnobID;

            public GadgetKnobID(GadgetBase g, KnobID id)
            {
                Gadget = g;
                KnobID = id;
            }
        }
        // *******************
        public abstract class GadgetBase : IDisposable
        {
            public object Tag;
            public bool Selected;
            public bool Hover;
            public bool Editing;
            public bool Gray;
            public bool Locked;
            public string Classification;
            public Guid ClassificationID;
            public float Probability;
            public bool HalfInvisible;
            public abstract PaintFrameViewBobsComponent.BobCollection EditBobs { get; }
            public abstract PaintFrameViewBobsComponent.BobCollection ShapeBobs { get; }
            public abstract ShapeCollection Shapes { get; }
            public abstract PaintFrameViewBobsComponent.BobCollection ExtraBobs { get; }
            public abstract RectangleF GadgetBounds { get; }
            #region Style
            public abstract Color ShapeColor
            {
                get;
                set;
            }
            public abstract bool EncloseBoxVisible
            {
                get;
                set;
            }
            public abstract bool RecordMode
            {
                get;
                set;
            }
            public abstract bool TeachInMode
            {
                get; set;
            }
            public abstract bool Taped
            {
                get; set;
            }
            #endregion
            LayerOrientation mOrientation = new LayerOrientation();
            #region Update
            public abstract void UpdateShapes(OrientationTransformer lo, PointF unitPixel);
            public abstract void LayoutKnobs(OrientationTransformer lo, PointF unitPixel);
            public abstract void UpdateText();
            #endregion
            /// <summary>
            /// Returns a bool result to the caller; cursorMode is passed through to the concrete
            /// gadget.
            /// </summary>
            public abstract bool DragKnob(OrientationTransformer lo, KnobID id, PointF unitPixel, PointF lastLocation, PointF newLocation, bool cursorMode);
            #region Style Conversion
            /// <summary>
            /// The flags are checked in priority order RecordMode, Taped, TeachInMode. For example,
            /// Taped and TeachInMode both true yield TapedTeachIn.
            /// </summary>
            public RecordModeType RMode
            {
                get
                {
                    if (RecordMode)
                        return RecordModeType.Tracking;
                    if (Taped)
                        return RecordModeType.TapedTeachIn;
                    if (TeachInMode)
                        return RecordModeType.TeachIn;
                    return RecordModeType.Off;
                }
            }
            /// <summary>
            /// Each read builds a new ExtraStyle carrying only the current record mode.
            /// </summary>
            public ExtraStyle Style
            {
                get
                {
                    return new ExtraStyle
                    {
                        RecordMode = RMode
                    };
                }
            }
            /// <summary>
            /// Starts as a fresh LayerOrientation; only derived gadgets can replace it.
            /// </summary>
            public LayerOrientation Orientation
            {
                get
                {
                    return mOrientation;
                }
                protected set
                {
                    mOrientation = value;
                }
            }
            /// <summary>
            /// The base returns false for every orientation; a derived gadget can override it.
            /// </summary>
            public virtual bool SetOrientation(LayerOrientation lo)
            {
                return false;
            }
            #endregion
            // return modified
            public virtual bool ModifySize(OrientationTransformer lo, PointF unitPixel, PointF delta)
            {
                return false;
            }
            /// <summary>
            /// As with ModifySize, the base does nothing and returns false.
            /// </summary>
            public virtual bool ModifyRotate(OrientationTransformer lo, PointF unitPixel, float delta)
            {
                return false;
            }
            public virtual void Dispose()
            {
            }
        }

        // ************
        public partial class LayerOrientationGadget : GadgetBase
        {
            /// <summary>
            /// Assigned once and readonly, so only the polygon's contents can change later.
            /// </summary>
            readonly PolygonShapeBob ShapeContour;
            RectangleF ShapeBounds;
            RectangleF GadgetInnerBounds;
            bool VisisbleOnDisplay;
            bool mRecordMode;
            bool mTeachInMode;
            bool mTaped;
        }
    }
}
