// Stand-in for the native Medulla engine (not the real library): the inpainting SDK's object
// (face) detector. Detecting is native work that is not rebuilt: the detector finds only the
// objects given to it (Given: a time range in seconds and a box in frame coordinates), none
// otherwise.
using System.Collections.Generic;
using System.Drawing;

namespace melveLia.Medulla.SDK.VidInpaint
{
	public sealed class VidInpaintDetectorStandIn
	{
		public sealed class GivenObject
		{
			public double Start;
			public double End;
			public RectangleF Bounds;
		}

		/// <summary>
		/// The objects the detector reports, for every clip.
		/// </summary>
		public static readonly List<GivenObject> Given = new List<GivenObject>();

		/// <summary>
		/// The boxes of the objects in the frame at the time.
		/// </summary>
		public RectangleF[] Detect(double time)
		{
			return Given.FindAll(o => time >= o.Start && time < o.End).ConvertAll(o => o.Bounds).ToArray();
		}
	}
}
