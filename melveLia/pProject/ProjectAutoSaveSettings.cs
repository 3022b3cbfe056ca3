/*
 * Holds auto-save and backup options as a value type with field-by-field equality.
 */
using System.Xml.Serialization;

namespace melveLia.pProject
{
	public struct ProjectAutoSaveSettings
	{
		public bool Active;
		public int Interval;
		public string BackupPath;
		public bool BackupEnabled;

		/// <summary>
		/// Backup counts as possible only with a non-null, non-empty path; the enabled flag alone
		/// is not enough.
		/// </summary>
		public bool BackupPossibleAndEnabled { get { return this.BackupEnabled && !string.IsNullOrEmpty(this.BackupPath); } }
		public override int GetHashCode()
		{
			// Unnötige Warnung vermeiden.
			return base.GetHashCode();
		}
		public static bool operator ==(ProjectAutoSaveSettings a, ProjectAutoSaveSettings b)
		{
			return a.Active == b.Active &&
				a.Interval == b.Interval &&
				a.BackupPath == b.BackupPath &&
				a.BackupEnabled == b.BackupEnabled;
		}

		public static bool operator !=(ProjectAutoSaveSettings a, ProjectAutoSaveSettings b)
		{
			return !(a == b);
		}

		public override bool Equals(object obj)
		{
			// Null and boxed values of other types are unequal; otherwise the four-field
			// comparison of operator == decides.
			if(obj == null || !(obj is ProjectAutoSaveSettings)) return false;
			return this == ((ProjectAutoSaveSettings)obj);
		}
	}
}
