using System;
using System.Drawing;
using System.Windows.Forms;
using melveLia.UI.FacileCanvas.Gadgets;

namespace melveLia.UI.FacileCanvas.Logics
{
	/// <summary>
	/// A group of gadgets driven by the mouse: between Start and Stop the gadget under the mouse is
	/// tracking (hover), a press selects it, and a modify handler, while set, takes every mouse
	/// message (a drag). Keys are raised as KeyDown and KeyPress.
	/// </summary>
	public class SelectLogic : Gadget
	{
		public enum WorkMode
		{
			/// <summary>The mouse hovers and selects; a press on no gadget may begin a new shape.</summary>
			Teach,
			/// <summary>A modify handler takes the mouse.</summary>
			Modify
		}

		private bool mStarted;
		private MouseNotify mMouseModifyHandler;
		private Cursor mDefaultCursor = Cursors.Default;
		private Cursor mMultiModifyCursor = Cursors.Default;
		private Gadget mHoverGadget;

		public event EventHandler SelectedChanged;
		public event EventHandler<MouseArgs> MouseDown;
		public event EventHandler<MouseArgs> MouseUp;
		public event EventHandler<KeyboardArgs> KeyDown;
		public event EventHandler<KeyboardArgs> KeyPress;

		public Cursor DefaultCursor
		{
			get { return mDefaultCursor; }
			set
			{
				mDefaultCursor = value;
				ShowLogicCursor();
			}
		}

		/// <summary>The cursor while a modify handler runs.</summary>
		public Cursor MultiModifyCursor
		{
			get { return mMultiModifyCursor; }
			set { mMultiModifyCursor = value; }
		}

		public WorkMode Mode
		{
			get { return mMouseModifyHandler != null ? WorkMode.Modify : WorkMode.Teach; }
		}

		/// <summary>The handler that takes the mouse messages; null hands them back to hover.</summary>
		public MouseNotify MouseModifyHandler
		{
			get { return mMouseModifyHandler; }
			set
			{
				mMouseModifyHandler = value;
			}
		}

		/// <summary>The last mouse position (view coordinates) a handler has seen.</summary>
		public Point LastMousePositon { get; set; }

		public void Start()
		{
			mStarted = true;
			SelectHoverMouseHandler();
			SelectDefaultKeyboardHandler();
		}

		public void Stop()
		{
			mStarted = false;
			MouseModifyHandler = null;
			SetHoverGadget(null);
		}

		public void SelectHoverMouseHandler()
		{
			MouseModifyHandler = null;
			ShowLogicCursor();
		}

		/// <summary>Keys go to the KeyDown and KeyPress events; this logic has no other keyboard mode.</summary>
		public void SelectDefaultKeyboardHandler()
		{
		}

		public virtual void OnSelectedChanged(EventArgs e)
		{
			if (SelectedChanged != null)
				SelectedChanged(this, e);
		}

		/// <summary>Called with the gadget a press selected.</summary>
		public virtual void OnMouseSelectGadget(Gadget g)
		{
		}

		/// <summary>Called when the gadget under the mouse has changed.</summary>
		public virtual void OnHoverChanged(EventArgs e)
		{
			ShowLogicCursor();
		}

		/// <summary>Raises MouseDown; without a subscriber the press selects at once.</summary>
		public virtual void OnMouseDown(MouseArgs args)
		{
			if (MouseDown != null)
				MouseDown(this, args);
			else
				PerformMouseDown(args);
		}

		public virtual void OnMouseUp(MouseArgs args)
		{
			if (MouseUp != null)
				MouseUp(this, args);
		}

		/// <summary>Selects the gadget under the press; the press is then handled.</summary>
		public void PerformMouseDown(MouseArgs args)
		{
			UpdateHover(args.Position);
			if (mHoverGadget != null)
			{
				OnMouseSelectGadget(mHoverGadget);
				args.Handled = true;
			}
		}

		/// <summary>Ends a press; with no message (after a drag) the hover is looked up anew.</summary>
		public void PerformMouseUp(MouseArgs args)
		{
			if (args != null)
				UpdateHover(args.Position);
			else
				SetHoverGadget(null);
		}

		public override void OnMouse(MouseArgs args)
		{
			if (!mStarted || !Enabled)
			{
				base.OnMouse(args);
				return;
			}
			MouseArgs own = MakeMouseArgs(args);
			if (mMouseModifyHandler != null)
			{
				if (Display != null)
					Display.Cursor = mMultiModifyCursor != Cursors.Default ? mMultiModifyCursor : mDefaultCursor;
				mMouseModifyHandler.OnEvent(own);
			}
			else
			{
				switch (own.Message)
				{
					case Message.MouseMove:
						UpdateHover(own.Position);
						break;
					case Message.MouseDown:
						OnMouseDown(own);
						break;
					case Message.MouseUp:
						PerformMouseUp(own);
						OnMouseUp(own);
						break;
					case Message.MouseLeave:
						SetHoverGadget(null);
						break;
				}
			}
			args.Handled = args.Handled || own.Handled;
		}

		public override void OnKeyboard(KeyboardArgs args)
		{
			base.OnKeyboard(args);
			if (!mStarted || args.Handled)
				return;
			KeyboardArgs own = MakeKeyboardArgs(args);
			if (own.Message == Message.KeyDown && KeyDown != null)
				KeyDown(this, own);
			else if (own.Message == Message.KeyPress && KeyPress != null)
				KeyPress(this, own);
			args.Handled = own.Handled;
		}

		private void UpdateHover(Point viewPosition)
		{
			HitTestGadgets hits = GadgetsAtPosition(viewPosition);
			SetHoverGadget(hits.Count > 0 && hits.Values[0] != this ? hits.Values[0] : null);
		}

		private void SetHoverGadget(Gadget g)
		{
			foreach (Gadget tracking in TrackingGadgets)
			{
				if (tracking != g)
					tracking.Tracking = false;
			}
			if (g != null)
				g.Tracking = true;
			if (mHoverGadget != g)
			{
				mHoverGadget = g;
				OnHoverChanged(EventArgs.Empty);
			}
		}

		/// <summary>The hovered gadget's cursor, else the default one.</summary>
		private void ShowLogicCursor()
		{
			if (Display == null || mMouseModifyHandler != null)
				return;
			CursorArgs cursor = new CursorArgs();
			cursor.Cursor = mDefaultCursor;
			if (mHoverGadget != null)
				mHoverGadget.ShowCursor(cursor);
			Display.Cursor = cursor.Cursor;
		}
	}
}
