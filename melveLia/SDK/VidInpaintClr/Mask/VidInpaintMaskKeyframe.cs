/*
 * Keyframe records with a type tag and a decimal time; the collection also holds the segment list
 * that VidInpaintMaskLayer.UpdateStructures assigns.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskKeyframe {
		public VidInpaintMaskKeyframeType Type = VidInpaintMaskKeyframeType.Unknown;
		public decimal Time;
	}
	public class VidInpaintMaskKeyframes : ContainerCollection<VidInpaintMaskKeyframe> {
		public IEnumerable<VidInpaintMaskSegment> Segments = null;
	}
}
