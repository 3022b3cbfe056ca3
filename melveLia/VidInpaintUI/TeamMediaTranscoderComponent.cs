/*
 * Transcodes a set of media clips into a target folder and returns each input clip paired with a
 * new output clip description. PerformVideoTranscoding groups the inputs by source file with
 * CreateCIS, empties the target folder, loads one bin clip per source file into the source bin
 * with AddSourceClips, and starts the transcode service. InitializeComponent wires that service to
 * both bins. After a successful run, CreatePairs builds one output clip per input clip under the
 * media folder, using the transcoded file extension. The progress component shows a
 * FormTranscodeProgress bound to the same service.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using melveLia.MedullaClr.MediaClr.Krypton;

namespace melveLia.VidInpaintUI
{
  using Medulla = melveLia.MedullaClr.Medulla;

  public class TeamMediaTranscoderComponent : Component, ISupportInitialize
  {
    private IContainer mComponents;
    private MediaBinComponent mSourceMediaBin;
    private MediaBinComponent mTargetMediaBin;
    private MediaTranscodeServiceComponent mMediaTranscodeService;
    private MediaTranscodeProgressComponent mMediaTranscodeProgress;

    /// <summary>Dieser Aufruf ist für den Komponenten-Designer erforderlich.</summary>
    public TeamMediaTranscoderComponent()
    { InitializeComponent(); }

    /// <summary>
    /// Adding itself to the container lets the container dispose this component along with
    /// everything else it holds.
    /// </summary>
    public TeamMediaTranscoderComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    void PrvDispose()
    {
    }

    void ISupportInitialize.BeginInit() { }
    void ISupportInitialize.EndInit() { }

    /// <summary>
    /// Reads and writes the progress component's ParentForm directly; nothing is stored in this
    /// component.
    /// </summary>
    [CategoryAttribute("Linking")]
    public Form ParentForm
    {
      get { return mMediaTranscodeProgress.ParentForm; }
      set { mMediaTranscodeProgress.ParentForm = value; }
    }

    [BrowsableAttribute(false)]
    public MediaTranscodeServiceComponent MediaTranscodeService
    { get { return mMediaTranscodeService; } }

    public static string MasterFolderPath { get { return "Master"; } }
    public static string SlaveFolderPath { get { return "Team"; } }
    public static string MediaFolderName { get { return "Media"; } }

    /// <summary>
    /// One entry per distinct source file: UsedGID lists the GID of every input clip that refers to
    /// that file, and CutOutTC is the cut-out merged across those clips.
    /// </summary>
    private class ClipInfo
    {
      public string FullFileName;
      public string OutFileName;
      public Guid ID;
      public TimeCode? CutOutTC;
      public List<Guid> UsedGID = new List<Guid>();

      public ClipInfo()
      {
        ID = Guid.NewGuid();
      }
    }

    /// <summary>
    /// File names are compared upper-cased, so clips whose paths differ only in letter case share
    /// one entry. OutFileName combines the source's directory with the file name of the first such
    /// clip's OutputFileName.
    /// </summary>
    private ClipInfo[] CreateCIS(MediaClip[] inputClips)
    {
      var cis = new Dictionary<string, ClipInfo>();

      foreach (var c in inputClips)
      {
        var fileName = c.GetFullFileName();
        var key = fileName.ToUpper();

        ClipInfo ci;

        if (cis.ContainsKey(key))
        {
          ci = cis[key];
        }
        else
        {
          var dn = Path.GetDirectoryName(fileName);

          ci = new ClipInfo
          {
            FullFileName = fileName,
            OutFileName = Path.Combine(dn, Path.GetFileName(c.OutputFileName)),
          };

          cis.Add(key, ci);
        }

        ci.UsedGID.Add(c.GID);

        { // CutOut
          // The first clip's value is taken as is. After that, a disabled or invalid value
          // replaces a valid one and is then kept; otherwise the later time wins. Example:
          // cut-outs 10s then 20s give 20s; 10s, then disabled, then 30s stay disabled.
          if (ci.CutOutTC == null)
          { ci.CutOutTC = c.CutOutTimeCode; }
          else if (!TimeCode.IsDisabledOrInvalid(ci.CutOutTC.Value))
          {
            if (TimeCode.IsDisabledOrInvalid(c.CutOutTimeCode))
            { ci.CutOutTC = c.CutOutTimeCode; }
            else if (ci.CutOutTC < c.CutOutTimeCode)
            { ci.CutOutTC = c.CutOutTimeCode; }
          }
        }

      } // foreach clip ...

      var res = new List<ClipInfo>(cis.Values);

      return res.ToArray();
    }

    private void AddSourceClips(ClipInfo[] cis)
    {
      foreach (var ci in cis)
      {
        // The bin clip's ID is the entry's own Guid, not a clip GID. Tag holds the entry.
        MediaClip binClip = new MediaClip(ci.FullFileName, ci.ID)
        {
          Tag = ci,
        };

        if (ci.CutOutTC != null)
        { binClip.CutOutTimeCode = ci.CutOutTC.Value; }

        mSourceMediaBin.BinClips.Add(binClip);
      }
    }


    /// <summary>
    /// Only the extension of the first reduced output clip is used, so at least one must exist.
    /// Each input clip's GID must be unique and present in cis, or the dictionary Add or lookup
    /// throws. Example: source D:\a\take.mov with extension .mp4 gives the relative path
    /// Media\take.mp4, and the input clip's GID is kept.
    /// </summary>
    private List<KeyValuePair<MediaClip, MediaClip>> CreatePairs(
      MediaClip[] inputClips,
      MediaClip[] reducedOutputClips,
      ClipInfo[] cis)
    {
      var pairs = new List<KeyValuePair<MediaClip, MediaClip>>();

      var gid2ci = new Dictionary<Guid, ClipInfo>();

      var ext = Path.GetExtension(reducedOutputClips[0].OutputFileName);

      foreach (var ci in cis)
      {
        foreach (var gid in ci.UsedGID)
        { gid2ci.Add(gid, ci); }
      }

      foreach (var clip in inputClips)
      {
        var ci = gid2ci[clip.GID];

        var fileName = Path.GetFileName(ci.FullFileName);

        var d_outputClip = new MediaClip(Path.ChangeExtension(Path.Combine(MediaFolderName, fileName), ext), clip.GID)
        {
          Selected = clip.Selected,
        };

        clip.CopyTimeValuesTo(d_outputClip);
        clip.CopyPropertiesTo(d_outputClip);
        d_outputClip.SetCryptType(MediaTranscodeService.TargetCryptType, MediaTranscodeService.TargetCryptKey);

        pairs.Add(new KeyValuePair<MediaClip, MediaClip>(clip, d_outputClip));
      }

      return pairs;
    }

    /// <summary>
    /// Returns null when the service reports failure. Files in the target folder are deleted one by
    /// one. A file that cannot be deleted is passed to Medulla.DebugException and skipped, and the
    /// run continues.
    /// </summary>
    public KeyValuePair<MediaClip, MediaClip>[] PerformVideoTranscoding(MediaClip[] inputClips, string targetMediaFolder)
    {
      var cis = CreateCIS(inputClips);

      if (!Directory.Exists(targetMediaFolder))
      { Directory.CreateDirectory(targetMediaFolder); }

      // remove old files
      var filenames = Directory.GetFiles(targetMediaFolder);
      foreach (var fileName in filenames)
      {
        try
        { File.Delete(fileName); }
        catch (Exception e)
        { Medulla.DebugException(e); }
      }


      // The service writes into targetMediaFolder. The source bin is cleared before new clips are
      // added, so clips from earlier runs are not transcoded again.
      mMediaTranscodeService.TargetDirectoryPath = targetMediaFolder;
      mSourceMediaBin.ClearBin(true);

      AddSourceClips(cis);

      var succ = mMediaTranscodeService.Start();

      if (!succ)
        return null;

      var outputClips = mTargetMediaBin.BinClips.ToArray();

      var pairs = CreatePairs(inputClips, outputClips, cis);

      return pairs.ToArray();
    }

    /// <summary>
    /// Answers the progress component's request for a form; the new form is given the same
    /// transcode service.
    /// </summary>
    private void MediaTranscodeProgress_CreateProgressForm(object sender, MediaTranscodeProgressComponent.CreateProgressFormEventArgs e)
    {
      var pf = new FormTranscodeProgress();
      pf.MediaTranscodeService = MediaTranscodeService;
      e.ProgressForm = pf;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (mComponents != null))
      {
        PrvDispose();
        mComponents.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.mComponents = new System.ComponentModel.Container();
      this.mSourceMediaBin = new MediaBinComponent(this.mComponents);
      this.mTargetMediaBin = new MediaBinComponent(this.mComponents);
      this.mMediaTranscodeService = new MediaTranscodeServiceComponent(this.mComponents);
      this.mMediaTranscodeProgress = new MediaTranscodeProgressComponent(this.mComponents);
      ((ISupportInitialize)(this.mSourceMediaBin)).BeginInit();
      ((ISupportInitialize)(this.mTargetMediaBin)).BeginInit();
      ((ISupportInitialize)(this.mMediaTranscodeService)).BeginInit();
      ((ISupportInitialize)(this.mMediaTranscodeProgress)).BeginInit();
      // 
      // mMediaTranscodeService
      // 
      this.mMediaTranscodeService.AskDeleteFile = false;
      this.mMediaTranscodeService.AutoLoadPersistentSettings = false;
      this.mMediaTranscodeService.ClearTargetBin = true;
      this.mMediaTranscodeService.RegistryPersistentPath = "MediaTranscodeServiceTeamProject";
      this.mMediaTranscodeService.RemoveExistsFiles = false;
      this.mMediaTranscodeService.SourceClipsLinkedTo = MediaTranscodeServiceComponent.BinClipsLinking.BinClips;
      this.mMediaTranscodeService.SourceMediaBin = this.mSourceMediaBin;
      this.mMediaTranscodeService.TargetMediaBin = this.mTargetMediaBin;
      this.mMediaTranscodeService.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
      this.mMediaTranscodeService.UseSourceFileDateStamp = true;
      // 
      // mMediaTranscodeProgress
      // 
      this.mMediaTranscodeProgress.MediaTranscodeService = this.mMediaTranscodeService;
      this.mMediaTranscodeProgress.CreateProgressForm += new EventHandler<MediaTranscodeProgressComponent.CreateProgressFormEventArgs>(this.MediaTranscodeProgress_CreateProgressForm);
      ((ISupportInitialize)(this.mSourceMediaBin)).EndInit();
      ((ISupportInitialize)(this.mTargetMediaBin)).EndInit();
      ((ISupportInitialize)(this.mMediaTranscodeService)).EndInit();
      ((ISupportInitialize)(this.mMediaTranscodeProgress)).EndInit();
    }
  }
}
