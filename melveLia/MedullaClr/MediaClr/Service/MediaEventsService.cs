using System.ComponentModel;

namespace melveLia.MedullaClr.MediaClr.Service
{
	/// <summary>
	/// The media events' service. The studio names only its ribbon group of licence events, in a
	/// using line.
	/// </summary>
	public class MediaEventsService : Component
	{
		public class RGLizEvents
		{
		}
	}
}
