/*
 * Hosts route editing on a facile canvas. Child gadgets draw the route's curves, edge and number
 * buttons, marks, free buttons and tools, and this logic sends each mouse selection either to path
 * selection or to a button-click event, depending on Logic. Setting Route subscribes to its
 * PathChanged, so a path change refreshes the curve, edge, number and tool gadgets and repaints.
 * Two nested helpers run modal sessions: TeachRoute records a new path from mouse movement and
 * MoveRoute drags an existing one. Each is driven by a MouseNotify that a Perform method installs
 * as MouseModifyHandler and that the helper's Finish removes again.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Logics;

namespace melveLia.Heroglyph.UI.Routes
{
	public class SelectRouteLogicFacileGadget : SelectLogic
	{
		private RouteCurvesFacileGadget mCurvesGadget;
		private Routes.RouteCurveButtonsFacileGadget mEdgesGadget;
		private Routes.RouteCurveButtonsFacileGadget mNumbersGadget;
		private Routes.RouteButtonsFacileGadget mMarksGadget;
		private Routes.RouteButtonsFacileGadget mButtonsGadget;
		private Routes.RouteToolsFacileGadget mToolsGadget;
		/// <summary>
		/// Ticks the marks gadget. It is created enabled in InitializeComponent, so it runs from
		/// construction on.
		/// </summary>
		private System.Windows.Forms.Timer tickTimer;
		private System.ComponentModel.IContainer components;
		public SelectRouteLogicFacileGadget()
		{
			InitializeComponent();
			mCurvesGadget = new RouteCurvesFacileGadget(Routes.RouteFacileStyle.PolygonStyle);
			mNumbersGadget = new Routes.RouteCurveButtonsFacileGadget(Routes.RouteFacileStyle.NumberStyle);
			mEdgesGadget = new Routes.RouteCurveButtonsFacileGadget(Routes.RouteFacileStyle.EdgeStyle);
			mMarksGadget = new Routes.RouteButtonsFacileGadget(Routes.RouteFacileStyle.MarkStyle);
			mButtonsGadget = new Routes.RouteButtonsFacileGadget(Routes.RouteFacileStyle.EdgeStyle);
			mToolsGadget = new Routes.RouteToolsFacileGadget();
			// Of the six child gadgets, only this free-buttons gadget gets EnableClickEvents set.
			mButtonsGadget.EnableClickEvents = true;
			// The teach and move helpers are created once here and reused by every later session
			// started through the Perform methods.
			mTeachRoute = new TeachRoute(this);
			mMoveRoute = new MoveRoute(this);
			this.Gadgets.Add(mMarksGadget);
			this.Gadgets.Add(mCurvesGadget);
			this.Gadgets.Add(mNumbersGadget);
			this.Gadgets.Add(mEdgesGadget);
			this.Gadgets.Add(mButtonsGadget);
			this.Gadgets.Add(mToolsGadget);
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The Tick handler is removed before the timer is disposed, so the timer no longer
				// refers back to this logic.
				tickTimer.Tick -= new EventHandler(tickTimer_Tick);
				tickTimer.Dispose();
				// Assigning null through the property unhooks the current route's PathChanged and
				// clears the route from the curve, edge and number gadgets.
				this.Route = null;
				if (components != null)
					components.Dispose();
				if (mCurvesGadget != null) mCurvesGadget.Dispose();
				if (mEdgesGadget != null) mEdgesGadget.Dispose();
				if (mNumbersGadget != null) mNumbersGadget.Dispose();
				if (mMarksGadget != null) mMarksGadget.Dispose();
				if (mToolsGadget != null) mToolsGadget.Dispose();
				if (mButtonsGadget != null) mButtonsGadget.Dispose();
				if (mTeachRoute != null) mTeachRoute.Dispose();
				if (mMoveRoute != null) mMoveRoute.Dispose();
				this.Gadgets.Clear();
				// Only ButtonClicked and TeachFinished subscribers are dropped here; Hover and
				// EditFinished keep theirs.
				this.ButtonClicked = null;
				this.TeachFinished = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// A 50 ms interval ticks the marks gadget about twenty times a second.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tickTimer = new System.Windows.Forms.Timer(this.components);
			this.tickTimer.Enabled = true;
			this.tickTimer.Interval = 50;
			this.tickTimer.Tick += new System.EventHandler(this.tickTimer_Tick);
		}

		private void tickTimer_Tick(object sender, EventArgs e)
		{
			this.mMarksGadget.Tick();
		}

		/// <summary>
		/// Carries the button item resolved from a clicked member gadget by ButtonGadgetClicked.
		/// </summary>
		public class ButtonEventArgs : EventArgs
		{
			private RouteButtonItem mItem;

			public ButtonEventArgs(RouteButtonItem item)
			{
				mItem = item;
			}

			public RouteButtonItem Item
			{
				get { return mItem; }
			}

		}

		public event EventHandler<ButtonEventArgs> ButtonClicked;

		/// <summary>
		/// HasOverGadget and OverGadgets query the owner's TrackingGadgets each time they are read.
		/// Location converts the stored screen point to model coordinates through the owner's
		/// Display at read time.
		/// </summary>
		public class HoverEventArgs : EventArgs
		{
			private SelectRouteLogicFacileGadget LgGad;
			private System.Windows.Forms.MouseButtons mButtons;
			private Point mMouseLocation;


			public HoverEventArgs(SelectRouteLogicFacileGadget lgGad, System.Windows.Forms.MouseButtons buttons, Point mousePosition)
			{
				LgGad = lgGad;
				mButtons = buttons;
				mMouseLocation = mousePosition;
			}

			public bool HasOverGadget
			{
				get { return LgGad.TrackingGadgets.Count != 0; }
			}

			public GadgetCollection OverGadgets
			{
				get { return LgGad.TrackingGadgets; }
			}

			public System.Windows.Forms.MouseButtons Buttons
			{
				get { return mButtons; }
			}

			public PointF Location
			{
				get
				{
					return LgGad.Display.ModelPoint(mMouseLocation);
				}
			}
		}
		public event EventHandler<HoverEventArgs> Hover;

		public event EventHandler TeachFinished;
		public event EventHandler EditFinished;


		/// <summary>
		/// The hover mouse handler and default keyboard handler are put back before subscribers are
		/// notified, so subscribers run with normal input restored.
		/// </summary>
		public virtual void OnTeachFinished(EventArgs e)
		{
			this.SelectHoverMouseHandler();
			this.SelectDefaultKeyboardHandler();
			if (TeachFinished != null)
				TeachFinished(this, e);
		}

		/// <summary>
		/// Does the same restore as OnTeachFinished. MoveRoute.Finish calls it only when the drag
		/// actually moved the path.
		/// </summary>
		public virtual void OnEditFinished(EventArgs e)
		{
			this.SelectHoverMouseHandler();
			this.SelectDefaultKeyboardHandler();
			if (EditFinished != null)
				EditFinished(this, e);
		}

		public virtual void OnButtonClicked(ButtonEventArgs e)
		{
			if (ButtonClicked != null)
				ButtonClicked(this, e);
		}

		public virtual void OnHover(HoverEventArgs e)
		{
			if (Hover != null)
				Hover(this, e);
		}

		private Route mRoute = null;
		[Browsable(true)]
		public Route Route
		{
			get { return mRoute; }
			set
			{
				// Setting the same instance does nothing. Otherwise the old route's handler is
				// removed before the new one is hooked, so this logic holds at most one
				// PathChanged subscription. Marks, buttons and tools gadgets are not given the
				// route.
				if (mRoute != value)
				{
					if (mRoute != null)
						mRoute.PathChanged -= new EventHandler(mRoute_PathChanged);
					mRoute = value;
					if (mRoute != null)
						mRoute.PathChanged += new EventHandler(mRoute_PathChanged);
					mCurvesGadget.Route = value;
					mEdgesGadget.Route = value;
					mNumbersGadget.Route = value;
				}
			}
		}

		/// <summary>
		/// Runs after any path change of the current route, including the one TeachRoute.Finish
		/// raises.
		/// </summary>
		private void mRoute_PathChanged(object sender, EventArgs e)
		{
			mCurvesGadget.UpdateCurves();
			mEdgesGadget.UpdateEdges();
			mNumbersGadget.UpdateEdges();
			mToolsGadget.UpdateTools();
			Invalidate();
		}

		[Browsable(true)]
		[DefaultValue(typeof(RouteButtonsMode), "None")]
		public RouteButtonsMode Edges
		{
			// Edges and Numbers forward straight to their gadgets' Mode and keep no state of their
			// own.
			get { return mEdgesGadget.Mode; }
			set { mEdgesGadget.Mode = value; }
		}

		[DefaultValue(typeof(RouteButtonsMode), "None")]
		public RouteButtonsMode Numbers
		{
			get { return mNumbersGadget.Mode; }
			set { mNumbersGadget.Mode = value; }
		}

		/// <summary>
		/// Decides what OnMouseSelectGadget does: Path selects a route path, Buttons raises
		/// ButtonClicked.
		/// </summary>
		private SelectRouteLogic mLogic = SelectRouteLogic.Path;
		[DefaultValue(typeof(SelectRouteLogic), "Path")]
		public SelectRouteLogic Logic
		{
			get { return mLogic; }
			set { mLogic = value; }
		}

		/// <summary>
		/// Content serialization lets the designer persist items into these collections, which
		/// belong to the child gadgets and have no setter here.
		/// </summary>
		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RouteButtonItemCollection Marks
		{
			get { return mMarksGadget.Buttons; }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RouteButtonItemCollection Buttons
		{
			get { return mButtonsGadget.Buttons; }
		}

		[Browsable(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public RouteToolCollection Tools
		{
			get { return mToolsGadget.Tools; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public RoutePath SelectedPath
		{
			get
			{
				return mCurvesGadget.SelectedPath;
			}
			set
			{
				// SelectPath, and with it SelectedChanged, runs only when the value differs from
				// the curves gadget's current selection.
				if (mCurvesGadget.SelectedPath != value)
					SelectPath(value);
			}
		}

		/// <summary>
		/// Last screen position and buttons seen by OnMouse. OnHoverChanged reuses them because it
		/// receives no mouse arguments.
		/// </summary>
		private Point LastMouseHoverPosition = Point.Empty;
		private System.Windows.Forms.MouseButtons LastMouseHoverButtons = System.Windows.Forms.MouseButtons.None;

		/// <summary>
		/// Keeps the curve, edge and number gadgets on the same selected path before raising
		/// SelectedChanged.
		/// </summary>
		private void SelectPath(RoutePath path)
		{
			mCurvesGadget.SelectPath(path);
			mEdgesGadget.SelectPath(path);
			mNumbersGadget.SelectPath(path);
			this.OnSelectedChanged(EventArgs.Empty);
		}

		/// <summary>
		/// Maps a member gadget to its path through whichever gadget owns it. Gadgets under marks,
		/// buttons or tools select nothing.
		/// </summary>
		private void SelectPathObjects(Gadget memberGadget)
		{
			if (memberGadget.Parent == mCurvesGadget)
				SelectPath(mCurvesGadget.PathOfGadget(memberGadget));
			else if (memberGadget.Parent == mEdgesGadget)
				SelectPath(mEdgesGadget.PathOfGadget(memberGadget));
			else if (memberGadget.Parent == mNumbersGadget)
				SelectPath(mNumbersGadget.PathOfGadget(memberGadget));
		}

		/// <summary>
		/// Owners are tested in the order curves, edges, numbers, tools, free buttons, and
		/// ButtonClicked is raised for the first match. Tool buttons sit one level deeper, hence
		/// the Parent.Parent test guarded against a null Parent. Marks gadgets and parentless
		/// gadgets raise nothing.
		/// </summary>
		private void ButtonGadgetClicked(Gadget memberGadget)
		{
			if (memberGadget.Parent == mCurvesGadget)
				OnButtonClicked(new ButtonEventArgs(mCurvesGadget.ButtonOfGadget(memberGadget)));
			else if (memberGadget.Parent == mEdgesGadget)
				OnButtonClicked(new ButtonEventArgs(mEdgesGadget.ButtonOfGadget(memberGadget)));
			else if (memberGadget.Parent == mNumbersGadget)
				OnButtonClicked(new ButtonEventArgs(mNumbersGadget.ButtonOfGadget(memberGadget)));
			else if (memberGadget.Parent != null && memberGadget.Parent.Parent == mToolsGadget)
				OnButtonClicked(new ButtonEventArgs(mToolsGadget.ButtonOfGadget(memberGadget)));
			else if (memberGadget.Parent == mButtonsGadget)
				OnButtonClicked(new ButtonEventArgs(mButtonsGadget.ButtonOfGadget(memberGadget)));
		}

		public override void OnMouseSelectGadget(Gadget g)
		{
			// Any Logic value other than Buttons or Path ignores the selection.
			switch (Logic)
			{
				case SelectRouteLogic.Buttons:
					ButtonGadgetClicked(g);
					break;

				case SelectRouteLogic.Path:
					SelectPathObjects(g);
					break;
			}
		}

		public override void OnHoverChanged(EventArgs e)
		{
			// Hover is raised with the cached mouse state, so its Location is the last position
			// OnMouse recorded.
			OnHover(new HoverEventArgs(this, LastMouseHoverButtons, LastMouseHoverPosition));
			switch (Logic)
			{
				case SelectRouteLogic.Buttons:
					break;

				case SelectRouteLogic.Path:
					break;
			}
			base.OnHoverChanged(e);
		}

		public override void OnMouse(MouseArgs args)
		{
			// Hover fires only when the position or the buttons change. A repeated move to the
			// same point with the same buttons raises nothing.
			if (LastMouseHoverPosition != args.Position || LastMouseHoverButtons != args.Button)
			{
				LastMouseHoverPosition = args.Position;
				LastMouseHoverButtons = args.Button;
				OnHover(new HoverEventArgs(this, LastMouseHoverButtons, args.Position));
			}
			switch (Logic)
			{
				case SelectRouteLogic.Buttons:
					break;

				case SelectRouteLogic.Path:
					break;
			}
			base.OnMouse(args);
		}

		#region TeachRoute

		private TeachRoute mTeachRoute;

		/// <summary>
		/// Path holds the raw model points taken from the mouse. BluredPath holds a smoothed copy
		/// that is drawn while teaching and is the path added to the route.
		/// </summary>
		private class TeachRoute : IDisposable
		{
			private SelectRouteLogicFacileGadget Logic;
			private RouteCurvesFacileGadget.DrawCurveGadget DrawCurveGadget;
			private RoutePath Path;
			private RoutePath BluredPath;

			public TeachRoute(SelectRouteLogicFacileGadget logic)
			{
				this.Logic = logic;
			}

			public void Dispose()
			{
				this.Logic = null;
				this.Path = null;
				this.DrawCurveGadget = null;
			}

			/// <summary>
			/// Shares the owning logic's LastMousePositon, so the mouse notify can skip repeated
			/// positions.
			/// </summary>
			public Point LastMousePositon
			{
				get { return Logic.LastMousePositon; }
				set { Logic.LastMousePositon = value; }
			}

			public SelectRouteLogicFacileGadget Gadget
			{
				get { return Logic; }
			}

			public void StartNewPath()
			{
				Path = new RoutePath();
				BluredPath = new RoutePath();
				Logic.DefaultCursor = Resources.TargetCrossCursor;
			}

			/// <summary>
			/// Seeds the new path with the last point of p, so the stroke continues from p's end; p
			/// must hold at least one point. p itself is not modified here.
			/// </summary>
			public void StartPath(RoutePath p)
			{
				Path = new RoutePath();
				BluredPath = new RoutePath();
				Path.Points.Add(p.Points[p.Points.Count-1]);
				Logic.DefaultCursor = Resources.TargetCrossCursor;
			}

			/// <summary>
			/// Needs a started session, because it reads Path.Points.
			/// </summary>
			public void Finish()
			{
				Logic.DefaultCursor = System.Windows.Forms.Cursors.Default;
				if (DrawCurveGadget != null)
				{
					Logic.Gadgets.Remove(DrawCurveGadget);
					DrawCurveGadget.Dispose();
					DrawCurveGadget = null;
				}
				// Without a route, or with fewer than two raw points, nothing is added and
				// PathChanged is not raised. For example, a StartPath seed followed by a release
				// with no move leaves one point and is discarded.
				if (Logic.Route != null && Path.Points.Count > 1)
				{
					if (Path.Route == null)
					{
						// The smoothed copy is rebuilt once more from the final raw points before
						// it is added.
						UpdateBluredPath();
						Logic.Route.Pathes.Add(BluredPath);
					}
					Logic.Route.OnPathChanged(EventArgs.Empty);
				}
				Path = null;
				BluredPath = null;
				// Clearing the handler ends the session. OnTeachFinished then restores the hover
				// and keyboard handlers and notifies subscribers.
				Logic.MouseModifyHandler = null;
				Logic.PerformMouseUp(null);
				Logic.OnTeachFinished(EventArgs.Empty);
			}


			/// <summary>
			/// The drawing gadget is created on the first added point and reused afterwards. It
			/// draws BluredPath, and Finish removes and disposes it.
			/// </summary>
			public void UpdateDrawPath()
			{
				if (DrawCurveGadget == null)
				{
					DrawCurveGadget = new RouteCurvesFacileGadget.DrawCurveGadget(StylePack.StyleA(), BluredPath);
					Logic.Gadgets.Add(DrawCurveGadget);
				}
				else
					DrawCurveGadget.UpdatePath();
			}
			private void UpdateBluredPath()
			{
				BluredPath.Points.ExchangePoints(this.Path.Points.BluredPoints(8));
			}

			/// <summary>
			/// Each point appends to the raw path, then recomputes the smoothed copy from all raw
			/// points and redraws.
			/// </summary>
			public void AddPoint(PointF p)
			{
				this.Path.Points.Add(new RoutePoint(p));
				UpdateBluredPath();
				UpdateDrawPath();
			}

		}

		/// <summary>
		/// MouseDown is ignored. A move to a new screen position adds a model point, and the button
		/// release ends the session.
		/// </summary>
		private class TeachRouteMouseNotify : MouseNotify
		{
			private TeachRoute Logic;

			public TeachRouteMouseNotify(TeachRoute logic)
			{
				this.Logic = logic;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					Logic = null;
				base.Dispose(disposing);
			}

			public override void OnEvent(MouseArgs args)
			{
				switch (args.Message)
				{
					case Message.MouseDown:
						break;

					case Message.MouseMove:
						if (Logic.LastMousePositon != args.Position)
						{
							Logic.LastMousePositon = args.Position;
							Logic.AddPoint(args.Display.ModelPoint(args.Position));
						}
						break;

					case Message.MouseUp:
						// Finish runs first and clears MouseModifyHandler before the release
						// reaches the gadget's own OnMouseUp.
						Logic.Finish();
						Logic.Gadget.OnMouseUp(args);
						break;
				}
			}
		}

		#endregion

		#region MoveRoute

		private MoveRoute mMoveRoute;

		/// <summary>
		/// Drags an existing path by incremental model-space offsets. Modified records whether any
		/// offset was applied, so EditFinished fires only for a real move.
		/// </summary>
		private class MoveRoute : IDisposable
		{
			private SelectRouteLogicFacileGadget Logic;
			private RoutePath Path;
			private bool Modified;

			public MoveRoute(SelectRouteLogicFacileGadget logic)
			{
				this.Logic = logic;
			}

			public void Dispose()
			{
				this.Logic = null;
				this.Path = null;
			}

			public Point LastMousePositon
			{
				get { return Logic.LastMousePositon; }
				set { Logic.LastMousePositon = value; }
			}

			public SelectRouteLogicFacileGadget Gadget
			{
				get { return Logic; }
			}

			public void StartPath(RoutePath p)
			{
				Path = p;
				Logic.DefaultCursor = System.Windows.Forms.Cursors.SizeAll;
				Modified = false;
			}

			public void Finish()
			{
				Logic.DefaultCursor = System.Windows.Forms.Cursors.Default;
				Path = null;
				Logic.MouseModifyHandler = null;
				Logic.PerformMouseUp(null);
				// The handlers are restored here directly, because a drag without movement never
				// reaches OnEditFinished, which would restore them too.
				Logic.SelectHoverMouseHandler();
				Logic.SelectDefaultKeyboardHandler();
				if (Modified)
					Logic.OnEditFinished(EventArgs.Empty);
			}

			public void Move(PointF p)
			{
				// An offset is ignored when both axes are 0.1 or less. (0.05, 0.2) moves the path
				// because Y exceeds 0.1, while (0.05, -0.08) does nothing.
				if (Math.Abs(p.X)>0.1f || Math.Abs(p.Y)>0.1f)
				{
					Modified = true;
					Path.MovePoints(p);
				}
			}

		}

		/// <summary>
		/// Turns mouse moves into deltas between consecutive model positions.
		/// </summary>
		private class MoveRouteMouseNotify : MouseNotify
		{
			private MoveRoute Logic;
			private PointF LastMove;
			private bool First = true;

			public MoveRouteMouseNotify(MoveRoute logic)
			{
				this.Logic = logic;
			}

			protected override void Dispose(bool disposing)
			{
				if (disposing)
					Logic = null;
				base.Dispose(disposing);
			}

			public override void OnEvent(MouseArgs args)
			{
				switch (args.Message)
				{
					case Message.MouseDown:
						break;

					case Message.MouseMove:
						if (Logic.LastMousePositon != args.Position)
						{
							PointF p = args.Display.ModelPoint(args.Position);
							Logic.LastMousePositon = args.Position;
							// The first move only records a starting point. LastMove is updated
							// even when Move ignores a tiny delta, so small steps are dropped, not
							// summed: two moves of 0.06 on X never move the path.
							if (!First)
								Logic.Move(new PointF(p.X - LastMove.X, p.Y - LastMove.Y));
							First = false;
							LastMove = p;
						}
						break;

					case Message.MouseUp:
						Logic.Finish();
						Logic.Gadget.OnMouseUp(args);
						break;
				}
			}
		}

		#endregion

		/// <summary>
		/// Each Perform call prepares the shared helper and installs a fresh notify as
		/// MouseModifyHandler. That notify receives mouse input until the helper's Finish clears
		/// it.
		/// </summary>
		public void PerformTeachNewRoutePath()
		{
			mTeachRoute.StartNewPath();
			this.MouseModifyHandler = new TeachRouteMouseNotify(mTeachRoute);
		}

		public void PerformTeachAddRoutePath(RoutePath p)
		{
			mTeachRoute.StartPath(p);
			this.MouseModifyHandler = new TeachRouteMouseNotify(mTeachRoute);
		}

		/// <summary>
		/// p is moved in place through its MovePoints as the mouse drags.
		/// </summary>
		public void PerformMoveRoutePath(RoutePath p)
		{
			mMoveRoute.StartPath(p);
			this.MouseModifyHandler = new MoveRouteMouseNotify(mMoveRoute);
		}

	}
}
