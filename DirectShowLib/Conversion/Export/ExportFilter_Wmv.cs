/*
 * Offers Windows Media export. WmvExporter names the format by its target, reports availability,
 * and creates a WmvExportGraphBuilder. That builder turns the chosen quality profile into a video
 * bit factor and asks the EncodeGraphBuilder to build a WMV graph. The builder keeps a Modified
 * flag that the profile, target and Deinterlace setters raise. BuildGraph rebuilds only when that
 * flag or force is set, then clears the flag and raises GraphUpdated. The last chosen profile is
 * kept in a static field, so later builders of this class start with it.
 */
using System;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.Utils;
using DirectShowLib.DES;
using DShowNET.Device;
using DirectShowLib.Utility;

namespace DirectShowLib.Conversion.Export
{
  public class WmvExporter : Exporter
  {
    /// <summary>
    /// These are the targets this exporter accepts. SupportedTargets returns this array itself, not
    /// a copy.
    /// </summary>
    private static readonly EncoderTarget[] mSupportedTargets = new EncoderTarget[]{ EncoderTarget.Normal, EncoderTarget.Progressive };

    public WmvExporter(EncoderTarget target)
    {
      this.Target = target;
    }

    public WmvExporter()
      : this(EncoderTarget.Normal)
    {
    }

    /// <summary>
    /// None and any value other than Normal or Progressive yield the plain label "WMV".
    /// </summary>
    private static string GetTargetName(EncoderTarget target)
    {
      switch( target )
      {
      case EncoderTarget.None:
        break;
      case EncoderTarget.Normal:
        return "WMV - " + ExportConfiguration.TextTargetNormal;
      case EncoderTarget.Progressive:
        return "WMV - " + ExportConfiguration.TextTargetProgressive;
      }
      return "WMV";
    }

    public override string Name
    {
      get
      {
        return GetTargetName(Target);
      }
    }

    public override string Suffix
    {
      get
      {
        return "wmv";
      }
    }

    public override EncoderKind Kind
    {
      get
      {
        return EncoderKind.Wmv;
      }
    }

    public override bool Creatable
    {
      get
      {
        return EncodeGraphBuilder.WmvAvailable;
      }
    }

    public static EncoderTarget[] SupportedTargets
    {
      get
      {
        return WmvExporter.mSupportedTargets;
      }
    }

    /// <summary>
    /// Re-exposes the base Target through this type; both accessors simply forward to it.
    /// </summary>
    public new EncoderTarget Target
    {
      get
      {
        return base.Target;
      }
      set
      {
        base.Target = value;
      }
    }

    /// <summary>
    /// The builder receives the exporter's current Target, so Target must be set before this call
    /// for the new builder to use it.
    /// </summary>
    public override ExportGraphBuilder FileWriterGraphBuilder(EncodeGraphBuilder graphBuilder, string outputFileName)
    {
      return new WmvExportGraphBuilder(graphBuilder, Target, outputFileName, DefaultProfileName, DefaultDeinterlace);
    }

  } // End Of Class

  public class WmvExportGraphBuilder : ExportGraphBuilder
  {
    // Attention: all exportgraphbuilder will share the setting profile
    static int LastPID = 1;

    //===================================================
    // Data
    private bool Modified = false;
    private string FileName = null;
    private Profile mSelectedProfile = null;
    private Profile[] mProfiles;

    /// <summary>
    /// Description passed to BuildWmvGraph; only VideoStreamBitFactor is set here, from the profile
    /// tag.
    /// </summary>
    private EncodeGraphBuilder.WMVDescription WmvDsc;

    //===================================================
    // Methods

    private void UpdateGraph(bool force)
    {
      // Nothing happens unless a setting changed or the caller forces it. Modified is cleared
      // afterwards even when building fails, so a failed build is not retried until something
      // changes or force is passed.
      if (Modified || force)
      {
        ClearError();
        try
        {
          int pid = 0;
          if (SelectedProfile != null)
          {
            pid = (int)SelectedProfile.Tag;
          }
          // Tag 0 (Low) and any unknown tag give a factor of 2, tag 1 (Good) gives 5 and tag 2
          // (High) gives 16. With no selected profile, the Low factor is used.
          switch( pid ) {
          case 0: // Low
          default:
            WmvDsc.VideoStreamBitFactor = 2;
            break;
          case 1: // Good
            WmvDsc.VideoStreamBitFactor = 5;
            break;
          case 2: // High
            WmvDsc.VideoStreamBitFactor = 16;
            break;
          }

          // The existing graph is cleared first so the Deinterlace setting and the new description
          // apply to a fresh build.
          this.EncodeGraphBuilder.Clear();
          this.EncodeGraphBuilder.Settings.Deinterlace = this.Deinterlace;
          this.EncodeGraphBuilder.BuildWmvGraph(this.FileName, WmvDsc );
          
          this.SetErrorFromEncodeGraphBuilder();
        }
        catch (Exception ex)
        {
          // On an exception, the partial graph is cleared and the exception becomes this builder's
          // error. GraphUpdated is still raised afterwards.
          this.EncodeGraphBuilder.Clear();
          SetError(ex);
        }
        Modified = false;
        OnGraphUpdated(EventArgs.Empty);
      }
    }

    private void Init()
    {
      // Profile tags equal their array index, which lets the static LastPID index this array
      // directly.
      this.mProfiles = new Profile[3]{new Profile(ExportConfiguration.TextLow,  0)
                                    ,new Profile(ExportConfiguration.TextGood, 1)
                                    ,new Profile(ExportConfiguration.TextHigh, 2)
                                    };
      // Starts from the profile last chosen in any builder of this class, which is Good on first
      // use.
      this.mSelectedProfile = mProfiles[LastPID];
    }

    /// <summary>
    /// Progressive turns deinterlacing on; None, Normal and any other target turn it off. Setting
    /// Deinterlace through the property also raises Modified when the value changes.
    /// </summary>
    private void ApplyTarget(EncoderTarget target)
    {
      base.Target = target;
      switch( target)
      {
      case EncoderTarget.Progressive:
        this.Deinterlace = true;
        break;
      case EncoderTarget.None:
      case EncoderTarget.Normal:
      default:
        this.Deinterlace = false;
        break;
      }
    }

    //===================================================
    // Construction
    public WmvExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderTarget target, string outputFileName, string selProfile, bool deinterlace )
      : base(graphBuilder, "Wmv " + outputFileName, target)
    {
      this.FileName = outputFileName;
      this.Deinterlace = deinterlace;
      // Marked as modified so the first BuildGraph builds the graph even without force.
      this.Modified = true;
      this.WmvDsc = new EncodeGraphBuilder.WMVDescription();
      Init();

      // ApplyTarget runs after the deinterlace argument is stored, so the target decides the final
      // Deinterlace value.
      ApplyTarget(Target);

      // An unknown, empty or "?" name keeps the profile chosen by Init.
      Profile p = FindProfileViaName(selProfile);
      if (p != null)
      {
        mSelectedProfile = p;
      }
    }

    private Profile FindProfileViaName(string profileName)
    {
      // The match is case-insensitive with invariant culture and checks all three profiles; null
      // means no match.
      if (!String.IsNullOrEmpty(profileName) && profileName != "?")
      {
        for (int i = 0; i < this.mProfiles.Length; i++)
        {
          if (mProfiles[i].Name.Equals(profileName, StringComparison.InvariantCultureIgnoreCase))
          {
            return this.mProfiles[i];
          }
        }
      }
      return null;
    }

    //===================================================
    // Properties
    public override string TargetFilename
    {
      get
      {
        return this.FileName;
      }
    }

    public override bool HasVideoPropertyPage
    {
      get
      {
        return false;
      }
    }

    public override bool HasAudioPropertyPage
    {
      get
      {
        return false;
      }
    }

    public override Profile[] Profiles
    {
      get
      {
        return this.mProfiles;
      }
    }

    public override Profile SelectedProfile
    {
      get
      {
        return this.mSelectedProfile;
      }

      set
      {
        // Null falls back to the Good profile. A real change marks the graph for rebuild, records
        // the tag in the shared LastPID and raises SelectedProfileChanged.
        if (value == null)
          value = this.mProfiles[1];
        if (mSelectedProfile != value)
        {
          this.Modified = true;
          this.mSelectedProfile = value;
          LastPID = (int)value.Tag;
          OnSelectedProfileChanged(EventArgs.Empty);
        }
      }
    }

    public override bool MaintenanceInterlace
    {
      get
      {
        return true;
      }
    }

    public override bool MaintenancePixelAspectRatio
    {
      get
      {
        return true;
      }
    }

    public override bool MaintenanceDeinterlace
    {
      get
      {
        return true;
      }
    }

    public override bool Deinterlace
    {
      get
      {
        return base.Deinterlace;
      }
      set
      {
        // Only an actual change marks the graph for rebuild.
        if (value != base.Deinterlace)
        {
          base.Deinterlace = value;
          Modified = true;
        }
      }
    }
    public new EncoderTarget Target
    {
      get
      {
        return base.Target;
      }
      set
      {
        // ApplyTarget also updates Deinterlace, so changing the target can change deinterlacing
        // too.
        if (value != base.Target)
        {
          ApplyTarget(value);
          Modified = true;
        }
      }
    }


    //===================================================
    // Methods
    public override void ShowVideoPropertyPage(System.IntPtr hwndParent)
    {
    }

    /// <summary>
    /// Neither property page exists for WMV, matching the Has...PropertyPage properties returning
    /// false, so both show methods do nothing.
    /// </summary>
    public override void ShowAudioPropertyPage(System.IntPtr hwndParent)
    {
    }

    /// <summary>
    /// Builds the graph only if settings changed since the last build, unless force is true.
    /// </summary>
    public override void BuildGraph(bool force)
    {
      UpdateGraph(force);
    }

  } // End of class
}        
