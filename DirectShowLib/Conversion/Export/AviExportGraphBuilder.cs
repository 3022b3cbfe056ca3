/*
 * Builds and maintains an AVI export graph over a shared EncodeGraphBuilder, letting callers pick
 * a video and an audio compressor from lists of Video for Windows codecs. The codec lists and both
 * current selections are static, so every instance shares them. The lists are built once, filtered
 * by the encoder's weight configuration, and given a placeholder entry when empty. Changing a
 * selection only marks the graph as modified; UpdateGraph rebuilds it lazily when a property page
 * query, a property page display or BuildGraph runs. Build failures are recorded in the base class
 * error state rather than thrown.
 */
using System;
using System.Collections;
using System.Diagnostics;

using DirectShowLib.Graph;

namespace DirectShowLib.Conversion.Export 
{
  public class AviExportGraphBuilder: ExportGraphBuilder
  {
    /// <summary>
    /// Filled by Init on the first construction and shared by every instance afterwards.
    /// </summary>
    private static Codec[] VidCodecs;
    private static Codec[] AudCodecs;
    /// <summary>
    /// Static like the lists, so a selection made through one instance is still set when the next
    /// instance is created.
    /// </summary>
    private static Codec SelectedVidCodec;
    private static Codec SelectedAudCodec;
    /// <summary>
    /// Set whenever a selection changes and cleared after every rebuild attempt; UpdateGraph skips
    /// all work while it is false unless forced.
    /// </summary>
    private bool Modified;
    private string FileName;

    private void UpdateGraph (bool force)
    {
      // Modified is cleared below even when the build throws, so a failed build is not retried
      // until a selection changes or a caller forces it.
      if (Modified || force) {
        ClearError();
        try {
          DsDevice vidDevice = (DsDevice)SelectedVidCodec.Tag;
          DsDevice audDevice = (DsDevice)SelectedAudCodec.Tag;
          // Clearing first removes filters left from an earlier codec pair before the AVI graph is
          // built.
          EncodeGraphBuilder.Clear ();
          EncodeGraphBuilder.BuildAviGraph(FileName, vidDevice, audDevice);
                    // A build that returns normally can still leave a warning or error status in
                    // the encode graph builder, and that status is copied into this object's error
                    // fields.
                    SetErrorFromEncodeGraphBuilder();
        }
        catch (Exception e) {
          // Clearing again on failure leaves no half-built graph behind.
          EncodeGraphBuilder.Clear ();
          SetError (e);
        }
        Modified = false;
        // Raised after every rebuild attempt, successful or not, so listeners should check
        // LastError.
        OnGraphUpdated (EventArgs.Empty);
      }
    }

    /// <summary>
    /// Turns devices into Codec entries and drops any whose device path the weight configuration
    /// rates Bad; when evt is given, every device is logged to it, dropped ones included.
    /// </summary>
    private Codec[] MakeCodecs(DsDevice[] dds, ObserverEvent evt)
    {
      WeightConfiguration wc = EncodeGraphBuilder.Weights;
      WeightCompareInfo wci = new WeightCompareInfo();
      ArrayList a = new ArrayList();
      for (int i=0; i<dds.Length; i++)
      {
        wci.Name = dds[i].DevicePath;
        WeightResult wer = wc.MatchFilter(wci);
        if (evt != null)
          evt.Write(null, "{0}: \"{1}\"  {2}  ::  {3}", wer, dds[i].VfWFourCC, dds[i].Name, dds[i].DevicePath);
        if (wer != WeightResult.Bad)
          a.Add(new Codec(dds[i]));
      }
      return (Codec[])a.ToArray(typeof(Codec));
    }

    /// <summary>
    /// Compares by reference, so tag must be the very object stored as a Codec's Tag; returns -1
    /// when no entry holds that object.
    /// </summary>
    static private int IndexOf(Codec[] a, object tag)
    {
      for (int i=0; i<a.Length; i++)
      {
        if (a[i].Tag == tag)
          return i;
      } 
      return -1;
    }

    /// <summary>
    /// The graph starts marked as modified, so the first property query or BuildGraph call builds
    /// it; the base name is the file name prefixed with "AVI ".
    /// </summary>
    public AviExportGraphBuilder(EncodeGraphBuilder encGraphBuilder, EncoderTarget target, string fileName, string selVideoCodec, string selAudioCodec) : base (encGraphBuilder, "AVI " + fileName, target)
    {
      FileName = fileName;
      Modified = true;
      Init();
      InitSelect(selVideoCodec, selAudioCodec);
    }

    private void Init()
    {
      // Devices are enumerated only on the first construction; later instances reuse the stored
      // lists.
      if (VidCodecs == null)
      {
        try
        {
          Observer.Default.EnterSequence("VfW Codecs");
          ObserverEvent evt;
          if (VidCodecs==null)
          {
            evt = Observer.Default.CreateEvent(ObserverInterest.Normal, "Video Codecs");
            VidCodecs = MakeCodecs(EncodeGraphBuilder.VfWVideoCodecs, evt);
          }
          if (AudCodecs==null)
          {
            evt = Observer.Default.CreateEvent(ObserverInterest.Normal, "Audio Codecs");
            AudCodecs = MakeCodecs(EncodeGraphBuilder.VfWAudioCodecs, evt);
          }
        }
        finally
        {
          // Closes the observer sequence opened above even if enumeration throws.
          Observer.Default.LevelSequence();
        }
      }
      // An empty list gets a single placeholder entry, so the selection code below can always take
      // index 0.
      if (VidCodecs.Length == 0)
      {
        VidCodecs = new Codec[1] { new Codec("No available Codecs", null, false) };
      }
      if (AudCodecs.Length == 0)
      {
        AudCodecs = new Codec[1] { new Codec("No available Codecs", null, false) };
      }
    }

    private void InitSelect(string selVideoCodec, string selAudioCodec)
    {
      int idx;

      // Empty, null and "?" all mean no explicit choice; "?" is the default codec name an Exporter
      // starts with.
      if (!String.IsNullOrEmpty (selVideoCodec) && selVideoCodec != "?") {
        // The name is resolved to a device object first and then located in the filtered list by
        // reference, so a name that is unknown or was filtered out leaves the selection unchanged.
        idx = IndexOf(VidCodecs, EncodeGraphBuilder.FindVfWCodecByName(EncodeGraphBuilder.VfWVideoCodecs, selVideoCodec));
        if (idx >= 0)
          SelectedVidCodec = VidCodecs[idx];
      }
      if (!String.IsNullOrEmpty(selAudioCodec) && selAudioCodec != "?") {
        idx = IndexOf(AudCodecs, EncodeGraphBuilder.FindVfWCodecByName(EncodeGraphBuilder.VfWAudioCodecs, selAudioCodec));
        if (idx >= 0)
          SelectedAudCodec = AudCodecs[idx];
      }
      // Fallback when no selection exists: take the first entry, then replace it with the first
      // preferred name if present, trying the second name only when the first is missing. Because
      // the selection is static, a selection left by an earlier instance skips this block.
      if (SelectedVidCodec == null) { 
        // default "best" codec is xvid, if not "MJPEG Compressor"
        SelectedVidCodec = VidCodecs [0];
        idx = IndexOf (VidCodecs, EncodeGraphBuilder.FindVfWCodecByName (EncodeGraphBuilder.VfWVideoCodecs, "Xvid"));
        if (idx < 0) {
          idx = IndexOf (VidCodecs, EncodeGraphBuilder.FindVfWCodecByName (EncodeGraphBuilder.VfWVideoCodecs, "MJPEG Compressor"));
        }
        if (idx >= 0) {
          SelectedVidCodec = VidCodecs [idx];
        }
      }
      // Audio falls back to the first entry unless an entry named PCM is present.
      if (SelectedAudCodec == null) {
        // default "best" audio codec is pcm
        SelectedAudCodec = AudCodecs [0];
        idx = IndexOf (AudCodecs, EncodeGraphBuilder.FindVfWCodecByName (EncodeGraphBuilder.VfWAudioCodecs, "PCM"));
        if (idx >= 0) {
          SelectedAudCodec = AudCodecs [idx];
        }
      }
    }

    public override string TargetFilename { 
      get { return FileName; }
    }

    #region --- export class members ---
    public override bool HasVideoPropertyPage { 
      get {
        // Reading this property may rebuild the graph after a selection change, because the codec
        // filter it inspects exists only after a build.
        UpdateGraph(false);
        if (!HasVideo || EncodeGraphBuilder.VideoCodecFilter == null)
          return false;
        // True if the filter offers either a VfW configuration dialog or standard property pages.
        return DsPropertyPage.HasVfwCompressConfigDialog(EncodeGraphBuilder.VideoCodecFilter) 
          || DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.VideoCodecFilter);
      } 
    }

    public override bool HasAudioPropertyPage { 
      get {
        // Same rule as the video property, applied to the audio codec filter.
        UpdateGraph(false);
        if (!HasAudio || EncodeGraphBuilder.AudioCodecFilter == null)
          return false;
        return DsPropertyPage.HasVfwCompressConfigDialog(EncodeGraphBuilder.AudioCodecFilter) 
          || DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.AudioCodecFilter);
      } 
    }

    public override Codec[] VideoCodecs { 
      [DebuggerStepThrough]
      get { return VidCodecs; }
    }

    public override Codec[] AudioCodecs {
      [DebuggerStepThrough]
      get { return AudCodecs; }
    }

    public override Codec SelectedVideoCodec { 
      [DebuggerStepThrough]
      get { 
        return SelectedVidCodec; 
      }
      set { 
        // Assigning the current codec again raises no event and does not mark the graph modified.
        if (SelectedVidCodec != value) {
          SelectedVidCodec = value;
          Modified = true;
          OnSelectedVideoCodecChanged (EventArgs.Empty);
        }
      }
    }

    public override Codec SelectedAudioCodec { 
      [DebuggerStepThrough]
      get { return SelectedAudCodec; } 
      set { 
        if (SelectedAudCodec != value) {
          SelectedAudCodec = value;
          Modified = true;
          OnSelectedAudioCodecChanged (EventArgs.Empty);
        }
      }
    }

    public override void ShowVideoPropertyPage(IntPtr hwndParent)
    {
      int hr = 0;
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter AviExportGraphBuilder.ShowVideoPropertyPage");
      // Builds the graph first if needed, because the dialog works on the codec filter instance.
      UpdateGraph(false);
      if (this.EncodeGraphBuilder.VideoCodecFilter != null)
      {
        // When a filter offers both, the VfW configuration dialog is shown instead of the
        // DirectShow property pages.
        if (DsPropertyPage.HasVfwCompressConfigDialog(this.EncodeGraphBuilder.VideoCodecFilter))
        {
          ObserverWriteEvent(ObserverInterest.SuperDetail, "ShowVfwCompressConfigDialog");
          DsPropertyPage.ShowVfwCompressConfigDialog(this.EncodeGraphBuilder.VideoCodecFilter, hwndParent);
        }
        else
        {
          ObserverWriteEvent(ObserverInterest.SuperDetail, "ShowFilterPropertyPage");
          DsPropertyPage.ShowFilterPropertyPage(this.EncodeGraphBuilder.VideoCodecFilter, hwndParent, out hr);
          // A failing HRESULT is only logged, not thrown.
          if (hr < 0)
            ObserverWriteEvent(ObserverInterest.Error, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
        }
        // The rebuild is forced because changes made in the dialog do not set Modified.
        UpdateGraph(true);
      }
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave AviExportGraphBuilder.ShowVideoPropertyPage");
    }

    public override void ShowAudioPropertyPage(IntPtr hwndParent)
    {
      int hr = 0;
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter AviExportGraphBuilder.ShowAudioPropertyPage");
      UpdateGraph(false);
      if (this.EncodeGraphBuilder.AudioCodecFilter != null)
      {
        if (DsPropertyPage.HasVfwCompressConfigDialog(this.EncodeGraphBuilder.AudioCodecFilter))
        {
          ObserverWriteEvent(ObserverInterest.SuperDetail, "ShowVfwCompressConfigDialog");
          DsPropertyPage.ShowVfwCompressConfigDialog(this.EncodeGraphBuilder.AudioCodecFilter, hwndParent);
        }
        else
        {
          ObserverWriteEvent(ObserverInterest.SuperDetail, "ShowFilterPropertyPage");
          DsPropertyPage.ShowFilterPropertyPage(this.EncodeGraphBuilder.AudioCodecFilter, hwndParent, out hr);
          if (hr < 0)
            ObserverWriteEvent(ObserverInterest.Error, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
        }
        // Forced rebuild for the same reason as in the video case.
        UpdateGraph(true);
      }
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave AviExportGraphBuilder.ShowAudioPropertyPage");
    }

    public override void BuildGraph(bool force)
    {
      // With force false this does nothing unless a selection has changed since the last build.
      UpdateGraph(force);
    }
    #endregion
  }
}
