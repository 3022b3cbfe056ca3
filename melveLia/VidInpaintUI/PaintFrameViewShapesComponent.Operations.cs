/*
 * Keeps a collection of gadgets (groups of editable shapes) over a frame view and hands hit
 * testing, selection and dragging to the paintFrameViewBobs component. Public operations change
 * one gadget flag at a time (gray, locked, half invisible, classification, orientation), then
 * rebuild shapes or knobs from a freshly created OrientationTransformer and GetUnitPixel() before
 * calling Invalidate. Handlers wired in InitializeComponent turn bob events such as drag, edit,
 * selection, hover, focus and keys back into gadget state and raise OnGadgetStatusChanged or
 * OnGadgetBoundsChanged. Gadgets_ItemInserted and Gadgets_ItemRemoved keep
 * paintFrameViewBobs.BobGroups matched to Gadgets. The nested ShapeBob types paint by mapping
 * world points through their Orientation and then through the world-to-display transform.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using System.Drawing.Drawing2D;
using melveLia.Math3D;
using melveLia.pSystemClr.ContainerClr;
using melveLia.VidInpaintServive;
using System.Collections.Generic;

namespace melveLia.VidInpaintUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	/// <summary>
	/// Zeichnet Figuren in die Vorschau (Zeichenfläche).
	/// </summary>
	public partial class PaintFrameViewShapesComponent : Component
	{
		/// <summary>
		/// Erzeugt einen OrientationTransformer für die aktuelle Anzeige.
		/// </summary>
		public OrientationTransformer CreateOrientationTransformer(bool alt)
		{
			return paintFrameViewBobs.CreateOrientationTransformer(alt);
		}

		/// <summary>
		/// Entfernt alle Gadgets.
		/// </summary>
		public void ClearGadgets()
		{
			Gadgets.Clear();
		}

		/// <summary>
		/// Fügt ein Beispiel-Gadget mit einem Rechteck-Polygon hinzu.
		/// </summary>
		public void AddSampleGadget()
		{
			ShapeCollection shapes = new ShapeCollection();
			PolygonShape polygon = new PolygonShape();
			// The half extents give a 0.2 by 0.1 rectangle centred on the origin, with corners
			// listed (-0.1,-0.05), (0.1,-0.05), (0.1,0.05), (-0.1,0.05).
			float halfWidth = 0.1f;
			float halfHeight = 0.05f;
			polygon.Points = new PointF[] { new PointF(-halfWidth, -halfHeight), new PointF(halfWidth, -halfHeight), new PointF(halfWidth, halfHeight), new PointF(-halfWidth, halfHeight) };
			shapes.Add(polygon);
			// Passing true for newGadget always creates a fresh gadget, even when a caret gadget
			// exists, and true for select makes it the caret and selected gadget.
			AddShapesToGadget(shapes, true, true);
		}

		/// <summary>
		/// Löscht alle selektierten und nicht gesperrten Gadgets.
		/// </summary>
		public void DeleteSelectedAndNotLockedGadget()
		{
			// Iterates over a snapshot because Gadgets.RemoveIfExists changes the collection
			// inside the loop.
			foreach (LayerOrientationGadget gadget in Gadgets.ToArray())
			{
				if (gadget.EditBobs.ContainsSelectedBob(true) && !gadget.Locked)
				{
					// The delete event is raised before the removal, so handlers still find the
					// gadget in Gadgets.
					OnDeleteGadget(new GadgetEventArgs(gadget));
					Gadgets.RemoveIfExists(gadget);
				}
			}
		}

		/// <summary>
		/// Bricht die Bearbeitung ab.
		/// </summary>
		public void AbortEdit()
		{
			// Unlike ApplyEdit, Editor.Apply is not called; only the mode returns to Gadget and
			// focus goes back to the frame view.
			EditMode = EditModeType.Gadget;
			FrameView.Focus();
		}

		/// <summary>
		/// Übernimmt die Bearbeitung.
		/// </summary>
		public void ApplyEdit()
		{
			// Without an Editor nothing happens and EditMode keeps its value.
			if (Editor != null)
			{
				Medulla.VerboseEvent("ApplyEdit");
				// The editor applies its changes to the frame view first; only then does the mode
				// switch back to Gadget.
				Editor.Apply(paintFrameViewBobs.FrameView);
				EditMode = EditModeType.Gadget;
				FrameView.Focus();
			}
		}

		/// <summary>
		/// Startet die Aufzeichnung der Orientation für die selektierten, nicht gesperrten Gadgets.
		/// </summary>
		public void BeginOrientationRecording()
		{
			// Repeated calls while already recording do nothing.
			if (!TapedMode)
			{
				foreach (GadgetBase gadget in Gadgets)
				{
					if (gadget.Selected && !gadget.Locked)
					{
						// Only gadgets that are selected and not locked get Taped; their
						// TeachInMode copies the component-wide flag.
						gadget.Taped = true;
						gadget.TeachInMode = TeachInMode;
					}
				}
				// The cursor is hidden and the frame view captures the mouse, so it keeps
				// receiving mouse events even when the pointer leaves its bounds during recording.
				FrameView.HideCursor();
				FrameView.Capture = true;
				mTapedMode = true;
				Invalidate();
			}
		}

		/// <summary>
		/// Beendet die Aufzeichnung der Orientation.
		/// </summary>
		public void StopOrientationRecording()
		{
			if (TapedMode)
			{
				// The flag is cleared before the synthetic left-button release at (0,0) is sent,
				// which ends any drag the editor started during recording.
				mTapedMode = false;
				FrameView.EditorMouseUp(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				foreach (GadgetBase gadget in Gadgets)
				{
					// Every gadget is reset here, not only the ones that BeginOrientationRecording
					// taped.
					gadget.Taped = false;
					gadget.TeachInMode = false;
				}
				FrameView.ShowCursor();
				FrameView.Capture = false;
				mTapedMode = false;
				Invalidate();
			}
		}

		/// <summary>
		/// Fügt Shapes dem aktuellen oder einem neuen Gadget hinzu.
		/// </summary>
		public void AddShapesToGadget(ShapeCollection shapes, bool newGadget, bool select)
		{
			// The caret gadget is reused unless none exists or the caller asks for a new one.
			GadgetBase gadget = CaretGadget;
			if (gadget == null || newGadget)
			{
				gadget = new LayerOrientationGadget();
				Gadgets.Add(gadget);
			}

			foreach (Shape shape in shapes)
			{
				// For a LayerOrientationGadget, each shape goes through ApplyInvertOrientation
				// with the gadget's Orientation before it is added; other gadget types take the
				// shapes unchanged.
				LayerOrientationGadget loGadget = gadget as LayerOrientationGadget;
				if (loGadget != null)
					shape.ApplyInvertOrientation(loGadget.Orientation);
				gadget.Shapes.Add(shape);
			}

			// Shapes are rebuilt once, after all of them are added, using the non-alternate
			// transformer.
			gadget.UpdateShapes(CreateOrientationTransformer(false), GetUnitPixel());
			if (select)
				SelectGadget(gadget);
		}

		/// <summary>
		/// Grau-Darstellung eines Gadgets setzen.
		/// </summary>
		public void SetGadgetGray(GadgetBase g, bool v)
		{
			// An unchanged value returns early, so no rebuild or repaint happens.
			if (g.Gray != v)
			{
				g.Gray = v;
				g.UpdateShapes(CreateOrientationTransformer(false), GetUnitPixel());
				LayerOrientationGadget loGadget = g as LayerOrientationGadget;
				if (loGadget != null)
					UpdateGadgetVisibleBobs(loGadget);
				Invalidate();
			}
		}

		/// <summary>
		/// Sperre eines Gadgets setzen.
		/// </summary>
		public void SetGadgetLocked(GadgetBase g, bool v)
		{
			if (g.Locked != v)
			{
				g.Locked = v;
				LayerOrientationGadget loGadget = g as LayerOrientationGadget;
				if (loGadget != null)
					UpdateGadgetVisibleBobs(loGadget);

				// When the gadget is locked while in teach-in, recording stops for all gadgets.
				// TeachInMode is then also cleared explicitly, because StopOrientationRecording
				// does nothing when recording is not active.
				if (g.Locked && g.TeachInMode)
				{
					StopOrientationRecording();
					g.TeachInMode = false;
				}
				Invalidate();
			}
		}

		/// <summary>
		/// Halb-Unsichtbarkeit eines Gadgets setzen.
		/// </summary>
		public void SetGadgetHalfInvisible(GadgetBase g, bool v)
		{
			if (g.HalfInvisible != v)
			{
				g.HalfInvisible = v;
				g.UpdateShapes(CreateOrientationTransformer(false), GetUnitPixel());
				LayerOrientationGadget loGadget = g as LayerOrientationGadget;
				if (loGadget != null)
					UpdateGadgetVisibleBobs(loGadget);
				// Of the gadget setters, only the half-invisible one also refreshes the editor
				// toolbar.
				UpdateGadgetToolbar();
				Invalidate();
			}
		}

		/// <summary>
		/// Klassifizierung eines Gadgets setzen.
		/// </summary>
		public void SetGadgetClassificationID(GadgetBase g, Guid id, float probability)
		{
			// Any change of the id or an exact float change of the probability counts as a change.
			if (g.ClassificationID != id || g.Probability != probability)
			{
				// An id that is missing from ClassificationItems leaves Classification as an empty
				// string.
				IDictionary<Guid, ClassificationItem> items = VidInpaintMediaService.ClassificationItems;
				g.ClassificationID = id;
				g.Classification = "";
				g.Probability = probability;
				if (items.ContainsKey(id))
					g.Classification = items[id].Name;
				else
					g.Classification = "";
				// The gadget's text is rebuilt from the new classification and probability.
				g.UpdateText();
				Invalidate();
			}
		}

		/// <summary>
		/// Gadget selektieren.
		/// </summary>
		public void SelectGadget(GadgetBase g)
		{
			// The caret is set even if the gadget is already selected. Selecting goes through the
			// first edit bob, so the gadget needs at least one entry in EditBobs.
			CaretGadget = g;
			g.TeachInMode = TeachInMode;
			if (!g.Selected)
				paintFrameViewBobs.SelectBob(g.EditBobs[0]);
		}

		/// <summary>
		/// Selektion eines Gadgets aufheben.
		/// </summary>
		public void UnselectedGadget(GadgetBase g)
		{
			// All of the gadget's edit bobs are unselected; CaretGadget keeps pointing at it.
			if (g.Selected)
				paintFrameViewBobs.UnselectedBobRange(g.EditBobs);
			g.TeachInMode = false;
		}

		/// <summary>
		/// Orientation eines Gadgets setzen.
		/// </summary>
		public bool SetGadgetOrientation(GadgetBase g, LayerOrientation lo)
		{
			// SetOrientation reports whether anything changed; only then are the knobs laid out
			// again and the view redrawn.
			bool changed = g.SetOrientation(lo);
			if (changed)
			{
				g.LayoutKnobs(CreateOrientationTransformer(false), GetUnitPixel());
				Invalidate();
			}
			return changed;
		}

		/// <summary>
		/// Toolbar des Editors aktualisieren.
		/// </summary>
		public void UpdateGadgetToolbar()
		{
			if (Editor != null && FrameView != null)
				Editor.UpdateToolbar(FrameView);
		}

		/// <summary>
		/// Entfernt die zusätzlichen Bobs eines Gadgets.
		/// </summary>
		public void ClearExtraBobs(GadgetBase g)
		{
			bool changed = false;
			if (g.ExtraBobs.Count > 0)
			{
				g.ExtraBobs.Clear();
				changed = true;
			}
			if (changed)
				Invalidate();
		}

		/// <summary>
		/// Fügt einem Gadget einen zusätzlichen Bob hinzu.
		/// </summary>
		public void AddExtraBob(GadgetBase g, PaintFrameViewBobsComponent.Bob bob)
		{
			bool changed = false;
			// A bob already in ExtraBobs is ignored, and only a real addition triggers a repaint.
			if (!g.ExtraBobs.Contains(bob))
			{
				g.ExtraBobs.Add(bob);
				changed = true;
			}
			if (changed)
				Invalidate();
		}

		/// <summary>
		/// Record-Modus aktivieren (nur selektierte Gadgets) bzw. für alle Gadgets deaktivieren.
		/// </summary>
		public void SetActivateRecordMode(bool active)
		{
			// Activating affects only selected gadgets, while deactivating clears all of them. For
			// example, with three gadgets of which two are selected, true sets two and false
			// clears all three. RecordModeActive takes the new value in both cases.
			bool changed = false;
			if (active)
			{
				foreach (GadgetBase gadget in Gadgets)
				{
					if (gadget.Selected && gadget.RecordMode != active)
					{
						gadget.RecordMode = active;
						changed = true;
					}
				}
			}
			else
			{
				foreach (GadgetBase gadget in Gadgets)
				{
					if (gadget.RecordMode != active)
					{
						gadget.RecordMode = active;
						changed = true;
					}
				}
			}
			RecordModeActive = active;
			if (changed)
				Invalidate();
		}

		/// <summary>
		/// TeachIn-Modus setzen.
		/// </summary>
		public void SetTeachInMode(bool v)
		{
			if (TeachInMode != v)
			{
				TeachInMode = v;
				// Leaving teach-in stops any active recording before the gadget flags are
				// recomputed.
				if (!TeachInMode)
					StopOrientationRecording();

				foreach (GadgetBase gadget in Gadgets)
					gadget.TeachInMode = TeachInMode && gadget.Selected && !gadget.Locked;
				Invalidate();
			}
		}

		/// <summary>
		/// Objekt rotieren.
		/// </summary>
		public void RotateObject(float rad)
		{
			// With no Editor the call is ignored; the same holds for ScaleObject.
			Editor?.OnRotate(FrameView, rad);
		}

		/// <summary>
		/// Objekt skalieren.
		/// </summary>
		public void ScaleObject(float sx, float sy)
		{
			// The two scale factors are passed to the editor packed as one PointF.
			Editor?.OnScale(FrameView, new PointF(sx, sy));
		}

		private void SetEncloseGadgetBoxVisible(bool visible)
		{
			foreach (GadgetBase gadget in Gadgets)
				gadget.EncloseBoxVisible = visible;
		}

		private void SetGadgetEnabled(bool set)
		{
			// The flag is stored, and the shape and edit bobs of every existing gadget are
			// switched on or off.
			mGadgetEnabled = set;
			foreach (GadgetBase gadget in Gadgets)
			{
				gadget.ShapeBobs.Enabled = set;
				gadget.EditBobs.Enabled = set;
			}
		}

		private void AddControl(Control ctrl)
		{
			// Focus goes back to the frame view after the control is added.
			FrameView.Controls.Add(ctrl);
			FrameView.Focus();
		}

		private void RemoveControl(Control ctrl)
		{
			// Tolerates a missing frame view, a null control, or a control that is not a child.
			if (FrameView != null && ctrl != null && FrameView.Controls.Contains(ctrl))
				FrameView.Controls.Remove(ctrl);
		}

		private void TogglePlayback()
		{
			// Playback and clip navigation calls below do nothing when the service or MediaBin is
			// null.
			PlaybackService?.TogglePlayback();
		}

		private void StopPlayback()
		{
			PlaybackService?.Stop();
		}

		private void StartPlayback()
		{
			PlaybackService?.Play();
		}

		private void SelectPredOrFirstClip()
		{
			MediaBin?.SelectPredOrFirstClip();
		}

		private void SelectNextOrFirstClip()
		{
			MediaBin?.SelectNextOrFirstClip();
		}

		private void Gadgets_ItemInserted(object sender, ContainerCollectionItemEventArgs<GadgetBase> e)
		{
			// Each gadget's edit, shape and extra bobs are registered as groups, so the bobs
			// component paints and hit-tests them.
			paintFrameViewBobs.BobGroups.Add(e.Item.EditBobs);
			paintFrameViewBobs.BobGroups.Add(e.Item.ShapeBobs);
			paintFrameViewBobs.BobGroups.Add(e.Item.ExtraBobs);
		}

		private void Gadgets_ItemRemoved(object sender, ContainerCollectionItemEventArgs<GadgetBase> e)
		{
			// The caret is cleared so it never refers to a gadget that has been removed.
			if (e.Item == CaretGadget)
				CaretGadget = null;

			paintFrameViewBobs.BobGroups.RemoveIfExists(e.Item.EditBobs);
			paintFrameViewBobs.BobGroups.RemoveIfExists(e.Item.ShapeBobs);
			paintFrameViewBobs.BobGroups.RemoveIfExists(e.Item.ExtraBobs);
			// The removed gadget is disposed here, so callers must not use it after removal.
			e.Item.Dispose();
		}

		private void PaintFrameViewBobs_BeginDrag(object sender, PaintFrameViewBobsComponent.BobDragArgs e)
		{
			foreach (GadgetBase gadget in Gadgets)
			{
				int index = gadget.EditBobs.IndexOfHighestSelectedBob(true);
				// Bobs are added to EditingBobs for every selected index, including zero, matching
				// the Editing flag below.
				if (index >= 0)
				{
					// The highest selected bob is added first, then the whole group; because the
					// add skips duplicates, the selected bob sits ahead of its siblings in
					// EditingBobs.
					paintFrameViewBobs.EditingBobs.AddIfNotExists(gadget.EditBobs[index]);
					paintFrameViewBobs.EditingBobs.AddRangeIfNotExists(gadget.EditBobs);
				}
				// Editing is true exactly for gadgets that have a selected edit bob.
				gadget.Editing = index >= 0;
			}
			UpdateGadgetHoverByKnobs();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_Drag(object sender, PaintFrameViewBobsComponent.BobDragArgs e)
		{
			// The unit pixel and the transformer are computed once per drag step and shared by all
			// gadgets.
			PointF unitPixel = GetUnitPixel();
			OrientationTransformer ot = CreateOrientationTransformer(false);
			foreach (GadgetBase g in Gadgets)
			{
				// Only the first selected edit bob of each gadget drives the drag, and its Tag
				// must be a GadgetKnobID.
				int i = g.EditBobs.IndexOfSelectedBob(true);
				if (i >= 0)
				{
					GadgetKnobID k = (GadgetKnobID)g.EditBobs[i].Tag;
					// DragKnob returns true when it moved something; only then are the bounds
					// event and the repaint raised.
					if (k.Gadget.DragKnob(ot, k.KnobID, unitPixel, e.LastPosition, e.NewPosition, e.CursorMode))
					{
						OnGadgetBoundsChanged(new GadgetEventArgs(k.Gadget));
						paintFrameViewBobs.Invalidate();
					}
				}
			}
		}

		private void PaintFrameViewBobs_EndDrag(object sender, PaintFrameViewBobsComponent.BobDragArgs e)
		{
			// Editing is cleared on every gadget when the drag ends.
			foreach (GadgetBase gadget in Gadgets)
				gadget.Editing = false;
			UpdateGadgetHoverByKnobs();
			OnGadgetStatusChanged(EventArgs.Empty);
			paintFrameViewBobs.Invalidate();
		}

		private void PaintFrameViewBobs_BobSelectedChanged(object sender, EventArgs e)
		{
			UpdateGadgetSelectionByKnobs();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_BobHoverChanged(object sender, EventArgs e)
		{
			UpdateGadgetHoverByKnobs();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_MouseEnter(object sender, EventArgs e)
		{
			MouseInnerControl = true;
			UpdateGadgetAfterMouseInnerControlChanged();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_MouseLeave(object sender, EventArgs e)
		{
			// MouseLeave can fire when the pointer moves onto a child control, for example one
			// added through AddControl, that still lies inside the frame view. Checking the real
			// pointer position against ClientRectangle keeps MouseInnerControl true in that case.
			// Listeners are notified only when the state actually changes.
			bool inner = false;
			if (FrameView != null)
			{
				if (FrameView.ClientRectangle.Contains(FrameView.PointToClient(Control.MousePosition)))
					inner = true;
			}
			if (MouseInnerControl != inner)
			{
				MouseInnerControl = inner;
				UpdateGadgetAfterMouseInnerControlChanged();
				OnGadgetStatusChanged(EventArgs.Empty);
			}
		}

		private void PaintFrameViewBobs_Enter(object sender, EventArgs e)
		{
			Focused = true;
			UpdateGadgetAfterFocusedChanged();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_Leave(object sender, EventArgs e)
		{
			Focused = false;
			UpdateGadgetAfterFocusedChanged();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_Delete(object sender, EventArgs e)
		{
			DeleteSelectedAndNotLockedGadget();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		private void PaintFrameViewBobs_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
		{
			// Marking these keys as input keys lets them reach KeyDown instead of being handled as
			// dialog or navigation keys. The track keys are claimed only when a MediaBin exists.
			switch (e.KeyCode)
			{
				case Keys.Space:
				case Keys.MediaStop:
				case Keys.MediaPlayPause:
				case Keys.Play:
					e.IsInputKey = true;
					break;
				case Keys.MediaNextTrack:
				case Keys.MediaPreviousTrack:
					if (MediaBin != null)
						e.IsInputKey = true;
					break;
			}
		}

		private void PaintFrameViewBobs_KeyDown(object sender, KeyEventArgs e)
		{
			// Return also toggles playback even though PreviewKeyDown does not mark it. Setting
			// SuppressKeyPress prevents a following KeyPress for each key that is handled here.
			switch (e.KeyCode)
			{
				case Keys.Return:
				case Keys.Space:
				case Keys.MediaPlayPause:
					e.Handled = true;
					e.SuppressKeyPress = true;
					TogglePlayback();
					break;
				case Keys.Play:
					e.Handled = true;
					e.SuppressKeyPress = true;
					StartPlayback();
					break;
				case Keys.MediaStop:
					e.Handled = true;
					e.SuppressKeyPress = true;
					StopPlayback();
					break;
				case Keys.MediaPreviousTrack:
					SelectPredOrFirstClip();
					e.Handled = true;
					e.SuppressKeyPress = true;
					break;
				case Keys.MediaNextTrack:
					SelectNextOrFirstClip();
					e.Handled = true;
					e.SuppressKeyPress = true;
					break;
			}
		}

		private void PaintFrameViewBobs_BobEdit(object sender, PaintFrameViewBobsComponent.BobEditArgs e)
		{
			PointF unitPixel = GetUnitPixel();
			// e.Alternate selects which transformer variant is used for this edit.
			OrientationTransformer ot = CreateOrientationTransformer(e.Alternate);
			foreach (GadgetBase g in Gadgets)
			{
				int i = g.EditBobs.IndexOfSelectedBob(true);
				if (i >= 0)
				{
					GadgetKnobID k = (GadgetKnobID)g.EditBobs[i].Tag;
					bool modified = false;
					// Size edits use the whole Delta, while rotate edits use only Delta.X; any
					// other edit type leaves modified false.
					switch (e.Type)
					{
						case PaintFrameViewBobsComponent.BobEditType.Size:
							modified = k.Gadget.ModifySize(ot, unitPixel, e.Delta);
							break;
						case PaintFrameViewBobsComponent.BobEditType.Rotate:
							modified = k.Gadget.ModifyRotate(ot, unitPixel, e.Delta.X);
							break;
					}
					if (modified)
					{
						OnGadgetBoundsChanged(new GadgetEventArgs(k.Gadget));
						paintFrameViewBobs.Invalidate();
					}
				}
			}
		}

		private void PaintFrameViewBobs_DisplayPropertyChanged(object sender, EventArgs e)
		{
			PointF unitPixel = GetUnitPixel();
			OrientationTransformer ot = CreateOrientationTransformer(false);
			// After a display property change, every gadget's shapes are rebuilt with the new unit
			// pixel and transformer; no Invalidate is issued here.
			foreach (GadgetBase g in Gadgets)
				g.UpdateShapes(ot, unitPixel);
		}

		private void PaintFrameViewBobs_PlayingChanged(object sender, EventArgs e)
		{
			// The local Playing flag mirrors MediaProperty.Playing before the gadgets are updated.
			Playing = MediaProperty.Playing;
			UpdateGadgetAfterPlayingChanged();
			OnGadgetStatusChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// PrvDispose runs only on an explicit dispose with an existing container; base.Dispose
			// always runs.
			if (disposing && components != null)
			{
				PrvDispose();
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the container that owns paintFrameViewBobs, so components.Dispose in Dispose
		/// also disposes it. All event handlers are attached between BeginInit and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.paintFrameViewBobs = new melveLia.VidInpaintUI.PaintFrameViewBobsComponent(this.components);
			((System.ComponentModel.ISupportInitialize)(this.paintFrameViewBobs)).BeginInit();
			// 
			// paintFrameViewBobs
			// 
			this.paintFrameViewBobs.FrameView = null;
			this.paintFrameViewBobs.KeyDown += new System.Windows.Forms.KeyEventHandler(this.PaintFrameViewBobs_KeyDown);
			this.paintFrameViewBobs.MouseLeave += new System.EventHandler(this.PaintFrameViewBobs_MouseLeave);
			this.paintFrameViewBobs.BeginDrag += new System.EventHandler<melveLia.VidInpaintUI.PaintFrameViewBobsComponent.BobDragArgs>(this.PaintFrameViewBobs_BeginDrag);
			this.paintFrameViewBobs.BobHoverChanged += new System.EventHandler(this.PaintFrameViewBobs_BobHoverChanged);
			this.paintFrameViewBobs.Leave += new System.EventHandler(this.PaintFrameViewBobs_Leave);
			this.paintFrameViewBobs.MouseEnter += new System.EventHandler(this.PaintFrameViewBobs_MouseEnter);
			this.paintFrameViewBobs.Delete += new System.EventHandler(this.PaintFrameViewBobs_Delete);
			this.paintFrameViewBobs.BobSelectedChanged += new System.EventHandler(this.PaintFrameViewBobs_BobSelectedChanged);
			this.paintFrameViewBobs.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.PaintFrameViewBobs_PreviewKeyDown);
			this.paintFrameViewBobs.Enter += new System.EventHandler(this.PaintFrameViewBobs_Enter);
			this.paintFrameViewBobs.PlayingChanged += new System.EventHandler(this.PaintFrameViewBobs_PlayingChanged);
			this.paintFrameViewBobs.Drag += new System.EventHandler<melveLia.VidInpaintUI.PaintFrameViewBobsComponent.BobDragArgs>(this.PaintFrameViewBobs_Drag);
			this.paintFrameViewBobs.BobEdit += new System.EventHandler<melveLia.VidInpaintUI.PaintFrameViewBobsComponent.BobEditArgs>(this.PaintFrameViewBobs_BobEdit);
			this.paintFrameViewBobs.DisplayPropertyChanged += new System.EventHandler(this.PaintFrameViewBobs_DisplayPropertyChanged);
			this.paintFrameViewBobs.EndDrag += new System.EventHandler<melveLia.VidInpaintUI.PaintFrameViewBobsComponent.BobDragArgs>(this.PaintFrameViewBobs_EndDrag);
			((System.ComponentModel.ISupportInitialize)(this.paintFrameViewBobs)).EndInit();
		}

		/// <summary>
		/// Zusätzliche Darstellungsoptionen
		/// </summary>
		public struct ExtraStyle
		{
			/// <summary>
			/// These static colours are shared by all bobs; for example, the normal fill is Silver
			/// with alpha 110 and the gray fill is Silver with alpha 40.
			/// </summary>
			public static Color NormalFillColor = Color.FromArgb(110, Color.Silver);
			public static Color SelectFillColor = Color.FromArgb(130, Color.Gold);
			public static Color RecordFillColor = Color.Transparent;
			public static Color RecordContourColor = Color.FromArgb(255, Color.Red);
			public static Color TapedFillColor = Color.Transparent;
			public static Color TapedContourColor = Color.FromArgb(255, Color.OrangeRed);
			public static Color GrayFillColor = Color.FromArgb(40, Color.Silver);
			public static Color GrayContourColor = Color.FromArgb(255, Color.Silver);

			/// <summary>
			/// The per-instance flags that ShapeBob.ApplyStyle reads.
			/// </summary>
			public RecordModeType RecordMode;
			public bool GrayMode;
			public bool InvisibleMode;
			public bool Selected;

		}

		/// <summary>
		/// Base for shape bobs that are painted through their fixed LayerOrientation. It holds the
		/// colours, dash and hatch style, and BoldSize that ApplyStyle and the paint overrides of
		/// subclasses read.
		/// </summary>
		public class ShapeBob : PaintFrameViewBobsComponent.Bob
		{
			/// <summary>
			/// Orientation, die bei Transform verwendet wird.
			/// </summary>
			public LayerOrientation Orientation { get; private set; }

			/// <summary>
			/// Hatchmuster des Shape-Fills. Bei HatchStyle.Horizontal
			/// wird solide gefüllt.
			/// </summary>
			public HatchStyle FillHatchStyle;

			/// <summary>
			/// Fillfarbe
			/// </summary>
			public Color FillColor = ExtraStyle.NormalFillColor;

			/// <summary>
			/// Konturfarbe des Shapes.
			/// </summary>
			public Color ContourColor = Color.Transparent;

			/// <summary>
			/// Linienstil des Shape-Kontur.
			/// </summary>
			public DashStyle ContourDashStyle = DashStyle.Dash;

			/// <summary>
			/// Ctor
			/// </summary>
			public ShapeBob(LayerOrientation ori)
			{
				// Orientation can be set only here, so it stays fixed for the life of the bob.
				Orientation = ori;
			}

			/// <summary>
			/// Fillung verbreitern. Vorzeichen gibt die Richtung in Pixel an.
			/// </summary>
			public float BoldSize;

			/// <summary>
			/// Scales only the alpha channel: for example, alpha 110 with opacity 0.5 gives
			/// (int)55.0 = 55. The product must stay within 0..255, because Color.FromArgb rejects
			/// values outside that range.
			/// </summary>
			public static Color OpacityColorFrom(Color color, float opacity)
			{
				return Color.FromArgb((int)(opacity * color.A), color);
			}

			/// <summary>
			/// Zusätzliche Fargramstellung abhängig vom Record-Modus.
			/// </summary>
			public void ApplyStyle(ExtraStyle style)
			{

				// Invisible mode changes only the dash and hatch patterns; the colours are chosen
				// below.
				if (style.InvisibleMode)
				{
					ContourDashStyle = DashStyle.Dot;
					FillHatchStyle = HatchStyle.DiagonalCross;
				}

				// TapedTeachIn gets a transparent fill with an orange-red contour, and any other
				// non-off record mode gets a transparent fill with a red contour.
				if (style.RecordMode != RecordModeType.Off)
				{
					if (style.RecordMode == RecordModeType.TapedTeachIn)
					{
						FillColor = ExtraStyle.TapedFillColor;
						ContourColor = ExtraStyle.TapedContourColor;
					}
					else
					{
						FillColor = ExtraStyle.RecordFillColor;
						ContourColor = ExtraStyle.RecordContourColor;
					}

					// A solid contour is used only for TapedTeachIn, and only when invisible mode
					// has not already set dots.
					if (!style.InvisibleMode && (style.RecordMode == RecordModeType.TapedTeachIn))
						ContourDashStyle = DashStyle.Solid;

				}
				else
				{
					// Outside record mode, gray wins over selection; the non-gray branch changes
					// only the fill and leaves ContourColor as it was.
					if (style.GrayMode)
					{
						FillColor = ExtraStyle.GrayFillColor;
						ContourColor = ExtraStyle.GrayContourColor;
					}
					else
						FillColor = style.Selected ? ExtraStyle.SelectFillColor : ExtraStyle.NormalFillColor;
				}

			}

			/// <summary>
			/// Transformation durchführen. 
			/// </summary>
			public void TransformPoints(OrientationTransformer ot, PointF[] p)
			{
				ot.TransformPoints(Orientation, p);
			}

			/// <summary>
			/// Erzeugt einen neuen Brush für die Füllung.
			/// </summary>
			protected Brush CreateFillBrush(Color color)
			{
				// HatchStyle.Horizontal is the enum's default value, so it serves as the marker
				// for a solid fill; a bob fills solid unless something such as invisible mode sets
				// another hatch.
				if (FillHatchStyle != HatchStyle.Horizontal)
					return new HatchBrush(FillHatchStyle, color, Color.Transparent);
				else
					return new SolidBrush(color);
			}

			/// <summary>
			/// Die Koordinaten bzw. den Vektor verbreitern.
			/// </summary>
			public void BoldPoints(PointF[] p)
			{
				// Sizes within 0.001 of zero are ignored.
				if (Math.Abs(BoldSize) > 0.001f)
				{
					// Only a positive hull orientation result is widened, and a result of 1 flips
					// the sign of the offset.
					int ori = HullUtil.ConvexHullOrientation(p);
					if (ori > 0)
					{
						int j = p.Length;

						Point3D[] p3d = new Point3D[j];
						// The points are lifted to 3D with z = 0 so that GetEdgeHalfAngleSlopes
						// can compute one slope per vertex.
						for (int i = 0; i < j; i++)
							p3d[i] = new Point3D(p[i].X, p[i].Y, 0);

						Point3D[] slope = HullUtil.GetEdgeHalfAngleSlopes(p3d);

						float s = BoldSize;
						if (ori == 1) s = -s;

						// add bolder to vector
						for (int i = 0; i < j; i++)
							p[i] = (PointF)((Point2D)p[i] + slope[i].ToXY() * s);
					}
				}
			}

			/// <summary>
			/// Enthält die aktuelle Orientation eine Flipstellung welche sichtbar ist.
			/// </summary>
			public bool CheckVisible(OrientationTransformer ot)
			{
				return ot.CheckVisible(Orientation);
			}

		}

		/// <summary>
		/// Eigenes ShapeBob für Linien
		/// </summary>
		public class LinesShapeBob : ShapeBob
		{
			/// <summary>
			/// Points des Vektors
			/// </summary>
			public PointF[] Points;

			/// <summary>
			/// Zeichenbreite.
			/// </summary>
			public float FgPenSize = 1;

			/// <summary>
			/// Ctor
			/// </summary>
			public LinesShapeBob(LayerOrientation ori)
				: base(ori)
			{
			}

			/// <summary>
			/// Draws the points as an open polyline in FillColor; ContourColor is not used by this
			/// type.
			/// </summary>
			public override void OnPaint(PaintFrameViewBobsComponent.BobGraphics bg)
			{
				if (Points == null)
					return;

				// Points are copied so the transforms below never change the stored world
				// coordinates.
				PointF[] p = new PointF[Points.Length];
				Points.CopyTo(p, 0);

				if (CheckVisible(bg.OrientationTransform))
				{
					TransformPoints(bg.OrientationTransform, p);
					bg.WorldToDisplayTransform.TransformPoints(p);

					if (FillColor != Color.Transparent)
					{
						// Line width follows the orientation scale relative to the world pixel
						// size. For example, FgPenSize 1, scale (2,2) and unit pixel (0.01,0.01)
						// give sqrt(4 / 0.0001) = 200.
						float pen_thickness = FgPenSize * (float)Math.Sqrt((Orientation.Scale.X * Orientation.Scale.Y)/(bg.WorldUnitPixel.X * bg.WorldUnitPixel.Y));
						using (Pen fill = new Pen(OpacityColorFrom(FillColor, Opacity * bg.Opacity), pen_thickness))
						{
							fill.DashCap = DashCap.Round;
							fill.StartCap = LineCap.Round;
							fill.EndCap = LineCap.Round;
							fill.LineJoin = LineJoin.Round;
							bg.Graphics.DrawLines(fill, p);
						}
					}
				}
			}
		}

		/// <summary>
		/// Dauerhaft eingeblendetes Polygon. WorldCoord.
		/// </summary>
		public class PolygonShapeBob : ShapeBob
		{
			/// <summary>
			/// Points des Vektors in World-Coord
			/// </summary>
			public PointF[] Points;

			/// <summary>
			/// Strichbreite der Kontur.
			/// </summary>
			public float ContourSize = 2;

			/// <summary>
			/// Ctor
			/// </summary>
			public PolygonShapeBob(LayerOrientation ori)
				: base(ori)
			{
			}

			public override void OnPaint(PaintFrameViewBobsComponent.BobGraphics bg)
			{
				if (Points == null)
					return;

				PointF[] p = new PointF[Points.Length];
				Points.CopyTo(p, 0);

				if (CheckVisible(bg.OrientationTransform))
				{
					TransformPoints(bg.OrientationTransform, p);
					// Widening happens after the orientation transform and before the display
					// transform, so BoldSize offsets are applied in world space.
					BoldPoints(p);
					bg.WorldToDisplayTransform.TransformPoints(p);

					if (FillColor != Color.Transparent)
					{
						using (Brush fill = CreateFillBrush(OpacityColorFrom(FillColor, Opacity * bg.Opacity)))
							bg.Graphics.FillPolygon(fill, p);
					}

					if (ContourColor != Color.Transparent)
					{
						using (Pen cont = new Pen(OpacityColorFrom(ContourColor, Opacity * bg.Opacity), ContourSize))
						{
							cont.DashStyle = ContourDashStyle;
							bg.Graphics.DrawPolygon(cont, p);
						}
					}
				}
			}
		}

		/// <summary>
		/// Dauerhaft eingeblendetes Rechteck. WorldCoord.
		/// </summary>
		public class RectangleShapeBob : ShapeBob
		{
			/// <summary>
			/// LT-Point des Vektors
			/// </summary>
			public PointF LT;

			/// <summary>
			/// RB-Point des Vektors
			/// </summary>
			public PointF RB;

			/// <summary>
			/// Strichbreite der Kontur.
			/// </summary>
			public float ContourSize = 2;

			/// <summary>
			/// Ctor
			/// </summary>
			public RectangleShapeBob(LayerOrientation ori)
				: base(ori)
			{
			}

			public override void OnPaint(PaintFrameViewBobsComponent.BobGraphics bg)
			{
				// A rectangle whose corners are swapped on either axis is not drawn.
				if (LT.X > RB.X || LT.Y > RB.Y)
					return;

				PointF[] p = new PointF[] { new PointF(LT.X, LT.Y), new PointF(RB.X, LT.Y), new PointF(RB.X, RB.Y), new PointF(LT.X, RB.Y) };

				if (CheckVisible(bg.OrientationTransform))
				{
					TransformPoints(bg.OrientationTransform, p);
					bg.WorldToDisplayTransform.TransformPoints(p);

					if (FillColor != Color.Transparent)
					{
						using (Brush fill = CreateFillBrush(OpacityColorFrom(FillColor, Opacity * bg.Opacity)))
							bg.Graphics.FillPolygon(fill, p);
					}

					if (ContourColor != Color.Transparent)
					{
						using (Pen cont = new Pen(OpacityColorFrom(ContourColor, Opacity * bg.Opacity), ContourSize))
						{
							cont.DashStyle = ContourDashStyle;
							bg.Graphics.DrawPolygon(cont, p);
						}
					}
				}

			}

			/// <summary>
			/// Tests against the untransformed LT/RB rectangle in world coordinates and returns 0
			/// inside and float.MaxValue outside. For example, LT (0,0) and RB (2,1) hit at
			/// (1,0.5); RectangleF.Contains excludes the right and bottom edges, so (2,0.5) misses.
			/// </summary>
			public override float HitTestDistance(PaintFrameViewBobsComponent.HitTestArgs args)
			{
				RectangleF r = new RectangleF(LT.X, LT.Y, RB.X - LT.X, RB.Y - LT.Y);
				if (!r.Contains(args.WorldPosition))
					return float.MaxValue;

				return 0.0f;
			}
		}

	}
}
