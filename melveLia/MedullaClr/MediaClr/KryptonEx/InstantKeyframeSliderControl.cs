using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.KryptonEx
{
	/// <summary>
	/// A keyframed FLOAT32 value on a slider and a number box. The number shows the value times
	/// ValueDisplayScale, the slider the value times ValueSliderScale (a modulo of 0.25 s with the
	/// scales 1 and 1000 shows 0.25 and stands at 250).
	/// </summary>
	public class InstantKeyframeSliderControl : InstantKeyframeValueControl
	{
		private readonly TrackBar slider = new TrackBar { Dock = DockStyle.Fill, TickStyle = TickStyle.None, AutoSize = false, Height = 24 };
		private readonly KryptonNumericUpDown numeric = new KryptonNumericUpDown { Width = 72, Anchor = AnchorStyles.Right, TextAlign = HorizontalAlignment.Right };
		private float mValueDisplayScale = 100f;
		private float mValueSliderScale = 100f;

		public InstantKeyframeSliderControl()
		{
			valuePanel.ColumnStyles[0] = new ColumnStyle(SizeType.Percent, 100f);
			valuePanel.ColumnStyles[1] = new ColumnStyle();
			valuePanel.RowCount = 1;
			valuePanel.RowStyles.Add(new RowStyle());
			valuePanel.Controls.Add(slider, 0, 0);
			valuePanel.Controls.Add(numeric, 1, 0);
			slider.Scroll += slider_Scroll;
			numeric.ValueChanged += numeric_ValueChanged;
		}

		[DefaultValue(0f), Category("Conf")]
		public float NeutralValue { get; set; }

		[DefaultValue(100f), Category("Conf")]
		public float ValueDisplayScale
		{
			get { return mValueDisplayScale; }
			set { mValueDisplayScale = value; }
		}

		[DefaultValue(100f), Category("Conf")]
		public float ValueSliderScale
		{
			get { return mValueSliderScale; }
			set { mValueSliderScale = value; }
		}

		[DefaultValue(0f), Category("Conf")]
		public float NumericMinimum
		{
			get { return (float)numeric.Minimum; }
			set { numeric.Minimum = (decimal)value; }
		}

		[DefaultValue(100f), Category("Conf")]
		public float NumericMaximum
		{
			get { return (float)numeric.Maximum; }
			set { numeric.Maximum = (decimal)value; }
		}

		[DefaultValue(0), Category("Conf")]
		public int NumericDecimalPlaces
		{
			get { return numeric.DecimalPlaces; }
			set { numeric.DecimalPlaces = value; }
		}

		[DefaultValue(1f), Category("Conf")]
		public float NumericIncrement
		{
			get { return (float)numeric.Increment; }
			set { numeric.Increment = (decimal)value; }
		}

		[DefaultValue(0), Category("Conf")]
		public int SliderMinimum
		{
			get { return slider.Minimum; }
			set { slider.Minimum = value; }
		}

		[DefaultValue(10), Category("Conf")]
		public int SliderMaximum
		{
			get { return slider.Maximum; }
			set { slider.Maximum = value; }
		}

		[DefaultValue(5), Category("Conf")]
		public int SliderLargeStep
		{
			get { return slider.LargeChange; }
			set { slider.LargeChange = value; }
		}

		protected override bool ShowValue(ValueEditor editor)
		{
			bool has = editor.ContainsFLOAT32();
			float v = has ? editor.GetFLOAT32() : NeutralValue;
			ShowValue(v, null);
			return !has || v == NeutralValue;
		}

		private void ShowValue(float v, Control exclude)
		{
			if (exclude != numeric)
				numeric.Value = Math.Max(numeric.Minimum, Math.Min(numeric.Maximum, (decimal)(v * ValueDisplayScale)));
			if (exclude != slider)
				slider.Value = Math.Max(slider.Minimum, Math.Min(slider.Maximum, (int)Math.Round(v * ValueSliderScale)));
		}

		protected override void WriteNeutralValue(ValueEditor editor)
		{
			editor.SetFLOAT32(NeutralValue);
		}

		private void Edit(float v, Control sender)
		{
			try
			{
				++DisableNotifyCount;
				Apply(e => e.SetFLOAT32(v));
				ShowValue(v, sender);
				SetNeutralState(v == NeutralValue);
			}
			finally
			{
				--DisableNotifyCount;
			}
		}

		private void slider_Scroll(object sender, EventArgs e)
		{
			if (Notifying)
				Edit(slider.Value / ValueSliderScale, slider);
		}

		private void numeric_ValueChanged(object sender, EventArgs e)
		{
			if (Notifying)
				Edit((float)numeric.Value / ValueDisplayScale, numeric);
		}
	}
}
