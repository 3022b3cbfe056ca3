/*
 * Describes the Intel Media SDK exporter for one encoder kind and creates its graph builder,
 * passing the normalized kind, the target and the default codec names.
 */
namespace DirectShowLib.Conversion.Export
{	
	/// <summary>
	/// Intel Media SDK export
	/// </summary>
	public class IntelMediaSdkExporter : Exporter
	{
		EncoderKind mKind;
		string mName;
		string mSuffix;

		public IntelMediaSdkExporter(EncoderKind kind)
		{
			mKind = kind;
			// Only MPEG-2 keeps its kind; MPEG-4 and unknown kinds become H.264. Example: Mpeg4
			// gives Kind H264, suffix mp4 and name Intel Media AVC/H264.
			switch (kind) {
				case EncoderKind.Mpeg2:
					mSuffix = "mpg";
					mName = "Intel Media MPEG-2";
					break;

				case EncoderKind.Mpeg4:
				case EncoderKind.H264:
				default:
					mKind = EncoderKind.H264;
					mSuffix = "mp4";
					mName = "Intel Media AVC/H264";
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
				// Both kinds this exporter can hold depend only on whether the Intel Media SDK is
				// available.
				switch (Kind) {
					case EncoderKind.Mpeg2:
					case EncoderKind.Mpeg4:
					case EncoderKind.H264:
						return EncodeGraphBuilder.IntelMediaSdkAvailable;
					default:
						return false;
				}
			}
		}

		public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
		{
			return new IntelMediaSdkExportGraphBuilder(graphBuilder, Kind, Target, outputFileName, DefaultVideoCodecName, DefaultAudioCodecName);
		}
		#endregion
	}
}
