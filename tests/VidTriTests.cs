using System;
using System.Diagnostics;
using System.IO;
using melveLia.Medulla.SDK.DenoisingClr;
using melveLia.Medulla.SDK.Mercalli.MercalliServiceClr;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.TranscodeClr;
using melveLia.pProject;
using melveLia.VidTriService;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// Same collection as the app tests, so neither runs alongside the other while static licence
  /// flags change.
  /// </summary>
  [Collection("Engine")]
  public class VidTriTests {
    /// <summary>
    /// 25 fps, matching the rate=25 of every generated clip.
    /// </summary>
    static readonly FrameRate Pal = FrameRate.From(25, 1);

    static string MakeClip(int seconds = 1) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=" + seconds + ":size=32x24:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    [Fact]
    public void ProjectFollowsTheBinAndKeepsEachClipsUnits() {
      string a = MakeClip(), b = MakeClip();
      var project = new VidTriProject();
      using (var manager = new ProjectManagerComponent())
      using (var bin = new MediaBinComponent())
      using (var exportBin = new MediaExportBinServiceComponent { SourceMediaBin = bin })
      using (var denoising = new DenoisingMediaServiceComponentClr { ExportBinService = exportBin })
      using (var vidTri = new VidTriMediaServiceComponent { DenoisingMediaService = denoising, ProjectManager = manager, SourceMediaBin = bin, ExportBinService = exportBin })
      using (var vidTriProject = new VidTriProjectServiceComponent { ProjectManager = manager, MediaBinService = bin, VidTriMediaService = vidTri }) {
        // The project is open before clips are added, so the bin's clips are placed in it.
        manager.OpenProject(project);
        bin.AddMediaRange(new[] { a, b });
        IMediaClipCollection clips = ((IMediaProjectExt)project.GetObject(typeof(IMediaProjectExt))).Clips;
        Assert.Equal(bin.BinClips.ToArray(), clips.ToArray());
        // Adding clips touches the project, so it differs from its last save.
        Assert.NotEqual(project.LastSaveTouchCount, project.TouchCount);

        // the caret clip's units come from the project; its denoise profile stays with it
        var units = (IVidTriProjectExt)project.GetObject(typeof(IVidTriProjectExt));
        MediaClip first = bin.CaretClip;
        Assert.Same(units.GetFilterUnitCBSFor(first), vidTri.FilterCBSUnit);
        Assert.Same(units.GetFilterUnitDenoiseFor(first), denoising.Unit);
        int transcodeRequired = 0;
        exportBin.TranscodeRequiredChanged += (s, e) => transcodeRequired++;
        denoising.SetProfile(DenoisingParam.Profile_Strong);
        // A single profile change raises TranscodeRequiredChanged once.
        Assert.Equal(1, transcodeRequired);
        bin.CaretClip = bin.BinClips[1];
        // The second clip has its own unit, so the profile seen changes with the caret clip.
        Assert.Equal(DenoisingParam.Profile_Sharp, denoising.Profile);
        Assert.NotSame(units.GetFilterUnitDenoiseFor(first), denoising.Unit);
        bin.CaretClip = first;
        Assert.Equal(DenoisingParam.Profile_Strong, denoising.Profile);

        // a clip taken from the bin leaves the project with its units
        ComObject cbs = units.GetFilterUnitCBSFor(first);
        // Removing a clip from the bin removes it from the project and disposes its units.
        bin.BinClips.Remove(first);
        Assert.Equal(new[] { bin.BinClips[0] }, clips.ToArray());
        Assert.Null(units.GetFilterUnitCBSFor(first));
        Assert.True(ComObject.IsNullOrEmpty(cbs));
        // Saved brings LastSaveTouchCount level with TouchCount.
        project.Saved();
        Assert.Equal(project.TouchCount, project.LastSaveTouchCount);
      }
    }

    [Fact]
    public void StabilisedExportAnalysesTheCutRangeThenWritesIt() {
      string source = MakeClip();
      string target = Path.ChangeExtension(source, ".stable.mp4");
      var project = new MercalliProject();
      using (var manager = new ProjectManagerComponent())
      using (var media = new MediaServiceComponent())
      using (var bin = new MediaBinComponent { CaretMediaService = media })
      using (var exportBin = new MediaExportBinServiceComponent { SourceMediaBin = bin })
      using (var mercalli = new MercalliMediaServiceComponent { DefaultOperationEnabled = true, AnalyzeRangeMode = MercalliAnalyzeRangeMode.CutRange, MediaService = media, ExportBinService = exportBin })
      using (var mercalliProject = new MercalliProjectServiceComponent { ProjectManager = manager, MediaBinService = bin, MercalliMediaService = mercalli }) {
        manager.OpenProject(project);
        bin.AddMediaRange(new[] { source });
        MediaClip clip = bin.CaretClip;
        // Frames 5 to 15 at 25 fps: a cut of 10 frames, checked after analysis and after writing.
        clip.SetCutInOut(TimeCode.From(5, Pal), TimeCode.From(15, Pal));
        mercalli.Refresh();
        object unit = mercalliProject.MercalliUnitFor(clip);
        Assert.Same(unit, mercalli.MercalliUnit);
        Assert.True(mercalli.ProcessingEnabled);
        Assert.True(mercalli.AnalysisRequired);
        // Before analysis, processing is on but rendering is not; it turns on only once the
        // analysis is done.
        Assert.False(mercalli.ProcessingRenderEnabled);

        var targetClip = new MediaClip(target);
        using (var analysis = new MercalliClipTranscoderAnalyzeAction(clip, targetClip, unit, MercalliAnalyzeRangeMode.CutRange)) {
          analysis.Begin();
          // Begin accounts for the first frame and each true MoveNext for one more: 1 + 9 = 10.
          int frames = 1;
          while (analysis.MoveNext())
            frames++;
          Assert.Equal(10, frames);
          Assert.Equal(1f, analysis.Progress);
        }
        Assert.False(mercalliProject.AnalysisRequired(clip, MercalliAnalyzeRangeMode.CutRange));
        // Only the cut range was analysed, so the whole clip's range still needs analysis.
        Assert.True(mercalliProject.AnalysisRequired(clip, MercalliAnalyzeRangeMode.MediaRange));
        mercalli.Refresh();
        Assert.True(mercalli.ProcessingRenderEnabled);

        using (var transcoder = new MercalliClipTranscoder(clip, targetClip, MediaTranscodeProfile.High, true, null, null, new CommonDisplayAttributs(), unit)) {
          transcoder.Create();
          transcoder.Begin();
          while (transcoder.NextFrame()) { }
          transcoder.Finish();
          Assert.Equal(1f, transcoder.Progress);
        }
        using (SuperMedia cut = SuperMedia.FromPath(target))
          Assert.Equal(10, cut.VideoStreamInf.Duration.FrameNumber);
      }
    }

    [Fact]
    public void TryoutExportAnalysesTheClipThenWritesItsFirstTwoSeconds() {
      string source = MakeClip(3);
      var project = new VidTriProject();
      using (var singleton = new MediaSingletonComponent())
      using (var manager = new ProjectManagerComponent())
      using (var bin = new MediaBinComponent())
      using (var exportBin = new MediaExportBinServiceComponent { SourceMediaBin = bin })
      using (var mercalli = new MercalliMediaServiceComponent { DefaultOperationEnabled = true, ExportBinService = exportBin })
      using (var mercalliProject = new MercalliProjectServiceComponent { ProjectManager = manager, MediaBinService = bin, MercalliMediaService = mercalli })
      using (var vidTri = new VidTriMediaServiceComponent { ProjectManager = manager, SourceMediaBin = bin, ExportBinService = exportBin, MercalliMediaService = mercalli })
      using (var transcode = new MediaTranscodeServiceComponent { ExportBinService = exportBin, TryoutMode = !VidTriMediaServiceComponent.CheckLiz() }) {
        manager.OpenProject(project);
        bin.AddMediaRange(new[] { source });
        transcode.SourceClips = bin.BinClips;
        MediaClip target = null;
        // as the program hands the export its transcoder and analysis
        transcode.CreateClipTranscoder += (s, e) => {
          var ext = (IVidTriProjectExt)project.GetObject(typeof(IVidTriProjectExt));
          object unit = mercalliProject.MercalliUnitFor(e.SourceClip);
          mercalli.UpdateExportClipIdentity(e.SourceClip, unit);
          e.Transcoder = new VidTriClipTranscoder(e.SourceClip, e.TargetClip, e.Profile, e.TryoutMode, null, null, vidTri.Unit,
            vidTri.GetCommonDisplayAttributs(), unit, null, ext.GetFilterUnitDenoiseFor(e.SourceClip), ext.GetFilterUnitCBSFor(e.SourceClip));
          // A pre-action only when analysis is needed, so an analysed clip is not analysed again.
          if (mercalliProject.AnalysisRequired(e.SourceClip, mercalli.AnalyzeRangeMode))
            e.PreAction = new MercalliClipTranscoderAnalyzeAction(e.SourceClip, e.TargetClip, unit, mercalli.AnalyzeRangeMode);
          target = e.TargetClip;
        };
        Assert.True(mercalliProject.AnalysisRequired(bin.BinClips[0], MercalliAnalyzeRangeMode.MediaRange));
        Assert.True(transcode.Start());
        // The analysis ran as the export's pre-action inside Start.
        Assert.False(mercalliProject.AnalysisRequired(bin.BinClips[0], MercalliAnalyzeRangeMode.MediaRange));
        Assert.Contains("-tryout", target.FileName);
        using (SuperMedia written = SuperMedia.FromPath(target.GetFullFileName()))
          Assert.Equal(50, written.VideoStreamInf.Duration.FrameNumber);
      }
    }

    [Fact]
    public void ExportOfAMissingSourceFailsAndAnUnreadableClipCantBeAnalysed() {
      var clip = new MediaClip(Path.Combine(Path.GetTempPath(), "missing.mp4"));
      using (var transcoder = new MercalliClipTranscoder(clip, new MediaClip(clip.FileName + ".out.mp4"), MediaTranscodeProfile.High, false, null, null, new CommonDisplayAttributs(), null)) {
        transcoder.Create();
        // Create succeeds; the missing source is reported by Begin.
        Assert.Throws<MediaTranscodeServiceComponent.ExportException>(() => transcoder.Begin());
      }
      using (var mercalli = new MercalliMediaServiceComponent())
      using (var analysis = new MercalliClipTranscoderAnalyzeAction(clip, clip, mercalli.NewMercalliUnit(), MercalliAnalyzeRangeMode.MediaRange)) {
        // Assert.Throws matches the exact type, so a subclass of Exception would fail this.
        Assert.Throws<Exception>(() => analysis.Begin());
        // After a failed Begin, MoveNext yields no frames.
        Assert.False(analysis.MoveNext());
      }
    }

    [Fact]
    public void ProjectUnitsAreReplacedThenReleasedAndOnlyKnownExtensionsAreServed() {
      var clip = new MediaClip("a.mp4");
      var ext = new MercalliProjectExt();
      using (var mercalli = new MercalliMediaServiceComponent()) {
        ComObject first = mercalli.NewMercalliUnit(), second = mercalli.NewMercalliUnit();
        ext.SetMercalliUnitFor(clip, first);
        // Setting the same unit again leaves it undisposed.
        ext.SetMercalliUnitFor(clip, first);
        Assert.False(ComObject.IsNullOrEmpty(first));
        ext.SetMercalliUnitFor(clip, second);
        // Replacing a clip's unit disposes the one it held.
        Assert.True(ComObject.IsNullOrEmpty(first));
        Assert.Same(second, ext.GetMercalliUnitFor(clip.GID));
        Assert.Null(ext.GetMercalliUnitFor(Guid.NewGuid()));
      }
      using (var project = new VidTriProject()) {
        Assert.NotNull(project.GetObject(typeof(IMercalliProjectExt)));
        // Only interface types are served; the concrete class throws a plain Exception.
        Assert.Throws<Exception>(() => project.GetObject(typeof(VidTriProjectExt)));
        Assert.Throws<NullReferenceException>(() => project.GetObject(null));
        int changes = 0;
        project.TouchChanged += (s, e) => changes++;
        project.Touch();
        project.Saved();
        project.Saved();
        // Touch and two Saved calls give two TouchChanged events, so one of the three raises none.
        Assert.Equal(2, changes);
      }
    }

    [Fact]
    public void ReleasedProjectDisposesTheUnitsItStillHolds() {
      var clip = new MediaClip("a.mp4");
      var project = new VidTriProject();
      using (var denoising = new DenoisingMediaServiceComponentClr())
      using (var mercalli = new MercalliMediaServiceComponent()) {
        ComObject denoise = denoising.NewUnit(), stabilise = mercalli.NewMercalliUnit();
        ((IVidTriProjectExt)project.GetObject(typeof(IVidTriProjectExt))).SetFilterUnitDenoiseFor(clip, denoise);
        ((IMercalliProjectExt)project.GetObject(typeof(IMercalliProjectExt))).SetMercalliUnitFor(clip, stabilise);
        project.Dispose();
        // Disposing the project disposes every unit it still holds, denoise and stabilise alike.
        Assert.True(ComObject.IsNullOrEmpty(denoise));
        Assert.True(ComObject.IsNullOrEmpty(stabilise));
      }
    }

    [Fact]
    public void LooksMatchWithinTheirToleranceAndTheLicenceIsRefused() {
      // Names are ignored; a contrast difference of 0.00008 matches, while a white balance
      // difference of 0.0002 does not.
      Assert.True(VidTriLook.Equals(new VidTriLook { Contrast = 0.5f, Name = "a" }, new VidTriLook { Contrast = 0.50008f, Name = "b" }));
      Assert.False(VidTriLook.Equals(new VidTriLook { WhiteBalance = 0.5f }, new VidTriLook { WhiteBalance = 0.5002f }));
      Assert.False(VidTriLook.Equals(new VidTriLook(), null));
      VidTriMediaServiceComponent.AlwaysTryout = false;
      MercalliService.AlwaysTryout = false;
      // With AlwaysTryout off, neither check finds a licence in this test process.
      Assert.False(VidTriMediaServiceComponent.CheckLiz());
      Assert.False(MercalliService.CheckLiz());
    }
  }
}
