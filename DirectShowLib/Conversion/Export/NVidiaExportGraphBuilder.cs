/*
 * Builds an NVidia H.264 encoding graph for one output file and lets the user tune its video
 * encoder filter; there is no audio encoder to configure. A static settings object holds the video
 * filter properties saved from the property page. UpdateGraph rebuilds the shared
 * EncodeGraphBuilder when modified or forced, then reloads those properties into the new filter.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DirectShowLib;

namespace DirectShowLib.Conversion.Export
{
	/// <summary>
	/// Export NVidia.
	/// </summary>
	public class NVidiaExportGraphBuilder : ExportGraphBuilder
	{
		
		EncoderKind Kind;
		private NVidiaExportGraphBuilder.Settings Current;
        /// <summary>
        /// Static and shared by every NVidia export, so the video encoder's saved properties carry
        /// over to every later NVidia export in this process.
        /// </summary>
        private static NVidiaExportGraphBuilder.Settings H264Settings = new NVidiaExportGraphBuilder.Settings();
		bool Modified;
		string FileName;
		
		class Settings
		{
			
			// video encoder stream
			public MemoryIStream Stream;
		}

		void ValidateH264Settings(Settings s)
		{
		}
		
		public NVidiaExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderKind kind, EncoderTarget target, string outputFileName)
		: base(graphBuilder, "NVidia " + kind.ToString() + " " + outputFileName, target) 
		{
			Kind = kind;
			FileName = outputFileName;
			// Starts modified so the graph is built on first use, not here.
			Modified = true;
			switch (Kind) {
				case EncoderKind.H264:
				default:
					Current = H264Settings;
					ValidateH264Settings(Current);
					break;
			}
		}

		EncodeGraphBuilder.NVidiaDescription NVidiaDsc = new EncodeGraphBuilder.NVidiaDescription();
		
		/// <summary>
		/// Rebuilds only when modified or forced. A failure clears the graph and is stored as the
		/// error, and Modified is reset either way, so a failed build waits for BuildGraph(true) or
		/// a new property change.
		/// </summary>
		void UpdateGraph(bool force)
		{
			if (Modified || force) {
				ClearError();
				try {
					EncodeGraphBuilder.Clear(); 
					EncodeGraphBuilder.BuildNVidiaGraph(FileName, NVidiaDsc);
					SetErrorFromEncodeGraphBuilder();
					// Applied after the build because the video filter it targets is created by
					// that build.
					if (Current.Stream != null) {
						EncodeGraphBuilder.LoadFilterPropertiesFrom(EncodeGraphBuilder.VideoCodecFilter, Current.Stream);
					}
				}
				catch (Exception e) {
					EncodeGraphBuilder.Clear();
					SetError(e);
				}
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
			// Still builds the graph, so a caller asking about audio gets a current graph, but the
			// answer is false every time.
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
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter NVidiaExportGraphBuilder.ShowVideoPropertyPage");
			UpdateGraph(false);
			if (EncodeGraphBuilder.VideoCodecFilter != null) {
				bool changed = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.VideoCodecFilter, hwndParent, out hr);
				ObserverWriteEvent(0, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
				if (changed) {
					// The saved properties are reloaded into the new filter on the rebuild.
					Current.Stream = EncodeGraphBuilder.SaveFilterPropertiesToStream(EncodeGraphBuilder.VideoCodecFilter);
					Modified = true;
				}
			}
			ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave NVidiaExportGraphBuilder.ShowVideoPropertyPage");
		}
		
		public override void ShowAudioPropertyPage(IntPtr hwndParent)
		{
			// Only makes sure the graph is built; no audio page is shown.
			UpdateGraph(false);
		}

		public override void BuildGraph(bool force)
		{
			UpdateGraph(force);
		}
		#endregion
	}
}
