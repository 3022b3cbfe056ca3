/*
 * Mirrors the Suppress flag of a profile component in a single checkbox. UpdateStat copies the
 * flag into the checkbox when a profile is assigned or raises SettingsChanged, and the checkbox's
 * CheckedChanged handler writes the user's choice back to the profile. Without a profile or an
 * active profile, the whole control is disabled.
 */
using melveLia.Mercalli.UI.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Provides a centered checkbox for the disablement of the motion stabilization.
    /// </summary>
    public partial class KryptonSuppressCheckboxControl : UserControl
    {
        public KryptonSuppressCheckboxControl()
        {
            InitializeComponent();

            // Replaces the designer's placeholder caption with a localized text.
            this.suppressCameraCheckBox.Text = Resources.LabelDeshakeFlightSuppressAmature;
        }


        private DShow.ProfileComponent mProfile;

        [Category("Linking")]
        public DShow.ProfileComponent Profile
        {
            get { return this.mProfile; }
            // Moves the handler from the old profile to the new one; the checkbox follows the
            // new profile at once and on each SettingsChanged.
            set
            {
                if (this.mProfile != value)
                {
                    if (this.mProfile != null)
                    {
                        this.mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);
                    }
                    this.mProfile = value;
                    if (this.mProfile != null)
                    {
                        this.mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
                    }
                    UpdateStat();
                }
            }
        }


        void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        int DisableNotifyCount = 0;

        private void UpdateStat()
        {
            // Disables the user control itself rather than only the checkbox, which disables the
            // docked checkbox along with it.
            if ((Profile == null) || (Profile.ActiveProfile == null))
            {
                this.Enabled = false;
                return;
            }

            DisableNotifyCount++;
            this.Enabled = true;
            suppressCameraCheckBox.Checked = Profile.Suppress;

            DisableNotifyCount--;
        }

        /// <summary>
        /// Copies the checkbox state directly to the profile's Suppress property; with no profile
        /// assigned, a click changes only the checkbox.
        /// </summary>
        private void suppressCameraCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (Profile != null)
            {
                Profile.Suppress = this.suppressCameraCheckBox.Checked;
            }
        }
    }
}
