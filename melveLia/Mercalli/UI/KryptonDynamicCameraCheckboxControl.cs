using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Drawing;

using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;
using melveLia.UI;


namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Summary description for KryptonDynamicCameraCheckboxControl.
	/// </summary>
	public class KryptonDynamicCameraCheckboxControl : UserControl
	{
		private int DisableNotifyCount = 0;
		private ProfileComponent mProfile;
		private System.ComponentModel.IContainer components;
		private ComponentFactory.Krypton.Toolkit.KryptonCheckBox dynamicCameraCheckBox;
		/// <summary>
		/// UpdateStat is not called here; the checkbox follows the profile from its assignment on.
		/// </summary>
		public KryptonDynamicCameraCheckboxControl()
		{
			InitializeComponent();

			// Replaces the designer text with the localized resource.
			this.dynamicCameraCheckBox.Text = Resources.DynamicCameraCheckbox;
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
		/// Disabled while there is no profile or no active profile; otherwise the checkbox mirrors
		/// DynamicCamera.
		/// </summary>
		private void UpdateStat()
		{
			if (Profile == null || Profile.ActiveProfile == null)
			{
				this.Enabled = false;
				return;
			}

			DisableNotifyCount++;
			this.Enabled = true;
			dynamicCameraCheckBox.Checked = Profile.DynamicCamera;
			DisableNotifyCount--;
		}

		private void dynamicCameraCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			if (Profile != null)
			{
				// Every checked change, including one made by UpdateStat, is written to the
				// profile whenever a profile is linked.
				Profile.DynamicCamera = dynamicCameraCheckBox.Checked;
			}
		}
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent()
		{
			this.dynamicCameraCheckBox = new ComponentFactory.Krypton.Toolkit.KryptonCheckBox();
			this.SuspendLayout();
			// 
			// dynamicCameraCheckBox
			// 
			this.dynamicCameraCheckBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.dynamicCameraCheckBox.Location = new System.Drawing.Point(4, 0);
			this.dynamicCameraCheckBox.Name = "dynamicCameraCheckBox";
			this.dynamicCameraCheckBox.Size = new System.Drawing.Size(139, 28);
			this.dynamicCameraCheckBox.TabIndex = 0;
			this.dynamicCameraCheckBox.Values.Text = "Dynamic Camera";
			this.dynamicCameraCheckBox.CheckedChanged += new System.EventHandler(this.dynamicCameraCheckBox_CheckedChanged);
			// 
			// KryptonDynamicCameraCheckboxControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.dynamicCameraCheckBox);
			this.Name = "KryptonDynamicCameraCheckboxControl";
			this.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
			this.Size = new System.Drawing.Size(143, 28);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}
