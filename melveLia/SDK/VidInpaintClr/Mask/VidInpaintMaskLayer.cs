/*
 * Defines a mask layer as a time range, keyframes and segments. It also defines the layer
 * collection, which passes UpdateStructures on to every layer and saves or loads itself as XML.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.SDK.VidInpaintClr.Mask {
	public class VidInpaintMaskLayer : IVidInpaintMaskElement {
		public void UpdateStructures() {
			if(Segments != null) Segments.UpdateStructures();
			// The keyframes receive the layer's own segment list, not a separate one.
			if(Keyframes != null) Keyframes.Segments = Segments;
		}
		/// <summary>
		/// A Start of -1000000000 with a Duration of 1000000000 gives an End of 0, so the
		/// interpreter's default time of 0 falls inside the range.
		/// </summary>
		public VidInpaintMaskTimeRange Range = new VidInpaintMaskTimeRange(0);
		public VidInpaintMaskKeyframes Keyframes = new VidInpaintMaskKeyframes();
		public VidInpaintMaskSegments Segments = new VidInpaintMaskSegments();
	}
	public class VidInpaintMaskLayers : ContainerCollection<VidInpaintMaskLayer>, IVidInpaintMaskElement {
		static Action<VidInpaintMaskLayer> UpdateItemAction = delegate(VidInpaintMaskLayer item) { item.UpdateStructures(); };
		public void UpdateStructures() {
			ForEach(UpdateItemAction);
		}
		public void SaveXmlFile(string fileName) {
			using(StreamWriter w = new StreamWriter(fileName)) {
				XmlSerializer ser = new XmlSerializer(typeof(VidInpaintMaskLayers));
				ser.Serialize(w,this);
			}
		}
		public static VidInpaintMaskLayers LoadFromFile(string fileName) {
			using(StreamReader r = new StreamReader(fileName)) {
				VidInpaintMaskLayers deserialized = null;
				XmlSerializer ser = new XmlSerializer(typeof(VidInpaintMaskLayers));
				XmlReaderSettings settings = new XmlReaderSettings();
				// DTDs are rejected and no external resources are resolved, so a file containing a
				// DTD fails with an XmlException.
				settings.DtdProcessing = DtdProcessing.Prohibit;
				settings.XmlResolver = null;
				using(XmlReader xr = XmlReader.Create(r,settings)) {
					deserialized = (VidInpaintMaskLayers)ser.Deserialize(xr);
				}
				return deserialized;
			}
		}
	}
}
