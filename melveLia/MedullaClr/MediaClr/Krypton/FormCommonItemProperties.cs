using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A settings dialog over a tree of items: the page an item holds (under the GUID of
	/// IPropertryPage) shows beside the tree when the item is selected. Every page is set up when
	/// the dialog opens and applied on OK and Apply.
	/// </summary>
	public class FormCommonItemProperties : Form
	{
		private readonly TreeView treeView = new TreeView { Dock = DockStyle.Left, Width = 180, HideSelection = false };
		private readonly Panel pagePanel = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6) };
		private readonly FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 34, FlowDirection = FlowDirection.RightToLeft };
		private readonly Button applyButton = new Button { Text = "Apply", AutoSize = true };
		private readonly Button cancelButton = new Button { Text = "Cancel", AutoSize = true, DialogResult = DialogResult.Cancel };
		private readonly Button okButton = new Button { Text = "OK", AutoSize = true };
		private CommonItem mSelectItem;

		public FormCommonItemProperties()
		{
			buttonPanel.Controls.AddRange(new Control[] { cancelButton, okButton, applyButton });
			Controls.Add(pagePanel);
			Controls.Add(treeView);
			Controls.Add(buttonPanel);
			AcceptButton = okButton;
			CancelButton = cancelButton;
			StartPosition = FormStartPosition.CenterParent;
			ShowInTaskbar = false;
			ShowIcon = false;
			MinimizeBox = MaximizeBox = false;
			Width = 640;
			Height = 460;
			treeView.AfterSelect += (s, e) => ShowPage(e.Node.Tag as CommonItem);
			okButton.Click += (s, e) => { if (ApplyPages()) DialogResult = DialogResult.OK; };
			applyButton.Click += (s, e) => ApplyPages();
		}

		/// <summary>
		/// The items of the tree's first level.
		/// </summary>
		[Browsable(false)]
		public CommonItemCollection Items { get; } = new CommonItemCollection();

		/// <summary>
		/// Names the dialog, so that a program can keep its place and size.
		/// </summary>
		[Browsable(false)]
		public Guid WindowID { get; set; }

		[DefaultValue(true)]
		public bool ShowApplyButton { get { return applyButton.Visible; } set { applyButton.Visible = value; } }

		/// <summary>
		/// The dialog's icon.
		/// </summary>
		[DefaultValue(null)]
		public Image Image
		{
			get { return Icon == null ? null : Icon.ToBitmap(); }
			set { Icon = value == null ? null : Icon.FromHandle(new Bitmap(value).GetHicon()); }
		}

		/// <summary>
		/// The item whose page shows when the dialog opens.
		/// </summary>
		public void SelectItem(CommonItem item)
		{
			mSelectItem = item;
			if (IsHandleCreated)
				SelectNode(treeView.Nodes, item);
		}

		protected override void OnLoad(EventArgs e)
		{
			treeView.Nodes.Clear();
			foreach (CommonItem item in Items)
				treeView.Nodes.Add(MakeNode(item));
			treeView.ExpandAll();
			foreach (IPropertryPage page in Pages())
				page.Setup();
			base.OnLoad(e);
			if (mSelectItem == null || !SelectNode(treeView.Nodes, mSelectItem))
				if (treeView.Nodes.Count > 0)
					treeView.SelectedNode = treeView.Nodes[0];
		}

		private static TreeNode MakeNode(CommonItem item)
		{
			var node = new TreeNode(item.Text) { Tag = item };
			foreach (CommonItem child in item.Items)
				node.Nodes.Add(MakeNode(child));
			return node;
		}

		private bool SelectNode(TreeNodeCollection nodes, CommonItem item)
		{
			foreach (TreeNode node in nodes)
			{
				if (node.Tag == item)
				{
					treeView.SelectedNode = node;
					return true;
				}
				if (SelectNode(node.Nodes, item))
					return true;
			}
			return false;
		}

		private static IPropertryPage PageOf(CommonItem item)
		{
			object page;
			if (item != null && item.Properties.TryGetValue(typeof(IPropertryPage).GUID, out page))
				return page as IPropertryPage;
			return null;
		}

		private void ShowPage(CommonItem item)
		{
			pagePanel.Controls.Clear();
			var control = PageOf(item) as Control;
			if (control != null)
			{
				control.Dock = DockStyle.Fill;
				pagePanel.Controls.Add(control);
			}
		}

		private IEnumerable<IPropertryPage> Pages()
		{
			var pages = new List<IPropertryPage>();
			Collect(Items, pages);
			return pages;
		}

		private static void Collect(CommonItemCollection items, List<IPropertryPage> pages)
		{
			foreach (CommonItem item in items)
			{
				IPropertryPage page = PageOf(item);
				if (page != null && !pages.Contains(page))
					pages.Add(page);
				Collect(item.Items, pages);
			}
		}

		/// <summary>
		/// Applies every page; false when a page refuses.
		/// </summary>
		private bool ApplyPages()
		{
			foreach (IPropertryPage page in Pages())
				if (!page.Apply())
					return false;
			return true;
		}

		protected override void Dispose(bool disposing)
		{
			// The pages belong to the caller, who disposes them after the dialog.
			if (disposing)
				pagePanel.Controls.Clear();
			base.Dispose(disposing);
		}
	}
}
