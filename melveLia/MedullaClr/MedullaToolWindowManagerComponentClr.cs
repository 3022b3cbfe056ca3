using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Opens and closes a program's tool windows by ID. The program builds each window in
	/// CreateToolWindow; the manager shows it over MainForm, keeps it while it is open and raises
	/// Changed when a window opens or closes.
	/// </summary>
	public class MedullaToolWindowManagerComponentClr : Component, System.ComponentModel.ISupportInitialize
	{
		public void BeginInit() { }

		public void EndInit() { }

		public class CreateToolWindowEventArgs : EventArgs
		{
			public CreateToolWindowEventArgs(Guid windowID) { WindowID = windowID; }

			public Guid WindowID { get; private set; }

			/// <summary>The window the handler built for WindowID, or null.</summary>
			public Form Window { get; set; }
		}

		private readonly Dictionary<Guid, Form> mOpened = new Dictionary<Guid, Form>();

		public MedullaToolWindowManagerComponentClr() { }

		public MedullaToolWindowManagerComponentClr(IContainer container) : this()
		{
			container?.Add(this);
		}

		[DefaultValue(null)]
		public Form MainForm { get; set; }

		public event EventHandler Changed;

		public event EventHandler<CreateToolWindowEventArgs> CreateToolWindow;

		public bool IsWindowOpened(Guid windowID)
		{
			return mOpened.ContainsKey(windowID);
		}

		public void OpenWindow(Guid windowID)
		{
			Form window;
			if (mOpened.TryGetValue(windowID, out window))
			{
				window.Activate();
				return;
			}
			CreateToolWindowEventArgs e = new CreateToolWindowEventArgs(windowID);
			CreateToolWindow?.Invoke(this, e);
			if (e.Window == null)
				return;
			mOpened[windowID] = e.Window;
			e.Window.FormClosed += delegate
			{
				if (mOpened.Remove(windowID))
					Changed?.Invoke(this, EventArgs.Empty);
			};
			if (MainForm != null)
				e.Window.Owner = MainForm;
			e.Window.Show();
			Changed?.Invoke(this, EventArgs.Empty);
		}

		public void CloseWindow(Guid windowID)
		{
			Form window;
			if (mOpened.TryGetValue(windowID, out window))
				window.Close();
		}
	}
}
