/*
 * Describes the AVI (Video for Windows) export option: a fixed name, the "avi" suffix, and
 * availability taken from the encoder's AVI flag. FileWriterGraphBuilder creates an
 * AviExportGraphBuilder seeded with this exporter's target and default codec names.
 */
using System.Diagnostics;

namespace DirectShowLib.Conversion.Export 
{
  public class AviExporter : Exporter
  {
    public override EncoderKind Kind {
      [DebuggerStepThrough]
      get { return EncoderKind.Avi; }
    }

    public override string Name {
      [DebuggerStepThrough]
      get { return "Video For Windows"; }
    }

    public override string Suffix {
      [DebuggerStepThrough]
      get { return "avi"; }
    }

    public override bool Creatable {
      [DebuggerStepThrough]
      get { return EncodeGraphBuilder.AviAvailable; }
    }

    public override ExportGraphBuilder FileWriterGraphBuilder (EncodeGraphBuilder graphBuilder, string outputFileName)
    {
      return new AviExportGraphBuilder (graphBuilder, Target, outputFileName, DefaultVideoCodecName, DefaultAudioCodecName);
    }
  }
}
