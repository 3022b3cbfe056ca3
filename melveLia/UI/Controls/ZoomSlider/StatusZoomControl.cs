using System;
using System.Windows.Forms;

namespace melveLia.UI.Controls.ZoomSlider
{
	/// <summary>
	/// A zoom slider for a status bar: a value between Minimum and Maximum (1.0 is 100 percent)
	/// set with a track bar; every change of Value calls OnValueChanged.
	/// </summary>
	public class StatusZoomControl : UserControl
	{
		private const int Steps = 100;
		private readonly TrackBar mTrackBar = new TrackBar();
		private decimal mMinimum = 0.1m;
		private decimal mMaximum = 2.0m;
		private decimal mValue = 1.0m;
		/// <summary>
		/// Nonzero while UpdateTrackBar sets the track bar. The track bar's ValueChanged is then
		/// ignored, so the rounded position never feeds back into Value.
		/// </summary>
		private int mSetting;

		public StatusZoomControl()
		{
			mTrackBar.Dock = DockStyle.Fill;
			mTrackBar.TickStyle = TickStyle.None;
			mTrackBar.Minimum = 0;
			mTrackBar.Maximum = Steps;
			mTrackBar.ValueChanged += TrackBar_ValueChanged;
			Controls.Add(mTrackBar);
			Height = 24;
			UpdateTrackBar();
		}

		public event EventHandler ValueChanged;

		public decimal Minimum
		{
			get { return mMinimum; }
			set { mMinimum = value; Value = mValue; }
		}

		public decimal Maximum
		{
			get { return mMaximum; }
			set { mMaximum = value; Value = mValue; }
		}

		public decimal Value
		{
			get { return mValue; }
			set
			{
				decimal v = Math.Max(mMinimum, Math.Min(mMaximum, value));
				if (v != mValue) {
					mValue = v;
					UpdateTrackBar();
					OnValueChanged(EventArgs.Empty);
				}
			}
		}

		public virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);
		}

		void UpdateTrackBar()
		{
			mSetting++;
			// Example with 0.1 to 2.0: Value 1.0 gives 0.9 * 100 / 1.9 = 47.37, so 47. Reading 47
			// back would give 0.993.
			mTrackBar.Value = mMaximum > mMinimum ? (int)Math.Round((mValue - mMinimum) * Steps / (mMaximum - mMinimum)) : 0;
			mSetting--;
		}

		void TrackBar_ValueChanged(object sender, EventArgs e)
		{
			if (mSetting == 0)
				Value = mMinimum + (mMaximum - mMinimum) * mTrackBar.Value / Steps;
		}
	}
}
