/*
 * Describes the NVidia H.264 exporter and creates its graph builder, which takes no codec names.
 */
namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// NVidia Exporter.
	/// </summary>
	public class NVidiaExporter : Exporter
	{
		EncoderKind mKind;
		string mName;
		string mSuffix;

		public NVidiaExporter(EncoderKind kind)
		{
			// Every kind, known or not, becomes H.264 with suffix mpg.
			switch (kind) {
				case EncoderKind.H264:
				default:
					mKind = EncoderKind.H264;
					mSuffix = "mpg";
					mName = "NVidia H264";
					break;
			}
		}

		#region Exporter overrides

		public override string Name
		{
			get { return mName; }
		}
		
		public override string Suffix
		{
			get { return mSuffix; }
		}
		
		public override EncoderKind Kind
		{
			get { return mKind; }
		}
		
		public override bool Creatable
		{
			get
			{
				// Because the constructor stores H.264 in every case, this depends only on whether
				// the NVidia H.264 encoder is available.
				switch (Kind) {
					case EncoderKind.H264:
						return EncodeGraphBuilder.NVidiaH264EncoderAvailable;
					default:
						return false;
				}
			}
		}

		public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
		{
			return new NVidiaExportGraphBuilder(graphBuilder, Kind, Target, outputFileName);
		}
		#endregion
	}
}
