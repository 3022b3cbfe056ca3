/*
 * Builds a Ulead MPEG or MPEG-4 encoding graph for one output file; the only configurable filter
 * is the multiplexer, whose property page is offered as the video page. Each kind has its own
 * static settings object, so saved multiplexer properties are shared by all instances of that
 * kind. UpdateGraph rebuilds the shared EncodeGraphBuilder when modified or forced and reloads
 * those properties.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DirectShowLib;

namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// Export Ulead.
	/// </summary>
	public class UleadExportGraphBuilder : ExportGraphBuilder
	{
		EncoderKind Kind;
		private UleadExportGraphBuilder.Settings Current;
		private static UleadExportGraphBuilder.Settings MpegSettings = new UleadExportGraphBuilder.Settings();
        private static UleadExportGraphBuilder.Settings Mpeg4Settings = new UleadExportGraphBuilder.Settings();
		bool Modified;
		string FileName;
		
		class Settings
		{	
			// muxer stream
			public MemoryIStream Stream;
		}

		void ValidateMpegSettings(Settings s)
		{
		}

		void ValidateMpeg4Settings(Settings s)
		{
		}
		
		public UleadExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderKind kind, EncoderTarget target, string outputFileName, string videoCodecName, string audioCodecName)
		: base(graphBuilder, "Ulead " + kind.ToString() + " " + outputFileName, target) 
		{
			Kind = kind;
			FileName = outputFileName;
			Modified = true;
			// MPEG-2 and any unknown kind use the MPEG settings; placing the default label before
			// the Mpeg4 case does not change where Mpeg4 goes.
			switch (Kind) {
				case EncoderKind.Mpeg2:
				default:
					Current = MpegSettings;
					ValidateMpegSettings(Current);
					break;
				case EncoderKind.Mpeg4:
					Current = Mpeg4Settings;
					ValidateMpeg4Settings(Current);
					break;
			}
		}

		EncodeGraphBuilder.UleadDescription UleadDsc = new EncodeGraphBuilder.UleadDescription();

		void UpdateGraph(bool force)
		{
			if (Modified || force) {
				// The encoder type is set from the kind on every rebuild, before the build reads
				// the description; Mpeg4 gives UleadEncType.Mpeg4 and every other kind gives Mpeg.
				switch(Kind)
				{
					case EncoderKind.Mpeg2:
					default:
						UleadDsc.Type =  EncodeGraphBuilder.UleadEncType.Mpeg;
						break;
					case EncoderKind.Mpeg4:
						UleadDsc.Type =  EncodeGraphBuilder.UleadEncType.Mpeg4;
						break;
				}
				ClearError();
				try {
					EncodeGraphBuilder.Clear(); 
					EncodeGraphBuilder.BuildUleadGraph(FileName, UleadDsc);
					SetErrorFromEncodeGraphBuilder();
					// Saved properties go to the multiplexer this build created, not to a codec
					// filter.
					if (Current.Stream != null) {
						EncodeGraphBuilder.LoadFilterPropertiesFrom(EncodeGraphBuilder.MuxFilter, Current.Stream);
					}
				}
				catch (Exception e) {
					EncodeGraphBuilder.Clear();
					SetError(e);
				}
				// Reset even after a failure, so a failed build waits for a change or
				// BuildGraph(true).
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
				// The video page belongs to the multiplexer; false when there is no video or no
				// multiplexer was built.
				if (! HasVideo || EncodeGraphBuilder.MuxFilter == null) return false;
				return DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.MuxFilter);
			}
		}
		
		public override bool HasAudioPropertyPage
		{
			get {
				UpdateGraph(false);
				return false;
			}
		}

		public override bool MaintenanceInterlace
		{
			get { return true; }
		}
		
		public override bool MaintenancePixelAspectRatio
		{
			get { return false; }
		}

		public override void ShowVideoPropertyPage(IntPtr hwndParent)
		{
			int hr;
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter UleadExportGraphBuilder.ShowVideoPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.MuxFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.MuxFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				if (changed) {
					// Saved per kind with Modified set, so the next rebuild reloads them into the
					// new multiplexer.
					Current.Stream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.MuxFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave UleadExportGraphBuilder.ShowVideoPropertyPage");
		}
		
		public override void ShowAudioPropertyPage(IntPtr hwndParent)
		{
			UpdateGraph(false);
		}

		public override void BuildGraph(bool force)
		{
			UpdateGraph(force);
		}
		#endregion
	}
}
