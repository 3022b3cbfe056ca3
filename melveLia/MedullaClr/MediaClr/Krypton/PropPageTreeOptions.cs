using System;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A page of options in a tree with check boxes. Each registered option carries bits; the page
	/// reads and writes the options as the bits of the checked ones.
	/// </summary>
	public class PropPageTreeOptions : UserControl, IPropertryPage
	{
		private readonly TreeView treeView = new TreeView { Dock = DockStyle.Fill, CheckBoxes = true };

		public PropPageTreeOptions()
		{
			Controls.Add(treeView);
			treeView.AfterCheck += TreeView_AfterCheck;
		}

		public class TagNode
		{
			public TreeNode Node;
			public int Bits;
		}

		public TreeNodeCollection Nodes
		{
			get { return treeView.Nodes; }
		}

		/// <summary>
		/// An option for the bits of tag (an enum or a number); its node is placed by the caller.
		/// </summary>
		public TagNode RegisterTag(string text, object tag)
		{
			var t = new TagNode { Bits = Convert.ToInt32(tag) };
			t.Node = new TreeNode(text) { Tag = t };
			return t;
		}

		public void SetCheckedByTagBits(int bits)
		{
			ForEach(treeView.Nodes, n =>
			{
				if (n.Tag is TagNode t)
					n.Checked = (bits & t.Bits) == t.Bits;
			});
			ForEach(treeView.Nodes, n => n.Expand());
		}

		public int GetCheckedAsTagBits()
		{
			int bits = 0;
			ForEach(treeView.Nodes, n =>
			{
				if (n.Checked && n.Tag is TagNode t)
					bits |= t.Bits;
			});
			return bits;
		}

		private static void ForEach(TreeNodeCollection nodes, Action<TreeNode> action)
		{
			foreach (TreeNode n in nodes)
			{
				action(n);
				ForEach(n.Nodes, action);
			}
		}

		/// <summary>
		/// A group node checks or clears all its options.
		/// </summary>
		private void TreeView_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (e.Action == TreeViewAction.Unknown || e.Node.Tag is TagNode)
				return;
			foreach (TreeNode n in e.Node.Nodes)
				n.Checked = e.Node.Checked;
		}

		public bool Modified
		{
			get { return true; }
		}

		public bool UndoAble
		{
			get { return false; }
		}

		public void Setup()
		{
		}

		public void Undo()
		{
		}

		public bool Apply()
		{
			return true;
		}
	}
}
