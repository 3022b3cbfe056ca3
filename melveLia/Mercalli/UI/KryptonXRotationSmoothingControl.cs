/*
 * Binds a 0 to 100 slider and an embedded compensation checkbox control to the X rotation settings
 * of a ProfileComponent. UpdateStat pulls from the profile: it enables or dims the slider
 * according to XRotationCompensation and sets the slider to the smoothing value scaled by Maximum.
 * The slider's ValueChanged handler pushes the value back as a fraction. UpdateStat runs when a
 * profile is linked, on SettingsChanged and at EndInit, and it does nothing while initialisation
 * is in progress.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.Mercalli.DShow;
using melveLia.UI.Controls;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonXRotationSmoothingControl : GlossControl, ISupportInitialize
    {
        public KryptonXRotationSmoothingControl()
        {
            InitializeComponent();
        }

        bool IsInitializing;

        ProfileComponent mProfile;
        [Category("Linking")]
        public ProfileComponent Profile
        {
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
                        mProfile.SettingsChanged -= mProfile_SettingsChanged;
                    }

                    mProfile = value;

                    if (mProfile != null)
                    {
                        mProfile.SettingsChanged += mProfile_SettingsChanged;
                    }

                    // The checkbox control is given the same profile, including null.
                    xRotationCompensationCheckboxControl.Profile = value;
                    UpdateStat();
                }
            }
        }

        private void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        #region ISupportInitialize Members

        void ISupportInitialize.BeginInit()
        {
            IsInitializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            IsInitializing = false;
            UpdateStat();
        }

        #endregion

        int DisableNotifyCount;

        private void SetSliderEnable(bool stat)
        {
            // Only an actual change of Enabled restyles the slider.
            if (valueSliderControl.Enabled != stat)
            {
                valueSliderControl.Enabled = stat;
                UpdateSliderEnableStat();
            }
        }

        private Color GetSliderBackColor(bool selected)
        {
            return selected ? Color.Bisque : BorderColor;
        }

        private void UpdateSliderEnableStat()
        {
            if (valueSliderControl.Enabled)
            {
                valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.ValueLeftButtonRight;
                valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.PictureReversLeft;
                valueSliderControl.TrackShadow = true;
                valueSliderControl.ShowButtonOnHover = false;
            }
            else
            {
                valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.None;
                valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Rectangle;
                valueSliderControl.TrackStyle = ValueSliderControl.TrackType.DataTrack;
                valueSliderControl.TrackShadow = false;
                valueSliderControl.ShowButtonOnHover = true;
            }
        }

        private void UpdateStat()
        {
            if (IsInitializing)
            {
                return;
            }

            // Without a profile or an active profile, both the slider and the checkbox control are
            // disabled, and the slider value is left as it was.
            if ((Profile == null) || (Profile.ActiveProfile == null))
            {
                SetSliderEnable(false);
                xRotationCompensationCheckboxControl.Enabled = false;
                return;
            }

            var stat = Profile.XRotationCompensation;

            // While the counter is nonzero, ValueChanged does not write to the profile, so setting
            // Value below cannot feed back into XRotationSmoothing.
            DisableNotifyCount++;

            SetSliderEnable(stat);
            xRotationCompensationCheckboxControl.BackColor = GetSliderBackColor(stat);

            // Smoothing is stored as a fraction: 0.25 with Maximum 100 gives a slider value of 25.
            valueSliderControl.Value = valueSliderControl.Maximum * (decimal)Profile.XRotationSmoothing;
            xRotationCompensationCheckboxControl.Enabled = true;

            DisableNotifyCount--;
        }

        private void valueSliderControl_ValueChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (Profile != null))
            {
                // This is the inverse of the mapping in UpdateStat: a slider value of 40 out of
                // 100 stores 0.4.
                Profile.XRotationSmoothing = (float)(valueSliderControl.Value / valueSliderControl.Maximum);
            }
        }
    }
}
