/*
 * Connects a mask service to a Windows Forms control: it paints the service's layers onto the
 * control and turns left-button drags into polygon segments in the first layer. Each press creates
 * a pencil editor and assigns it to MouseEditer, which installs it against this component. Mouse
 * moves then grow the stroke and repaint. Release finishes the segment, raises LayersChanged
 * through the service and drops the editor. Strokes are stored in normalized coordinates, so both
 * drawing and editing depend on the control's client size.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using melveLia.Math3D;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskControlServiceComponent : Component, ISupportInitialize {
		private System.ComponentModel.IContainer components;

		int DisableNotifyCount = 0;

		#region Initialize

		/// <summary>
		/// BeginInit clears this and EndInit sets it again; while it is false, layer changes do not
		/// repaint the control.
		/// </summary>
		bool Initialized = true;

		public VidInpaintMaskControlServiceComponent() {
			InitializeComponent();
		}
		public VidInpaintMaskControlServiceComponent(IContainer container) {
			container.Add(this);
			InitializeComponent();
			PrvInit();
		}
		void PrvInit() {
		}
		/// <summary>
		/// Setting each property to null runs its setter, which unhooks this component's handlers
		/// from the service, the control and the editor.
		/// </summary>
		void PrvDispose() {
			MaskService = null;
			EditControl = null;
			MouseEditer = null;
		}
		public void BeginInit() {
			Initialized = false;
		}
		public void EndInit() {
			Initialized = true;
		}
		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
				PrvDispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent() {
			components = new System.ComponentModel.Container();
		}

		#endregion
		#region Components

		VidInpaintMaskServiceComponent mMaskService = null;
		Control mEditControl = null;
		MouseBaseEditer mMouseEditer = null;

		[
			Category("Linking"),
			DefaultValue(typeof(VidInpaintMaskServiceComponent), "null"),
		]
		public VidInpaintMaskServiceComponent MaskService { 
			get { return mMaskService; }
			set { 
				if(mMaskService != value) {
					if(mMaskService != null) mMaskService.LayersChanged -= mMaskService_LayersChanged;
					mMaskService = value;
					if(mMaskService != null) mMaskService.LayersChanged += mMaskService_LayersChanged;
				}
			}
		}

		private void mMaskService_LayersChanged(object sender,EventArgs e) {
			if(Initialized && EditControl != null) EditControl.Invalidate();
		}

		[
			Category("Linking"),
			DefaultValue(typeof(Control), "null"),
		]
		public Control EditControl { 
			get { return mEditControl; }
			set { 
				// The mouse and paint handlers are detached from the old control before the
				// switch, so that control no longer draws or edits masks.
				if(mEditControl != value) {
					if(mEditControl != null) UninstallEditControlHandler();
					mEditControl = value;
					if(mEditControl != null) InstallEditControlHandler();
				}
			}
		}

		MouseBaseEditer MouseEditer { 
			get { return mMouseEditer; }
			// Assigning Main runs Uninstall on the old editor and Install on the new one, so
			// replacing the editor tears down the previous one.
			set { 
				if(mMouseEditer != value) {
					if(mMouseEditer != null) mMouseEditer.Main = null;
					mMouseEditer = value;
					if(mMouseEditer != null) mMouseEditer.Main = this;
				}
			}
		}
		
		#endregion
		#region Properties

		/// <summary>
		/// Stroke width in control pixels, because the hull is built from mouse positions before
		/// they are mapped to normalized coordinates.
		/// </summary>
		float mBrushSize = 5;

		[
			DefaultValue(typeof(float), "5"),
		]
		public float BrushSize {
			get { return mBrushSize; }
			set { mBrushSize = value; }
		}

		#endregion
		#region MouseBaseEditer

		class MouseBaseEditer {

			VidInpaintMaskControlServiceComponent mMain;
			public VidInpaintMaskControlServiceComponent Main {
				get { return mMain; }
				set { 
					if(mMain != value) {
						if(mMain != null) Uninstall();
						mMain = value;
						if(mMain != null) Install();
					}
				}
			}
			public VidInpaintMaskServiceComponent MaskService { 
				get { return (mMain != null) ? mMain.MaskService : null; }
			}

			/// <summary>
			/// Captured once at Install from the control's current client size, so resizing the
			/// control during a drag does not change how that stroke is mapped.
			/// </summary>
			Matrix mModelMatrix;
			public Matrix ModelMatrix {
				get { return mModelMatrix; }
			}
			public virtual void Install() {
				mModelMatrix = VidInpaintMaskGraphics.ModelMatrixForPixelSize(Main.EditControl.ClientSize);
			}
			public virtual void Uninstall() {
			}
			public virtual void OnMouseMove(MouseEventArgs e) {
			}
			public virtual void OnMouseDown(MouseEventArgs e) {
			}
			public virtual void OnMouseUp(MouseEventArgs e) {
			}
			public void TouchLayers() {
				if(MaskService != null) MaskService.OnLayersChanged(EventArgs.Empty);
			}
			public void Invalidate() {
				if(Main != null && Main.EditControl != null) Main.EditControl.Invalidate();
			}
		}

		#endregion
		#region EditControlHandler

		private void UninstallEditControlHandler() {
			EditControl.MouseDown -= EditControl_MouseDown;
			EditControl.MouseUp -= EditControl_MouseUp;
			EditControl.MouseMove -= EditControl_MouseMove;
			EditControl.Paint -= EditControl_Paint;
		}
		private void InstallEditControlHandler() {
			EditControl.MouseDown += EditControl_MouseDown;
			EditControl.MouseUp += EditControl_MouseUp;
			EditControl.MouseMove += EditControl_MouseMove;
			EditControl.Paint += EditControl_Paint;
			EditControl.Cursor = Cursors.Cross;
		}

		#endregion
		#region EditControl_Handler

		private void EditControl_Paint(object sender,PaintEventArgs e) {
			if(MaskService != null) {
				VidInpaintMaskGraphics G = new VidInpaintMaskGraphics(e.Graphics);
				G.TranslateMatrix = VidInpaintMaskGraphics.DrawMatrixForPixelSize(EditControl.ClientSize);
				G.DrawLayers(MaskService.Layers);
			}
		}
		private void EditControl_MouseUp(object sender, MouseEventArgs e) {
			if(MouseEditer != null) {
				MouseEditer.OnMouseUp(e);
				MouseEditer = null;
			}
		}
		private void EditControl_MouseDown(object sender, MouseEventArgs e) {
			// Any button creates a new editor, but MousePencilEditer starts a stroke only for the
			// left button.
			MouseEditer = new MousePencilEditer(true);
			MouseEditer.OnMouseDown(e);
		}
		private void EditControl_MouseMove(object sender, MouseEventArgs e) {
			if(MouseEditer != null) MouseEditer.OnMouseMove(e);
		}

		#endregion
		#region MousePencilEditer

		class MousePencilEditer : MouseBaseEditer {
			VidInpaintMaskSegment Segment;
			VidInpaintMaskSegments Segments;
			Point StartMouseLocation;
			Point LastMouseLocation;
			bool InnerEdit;
			public MousePencilEditer(bool opaque) {
				Segment = new VidInpaintMaskSegment();
				Segment.Type = VidInpaintMaskSegmentType.Polygon;
				Segment.Opaque = opaque;
			}
			public override void Install() {
				base.Install();
				// If the service has no layers, one is created, and strokes always go into the
				// first layer. Without a service or a layer list, Segments stays null and presses
				// are ignored.
				if(MaskService != null && MaskService.Layers != null) {
					if(MaskService.Layers.Count == 0) MaskService.Layers.Add(new VidInpaintMaskLayer());
					Segments = MaskService.Layers[0].Segments;
				}
			}
			List<PointF> Points = new List<PointF>();
			public override void OnMouseDown(MouseEventArgs e) {
				if((e.Button & MouseButtons.Left) != 0) {
					StartMouseLocation = e.Location;
					LastMouseLocation = e.Location;
					if(Segments != null) {
						InnerEdit = true;
						// The segment joins the list at press time with no points yet. DrawPolygon
						// skips null points, so repaints during the drag show the segment only
						// once a hull exists.
						Segments.Add(Segment);
						Points.Add(e.Location);
						Invalidate();
					}
				}
			}
			/// <summary>
			/// ReducePoints smooths the raw mouse positions, GetHull widens them into a closed
			/// outline BrushSize pixels wide, and ModelMatrix then converts that outline in place
			/// to normalized coordinates.
			/// </summary>
			void BuildSegmentPoints(bool finish) {
				Point2D[] pts = VidInpaintMaskInterpreter.ToPoint2D(Points);
				pts = VidInpaintMaskInterpreter.ReducePoints(pts);
				Segment.Points = VidInpaintMaskInterpreter.GetHull(pts,Main.BrushSize);
				if(Segment.Points != null) ModelMatrix.TransformPoints(Segment.Points);
			}
			public override void OnMouseUp(MouseEventArgs e) {
				if(InnerEdit) {
					BuildSegmentPoints(true);
					// GetHull returns null for fewer than two reduced points. A click without
					// movement leaves one point, so its empty segment is removed again.
					if(Segment.Points == null) Segments.Remove(Segment);
					Segments = null;
					Segment = null;
					InnerEdit = false;
					TouchLayers();
				}
			}
			public override void OnMouseMove(MouseEventArgs e) {
				// Repeated events at the same position are ignored, so no zero-length steps are
				// added.
				if(InnerEdit && e.Location != LastMouseLocation) {
					LastMouseLocation = e.Location;
					Points.Add(e.Location);
					BuildSegmentPoints(false);
					Invalidate();
				}
			}
		}

		#endregion
	}
}
