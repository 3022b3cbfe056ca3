using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Checkbox bound to one axis' rotation compensation setting of a ProfileComponent, refreshed
	/// whenever that profile raises SettingsChanged (as the Y-axis control).
	/// </summary>
	public abstract class KryptonRotationCompensationCheckboxControl : UserControl, ISupportInitialize
	{
		private bool IsInitializing;
		private ProfileComponent mProfile;
		private readonly KryptonCheckBox rotationCheckBox = new KryptonCheckBox();

		protected KryptonRotationCompensationCheckboxControl(string text)
		{
			rotationCheckBox.Dock = DockStyle.Fill;
			rotationCheckBox.Values.Text = text;
			rotationCheckBox.CheckedChanged += new EventHandler(rotationCheckBox_CheckedChanged);
			BackColor = System.Drawing.Color.Transparent;
			Size = new System.Drawing.Size(201, 32);
			Controls.Add(rotationCheckBox);
		}

		/// <summary>The profile's setting for this control's axis.</summary>
		protected abstract bool Compensation { get; set; }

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
			rotationCheckBox.Checked = Compensation;
		}

		private void rotationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null)
				Compensation = rotationCheckBox.Checked;
		}
	}

	/// <summary>Checkbox bound to the XRotationCompensation setting of a ProfileComponent.</summary>
	public class KryptonXRotationCompensationCheckboxControl : KryptonRotationCompensationCheckboxControl
	{
		public KryptonXRotationCompensationCheckboxControl() : base("X-Axis Compensation") { }

		protected override bool Compensation
		{
			get { return Profile.XRotationCompensation; }
			set { Profile.XRotationCompensation = value; }
		}
	}
}
