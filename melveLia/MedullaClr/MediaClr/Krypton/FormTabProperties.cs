using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A settings dialog: one tab per page, an optional header control above them, and OK, Cancel,
	/// Apply and Undo. Pages that are property pages are set up when the dialog opens and applied
	/// on OK and Apply.
	/// </summary>
	public class FormTabProperties : Form
	{
		private readonly Panel headerPanel = new Panel { Dock = DockStyle.Top, AutoSize = true, Visible = false };
		private readonly TabControl tabControl = new TabControl { Dock = DockStyle.Fill };
		private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
		private readonly Button undoButton = new Button { Text = "Undo", AutoSize = true };
		private readonly Button applyButton = new Button { Text = "Apply", AutoSize = true };
		private readonly Button cancelButton = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
		private readonly Button okButton = new Button { Text = "OK", AutoSize = true };

		public FormTabProperties()
		{
			Pages = new PageCollection(this);
			buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton, applyButton, undoButton });
			Controls.Add(tabControl);
			Controls.Add(headerPanel);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			MinimizeBox = MaximizeBox = false;
			Width = 480;
			Height = 420;
			okButton.Click += (s, e) => { if (ApplyPages()) { DialogResult = DialogResult.OK; } };
			applyButton.Click += (s, e) => ApplyPages();
			undoButton.Click += (s, e) => { foreach (IPropertryPage p in PropertyPages()) if (p.UndoAble) p.Undo(); };
			Application.Idle += Application_Idle;
		}

		private readonly Container mComponents = new Container();

		protected override void Dispose(bool disposing)
		{
			Application.Idle -= Application_Idle;
			if (disposing)
				mComponents.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// The pages, each shown on a tab under its own text.
		/// </summary>
		[Browsable(false)]
		public Collection<Control> Pages { get; private set; }

		/// <summary>
		/// Names the dialog, so that a program can keep its place and size.
		/// </summary>
		[Browsable(false)]
		public Guid WindowID { get; set; }

		[DefaultValue(true)]
		public bool ShowApplyButton { get { return applyButton.Visible; } set { applyButton.Visible = value; } }

		[DefaultValue(true)]
		public bool ShowUndoButton { get { return undoButton.Visible; } set { undoButton.Visible = value; } }

		/// <summary>
		/// While on, OK is enabled only when a page holds changes.
		/// </summary>
		[DefaultValue(false)]
		public bool DisableOkIfNotModified { get; set; }

		[DefaultValue(null)]
		public MedullaUndoServiceComponentClr UndoService { get; set; }

		/// <summary>
		/// The space around the pages' panel, in pixels.
		/// </summary>
		[DefaultValue(0)]
		public int PaddingInnerPanel
		{
			get { return Padding.All; }
			set { Padding = new Padding(Math.Max(0, value)); }
		}

		/// <summary>
		/// A resizable tool window without the dialog's buttons, that stays over its owner.
		/// </summary>
		public void SetupSizableToolWindow()
		{
			FormBorderStyle = FormBorderStyle.SizableToolWindow;
			buttonPanel.Visible = false;
			StartPosition = FormStartPosition.WindowsDefaultLocation;
			AcceptButton = null;
			CancelButton = null;
		}

		/// <summary>
		/// Shows the control in place of the pages.
		/// </summary>
		public void SetAlternativeContentControl(Control control)
		{
			tabControl.Visible = false;
			control.Dock = DockStyle.Fill;
			Controls.Add(control);
			control.BringToFront();
		}

		/// <summary>
		/// A button in the header that opens the window's menu.
		/// </summary>
		public void AddContextMenuTitelButton(EventHandler click)
		{
			var button = new Button { Text = "\u25BE", Width = 24, Height = 20, Dock = DockStyle.Right };
			button.Click += click;
			var bar = new Panel { Dock = DockStyle.Top, Height = 20 };
			bar.Controls.Add(button);
			Controls.Add(bar);
		}

		/// <summary>
		/// A component the window disposes when it is disposed (a page, its controller).
		/// </summary>
		public void AddComponent(IComponent component)
		{
			mComponents.Add(component);
		}

		public void SetHeaderControl(Control control)
		{
			headerPanel.Controls.Clear();
			if (control != null)
			{
				control.Dock = DockStyle.Top;
				headerPanel.Controls.Add(control);
			}
			headerPanel.Visible = control != null;
		}

		protected override void OnLoad(EventArgs e)
		{
			foreach (IPropertryPage p in PropertyPages())
				p.Setup();
			base.OnLoad(e);
		}

		private System.Collections.Generic.IEnumerable<IPropertryPage> PropertyPages()
		{
			foreach (Control page in Pages)
				if (page is IPropertryPage p)
					yield return p;
		}

		/// <summary>
		/// Applies every page; false when a page refuses.
		/// </summary>
		private bool ApplyPages()
		{
			foreach (IPropertryPage p in PropertyPages())
				if (!p.Apply())
					return false;
			return true;
		}

		private void Application_Idle(object sender, EventArgs e)
		{
			if (!DisableOkIfNotModified)
				return;
			bool modified = false;
			foreach (IPropertryPage p in PropertyPages())
				modified |= p.Modified;
			okButton.Enabled = modified;
		}

		private class PageCollection : Collection<Control>
		{
			private readonly FormTabProperties mForm;

			public PageCollection(FormTabProperties form)
			{
				mForm = form;
			}

			protected override void InsertItem(int index, Control page)
			{
				base.InsertItem(index, page);
				var tab = new TabPage(page.Text);
				page.Dock = DockStyle.Fill;
				tab.Controls.Add(page);
				mForm.tabControl.TabPages.Insert(index, tab);
			}

			protected override void RemoveItem(int index)
			{
				TabPage tab = mForm.tabControl.TabPages[index];
				tab.Controls.Clear();
				mForm.tabControl.TabPages.RemoveAt(index);
				tab.Dispose();
				base.RemoveItem(index);
			}
		}
	}
}
