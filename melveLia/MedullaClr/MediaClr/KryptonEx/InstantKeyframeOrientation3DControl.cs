using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr.SystemContainerClr;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A keyframed placement (Orientation3D) edited in four elements, each a part of it (position
	/// x or y, scale, rotation about z) on a slider and a number box that show it times the
	/// element's scale (a rotation of 0.5 rad with the scale 57.29578 shows 28.6 degrees).
	/// </summary>
	public unsafe class InstantKeyframeOrientation3DControl : InstantKeyframeValueControl
	{
		public enum ElementType
		{
			None,
			PositionX,
			PositionY,
			Scale,
			RotationZ
		}

		private readonly ElementType[] mTypes = new ElementType[4];
		private readonly float[] mScales = { 1f, 1f, 1f, 1f };
		private readonly KryptonLabel[] mLabels = new KryptonLabel[4];
		private readonly TrackBar[] mSliders = new TrackBar[4];
		private readonly KryptonNumericUpDown[] mNumerics = new KryptonNumericUpDown[4];
		private Orientation3D mValue = Orientation3D.Default;

		public InstantKeyframeOrientation3DControl()
		{
			valuePanel.ColumnCount = 3;
			valuePanel.ColumnStyles[1] = new ColumnStyle(SizeType.Percent, 100f);
			valuePanel.ColumnStyles.Add(new ColumnStyle());
			for (int n = 0; n < 4; n++)
			{
				mLabels[n] = new KryptonLabel { Text = "e" + n, Anchor = AnchorStyles.Right, ForeColor = System.Drawing.Color.White };
				mSliders[n] = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
				mNumerics[n] = new KryptonNumericUpDown { Width = 64, Anchor = AnchorStyles.Right, TextAlign = HorizontalAlignment.Right };
				valuePanel.RowCount = n + 1;
				valuePanel.RowStyles.Add(new RowStyle());
				valuePanel.Controls.Add(mLabels[n], 0, n);
				valuePanel.Controls.Add(mSliders[n], 1, n);
				valuePanel.Controls.Add(mNumerics[n], 2, n);
				mSliders[n].Scroll += slider_Scroll;
				mNumerics[n].ValueChanged += numeric_ValueChanged;
			}
		}

		/// <summary>
		/// The part of the placement an element stands for, in the placement's units.
		/// </summary>
		private static float Part(Orientation3D o, ElementType type)
		{
			switch (type)
			{
				case ElementType.PositionX: return o.Translate.X;
				case ElementType.PositionY: return o.Translate.Y;
				case ElementType.Scale: return o.Scale.X;
				case ElementType.RotationZ: return o.Angle.Z;
				default: return 0f;
			}
		}

		/// <summary>
		/// The scale is one factor for x and y.
		/// </summary>
		private static Orientation3D WithPart(Orientation3D o, ElementType type, float v)
		{
			switch (type)
			{
				case ElementType.PositionX: o.Translate = new Vector3D32f(v, o.Translate.Y, o.Translate.Z); break;
				case ElementType.PositionY: o.Translate = new Vector3D32f(o.Translate.X, v, o.Translate.Z); break;
				case ElementType.Scale: o.Scale = new Vector3D32f(v, v, o.Scale.Z); break;
				case ElementType.RotationZ: o.Angle = new Vector3D32f(o.Angle.X, o.Angle.Y, v); break;
			}
			return o;
		}

		protected override bool ShowValue(ValueEditor editor)
		{
			Orientation3D v;
			bool has = editor.GetData(MediaParam.ValueType_Orientation3D, (IntPtr)(&v), sizeof(Orientation3D)) == sizeof(Orientation3D);
			mValue = has ? v : Orientation3D.Default;
			for (int n = 0; n < 4; n++)
				ShowElement(n, null);
			return mValue == Orientation3D.Default;
		}

		private void ShowElement(int n, Control exclude)
		{
			float v = Part(mValue, mTypes[n]) * mScales[n];
			if (exclude != mNumerics[n])
				mNumerics[n].Value = Math.Max(mNumerics[n].Minimum, Math.Min(mNumerics[n].Maximum, (decimal)v));
			if (exclude != mSliders[n])
				mSliders[n].Value = Math.Max(mSliders[n].Minimum, Math.Min(mSliders[n].Maximum, (int)Math.Round(v)));
		}

		protected override void WriteNeutralValue(ValueEditor editor)
		{
			Write(editor, Orientation3D.Default);
		}

		private static void Write(ValueEditor editor, Orientation3D o)
		{
			editor.SetData(MediaParam.ValueType_Orientation3D, (IntPtr)(&o), sizeof(Orientation3D));
		}

		private void Edit(int n, float shown, Control sender)
		{
			if (!Notifying || mTypes[n] == ElementType.None)
				return;
			try
			{
				++DisableNotifyCount;
				mValue = WithPart(mValue, mTypes[n], shown / mScales[n]);
				Orientation3D o = mValue;
				Apply(editor => Write(editor, o));
				ShowElement(n, sender);
				SetNeutralState(mValue == Orientation3D.Default);
			}
			finally
			{
				--DisableNotifyCount;
			}
		}

		private void slider_Scroll(object sender, EventArgs e)
		{
			int n = Array.IndexOf(mSliders, sender);
			Edit(n, mSliders[n].Value, mSliders[n]);
		}

		private void numeric_ValueChanged(object sender, EventArgs e)
		{
			int n = Array.IndexOf(mNumerics, sender);
			Edit(n, (float)mNumerics[n].Value, mNumerics[n]);
		}

		[DefaultValue(ElementType.None), Category("Conf Element 0")]
		public ElementType Element0 { get { return mTypes[0]; } set { mTypes[0] = value; } }
		[DefaultValue(ElementType.None), Category("Conf Element 1")]
		public ElementType Element1 { get { return mTypes[1]; } set { mTypes[1] = value; } }
		[DefaultValue(ElementType.None), Category("Conf Element 2")]
		public ElementType Element2 { get { return mTypes[2]; } set { mTypes[2] = value; } }
		[DefaultValue(ElementType.None), Category("Conf Element 3")]
		public ElementType Element3 { get { return mTypes[3]; } set { mTypes[3] = value; } }

		[DefaultValue(1f), Category("Conf Element 0")]
		public float Scale0 { get { return mScales[0]; } set { mScales[0] = value; } }
		[DefaultValue(1f), Category("Conf Element 1")]
		public float Scale1 { get { return mScales[1]; } set { mScales[1] = value; } }
		[DefaultValue(1f), Category("Conf Element 2")]
		public float Scale2 { get { return mScales[2]; } set { mScales[2] = value; } }
		[DefaultValue(1f), Category("Conf Element 3")]
		public float Scale3 { get { return mScales[3]; } set { mScales[3] = value; } }

		[Category("Conf Element 0")]
		public string Element0_Label { get { return mLabels[0].Text; } set { mLabels[0].Text = value; } }
		[Category("Conf Element 1")]
		public string Element1_Label { get { return mLabels[1].Text; } set { mLabels[1].Text = value; } }
		[Category("Conf Element 2")]
		public string Element2_Label { get { return mLabels[2].Text; } set { mLabels[2].Text = value; } }
		[Category("Conf Element 3")]
		public string Element3_Label { get { return mLabels[3].Text; } set { mLabels[3].Text = value; } }

		[DefaultValue(0), Category("Conf Element 0")]
		public int Element0_NumericMinimum { get { return (int)mNumerics[0].Minimum; } set { mNumerics[0].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 1")]
		public int Element1_NumericMinimum { get { return (int)mNumerics[1].Minimum; } set { mNumerics[1].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 2")]
		public int Element2_NumericMinimum { get { return (int)mNumerics[2].Minimum; } set { mNumerics[2].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 3")]
		public int Element3_NumericMinimum { get { return (int)mNumerics[3].Minimum; } set { mNumerics[3].Minimum = value; } }

		[DefaultValue(100), Category("Conf Element 0")]
		public int Element0_NumericMaximum { get { return (int)mNumerics[0].Maximum; } set { mNumerics[0].Maximum = value; } }
		[DefaultValue(100), Category("Conf Element 1")]
		public int Element1_NumericMaximum { get { return (int)mNumerics[1].Maximum; } set { mNumerics[1].Maximum = value; } }
		[DefaultValue(100), Category("Conf Element 2")]
		public int Element2_NumericMaximum { get { return (int)mNumerics[2].Maximum; } set { mNumerics[2].Maximum = value; } }
		[DefaultValue(100), Category("Conf Element 3")]
		public int Element3_NumericMaximum { get { return (int)mNumerics[3].Maximum; } set { mNumerics[3].Maximum = value; } }

		[DefaultValue(0), Category("Conf Element 0")]
		public int Element0_SliderMinimum { get { return mSliders[0].Minimum; } set { mSliders[0].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 1")]
		public int Element1_SliderMinimum { get { return mSliders[1].Minimum; } set { mSliders[1].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 2")]
		public int Element2_SliderMinimum { get { return mSliders[2].Minimum; } set { mSliders[2].Minimum = value; } }
		[DefaultValue(0), Category("Conf Element 3")]
		public int Element3_SliderMinimum { get { return mSliders[3].Minimum; } set { mSliders[3].Minimum = value; } }

		[DefaultValue(10), Category("Conf Element 0")]
		public int Element0_SliderMaximum { get { return mSliders[0].Maximum; } set { mSliders[0].Maximum = value; } }
		[DefaultValue(10), Category("Conf Element 1")]
		public int Element1_SliderMaximum { get { return mSliders[1].Maximum; } set { mSliders[1].Maximum = value; } }
		[DefaultValue(10), Category("Conf Element 2")]
		public int Element2_SliderMaximum { get { return mSliders[2].Maximum; } set { mSliders[2].Maximum = value; } }
		[DefaultValue(10), Category("Conf Element 3")]
		public int Element3_SliderMaximum { get { return mSliders[3].Maximum; } set { mSliders[3].Maximum = value; } }

		[DefaultValue(5), Category("Conf Element 0")]
		public int Element0_SliderLargeChange { get { return mSliders[0].LargeChange; } set { mSliders[0].LargeChange = value; } }
		[DefaultValue(5), Category("Conf Element 1")]
		public int Element1_SliderLargeChange { get { return mSliders[1].LargeChange; } set { mSliders[1].LargeChange = value; } }
		[DefaultValue(5), Category("Conf Element 2")]
		public int Element2_SliderLargeChange { get { return mSliders[2].LargeChange; } set { mSliders[2].LargeChange = value; } }
		[DefaultValue(5), Category("Conf Element 3")]
		public int Element3_SliderLargeChange { get { return mSliders[3].LargeChange; } set { mSliders[3].LargeChange = value; } }
	}
}
