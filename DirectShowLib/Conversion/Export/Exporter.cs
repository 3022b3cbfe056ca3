/*
 * Base for one export option. Each subclass supplies the display name, file suffix, encoder kind
 * and creatability, and this class adds defaults that users can change. The default codec and
 * profile names start as "?", which the AVI graph builder treats as no explicit choice, and the
 * target starts as None. FileWriterGraphBuilder turns these settings into an ExportGraphBuilder
 * for a given encode graph builder and output file.
 */
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion.Export 
{
  /// <summary>
  /// Base-class for specified export configurations
  /// </summary>
  [DebuggerDisplay ("Name={Name} Kind={Kind} Available={Available} Target={Target}")]
  public abstract class Exporter
  {
    [Browsable (false)]
    public abstract bool Creatable { get; }
    private bool mAvailable;

    [Category ("Basics")]
    public abstract string Name { get; }

    [Category ("Basics")]
    public abstract string Suffix { get; }
    private string mVidCodecName;
    private string mAudCodecName;
    private string mProfileName;
    private EncoderTarget mTarget;

    [Category ("Basics")]
    public abstract EncoderKind Kind { get; }
    private bool mDeinterlace;

        /// <summary>
    /// Constructor
    /// </summary>
    public Exporter ()
    {
      // Available is a switch set by users, independent of Creatable, which subclasses derive from
      // encoder availability flags.
      mAvailable = true;
      mVidCodecName = "?";
      mAudCodecName = "?";
      mProfileName = "?";
      mDeinterlace = false;
      mTarget = EncoderTarget.None;
    }

    [Category ("Basics")]
    [DefaultValue (true)]
    public bool Available {
      [DebuggerStepThrough]
      get { return mAvailable; }
      set { mAvailable = value; }
    }

    [Category ("Basics")]
    public virtual EncoderTarget Target {
      [DebuggerStepThrough]
      get { return mTarget; }
      protected set { mTarget = value; }
    }

    /// <summary>
    /// Static members are not virtual, so reading SupportedTargets through a subclass name returns
    /// this array unless that subclass declares its own.
    /// </summary>
    public static readonly EncoderTarget[] UnsupportedTargets=new EncoderTarget[] {EncoderTarget.None};

    public static EncoderTarget[] SupportedTargets {
      [DebuggerStepThrough]
      get { return UnsupportedTargets; }
    }

    [Category ("Defaults")]
    [DefaultValue ("?")]
    public string DefaultVideoCodecName {
      [DebuggerStepThrough]
      get { return mVidCodecName; }
      set { mVidCodecName = value; }
    }

    [Category ("Defaults")]
    [DefaultValue ("?")]
    public string DefaultAudioCodecName {
      [DebuggerStepThrough]
      get { return mAudCodecName; }
      set { mAudCodecName = value; }
    }

    [Category ("Defaults")]
    [DefaultValue ("?")]
    public string DefaultProfileName {
      [DebuggerStepThrough]
      get { return mProfileName; }
      set { mProfileName = value; }
    }

    [DefaultValue (false)]
    [Category ("Defaults")]
    public bool DefaultDeinterlace {
      [DebuggerStepThrough]
      get { return mDeinterlace; }
      set { mDeinterlace = value; }
    }

    /// <summary>
    /// Get FileWriterGraphBuilder
    /// </summary>
    public abstract ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName);
  }
}
