using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.UI.Controls
{
	/// <summary>
	/// A track bar beside a NumericControl, both showing one decimal value. The slider moves in
	/// SliderIncrement steps, the spin box in NumericIncrement steps. ValueChanged is raised only
	/// for a value other than the one last reported; ResetNotifyCache forgets that value.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class NumericTrackBarControl : UserControl
	{
		private TrackBar trackBar;
		private NumericControl numericControl;
		private decimal mTickFrequency = 10;
		private decimal mSliderIncrement = 1;
		private decimal? mNotifiedValue;

		public NumericTrackBarControl()
		{
			this.trackBar = new TrackBar();
			this.trackBar.Dock = DockStyle.Fill;
			this.trackBar.TickStyle = TickStyle.BottomRight;
			this.trackBar.Scroll += new EventHandler(this.trackBar_Scroll);
			this.numericControl = new NumericControl();
			this.numericControl.Dock = DockStyle.Right;
			this.numericControl.UnitVisible = false;
			this.numericControl.ValueChanged += new EventHandler(this.numericControl_ValueChanged);
			this.Controls.Add(this.trackBar);
			this.Controls.Add(this.numericControl);
			this.Size = new System.Drawing.Size(220, 45);
			UpdateTrackBar();
		}

		[Category("Numeric")]
		public event EventHandler ValueChanged;

		public virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, e);
			}
		}

		[Category("Numeric")]
		public decimal Value
		{
			get { return this.numericControl.Value; }
			set { this.numericControl.Value = value; }
		}

		[Category("Numeric")]
		public decimal Minimum
		{
			get { return this.numericControl.Minimum; }
			set { this.numericControl.Minimum = value; UpdateTrackBar(); }
		}

		[Category("Numeric")]
		public decimal Maximum
		{
			get { return this.numericControl.Maximum; }
			set { this.numericControl.Maximum = value; UpdateTrackBar(); }
		}

		[Category("Numeric")]
		public int DecimalPlaces
		{
			get { return this.numericControl.DecimalPlaces; }
			set { this.numericControl.DecimalPlaces = value; UpdateTrackBar(); }
		}

		[Category("Numeric")]
		public decimal ResetValue
		{
			get { return this.numericControl.ResetValue; }
			set { this.numericControl.ResetValue = value; }
		}

		[Category("Numeric")]
		public decimal NumericIncrement
		{
			get { return this.numericControl.Increment; }
			set { this.numericControl.Increment = value; }
		}

		[Category("Numeric")]
		public decimal SliderIncrement
		{
			get { return this.mSliderIncrement; }
			set { this.mSliderIncrement = value; UpdateTrackBar(); }
		}

		[Category("Numeric")]
		public decimal TickFrequency
		{
			get { return this.mTickFrequency; }
			set { this.mTickFrequency = value; UpdateTrackBar(); }
		}

		/// <summary>
		/// Sets the value and reports it, unless it is the value last reported.
		/// </summary>
		public void SetValueAndNotify(decimal value)
		{
			Value = value;
			Notify();
		}

		public void ResetNotifyCache()
		{
			this.mNotifiedValue = null;
		}

		private void Notify()
		{
			if (this.mNotifiedValue != Value)
			{
				this.mNotifiedValue = Value;
				OnValueChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// The slider counts in units of the last decimal place, so 0.1 steps with one place are
		/// whole slider steps.
		/// </summary>
		private int ToSlider(decimal value)
		{
			decimal scale = 1;
			for (int i = 0; i < DecimalPlaces; i++)
			{
				scale *= 10;
			}
			return (int)Math.Round(value * scale);
		}

		private decimal FromSlider(int value)
		{
			decimal scale = 1;
			for (int i = 0; i < DecimalPlaces; i++)
			{
				scale *= 10;
			}
			return value / scale;
		}

		private void UpdateTrackBar()
		{
			this.trackBar.Minimum = ToSlider(Minimum);
			this.trackBar.Maximum = Math.Max(ToSlider(Maximum), this.trackBar.Minimum);
			this.trackBar.SmallChange = Math.Max(1, ToSlider(this.mSliderIncrement));
			this.trackBar.LargeChange = this.trackBar.SmallChange;
			this.trackBar.TickFrequency = Math.Max(1, ToSlider(this.mTickFrequency));
			this.trackBar.Value = Math.Min(Math.Max(ToSlider(Value), this.trackBar.Minimum), this.trackBar.Maximum);
		}

		private void trackBar_Scroll(object sender, EventArgs e)
		{
			this.numericControl.Value = FromSlider(this.trackBar.Value);
		}

		private void numericControl_ValueChanged(object sender, EventArgs e)
		{
			this.trackBar.Value = Math.Min(Math.Max(ToSlider(Value), this.trackBar.Minimum), this.trackBar.Maximum);
			Notify();
		}
	}
}
