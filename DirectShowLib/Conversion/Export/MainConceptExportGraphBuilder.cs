/*
 * Builds a MainConcept encoding graph for one output file, with the video and audio encoders
 * chosen from lists of the MainConcept encoders that are available. Every kind uses a single
 * static settings object, so the codec lists, the selected codecs and the filter properties saved
 * from the property pages are shared by all instances in the process. Changing a selected codec or
 * saving properties marks the builder modified. The next UpdateGraph then clears the shared
 * EncodeGraphBuilder, builds a graph from the selected codecs' tags and reloads the saved
 * properties.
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
	/// Export MainConcept.
	/// </summary>
	public class MainConceptExportGraphBuilder : ExportGraphBuilder
	{
		
		EncoderKind Kind;
		private MainConceptExportGraphBuilder.Settings Current;
        /// <summary>
        /// Created once per process; the codec lists the constructor fills into it stay as they
        /// were first built.
        /// </summary>
        private static MainConceptExportGraphBuilder.Settings H264Settings = new MainConceptExportGraphBuilder.Settings();
		bool Modified;
		string FileName;
		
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

		/// <summary>
		/// The CUDA encoder goes first, so it becomes the default selection. Example: with both
		/// encoders available the list is [AVC/H264 CUDA, AVC/H264] and the CUDA one is selected.
		/// </summary>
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
		/// Builds each list only while it is null and selects a first entry only while nothing is
		/// selected, so later instances keep the earlier choice; an empty list makes [0] throw
		/// IndexOutOfRangeException, which fails the constructor.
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
		
		public MainConceptExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderKind kind, EncoderTarget target, string outputFileName, string videoCodecName, string audioCodecName)
		: base(graphBuilder, "MainConcept " + kind.ToString() + " " + outputFileName, target) 
		{
			Kind = kind;
			FileName = outputFileName;
			Modified = true;
			switch (Kind) {
				case EncoderKind.H264:
				default:
					Current = H264Settings;
					// Called here so VideoCodecs, AudioCodecs and the selections are set before
					// any caller reads them.
					ValidateH264Settings(Current);
					break;
			}
		}

		EncodeGraphBuilder.MainConceptDescription MainConceptDsc = new EncodeGraphBuilder.MainConceptDescription();
		
		void UpdateGraph(bool force)
		{
			if (Modified || force) {
				ClearError();
				try {
					// Both encoders start as None so a null selection builds without that encoder;
					// a selection's Tag must hold the matching encoder enum, as the Make methods
					// store it, or the cast throws and ends as the stored error.
					MainConceptDsc.VideoEncoder = EncodeGraphBuilder.MainConceptVideoEncoder.None;
					MainConceptDsc.AudioEncoder = EncodeGraphBuilder.MainConceptAudioEncoder.None;
					if (SelectedAudioCodec != null) {
						MainConceptDsc.AudioEncoder = (EncodeGraphBuilder.MainConceptAudioEncoder)SelectedAudioCodec.Tag;
					}
					if (SelectedVideoCodec != null) {
						MainConceptDsc.VideoEncoder = (EncodeGraphBuilder.MainConceptVideoEncoder)SelectedVideoCodec.Tag;
					}
					EncodeGraphBuilder.Clear();
					EncodeGraphBuilder.BuildMainConceptGraph(FileName, MainConceptDsc);
					SetErrorFromEncodeGraphBuilder();
					// Saved streams are kept when the selected codec changes, so they are loaded
					// into whatever filter the new selection builds.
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
				// Reset even after a failure; only a new change or BuildGraph(true) rebuilds
				// again.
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
		
		public override Codec[] VideoCodecs
		{
			// Returns the shared array itself, not a copy.
			get { return Current.VidCodecs; }
		}
		
		public override Codec[] AudioCodecs
		{
			get { return Current.AudCodecs; }
		}
		
		public override Codec SelectedVideoCodec
		{
			get { return Current.SelectedVidCodec; }
			set
			{
				// Only a different value marks the graph modified; the change event is raised only
				// while NotifyEnabled is set, but the graph is rebuilt later either way.
				if (Current.SelectedVidCodec != value) {
					Current.SelectedVidCodec = value;
					Modified = true;
					if (NotifyEnabled) OnSelectedVideoCodecChanged(EventArgs.Empty);
				}
			}
		}
		
		public override Codec SelectedAudioCodec
		{
			get { return Current.SelectedAudCodec; }
			set
			{
				if (Current.SelectedAudCodec != value) {
					Current.SelectedAudCodec = value;
					Modified = true;
					if (NotifyEnabled) OnSelectedAudioCodecChanged(EventArgs.Empty);
				}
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
			int hr;
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter MainConceptExportGraphBuilder.ShowVideoPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.VideoCodecFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.VideoCodecFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				if (changed) {
					// Saved into the shared settings with Modified set, so the next rebuild
					// reloads them into the new filter.
					Current.VideoStream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.VideoCodecFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave MainConceptExportGraphBuilder.ShowVideoPropertyPage");
		}
		
		public override void ShowAudioPropertyPage(IntPtr hwndParent)
		{
			int hr;
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter MainConceptExportGraphBuilder.ShowAudioPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.AudioCodecFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.AudioCodecFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				if (changed) {
					Current.AudioStream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.AudioCodecFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave MainConceptExportGraphBuilder.ShowAudioPropertyPage");
		}

		public override void BuildGraph(bool force)
		{
			UpdateGraph(force);
		}
		#endregion
	}
}
