/*
 * Keeps a Krypton check box in step with a profile component's ZTranslationCompensation setting in
 * both directions. Assigning Profile moves the SettingsChanged subscription to the new profile and
 * refreshes the box, each later settings change refreshes it again, and ticking the box writes
 * back to the profile. Between BeginInit and EndInit, refreshes are skipped, and EndInit performs
 * the deferred one.
 */
using System.ComponentModel;
using System;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Mercalli.UI {
    public partial class KryptonZTranslationCompensationCheckboxControl : UserControl, ISupportInitialize {

        private int DisableNotifyCount;
        private Boolean IsInitializing;

        private melveLia.Mercalli.DShow.ProfileComponent mProfile;

        public KryptonZTranslationCompensationCheckboxControl() {
            InitializeComponent();
            this.zTranslationCheckBox.Text = melveLia.Mercalli.UI.Properties.Resources.ZTranslationCompensationCheckbox;
        }



        [Category("Linking")]
        public melveLia.Mercalli.DShow.ProfileComponent Profile {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mProfile; }
            set {
                // Reassigning the same profile does nothing; unsubscribing first stops the old
                // profile from driving this control.
                if (mProfile != value) {
                    if (mProfile != null) {
                        mProfile.SettingsChanged -= this.mProfile_SettingsChanged;
                    }
                    mProfile = value;
                    if (mProfile != null) {
                        mProfile.SettingsChanged += this.mProfile_SettingsChanged;
                    }
                    this.UpdateStat();
                }
            }
        }

        private void mProfile_SettingsChanged(object sender, EventArgs e) {
            this.UpdateStat();
        }

        private void UpdateStat() {
            if (this.IsInitializing) return;

            // With no profile or no active profile the whole control is disabled, and the check
            // box keeps its last state.
            if (this.Profile == null || this.Profile.ActiveProfile == null) {
                this.Enabled = false;
            } else {
                this.DisableNotifyCount++;
                this.Enabled = true;
                // If the value changes, CheckedChanged fires and writes the same value back to the
                // profile.
                this.zTranslationCheckBox.Checked = this.Profile.ZTranslationCompensation;

                this.DisableNotifyCount--;
            }
        }

        private void zTranslationCheckBox_CheckedChanged(object sender, EventArgs e) {
            // With no profile attached, the tick is shown but not stored.
            if (this.Profile != null) {
                this.Profile.ZTranslationCompensation = this.zTranslationCheckBox.Checked;
            }
        }



        void ISupportInitialize.BeginInit() {
            this.IsInitializing = true;
        }

        void ISupportInitialize.EndInit() {
            this.IsInitializing = false;
            this.UpdateStat();
        }



    }

}
