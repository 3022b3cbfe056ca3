// Stand-in for the native Medulla engine (not the real library): its combined-file writer.
// The clip files are joined into one by ffmpeg through the FFMpegCore package.
using System.IO;
using FFMpegCore;

namespace melveLia.Medulla.Media
{
	public static class JoinStandIn
	{
		/// <summary>
		/// Writes the parts one after the other into the target; false when ffmpeg fails.
		/// </summary>
		public static bool Join(string target, string[] parts)
		{
			if (parts.Length == 1)
			{
				File.Copy(parts[0], target, true);
				return true;
			}
			try
			{
				return FFMpeg.Join(target, parts).ProcessSynchronously().Success;
			}
			catch (System.Exception)
			{
				return false;
			}
		}
	}
}
