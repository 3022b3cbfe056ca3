using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
	/// <summary>
	/// The project's settings: the time code format the program shows, and the project manager's
	/// auto save (on, interval) and backup (on, folder). Each part shows only while the page edits
	/// it.
	/// </summary>
	public class PropPageMediaProject : PropPageRows
	{
		private readonly ComboBox timeCodeCombo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
		private readonly CheckBox autoSaveCheck = new CheckBox { Text = "Save the project automatically", AutoSize = true };
		/// <summary>
		/// The interval is in minutes, from 1 to 600, while the settings keep seconds.
		/// </summary>
		private readonly NumericUpDown intervalUpDown = new NumericUpDown { Minimum = 1, Maximum = 600 };
		private readonly CheckBox backupCheck = new CheckBox { Text = "Keep a backup of the saved project", AutoSize = true };
		private readonly TextBox backupPathText = new TextBox { Width = 260 };
		private bool mEditTimecodeFormat, mEditProjectAutoSave, mEditProjectBackup;

		public PropPageMediaProject()
		{
			Text = "Project";
			// The items are the enum values, so SelectedItem compares with and casts to
			// TimeCodeFormatType.
			foreach (TimeCodeFormatType type in Enum.GetValues(typeof(TimeCodeFormatType)))
				timeCodeCombo.Items.Add(type);
			AddRow("Time code", timeCodeCombo);
			// Check boxes carry their own text and take no caption.
			AddRow(null, autoSaveCheck);
			AddRow("Interval (minutes)", intervalUpDown);
			AddRow(null, backupCheck);
			AddRow("Backup folder", backupPathText);
			// All Edit* flags start false, so every row starts hidden.
			ShowParts();
		}

		[DefaultValue(null)]
		public ProjectManagerComponent ProjectManager { get; set; }

		[DefaultValue(false)]
		public bool EditTimecodeFormat { get { return mEditTimecodeFormat; } set { mEditTimecodeFormat = value; ShowParts(); } }

		[DefaultValue(false)]
		public bool EditProjectAutoSave { get { return mEditProjectAutoSave; } set { mEditProjectAutoSave = value; ShowParts(); } }

		[DefaultValue(false)]
		public bool EditProjectBackup { get { return mEditProjectBackup; } set { mEditProjectBackup = value; ShowParts(); } }

		private void ShowParts()
		{
			ShowRow(timeCodeCombo, mEditTimecodeFormat);
			ShowRow(autoSaveCheck, mEditProjectAutoSave);
			ShowRow(intervalUpDown, mEditProjectAutoSave);
			ShowRow(backupCheck, mEditProjectBackup);
			ShowRow(backupPathText, mEditProjectBackup);
		}

		private ProjectAutoSaveSettings Edited
		{
			get
			{
				// This needs a linked ProjectManager. Only the parts being edited take the
				// controls' values, and the rest keep the manager's.
				ProjectAutoSaveSettings s = ProjectManager.AutoSave;
				if (mEditProjectAutoSave)
				{
					s.Active = autoSaveCheck.Checked;
					// This converts minutes to seconds: 5 gives 300.
					s.Interval = (int)intervalUpDown.Value * 60;
				}
				if (mEditProjectBackup)
				{
					s.BackupEnabled = backupCheck.Checked;
					s.BackupPath = backupPathText.Text;
				}
				return s;
			}
		}

		public override bool Modified
		{
			get
			{
				if (mEditTimecodeFormat && MediaSingletonComponent.Singleton != null && !Equals(timeCodeCombo.SelectedItem, MediaSingletonComponent.Singleton.TimeCodeFormat))
					return true;
				return ProjectManager != null && Edited != ProjectManager.AutoSave;
			}
		}

		public override void Setup()
		{
			if (MediaSingletonComponent.Singleton != null)
				timeCodeCombo.SelectedItem = MediaSingletonComponent.Singleton.TimeCodeFormat;
			if (ProjectManager != null)
			{
				ProjectAutoSaveSettings s = ProjectManager.AutoSave;
				autoSaveCheck.Checked = s.Active;
				// This converts seconds to whole minutes, clamped to the box's range: 90 gives 1,
				// 0 gives 1, and 50000 gives 600.
				intervalUpDown.Value = Math.Max(intervalUpDown.Minimum, Math.Min(intervalUpDown.Maximum, s.Interval / 60));
				backupCheck.Checked = s.BackupEnabled;
				// A null backup path shows as empty.
				backupPathText.Text = s.BackupPath ?? "";
			}
		}

		public override bool Apply()
		{
			// The time code is written only when it is being edited and something is selected.
			if (mEditTimecodeFormat && MediaSingletonComponent.Singleton != null && timeCodeCombo.SelectedItem != null)
				MediaSingletonComponent.Singleton.TimeCodeFormat = (TimeCodeFormatType)timeCodeCombo.SelectedItem;
			// The manager's settings are saved only when auto save or backup is being edited.
			if (ProjectManager != null && (mEditProjectAutoSave || mEditProjectBackup))
			{
				ProjectManager.AutoSave = Edited;
				ProjectManager.SaveSettings();
			}
			return true;
		}
	}
}
