using System;
using System.Drawing;

using DirectShowLib;
using DirectShowLib.Conversion;
using DirectShowLib.Conversion.Export;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// ExportGraphDesc
	/// </summary>
	public struct ExportGraphDesc
	{
		/// <summary>
		/// output filename
		/// </summary>
		public string OutputFileName;

		/// <summary>
		/// export format
		/// </summary>
		public Exporter Exporter;

		/// <summary>
		/// video size
		/// </summary>
		public Size VideoSize;

		/// <summary>
		/// display size
		/// </summary>
		public Size DisplaySize;

		/// <summary>
		/// framerate
		/// </summary>
		public decimal FrameRate;

		/// <summary>
		/// PAR
		/// </summary>
		public decimal PixelAspectRatio;

		/// <summary>
		/// field order
		/// </summary>
		public FieldOrderMode FieldOrder;

		/// <summary>
		/// bypass mode
		/// </summary>
		public bool Bypass;

		/// <summary>
		/// Compares two ExportGraphDesc values for equality.
		/// </summary>
		public static bool Equals(ExportGraphDesc a, ExportGraphDesc b)
		{
			// DisplaySize is not compared, so two descriptions that differ only in display size
			// count as equal.
			if (a.Exporter != b.Exporter) return false;
			if (a.Bypass != b.Bypass) return false;
			// String comparison is ordinal and case sensitive, so paths differing only in letter
			// case count as different.
			if (a.OutputFileName != b.OutputFileName) return false;
			if (a.FieldOrder != b.FieldOrder) return false;
			if (a.VideoSize != b.VideoSize) return false;
			if (a.FrameRate != b.FrameRate) return false;
			if (a.PixelAspectRatio != b.PixelAspectRatio) return false;
			return true;
		} // public static bool Equals(ExportGraphDesc a, ExportGraphDesc b)
	} // public struct ExportGraphDesc 

	/// <summary>
	/// ExportGraph
	/// </summary>
	public class ExportGraph : BasGraph
	{
		/// <summary>
		///  Creates a Mercalli Export Graph from a FilterGraphComponent.
		/// </summary>
		/// <param name="filterGraphComponent">The filter graph component.</param>
		public ExportGraph(FilterGraphComponent filterGraphComponent)
			: base(filterGraphComponent)
		{
		} // public ExportGraph(FilterGraphComponent filterGraphComponent)

		/// <summary>
		/// Makes the media graph.
		/// </summary>
		/// <param name="filterGraphComponent">Composite filter graph component.</param>
		/// <param name="fileName">The file name.</param>
		/// <returns></returns>
		private static ExportGraph MakeMediaGraph(FilterGraphComponent filterGraphComponent, string fileName)
		{
			// The graph is created outside the try block so that it can be disposed if opening the
			// export fails.
			ExportGraph gc = null;
			gc = new ExportGraph(filterGraphComponent);

			try
			{
				gc.OpenExport(fileName);
			}
			catch (Exception e)
			{
				// Disposing here releases the half built graph before the exception is passed on,
				// so a failed open leaves no graph alive.
				gc.Dispose();
				gc = null;
				throw Exceptions.Forward(e);
			}

			// Return out parameters
			return gc;
		} // private static ExportGraph MakeMediaGraph(FilterGraphComponent filterGraphComponent, string fileName)

		/// <summary>
		/// updates the graph to reflect a new description
		/// </summary>
		/// <param name="dsc"></param>
		public void Update(ExportGraphDesc dsc)
		{
			int hr;

			// A failing HRESULT throws before any encoder setting is touched, so a bypass change
			// that fails leaves the field order and aspect ratio unchanged.
			hr = Mercalli.put_WorkMode(dsc.Bypass ? WorkModeType.Bypass : WorkModeType.Export);
			DsError.ThrowExceptionForHR(hr);

			EncodeGraphBuilder.Settings.AspectRatio = dsc.PixelAspectRatio;
			// Auto and unknown values fall through to progressive.
			switch (dsc.FieldOrder)
			{
			case FieldOrderMode.Progessive:
			default:
				EncodeGraphBuilder.Settings.FieldOrder = DirectShowLib.Conversion.FieldOrderMode.Progressive;
				break;

			// The odd and even cases are crossed over on purpose: odd first maps to the library's
			// even first and the reverse. Do not "straighten" this mapping without checking the
			// encoder's field numbering.
			case FieldOrderMode.WeavedOddFieldFirst:
				EncodeGraphBuilder.Settings.FieldOrder = DirectShowLib.Conversion.FieldOrderMode.Even;
				break;

			case FieldOrderMode.WeavedEvenFieldFirst:
				EncodeGraphBuilder.Settings.FieldOrder = DirectShowLib.Conversion.FieldOrderMode.Odd;
				break;
			} // switch (dsc.FieldOrder)
		} // public void Update(ExportGraphDesc dsc)

		/// <summary>
		/// Creates a media graph.
		/// </summary>
		/// <param name="filterGraphComponent">The filter graph component.</param>
		/// <param name="fileName">The file name.</param>
		/// <returns></returns>
		public new static ExportGraph FromMedia(FilterGraphComponent filterGraphComponent, string fileName)
		{
			ExportGraph dsg = MakeMediaGraph(filterGraphComponent, fileName);

			// The graph runs without a sync source, so export processes frames as fast as possible
			// instead of in real time.
			dsg.SetUnsyncSource();
			// The deinterlacer is turned off for export. Its return code is ignored.
			dsg.Mercalli.put_Deinterlacer(false);
			return dsg;
		} // public static ExportGraph FromMedia(FilterGraphComponent filterGraphComponent, string fileName)
	} // public class ExportGraph : BasGraph
} // namespace melveLia.Mercalli.DShow
