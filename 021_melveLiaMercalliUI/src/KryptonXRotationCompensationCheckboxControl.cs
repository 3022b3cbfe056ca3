using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Checkbox bound to the XRotationCompensation setting of a ProfileComponent, refreshed
	/// whenever that profile raises SettingsChanged (as its Y-axis sibling).
	/// </summary>
	public class KryptonXRotationCompensationCheckboxControl : UserControl, ISupportInitialize
	{
		private bool IsInitializing;
		private ProfileComponent mProfile;
		private readonly KryptonCheckBox xRotationCheckBox = new KryptonCheckBox();

		public KryptonXRotationCompensationCheckboxControl()
		{
			xRotationCheckBox.Dock = DockStyle.Fill;
			xRotationCheckBox.Values.Text = "X-Axis Compensation";
			xRotationCheckBox.CheckedChanged += new EventHandler(xRotationCheckBox_CheckedChanged);
			BackColor = System.Drawing.Color.Transparent;
			Size = new System.Drawing.Size(201, 32);
			Controls.Add(xRotationCheckBox);
		}

		[Category("Linking")]
		public ProfileComponent Profile
		{
			get { return mProfile; }
			set
			{
				if (mProfile != value)
				{
					if (mProfile != null)
						mProfile.SettingsChanged -= mProfile_SettingsChanged;
					mProfile = value;
					if (mProfile != null)
						mProfile.SettingsChanged += mProfile_SettingsChanged;
					UpdateStat();
				}
			}
		}

		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			UpdateStat();
		}

		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		/// <summary>Disabled without an active profile; the box keeps its last value then. Waits for EndInit while initializing.</summary>
		private void UpdateStat()
		{
			if (IsInitializing)
				return;
			if (Profile == null || Profile.ActiveProfile == null)
			{
				Enabled = false;
				return;
			}
			Enabled = true;
			xRotationCheckBox.Checked = Profile.XRotationCompensation;
		}

		private void xRotationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null)
				Profile.XRotationCompensation = xRotationCheckBox.Checked;
		}
	}
}
