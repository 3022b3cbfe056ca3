using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Math3D;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.pSystemClr.ContainerClr;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
	/// <summary>
	/// Draws bobs (handles, outlines, labels) over a frame view and lets the mouse and keys work
	/// them: it hovers, selects and drags the bobs of its groups, and reports that in its events;
	/// what a drag does is left to the listeners. It joins the view as an editor of its own, under
	/// the editors added after it, which are asked first.
	/// </summary>
	public partial class PaintFrameViewBobsComponent : Component, ISupportInitialize
	{
		private FrameViewControl mFrameView;
		private readonly BobsEditor mEditor;
		private readonly BobGroupCollection mBobGroups = new BobGroupCollection();
		private readonly BobCollection mMarkedBobs = new BobCollection();
		private readonly BobCollection mEditingBobs = new BobCollection();
		private bool mDragging;
		private bool mDragCursorMode;
		private PointF mLastDragPosition;

		public PaintFrameViewBobsComponent()
		{
			mEditor = new BobsEditor(this);
			mMarkedBobs.ItemInserted += (s, e) => e.Item.Marked = true;
			mMarkedBobs.ItemRemoved += (s, e) => e.Item.Marked = false;
		}

		public PaintFrameViewBobsComponent(IContainer container) : this()
		{
			container.Add(this);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				FrameView = null;
			base.Dispose(disposing);
		}

		#region Events

		public event EventHandler<BobDragArgs> BeginDrag;
		public event EventHandler<BobDragArgs> Drag;
		public event EventHandler<BobDragArgs> EndDrag;
		public event EventHandler<BobEditArgs> BobEdit;
		public event EventHandler BobHoverChanged;
		public event EventHandler BobSelectedChanged;
		/// <summary>
		/// The Delete key asks to remove what is selected.
		/// </summary>
		public event EventHandler Delete;
		public event EventHandler DisplayPropertyChanged;
		public event EventHandler PlayingChanged;
		public event KeyEventHandler KeyDown;
		public event PreviewKeyDownEventHandler PreviewKeyDown;
		public event EventHandler MouseEnter;
		public event EventHandler MouseLeave;
		public event EventHandler Enter;
		public event EventHandler Leave;

		#endregion

		[Category("Linking")]
		[DefaultValue(typeof(FrameViewControl), "null")]
		public FrameViewControl FrameView
		{
			get { return mFrameView; }
			set
			{
				if (mFrameView == value)
					return;
				if (mFrameView != null)
					mFrameView.Editors.RemoveIfExists(mEditor);
				mFrameView = value;
				if (mFrameView != null)
					mFrameView.Editors.AddIfNotExists(mEditor);
			}
		}

		/// <summary>
		/// The groups of bobs drawn and worked, lower priorities first.
		/// </summary>
		[Browsable(false)]
		public BobGroupCollection BobGroups
		{
			get { return mBobGroups; }
		}

		/// <summary>
		/// Bobs marked as belonging to what is selected; a bob that is grabbed only while marked
		/// needs to be here (or marked by its owner).
		/// </summary>
		[Browsable(false)]
		public BobCollection MarkedBobs
		{
			get { return mMarkedBobs; }
		}

		/// <summary>
		/// The bobs of what a drag is working on.
		/// </summary>
		[Browsable(false)]
		public BobCollection EditingBobs
		{
			get { return mEditingBobs; }
		}

		public void Invalidate()
		{
			if (mFrameView != null)
				mFrameView.Invalidate();
		}

		/// <summary>
		/// The size of one display pixel in world units.
		/// </summary>
		public PointF GetWorldUnitPixel()
		{
			return mFrameView == null ? new PointF(1, 1) : mFrameView.GetWorldUnitPixel();
		}

		public OrientationTransformer CreateOrientationTransformer(bool alternate)
		{
			return new OrientationTransformer(alternate);
		}

		private IEnumerable<Bob> AllBobs()
		{
			foreach (BobCollection group in mBobGroups.ToArray())
				foreach (Bob bob in group.ToArray())
					yield return bob;
		}

		/// <summary>
		/// Selects the bob alone.
		/// </summary>
		public void SelectBob(Bob bob)
		{
			SetSelected(b => b == bob);
		}

		/// <summary>
		/// Gives each bob the selection the rule tells, and tells of a change once.
		/// </summary>
		private void SetSelected(Func<Bob, bool> selected)
		{
			bool changed = false;
			foreach (Bob b in AllBobs())
			{
				bool sel = selected(b);
				if (b.Selected != sel)
				{
					b.Selected = sel;
					changed = true;
				}
			}
			if (changed)
				OnBobSelectedChanged();
		}

		public void UnselectedBobRange(IEnumerable<Bob> bobs)
		{
			bool changed = false;
			foreach (Bob b in bobs)
			{
				if (b.Selected)
				{
					b.Selected = false;
					changed = true;
				}
			}
			if (changed)
				OnBobSelectedChanged();
		}

		private void OnBobSelectedChanged()
		{
			BobSelectedChanged?.Invoke(this, EventArgs.Empty);
			Invalidate();
		}

		#region Hit test and drag

		/// <summary>
		/// The bobs of all groups under the display point, the one to take first at the head.
		/// </summary>
		private HitTestArgs HitTest(Point location)
		{
			HitTestArgs args = HitTestArgs.FromMouseLocation(location, new FrameViewControl.PointTransformer(mFrameView, FrameViewControl.TranslationMode.DisplayToWorld));
			foreach (BobCollection group in mBobGroups.ToArray())
				group.HitTest(args);
			args.Sort();
			return args;
		}

		private PointF MouseWorldPosition()
		{
			return mFrameView.TransformPoint(FrameViewControl.TranslationMode.DisplayToWorld, mFrameView.PointToClient(Control.MousePosition));
		}

		/// <summary>
		/// Starts dragging the selected bobs from where the mouse is, without a button pressed
		/// (the recording of a layer's motion).
		/// </summary>
		public void BeginDragBobs()
		{
			if (mFrameView == null)
				return;
			StartDrag(MouseWorldPosition(), false);
		}

		private void StartDrag(PointF world, bool cursorMode)
		{
			mDragging = true;
			mDragCursorMode = cursorMode;
			mLastDragPosition = world;
			foreach (Bob b in AllBobs())
				b.Editing = b.Selected;
			BeginDrag?.Invoke(this, new BobDragArgs(world, world, cursorMode));
		}

		private void DragTo(PointF world)
		{
			if (world == mLastDragPosition)
				return;
			PointF last = mLastDragPosition;
			mLastDragPosition = world;
			Drag?.Invoke(this, new BobDragArgs(last, world, mDragCursorMode));
		}

		private void StopDrag()
		{
			if (!mDragging)
				return;
			mDragging = false;
			foreach (Bob b in AllBobs())
				b.Editing = false;
			mEditingBobs.Clear();
			EndDrag?.Invoke(this, new BobDragArgs(mLastDragPosition, mLastDragPosition, mDragCursorMode));
		}

		/// <summary>
		/// Moves the selected bobs by delta display pixels, as a drag of its own.
		/// </summary>
		public void CursorDrag(PointF delta)
		{
			PointF unit = GetWorldUnitPixel();
			StartDrag(PointF.Empty, true);
			DragTo(new PointF(delta.X * unit.X, delta.Y * unit.Y));
			StopDrag();
		}

		/// <summary>
		/// Sizes what is selected by the percentages (1 is one per cent larger); alternate asks
		/// for the other kind of size (depth).
		/// </summary>
		public void CursorSize(float deltaX, float deltaY, bool alternate)
		{
			BobEdit?.Invoke(this, new BobEditArgs(BobEditType.Size, new PointF(1f + deltaX / 100f, 1f + deltaY / 100f), alternate));
		}

		/// <summary>
		/// Turns what is selected by delta degrees.
		/// </summary>
		public void CursorRotate(float delta)
		{
			BobEdit?.Invoke(this, new BobEditArgs(BobEditType.Rotate, new PointF(delta * (float)Math.PI / 180f, 0f), false));
		}

		#endregion

		#region The view's editor

		/// <summary>
		/// Hands the view's input and painting to the component.
		/// </summary>
		private sealed class BobsEditor : FrameViewControl.EditorBase
		{
			private readonly PaintFrameViewBobsComponent C;

			public BobsEditor(PaintFrameViewBobsComponent c)
			{
				C = c;
			}

			public override void OnPaint(FrameViewControl view, Graphics g)
			{
				var bg = new BobGraphics(g, C.CreateOrientationTransformer(false), new FrameViewControl.PointTransformer(view, FrameViewControl.TranslationMode.WorldToDisplay), view.GetWorldUnitPixel());
				List<BobCollection> groups = new List<BobCollection>(C.mBobGroups);
				groups.Sort((a, b) => a.Priority.CompareTo(b.Priority));
				SmoothingMode mode = g.SmoothingMode;
				foreach (BobCollection group in groups)
				{
					if (!group.Visible)
						continue;
					bg.Opacity = group.Opacity;
					foreach (Bob bob in group.ToArray())
					{
						if (bob.Visible)
						{
							g.SmoothingMode = SmoothingMode.HighQuality;
							bob.OnPaint(bg);
						}
					}
				}
				g.SmoothingMode = mode;
			}

			public override void OnMouseDown(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
			{
				if ((e.Button & MouseButtons.Left) == 0 || !view.ValidEditMetric)
					return;
				HitTestArgs args = C.HitTest(e.Location);
				Bob hit = args.CatcheBobs.Count > 0 ? args.CatcheBobs[0].Bob : null;
				bool add = (Control.ModifierKeys & Keys.Shift) != 0;
				// With Shift the hit bob toggles and the others keep theirs; else the hit bob alone.
				C.SetSelected(b => add ? b.Selected != (b == hit) : b == hit);
				if (hit != null && hit.Selected)
				{
					view.Capture = true;
					C.StartDrag(args.WorldPosition, false);
					e.Handled = true;
				}
			}

			public override void OnMouseMove(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
			{
				if (!view.ValidEditMetric)
					return;
				if (C.mDragging)
				{
					C.DragTo(view.TransformPoint(FrameViewControl.TranslationMode.DisplayToWorld, e.Location));
					e.Handled = true;
					return;
				}
				HitTestArgs args = C.HitTest(e.Location);
				Bob hit = args.CatcheBobs.Count > 0 ? args.CatcheBobs[0].Bob : null;
				bool changed = false;
				foreach (Bob b in C.AllBobs())
				{
					bool hover = b == hit;
					if (b.Hover != hover)
					{
						b.Hover = hover;
						changed = true;
					}
				}
				view.Cursor = hit != null && hit.Cursor != null ? hit.Cursor : Cursors.Default;
				if (changed)
				{
					C.BobHoverChanged?.Invoke(C, EventArgs.Empty);
					C.Invalidate();
				}
			}

			public override void OnMouseUp(FrameViewControl view, FrameViewControl.EditorMouseEventArgs e)
			{
				if (!C.mDragging)
					return;
				view.Capture = false;
				C.StopDrag();
				e.Handled = true;
			}

			public override void OnKeyDown(FrameViewControl view, KeyEventArgs e)
			{
				C.KeyDown?.Invoke(C, e);
				if (!e.Handled && e.KeyCode == Keys.Delete && C.Delete != null)
				{
					C.Delete(C, EventArgs.Empty);
					e.Handled = true;
				}
			}

			public override void OnPreviewKeyDown(FrameViewControl view, PreviewKeyDownEventArgs e)
			{
				C.PreviewKeyDown?.Invoke(C, e);
			}

			public override void OnEnter(FrameViewControl view, EventArgs e)
			{
				C.Enter?.Invoke(C, e);
			}

			public override void OnLeave(FrameViewControl view, EventArgs e)
			{
				C.Leave?.Invoke(C, e);
			}

			public override void OnMouseEnter(FrameViewControl view, EventArgs e)
			{
				C.MouseEnter?.Invoke(C, e);
			}

			public override void OnMouseLeave(FrameViewControl view, EventArgs e)
			{
				C.MouseLeave?.Invoke(C, e);
			}

			public override void OnPlayingChanged(FrameViewControl view, EventArgs e)
			{
				C.PlayingChanged?.Invoke(C, e);
			}

			public override void OnDisplayPropertyChanged(FrameViewControl view, EventArgs e)
			{
				C.DisplayPropertyChanged?.Invoke(C, e);
			}
		}

		#endregion
	}
}
