using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

using melveLia.MedullaClr;

using melveLia.MedullaClr.MediaClr;

using melveLia.Math3D;
using melveLia.Math3D.Artless;

using melveLia.SDK.CameraCalibrationClr.Service;
using melveLia.SDK.CameraCalibrationClr;

namespace melveLia.Calib.Krypton {
	public class AVChartControl : UserControl, ISupportInitialize 	{
		private System.ComponentModel.IContainer components = null;
		private bool Initialized;
		public AVChartControl() {
			InitializeComponent();
			Initialized=true;
			}
		
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
					components.Dispose();
					PrvDispose();
					}
			base.Dispose(disposing);
			}
		
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.view = new melveLia.Math3D.Artless.ArtlessView();
			this.Scene = new melveLia.Math3D.Artless.ArtlessSceneComponent(this.components);
			this.warnTimer = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.view)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Scene)).BeginInit();
			this.SuspendLayout();
			// 
			// view
			// 
			this.view.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(230)))), ((int)(((byte)(232)))));
			this.view.DisplayMode = melveLia.Math3D.Artless.View3DDisplayMode.View2D;
			this.view.Dock = System.Windows.Forms.DockStyle.Fill;
			this.view.ForeColor = System.Drawing.Color.White;
			this.view.Location = new System.Drawing.Point(0, 0);
			this.view.Name = "view";
			this.view.OverZ = 4F;
			this.view.Scene = this.Scene;
			this.view.ShowAxis = false;
			this.view.ShowCamera = false;
			this.view.ShowFrustumLines = false;
			this.view.ShowNearPlane = false;
			this.view.ShowOrigin = false;
			this.view.ShowOrigins = false;
			this.view.ShowViewRect = false;
			this.view.Size = new System.Drawing.Size(431, 344);
			this.view.TabIndex = 0;
			// 
			// warnTimer
			// 
			this.warnTimer.Tick += new System.EventHandler(this.warnTimer_Tick);
			// 
			// AVChartControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.view);
			this.Name = "AVChartControl";
			this.Size = new System.Drawing.Size(431, 344);
			((System.ComponentModel.ISupportInitialize)(this.view)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Scene)).EndInit();
			this.ResumeLayout(false);

			}
		
		
		private ArtlessView view;
		private ArtlessSceneComponent Scene;
		private System.Windows.Forms.Timer warnTimer;
		
		private FrameCharacterComponent mFrameCharacterService;
		[CategoryAttribute("Linking")]
		public FrameCharacterComponent FrameCharacterService { 
			get { return mFrameCharacterService; }
			set { if (mFrameCharacterService!= value) {
					if (mFrameCharacterService!=null) {
						mFrameCharacterService.CharacteristicsChanged-=new EventHandler(mFrameCharacterService_CharacteristicsChanged);
						mFrameCharacterService.CurrentMediaChanged-=new EventHandler(mFrameCharacterService_CurrentMediaChanged);
						}
					mFrameCharacterService= value;
					if (mFrameCharacterService!=null) {
						mFrameCharacterService.CharacteristicsChanged+=new EventHandler(mFrameCharacterService_CharacteristicsChanged);
						mFrameCharacterService.CurrentMediaChanged+=new EventHandler(mFrameCharacterService_CurrentMediaChanged);
						}
					}
				}
			}
		
		private void PrvDispose() {
			FrameCharacterService = null;
			}

		public void BeginInit() {
			Initialized = false;
			}
		
		public void EndInit() {
			Initialized = true;
			RefreshView();
			this.warnTimer.Interval = 200;
			this.warnTimer.Start();
			}
		
		private void mFrameCharacterService_CurrentMediaChanged(object sender, EventArgs e) {
			ClearAllDatas();
			UpdateView();
			}
		
		private void mFrameCharacterService_CharacteristicsChanged(object sender, EventArgs e) {
			UpdateView();
			}

		public enum ChartType {
			CornerHisto=0,
			}
		
		private ChartType mType=ChartType.CornerHisto;
		[CategoryAttribute("Style")]
		[DefaultValue(typeof(ChartType), "CornerHisto")]
		public ChartType Type { 
			get { return mType; }
			set { if (mType!=value) {
					mType=value;
					if (Initialized && !DesignMode)
						RefreshView();
					}
				}
			}
		private bool mShowWarnings;
		private bool ShowWarnings { get { return mShowWarnings; } set { if (mShowWarnings!=value) { mShowWarnings=value; UpdateViewObjects(); } } }
			

		private void RefreshView() {
			ChartType at=Type;
			if (at==ChartType.CornerHisto) {
				RefreshCornerHisto();
				}
			UpdateViewObjects();
			}
		
		private void UpdateView() {
			ChartType at = Type;
			if (at==ChartType.CornerHisto) {
				MakeCornerHistoData();
				}
			UpdateViewObjects();
			}
		
		private void ClearAllDatas() {
			CornerHistoData = null;
			
			view.Objects.Clear();
			ViewObjects.Clear();
			WarnViewObjects.Clear();
			}
		
		private void UpdateViewObjects() {
			view.Objects.Clear();
			view.Objects.AddRange(ViewObjects);
			if (ShowWarnings)
				view.Objects.AddRange(WarnViewObjects);
			}
		
		
		
		private class DataCornerHisto {
			public const int HGh = 24;
			public const int HGv = 16;
			public Size Resolution;
			public int[,] Histo = new int[HGh, HGv];
			public Dictionary<TimeCode, int> TCs = new Dictionary<TimeCode, int>();
			public float MinX = 4000, MinY = 4000, MaxX = -4000, MaxY = -4000;
			public List<Point3D> MarkerPoints = new List<Point3D>();
			public List<Point3D> HighLinePoints = new List<Point3D>();
			}

		private DataCornerHisto CornerHistoData;
		private List<ArtlessObject3D> ViewObjects = new List<ArtlessObject3D>();
		private List<ArtlessObject3D> WarnViewObjects = new List<ArtlessObject3D>();

		
		private void RefreshCornerHisto() {
			CornerHistoData = null;
			
			Scene.SpyFrustum.SetFoXY(2, 1000, 1.57075f, 0, 1);
			Scene.SpyCamera.ZLocation = 8;
			view.Zoom = 350;
			
			MakeCornerHistoData();
			}
		
		private void MakeCornerHistoData() {
			if (CornerHistoData==null && FrameCharacterService!=null && FrameCharacterService.MediaProperty!=null && FrameCharacterService.MediaProperty.Online) {
				CornerHistoData = new DataCornerHisto();
				CornerHistoData.Resolution = FrameCharacterService.MediaProperty.VideoStreamInf.Size;
				}
			
			if (CornerHistoData!=null) {
					if (!UpdateCornerHistoFrames()) return;
				
					MakeCornerHistoPoints();
					}
			
			UpdateCornerHistoViewObjects();
			}

		private bool UpdateCornerHistoFrames() {
			bool added = false;
			if (CornerHistoData!=null) {
				foreach (var ch in FrameCharacterService.Characteristics) {
					if (ch!=null && ch.Ready) {
						if (!CornerHistoData.TCs.ContainsKey(ch.TC)) {
							CornerHistoData.TCs.Add(ch.TC, 0);
							if (ch!=null) {
								added = true;
								foreach (var pf in ch.Corners) {
									Point3D dfp = new Point3D(pf.X, pf.Y, 0);
									int nx = (int)(DataCornerHisto.HGh * dfp.X / CornerHistoData.Resolution.Width);
									int ny = (int)(DataCornerHisto.HGv * dfp.Y / CornerHistoData.Resolution.Height);
									if (nx<0) nx=0;
									if (ny<0) ny=0;
									if (nx>=DataCornerHisto.HGh) nx = DataCornerHisto.HGh-1;
									if (ny>=DataCornerHisto.HGv) ny = DataCornerHisto.HGv-1;
									CornerHistoData.Histo[nx, ny]++;
									CornerHistoData.MinX = System.Math.Min(CornerHistoData.MinX, dfp.X);
									CornerHistoData.MinY = System.Math.Min(CornerHistoData.MinY, dfp.Y);
									CornerHistoData.MaxX = System.Math.Max(CornerHistoData.MaxX, dfp.X);
									CornerHistoData.MaxY = System.Math.Max(CornerHistoData.MaxY, dfp.Y);
									}
								}
							}
						}
					}
				}
			return added;
			}

		private void MakeCornerHistoPoints() {
			if (CornerHistoData!=null) {
					CornerHistoData.MarkerPoints.Clear();
					CornerHistoData.HighLinePoints.Clear();
					for (int y = 0; y!=DataCornerHisto.HGv; y++) {
							for (int x = 0; x!=DataCornerHisto.HGh; x++) {
									if (CornerHistoData.Histo[x, y]>0) {
											float dfh = 0.1f*(float)System.Math.Log10(1.0+CornerHistoData.Histo[x, y]);
											CornerHistoData.MarkerPoints.Add(new Point3D(
												(x+0.5f)*CornerHistoData.Resolution.Width/DataCornerHisto.HGh,
												(y+0.5f)*CornerHistoData.Resolution.Height/DataCornerHisto.HGv,
												System.Math.Min(1.5f, dfh)
												));
											}
									}
							}
					foreach (Point3D wp in CornerHistoData.MarkerPoints) {
						if (wp.Z>0) {
							CornerHistoData.HighLinePoints.Add(wp);
							CornerHistoData.HighLinePoints.Add(new Point3D(wp.X, wp.Y, 0));
							}
						}
					}
			}
		
		private void UpdateCornerHistoViewObjects() {
			Matrix4 m1 = Matrix4.Identity;
			Matrix4 m2 = Matrix4.Identity;
			
			ViewObjects.Clear();
			WarnViewObjects.Clear();

			if (CornerHistoData!=null) {
				m1.Scale(1, (float)CornerHistoData.Resolution.Height/(float)CornerHistoData.Resolution.Width, 1, Matrix4Order.Prepend);

				m2.Multiply(m1, Matrix4Order.Append);
				m2.Translate(-0.5f*CornerHistoData.Resolution.Width, -0.5f*CornerHistoData.Resolution.Height, -4f, Matrix4Order.Prepend);
				m2.Scale(2.0f/CornerHistoData.Resolution.Width, 2.0f/CornerHistoData.Resolution.Height, 1, Matrix4Order.Append);

				ArtlessConture3D ct1 = new ArtlessConture3D(Color.FromArgb(110, Color.Blue));
				ArtlessConture3D ct2 = new ArtlessConture3D(Color.FromArgb(30, Color.BlueViolet));
				ArtlessConture3D ct3 = new ArtlessConture3D(Color.FromArgb(30, Color.Black));
				ArtlessConture3D ct4 = new ArtlessConture3D(Color.FromArgb(30, Color.Black));
				
				Point3D[] axis1 = new Point3D[DataCornerHisto.HGv+2];
				Point3D[] axis2 = new Point3D[DataCornerHisto.HGh+2];

				float[] hgv = new float[DataCornerHisto.HGv];
				float[] hgh = new float[DataCornerHisto.HGh];
				for (int y = 0; y!=DataCornerHisto.HGv; y++) {
					for (int x = 0; x!=DataCornerHisto.HGh; x++) {
						hgv[y]+= CornerHistoData.Histo[x, y];
						hgh[x]+= CornerHistoData.Histo[x, y];
						}
					}
				for (int y = 0; y!=DataCornerHisto.HGv; y++) {
						axis1[y+1]=new Point3D(-1, CornerHistoData.Resolution.Height*y/(float)DataCornerHisto.HGv, 0.1f*(float)System.Math.Log10(1.0f+hgv[y]/DataCornerHisto.HGv));
					}
				for (int x = 0; x!=DataCornerHisto.HGh; x++) {
						axis2[x+1]=new Point3D(CornerHistoData.Resolution.Width*x/(float)DataCornerHisto.HGh, -1, 0.1f*(float)System.Math.Log10(1.0f+hgh[x]/DataCornerHisto.HGh));
					}
				axis1[0]=new Point3D(-1, 0, 0);
				axis1[DataCornerHisto.HGv+1]=new Point3D(-1, CornerHistoData.Resolution.Height, 0);
				axis2[0]=new Point3D(0, -1, 0);
				axis2[DataCornerHisto.HGh+1]=new Point3D(CornerHistoData.Resolution.Width, 0, 0);
				
				ct3.Points = axis1;
				ct3.ContureType = ArtlessContureType.Line;
				ct4.Points = axis2;
				ct4.ContureType = ArtlessContureType.Line;
				
				m2.TransformPoints(ct3.Points);
				m2.TransformPoints(ct4.Points);
				ViewObjects.Add(new ArtlessObject3D(ct3, ct4));
				
				ct1.Points = CornerHistoData.MarkerPoints.ToArray();
				ct1.ContureType = ArtlessContureType.OverlayCube;
				ct2.Points = CornerHistoData.HighLinePoints.ToArray();
				ct2.ContureType = ArtlessContureType.MultiLine;
				
				m2.TransformPoints(ct1.Points);
				m2.TransformPoints(ct2.Points);
				ViewObjects.Add(new ArtlessObject3D(ct1, ct2));
				
				
				if (CornerHistoData.MarkerPoints.Count>1) {
					Color cbg1 = Color.FromArgb(30, Color.Red);
					Color cbg2 = Color.FromArgb(20, Color.Green);
					
					float clipx=0.15f*CornerHistoData.Resolution.Width;
					float clipy=0.15f*CornerHistoData.Resolution.Height;
					
					float zx1 = 0;
					float zy1 = 0;
					float zx2 = CornerHistoData.Resolution.Width;
					float zy2 = CornerHistoData.Resolution.Height;
					
					if (CornerHistoData.MinY-zy1>clipy)
						WarnViewObjects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, zx1, zy1, zx2-zx1, CornerHistoData.MinY-zy1, m2, Color.Transparent, cbg1));
					
					if (zy2-CornerHistoData.MaxY>clipy)
						WarnViewObjects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, zx1, zy2, zx2-zx1, CornerHistoData.MaxY-zy2, m2, Color.Transparent, cbg1));
					
					if (CornerHistoData.MinX-zx1>clipx)
						WarnViewObjects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, zx1, CornerHistoData.MinY, CornerHistoData.MinX-zx1, CornerHistoData.MaxY-CornerHistoData.MinY, m2, Color.Transparent, cbg1));
					
					if (zx2-CornerHistoData.MaxX>clipx)
						WarnViewObjects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, zx2, CornerHistoData.MinY, CornerHistoData.MaxX-zx2, CornerHistoData.MaxY-CornerHistoData.MinY, m2, Color.Transparent, cbg1));
					
					ViewObjects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, CornerHistoData.MinX, CornerHistoData.MinY, CornerHistoData.MaxX-CornerHistoData.MinX, CornerHistoData.MaxY-CornerHistoData.MinY, m2, Color.Transparent, cbg2));
					}
				}
			
			
			Color gridColor1 = Color.FromArgb(10, Color.Black);
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(0, 0, -4), new Point3D(1, 0, -4), Point3D.UnitNZ, 0.05f, 1.0f, true, false, m1, Color.Transparent, gridColor1));
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(0, 0, -4), new Point3D(0, 1, -4), Point3D.UnitNZ, 0.05f, 1.0f, true, false, m1, Color.Transparent, gridColor1));
			
			
			Color gridColor2 = Color.FromArgb(30, Color.Black);
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(0, 0, -4), new Point3D(1, 0, -4), Point3D.UnitNZ, 0.05f, 0.05f, true, true, m1, gridColor2, gridColor2));
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(0, 0, -4), new Point3D(0, 1, -4), Point3D.UnitNZ, 0.05f, 0.05f, true, true, m1, gridColor2, gridColor2));


			Color gridColor3 = Color.FromArgb(40, Color.DimGray);
			float gridHeight = 0.5f;
			ViewObjects.Add(ArtlessObject3D.Plane(gridColor3, m1, new Point3D(-1, -1, -4), new Point3D(-1, -1, -4+gridHeight), new Point3D(1, -1, -4+gridHeight), new Point3D(1, -1, -4)));
			ViewObjects.Add(ArtlessObject3D.Plane(gridColor3, m1, new Point3D(-1, -1, -4), new Point3D(-1, -1, -4+gridHeight), new Point3D(-1, 1, -4+gridHeight), new Point3D(-1, 1, -4)));
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(0, -1, -4), new Point3D(0, -1, -4+gridHeight), Point3D.UnitNY, 0.05f, 0.05f, false, true, m1, gridColor3, gridColor3));
			ViewObjects.Add(ArtlessObject3D.Nonius(new Point3D(-1, 0, -4), new Point3D(-1, 0, -4+gridHeight), Point3D.UnitNX, 0.05f, 0.05f, false, true, m1, gridColor3, gridColor3));

			}
		
		
		
		private int WarnTicks;
		private void warnTimer_Tick(object sender, EventArgs e) {
			WarnTicks++;
			ShowWarnings = ((WarnTicks & 3)!=0);
			}
		}
}
