/*
 * Describes the Ulead exporter for MPEG or MPEG-4 and creates its graph builder with the target
 * and the default codec names.
 */
namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// Ulead Exporter.
	/// </summary>
	public class UleadExporter : Exporter
	{
		EncoderKind mKind;
		string mName;
		string mSuffix;

		public UleadExporter(EncoderKind kind)
		{
			switch (kind) {
				case EncoderKind.Mpeg2:
					mKind = EncoderKind.Mpeg2;
					mSuffix = "mpg";
					mName = "Ulead MPEG";
					break;
				case EncoderKind.Mpeg4:
					mKind = EncoderKind.Mpeg4;
					mSuffix = "mp4";
					mName = "Ulead MPEG-4";
					break;
				// Unknown kinds fall back to MPEG-2, so Kind is only ever Mpeg2 or Mpeg4; for
				// example, H264 gives suffix mpg and name Ulead MPEG.
				default:
					mKind = EncoderKind.Mpeg2;
					mSuffix = "mpg";
					mName = "Ulead MPEG";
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
				// Each kind checks the availability of its own Ulead encoder.
				switch (Kind) {
					case EncoderKind.Mpeg2:
						return EncodeGraphBuilder.UleadMPEGEncoderAvailable;
					case EncoderKind.Mpeg4:
						return EncodeGraphBuilder.UleadMPEG4EncoderAvailable;
					default:
						return false;
				}
			}
		}

		public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
		{
			return new UleadExportGraphBuilder(graphBuilder, Kind, Target, outputFileName, DefaultVideoCodecName, DefaultAudioCodecName);
		}
		#endregion
	}
}
