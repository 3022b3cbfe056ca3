/*
 * Type tags for keyframes and segments; drawing handles only Polygon segments.
 */
using System.Xml.Serialization;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public enum VidInpaintMaskKeyframeType {
		Unknown = 0,
	}
	public enum VidInpaintMaskSegmentType {
		Unknown = 0,
		Polygon = 1,
	}
}
