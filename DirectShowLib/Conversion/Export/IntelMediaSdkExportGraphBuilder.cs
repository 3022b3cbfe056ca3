/*
 * Builds and rebuilds an Intel Media SDK encoding graph for one output file and lets the user tune
 * the codec filters through their property pages. The encoder kind picks the encoder pair written
 * into the description and one of two static settings objects, so MPEG-2 exports share one set of
 * saved filter properties and H.264/MPEG-4 exports share the other. Any change marks the builder
 * modified. The next UpdateGraph, reached through BuildGraph, the property-page queries or the
 * Show methods, clears the shared EncodeGraphBuilder, rebuilds it and reloads the saved properties
 * into the new filters.
 */
using System;
using System.Collections;
using System.Drawing.Design;
using DirectShowLib;
using System.Security;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Security.Permissions;

namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// Export Media SDK.
	/// </summary>
	public class IntelMediaSdkExportGraphBuilder : ExportGraphBuilder
{
		EncoderKind Kind;
		/// <summary>
		/// Points at one of the two static settings objects below, chosen by kind in the
		/// constructor, so writes through it are seen by every other instance of the same kind.
		/// </summary>
		private IntelMediaSdkExportGraphBuilder.Settings Current;
        private static IntelMediaSdkExportGraphBuilder.Settings H264Settings = new IntelMediaSdkExportGraphBuilder.Settings();
        private static IntelMediaSdkExportGraphBuilder.Settings MPEG2Settings = new IntelMediaSdkExportGraphBuilder.Settings();
		/// <summary>
		/// Set when filter properties change; UpdateGraph rebuilds only while this is true or when
		/// forced, and clears it afterwards.
		/// </summary>
		bool Modified;
		string FileName;

		/// <summary>
		/// Holds filter properties saved from the property pages as in-memory streams, replayed
		/// into the codec filters after each rebuild; a null stream means nothing is reloaded into
		/// that filter.
		/// </summary>
		class Settings
		{
			// video stream
			public MemoryIStream VideoStream;
			// audio stream
			public MemoryIStream AudioStream;

			public Codec[] VidCodecs;
			public Codec[] AudCodecs;
			public Codec SelectedVidCodec;
			public Codec SelectedAudCodec;
		}

		static Codec[] MakeVideoCodecs()
		{
			ArrayList list = new ArrayList();
			if (EncodeGraphBuilder.MainConceptH264CudaVideoEncoderAvailable) {
				list.Add(new Codec("AVC/H264 CUDA", EncodeGraphBuilder.MainConceptVideoEncoder.H264_CUDA));
			}
			if (EncodeGraphBuilder.MainConceptH264VideoEncoderAvailable) {
				list.Add(new Codec("AVC/H264", EncodeGraphBuilder.MainConceptVideoEncoder.H264));
			}
			return (Codec[])list.ToArray(typeof(Codec));
		}
		
		static Codec[] MakeAudioCodecs()
		{
			ArrayList list = new ArrayList();
			if (EncodeGraphBuilder.MainConceptAACAudioEncoderAvailable) {
				list.Add(new Codec("ACC", EncodeGraphBuilder.MainConceptAudioEncoder.ACC));
			}
			return (Codec[])list.ToArray(typeof(Codec));
		}
		
		/// <summary>
		/// Fills any missing codec list and selects the first entry of each list while nothing is
		/// selected; an empty list makes the [0] index throw IndexOutOfRangeException.
		/// </summary>
		void ValidateH264Settings(Settings s)
		{
			if (s.AudCodecs == null) {
				s.AudCodecs = MakeAudioCodecs();
			}
			if (s.VidCodecs == null) {
				s.VidCodecs = MakeVideoCodecs();
			}
			if (s.SelectedVidCodec == null) {
				s.SelectedVidCodec = s.VidCodecs[0];
			}
			if (s.SelectedAudCodec == null) {
				s.SelectedAudCodec = s.AudCodecs[0];
			}
		}
		
		public IntelMediaSdkExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderKind kind, EncoderTarget target, string outputFileName, string videoCodecName, string audioCodecName)
		: base(graphBuilder, "IntelMediaSdk " + kind.ToString() + " " + outputFileName, target)
		{
			Kind = kind;
			FileName = outputFileName;
			// Starts modified so the first property query or BuildGraph builds the graph; nothing
			// is built in the constructor.
			Modified = true;
			switch (Kind) {
				case EncoderKind.Mpeg2:
					Current = MPEG2Settings;
					break;
				case EncoderKind.Mpeg4:
				case EncoderKind.H264:
				default:
					Current = H264Settings;
					break;
			}
		}

		EncodeGraphBuilder.IntelMediaSdkDescription IntelMediaSdkDsc = new EncodeGraphBuilder.IntelMediaSdkDescription();
		/// <summary>
		/// Rebuilds only when needed. Example: after a property-page change sets Modified, the next
		/// HasVideoPropertyPage call rebuilds once, and a second call returns without touching the
		/// graph.
		/// </summary>
		void UpdateGraph(bool force)
		{
			if (Modified || force) {
				ClearError();
				try {
                    switch (Kind) {
                        case EncoderKind.Mpeg2:
                            IntelMediaSdkDsc.VideoEncoder = EncodeGraphBuilder.IntelMediaSdkVideoEncoder.Mpeg2;
                            IntelMediaSdkDsc.AudioEncoder = EncodeGraphBuilder.IntelMediaSdkAudioEncoder.MP3;
                            break;
                        case EncoderKind.Mpeg4:
                        case EncoderKind.H264:
                        default:
                            IntelMediaSdkDsc.VideoEncoder = EncodeGraphBuilder.IntelMediaSdkVideoEncoder.H264;
                            IntelMediaSdkDsc.AudioEncoder = EncodeGraphBuilder.IntelMediaSdkAudioEncoder.ACC;
                            break;
                    }
					EncodeGraphBuilder.Clear();
					EncodeGraphBuilder.BuildIntelMediaSdkGraph(FileName, IntelMediaSdkDsc);
					SetErrorFromEncodeGraphBuilder();
					// Saved properties are applied after the build because they must go into the
					// filter objects this build created.
					if (Current.VideoStream != null) {
						EncodeGraphBuilder.LoadFilterPropertiesFrom(EncodeGraphBuilder.VideoCodecFilter, Current.VideoStream);
					}
					if (Current.AudioStream != null) {
						EncodeGraphBuilder.LoadFilterPropertiesFrom(EncodeGraphBuilder.AudioCodecFilter, Current.AudioStream);
					}
				}
				catch (Exception e) {
					EncodeGraphBuilder.Clear();
					SetError(e);
				}
				// Reset even after a failure, so a failed build is not retried until something is
				// modified again or BuildGraph(true) forces it; listeners get OnGraphUpdated
				// either way.
				Modified = false;
				OnGraphUpdated(EventArgs.Empty);
			}
		}
		
		#region Exporter overrides
		
		public override string TargetFilename
		{
			get { return FileName; }
		}
		
		public override bool HasVideoPropertyPage
		{
			get {
				// Builds first so the answer reflects the current graph; false when there is no
				// video or no codec filter was created.
				UpdateGraph(false);
				if (! HasVideo || EncodeGraphBuilder.VideoCodecFilter == null) return false;
				return DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.VideoCodecFilter);
			}
		}

		public override bool HasAudioPropertyPage
		{
			get {
				UpdateGraph(false);
				if (! HasAudio || EncodeGraphBuilder.AudioCodecFilter == null) return false;
				return DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.AudioCodecFilter);
			}
		}

		public override bool MaintenanceInterlace
		{
			get { return false; }
		}
		
		public override bool MaintenancePixelAspectRatio
		{
			get { return true; }
		}

		public override void ShowVideoPropertyPage(IntPtr hwndParent)
		{
			int hr = 0;
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter IntelMediaSdkExportGraphBuilder.ShowVideoPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.VideoCodecFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.VideoCodecFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				// The changed properties go into the shared settings and Modified is set, so the
				// next rebuild reloads them into the fresh filter and later exports of the same
				// kind start from them.
				if (changed) {
					Current.VideoStream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.VideoCodecFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave IntelMediaSdkExportGraphBuilder.ShowVideoPropertyPage");
		}
		
		public override void ShowAudioPropertyPage(IntPtr hwndParent)
		{
			int hr = 0;
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter IntelMediaSdkExportGraphBuilder.ShowAudioPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.AudioCodecFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.AudioCodecFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				if (changed) {
					Current.AudioStream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.AudioCodecFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave IntelMediaSdkExportGraphBuilder.ShowAudioPropertyPage");
		}

		public override void BuildGraph(bool force)
		{
			// Passing true rebuilds even when nothing changed, which also reapplies the saved
			// properties.
			UpdateGraph(force);
		}
		#endregion
	}
}
