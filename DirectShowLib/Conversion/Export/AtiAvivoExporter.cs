/*
 * Describes one ATI-Avivo export format chosen by an EncoderKind. The constructor fixes a display
 * name and file suffix from the kind. Creatable reports whether the Avivo encoder is available.
 * FileWriterGraphBuilder passes the kind, target and default codec names to a new
 * AtiAvivoExportGraphBuilder.
 */
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.Utils;
using DirectShowLib.DES;

namespace DirectShowLib.Conversion.Export
{
  public class AtiAvivoExporter : Exporter
  {
    private EncoderKind mKind;
    private string mName;
    private string mSuffix;

    public AtiAvivoExporter( EncoderKind kind)
    {
      mKind = kind;
      // Mpeg2 gives the suffix mpg, while Mpeg4, H264 and SonyPSP give mp4. Each named case
      // returns early with its own label.
      switch( kind)
      {
      // Unknown, Avi, Wmv and any unlisted value reach the generic naming below. For example, Avi
      // becomes "ATI-Avivo Avi" with suffix mpg.
      case EncoderKind.Unknown:
      case EncoderKind.Avi:
      case EncoderKind.Wmv:
        break;
      case EncoderKind.Mpeg2:
        this.mName = "ATI-Avivo MPEG-2";
        this.mSuffix = "mpg";
        return;
      case EncoderKind.Mpeg4:
        this.mName = "ATI-Avivo MPEG-4";
        this.mSuffix = "mp4";
        return;
      case EncoderKind.H264:
        this.mName = "ATI-Avivo AVC/H264";
        this.mSuffix = "mp4";
        return;
      case EncoderKind.SonyPSP:
        this.mName = "ATI-Avivo Sony PSP";
        this.mSuffix = "mp4";
        return;
      }
      this.mName = "ATI-Avivo " + kind.ToString();
      this.mSuffix = "mpg";
    }

    public override string Name
    {
      get
      {
        return this.mName;
      }
    }

    public override string Suffix
    {
      get
      {
        return this.mSuffix;
      }
    }

    public override EncoderKind Kind
    {
      get
      {
        return mKind;
      }
    }

    public override bool Creatable
    {
      get
      {
        return EncodeGraphBuilder.AtiAvivoAvailable;
      }
    }

    public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
    {
      return new AtiAvivoExportGraphBuilder(graphBuilder, Kind, Target, outputFileName, DefaultVideoCodecName, DefaultAudioCodecName);
    }
  } // End Of Class
}        
