/*
 * A WinForms panel that edits a profile's TranslationSmoothing through a slider, with a caption
 * label beneath it. Assigning Profile subscribes to that profile's SettingsChanged event, and each
 * notification runs UpdateStat, which enables the panel and copies the profile value into the
 * slider. User moves of the slider go back to the profile through valueSliderControl_ValueChanged.
 * The shared DisableNotifyCount stops that write-back while UpdateStat itself sets the slider. The
 * remaining public properties pass colors and text through to the child slider and label.
 */
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;
using melveLia.UI.Controls;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace melveLia.Mercalli.UI
{
	public class KryptonSmoothingControl : GlossControl
	{
		private Label smoothLabel;
		private ValueSliderControl valueSliderControl;
		private IContainer components = null;

		/// <summary>
		/// Nonzero only while UpdateStat assigns the slider value; valueSliderControl_ValueChanged
		/// ignores changes while it is above zero.
		/// </summary>
		private int DisableNotifyCount = 0;
		private ProfileComponent mProfile = null;


		public KryptonSmoothingControl()
		{
			InitializeComponent();
			// Overwrites the caption text set in InitializeComponent with the resource string.
			smoothLabel.Text = Resources.StabilizastionTitle;
			// Starts disabled, because no profile is linked yet.
			UpdateStat();
		}

		[Category("Linking")]
		public ProfileComponent Profile
		{
			get
			{
				return mProfile;
			}
			set
			{
				// Moves the SettingsChanged subscription from the old profile to the new one, so a
				// replaced profile stops refreshing this control; assigning the same profile again
				// changes nothing.
				if (mProfile != value)
				{
					if (mProfile != null) mProfile.SettingsChanged -= mProfile_SettingsChanged;
					mProfile = value;
					if (mProfile != null) mProfile.SettingsChanged += mProfile_SettingsChanged;
					UpdateStat();
				}
			}
		}

		/// <summary>
		/// Lets edits made to the profile elsewhere refresh the slider and the enabled state.
		/// </summary>
		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		[Browsable(true)]
		[DefaultValue(true)]
		public bool ShowLabel
		{
			get
			{
				return smoothLabel.Visible;
			}
			set
			{
				smoothLabel.Visible = value;
			}
		}

		[Category("Behavior")]
		[DefaultValue(typeof(Color), "Black")]
		[Browsable(true)]
		public new Color NewBackColor
		{
			get
			{
				return base.NewBackColor;
			}
			set
			{
				base.NewBackColor = value;
				valueSliderControl.BackColor = value;
			}
		}
		
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue("")]
		[Localizable(true)]
		public string InnerLabelText
		{
			get { return valueSliderControl.LabelText; }
			set { valueSliderControl.LabelText = value; }
		}

		[Category("Behavior")]
		[Browsable(true)]
		public Color InnerLabelColor
		{
			get { return valueSliderControl.ForeColor; }
			set { valueSliderControl.ForeColor = value; }
		}

		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(typeof(Color), "64; 64; 64")]
		public Color TickColor
		{
			get
			{
				return valueSliderControl.TickColor;
			}
			set
			{
				valueSliderControl.TickColor = value;
			}
		}

		/// <summary>
		/// Runs only when Enabled actually changes, for example on the first disable in the
		/// constructor.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			// Enabled and disabled states switch the slider between its full styling and a flat,
			// buttonless look.
			valueSliderControl.SliderFlyOut = Enabled ? ValueSliderControl.FlyOutStyle.Both : ValueSliderControl.FlyOutStyle.None;
			valueSliderControl.TrackStyle = Enabled ? ValueSliderControl.TrackType.Default : ValueSliderControl.TrackType.Flat;
			valueSliderControl.ButtonStyle = Enabled ? ValueSliderControl.ButtonType.Rounded : ValueSliderControl.ButtonType.None;
			valueSliderControl.ShowButtonOnHover = !Enabled;
			valueSliderControl.TrackShadow = Enabled;
		}

		private void UpdateStat()
		{
			// With no profile or no active profile the panel is disabled and the slider keeps
			// whatever value it last showed.
			if (Profile == null || Profile.ActiveProfile == null)
			{
				Enabled = false;
				return;
			}
			DisableNotifyCount ++;
			Enabled = true;
			// The slider holds Minimum..Maximum (0..100 as designed) while the profile stores a
			// fraction; 0.25 becomes 25, and the counter keeps this assignment from being written
			// back as a user change.
			valueSliderControl.Value = valueSliderControl.Maximum*(decimal)Profile.TranslationSmoothing;
			DisableNotifyCount --;
		}

		private void valueSliderControl_ValueChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0)
			{
				if (Profile != null)
				{
					// Inverse of the mapping in UpdateStat: 25 / 100 gives 0.25. Only runs when
					// the change did not come from UpdateStat.
					Profile.TranslationSmoothing = (float)(valueSliderControl.Value/valueSliderControl.Maximum);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The slider fills the panel above the label docked at the bottom, with a range of 0 to
		/// 100, steps of 1 and 2, and a starting value of 10. ValueChanged is attached after Value
		/// is set, so that starting value is never sent to a profile.
		/// </summary>
		private void InitializeComponent()
		{
			this.smoothLabel = new System.Windows.Forms.Label();
			this.valueSliderControl = new melveLia.UI.Controls.ValueSliderControl();
			this.SuspendLayout();
			// 
			// smoothLabel
			// 
			this.smoothLabel.BackColor = System.Drawing.Color.Black;
			this.smoothLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.smoothLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.smoothLabel.Location = new System.Drawing.Point(2, 69);
			this.smoothLabel.Name = "smoothLabel";
			this.smoothLabel.Padding = new System.Windows.Forms.Padding(2);
			this.smoothLabel.Size = new System.Drawing.Size(298, 17);
			this.smoothLabel.TabIndex = 2;
			this.smoothLabel.Text = "Stabilizastion";
			this.smoothLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// valueSliderControl
			// 
			this.valueSliderControl.Animated = false;
			this.valueSliderControl.AnimationSize = 0.2F;
			this.valueSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Slow;
			this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.BackGroundImage = null;
			this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
			this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.valueSliderControl.ButtonCornerRadius = ((uint)(6u));
			this.valueSliderControl.ButtonSize = new System.Drawing.Size(20, 12);
			this.valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.Rounded;
			this.valueSliderControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.valueSliderControl.LargeChange = new decimal(new int[] {
            2,
            0,
            0,
            0});
			this.valueSliderControl.Location = new System.Drawing.Point(2, 2);
			this.valueSliderControl.Maximum = new decimal(new int[] {
            100,
            0,
            0,
            0});
			this.valueSliderControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
			this.valueSliderControl.Name = "valueSliderControl";
			this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.valueSliderControl.ShowButtonOnHover = false;
			this.valueSliderControl.Size = new System.Drawing.Size(298, 67);
			this.valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.Both;
			this.valueSliderControl.SmallChange = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.valueSliderControl.SmoothScrolling = true;
			this.valueSliderControl.TabIndex = 1;
			this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.valueSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Periodic;
			this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.valueSliderControl.TrackDepth = 5;
			this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
			this.valueSliderControl.TrackShadow = true;
			this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
			this.valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Default;
			this.valueSliderControl.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.valueSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
			// 
			// KryptonSmoothingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
			this.BorderRadius = 8;
			this.Controls.Add(this.valueSliderControl);
			this.Controls.Add(this.smoothLabel);
			this.Gloss = false;
			this.Name = "KryptonSmoothingControl";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(302, 88);
			this.ResumeLayout(false);

		}
	}
}
