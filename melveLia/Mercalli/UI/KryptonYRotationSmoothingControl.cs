/*
 * Edits the Y rotation smoothing of a linked profile with a 0 to 100 slider placed below a
 * compensation checkbox. Setting Profile hooks its SettingsChanged event, hands the profile to the
 * checkbox control and calls UpdateStat. UpdateStat pushes the profile's compensation flag and
 * smoothing value into the controls, while the slider's ValueChanged handler writes user changes
 * back. DisableNotifyCount keeps those two paths from feeding each other, and IsInitializing
 * defers UpdateStat until EndInit.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonYRotationSmoothingControl : GlossControl, ISupportInitialize
    {
        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }
        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            // The refresh skipped during designer initialization runs once here.
            UpdateStat();
        }

        public KryptonYRotationSmoothingControl()
        {
            InitializeComponent();
        }

        private melveLia.Mercalli.DShow.ProfileComponent mProfile = null;
        [Category("Linking")]
        public DShow.ProfileComponent Profile
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mProfile;
            }
            set
            {
                if (mProfile != value)
                {
                    if (mProfile != null)
                    {
                        mProfile.SettingsChanged -= new System.EventHandler(mProfile_SettingsChanged);
                    }
                    mProfile = value;
                    if (mProfile != null)
                    {
                        mProfile.SettingsChanged += new System.EventHandler(mProfile_SettingsChanged);
                    }

                    // Passed on even when null, so the checkbox control always follows the same
                    // profile as this control.
                    yRotationCompensationCheckboxControl.Profile = value;
                    UpdateStat();
                }
            }
        }

        private void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }


        private void SetSliderEnable(bool stat)
        {
            // Restyling happens only when the enabled state actually changes.
            if (valueSliderControl.Enabled != stat)
            {
                valueSliderControl.Enabled = stat;
                UpdateSliderEnableStat();
            }
        }

        private Color GetSliderBackColor(bool selected)
        {
            // Bisque marks the checkbox row while compensation is on; otherwise it takes the
            // border color.
            return selected ? Color.Bisque : this.BorderColor;
        }

        private void UpdateSliderEnableStat()
        {
            if (valueSliderControl.Enabled)
            {
                valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.Value;
                valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.Line;
                valueSliderControl.TrackShadow = true;
                valueSliderControl.ShowButtonOnHover = false;
            }
            else
            {
                // When disabled, the flyout and thumb are hidden, the track loses its shadow and
                // progress style, and the button only appears on hover.
                valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.None;
                valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.None;
                valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Default;
                valueSliderControl.TrackShadow = false;
                valueSliderControl.ShowButtonOnHover = true;
            }
        }

        /// <summary>
        /// Non-zero while UpdateStat sets the slider, so the ValueChanged that follows is not
        /// written back to the profile.
        /// </summary>
        int DisableNotifyCount = 0;
        bool IsInitializing = false;
        private void UpdateStat()
        {
            if (IsInitializing)
                return;

            // Without a profile or an active profile both inputs are disabled and the slider keeps
            // its current value.
            if (Profile == null || Profile.ActiveProfile == null)
            {
                SetSliderEnable(false);
                yRotationCompensationCheckboxControl.Enabled = false;
                return;
            }

            bool compEnabled = Profile.YRotationCompensation;
            DisableNotifyCount++;

            SetSliderEnable(compEnabled);
            yRotationCompensationCheckboxControl.BackColor = GetSliderBackColor(compEnabled);

            // Smoothing is stored as a fraction: 0.25 × Maximum 100 sets the slider to 25.
            valueSliderControl.Value = valueSliderControl.Maximum * (decimal)(float)Profile.YRotationSmoothing;
            yRotationCompensationCheckboxControl.Enabled = true;

            DisableNotifyCount--;
        }

        private void valueSliderControl_ValueChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0 && Profile != null)
            {
                // The inverse of the mapping in UpdateStat: a slider value of 25 / 100 writes 0.25
                // back.
                Profile.YRotationSmoothing = (float)(valueSliderControl.Value / valueSliderControl.Maximum);
            }
        }
    }
}
