using System;
using System.Diagnostics;
using System.IO;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pApplication;
using melveLia.pProject;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.VidInpaintServive;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// xUnit runs the tests of one collection one at a time, never in parallel.
  /// </summary>
  [Collection("Engine")]
  public class ServicesTests {
    static string MakeClip(string name, double seconds) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=" + seconds + ":size=64x48:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    static double Seconds(string file) {
      return FFMpegCore.FFProbe.Analyse(file).Duration.TotalSeconds;
    }

    [Fact]
    public void BinAddsTheClipsThatOpenAndOpensTheCaretClip() {
      string file = MakeClip(".mp4", 1);
      var service = new MediaServiceComponent();
      var bin = new MediaBinComponent { CaretMediaService = service };
      int changed = 0;
      bin.BinClipsChanged += (s, e) => changed++;

      // Only clips that open are added, and a file already in the bin is added once.
      MediaClip[] added = bin.AddMediaRange(new[] { file, file, file + ".missing.mp4" });

      Assert.Single(added);
      Assert.Single(bin.BinClips);
      // The first clip added becomes the caret clip and is loaded into the service.
      Assert.Same(added[0], bin.CaretClip);
      Assert.Equal(MediaClip.StatusType.Ready, bin.CaretClip.Status);
      Assert.Equal(64, bin.CaretClip.VideoStreamInf.Size.Width);
      Assert.True(service.IsClipLoaded(bin.CaretClip));
      Assert.True(changed > 0);

      // a removed caret clip leaves the caret and closes the media
      bin.ClearBin(false);
      Assert.Null(bin.CaretClip);
      Assert.Null(service.Media);
    }

    [Fact]
    public void PropertyTakesTheStreamOfEachMediaOpenedAndNoneOnceClosed() {
      var service = new MediaServiceComponent();
      var property = new MediaPropertyComponent { MediaService = service };
      // The durations alternate so every open changes the frame count: 2 s at 25 fps is 50 frames.
      foreach (double seconds in new[] { 2, 1, 2 }) {
        Assert.True(service.OpenFromPath(MakeClip(".mp4", seconds)));
        Assert.Equal(seconds * 25, property.MediaDurationTimeCode.FrameNumber);
        // the media's own info, read again while it is unchanged, is no override
        Assert.Same(service.Media.VideoStreamInf, property.VideoStreamInf);
      }
      service.Close();
      // After Close the property holds no stream and is offline.
      Assert.Null(property.VideoStreamInf);
      Assert.False(property.Online);
    }

    [Fact]
    public void ProjectSavedAndLoadedKeepsTheClipsAndSkipsThoseThereAlready() {
      string file = MakeClip(".mp4", 1);
      var source = new MediaBinComponent();
      MediaClip clip = source.AddMedia(file);
      var rate = clip.VideoStreamInf.FrameRate;
      // A cut from 0.2 to 0.6 s at the clip's own rate.
      clip.SetCutInOut(TimeCode.FromRoundSeconds(0.2, rate), TimeCode.FromRoundSeconds(0.6, rate));
      clip.Parts.Add(new MediaClipPart("second.mp4"));
      var singleton = new MediaSingletonComponent { TimeCodeFormat = TimeCodeFormatType.SmpteDropped };

      byte[] saved;
      using (var writer = MedullaSerialization.CreateBinaryWriter()) {
        singleton.Serialize(writer);
        source.SerializeBinClips(writer, null);
        saved = writer.SaveToBytes();
      }
      // The format is reset so only the load can bring it back.
      singleton.TimeCodeFormat = TimeCodeFormatType.Unspecified;

      var loaded = new MediaBinComponent();
      var info = new ImportMediaClipCollectionInfo { SetCaretClip = true };
      using (var reader = MedullaSerialization.BinaryLoadFromObject(saved)) {
        // The reader must read in the order written: singleton first, then the clips.
        singleton.Deserialize(reader);
        loaded.DeserializeBinClips(reader, info);
      }
      Assert.Equal(TimeCodeFormatType.SmpteDropped, singleton.TimeCodeFormat);
      MediaClip back = Assert.Single(loaded.BinClips);
      Assert.Same(back, loaded.CaretClip);
      Assert.Equal(clip.GID, back.GID);
      Assert.Equal(file, back.FileName);
      Assert.Equal(new[] { file, "second.mp4" }, back.Parts.ConvertAll(p => p.FileName).ToArray());
      Assert.Equal(clip.CutOutTimeCode.FrameNumber, back.CutOutTimeCode.FrameNumber);
      Assert.NotNull(back.VideoStreamInf);
      // The loaded clip's GID is reported as new.
      Assert.Contains(clip.GID, info.GetMeta_NewClipIDs());

      // read again into the same bin: the clip is there, so it is skipped
      var again = new ImportMediaClipCollectionInfo { IgnoreExistClips = true };
      using (var reader = MedullaSerialization.BinaryLoadFromObject(saved))
        loaded.DeserializeBinClips(reader, again);
      // IgnoreExistClips skips a clip whose GID is already in the bin, and reports no new IDs.
      Assert.Single(loaded.BinClips);
      Assert.Empty(again.GetMeta_NewClipIDs());
    }

    [Fact]
    public void SlaveDisposedLeavesTheMastersMediaOpen() {
      var master = new MediaServiceComponent();
      Assert.True(master.OpenFromPath(MakeClip(".mp4", 1)));
      var slave = new MediaServiceComponent { MasterMediaService = master };
      // The slave shares the master's media object.
      Assert.Same(master.Media, slave.Media);

      slave.Dispose();

      Assert.NotNull(master.Media);
      master.Dispose();
    }

    // The exporter as a program joins it, beside the program's media singleton.
    static MediaTranscodeServiceComponent Exporter(MediaBinComponent source, MediaBinComponent target) {
      new MediaSingletonComponent();
      // With SystemTemp the target is the source name plus "-new.mp4" in the temp folder.
      return new MediaTranscodeServiceComponent {
        SourceMediaBin = source, SourceClipsLinkedTo = MediaTranscodeServiceComponent.BinClipsLinking.BinClips,
        TargetMediaBin = target, TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.SystemTemp };
    }

    [Fact]
    public void ExportTranscodesTheCutOfEachClipIntoTheTargetBin() {
      string file = MakeClip(".mp4", 2);
      var source = new MediaBinComponent();
      MediaClip clip = source.AddMedia(file);
      clip.SetCutInOut(TimeCode.FromRoundSeconds(0.4, clip.VideoStreamInf.FrameRate), TimeCode.FromRoundSeconds(1.4, clip.VideoStreamInf.FrameRate));
      var target = new MediaBinComponent();

      Assert.True(Exporter(source, target).Start());

      MediaClip made = Assert.Single(target.BinClips);
      Assert.Equal(Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + "-new.mp4"), made.FileName);
      // The 0.4 to 1.4 s cut gives about 1 s; the range allows for frame rounding.
      Assert.InRange(Seconds(made.FileName), 0.9, 1.15);
    }

    [Fact]
    public void ExportWithoutOverwritingKeepsAnExistingTarget() {
      string file = MakeClip(".mp4", 1);
      var source = new MediaBinComponent();
      source.AddMedia(file);
      string made = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(file) + "-new.mp4");
      File.WriteAllBytes(made, new byte[] { 1, 2, 3 });
      var exporter = Exporter(source, new MediaBinComponent());
      // With RemoveExistsFiles false an existing target is left untouched.
      exporter.RemoveExistsFiles = false;

      exporter.Start();

      Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(made));
    }

    [Fact]
    public void ExportIntoOneFileJoinsTheClips() {
      string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
      var source = new MediaBinComponent();
      source.AddMediaRange(new[] { MakeClip(".mp4", 1), MakeClip(".mp4", 1) });
      var exporter = Exporter(source, new MediaBinComponent());
      // With CreateSingleFiles false, all clips go into the one file passed to Start.
      exporter.CreateSingleFiles = false;
      string joined = Path.Combine(dir, "joined.mp4");

      Assert.True(exporter.Start(joined));

      // Two 1 s clips joined give about 2 s.
      Assert.InRange(Seconds(joined), 1.9, 2.2);
    }

    [Fact]
    public void ExportBinTellsATargetDueUntilMadeWithTheSameSettings() {
      var request = new MediaExportBinServiceComponent();
      var source = new MediaClip(MakeClip(".mp4", 1));
      MediaClip target = request.NewTranscodeTargetClipFrom(source, "out.mp4");
      // A new target needs transcoding until it is finished.
      Assert.True(request.TranscodeRequired(source, target));
      request.TranscodeFinished(source, target);
      Assert.False(request.TranscodeRequired(source, target));

      int changed = 0;
      request.TranscodeRequiredChanged += (s, e) => changed++;
      request.SetExportIdentity(Guid.Empty, new byte[] { 1 }, "globals");
      // The same identity set twice raises TranscodeRequiredChanged once.
      request.SetExportIdentity(Guid.Empty, new byte[] { 1 }, "globals");
      Assert.Equal(1, changed);
      // A new export identity makes finished targets due again.
      Assert.True(request.TranscodeRequired(source, target));
    }

    [Fact]
    public void PlaybackRunsToTheCutOutOrRepeatsFromTheCutIn() {
      string file = MakeClip(".mp4", 1);
      var service = new MediaServiceComponent();
      var property = new MediaPropertyComponent { MediaService = service };
      service.OpenFromPath(file);
      var playback = new MediaPlaybackComponent { MediaPropertyService = property };
      playback.Play();
      Assert.True(property.Playing);

      // Advance returns true while playback goes on.
      Assert.True(playback.Advance(0.4));
      Assert.Equal(0.4, property.MediaTime, 2);
      // Advancing past the end of the 1 s clip stops playback and returns false.
      Assert.False(playback.Advance(5));
      Assert.False(property.Playing);

      playback.Repeating = true;
      playback.Play();
      // With Repeating, Play starts at the cut-in.
      Assert.Equal(property.MediaCutInTime, property.MediaTime, 2);
      Assert.True(playback.Advance(5));
      // Passing the end leaves playback running, back at the cut-in.
      Assert.Equal(property.MediaCutInTime, property.MediaTime, 2);
    }

    [Fact]
    public void ProjectGearHandsOutTheBinsEditingClipsAndSetsTheirTargetProperties() {
      var project = new DefaultProject();
      var ext = new MediaProjectExt();
      project.AddInterface(typeof(IMediaProjectExt), ext);
      project.AddInterface(typeof(IMediaProjectTargetClipProperties), new MediaProjectTargetClipProperties());
      ext.Clips.Add(new MediaClip("a.mp4"));
      ext.Clips.Add(new MediaClip("b.mp4"));
      var bin = new MediaBinComponent();
      var gear = new MediaProjectGearComponent { SourceMediaBin = bin, Project = project };

      // The bin uses the project's clip collection itself, not a copy.
      Assert.Same(ext.Clips, bin.BinClips);
      bin.SelectedClips.Add(ext.Clips[1]);
      bin.CaretClip = ext.Clips[0];
      // Selected clips come first, then the caret clip.
      Assert.Equal(new[] { ext.Clips[1], ext.Clips[0] }, gear.EditingClips.ToArray());

      // a setting made for the editing clips is theirs alone; other clips keep the default
      var manager = new ProjectManagerComponent();
      manager.OpenProject(project);
      gear.ProjectManager = manager;
      gear.SetEditingTargetClipPropertyValue("Profile", 2);
      // Both editing clips were set to 2, and a single 2 comes back.
      Assert.Equal(new object[] { 2 }, gear.GetEditingTargetClipPropertyValue("Profile"));
      TargetClipProperties other;
      // An unknown clip has no target properties.
      Assert.False(gear.TryGetTargetClipProperties(Guid.NewGuid(), out other));
      Assert.Null(other.GetValue("Profile"));
    }

    // The project manager runs the save and the load; the program's handlers write and read the
    // bin's clips, as AppStudio's do.
    [Fact]
    public void ProjectManagerSavesAndLoadsTheBinThroughTheProgramsHandlers() {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".prj");
      var manager = new ProjectManagerComponent();
      var project = new DefaultProject();
      project.AddInterface(typeof(IMediaProjectExt), new MediaProjectExt());
      manager.OpenProject(project);
      var bin = new MediaBinComponent { ProjectManager = manager };
      bin.BinClips = ((IMediaProjectExt)project.GetObject(typeof(IMediaProjectExt))).Clips;
      manager.ActionSaveProject += (s, e) => {
        using (var writer = MedullaSerialization.CreateBinaryWriter()) {
          bin.SerializeBinClips(writer, null);
          File.WriteAllBytes(e.FileName, writer.SaveToBytes());
        }
      };
      manager.ActionNewProject += (s, e) => bin.ClearBin(false);
      manager.ActionLoadProject += (s, e) => {
        using (var reader = MedullaSerialization.BinaryLoadFromObject(File.ReadAllBytes(e.FileName)))
          bin.DeserializeBinClips(reader, new ImportMediaClipCollectionInfo { SetCaretClip = true });
      };

      MediaClip clip = bin.AddMedia(MakeClip(".mp4", 1));
      // Adding a clip marks the project modified.
      Assert.True(manager.CurrentProjectModified);
      Assert.True(manager.InteractiveSaveProject(file));
      // Saving runs ActionSaveProject, clears the modified flag and puts the file first among the
      // recent names.
      Assert.False(manager.CurrentProjectModified);
      Assert.Equal(file, manager.RecentNames[0]);

      bin.ClearBin(true);
      // Loading runs ActionLoadProject and leaves the project unmodified.
      Assert.True(manager.InteractiveLoadProjectFile(file, false));
      Assert.Equal(clip.GID, Assert.Single(bin.BinClips).GID);
      Assert.Same(bin.BinClips[0], bin.CaretClip);
      Assert.False(manager.CurrentProjectModified);
    }

    // The data service hands the selected clips, each with its inpainting unit, to the engine's
    // object filter once a criterion is set; the stand-in filter finds no layers.
    [Fact]
    public void DataServiceHandsTheSelectedClipsAndTheirUnitsToTheFilter() {
      var ext = new VidInpaintProjectExt();
      var clips = new MediaClipCollection { new MediaClip("a.mp4"), new MediaClip("b.mp4") };
      var service = new DataServiceComponentClr.CService();
      service.UpdateSourceMedia(clips, ext, false);
      // After UpdateSourceMedia every clip has a unit, so lookup and create return the same one.
      Assert.Same(ext.GetVidInpaintUnitFor(clips[0], false), ext.GetVidInpaintUnitFor(clips[0], true));
      Assert.True(ext.ContainsUnit(clips[1].GID));

      service.StartThread();
      // Gives the worker thread time to pick the clips up.
      System.Threading.Thread.Sleep(300);
      Assert.False(service.Working);   // no criterion: the clips wait
      service.AddFilterCriteria(ext.GetVidInpaintUnitFor(clips[0], false), Guid.NewGuid(), TimeCode.Disabled, Guid.NewGuid(), DataServiceComponentClr.CriteriaMode.Include);
      // Polls for up to 5 s.
      for (int i = 0; i < 50 && !service.FilterProcessFinishedEvent; i++)
        System.Threading.Thread.Sleep(100);
      // The thread is stopped before the results are read.
      service.StopThread();
      Assert.True(service.FilterProcessFinishedEvent);
      Assert.Empty(service.ComposeResultIDs());
    }

    class KeyHandler : IAppKeyCodeHandler {
      public System.Collections.Generic.List<System.Windows.Forms.Keys> Codes = new System.Collections.Generic.List<System.Windows.Forms.Keys>();
      public bool Handle;
      public void OnKeyCode(AppKeyCodeEventArgs args) { Codes.Add(args.Code); args.Handled = Handle; }
    }

    // A key pressed goes to the registered handlers in order; the first that handles it
    // swallows it. F1 unhandled opens the help.
    [Fact]
    public void AppKeysHandOnKeysToTheHandlersAndF1ToTheHelp() {
      var keys = new AppKeysComponent();
      KeyHandler first = new KeyHandler { Handle = true }, second = new KeyHandler();
      keys.RegisterCtrlKeyHandler(first);
      keys.RegisterCtrlKeyHandler(second);
      // The same handler registered twice keeps one entry: it sees Space once, and one unregister
      // removes it.
      keys.RegisterCtrlKeyHandler(first);
      int help = 0;
      keys.ShowHelp += (s, e) => help++;
      // 256 is WM_KEYDOWN.
      var m = System.Windows.Forms.Message.Create(IntPtr.Zero, 256, (IntPtr)(int)System.Windows.Forms.Keys.Space, IntPtr.Zero);
      // PreFilterMessage returns true when a handler handled the key, and later handlers never see
      // it.
      Assert.True(keys.PreFilterMessage(ref m));
      Assert.Equal(new[] { System.Windows.Forms.Keys.Space }, first.Codes.ToArray());
      Assert.Empty(second.Codes);

      keys.UnregisterCtrlKeyHandler(first);
      m = System.Windows.Forms.Message.Create(IntPtr.Zero, 256, (IntPtr)(int)System.Windows.Forms.Keys.F1, IntPtr.Zero);
      // F1 reaches the remaining handler first; unhandled, it then raises ShowHelp.
      keys.PreFilterMessage(ref m);
      Assert.Equal(1, help);
      Assert.Equal(new[] { System.Windows.Forms.Keys.F1 }, second.Codes.ToArray());
    }

    // Interfaces registered with the application service are found through it; a licence
    // includes another when it holds all of that one's features.
    [Fact]
    public void ApplicationServiceHandsOutTheRegisteredInterfacesAndLicencesIncludeByFeature() {
      var service = new ApplicationServiceComponent();
      int changed = 0;
      service.ApplicationChanged += (s, e) => changed++;
      var bin = new MediaBinComponent();
      service.RegisterInterface(typeof(MediaBinComponent), bin);
      Assert.Same(bin, service.GetApplicationObject(typeof(MediaBinComponent)));
      // Each registration raises ApplicationChanged once.
      Assert.Equal(1, changed);

      Assert.True(LicenseTools.IsIncluded(LicenseKind.Standard, LicenseKind.Limited));
      Assert.False(LicenseTools.IsIncluded(LicenseKind.Standard, LicenseKind.Extended));
      // Tryout does not include Limited.
      Assert.False(LicenseTools.IsIncluded(LicenseKind.Tryout, LicenseKind.Limited));
    }
  }
}
