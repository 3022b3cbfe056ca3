using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// The header of a parameter group: a click collapses or expands the group (CollapseControlA),
	/// and the state is kept in the environment under EnvCollapsedKey. Its button resets the
	/// group's values to their neutral ones (Reset) or only raises ResetParameters (Deactivate);
	/// it is enabled while the group is not neutral, which the group's values tell and a
	/// NeutralizeState handler may decide instead.
	/// </summary>
	public class InstantParameterHeaderControl : UserControl, ISupportInitialize, IInstantManager
	{
		public enum ButtonVisible
		{
			Reset,
			Deactivate,
			Hidden
		}

		/// <summary>
		/// The back colours of the headers, one for each kind of group.
		/// </summary>
		public static class HeadStyle
		{
			public static readonly Color[] Colors =
			{
				Color.FromArgb(90, 90, 90),
				Color.FromArgb(70, 90, 120),
				Color.FromArgb(110, 80, 130),
				Color.FromArgb(60, 110, 150),
				Color.FromArgb(150, 110, 50),
				Color.FromArgb(60, 130, 90),
				Color.FromArgb(150, 70, 70),
				Color.FromArgb(110, 110, 60),
			};
		}

		/// <summary>
		/// True when the group is neutral (nothing to reset), False when it is not.
		/// </summary>
		public class NeutralizeEventArgs : EventArgs
		{
			public TripleBoolean State { get; set; }
		}

		private readonly TableLayoutPanel panel = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 3, RowCount = 1, AutoSize = true };
		private readonly Label collapseLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left, ForeColor = Color.White, Text = "-" };
		private readonly Label textLabel = new Label { AutoSize = true, Anchor = AnchorStyles.Left, ForeColor = Color.White, Font = new Font(SystemFonts.DefaultFont, FontStyle.Bold) };
		private readonly KryptonButton resetButton = new KryptonButton { Text = "Reset", AutoSize = true, Anchor = AnchorStyles.Right };
		private ButtonVisible mResetButtonVisible = ButtonVisible.Reset;
		private Control mCollapseControlA;
		private bool mCollapsed;
		private bool Initialized = true;

		public InstantParameterHeaderControl()
		{
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
			panel.ColumnStyles.Add(new ColumnStyle());
			panel.Controls.Add(collapseLabel, 0, 0);
			panel.Controls.Add(textLabel, 1, 0);
			panel.Controls.Add(resetButton, 2, 0);
			Controls.Add(panel);
			AutoSize = true;
			DefaultCollapse = true;
			collapseLabel.Click += Header_Click;
			textLabel.Click += Header_Click;
			panel.Click += Header_Click;
			resetButton.Click += resetButton_Click;
		}

		public void BeginInit()
		{
			Initialized = false;
		}

		/// <summary>
		/// Collapses the group as it was left (or by DefaultCollapse), and shows the button's state.
		/// </summary>
		public void EndInit()
		{
			Initialized = true;
			if (!DesignMode)
			{
				bool collapsed = DefaultCollapse;
				if (EnvCollapsedKey != Guid.Empty)
					Medulla.EnvarcGetBool(EnvCollapsedKey, out collapsed, DefaultCollapse);
				SetCollapsed(collapsed, false);
				Touch();
			}
		}

		[Category("Appearance"), DefaultValue("")]
		public override string Text
		{
			get { return textLabel.Text; }
			set { textLabel.Text = value; }
		}

		[Category("Linking"), DefaultValue(null)]
		public Control CollapseControlA
		{
			get { return mCollapseControlA; }
			set { mCollapseControlA = value; }
		}

		[Category("Conf"), DefaultValue(true)]
		public bool DefaultCollapse { get; set; }

		[Category("Conf")]
		public Guid EnvCollapsedKey { get; set; }

		[Category("Conf"), DefaultValue(ButtonVisible.Reset)]
		public ButtonVisible ResetButtonVisible
		{
			get { return mResetButtonVisible; }
			set
			{
				mResetButtonVisible = value;
				resetButton.Visible = value != ButtonVisible.Hidden;
				resetButton.Text = value == ButtonVisible.Deactivate ? "Off" : "Reset";
			}
		}

		[Browsable(false)]
		public bool Collapsed
		{
			get { return mCollapsed; }
			set { SetCollapsed(value, true); }
		}

		/// <summary>
		/// Raised by the button, after a Reset header reset its group's values.
		/// </summary>
		public event EventHandler ResetParameters;

		/// <summary>
		/// Asks whether the group is neutral; State comes in as its values tell it.
		/// </summary>
		public event EventHandler<NeutralizeEventArgs> NeutralizeState;

		private void SetCollapsed(bool collapsed, bool keep)
		{
			mCollapsed = collapsed;
			collapseLabel.Text = collapsed ? "+" : "-";
			if (mCollapseControlA != null)
				mCollapseControlA.Visible = !collapsed;
			if (keep && EnvCollapsedKey != Guid.Empty)
				Medulla.EnvarcSetBool(EnvCollapsedKey, collapsed);
		}

		private void Header_Click(object sender, EventArgs e)
		{
			Collapsed = !Collapsed;
		}

		/// <summary>
		/// The group's values, each registered with this header.
		/// </summary>
		private List<IInstantKeyframeElement> Elements()
		{
			List<IInstantKeyframeElement> list = new List<IInstantKeyframeElement>();
			if (mCollapseControlA != null)
				Collect(mCollapseControlA, list);
			return list;
		}

		private void Collect(Control control, List<IInstantKeyframeElement> list)
		{
			foreach (Control c in control.Controls)
			{
				IInstantKeyframeElement element = c as IInstantKeyframeElement;
				if (element != null)
				{
					element.Register(this);
					list.Add(element);
				}
				else
				{
					Collect(c, list);
				}
			}
		}

		/// <summary>
		/// Asks the group's state again and enables the button by it.
		/// </summary>
		public void Touch()
		{
			if (!Initialized)
				return;
			NeutralizeEventArgs e = new NeutralizeEventArgs { State = TripleBoolean.True };
			foreach (IInstantKeyframeElement element in Elements())
				if (element.Neutralized != TripleBoolean.True)
					e.State = TripleBoolean.False;
			NeutralizeState?.Invoke(this, e);
			resetButton.Enabled = e.State != TripleBoolean.True;
		}

		public void TouchState()
		{
			Touch();
		}

		private void resetButton_Click(object sender, EventArgs e)
		{
			if (ResetButtonVisible == ButtonVisible.Reset)
				foreach (IInstantKeyframeElement element in Elements())
					element.Reset();
			ResetParameters?.Invoke(this, EventArgs.Empty);
			Touch();
		}
	}
}
