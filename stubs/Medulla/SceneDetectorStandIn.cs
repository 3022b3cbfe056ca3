// Stand-in for the native Medulla engine (not the real library): the scene detection of a clip.
// ffmpeg's scene score (the select filter) finds the cuts; the frames it picks are read from
// its showinfo lines.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Text.RegularExpressions;
using FFMpegCore;

namespace melveLia.Medulla.Media
{
	public static class SceneDetectorStandIn
	{
		private static readonly Regex PtsTime = new Regex(@"pts_time:([0-9.]+)");

		/// <summary>
		/// The times (seconds from the file's start) where a new scene starts, between start and
		/// end (end below 0: the file's end); a frame counts as a cut when it differs from the one
		/// before by more than threshold (0..1).
		/// </summary>
		public static double[] DetectCuts(string fileName, double start, double end, double threshold)
		{
			string range = string.Format(CultureInfo.InvariantCulture, "-ss {0} {1}", start, end >= 0 ? string.Format(CultureInfo.InvariantCulture, "-to {0}", end) : "");
			var info = new ProcessStartInfo(GlobalFFOptions.GetFFMpegBinaryPath(),
				string.Format(CultureInfo.InvariantCulture, "-hide_banner -nostats {0} -i \"{1}\" -an -vf \"select='gt(scene,{2})',showinfo\" -f null -", range, fileName, threshold))
			{ UseShellExecute = false, RedirectStandardError = true, RedirectStandardOutput = true };
			var cuts = new List<double>();
			using (Process p = Process.Start(info))
			{
				p.OutputDataReceived += (s, e) => { };
				p.BeginOutputReadLine();
				string line;
				while ((line = p.StandardError.ReadLine()) != null)
				{
					Match m = line.Contains("Parsed_showinfo") ? PtsTime.Match(line) : Match.Empty;
					if (m.Success)
						cuts.Add(start + double.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture));
				}
				p.WaitForExit();
			}
			return cuts.ToArray();
		}
	}
}
