using System.Collections.Generic;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// A settings page laid out as rows of a caption and its control; a row shows only while the
	/// page edits it. The pages over it set up, undo and apply their own values.
	/// </summary>
	public abstract class PropPageRows : UserControl, IPropertryPage
	{
		private readonly Dictionary<Control, Label> mCaptions = new Dictionary<Control, Label>();
		private readonly TableLayoutPanel table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(4) };

		protected PropPageRows()
		{
			Controls.Add(table);
		}

		/// <summary>
		/// Adds a row; caption null makes the control span both columns.
		/// </summary>
		protected T AddRow<T>(string caption, T control) where T : Control
		{
			int row = table.RowCount++;
			control.Anchor = AnchorStyles.Left | AnchorStyles.Right;
			if (caption == null)
			{
				table.Controls.Add(control, 0, row);
				table.SetColumnSpan(control, 2);
			}
			else
			{
				var label = new Label { Text = caption, AutoSize = true, Anchor = AnchorStyles.Left };
				table.Controls.Add(label, 0, row);
				table.Controls.Add(control, 1, row);
				mCaptions[control] = label;
			}
			return control;
		}

		/// <summary>
		/// Shows or hides a row, its caption with it.
		/// </summary>
		protected void ShowRow(Control control, bool show)
		{
			control.Visible = show;
			Label label;
			if (mCaptions.TryGetValue(control, out label))
				label.Visible = show;
		}

		public abstract bool Modified { get; }

		public virtual bool UndoAble
		{
			get { return true; }
		}

		public abstract void Setup();

		public virtual void Undo()
		{
			Setup();
		}

		public abstract bool Apply();
	}
}
