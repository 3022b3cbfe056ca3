/*
 * A mask segment is a typed point list with an opaque flag; the collection passes UpdateStructures
 * on to each segment.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskSegment : IVidInpaintMaskElement {
		public VidInpaintMaskSegmentType Type = VidInpaintMaskSegmentType.Unknown;
		/// <summary>
		/// The pencil editor stores normalized coordinates from -1 to 1 here; null draws nothing.
		/// </summary>
		public PointF[] Points = null;
		public void UpdateStructures() {
		}
		public bool Opaque = true;
	}
	public class VidInpaintMaskSegments : ContainerCollection<VidInpaintMaskSegment>, IVidInpaintMaskElement {
		static Action<VidInpaintMaskSegment> UpdateItemAction = delegate(VidInpaintMaskSegment item) { item.UpdateStructures(); };
		public void UpdateStructures() {
			ForEach(UpdateItemAction);
		}
	}
}
