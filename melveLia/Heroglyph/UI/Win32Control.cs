using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Runtime.InteropServices;
using ComponentFactory.Krypton.Toolkit;
using melveLiaIntuiUiV1;


namespace melveLia.Heroglyph.UI
{
	/// <summary>
	/// A windows forms control window containing a win32 window
	/// </summary>
	public class Win32Control : Control, IMessageFilter
	{
		private IWin32Control Ctrl;

		public Win32Control()
		{
			Initialize();
		}


		public Win32Control(IWin32Control ctrl)
		{
			Initialize();
			// Goes through the property so a wrapped window is created at once if the handle
			// already exists.
			Win32Ctrl = ctrl;
		}


		[DllImport("User32.dll", EntryPoint = "GetParent")]
		private static extern IntPtr GetParent(IntPtr hWnd);
		[DllImport("User32.dll", EntryPoint = "SetFocus")]
		private static extern IntPtr SetFocus(IntPtr hWnd);
		[DllImport("User32.dll", EntryPoint = "InvalidateRect")]
		private static extern bool InvalidateRect(IntPtr hWnd, IntPtr rect, bool erase);

		private void Initialize()
		{
			SetStyle(ControlStyles.ResizeRedraw, true);
			///Not necessary see KeyPreview, note that already the message is filtered in .net
			SetStyle(ControlStyles.EnableNotifyMessage, false);
			///Suppress Background paint, be sure in Control.WmPaint all paint was done.
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			///Needed by DPI/UI, Control don't have and process focus, so you can corrupt text fields
			Application.AddMessageFilter(this);

			this.Disposed += new EventHandler(Win32Control_Disposed);
			KryptonManager.GlobalPaletteChanged += KryptonManager_GlobalPaletteChanged;
			// Called once by hand so the first paint picks up the palette that is active now.
			KryptonManager_GlobalPaletteChanged(null, null);
		}

		private void Win32Control_Disposed(object sender, EventArgs e)
		{
			KryptonManager.GlobalPaletteChanged -= KryptonManager_GlobalPaletteChanged;
		}

		public IWin32Control Win32Ctrl
		{
			[DebuggerStepThrough]
			get { return Ctrl; }
			set
			{
				// Assigning the same instance again is a no-op, so the current wrapper is never
				// disposed while it is still in use.
				if (Ctrl != value)
				{
					Trace.WriteLine("Win32Ctrl \"" + Text + "\" Set Ctrl " + value);
					if (Ctrl != null)
					{
						Ctrl.Dispose();
						// The old wrapper is disposed and its COM reference released before the
						// new one is stored, so only one native window is attached at a time.
						Marshal.ReleaseComObject(Ctrl);
						Ctrl = null;
					}
					Ctrl = value;
					// Without a handle the native window is created later, in CreateHandle.
					if (Ctrl != null && IsHandleCreated)
					{
						Ctrl.CreateHwnd(Handle);
						UpdateCtrlSize();
					}
				}
			}
		}

		private void UpdateCtrlSize()
		{
			Ctrl.SetSize(Size.Width, Size.Height);
		}

		private void KryptonManager_GlobalPaletteChanged(object sender, EventArgs e)
		{
			Invalidate();
		}


		public override void Refresh()
		{
			if (Ctrl != null)
			{
				IntPtr hwnd = Ctrl.GetHwnd();
				if (hwnd != IntPtr.Zero)
				{
					// The native child gets its own invalidation because base.Refresh only covers
					// this control's window.
					InvalidateRect(hwnd, IntPtr.Zero, false);
				}
			}
			base.Refresh();
		}

		//called in body of WmPaint
		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			IPalette pal = KryptonManager.CurrentGlobalPalette;
			Color one = pal.GetBackColor1(PaletteBackStyle.ControlRibbonMinimized, PaletteState.Normal);
			// Halving each channel makes the gradient end darker than the palette colour, for
			// example 200,180,160 becomes 100,90,80.
			Color two = Color.FromArgb(one.R / 2, one.G / 2, one.B / 2);
			using (Brush brBack = new LinearGradientBrush(ClientRectangle, one, two, 90))
			{
				// Only the clip area is filled, but the brush spans the whole client area so the
				// gradient stays the same across partial repaints.
				pevent.Graphics.FillRectangle(brBack, pevent.ClipRectangle);
			}
		}


		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Trace.WriteLine("Win32Control.Dispose " + Text);
				if (Ctrl != null)
				{
					Ctrl.Dispose();
					Marshal.ReleaseComObject(Ctrl);
					Ctrl = null;
				}
				// The filter is application-wide, so without removing it a disposed control would
				// keep receiving every message.
				Application.RemoveMessageFilter(this);
			}
			base.Dispose(disposing);
		}

		protected override void DestroyHandle()
		{
			Trace.WriteLine("Win32Control.DestroyHandle " + Text);
			// The native child is deleted after the base handle is destroyed, and recreated in
			// CreateHandle once a new handle exists.
			base.DestroyHandle();
			if (Ctrl != null)
				Ctrl.DeleteHwnd();
		}

		protected override void CreateHandle()
		{
			Trace.WriteLine("Win32Control.CreateHandle " + Text);
			base.CreateHandle();
			if (IsHandleCreated && Ctrl != null)
			{
				Ctrl.CreateHwnd(Handle);
				UpdateCtrlSize();
			}
		}

		#endregion

		#region Layout - Size

		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			if (IsHandleCreated && Ctrl != null)
				UpdateCtrlSize();
		}

		#endregion


		#region Message Filter

		//We use a message filter and not OnKeyDown or a NumericUpDown/TextBox do not work
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
		public bool PreFilterMessage(ref Message m)
		{
			if (Ctrl != null && IsHandleCreated)
			{
				switch (m.Msg)
				{
					case 0x100: // WM_KEYDOWN
					case 0x101: // WM_KEYUP
					case 0x102: // WM_CHAR
					case 0x109: // WM_UNICHAR
						// While Ctrl is held the message stays in the normal .NET path, so
						// shortcuts still reach menus and the host.
						if ((Control.ModifierKeys & Keys.Control) != 0)
							break;
						// Key messages aimed at this host window are retargeted to the native
						// child, which does not get focus from .NET by itself.
						if (m.HWnd == Handle)
						{
							m.HWnd = Ctrl.GetHwnd();
							if (m.HWnd != IntPtr.Zero)
							{
								//Setting focus to window with DPI/UI - win32 - requires the handle of the window containing the Win32 window in this case in message itself since detection to which window the focus is set, is in KeyDown .Net is not active in this constellation
								SetFocus(m.HWnd);
								//propagate new hwnd to win32 direct call
								return Ctrl.WndProc(m.HWnd, m.Msg, m.WParam, m.LParam) != 0;
							}
						}
						// Messages already aimed at a direct child of this window go straight to
						// the wrapper; when the wrapper returns 0 they continue through normal
						// dispatch.
						return ForwardToChild(m);

					case 0x7B: // WM_CONTEXTMENU
					case 0x113: // WM_TIMER
						return ForwardToChild(m);
				}
			}
			// Returning false leaves the message to normal dispatch.
			return false;
		}

		private bool ForwardToChild(Message m)
		{
			// Only direct children of this host are handled, so windows of other controls are
			// never passed to the wrapper.
			return GetParent(m.HWnd) == Handle && Ctrl.WndProc(m.HWnd, m.Msg, m.WParam, m.LParam) != 0;
		}

		#endregion
	}
}
