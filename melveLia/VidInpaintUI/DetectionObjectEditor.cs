/*
 * Lets the user pick detection objects in the frame view and turn the chosen ones into elliptical
 * polygon shapes. Install hides and disables the normal shape gadgets, registers a bob group with
 * Gear, subscribes to collection events and builds one DetectionGadget per detection object.
 * Uninstall undoes these steps. Clicking over a gadget's bobs toggles its selection, and mouse
 * moves recompute the hover flags; both then refresh the gadget colours. Return commits the
 * selection through Gear.ApplyEdit, which leads to Apply; Escape aborts the edit and Delete
 * removes the selected objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.ComponentModel;

using melveLia;
using melveLia.Math3D;
using melveLia.MedullaClr.MediaClr.FormControls;

using melveLia.VidInpaintUI.Properties;

namespace melveLia.VidInpaintUI
{
    partial class PaintFrameViewShapesComponent : Component, ISupportInitialize
    {
        internal partial class DetectionObjectEditor
            : EditorBase
        {
            /// <summary>
            /// Nothing is cached here: every read goes to Gear's collection, so it is valid only
            /// after Install has set Gear.
            /// </summary>
            internal DetectionObjectCollection DetectionObjects
            {
                get { return Gear.DetectionObjects; }
            }

            /// <summary>
            /// Holds one gadget per detection object, kept in step by Rebuild; a new collection is
            /// created on each Install.
            /// </summary>
            internal DetectionGadgetCollection Gadgets { get; set; }
            /// <summary>
            /// Stays null until the first Install registers it with Gear.BobGroups, which is why
            /// Uninstall checks it before removing it.
            /// </summary>
            internal PaintFrameViewBobsComponent.BobCollection Bobs = null;
            /// <summary>
            /// Both buttons are assigned only when UpdateToolbar first builds the bar, so they are
            /// null before then.
            /// </summary>
            private ToolButton ApplyToolButton;
            private ToolButton InfToolButton;

            public override void Uninstall()
            {
                if (null != Bobs)
                {
                    Gear.BobGroups.RemoveIfExists(Bobs);
                }

                DetectionObjects.Modifiled -= DetectionObjects_Modifiled;
                Gadgets.Clear();
                Gadgets.ItemInserted -= Gadgets_ItemInserted;
                Gadgets.ItemRemoved -= Gadgets_ItemRemoved;

                // Restores the gadget box and gadget enabling that Install turned off, before
                // base.Uninstall runs.
                Gear.SetEncloseGadgetBoxVisible(true);
                Gear.SetGadgetEnabled(true);
                base.Uninstall();
            }

            public override void Install(PaintFrameViewShapesComponent gear)
            {
                // The base install must run first so Gear is set for every call that follows.
                base.Install(gear);
                Gear.SetEncloseGadgetBoxVisible(false);
                Gear.SetGadgetEnabled(false);

                Gadgets = new DetectionGadgetCollection();
                Bobs = new PaintFrameViewBobsComponent.BobCollection();
                Bobs.Priority = 100f;
                Gear.BobGroups.Add(Bobs);

                // The handlers are attached before Rebuild, so the gadgets Rebuild adds are
                // inserted while the handlers are in place.
                DetectionObjects.Modifiled += DetectionObjects_Modifiled;
                Gadgets.ItemInserted += Gadgets_ItemInserted;
                Gadgets.ItemRemoved += Gadgets_ItemRemoved;

                Rebuild();
            }

            /// <summary>
            /// Adds one PolygonShape per selected gadget, each tracing an ellipse inside that
            /// object's Bounds and sent as its own event; with nothing selected, nothing is added.
            /// </summary>
            public override void Apply(FrameViewControl view)
            {
                foreach (DetectionGadget gadget in Gadgets)
                {
                    if (gadget.Selected)
                    {
                        ShapesEventArgs arg = new ShapesEventArgs(new PolygonShape() { Points = CreateEllipsePoints(gadget.Object.Bounds) });
                        arg.ForceNewLayer = true;
                        Gear.OnAddShape(arg);
                    }
                }
            }

            /// <summary>
            /// A click on empty space clears every selection. A click over bobs flips each gadget
            /// hit, so overlapping gadgets toggle together: if selected A overlaps unselected B,
            /// one click leaves A unselected and B selected.
            /// </summary>
            public override void OnMouseDown(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                e.Handled = true;

                PaintFrameViewBobsComponent.HitTestArgs hta = HitTest(view, e);
                if (0 == hta.CatcheBobs.Count)
                {
                    foreach (DetectionGadget gadget in Gadgets)
                    {
                        gadget.Selected = false;
                    }
                }
                else
                {
                    foreach (PaintFrameViewBobsComponent.BobDistance bob in hta.CatcheBobs)
                    {
                        // Every bob hit is expected to carry its owning DetectionGadget in Tag.
                        DetectionGadget gadget = (DetectionGadget)bob.Bob.Tag;
                        gadget.Selected = !gadget.Selected;
                    }
                }

                UpdateGadgetColors();
                UpdateToolButtonState(false);

                Gear.Invalidate();
                // Returns focus to the frame view so the Return, Escape and Delete presses that
                // follow reach this editor.
                FrameView.Focus();
            }

            public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                e.Handled = true;
            }

            public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
            {
                e.Handled = true;

                // Hover is rebuilt from scratch on each move: all flags are cleared, then only the
                // gadgets under the cursor are set.
                ClearGadgetHover();

                PaintFrameViewBobsComponent.HitTestArgs hta = HitTest(view, e);
                foreach (PaintFrameViewBobsComponent.BobDistance bob in hta.CatcheBobs)
                {
                    DetectionGadget gadget = (DetectionGadget)bob.Bob.Tag;
                    gadget.Hover = true;
                }

                UpdateGadgetColors();
                // The toolbar is built lazily on the first mouse move and left alone after that.
                if (null == ToolBar)
                {
                    UpdateToolbar(view);
                }
                Gear.Invalidate();
            }

            public override void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                    case Keys.Escape:
                    case Keys.Delete:
                        // Marking these keys as input keys keeps WinForms from treating them as
                        // dialog keys, so they arrive in OnKeyDown.
                        e.IsInputKey = true;
                        break;
                }
            }

            public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
            {
                switch (e.KeyCode)
                {
                    case Keys.Return:
                        e.Handled = true;
                        // With no selection, Return is swallowed but does nothing.
                        if (0 < Gadgets.SelectedCount)
                        {
                            Gear.ApplyEdit();
                        }
                        break;

                    case Keys.Escape:
                        e.Handled = true;
                        Gear.AbortEdit();
                        break;

                    case Keys.Delete:
                        DeleteSelectedObjects();
                        e.Handled = true;
                        e.SuppressKeyPress = true;
                        break;

                    default:
                        base.OnKeyDown(view, e);
                        break;
                }
            }

            public override void UpdateToolbar(FrameViewControl view)
            {
                // The bar is built only once: Apply, Abort, a separator, and an info button that
                // starts hidden and disabled.
                if (null == ToolBar)
                {
                    ToolBar bar = new ToolBar();

                    ApplyToolButton = CreateApplyToolButton();
                    bar.AddControl(ApplyToolButton);
                    bar.AddControl(CreateAbortToolButton());

                    bar.AddControl(new ToolSeparator());
                    InfToolButton = new ToolButton("\nNo Objects available\n");
                    InfToolButton.Visible = false;
                    InfToolButton.Enabled = false;

                    bar.AddControl(InfToolButton);
                    bar.EnableMoving();

                    ShowToolBar(bar);
                    UpdateToolButtonState(true);
                }
            }

            private void DelToolButton_Click(object sender, EventArgs e)
            {
                DeleteSelectedObjects();
            }

            private void Rebuild()
            {
                // The loop runs over a ToArray copy so gadgets can be removed without breaking the
                // enumeration. Gadgets whose object has gone are dropped, and the second loop adds
                // gadgets only for objects that have none, so existing gadgets keep their
                // selection.
                foreach (DetectionGadget gadget in Gadgets.ToArray())
                {
                    if (0 > DetectionObjects.IndexOf(gadget.Object))
                    {
                        Gadgets.Remove(gadget);
                    }
                }

                foreach (DetectionObject dt in DetectionObjects)
                {
                    if (0 > Gadgets.IndexOfObject(dt))
                    {
                        DetectionGadget gadget = new DetectionGadget();
                        gadget.Object = dt;

                        Gadgets.Add(gadget);
                    }
                }
            }

            /// <summary>
            /// Selected gadgets use SelectObjectColor and the rest use NormalObjectColor. Hover
            /// adds a HoverColor outline to the bounding box and raises the alphas: selected
            /// gadgets get a face of 200 or fully opaque and a fill of 120 or 180; unselected
            /// gadgets get a face of 180 or 220, with a fill of 80 that becomes transparent on
            /// hover.
            /// </summary>
            private void UpdateGadgetColors(DetectionGadget g)
            {
                Color contourColor, faceColor, fillColor;

                if (g.Selected)
                {
                    faceColor = g.Hover ? SelectObjectColor : Color.FromArgb(200, SelectObjectColor);
                    contourColor = g.Hover ? HoverColor : Color.Transparent;
                    fillColor = g.Hover ? Color.FromArgb(180, SelectObjectColor) : Color.FromArgb(120, SelectObjectColor);

                    g.BoundingBox.ContourColor = contourColor;
                    g.FaceCircle.ContourColor = faceColor;
                    g.FaceCircle.FillColor = fillColor;
                }
                else
                {
                    faceColor = g.Hover ? Color.FromArgb(220, NormalObjectColor) : Color.FromArgb(180, NormalObjectColor);
                    contourColor = g.Hover ? HoverColor : Color.Transparent;
                    fillColor = g.Hover ? Color.Transparent : Color.FromArgb(80, NormalObjectColor);

                    g.BoundingBox.ContourColor = contourColor;
                    g.FaceCircle.ContourColor = faceColor;
                    g.FaceCircle.FillColor = fillColor;
                }
            }
        }
    }
}
