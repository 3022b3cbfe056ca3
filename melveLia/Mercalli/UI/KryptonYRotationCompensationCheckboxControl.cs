/*
 * Binds a Krypton check box to the YRotationCompensation setting of a ProfileComponent in both
 * directions. Assigning Profile moves the SettingsChanged subscription to the new profile and
 * refreshes, each settings change refreshes again, and ticking the box writes the value back.
 * During designer initialization refreshes are skipped, and EndInit performs one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	public class KryptonYRotationCompensationCheckboxControl : UserControl, ISupportInitialize
	{
		private int DisableNotifyCount;

		/// <summary>
		/// True between BeginInit and EndInit; UpdateStat returns at once while set, so
		/// designer-assigned properties trigger no refresh until EndInit.
		/// </summary>
		private bool IsInitializing;

		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			UpdateStat();
		}

		public KryptonYRotationCompensationCheckboxControl()
		{
			InitializeComponent();
			// Replaces the fixed caption set in InitializeComponent with the resource string.
			yRotationCheckBox.Text = Properties.Resources.YAxisCompensationCheckbox;
		}

		[Category("Linking")]
		public ProfileComponent Profile
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mProfile;
			}
			set
			{
				if (mProfile != value)
				{
					// Detaching from the old profile first keeps a replaced profile from still
					// refreshing this control.
					if (mProfile != null)
					{
						mProfile.SettingsChanged -= mProfile_SettingsChanged;
					}

					mProfile = value;

					if (mProfile != null)
					{
						mProfile.SettingsChanged += mProfile_SettingsChanged;
					}

					UpdateStat();
				}
			}
		}

		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		private void UpdateStat()
		{
			if (IsInitializing)
			{
				return;
			}

			// With no profile, or no active profile, the whole control is disabled and the check
			// box keeps its last state.
			if (Profile == null || Profile.ActiveProfile == null)
			{
				Enabled = false;
				return;
			}

			DisableNotifyCount++;

			Enabled = true;
			yRotationCheckBox.Checked = Profile.YRotationCompensation;

			DisableNotifyCount--;
		}

		private void yRotationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null)
			{
				// With no profile, the tick changes only the check box.
				Profile.YRotationCompensation = yRotationCheckBox.Checked;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.yRotationCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.SuspendLayout();
			// 
			// yRotationCheckBox
			// 
			this.yRotationCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.yRotationCheckBox.Location = new System.Drawing.Point(0, 0);
			this.yRotationCheckBox.Name = "yRotationCheckBox";
			this.yRotationCheckBox.Size = new System.Drawing.Size(201, 32);
			this.yRotationCheckBox.TabIndex = 0;
			this.yRotationCheckBox.Values.Text = "Y-Axis Compensation";
			this.yRotationCheckBox.CheckedChanged += new System.EventHandler(this.yRotationCheckBox_CheckedChanged);
			// 
			// KryptonYRotationCompensationCheckboxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.yRotationCheckBox);
			this.Name = "KryptonYRotationCompensationCheckboxControl";
			this.Size = new System.Drawing.Size(201, 32);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion // Component Designer generated code

		#region Private Fields

		private melveLia.Mercalli.DShow.ProfileComponent mProfile;
		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox yRotationCheckBox;

		#endregion // Private Fields
	}
}
