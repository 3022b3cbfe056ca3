using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A keyframed GUID value picked from a list: each item's Key is the value it stands for.
	/// </summary>
	public class InstantKeyframeOptionControl : InstantKeyframeValueControl
	{
		private readonly KryptonComboBox comboBox = new KryptonComboBox { Dock = DockStyle.Fill, DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly CommonItemCollection mItems = new CommonItemCollection();

		public InstantKeyframeOptionControl()
		{
			valuePanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100f);
			valuePanel.RowCount = 1;
			valuePanel.RowStyles.Add(new RowStyle());
			valuePanel.Controls.Add(comboBox, 0, 0);
			valuePanel.SetColumnSpan(comboBox, 2);
			mItems.Modifiled += Items_Modifiled;
			comboBox.SelectedIndexChanged += comboBox_SelectedIndexChanged;
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CommonItemCollection Items
		{
			get { return mItems; }
		}

		[Category("Conf")]
		public Guid NeutralValue { get; set; }

		private void Items_Modifiled(object sender, EventArgs e)
		{
			try
			{
				++DisableNotifyCount;
				comboBox.Items.Clear();
				foreach (CommonItem item in mItems)
					comboBox.Items.Add(item);
			}
			finally
			{
				--DisableNotifyCount;
			}
			Update(true);
		}

		private int IndexOf(Guid value)
		{
			for (int n = 0; n < mItems.Count; n++)
				if (mItems[n].Key == value)
					return n;
			return -1;
		}

		protected override bool ShowValue(ValueEditor editor)
		{
			bool has = editor.ContainsGuid();
			Guid v = has ? editor.GetGuid() : NeutralValue;
			comboBox.SelectedIndex = IndexOf(v);
			return !has || v == NeutralValue;
		}

		protected override void WriteNeutralValue(ValueEditor editor)
		{
			editor.SetGuid(NeutralValue);
		}

		private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			CommonItem item = comboBox.SelectedItem as CommonItem;
			if (Notifying && item != null)
			{
				Apply(editor => editor.SetGuid(item.Key));
				SetNeutralState(item.Key == NeutralValue);
			}
		}
	}
}
