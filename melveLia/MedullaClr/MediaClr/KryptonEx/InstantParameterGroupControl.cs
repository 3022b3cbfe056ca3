using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A column of parameter controls (headers, groups, values), each filling the width, one below
	/// the other in the order added.
	/// </summary>
	public class InstantParameterGroupControl : TableLayoutPanel, ISupportInitialize
	{
		private Color mNewBackColor = Color.Empty;

		public InstantParameterGroupControl()
		{
			ColumnCount = 1;
			ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			GrowStyle = TableLayoutPanelGrowStyle.AddRows;
			AutoSize = true;
			Margin = new Padding(0);
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		/// <summary>
		/// The back colour the group shows; empty keeps its own.
		/// </summary>
		[Category("Appearance"), DefaultValue(typeof(Color), "Empty")]
		public Color NewBackColor
		{
			get { return mNewBackColor; }
			set
			{
				mNewBackColor = value;
				if (!value.IsEmpty)
					BackColor = value;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			RowCount = Controls.Count;
			RowStyles.Add(new RowStyle(SizeType.AutoSize));
			SetCellPosition(e.Control, new TableLayoutPanelCellPosition(0, Controls.Count - 1));
		}
	}
}
