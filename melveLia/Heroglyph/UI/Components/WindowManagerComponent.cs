using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Components
{
	/// <summary>
	/// 03 Query WindowManager Component - This class passes its WindowManager property to every registered <see cref="IWindowManagerRef"/> object.
	/// </summary>
	/// <remarks>
	/// <para align="justify">
	/// Use the Add method to register objects implementing the interface IWindowManagerRef, then assign the WindowManager object to this component. The component assigns the WindowManager object to every registered object and resets it to null when the WindowManager is replaced or the component is disposed.
	/// </para>
	/// </remarks>
	public class WindowManagerComponent : Component,
		IWindowManagerRef
	{
		private WindowManager mWM;
		private bool IsDisposed;

		private System.Collections.Generic.List<IWindowManagerRef> List =
			new List<IWindowManagerRef>();

		public WindowManagerComponent()
		{
			InitializeComponent();
			Disposed += WindowManagerComponent_Disposed;
		}

		public WindowManagerComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			Disposed += WindowManagerComponent_Disposed;
		}

		/// <summary>
		/// Sets every registered reference back to null before the list is dropped, so no control
		/// keeps a manager past this component's lifetime.
		/// </summary>
		private void WindowManagerComponent_Disposed(object sender, EventArgs e)
		{
			Disposed -= WindowManagerComponent_Disposed;
			IsDisposed = true;
			Uninstall();
			List.Clear();
		}

		private void Uninstall()
		{
			foreach (IWindowManagerRef t in List)
			{
				t.WindowManager = null;
			}
		}

		private void Install()
		{
			foreach (IWindowManagerRef t in List)
			{
				t.WindowManager = mWM;
			}
		}

		public void Add(IWindowManagerRef windowManagerRef)
		{
			if (windowManagerRef == null) throw new ArgumentNullException("windowManagerRef");
			List.Add(windowManagerRef);
			// A reference added late gets the current manager at once, which is null if none has
			// been set yet.
			windowManagerRef.WindowManager = mWM;
		}

		internal void Remove(IWindowManagerRef windowManagerRef)
		{
			if (windowManagerRef != null)
			{
				// The reference is cleared before removal so it unsubscribes from the manager it
				// held.
				windowManagerRef.WindowManager = null;
				List.Remove(windowManagerRef);
			}
		}

		/// <summary>
		/// A WindowManager instance pointer
		/// </summary>
		public WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mWM; }
			set
			{
				// Setting the same manager again does not uninstall and reinstall every reference.
				if (mWM != value)
				{
					if (mWM != null)
					{
						// Every reference gets null before the new manager, so each unsubscribes
						// from the old one first.
						Uninstall();
					}

					mWM = value;

					if (mWM != null)
					{
						Install();
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				if (components != null)
					components.Dispose();

			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
