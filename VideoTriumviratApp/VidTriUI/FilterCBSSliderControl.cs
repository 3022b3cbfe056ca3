using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Medulla;
using melveLia.VidTriService;

namespace melveLia.VidTriUI
{
    /// <summary>
    /// A slider for one of the colour filter's parameters of the caret clip, from -1 to 1 in
    /// hundredths; it follows the clip's filter unit and the looks applied to it.
    /// </summary>
    public class FilterCBSSliderControl : UserControl, ISupportInitialize
    {
        public enum ParameterType { Contrast, Brightness, Saturation, WhiteBalance }

        private Label mLabel = new Label();
        private Label mValueLabel = new Label();
        private TrackBar mTrackBar = new TrackBar();
        private VidTriMediaServiceComponent mService;
        private bool mUpdating;

        public FilterCBSSliderControl()
        {
            mLabel.AutoSize = true;
            mLabel.ImageAlign = ContentAlignment.MiddleLeft;
            mLabel.TextAlign = ContentAlignment.MiddleRight;
            mLabel.Dock = DockStyle.Top;
            mValueLabel.Dock = DockStyle.Right;
            mValueLabel.Width = 48;
            mValueLabel.TextAlign = ContentAlignment.MiddleRight;
            mTrackBar.Dock = DockStyle.Fill;
            mTrackBar.Minimum = -100;
            mTrackBar.Maximum = 100;
            mTrackBar.TickFrequency = 25;
            // The mUpdating guard keeps UpdateValue's own positioning from writing back to the
            // unit. Slider position 37 becomes 0.37.
            mTrackBar.ValueChanged += delegate { if (!mUpdating) Value = mTrackBar.Value / 100f; };
            Controls.Add(mTrackBar);
            Controls.Add(mValueLabel);
            Controls.Add(mLabel);
            // Before any service is linked, the slider starts disabled at 0.
            UpdateValue();
        }

        /// <summary>
        /// Tall enough for the label above the slider.
        /// </summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // Keeps the proposed width and takes the label height plus the track bar height.
            return new Size(proposedSize.Width, mLabel.PreferredHeight + mTrackBar.PreferredSize.Height);
        }

        public void BeginInit() { }

        public void EndInit() { UpdateValue(); }

        public Image LabelImage { get { return mLabel.Image; } set { mLabel.Image = value; } }

        public string LabelText { get { return mLabel.Text; } set { mLabel.Text = value; } }

        public Color InnerLabelColor { get { return mValueLabel.ForeColor; } set { mValueLabel.ForeColor = value; } }

        public ParameterType Parameter { get; set; }

        [Category("Linking")]
        public VidTriMediaServiceComponent Service
        {
            get { return mService; }
            set
            {
                if (mService != null)
                {
                    mService.UnitChanged -= Service_Changed;
                    mService.FilterCBSParameterChanged -= Service_Changed;
                }
                mService = value;
                if (mService != null)
                {
                    mService.UnitChanged += Service_Changed;
                    mService.FilterCBSParameterChanged += Service_Changed;
                }
                UpdateValue();
            }
        }

        private SdkUnitStandIn Unit
        {
            get { return mService == null || mService.FilterCBSUnit == null ? null : SdkUnitStandIn.From(mService.FilterCBSUnit.Pointer); }
        }

        /// <summary>
        /// The parameter of the caret clip's filter unit; 0 without a clip.
        /// </summary>
        [Browsable(false)]
        public float Value
        {
            // The enum order is the FilterCBS index: Contrast 0, Brightness 1, Saturation 2,
            // WhiteBalance 3.
            get { return Unit == null ? 0f : Unit.FilterCBS[(int)Parameter]; }
            set
            {
                SdkUnitStandIn unit = Unit;
                // The value is written and the event raised only when the value differs. Without a
                // unit the set is ignored and the slider returns to 0.
                if (unit != null && unit.FilterCBS[(int)Parameter] != value)
                {
                    unit.FilterCBS[(int)Parameter] = value;
                    // Every control subscribed to the service refreshes, this one included through
                    // Service_Changed.
                    mService.OnFilterCBSParameterChanged(EventArgs.Empty);
                }
                UpdateValue();
            }
        }

        private void Service_Changed(object sender, EventArgs e)
        {
            UpdateValue();
        }

        private void UpdateValue()
        {
            mUpdating = true;
            mTrackBar.Enabled = Unit != null;
            // TrackBar.Value throws outside -100..100, so a unit value beyond ±1 is clamped. For
            // example, 1.5 shows as 100 and 0.374 shows as 37.
            mTrackBar.Value = Math.Max(-100, Math.Min(100, (int)Math.Round(Value * 100)));
            mValueLabel.Text = mTrackBar.Value.ToString();
            mUpdating = false;
        }
    }

    /// <summary>
    /// The slider as the look settings page groups them, one under another.
    /// </summary>
    public class GroupedFilterCBSSliderControl : FilterCBSSliderControl
    {
    }
}
