// Stand-in for the native Medulla engine (not the real library): the inpainting engine's Y frame,
// the luma plane of a clip's frame as it renders it. Inpainting is not rebuilt, so the frame is
// the clip's own: ffmpeg (through FFMpegCore) decodes the frame shown at the time and hands on
// its Y plane, 8 bits a pixel, rows from the top (a picture without a Y plane, RGB, is taken to
// YUV first).
using System;
using System.IO;
using System.Text;
using FFMpegCore;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public static class VidInpaintYFrameStandIn
	{
		/// <summary>
		/// The Y plane of the file's frame at the time (seconds); null when there is none.
		/// </summary>
		public static byte[] Render(string fileName, double time, out int width, out int height)
		{
			width = height = 0;
			// written to a file of its own (as the media decoder does): a pipe's end may not have
			// read it all when ffmpeg is done
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pgm");
			byte[] bytes;
			try
			{
				FFMpegResult done = FFMpegArguments
					.FromFileInput(fileName, true, o => o.WithStartTime(TimeSpan.FromSeconds(Math.Max(0.0, time))))
					.OutputToFile(file, true, o => o
						.WithCustomArgument("-frames:v 1 -vf format=yuv420p|yuvj420p|yuv422p|yuvj422p|yuv444p|yuvj444p,extractplanes=y -c:v pgm")
						.ForceFormat("image2"))
					.ProcessSynchronously(false);
				if (!done.Success || !File.Exists(file))
					return null;
				bytes = File.ReadAllBytes(file);
			}
			catch (Exception)
			{
				return null;
			}
			finally
			{
				if (File.Exists(file))
					File.Delete(file);
			}
			// a PGM picture: "P5", width, height and maximum value, one white space, the pixels
			int pos = 0;
			string[] head = new string[4];
			for (int i = 0; i < 4; i++)
			{
				while (pos < bytes.Length && char.IsWhiteSpace((char)bytes[pos]))
					pos++;
				int start = pos;
				while (pos < bytes.Length && !char.IsWhiteSpace((char)bytes[pos]))
					pos++;
				head[i] = Encoding.ASCII.GetString(bytes, start, pos - start);
			}
			pos++;
			if (head[0] != "P5" || !int.TryParse(head[1], out width) || !int.TryParse(head[2], out height) || bytes.Length - pos < width * height)
				return null;
			byte[] luma = new byte[width * height];
			Buffer.BlockCopy(bytes, pos, luma, 0, luma.Length);
			return luma;
		}
	}
}
