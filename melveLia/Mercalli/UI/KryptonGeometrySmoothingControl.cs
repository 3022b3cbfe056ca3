/*
 * Binds a horizontal slider to the GeometrySmoothing fraction of a linked profile. Assigning
 * Profile subscribes to SettingsChanged, and UpdateStat copies the profile value into the slider,
 * while the slider's ValueChanged handler writes user moves back. DisableNotifyCount is raised
 * around that copy so the two directions do not echo. The control stays disabled until a profile
 * with an active profile is linked.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Mercalli.DShow;
using melveLia.UI.Controls;
using melveLia.Mercalli.UI.Properties;

namespace melveLia.Mercalli.UI
{

	public class KryptonGeometrySmoothingControl : UserControl
	{
		private IContainer components;
		private ValueSliderControl valueSliderControl;

		/// <summary>
		/// Above zero only while UpdateStat assigns the slider; ValueChanged writes to the profile
		/// only when it is zero.
		/// </summary>
		private int DisableNotifyCount = 0;
		private ProfileComponent mProfile;
		private Label geometryLabel;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}


		/// <summary>
		/// Value is set to 10 before ValueChanged is hooked, so this initial value never reaches a
		/// profile.
		/// </summary>
		private void InitializeComponent()
		{
			this.valueSliderControl = new ValueSliderControl();
			this.geometryLabel = new Label();
			this.SuspendLayout();
			// 
			// valueSliderControl
			// 
			this.valueSliderControl.Animated = false;
			this.valueSliderControl.AnimationSize = 0.2f;
			this.valueSliderControl.AnimationSpeed = ValueSliderControl.AnimateSpeed.Slow;
			this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.BackGroundImage = null;
			this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
			this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.valueSliderControl.ButtonCornerRadius = ((uint)(6u));
			this.valueSliderControl.ButtonSize = new System.Drawing.Size(24, 14);
			this.valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.RoundSlider;
			this.valueSliderControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.valueSliderControl.LargeChange = 2M;
			this.valueSliderControl.Location = new System.Drawing.Point(0, 0);
			this.valueSliderControl.Maximum = 100M;
			this.valueSliderControl.Minimum = 0M;
			this.valueSliderControl.Name = "valueSliderControl";
			this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.valueSliderControl.ShowButtonOnHover = false;
			this.valueSliderControl.Size = new System.Drawing.Size(407, 108);
			this.valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.Bubble;
			this.valueSliderControl.SmallChange = 1M;
			this.valueSliderControl.SmoothScrolling = true;
			this.valueSliderControl.TabIndex = 2;
			this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.valueSliderControl.TickType = ValueSliderControl.TickMode.Both;
			this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
			this.valueSliderControl.TrackDepth = 5;
			this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
			this.valueSliderControl.TrackShadow = false;
			this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
			this.valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Flat;
			this.valueSliderControl.Value = 10M;
			this.valueSliderControl.ValueChanged += new ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
			// 
			// geometryLabel
			// 
			this.geometryLabel.BackColor = System.Drawing.Color.Black;
			this.geometryLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.geometryLabel.ForeColor = System.Drawing.Color.DarkGray;
			this.geometryLabel.Location = new System.Drawing.Point(0, 108);
			this.geometryLabel.Name = "geometryLabel";
			this.geometryLabel.Padding = new System.Windows.Forms.Padding(2);
			this.geometryLabel.Size = new System.Drawing.Size(407, 17);
			this.geometryLabel.TabIndex = 3;
			this.geometryLabel.Text = "Geometry";
			this.geometryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// KryptonGeometrySmoothingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.valueSliderControl);
			this.Controls.Add(this.geometryLabel);
			this.Name = "KryptonGeometrySmoothingControl";
			this.Size = new System.Drawing.Size(407, 125);
			this.ResumeLayout(false);
		}

		public KryptonGeometrySmoothingControl()
		{
			InitializeComponent();
			this.geometryLabel.Text = Resources.GeometryTitle;
			// With no profile linked yet, this leaves the control disabled.
			UpdateStat();
		}

		[Category("Linking")]
		public ProfileComponent Profile
		{
			set
			{
				// Skipping an identical assignment keeps the handler subscribed only once.
				if (mProfile != value)
				{
					if (mProfile != null)
						mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);

					mProfile = value;

					if (mProfile != null)
						mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);

					UpdateStat();
				}
			}
			get { return mProfile; }
		}

		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		/// <summary>
		/// Once Enabled changes, this replaces the designer's Bubble flyout: enabled uses an
		/// Opacity flyout, and disabled turns the flyout off and sets ShowButtonOnHover.
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			if (this.Enabled)
			{
				valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.Opacity;
				valueSliderControl.ShowButtonOnHover = false;
			}
			else
			{
				valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.None;
				valueSliderControl.ShowButtonOnHover = true;
			}
		}

		private void UpdateStat()
		{
			if (Profile == null || Profile.ActiveProfile == null)
			{
				this.Enabled = false;
				return;
			}

			// The counter makes valueSliderControl_ValueChanged skip its write, so copying the
			// profile into the slider does not send the same value back to the profile.
			DisableNotifyCount++;
			this.Enabled = true;
			// GeometrySmoothing is a fraction scaled onto the slider range, e.g. 0.25 * 100 = 25.
			valueSliderControl.Value = valueSliderControl.Maximum * (decimal)Profile.GeometrySmoothing;
			DisableNotifyCount--;
		}

		private void valueSliderControl_ValueChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount == 0 && Profile != null)
			{
				// Inverse of the scaling in UpdateStat, e.g. 25 / 100 = 0.25.
				Profile.GeometrySmoothing = (float)(valueSliderControl.Value / valueSliderControl.Maximum);
			}
		}
	}
}
