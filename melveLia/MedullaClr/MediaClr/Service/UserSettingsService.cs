using System.ComponentModel;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The user settings' service. The studio names only its ribbon group of licence settings, in
	/// a using line.
	/// </summary>
	public class UserSettingsService : Component
	{
		public class RGLizSettings
		{
		}
	}
}
