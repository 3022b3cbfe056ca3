/*
 * Builds an MPEG-2 export graph and configures its encoder from a quality profile. UpdateGraph
 * clears and rebuilds the graph through EncodeGraphBuilder. ProfileToEncoder then sets the profile
 * and mean bit rate through the mux filter's ICodecAPI, scaled by the video's pixel size. Encoder
 * properties are kept in a static stream shared by all builders of this class. They are saved
 * after a preset is applied or after the user accepts the filter's property page, and loaded
 * before each configuration, which is how the Custom profile keeps user settings. Like LastPID,
 * this state carries over to later builders.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using DirectShowLib;
using DirectShowLib.Utils;
using DirectShowLib.DES;
using DShowNET.Device;
using DirectShowLib.Utility;

namespace DirectShowLib.Conversion.Export
{
  public class Mpeg2ExportGraphBuilder : ExportGraphBuilder
  {
    // Attention: all exportgraphbuilder will share the setting profile
    static int LastPID = 2;
    /// <summary>
    /// Holds the mux filter properties saved by the last preset or accepted property page. It is
    /// null until the first save, and while null nothing is loaded.
    /// </summary>
    static MemoryIStream LastPropertyStream;

    //===================================================
    // Data
    private bool Modified = false;
    private string FileName = null;
    private Profile mSelectedProfile = null;
    private Profile[] mProfiles;

    //===================================================
    // Methods

    private void UpdateGraph(bool force)
    {
      // Runs only on a change or when forced. Modified is reset even after a failure, and
      // GraphUpdated is raised in both cases.
      if (Modified || force)
      {
        ClearError();
        try
        {
          this.EncodeGraphBuilder.Clear();
          this.EncodeGraphBuilder.BuildMpeg2Graph(this.FileName);

          this.SetErrorFromEncodeGraphBuilder();

          // ReEnterSequence and LevelSequence bracket the encoder configuration; the finally makes
          // sure LevelSequence runs even if ProfileToEncoder throws.
          try
          {
            this.EncodeGraphBuilder.Observer.ReEnterSequence();
            ProfileToEncoder();
          }
          finally
          {
            this.EncodeGraphBuilder.Observer.LevelSequence();
          }
        }
        catch (Exception ex)
        {
          this.EncodeGraphBuilder.Clear();
          SetError(ex);
        }
        Modified = false;
        OnGraphUpdated(EventArgs.Empty);
      }
    }

    private void ProfileToEncoder()
    {
      int selectedID = 0;
      // Encoder settings are reached through the mux filter. If it lacks ICodecAPI, an error event
      // is written and no settings are applied.
      ICodecAPI codecApi = this.EncodeGraphBuilder.MuxFilter as ICodecAPI;
      if( codecApi == null ) {
        this.EncodeGraphBuilder.Observer.WriteEvent(ObserverInterest.Error, this.EncodeGraphBuilder.MuxFilter, "ICodecAPI not supported");
        return;
      }
      ObserverEvent oe = this.EncodeGraphBuilder.Observer.CreateEvent( ObserverInterest.SuperDetail, "MPG2 Settings");

      DsVanilla.MediaTypeVideoInfo vi = this.EncodeGraphBuilder.GetVideoEncoderInputMediaTypeVideoInfo();
      // 640x480 is the fallback when no video input format is known, which gives exactly the
      // 12,000,000 base rate.
      Size sz = new Size(640, 480);
      if( vi != null ) {
        sz = vi.UseableTargetPixelSize;
      }

      int pels       = sz.Width * sz.Height;
      // 12,000,000 bits per second at 640x480 (307200 pixels), scaled linearly by pixel count;
      // 720x576 (414720 pixels) gives 16,200,000. The long literals keep the product from
      // overflowing int before the division.
      int targetBits = (int) (12000000L * pels / 307200L);
      
      // Saved properties are loaded first. Presets then reset them with SetAllDefaults, while
      // Custom (tag 0) keeps the loaded values.
      LoadEncoderProperties();
      if( mSelectedProfile != null) {
        selectedID = (int) mSelectedProfile.Tag;
      }
      // The selection is remembered for later builders here, because the SelectedProfile setter
      // does not update LastPID.
      LastPID = selectedID;
      // Low uses the base rate, Good doubles it and High multiplies it by 8; each is capped at
      // 75,000,000 and written with MPEG video profile value 2. At 720x576 the base is 16,200,000,
      // so Good gives 32,400,000 and High 129,600,000, which is capped to 75,000,000.
      switch( selectedID ) {
      case 1:
        codecApi.SetAllDefaults();
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncMPVProfile, 2u, oe);
        targetBits = Math.Min(targetBits,  75000000);
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncCommonMeanBitRate, (uint)targetBits, oe);
        break;
      case 2:
        codecApi.SetAllDefaults();
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncMPVProfile, 2u, oe);
        targetBits *= 2;
        targetBits = Math.Min(targetBits,  75000000);
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncCommonMeanBitRate, (uint)targetBits, oe);
        break;
      case 3:
        codecApi.SetAllDefaults();
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncMPVProfile, 2u, oe);
        targetBits *= 8;
        targetBits = Math.Min(targetBits,  75000000);
        this.EncodeGraphBuilder.SetCodecApiValue(codecApi, CodecApiID.AVEncCommonMeanBitRate, (uint)targetBits, oe);
        break;
      default:
        break;
      }

      // Settings-based configuration runs for every profile, after the preset values are written.
      this.EncodeGraphBuilder.ConfigureVideoEncoderBySettings(this.EncodeGraphBuilder.MuxFilter, oe);
      // Only presets overwrite the saved stream; with Custom, the stream stays as the property
      // page left it.
      if( selectedID != 0) {
        SaveEncoderProperties();
      }
    }

    private void SaveEncoderProperties()
    {
      LastPropertyStream = this.EncodeGraphBuilder.SaveMuxFilterPropertiesToStream();
    }

    private void LoadEncoderProperties()
    {
      if( LastPropertyStream != null ) {
        this.EncodeGraphBuilder.LoadMuxFilterPropertiesFrom(LastPropertyStream);
      }
    }

    private void Init()
    {
      // Tags equal array indexes so LastPID can index this array; tag 0 is Custom.
      this.mProfiles = new Profile[4]{ new Profile(ExportConfiguration.TextCustom,   0)
                                     , new Profile(ExportConfiguration.TextLow,      1)
                                     , new Profile(ExportConfiguration.TextGood,     2)
                                     , new Profile(ExportConfiguration.TextHigh,     3)
                                     };
      // Starts from the last profile used by a builder of this class, which is Good (index 2) on
      // first use.
      this.mSelectedProfile = mProfiles[LastPID];
    }

    //===================================================
    // Construction
    public Mpeg2ExportGraphBuilder(EncodeGraphBuilder graphBuilder, EncoderTarget target, string outputFileName, string selProfile)
      : base(graphBuilder, "Mpeg2 " + outputFileName, target)
    {
      this.FileName = outputFileName;
      this.Modified = true;

      Init();
      // FindProfileViaName never returns null: unknown names fall back to the LastPID profile.
      this.mSelectedProfile = FindProfileViaName(selProfile);
    }

    private Profile FindProfileViaName(string profileName)
    {
      if( !String.IsNullOrEmpty(profileName) && profileName != "?") {
        // The search starts at index 1, so Custom cannot be selected by name, and its name falls
        // through to the LastPID profile.
        for( int i=1; i<this.mProfiles.Length; i++) {
          if( mProfiles[i].Name.Equals(profileName, StringComparison.InvariantCultureIgnoreCase)) {
            return this.mProfiles[i];
          }
        }
      }
      return this.mProfiles[LastPID];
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
        // Reading this property may build the graph, since the mux filter exists only after a
        // build.
        UpdateGraph(false);
        if (!HasVideo || this.EncodeGraphBuilder.MuxFilter == null)
          return false;
        return(DsPropertyPage.HasPropertyPages(this.EncodeGraphBuilder.MuxFilter));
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
        // Null falls back to Good. A change marks the graph for rebuild and raises
        // SelectedProfileChanged.
        if( value == null)
          value = this.mProfiles[2];
        if( mSelectedProfile != value)
        { 
          this.mSelectedProfile = value;
          this.Modified = true;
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


    //===================================================
    // Methods
    public override void ShowVideoPropertyPage(System.IntPtr hwndParent)
    {
      int hr;
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter Mpeg2ExportGraphBuilder.ShowVideoPropertyPage");
      // The graph is built first so the mux filter exists when its page is shown.
      UpdateGraph(false);
      if (this.EncodeGraphBuilder.MuxFilter != null)
      {
        bool applied = DsPropertyPage.ShowFilterPropertyPage(this.EncodeGraphBuilder.MuxFilter, hwndParent, out hr);
        ObserverWriteEvent(ObserverInterest.SuperDetail, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
        // When the user applies changes, the filter's new state is saved to the shared stream. The
        // selection then switches to Custom, so later configurations reload those values instead
        // of resetting them. Modified is not set, so the current graph is kept.
        if (applied)
        {
          SaveEncoderProperties();
          this.mSelectedProfile = this.mProfiles[0]; // Custom
          LastPID = 0;
          OnSelectedProfileChanged(EventArgs.Empty);
        }
      }
      else
      {
        // Without a mux filter no page can be shown, and this is recorded as a not-encodable video
        // error.
        SetError("No Mux-Filter", ConversionError.VideoNotEncodable);
      }
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave Mpeg2ExportGraphBuilder.ShowVideoPropertyPage");
    }

    public override void ShowAudioPropertyPage(System.IntPtr hwndParent)
    {
      int hr;
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter Mpeg2ExportGraphBuilder.ShowAudioPropertyPage");
      UpdateGraph(false);
      if (this.EncodeGraphBuilder.MuxFilter != null)
      {
        // Audio uses the same mux filter page, but its result is not saved and does not switch the
        // selection to Custom.
        DsPropertyPage.ShowFilterPropertyPage(this.EncodeGraphBuilder.MuxFilter, hwndParent, out hr);
      }
      ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave Mpeg2ExportGraphBuilder.ShowAudioPropertyPage");
    }

    /// <summary>
    /// Builds or rebuilds through UpdateGraph, which skips the work when nothing changed and force
    /// is false.
    /// </summary>
    public override void BuildGraph(bool force)
    {
      UpdateGraph(force);
    }

  } // End of class
}        
