/*
 * Describes the MPEG-2 export option with the "mpg" suffix, creatable only when the encoder
 * reports its MPEG-2 support. Unlike the AVI option, it passes the default profile name rather
 * than codec names to the graph builder it creates.
 */
using System.Diagnostics;

namespace DirectShowLib.Conversion.Export 
{
  public class Mpeg2Exporter : Exporter
  {
    public override string Name {
      [DebuggerStepThrough]
      get { return "Microsoft MPEG-2"; }
    }

    public override string Suffix {
      [DebuggerStepThrough]
      get { return "mpg"; }
    }

    public override EncoderKind Kind {
      [DebuggerStepThrough]
      get { return EncoderKind.Mpeg2; }
    }

    public override bool Creatable {
      [DebuggerStepThrough]
      get {
        return EncodeGraphBuilder.MicrosoftMPEG2Available;
      }
    }

    public override ExportGraphBuilder FileWriterGraphBuilder (EncodeGraphBuilder graphBuilder, string outputFileName)
    {
      return new Mpeg2ExportGraphBuilder (graphBuilder, Target, outputFileName, DefaultProfileName);
    }
  }
}
