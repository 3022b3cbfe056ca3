using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Math3D;

namespace melveLia.Math3D.Artless
{
	/// <summary>
	/// Draws the objects of a scene with GDI+. A world point goes through the model matrix, the
	/// camera (or spy camera) matrix, the trackball matrix and the projection of the display mode
	/// to -1..1, and Zoom pixels span that range on screen about the center of the client area.
	/// Trackball mode turns the view by dragging and zooms by the wheel; ClickEdit mode reports
	/// the mouse on the plane Z = 0 of the model through TrackingMouse. Stereoscopic draws the
	/// left eye in red and the right eye in cyan.
	/// </summary>
	public class ArtlessView : UserControl, ISupportInitialize
	{
		public enum MouseStatus
		{
			Hover,
			Down,
			Move,
			Up
		}

		public class TrackingMouseEventArgs : EventArgs
		{
			public readonly MouseStatus Status;
			public readonly Point3D WorldPosition;
			public readonly MouseEventArgs Mouse;

			public TrackingMouseEventArgs(MouseStatus status, Point3D worldPosition, MouseEventArgs mouse)
			{
				Status = status;
				WorldPosition = worldPosition;
				Mouse = mouse;
			}
		}

		ArtlessSceneComponent mScene;
		readonly ArtlessObject3DCollection mObjects = new ArtlessObject3DCollection();
		View3DDisplayMode mDisplayMode;
		View3DEditMode mEditMode;
		bool mStereoscopic;
		float mZoom = 200;
		float mOverZ = 1;
		bool mShowAxis = true, mShowCamera = true, mShowFrustumLines = true, mShowNearPlane = true;
		bool mShowOrigin = true, mShowOrigins = true, mShowViewRect = true;
		// Turns the camera space; Trackball mode changes it by dragging.
		Matrix4 mTrackball = Matrix4.Identity;
		Point mLastMouse;
		bool Initializing;

		public ArtlessView()
		{
			SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint, true);
			mObjects.Inserted += delegate { Invalidate(); };
			mObjects.Removed += delegate { Invalidate(); };
			mObjects.Cleared += delegate { Invalidate(); };
		}

		public void BeginInit()
		{
			Initializing = true;
		}

		public void EndInit()
		{
			Initializing = false;
			Invalidate();
		}

		/// <summary>
		/// Raised when a view setting changes.
		/// </summary>
		public event EventHandler PropertyChanged;
		public event EventHandler<TrackingMouseEventArgs> TrackingMouse;

		protected virtual void OnPropertyChanged(EventArgs e)
		{
			if (!Initializing)
				Invalidate();
			if (PropertyChanged != null)
				PropertyChanged(this, e);
		}

		protected virtual void OnTrackingMouse(TrackingMouseEventArgs e)
		{
			if (TrackingMouse != null)
				TrackingMouse(this, e);
		}

		void Set<T>(ref T field, T value)
		{
			if (!Equals(field, value))
			{
				field = value;
				OnPropertyChanged(EventArgs.Empty);
			}
		}

		#region Properties
		[Category("Linking")]
		[DefaultValue(null)]
		public ArtlessSceneComponent Scene
		{
			get { return mScene; }
			set
			{
				if (mScene != value)
				{
					if (mScene != null) mScene.Changed -= mScene_Changed;
					mScene = value;
					if (mScene != null) mScene.Changed += mScene_Changed;
					OnPropertyChanged(EventArgs.Empty);
				}
			}
		}

		void mScene_Changed(object sender, EventArgs e)
		{
			Invalidate();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ArtlessObject3DCollection Objects
		{
			get { return mObjects; }
		}

		[Category("View"), DefaultValue(View3DDisplayMode.RealCamera)]
		public View3DDisplayMode DisplayMode { get { return mDisplayMode; } set { Set(ref mDisplayMode, value); } }

		[Category("View"), DefaultValue(View3DEditMode.Fixed)]
		public View3DEditMode EditMode { get { return mEditMode; } set { Set(ref mEditMode, value); } }

		[Category("View"), DefaultValue(false)]
		public bool Stereoscopic { get { return mStereoscopic; } set { Set(ref mStereoscopic, value); } }

		/// <summary>
		/// The pixels that the range -1..1 of the projection spans.
		/// </summary>
		[Category("View"), DefaultValue(typeof(float), "200")]
		public float Zoom { get { return mZoom; } set { Set(ref mZoom, value); } }

		/// <summary>
		/// In View2D, the depth before the camera at which one world unit is one unit of the
		/// projection; nearer points come out larger.
		/// </summary>
		[Category("View"), DefaultValue(typeof(float), "1")]
		public float OverZ { get { return mOverZ; } set { Set(ref mOverZ, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowAxis { get { return mShowAxis; } set { Set(ref mShowAxis, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowCamera { get { return mShowCamera; } set { Set(ref mShowCamera, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowFrustumLines { get { return mShowFrustumLines; } set { Set(ref mShowFrustumLines, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowNearPlane { get { return mShowNearPlane; } set { Set(ref mShowNearPlane, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowOrigin { get { return mShowOrigin; } set { Set(ref mShowOrigin, value); } }

		/// <summary>
		/// Shows where the camera and the spy camera stand.
		/// </summary>
		[Category("Show"), DefaultValue(true)]
		public bool ShowOrigins { get { return mShowOrigins; } set { Set(ref mShowOrigins, value); } }

		[Category("Show"), DefaultValue(true)]
		public bool ShowViewRect { get { return mShowViewRect; } set { Set(ref mShowViewRect, value); } }
		#endregion

		#region Trackball
		public void ResetTrackballMatrix()
		{
			mTrackball = Matrix4.Identity;
			OnPropertyChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Sets the trackball so that the spy camera sees what the left eye of the scene camera
		/// sees.
		/// </summary>
		public void SetLeftEyeViewViaTrackballMatrix()
		{
			SetEyeViewViaTrackballMatrix(-1);
		}

		public void SetRightEyeViewViaTrackballMatrix()
		{
			SetEyeViewViaTrackballMatrix(1);
		}

		void SetEyeViewViaTrackballMatrix(int eye)
		{
			if (Scene != null)
			{
				Matrix4 eyeView = Matrix4.TranslationMatrix(-eye * Scene.EyeSeparation / 2, 0, 0) * Scene.CameraMatrix;
				mTrackball = eyeView * Scene.SpyCamera.GetMatrix().Inverse();
				OnPropertyChanged(EventArgs.Empty);
			}
		}
		#endregion

		#region Projection
		/// <summary>
		/// The projection of a frustum for an eye moved by eye along X, converging at the scene's
		/// focal length.
		/// </summary>
		Matrix4 EyeProjection(Frustum frustum, float eye)
		{
			Frustum f = new Frustum(0);
			f.Set(frustum);
			float shift = eye * f.Near / Scene.FocalLength;
			f.Left -= shift;
			f.Right -= shift;
			return f.ProjectionMatrix();
		}

		/// <summary>
		/// The matrices of the display mode for an eye at eye along X (0 without stereo): world
		/// gives world to projection, model object to world, and stage, when not null, is applied
		/// to the points before both (Projection mode: the scene camera's projection).
		/// </summary>
		void GetMatrices(float eye, out Matrix4 stage, out Matrix4 world, out Matrix4 model)
		{
			ArtlessSceneComponent s = Scene;
			Matrix4 turned = Matrix4.TranslationMatrix(-eye, 0, 0) * mTrackball;
			bool spy = DisplayMode == View3DDisplayMode.SpyCamera || DisplayMode == View3DDisplayMode.SpyCameraWithSceneModel
				|| DisplayMode == View3DDisplayMode.Projection;
			Matrix4 view = turned * (spy ? s.SpyCamera.GetMatrix() : s.CameraMatrix);

			stage = null;
			model = s.ModelMatrix;
			switch (DisplayMode)
			{
				case View3DDisplayMode.SpyCamera:
				case View3DDisplayMode.IgnoreSceneModel:
					model = Matrix4.Identity;
					break;
				case View3DDisplayMode.Projection:
					stage = s.ProjectionMatrix * s.CameraMatrix * model;
					model = Matrix4.Identity;
					break;
			}
			switch (DisplayMode)
			{
				case View3DDisplayMode.IgnoreSceneNoProjection:
					world = view;
					break;
				case View3DDisplayMode.View2D:
					Matrix4 p = new Matrix4(0);
					p[0, 0] = OverZ;
					p[1, 1] = OverZ;
					p[2, 3] = 1;
					p[3, 2] = -1;
					world = p * view;
					break;
				default:
					world = EyeProjection(spy ? s.SpyFrustum : s.Frustum, eye) * view;
					break;
			}
		}

		bool Project(Matrix4 stage, Matrix4 m, Point3D p, out PointF screen)
		{
			screen = PointF.Empty;
			if (stage != null)
			{
				Point4D q = stage.Transform(new Point4D(p, 1));
				if (q.W <= 0) return false;
				p = q.ToPoint3D();
			}
			Point4D c = m.Transform(new Point4D(p, 1));
			if (c.W <= 0) return false;
			screen = new PointF(ClientSize.Width / 2f + c.X / c.W * Zoom / 2, ClientSize.Height / 2f + c.Y / c.W * Zoom / 2);
			return true;
		}

		/// <summary>
		/// Where the ray under a client point meets the plane Z = 0 of the model; a ray along the
		/// plane gives its point nearest the eye.
		/// </summary>
		Point3D ScreenToWorld(Point p)
		{
			Matrix4 stage, world, model;
			GetMatrices(0, out stage, out world, out model);
			Matrix4 inv = (world * model).Inverse();
			float x = (p.X - ClientSize.Width / 2f) * 2 / Zoom, y = (p.Y - ClientSize.Height / 2f) * 2 / Zoom;
			Point3D a = inv.Transform(new Point4D(x, y, -1, 1)).ToPoint3D();
			Point3D d = inv.Transform(new Point4D(x, y, 1, 1)).ToPoint3D() - a;
			return (d.Z == 0) ? a : a + d * (-a.Z / d.Z);
		}
		#endregion

		#region Paint
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Scene == null)
				return;
			Graphics g = e.Graphics;
			System.Drawing.Drawing2D.GraphicsState state = g.Save();
			g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			if (Stereoscopic)
			{
				PaintEye(g, -Scene.EyeSeparation / 2, ArtlessVisibleFlags.LeftEye);
				PaintEye(g, Scene.EyeSeparation / 2, ArtlessVisibleFlags.RightEye);
			}
			else
			{
				PaintEye(g, 0, ArtlessVisibleFlags.Normal);
			}
			g.Restore(state);
		}

		Color Tint(Color c, ArtlessVisibleFlags eye)
		{
			int l = (c.R * 30 + c.G * 59 + c.B * 11) / 100;
			switch (eye)
			{
				case ArtlessVisibleFlags.LeftEye: return Color.FromArgb(c.A, l, 0, 0);
				case ArtlessVisibleFlags.RightEye: return Color.FromArgb(c.A, 0, l, l);
				default: return c;
			}
		}

		void PaintEye(Graphics g, float eye, ArtlessVisibleFlags flags)
		{
			Matrix4 stage, world, model;
			GetMatrices(eye, out stage, out world, out model);
			Matrix4 objects = world * model;

			foreach (ArtlessObject3D o in Objects)
			{
				if ((o.VisibleFlags & flags) == 0 || o.Contures == null) continue;
				foreach (ArtlessConture3D ct in o.Contures)
					if (ct != null) DrawConture(g, ct, stage, objects, flags);
			}

			if (ShowViewRect)
				DrawConture(g, ArtlessConture3D.Plane(ForeColor, Color.Transparent,
					new Point3D(-1, -1, 0), new Point3D(1, -1, 0), new Point3D(1, 1, 0), new Point3D(-1, 1, 0)), null, Matrix4.Identity, flags);
			if (ShowAxis)
			{
				DrawConture(g, ArtlessConture3D.Line(Color.Red, Point3D.Origin, new Point3D(1, 0, 0)), stage, objects, flags);
				DrawConture(g, ArtlessConture3D.Line(Color.Green, Point3D.Origin, new Point3D(0, 1, 0)), stage, objects, flags);
				DrawConture(g, ArtlessConture3D.Line(Color.Blue, Point3D.Origin, new Point3D(0, 0, 1)), stage, objects, flags);
			}
			if (ShowOrigin)
				DrawConture(g, ArtlessConture3D.BigDot(ForeColor, Point3D.Origin), stage, world, flags);
			if (ShowOrigins)
			{
				DrawConture(g, ArtlessConture3D.Dot(ForeColor, CameraPoint(Scene.CameraMatrix, 0, 0, 0)), stage, world, flags);
				DrawConture(g, ArtlessConture3D.Dot(ForeColor, CameraPoint(Scene.SpyCamera.GetMatrix(), 0, 0, 0)), stage, world, flags);
			}
			DrawCamera(g, stage, world, flags);
		}

		static Point3D CameraPoint(Matrix4 view, float x, float y, float z)
		{
			return view.Inverse().TransformPoint(x, y, z);
		}

		/// <summary>
		/// The scene camera in world space: lines from it to the corners of its near plane, the
		/// near plane, and the edges of its viewing volume.
		/// </summary>
		void DrawCamera(Graphics g, Matrix4 stage, Matrix4 world, ArtlessVisibleFlags flags)
		{
			Frustum f = Scene.Frustum;
			Matrix4 view = Scene.CameraMatrix;
			float k = f.Orthographic ? 1 : f.Far / f.Near;
			Point3D[] near = new Point3D[4], far = new Point3D[4];
			float[,] c = { { f.Left, f.Bottom }, { f.Right, f.Bottom }, { f.Right, f.Top }, { f.Left, f.Top } };
			for (int i = 0; i < 4; i++)
			{
				near[i] = CameraPoint(view, c[i, 0], c[i, 1], -f.Near);
				far[i] = CameraPoint(view, c[i, 0] * k, c[i, 1] * k, -f.Far);
			}
			Point3D eye = CameraPoint(view, 0, 0, 0);
			for (int i = 0; i < 4; i++)
			{
				if (ShowCamera)
					DrawConture(g, ArtlessConture3D.Line(ForeColor, eye, near[i]), stage, world, flags);
				if (ShowFrustumLines)
					DrawConture(g, ArtlessConture3D.Line(ForeColor, System.Drawing.Drawing2D.DashStyle.Dot, near[i], far[i]), stage, world, flags);
			}
			if (ShowNearPlane)
				DrawConture(g, ArtlessConture3D.Plane(ForeColor, Color.Transparent, near), stage, world, flags);
		}

		/// <summary>
		/// A contour with a point behind the eye is left out.
		/// </summary>
		void DrawConture(Graphics g, ArtlessConture3D ct, Matrix4 stage, Matrix4 m, ArtlessVisibleFlags eye)
		{
			if (ct.Points == null || ct.Points.Length == 0)
				return;
			PointF[] s = new PointF[ct.Points.Length];
			for (int i = 0; i < s.Length; i++)
				if (!Project(stage, m, ct.Points[i], out s[i])) return;

			using (Pen pen = new Pen(Tint(ct.LineColor, eye)))
			using (Brush fill = new SolidBrush(Tint(ct.FillColor, eye)))
			using (Brush dot = new SolidBrush(Tint(ct.LineColor, eye)))
			{
				pen.DashStyle = ct.LineStyle;
				switch (ct.ContureType)
				{
					case ArtlessContureType.Polygon:
						if (s.Length > 2)
						{
							g.FillPolygon(fill, s);
							g.DrawPolygon(pen, s);
						}
						else if (s.Length == 2)
							g.DrawLine(pen, s[0], s[1]);
						break;
					case ArtlessContureType.Polyline:
						if (s.Length > 1) g.DrawLines(pen, s);
						break;
					case ArtlessContureType.Line:
					case ArtlessContureType.MultiLine:
						for (int i = 1; i < s.Length; i += 2)
							g.DrawLine(pen, s[i - 1], s[i]);
						break;
					case ArtlessContureType.Points:
						foreach (PointF p in s)
							g.FillRectangle(dot, p.X - 1, p.Y - 1, 2, 2);
						break;
					case ArtlessContureType.BigPoints:
						foreach (PointF p in s)
						{
							g.FillEllipse(fill, p.X - 4, p.Y - 4, 8, 8);
							g.DrawEllipse(pen, p.X - 4, p.Y - 4, 8, 8);
						}
						break;
					case ArtlessContureType.OverlayCube:
						foreach (PointF p in s)
						{
							g.FillRectangle(fill, p.X - 3, p.Y - 3, 6, 6);
							g.DrawRectangle(pen, p.X - 3, p.Y - 3, 6, 6);
						}
						break;
				}
			}
		}
		#endregion

		#region Mouse
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			Focus();
			mLastMouse = e.Location;
			if (EditMode == View3DEditMode.ClickEdit && Scene != null)
				OnTrackingMouse(new TrackingMouseEventArgs(MouseStatus.Down, ScreenToWorld(e.Location), e));
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Scene != null)
			{
				if (EditMode == View3DEditMode.Trackball && (e.Button & MouseButtons.Left) != 0)
				{
					// The turn acts in camera space about the point at the focal length before
					// the camera.
					Matrix4 turn = TrackballAxisSimulation.TrackMatrix(mLastMouse, e.Location, ClientSize);
					float fl = Scene.FocalLength;
					Matrix4 m = Matrix4.TranslationMatrix(0, 0, -fl) * turn * Matrix4.TranslationMatrix(0, 0, fl);
					mTrackball.Multiply(m, Matrix4Order.Append);
					Invalidate();
				}
				else if (EditMode == View3DEditMode.ClickEdit)
				{
					MouseStatus status = ((e.Button & MouseButtons.Left) != 0) ? MouseStatus.Move : MouseStatus.Hover;
					OnTrackingMouse(new TrackingMouseEventArgs(status, ScreenToWorld(e.Location), e));
				}
			}
			mLastMouse = e.Location;
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (EditMode == View3DEditMode.ClickEdit && Scene != null)
				OnTrackingMouse(new TrackingMouseEventArgs(MouseStatus.Up, ScreenToWorld(e.Location), e));
		}

		/// <summary>
		/// Each wheel step zooms by a factor of e^0.1, in or out by its sign.
		/// </summary>
		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (EditMode != View3DEditMode.Fixed && e.Delta != 0)
				Zoom = (float)(Zoom * Math.Exp(Math.Sign(e.Delta) * 0.1));
		}
		#endregion
	}
}
