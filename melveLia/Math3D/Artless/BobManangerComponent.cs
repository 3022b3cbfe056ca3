/*
 * Manages a collection of editable handles (Bob subclasses) shown in an ArtlessView. It builds
 * their display objects into the view and turns the view's TrackingMouse events into hit tests,
 * hover and selection changes, and drags of selected handles. A rebuild runs either at once
 * through Update, which clears the view's objects and recreates them per visible handle, or on a
 * later WinForms timer tick once the mNeedUpdateObjects flag is set by UpdateDelayed, EndInit or
 * collection changes. Assigning View hands it the internal scene and subscribes the mouse handler,
 * so rebuilds and mouse handling only take effect after a View is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using melveLia.Math3D;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.Math3D.Artless
{
	public class BobManangerComponent : Component, ISupportInitialize
		{
		/// <summary>
		/// Starts true and is cleared only by EndInit; while true, collection changes schedule a
		/// rebuild.
		/// </summary>
		bool			Initialize				= true;
		int				DisableNotifyCount		= 0;
		/// <summary>
		/// Shared by NeedUpdateObjects, Update and the timer tick: set to request a rebuild,
		/// cleared just before one runs.
		/// </summary>
		bool			mNeedUpdateObjects;

		Point3D			StartEditWorldPosition;
		/// <summary>
		/// Last pointer position of a drag; each Move event shifts the selected handles by the
		/// difference from it.
		/// </summary>
		Point3D			LastEditWorldPosition;

		private IContainer components;
		private ArtlessSceneComponent artlessScene;
		private System.Windows.Forms.Timer updateTimer;

		public BobManangerComponent()
			{
			InitializeComponent();

			PrvInit();
			}

		public BobManangerComponent(IContainer container)
			{
			container.Add(this);

			InitializeComponent();

			PrvInit();
			}
	
		void PrvInit()
			{
			Bobs = new BobCollection();
			
			// The timer polls mNeedUpdateObjects, so deferred rebuilds happen only while it runs.
			updateTimer.Start();
			}

		void PrvDispose()
			{
			// Setting View to null detaches the scene and the TrackingMouse handler from the
			// current view.
			View = null;

			Bobs = null;

			OnBobLocationChangedEvent	= null;
			OnRebuildObjectsEvent		= null;
			}


		#region ISupportInitialize Member

		public void BeginInit()
			{
			Initialize = true;
			}

		public void EndInit()
			{
			Initialize = false;
			// Only sets the flag; the timer performs the rebuild on a later tick.
			NeedUpdateObjects();
			}

		#endregion

		#region Events
		public event EventHandler BobLocationChanged
			{
			// Synchronized accessors lock on the component instance while changing the delegate.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
				{
				this.OnBobLocationChangedEvent += value;
				}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
				{
				this.OnBobLocationChangedEvent -= value;
				}
			}

		private event EventHandler OnBobLocationChangedEvent;

		public event EventHandler RebuildObjects
			{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
				{
				this.OnRebuildObjectsEvent += value;
				}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
				{
				this.OnRebuildObjectsEvent -= value;
				}
			}

		private event EventHandler OnRebuildObjectsEvent;

		public void OnRebuildObjects(EventArgs e)
			{
			if (this.OnRebuildObjectsEvent != null)
				this.OnRebuildObjectsEvent(this, e);
			}

		public void OnBobLocationChanged(EventArgs e)
			{
			if (this.OnBobLocationChangedEvent != null)
				OnBobLocationChangedEvent(this, e);
			}

		#endregion

		#region Properties

		[Category("Linking")]
		public ArtlessView View
			{
			get { return mView; }
			set
				{
				// Assigning the same view again does nothing, so this setter never subscribes the
				// handler twice.
				if (!object.ReferenceEquals(mView, value))
					{
					if (mView != null)//alt
						{
						// The old view loses the scene and stops reporting mouse events to this
						// component.
						mView.Scene = null;
						mView.TrackingMouse -= View_TrackingMouse;
						}

					mView = value;

					if (mView != null)//Neu
						{
						// The same internal scene goes to whichever view is current.
						mView.Scene = artlessScene;
						mView.TrackingMouse += View_TrackingMouse;
						}
					}
				}
			}

		[Browsable(false)]
		public BobCollection Bobs
			{
			get { return mBobs; }
			private set
				{
				if (!object.ReferenceEquals(mBobs, value))
					{
					if (mBobs != null)
						{
						// The Modifiled subscription moves with the collection, so only the
						// current collection triggers rebuilds.
						mBobs.Modifiled -= mBobs_Modifiled;
						}
					mBobs = value;

					if (mBobs != null)
						{
						mBobs.Modifiled += mBobs_Modifiled;
						}
					}
				}
			}

		void mBobs_Modifiled(object sender, EventArgs e)
			{
			// Schedules a rebuild only while Initialize is true.
			if (Initialize)
				NeedUpdateObjects();
			}
		
		/// <summary>
		/// Indices are positions in the enumeration order of Bobs; selected first and third handles
		/// give [0, 2].
		/// </summary>
		public IList<int> SelectedBobIndizies
			{
			get
				{
				List<int> res = new List<int>();
				int index = 0;
				foreach (Bob bob in Bobs)
					{
					if (bob.Selected) res.Add(index);
					index++;
					}
				return res;
				}
			}
		
		[DefaultValue(true)]
		public bool KnobsVisible
			{
			get { return mKnobsVisible; }
			set
				{
				if (mKnobsVisible != value)
					{
					mKnobsVisible = value;
					}
				}
			}

		[DefaultValue(false)]
		public bool SmallKnobs
			{
			get { return mSmallKnobs; }
			set
				{
				if (mSmallKnobs != value)
					{
					mSmallKnobs = value;
					}
				}
			}

		#endregion

		#region Methods
		private void NeedUpdateObjects()
			{
			mNeedUpdateObjects = true;
			}
		
		private void InternalRebuildObjects()
			{
			if (View != null)
				{
				ArtlessObject3DCollection objects = new ArtlessObject3DCollection();

				// RebuildObjects handlers run after this clear, so anything they add to
				// View.Objects stays, followed by the handles' objects.
				View.Objects.Clear();

				OnRebuildObjects(EventArgs.Empty);
				foreach (Bob bob in Bobs)
					{
					// With KnobsVisible false no handle contributes objects, even visible ones.
					if (bob.Visible && KnobsVisible)
						objects.AddRange(bob.CreateObject(this));
					}
				View.Objects.AddRange(objects);
				}
			}

		private HitTestArgs GetHitTestArgs(Point3D worldLocation)
			{
			HitTestArgs res = new HitTestArgs();
			res.WorldLocation = worldLocation;
			
			// The tolerance shrinks as zoom grows: Zoom 2 gives 5 world units, Zoom 0.5 gives 20.
			// View must be non-null here.
			res.MaxDistance = 10.0f / View.Zoom;
			
			return res;
			}

		private Bob[] HitTestBobs(Point3D worldLocation)
			{
			HitTestArgs args = GetHitTestArgs(worldLocation);
			
			List<Bob> res = new List<Bob>();
			HitTestResult result;
			
			foreach (Bob bob in Bobs)
				{
				if (bob.Enabled)
					{
					result = bob.HitTest(args);
					// A miss keeps the default Distance of float.MaxValue and fails this strict
					// test; RectangleBob and C2SplineBob report 0 inside their boxes.
					if (result.Distance < args.MaxDistance) res.Add(bob);
					}
				}
			return res.ToArray();
			}

		private bool UpdateBobHoverStatus(Bob[] editBobs, bool set)
			{
			bool res = false;
			foreach (Bob bob in Bobs)
				{
				// A null editBobs means every handle; the result tells whether any flag actually
				// changed.
				if (editBobs == null || Array.IndexOf(editBobs, bob) >= 0)
					{
					if (bob.Hover != set)
						{
						bob.Hover = set; 
						res = true;
						}
					}
				}
			return res;
			}

		private bool UpdateBobSelectStatus(Bob[] editBobs, bool set)
			{
			bool res = false;
			foreach (Bob bob in Bobs)
				{
				if (editBobs == null || Array.IndexOf(editBobs, bob) >= 0)
					{
					if (bob.Selected != set)
						{
						bob.Selected = set;
						res = true;
						}
					}
				}
			return res;
			}

		private bool MoveSelectedBobs(Point3D mv)
			{
			bool res = false;
			
			foreach (Bob bob in Bobs.ToArray())
				{
				// Only editable handles move; C2SplineBob reports Editable false and is skipped
				// even when selected.
				if (bob.Selected && bob.Editable)
					{
					bob.MoveLocation(this, mv);
					// Each moved handle raises its own LocationChanged, and the manager raises
					// BobLocationChanged once afterwards if any handle moved.
					bob.OnLocationChanged(EventArgs.Empty);
                    res = true;
					}
				}
			if (res) OnBobLocationChanged(EventArgs.Empty);

			return res;
			}

		private bool SetBobsHoverLocation(Point3D pos)
			{
			bool res = false;
			
			foreach (Bob bob in Bobs)
				{
				// The base implementation returns false, but RectangleBob and C2SplineBob always
				// return true, so either type forces a rebuild on every hover event.
				if (bob.SetHoverLocation(this, pos))
					{
					bob.OnLocationChanged(EventArgs.Empty);
                    res = true;
					}
				}
			
			return res;
			}

		public void UpdateDelayed()
			{
			NeedUpdateObjects();
			}

		public void Update()
			{
			// Clearing the flag first keeps the timer from rebuilding again for a request this
			// call already covers.
			mNeedUpdateObjects	= false;

			InternalRebuildObjects();
			}
		#endregion
		#region Event Handlers
		void View_TrackingMouse(object sender, ArtlessView.TrackingMouseEventArgs e)
			{
			bool updateView;
			Bob[] editBobs;
			
			switch (e.Status)
				{
				case ArtlessView.MouseStatus.Hover:
					updateView	= false;

					editBobs = HitTestBobs(e.WorldPosition);

					// Hover is cleared on all handles before it is set on the hits; the reverse
					// order would clear the hits again.
					if (UpdateBobHoverStatus(null, false))
						updateView = true;

					if (UpdateBobHoverStatus(editBobs, true))
						updateView = true;
					
					if (SetBobsHoverLocation(e.WorldPosition))
						updateView = true;

					if (updateView)
						Update();
					break;
				
				case ArtlessView.MouseStatus.Move:
					// Moves by the step since the previous event: Down at (1,1,0) then Move to
					// (3,1,0) moves by (2,0,0), and the next Move measures from (3,1,0).
					if (MoveSelectedBobs(e.WorldPosition - LastEditWorldPosition)) Update();
					LastEditWorldPosition = e.WorldPosition;
					break;
				
				case ArtlessView.MouseStatus.Down:
					updateView	= false;

					editBobs = HitTestBobs(e.WorldPosition);
					
					if (UpdateBobHoverStatus(null, false))
						updateView = true;

					// A click resets hover and selection everywhere, so clicking empty space
					// deselects all handles, and clicking over overlapping handles selects every
					// one hit.
					if (UpdateBobSelectStatus(null, false))
						updateView = true;

					if (UpdateBobSelectStatus(editBobs, true))
						updateView = true;
					
					if (updateView)
						Update();

					StartEditWorldPosition = e.WorldPosition;
					// Seeds the drag origin so the first Move measures from the click point.
					LastEditWorldPosition = e.WorldPosition;
					break;
				case ArtlessView.MouseStatus.Up:
					break;
				}
			}

		private void updateTimer_Tick(object sender, EventArgs e)
			{
			if (mNeedUpdateObjects)
				{
				// Cleared here and again in Update; either way one rebuild answers any number of
				// requests made since the last tick.
				mNeedUpdateObjects	= false;
				Update();
				}
			}
		#endregion

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
			{
			// PrvDispose runs only on explicit disposal, detaching the view and dropping the
			// collection and event handlers.
			if (disposing && components != null)
				{
				PrvDispose();
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		private void InitializeComponent()
			{
			this.components = new Container();
			this.artlessScene = new ArtlessSceneComponent(this.components);
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			((ISupportInitialize)(this.artlessScene)).BeginInit();
			this.updateTimer.Tick += new EventHandler(this.updateTimer_Tick);
			((ISupportInitialize)(this.artlessScene)).EndInit();
			}
		#endregion

		#region Classes

		#region Bob Classes
		/// <summary>
		/// Base for a handle: holds display and interaction flags and colours, and leaves drawing,
		/// hit testing and moving to subclasses.
		/// </summary>
		public abstract class Bob
			{
			public bool			Selected	{ get; set; }
			public bool			Visible		{ get; set; }
			public bool			Enabled		{ get; set; }
			public bool			Hover		{ get; set; }
			
			public Color		FgColor		{ get; set; }
			public Color		BgColor		{ get; set; }

			public abstract bool Editable { get; }
			
			public object Tag { get; set; }
			
			/// <summary>
			/// New handles are enabled and visible but neither selected nor hovered.
			/// </summary>
			public Bob()
				{
				Enabled		= true;
				Visible		= true;
				
				FgColor		= Color.White;
				BgColor		= Color.Transparent;
				}

			public abstract ArtlessObject3D[] CreateObject(BobManangerComponent manager);

			public Color GetResultFgColor(BobManangerComponent manager)
				{
				// Priority is disabled, then hover, then selected, then FgColor; a hovered
				// selected handle shows the hover colour, OrangeRed by default.
				if (!Enabled)
					return manager.DisabledColor;
				else if(Hover)
					return manager.HoverColor;
				else if(Selected)
					return manager.SelectedColor;
				else
					return FgColor;
				}

			public abstract HitTestResult HitTest(HitTestArgs args);
			
			public abstract void MoveLocation(BobManangerComponent manager, Point3D mv);

			public virtual bool SetHoverLocation(BobManangerComponent manager, Point3D pos)
				{
				return false;
				}
			#region LocationChanged Event
			public event EventHandler LocationChanged
				{
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				add
					{
					this.OnLocationChangedEvent += value;
					}
				[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
				remove
					{
					this.OnLocationChangedEvent -= value;
					}
				}

			private event EventHandler OnLocationChangedEvent;

			public virtual void OnLocationChanged(EventArgs e)
				{
				if (this.OnLocationChangedEvent != null)
					this.OnLocationChangedEvent(this, e);
				}
			#endregion
			}

		public class BobCollection : ContainerCollection<BobManangerComponent.Bob>
			{
			public BobCollection() { }
			}

		public class HitTestResult
			{
			/// <summary>
			/// float.MaxValue marks a miss; HitTestBobs counts a hit only when Distance is below
			/// MaxDistance.
			/// </summary>
			public float Distance = float.MaxValue;
			public float Priority;
		
			public HitTestResult()
				{ }
			public HitTestResult(float distance)
				{
				Distance = distance;
				}
			}

		public class HitTestArgs
			{
			public Point3D WorldLocation;
			/// <summary>
			/// Replaced by GetHitTestArgs with a zoom-based value.
			/// </summary>
			public float MaxDistance = 0.1f;
			
			public Point2D WorldLocation2D	{ get { return WorldLocation.XY; } }
			/// <summary>
			/// Uses the same tolerance in X and Y, turning the pick radius into a square margin.
			/// </summary>
			public Point2D MaxDistance2D	{ get { return new Point2D(MaxDistance, MaxDistance); } }
			}

		#region KnobBob
		public class KnobBob : Bob
			{
			#region Constructors
			public KnobBob()
				{
				}
			public KnobBob(Point3D p)
				{
				Location = p;
				}
			public KnobBob(Point2D p)
				{
				Location = new Point3D(p, 0.0f);
				}
			public KnobBob(float x, float y)
				{
				Location = new Point3D(x, y, 0.0f);
				}
			public KnobBob(float x, float y, float z)
				{
				Location = new Point3D(x, y, z);
				}
			#endregion

			public Point3D Location { get; set; }

			public override bool Editable
				{
				get { return true; }
				}
			#region Overrides
			public override ArtlessObject3D[] CreateObject(BobManangerComponent manager)
				{
				ArtlessObject3D o;

				// SmallKnobs selects a plain dot instead of a big dot.
				if (!manager.SmallKnobs)
					o = ArtlessObject3D.BigDot(GetResultFgColor(manager), Location);
				else
					o = ArtlessObject3D.Dot(GetResultFgColor(manager), Location);

				return new ArtlessObject3D[] { o };
				}

			public override void MoveLocation(BobManangerComponent manager, Point3D mv)
				{
				Location += mv;
				}

			public override HitTestResult HitTest(HitTestArgs args)
				{
				// HitTestBobs compares this distance against the tolerance.
				return new HitTestResult(Point3D.Distance(Location, args.WorldLocation));
				}
			#endregion
			}
		#endregion

		#region RectangleBob
		public class RectangleBob : Bob
			{
			public Point3D Location { get; set; }
			public Point2D Size { get; set; }
			public Point3D HoverLocation { get; set; }
			public bool HoverPointVisible;

			#region Constructors
			public RectangleBob(Point3D location, Point2D size)
				{
				Location	= location;
				Size		= size;
				}
			
			public RectangleBob()
				: this(Point3D.Origin, new Point2D(1.0f, 1.0f))
				{ }
			#endregion

			public override bool Editable
				{
				get { return true; }
				}

			#region Overrides
			public override ArtlessObject3D[] CreateObject(BobManangerComponent manager)
				{
				List<ArtlessObject3D> res = new List<ArtlessObject3D>();

				res.Add(ArtlessObject3D.Rectangle(Location, 0.0f, 0.0f, Size.X, Size.Y, null, GetResultFgColor(manager), BgColor));

				// The hover marker appears only while both HoverPointVisible and Hover are true.
				if (HoverPointVisible && Hover)
					{
					res.Add(ArtlessObject3D.BigDot(Color.LightGreen, HoverLocation));
					}

				return res.ToArray();
				}

			public override void MoveLocation(BobManangerComponent manager, Point3D mv)
				{
				Location += mv;
				}

			public override HitTestResult HitTest(HitTestArgs args)
				{
				Point2D maxDist = args.MaxDistance2D;
				Point2D loc = Location.XY;

				// The box is grown by the tolerance on every side: Location (0,0), Size (2,1) and
				// tolerance 0.5 give (-0.5,-0.5) to (2.5,1.5); only X and Y are tested.
				if (Point2D.InCuboid(args.WorldLocation2D, loc - maxDist, loc + Size + maxDist))
					return new HitTestResult(0.0f);
				else
					return new HitTestResult();
				}

			public override bool SetHoverLocation(BobManangerComponent manager, Point3D pos)
				{
				HoverLocation = pos;

				return true;
				}
			#endregion
			}
		#endregion

		#region C2SplineBob
		public class C2SplineBob : Bob
			{
			public enum SplineType
				{
				f,
				dX,
				SX,
				Points
				}

			/// <summary>
			/// Used directly as the polyline when Type is Points.
			/// </summary>
			public Point3D[]	Points;
			public int			Segments		{ get; set; }
			public Point3D		Fa				{ get; set; }
			public Point3D		Fb				{ get; set; }
			public Point3D		Fc				{ get; set; }
			public Point3D		Fd				{ get; set; }
			public SplineType	Type;
			public Point3D		HoverLocation	{ get; set; }
			public bool			HoverPointVisible;
			/// <summary>
			/// P0 is another name for Fd, so moving or setting P0 changes the polynomial's constant
			/// term.
			/// </summary>
			public Point3D P0	{ get { return Fd; } set { Fd = value; } }
			public Point3D P1	{ get; set; }

			public C2SplineBob()
				{
				Type			= SplineType.f;
				Segments		= 50;
				HoverPointVisible = true;
				}

			public override bool Editable
				{
				get { return false; }
				}

			public override ArtlessObject3D[] CreateObject(BobManangerComponent manager)
				{
				List<ArtlessObject3D> res = new List<ArtlessObject3D>();

				// With zero or negative Segments nothing is drawn and an empty array is returned.
				if (Segments > 0)
					{
					// Segments + 1 samples: the default 50 gives 51 points at t = 0, 0.02, ..., 1.
					Point3D[] p = new Point3D[Segments + 1];

					switch (this.Type)
						{
						case SplineType.Points:
							// Replaces the sampled array, so Segments does not set the point count
							// in this case.
							p = this.Points;
							break;

						case SplineType.f:
							for (int i = 0; i <= Segments; i++)
								{
								float t	= (float)i / (float)Segments;
								// Evaluates Fd + Fc·t + Fb·t² + Fa·t³, so t = 0 gives Fd and t = 1
								// gives Fa + Fb + Fc + Fd.
								p[i] = Fd + Fc * t + Fb * (t * t) + Fa * (t * t * t);
								}
							break;

						case SplineType.dX:
							 Point3D delta = P1 - P0;

								{
								Point3D t;
								for (int i = 0; i <= Segments; i++)
									{
									float tt = (float)i / (float)Segments;
									// The parameter is a point scaled from zero to P1 − P0 as tt
									// runs from 0 to 1.
									t = delta * tt;
									p[i] = Fd + Fc * t + Fb * (t * t) + Fa * (t * t * t);
									}
								}
							break;

						case SplineType.SX:
							for (int i = 0; i <= Segments; i++)
								{
								float t = (float)i / (float)Segments;
								// Each coordinate comes from CubicSpline with P0, P1, Fa and Fb; Z
								// is always 0.
								p[i] = new Point3D(CubicSpline.Y_t(t, P0.X, P1.X, Fa.X, Fb.X), CubicSpline.Y_t(t, P0.Y, P1.Y, Fa.Y, Fb.Y), 0.0f);

								// From the second sample on, and only with HoverPointVisible, each
								// sample also gets a green normal line and a yellow curvature
								// mark.
								if (i > 0 && HoverPointVisible)
									{
									float x1 = 0.0f, x2 = 1.0f;

									Point3D dc = new Point3D(CubicSpline.dY_t(t, x1, x2, P0.X, P1.X, Fa.X, Fb.X), CubicSpline.dY_t(t, x1, x2, P0.Y, P1.Y, Fa.Y, Fb.Y), 0.0f);
									dc.Normalizing();
									// The tangent is scaled to 0.4 after Normalizing and then
									// turned 90 degrees into the normal line.
									dc *= 0.4f;

									Point3D n = Point3D.RotationZAxisAnticlockwise90Deg(dc);
									
									res.Add(ArtlessObject3D.Line(Color.LightGreen, p[i], p[i] + n));
									
									//Krümmung
									Point3D c2 = new Point3D(CubicSpline.d2Y_t(t, x1, x2, Fa.X, Fb.X), CubicSpline.d2Y_t(t, x1, x2, Fa.Y, Fb.Y), 0.0f);
									c2.Normalizing();
									c2 *= 0.1f;
									// The curvature mark spans 0.1 after Normalizing on each side
									// of the sample, along the second derivative.
									res.Add(ArtlessObject3D.Line(Color.Yellow, p[i] - c2, p[i] + c2));
									}
								}
							break;
						
						default:
							// Any other Type value raises a plain Exception.
							throw new Exception();
						}

					res.Add(ArtlessObject3D.Polyline(Color.LightGreen, p));
					}

				return res.ToArray();
				}

			public override void MoveLocation(BobManangerComponent manager, Point3D mv)
				{
				// Moves only the constant term; MoveSelectedBobs, the only caller shown, skips
				// this class because Editable is false.
				P0 += mv;
				}

			public override HitTestResult HitTest(HitTestArgs args)
				{
				Point2D maxDist = args.MaxDistance2D;

				Point2D a = Fd.XY;
				// The box spans the type f start point Fd to the end point Fa + Fb + Fc + Fd,
				// grown by the tolerance; Min and Max make the corner order irrelevant.
				Point2D b = (Fa + Fb + Fc + Fd).XY;

				if (Point2D.InCuboid(args.WorldLocation2D, Point2D.Min(a, b) - maxDist, Point2D.Max(a, b) + maxDist))
					return new HitTestResult(0.0f);
				else
					return new HitTestResult();
				}

			public override bool SetHoverLocation(BobManangerComponent manager, Point3D pos)
				{
				HoverLocation = pos;

				return true;
				}

			public void SetP(Point3D p0, Point3D p1)
				{
				switch (this.Type)
					{
					case SplineType.f:
						Fd	= p0;
						// With Fa and Fb zero this gives a straight segment from p0 at t = 0 to p1
						// at t = 1; Fa and Fb keep their earlier values.
						Fc	= p1 - p0;
						P0	= p0;
						P1	= p1;
						break;

					case SplineType.dX:
						Fd	= p0;
						Fc	= new Point3D(1);
						P0	= p0;
						P1	= p1;
						break;
					default:
						// SetP supports only types f and dX; the others throw.
						throw new Exception();
					}
				}
			}
		#endregion
		#endregion
		#endregion

		private ArtlessView mView;
		private BobCollection mBobs;

		#region InnerProperty
		private bool mSmallKnobs = false;
		private bool mKnobsVisible = true;
		/// <summary>
		/// Read by GetResultFgColor, which the nested handle classes can call because nested types
		/// may use the outer class's private members.
		/// </summary>
		private Color HoverColor	= Color.OrangeRed;
		private Color SelectedColor		= Color.Yellow;
		private Color DisabledColor = Color.Silver;
		#endregion
		}
	}
