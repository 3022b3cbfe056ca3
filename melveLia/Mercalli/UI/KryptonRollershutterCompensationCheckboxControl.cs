/*
 * Keeps a checkbox in two-way sync with a ProfileComponent's RollershutterCompensation setting.
 * Setting Profile moves the SettingsChanged subscription from the old component to the new one and
 * refreshes the checkbox. User clicks write the value back unless a refresh is in progress.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	public partial class KryptonRollershutterCompensationCheckboxControl : UserControl
	{
		public KryptonRollershutterCompensationCheckboxControl()
		{
			InitializeComponent();
			rollershutterCheckBox.Text = Properties.Resources.RollershutterCompensationCheckbox;
		}

		/// <summary>
		/// Nonzero while UpdateStat sets the checkbox, so the CheckedChanged this raises is not
		/// written back to the profile.
		/// </summary>
		int DisableNotifyCount = 0;
		ProfileComponent mProfile;
		[Category("Linking")]
		public ProfileComponent Profile { [DebuggerStepThrough] get { return mProfile; } set { if (mProfile != value) { if (mProfile != null) mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged); mProfile = value; if (mProfile != null) mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged); UpdateStat(); } } }

		void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		void UpdateStat()
		{
			// Without a profile or an active profile, the control is disabled and the checkbox
			// keeps its last state.
			if (Profile == null || Profile.ActiveProfile == null)
			{
				Enabled = false;
				return;
			}

			DisableNotifyCount++;
			Enabled = true;
			rollershutterCheckBox.Checked = Profile.RollershutterCompensation;
			DisableNotifyCount--;
		}

		private void rollershutterCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null && DisableNotifyCount == 0)
				Profile.RollershutterCompensation = rollershutterCheckBox.Checked;
		}
	}
}
