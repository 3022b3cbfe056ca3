using System;
using System.IO;
using System.Text;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintServive
{
	public partial class VidInpaintMediaServiceComponent
	{
		/// <summary>
		/// Saves the Y frames (luma planes) the engine renders of the clip shown: the frame at the
		/// time shown and, with a frame-to-frame duration above 0, one every that many seconds up
		/// to the clip's cut-out. Each is written as a grey picture (PGM: "P5", width, height,
		/// 255, then a byte a pixel), one after the other. It stops when progress answers false.
		/// </summary>
		public void SaveYFrame(string fileName, float frameToFrameDuration, UpdateProgress progress)
		{
			if (!Loaded)
				throw new InvalidOperationException("No clip is shown.");
			MediaClip clip = mMediaProperty.CaretClip;
			double start = mMediaProperty.MediaTimeCode.Time;
			int count = 1;
			if (frameToFrameDuration > 0)
				count += (int)Math.Max(0, Math.Floor((mMediaProperty.MediaCutOutTimeCode.Time - start) / frameToFrameDuration - 1e-9));
			using (FileStream file = File.Create(fileName))
			{
				for (int i = 0; i < count; i++)
				{
					int width, height;
					byte[] luma = VidInpaintYFrameStandIn.Render(clip.GetFullFileName(), start + i * frameToFrameDuration, out width, out height);
					if (luma == null)
						throw new IOException("No Y frame at " + (start + i * frameToFrameDuration) + " s of " + clip.FileName);
					byte[] head = Encoding.ASCII.GetBytes(string.Format("P5\n{0} {1}\n255\n", width, height));
					file.Write(head, 0, head.Length);
					file.Write(luma, 0, luma.Length);
					if (progress != null && !progress((i + 1f) / count))
						break;
				}
			}
		}
	}
}
