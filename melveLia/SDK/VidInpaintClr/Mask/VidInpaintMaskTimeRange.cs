/*
 * A decimal time interval that includes both ends, used to pick active layers.
 */
using System.Xml.Serialization;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public struct VidInpaintMaskTimeRange {
		public VidInpaintMaskTimeRange(int v) {
			Start = -1000000000;
			Duration = 1000000000;
		}
		public decimal Start;
		public decimal Duration;
		public decimal End { get { return Start + Duration; } }
		public bool IntersectsWith(decimal time) {
			return (time >= Start) && (time <= End);
		}
		/// <summary>
		/// Ranges that only touch, such as 0 to 5 and 5 to 8, count as overlapping.
		/// </summary>
		public bool IntersectsWith(VidInpaintMaskTimeRange r) {
			return (r.End >= Start) && (r.Start <= End);
		}
	}
}
