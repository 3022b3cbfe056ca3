/*
 * Collects the export options usable on this machine, one group per encoder family. Each group is
 * included only when the matching availability flag on EncodeGraphBuilder is set at the time of
 * the call. Every getter builds a new list with new exporter objects, so two reads never share
 * instances, and settings made on one exporter do not carry over to the next read. The combined
 * list keeps a fixed family order. The text properties return localized profile and target labels
 * from the resources.
 */
using System.Diagnostics;

namespace DirectShowLib.Conversion.Export 
{
  /// <summary>
  /// Lists the export configurations that are available
  /// </summary>
  public static class ExportConfiguration
  {
    /// <summary>
    /// Get list of exportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableExpoters
    {
      get
      {
        // The family order here is the order of the returned list; a family whose flag is off adds
        // nothing.
        ExporterList l = new ExporterList();
        l.AddRange(AvailableWmvExpoters);
        l.AddRange(AvailableMicrosoftMPEG2Expoters);
        l.AddRange(AvailableAviExpoters);
        l.AddRange(AvailableAtiAvivoExpoters);
        l.AddRange(AvailableMainConceptExpoters);
        l.AddRange(AvailableUleadExpoters);
        l.AddRange(AvailableNVidiaExpoters);
        l.AddRange(AvailableIntelMediaSdkExpoters);
        return l;
      }
    }

    /// <summary>
    /// Get list of wmvexportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableWmvExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.WmvAvailable)
        {
          // Adds one WMV exporter per target that the exporter type reports as supported.
          foreach (EncoderTarget t in WmvExporter.SupportedTargets) {
            l.Add(new WmvExporter(t));
          }
        }
        return l;
      }
    }

    /// <summary>
    /// Get list of aviexportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableAviExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.AviAvailable)
        {
          // Adds a single AVI exporter; its codec choice happens later, in the graph builder it
          // creates.
          l.Add(new AviExporter());
        }
        return l;
      }
    }

    /// <summary>
    /// Get list of mpeg2 muxing exportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableMicrosoftMPEG2Expoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.MicrosoftMPEG2Available)
        {
          // Adds a single MPEG-2 exporter, gated by the same flag its Creatable property reports.
          l.Add(new Mpeg2Exporter());
        }
        return l;
      }
    }

    /// <summary>
    /// Get list of ATI Avivo exportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableAtiAvivoExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.AtiAvivoAvailable)
        {
          // Adds one exporter per encoder kind this family can produce, all gated by the same
          // flag.
          l.Add(new AtiAvivoExporter(EncoderKind.Mpeg2));
          l.Add(new AtiAvivoExporter(EncoderKind.Mpeg4));
          l.Add(new AtiAvivoExporter(EncoderKind.H264));
          l.Add(new AtiAvivoExporter(EncoderKind.SonyPSP));
        }
        return l;
      }
    }

    /// <summary>
    /// Get list of MainConcept exportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableMainConceptExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.MainConceptAvailable)
        {
          // Only the H.264 kind is offered for this family.
          l.Add(new MainConceptExporter(EncoderKind.H264));
        }
        return l;
      }
    }

        /// <summary>
    /// Get list of Ulead exportpoint objects that are available 
    /// </summary>
    public static ExporterList AvailableUleadExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        // The two encoders in this family have separate flags, so either kind can appear without
        // the other.
        if (EncodeGraphBuilder.UleadMPEGEncoderAvailable)
        {
          l.Add(new UleadExporter(EncoderKind.Mpeg2));
        }
                if (EncodeGraphBuilder.UleadMPEG4EncoderAvailable)
                {
                    l.Add(new UleadExporter(EncoderKind.Mpeg4));
                }
        return l;
      }
    }

    public static ExporterList AvailableNVidiaExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        if (EncodeGraphBuilder.NVidiaH264EncoderAvailable)
        {
          // Only the H.264 kind is offered for this family.
          l.Add(new NVidiaExporter(EncoderKind.H264));
        }
        return l;
      }
    }

    public static ExporterList AvailableIntelMediaSdkExpoters
    {
      get
      {
        ExporterList l = new ExporterList();
        // Same pattern as above: H.264 and MPEG-2 are added independently, H.264 first.
        if (EncodeGraphBuilder.IntelMediaSdkH264VideoEncoderAvailable)
        {
          l.Add(new IntelMediaSdkExporter(EncoderKind.H264));
        }
                if (EncodeGraphBuilder.IntelMediaSdkMPEG2VideoEncoderAvailable)
                {
                    l.Add(new IntelMediaSdkExporter(EncoderKind.Mpeg2));
                }
        return l;
      }
    }

    #region --- export texts ---
    /// <summary>
    /// Resource lookups follow the current UI culture, so these labels are localized.
    /// </summary>
    public static string TextLow {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportProfileLow;
      }
    }

    public static string TextGood {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportProfileGood;
      }
    }

    public static string TextHigh {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportProfileHigh;
      }
    }

    public static string TextCustom {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportProfileCustom;
      }
    }

    public static string TextWithXQuality {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportProfileWithXQuality;
      }
    }

    public static string TextTargetNormal {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportTargetNormal;
      }
    }

    public static string TextTargetProgressive {
      [DebuggerStepThrough]
      get {
        return DirectShowLib.Conversion.Properties.Resources.ExportTargetProgressive;
      }
    }
    #endregion
  }
}
