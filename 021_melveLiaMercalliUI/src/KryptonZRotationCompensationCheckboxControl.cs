using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Checkbox bound to the ZRotationCompensation setting of a ProfileComponent, refreshed
	/// whenever that profile raises SettingsChanged (as its Y-axis sibling).
	/// </summary>
	public class KryptonZRotationCompensationCheckboxControl : UserControl, ISupportInitialize
	{
		private bool IsInitializing;
		private ProfileComponent mProfile;
		private readonly KryptonCheckBox zRotationCheckBox = new KryptonCheckBox();

		public KryptonZRotationCompensationCheckboxControl()
		{
			zRotationCheckBox.Dock = DockStyle.Fill;
			zRotationCheckBox.Values.Text = "Z-Axis Compensation";
			zRotationCheckBox.CheckedChanged += new EventHandler(zRotationCheckBox_CheckedChanged);
			BackColor = System.Drawing.Color.Transparent;
			Size = new System.Drawing.Size(201, 32);
			Controls.Add(zRotationCheckBox);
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
			zRotationCheckBox.Checked = Profile.ZRotationCompensation;
		}

		private void zRotationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null)
				Profile.ZRotationCompensation = zRotationCheckBox.Checked;
		}
	}
}
