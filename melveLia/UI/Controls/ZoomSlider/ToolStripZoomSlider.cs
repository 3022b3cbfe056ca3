using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.UI.Controls.ZoomSlider
{
	/// <summary>
	/// The zoom slider of a status strip: a NumericTrackBarControl hosted as a tool strip item, with
	/// its value range and ValueChanged. Its reset button goes back to zoom 1.
	/// </summary>
	[DefaultEvent("ValueChanged")]
	public class ToolStripZoomSlider : ToolStripControlHost
	{
		public ToolStripZoomSlider() : base(new NumericTrackBarControl())
		{
			// The item keeps the size it is given: Mono measures the control by its docked parts only.
			AutoSize = false;
			TrackBar.DecimalPlaces = 1;
			TrackBar.SliderIncrement = 0.1m;
			TrackBar.NumericIncrement = 0.1m;
			TrackBar.ResetValue = 1;
			TrackBar.ValueChanged += delegate { ValueChanged?.Invoke(this, EventArgs.Empty); };
		}

		[Browsable(false)]
		public NumericTrackBarControl TrackBar { get { return (NumericTrackBarControl)Control; } }

		public event EventHandler ValueChanged;

		public decimal Value
		{
			get { return TrackBar.Value; }
			set { TrackBar.Value = value; }
		}

		public decimal Minimum
		{
			get { return TrackBar.Minimum; }
			set { TrackBar.Minimum = value; }
		}

		public decimal Maximum
		{
			get { return TrackBar.Maximum; }
			set { TrackBar.Maximum = value; }
		}
	}
}
