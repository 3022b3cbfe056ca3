/*
 * Runs shape editing on a linked frame view. The current edit mode picks an editor, which is
 * installed into the FrameViewControl, and editing activity is passed on through this component's
 * events. It also holds the gadget and detection collections. For each orientation gadget it works
 * out bob marking, visibility and opacity from selection, hover, editing, record state and
 * DisplayShape, then invalidates the bob component. Record state goes through SetRMode and
 * SetTrackerActive, which share a re-entry counter with the orientation-recording handler.
 * Initialized gates editor installation and most side effects between BeginInit and EndInit.
 */
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.Math3D;

namespace melveLia.VidInpaintUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

	public partial class PaintFrameViewShapesComponent : Component, ISupportInitialize
	{
		#region declarations

		/// <summary>
		/// While this is nonzero, VidInpaintMediaService_OrientationRecordingChanged does nothing,
		/// so a recording change raised while SetTrackerActive runs cannot re-enter it.
		/// </summary>
		private int TrackerActiveNotifyDisableCount;
		/// <summary>
		/// Read only by UpdateGadgetVisibleBobs, where a false value puts every gadget into low
		/// profile.
		/// </summary>
		private bool Focused;
		private bool Playing;
		/// <summary>
		/// When true, edit and shape bobs stay enabled only on gadgets that are themselves in
		/// record mode.
		/// </summary>
		private bool RecordModeActive;

		/// <summary>
		/// Starts true, so a component built in code without BeginInit/EndInit acts at once.
		/// BeginInit clears it, and while it is false the Editor setter ignores assignments and
		/// most change side effects are skipped.
		/// </summary>
		private bool Initialized = true;

		private System.ComponentModel.IContainer components;
		private PaintFrameViewBobsComponent paintFrameViewBobs;

		#region events

		public event EventHandler EditModeChanged;
		public event EventHandler DotSizeChanged;
		public event EventHandler BeginEdit;
		public event EventHandler EndEdit;
		public event EventHandler<ShapesEventArgs> AddShape;
		public event EventHandler CaretGadgetChanged;
		public event EventHandler GadgetSelectionChanged;
		public event EventHandler<GadgetEventArgs> GadgetBoundsChanged;
		public event EventHandler<GadgetEventArgs> DeleteGadget;
		public event EventHandler GadgetStatusChanged;
		public event EventHandler<MoveTimeArgs> MoveTime;
		public event EventHandler ParamPlus;
		public event EventHandler ParamMinus;
		public event EventHandler<BoolArgs> ParamVisible;
		public event EventHandler<TrackerActiveArgs> TrackerActive;
		public event EventHandler<BoolArgs> TapedActive;
		public event EventHandler<BoolArgs> ShowFeatures;

		#endregion

		#region property fields

		private readonly GadgetCollection mGadgets = new GadgetCollection();
		private readonly DetectionObjectCollection mDetectionObjects = new DetectionObjectCollection();

		private FrameViewControl mFrameView;

		private MediaPlaybackComponent mPlaybackService;
		private MediaPropertyComponent mMediaProperty;
		private MediaBinComponent mMediaBin;
		private VidInpaintServive.VidInpaintMediaServiceComponent mVidInpaintMediaService;

		private bool mGadgetEnabled = true;
		private EditorBase mEditor;
		private EditModeType mEditMode;
		private float mDotSize = 5f;
		private GadgetBase mCaretGadget;
		private bool mShowSolidShapes = true;

		[Browsable(false)]
		public DisplayShapeType DisplayShape;

		/// <summary>
		/// Picks one of two visibility and opacity branches in UpdateGadgetVisibleBobs.
		/// </summary>
		private bool MouseInnerControl = true;

		private RecordModeType mRMode;
		private bool mTeachInMode;
		private bool mTapedMode;

		#endregion

		#endregion

		public PaintFrameViewShapesComponent()
		{
			InitializeComponent();
			PrvInit();
		}

		public PaintFrameViewShapesComponent(IContainer container)
		{
			// Registers with the container so it is disposed along with it.
			container.Add(this);
			InitializeComponent();
			PrvInit();
		}

		private void PrvInit()
		{
			DisplayShape = DisplayShapeType.Always;
			mGadgets.ItemRemoved += Gadgets_ItemRemoved;
			mGadgets.ItemInserted += Gadgets_ItemInserted;
		}

		/// <summary>
		/// Clears the collections while the insert and remove handlers are still attached, then
		/// unhooks them and drops every event subscriber. It sets Editor to null before FrameView,
		/// so the editor is uninstalled and taken off the view's list while the view is still
		/// linked. Setting the media service to null unsubscribes its recording handler.
		/// </summary>
		private void PrvDispose()
		{
			mGadgets.Clear();
			mDetectionObjects.Clear();

			mGadgets.ItemRemoved -= Gadgets_ItemRemoved;
			mGadgets.ItemInserted -= Gadgets_ItemInserted;

			EditModeChanged = null;
			DotSizeChanged = null;
			BeginEdit = null;
			EndEdit = null;
			AddShape = null;
			CaretGadgetChanged = null;
			GadgetSelectionChanged = null;
			GadgetBoundsChanged = null;
			DeleteGadget = null;
			GadgetStatusChanged = null;
			MoveTime = null;
			ParamPlus = null;
			ParamMinus = null;
			ParamVisible = null;
			TrackerActive = null;
			TapedActive = null;
			ShowFeatures = null;

			Editor = null;
			FrameView = null;
			PlaybackService = null;
			MediaProperty = null;
			MediaBin = null;
			VidInpaintMediaService = null;
		}


		void System.ComponentModel.ISupportInitialize.BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// Initialized must be true before EditMode is set, because the Editor setter returns early
		/// while it is false.
		/// </summary>
		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			Initialized = true;
			if (!DesignMode)
			{
				EditMode = EditModeType.Gadget;
			}
		}

		/// <summary>
		/// For example, "F5" becomes two line breaks followed by "[F5]", which is appended to a
		/// tooltip text.
		/// </summary>
		private static string ShortKeyToolTip(string k) { return "\n\n[" + k + "]"; }
		private static string ShortKeyToolTip(Keys k) { return ShortKeyToolTip(Medulla.ShortKeyText(k)); }

		// for use in FrameView
		#region FrameView helpers

		internal static void DisplayToWorldPoints(FrameViewControl view, PointF[] pts) { view.TransformPoints(FrameViewControl.TranslationMode.DisplayToWorld, pts); }
		/// <summary>
		/// Each helper forwards to the view's TransformPoint or TransformPoints with a fixed
		/// TranslationMode.
		/// </summary>
		internal static PointF DisplayToWorldPoint(FrameViewControl view, PointF pts) { return view.TransformPoint(FrameViewControl.TranslationMode.DisplayToWorld, pts); }
		internal static void WorldToDisplayPoints(FrameViewControl view, PointF[] pts) { view.TransformPoints(FrameViewControl.TranslationMode.WorldToDisplay, pts); }
		internal static PointF WorldToDisplayPoint(FrameViewControl view, PointF pts) { return view.TransformPoint(FrameViewControl.TranslationMode.WorldToDisplay, pts); }

		/// <summary>
		/// Returns a transformer bound to one view and one direction, for converting many points
		/// without passing the mode each time.
		/// </summary>
		internal static FrameViewControl.PointTransformer CreatePointTransformer(FrameViewControl view, FrameViewControl.TranslationMode mode) { return new FrameViewControl.PointTransformer(view, mode); }
		internal static FrameViewControl.PointTransformer CreateDisplayToWorldTransformer(FrameViewControl view) { return CreatePointTransformer(view, FrameViewControl.TranslationMode.DisplayToWorld); }
		internal static FrameViewControl.PointTransformer CreateWorldToDisplayTransformer(FrameViewControl view) { return CreatePointTransformer(view, FrameViewControl.TranslationMode.WorldToDisplay); }

		#endregion

		#region on events

		/// <summary>
		/// The editor is told first, and only when initialized and linked to a view; subscribers
		/// hear of the change afterwards.
		/// </summary>
		public void OnGadgetSelectionChanged(EventArgs e)
		{
			if (Initialized && Editor != null && FrameView != null)
			{
				Editor.OnSelectedGadgetChanged(FrameView);
			}

			GadgetSelectionChanged?.Invoke(this, e);
		}

		public void OnCaretGadgetChanged(EventArgs e)
		{
			CaretGadgetChanged?.Invoke(this, e);
		}

		/// <summary>
		/// A missing Transformer is filled with CreateOrientationTransformer(false) before
		/// subscribers see the event.
		/// </summary>
		public void OnAddShape(ShapesEventArgs e)
		{
			if (e.Transformer == null)
			{
				e.Transformer = CreateOrientationTransformer(false);
			}

			AddShape?.Invoke(this, e);
		}

		public void OnEndEdit(EventArgs e)
		{
			EndEdit?.Invoke(this, e);
		}

		public void OnBeginEdit(EventArgs e)
		{
			BeginEdit?.Invoke(this, e);
		}

		/// <summary>
		/// Unlike the selection and status notices, this one has no Initialized or FrameView check;
		/// the DotSize setter already tests Initialized.
		/// </summary>
		public void OnDotSizeChanged(EventArgs e)
		{
			Editor?.OnDotSizeChanged(FrameView);

			DotSizeChanged?.Invoke(this, e);
		}

		public void OnEditModeChanged(EventArgs e)
		{
			EditModeChanged?.Invoke(this, e);
		}

		public void OnGadgetBoundsChanged(GadgetEventArgs e)
		{
			GadgetBoundsChanged?.Invoke(this, e);
		}

		public void OnDeleteGadget(GadgetEventArgs e)
		{
			DeleteGadget?.Invoke(this, e);
		}

		/// <summary>
		/// Same order as OnGadgetSelectionChanged: the editor first, when initialized and linked,
		/// then subscribers.
		/// </summary>
		public void OnGadgetStatusChanged(EventArgs e)
		{
			if (Initialized && Editor != null && FrameView != null)
			{
				Editor.OnGadgetStatusChanged(FrameView);
			}

			GadgetStatusChanged?.Invoke(this, e);
		}

		public void OnMoveTime(MoveTimeArgs e)
		{
			MoveTime?.Invoke(this, e);
		}

		public void OnParamPlus(EventArgs e)
		{
			ParamPlus?.Invoke(this, e);
		}

		public void OnParamMinus(EventArgs e)
		{
			ParamMinus?.Invoke(this, e);
		}

		public void OnParamVisible(BoolArgs e)
		{
			ParamVisible?.Invoke(this, e);
		}

		public void OnTrackerActive(TrackerActiveArgs e)
		{
			TrackerActive?.Invoke(this, e);
		}

		public void OnTapedActive(BoolArgs e)
		{
			TapedActive?.Invoke(this, e);
		}

		public void OnShowFeatures(BoolArgs e)
		{
			ShowFeatures?.Invoke(this, e);
		}
		#endregion

		#region linking

		[Category("Linking")]
		public FrameViewControl FrameView
		{
			get { return mFrameView; }
			// Order matters here. The editor is taken off the old view's editor list, the view is
			// swapped and passed on to the bob component, and the editor is added to the new view
			// unless it is already there. Only when initialized is the editor told of the new
			// view.
			set
			{
				if (mFrameView != value)
				{
					if (mFrameView != null && Editor != null)
					{
						mFrameView.Editors.RemoveIfExists(Editor);
					}

					mFrameView = value;

					paintFrameViewBobs.FrameView = value;

					if (mFrameView != null && Editor != null && !mFrameView.Editors.Contains(mEditor))
					{
						mFrameView.Editors.Add(Editor);
					}
					if (Initialized && Editor != null)
					{
						Editor.OnViewChanged(mFrameView);
					}
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaPlaybackComponent), "null")]
		public MediaPlaybackComponent PlaybackService
		{
			get { return mPlaybackService; }
			set { mPlaybackService = value; }
		}

		/// <summary>
		/// Read by the frame and in/out helpers below, each of which does nothing while this is
		/// null.
		/// </summary>
		[Category("Linking")]
		[DefaultValue(typeof(MediaPropertyComponent), "null")]
		public MediaPropertyComponent MediaProperty
		{
			get { return mMediaProperty; }
			set { mMediaProperty = value; }
		}


		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent MediaBin
		{
			get { return mMediaBin; }
			set { mMediaBin = value; }
		}

		[Category("Linking")]
		public VidInpaintServive.VidInpaintMediaServiceComponent VidInpaintMediaService
		{
			get { return mVidInpaintMediaService; }
			// Moves the OrientationRecordingChanged subscription from the old service to the new
			// one; in the designer the new service is not subscribed.
			set
			{
				if (mVidInpaintMediaService != value)
				{
					if (mVidInpaintMediaService != null)
					{
						mVidInpaintMediaService.OrientationRecordingChanged -= VidInpaintMediaService_OrientationRecordingChanged;
					}

					mVidInpaintMediaService = value;

					if (mVidInpaintMediaService !=null && !Medulla.IsInDesigner)
					{
						mVidInpaintMediaService.OrientationRecordingChanged += VidInpaintMediaService_OrientationRecordingChanged;
					}
				}
			}
		}

		/// <summary>
		/// Reacts only when recording has stopped, resetting the tracker to None. The counter goes
		/// 0 to 1 here and 2 inside SetTrackerActive, so recording changes raised meanwhile are
		/// ignored.
		/// </summary>
		void VidInpaintMediaService_OrientationRecordingChanged(object sender, EventArgs e)
		{
			if (Initialized && !DesignMode && TrackerActiveNotifyDisableCount == 0)
			{
				try
				{
					TrackerActiveNotifyDisableCount++;

					if (!VidInpaintMediaService.IsOrientationRecording)
					{
						SetTrackerActive(TrackerActiveArgs.Mode.None);
					}
				}
				finally
				{
					TrackerActiveNotifyDisableCount--;
				}
			}
		}
		#endregion
		#region browsable

		[Browsable(false)]
		internal GadgetCollection Gadgets { get { return mGadgets; } }

		[Browsable(false)]
		internal DetectionObjectCollection DetectionObjects { get { return mDetectionObjects; } }


		/// <summary>
		/// Installing follows a fixed order. The old editor is removed from the view and
		/// uninstalled, then the new one is stored, the cursor is reset, and Install(this) runs
		/// before the editor joins the view's list and the view takes focus. While not initialized,
		/// assignments are dropped, not deferred.
		/// </summary>
		private EditorBase Editor
		{
			get { return mEditor; }
			set
			{
				if (!Initialized)
					return;
				if (mEditor != value)
				{
					if (mEditor != null && FrameView != null)
					{
						FrameView.Editors.RemoveIfExists(mEditor);
					}

					if (mEditor != null)
						mEditor.Uninstall();

					mEditor = value;

					if (FrameView != null)
						FrameView.ResetCursor();

					if (mEditor != null)
						mEditor.Install(this);

					if (mEditor != null && FrameView != null)
					{
						FrameView.Editors.Add(mEditor);

						FrameView.Focus();
					}
				}
			}
		}
		#endregion


		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EditModeType EditMode
		{
			get { return mEditMode; }
			// A new editor instance is created on every mode change, and unlisted modes clear it.
			// EndEdit is raised for the outgoing editor and BeginEdit for the incoming one, but
			// only when initialized. EditModeChanged is raised in every case. While not
			// initialized, only mEditMode is stored, because the Editor setter ignores the
			// assignment.
			set
			{
				if (mEditMode != value)
				{
					mEditMode = value;

					if (Initialized)
						if (Editor != null)
						{
							OnEndEdit(EventArgs.Empty);
						}

					switch (mEditMode)
					{
						default:
							Editor = null;
							break;

						case EditModeType.Gadget:
							Editor = new GadgetEditor();
							break;

						case EditModeType.Detection:
							Editor = new DetectionObjectEditor();
							break;

						case EditModeType.DrawStraightLineShape:
							Editor = new DrawStraightLineShapeEditor();
							break;

						case EditModeType.DrawLineShape:
							Editor = new DrawLineShapeEditor();
							break;

						case EditModeType.DrawRectangleShape:
							Editor = new DrawRectangleShapeEditor();
							break;

						case EditModeType.DrawPolygonShape:
							Editor = new DrawPolygonShapeEditor();
							break;

						case EditModeType.DrawEllipseShape:
							Editor = new DrawEllipseShapeEditor();
							break;
					}

					OnEditModeChanged(EventArgs.Empty);

					if (Initialized)
					{
						paintFrameViewBobs.Invalidate();

						if (FrameView != null)
							FrameView.ResetCursor();

						if (Editor != null)
						{
							OnBeginEdit(EventArgs.Empty);
						}
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public float DotSize
		{
			get { return mDotSize; }
			// The value is always stored; the editor notice and repaint are skipped before
			// initialization and in design mode.
			set
			{
				if (mDotSize != value)
				{
					mDotSize = value;

					if (Initialized && !DesignMode)
					{
						OnDotSizeChanged(EventArgs.Empty);
						paintFrameViewBobs.Invalidate();
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowSolidShapes
		{
			get { return mShowSolidShapes; }
			// Recomputes every gadget's bob visibility, because both visibility branches in
			// UpdateGadgetVisibleBobs depend on this flag.
			set
			{
				if (mShowSolidShapes != value)
				{
					mShowSolidShapes = value;

					if (Initialized && !DesignMode)
					{
						UpdateGadgetVisible();
						paintFrameViewBobs.Invalidate();
					}
				}
			}
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public GadgetBase CaretGadget
		{
			get { return mCaretGadget; }
			// CaretGadgetChanged is raised even before initialization; only the repaint waits for
			// runtime.
			set
			{
				if (mCaretGadget != value)
				{
					mCaretGadget = value;

					OnCaretGadgetChanged(EventArgs.Empty);

					if (Initialized && !DesignMode)
					{
						paintFrameViewBobs.Invalidate();
					}
				}
			}
		}

		/// <summary>
		/// Both collections belong to the bob component and are exposed without copying them here.
		/// </summary>
		[Browsable(false)]
		public PaintFrameViewBobsComponent.BobCollection MarkedBobs { get { return paintFrameViewBobs.MarkedBobs; } }

		[Browsable(false)]
		public PaintFrameViewBobsComponent.BobGroupCollection BobGroups { get { return paintFrameViewBobs.BobGroups; } }

		/// <summary>
		/// The private setter stores the value without raising any event; SetTrackerActive and
		/// SetRMode raise the notifications.
		/// </summary>
		public RecordModeType RMode
		{
			get { return mRMode; }
			private set
			{
				mRMode = value;
			}
		}

		public bool TapedMode
		{
			get { return mTapedMode; }
			// On a change it starts or stops orientation recording, then raises TapedActive with
			// the requested value.
			private set
			{
				if (mTapedMode != value)
				{
					if (value)
					{
						BeginOrientationRecording();
					}
					else
					{
						StopOrientationRecording();
					}

					OnTapedActive(new BoolArgs(value));
				}
			}
		}
		public bool TeachInMode
		{
			get { return mTeachInMode; }
			private set
			{
				mTeachInMode = value;
			}
		}


		/// <summary>
		/// Maps the requested tracker mode onto RMode. TeachIn and Tracking map directly; None,
		/// Apply, Abort and any other mode give Off. Toggle is rewritten first: from Off it becomes
		/// Tracking, otherwise None. TrackerActive carries the rewritten mode. TeachInMode and
		/// TapedMode then follow RMode != Off. When taped, FrameView must be linked, because it is
		/// focused without a null check.
		/// </summary>
		private void SetTrackerActive(TrackerActiveArgs.Mode m)
		{
			try
			{
				TrackerActiveNotifyDisableCount++;

				switch (m)
				{
					default:
						RMode = RecordModeType.Off;
						break;

					case TrackerActiveArgs.Mode.TeachIn:
						RMode = RecordModeType.TeachIn;
						break;

					case TrackerActiveArgs.Mode.Tracking:
						RMode = RecordModeType.Tracking;
						break;

					case TrackerActiveArgs.Mode.Toggle:
						// Example: RMode Tracking with Toggle rewrites m to None, so RMode becomes
						// Off and TrackerActive reports None.
						if (RMode == RecordModeType.Off)
							m = TrackerActiveArgs.Mode.Tracking;
						else
							m = TrackerActiveArgs.Mode.None;

						RMode = m == TrackerActiveArgs.Mode.Tracking ? RecordModeType.Tracking : RecordModeType.Off;
						break;
				}

				Medulla.VerboseEvent(string.Format("SetTrackerActive TrackArg={0} RMode={1}", m, RMode));

				OnTrackerActive(new TrackerActiveArgs { State = m });

				TeachInMode = RMode != RecordModeType.Off;
				TapedMode = RMode != RecordModeType.Off;

				if (TapedMode)
				{
					FrameView.Focus();
					paintFrameViewBobs.BeginDragBobs();
				}
			}
			finally
			{
				TrackerActiveNotifyDisableCount--;
			}
		}

		/// <summary>
		/// Both overloads end in M2DUtil.EllipsePoints with a count of 40. The rectangle overload
		/// passes its top-left and bottom-right corners as the two points.
		/// </summary>
		private static PointF[] CreateEllipsePoints(PointF p0, PointF p1) { return M2DUtil.EllipsePoints(p0, p1, 40); }
		private static PointF[] CreateEllipsePoints(RectangleF r) { return CreateEllipsePoints(new PointF(r.Left, r.Top), new PointF(r.Right, r.Bottom)); }

		#region UpdateGadgetVisible

		public void UpdateGadgetVisibleBobs(LayerOrientationGadget gadget)
		{
			// Reduces to !RecordModeActive || gadget.RecordMode: bobs stay editable unless some
			// recording is on and this gadget is not the one recording.
			bool EditBobsEnabled = !RecordModeActive || RecordModeActive && gadget.RecordMode;
			// Applied last, so it hides edit bobs whatever DisplayShape chose.
			bool EditBobsDisabled = gadget.Editing && gadget.TeachInMode;

			// A gadget that is recording or in teach-in keeps its shape bobs shown and stronger in
			// several branches below.
			bool ShapeBobsOpacityMax = gadget.RecordMode || gadget.TeachInMode;


			#region update marked bobs

			// Edit bobs are marked only while the gadget is selected; shape bobs are also marked
			// while it is being edited.
			if (gadget.Selected)
				MarkedBobs.AddRangeIfNotExists(gadget.EditBobs);
			else
				MarkedBobs.RemoveRangeIfExists(gadget.EditBobs);

			if (gadget.Selected || gadget.Editing)
				MarkedBobs.AddRangeIfNotExists(gadget.ShapeBobs);
			else
				MarkedBobs.RemoveRangeIfExists(gadget.ShapeBobs);

			#endregion


			// A gadget with no shape bobs is fully hidden and disabled, and DisplayShape is not
			// consulted.
			if (gadget.ShapeBobs.Count == 0)
			{
				gadget.EditBobs.Visible = false;
				gadget.EditBobs.Enabled = false;

				gadget.ShapeBobs.Visible = false;
				gadget.ShapeBobs.Enabled = false;
			}
			else
			{
				#region Enabled

				gadget.EditBobs.Enabled = EditBobsEnabled;
				gadget.ShapeBobs.Enabled = EditBobsEnabled;

				#endregion

				#region Visible and Opacity

				if (MouseInnerControl)
				{
					gadget.EditBobs.Visible = gadget.Selected || gadget.Editing || gadget.Hover;

					if (ShowSolidShapes)
					{
						// Example: selected but not hovered or editing, with solid shapes on,
						// gives visible edit bobs at 0.65 and shape bobs at 0.8.
						gadget.EditBobs.Opacity = gadget.Editing || gadget.Hover ? 1 : 0.65f;

						gadget.ShapeBobs.Opacity = 0.8f;
					}
					else
					{
						gadget.EditBobs.Opacity = 1;

						gadget.ShapeBobs.Opacity = gadget.Hover || ShapeBobsOpacityMax ? 0.8f : 0f;
					}
				}
				else
				{
					// With the mouse outside, only selected gadgets show edit bobs, and everything
					// is dimmer; a recording or teach-in gadget keeps its shape bobs at 0.65.
					gadget.EditBobs.Visible = gadget.Selected;
					gadget.EditBobs.Opacity = ShowSolidShapes ? 0.4f : 1;

					if (ShapeBobsOpacityMax)
					{
						gadget.ShapeBobs.Opacity = 0.65f;
					}
					else
					{
						gadget.ShapeBobs.Opacity = ShowSolidShapes ? 0.4f : 0f;
					}
				}

				gadget.EncloseBoxVisible = ShowSolidShapes || MouseInnerControl;

				// DisplayShape overrides the shape-bob visibility set above, and some modes also
				// override edit-bob visibility, opacity and the enclose box. A mode not listed
				// here keeps the earlier values.
				switch (DisplayShape)
				{
					case DisplayShapeType.Never:
						gadget.ShapeBobs.Visible = false;
						break;

					case DisplayShapeType.Always:
						gadget.ShapeBobs.Visible = true;
						break;

					// Shows everything, but with solid shapes on, the box appears only on hover,
					// selection or recording, and the shapes drop to 0.5 otherwise.
					case DisplayShapeType.AlwaysReduced:
						gadget.ShapeBobs.Visible = true;
						gadget.EditBobs.Visible = true;

						if (ShowSolidShapes)
						{
							gadget.EncloseBoxVisible = gadget.Hover || gadget.Selected || gadget.RecordMode;
							gadget.ShapeBobs.Opacity = (gadget.EncloseBoxVisible || gadget.Hover) ? 0.8f : 0.5f;
						}
						else
						{
							gadget.EncloseBoxVisible = (MouseInnerControl && (gadget.Hover || gadget.Selected) || gadget.RecordMode);
							gadget.EditBobs.Opacity = 1;
						}

						break;

					case DisplayShapeType.HoveredOrEditing:
						gadget.ShapeBobs.Visible = gadget.Hover || gadget.Editing || ShapeBobsOpacityMax;
						break;

					case DisplayShapeType.Selected:
						gadget.ShapeBobs.Visible = gadget.Selected;
						break;

					case DisplayShapeType.HoveredOrSelected:
						gadget.ShapeBobs.Visible = gadget.Hover || gadget.Selected || ShapeBobsOpacityMax;
						break;

					// Edit bobs follow shape bobs here, so both appear only on a hover without
					// editing, or while recording or in teach-in.
					case DisplayShapeType.HoveredNotEditing:
						gadget.ShapeBobs.Visible = (MouseInnerControl && gadget.Hover && !gadget.Editing) || ShapeBobsOpacityMax;
						gadget.EditBobs.Visible = gadget.ShapeBobs.Visible;
						break;

					case DisplayShapeType.AlwaysHoveredNotEditing:
						gadget.ShapeBobs.Visible = MouseInnerControl || gadget.RecordMode;
						gadget.EditBobs.Visible = gadget.ShapeBobs.Visible;
						break;

					case DisplayShapeType.OnlyAtRecording:
						gadget.ShapeBobs.Visible = gadget.RecordMode;
						gadget.EditBobs.Visible = MouseInnerControl;
						break;
				}

				#endregion
			}

			if (EditBobsDisabled)
			{
				gadget.EditBobs.Visible = false;
			}

			// The argument is true whenever the component is not focused, whatever the selection
			// state.
			gadget.LowProfile(!Focused || (!Focused && gadget.Selected));
			gadget.UpdateVisibility();
		}

		public void UpdateGadgetVisible()
		{
			// foreach casts each item, so any item that is not a LayerOrientationGadget would
			// throw InvalidCastException.
			foreach (LayerOrientationGadget gadget in Gadgets)
			{
				UpdateGadgetVisibleBobs(gadget);
			}
		}

		/// <summary>
		/// Selection and editing are read back from each gadget's edit bobs. The caret goes to the
		/// first selected gadget, unless the current caret gadget is still selected. Example: A and
		/// B are selected and B is the caret; A is taken first, then B replaces it. With nothing
		/// selected the caret becomes null, but only when gadgets are enabled. The selection event
		/// is always raised.
		/// </summary>
		private void UpdateGadgetSelectionByKnobs()
		{
			LayerOrientationGadget selectedCaretGadget = null;

			foreach (LayerOrientationGadget gadget in Gadgets)
			{
				bool selected = gadget.EditBobs.ContainsSelectedBob(true);
				bool editing = gadget.EditBobs.ContainsEditingBob(true);

				gadget.Selected = selected;
				gadget.Editing = editing;

				if ((selectedCaretGadget == null || CaretGadget == gadget) && selected)
					selectedCaretGadget = gadget;

				UpdateGadgetVisibleBobs(gadget);
			}

			if (mGadgetEnabled)
			{
				CaretGadget = selectedCaretGadget;
			}

			OnGadgetSelectionChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Hover is read back from the edit bobs, and each gadget's visibility is recomputed
		/// immediately.
		/// </summary>
		private void UpdateGadgetHoverByKnobs()
		{
			foreach (LayerOrientationGadget gadget in Gadgets)
			{
				bool hover = gadget.EditBobs.ContainsHoverBob(true);
				gadget.Hover = hover;
				UpdateGadgetVisibleBobs(gadget);
			}
		}

		/// <summary>
		/// Each of the three refreshes recomputes every gadget and repaints.
		/// </summary>
		private void UpdateGadgetAfterMouseInnerControlChanged()
		{
			UpdateGadgetVisible();
			Invalidate();
		}

		private void UpdateGadgetAfterFocusedChanged()
		{
			UpdateGadgetVisible();
			Invalidate();
		}

		private void UpdateGadgetAfterPlayingChanged()
		{
			UpdateGadgetVisible();
			Invalidate();
		}


		#endregion


		/// <summary>
		/// The frame and in/out helpers forward to MediaProperty and do nothing when it is null.
		/// </summary>
		private void FrameForward()
		{
			if (MediaProperty != null)
			{
				MediaProperty.FrameForward();
			}
		}

		private void FrameBackward()
		{
			if (MediaProperty != null)
			{
				MediaProperty.FrameBackward();
			}
		}

		private void GoToIn()
		{
			if (MediaProperty != null)
			{
				MediaProperty.GotoIn();
			}
		}

		private void GoToOut()
		{
			if (MediaProperty != null)
			{
				MediaProperty.GotoOut();
			}
		}

		private void SetInAtCurrent()
		{
			if (MediaProperty != null)
			{
				MediaProperty.SetInAtCurrent();
			}
		}

		private void SetOutAtCurrent()
		{
			if (MediaProperty != null)
			{
				MediaProperty.SetOutAtCurrent();
			}
		}


		private void CursorDrag(PointF delta)
		{
			paintFrameViewBobs.CursorDrag(delta);
		}

		/// <summary>
		/// Uniform sizing passes the same delta to both axes.
		/// </summary>
		private void CursorSize(float delta, bool alternate)
		{
			paintFrameViewBobs.CursorSize(delta, delta, alternate);
		}

		private void CursorSize(float deltaX, float deltaY, bool alternate)
		{
			paintFrameViewBobs.CursorSize(deltaX, deltaY, alternate);
		}

		private void CursorRotate(float delta)
		{
			paintFrameViewBobs.CursorRotate(delta);
		}

		/// <summary>
		/// Leaving an active mode first closes it: Apply when switching to Off, Abort when
		/// switching to another active mode. Example: Tracking to TeachIn raises Abort (RMode Off),
		/// stores TeachIn, then raises TeachIn. Off to Tracking skips the first step. Tracking to
		/// Off raises Apply and stops.
		/// </summary>
		public void SetRMode(RecordModeType m)
		{
			if (RMode != m)
			{
				if (RMode != RecordModeType.Off)
				{
					SetTrackerActive(m == RecordModeType.Off ? TrackerActiveArgs.Mode.Apply : TrackerActiveArgs.Mode.Abort);
				}

				RMode = m;

				if (RMode != RecordModeType.Off)
				{
					SetTrackerActive(m == RecordModeType.Tracking ? TrackerActiveArgs.Mode.Tracking : TrackerActiveArgs.Mode.TeachIn);
				}
			}
		}

		/// <summary>
		/// Repaints through the bob component, which draws the gadgets' bobs.
		/// </summary>
		public void Invalidate()
		{
			paintFrameViewBobs.Invalidate();
		}

		public PointF GetUnitPixel()
		{
			return paintFrameViewBobs.GetWorldUnitPixel();
		}
	}
}
