using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Calib;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;
using AppRibbonCalibrator;
using AppRibbonUndistort;
using Xunit;

namespace Games.Tests {
  // The calibrator and the undistort program, through their own forms.
  [Collection("Engine")]
  public class CalibAppsTests {
    /// <summary>
    /// Only instance members that are not public. A public or static name makes GetField or
    /// GetMethod return null, and the next call throws a NullReferenceException.
    /// </summary>
    const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

    /// <summary>
    /// Reads a private field by its exact name from the runtime type. The cast throws if the field
    /// holds another type.
    /// </summary>
    static T Get<T>(object form, string field) {
      return (T)form.GetType().GetField(field, Private).GetValue(form);
    }

    /// <summary>
    /// Invokes a private method. Any exception it throws reaches the test wrapped in a
    /// TargetInvocationException.
    /// </summary>
    static object Call(object form, string method, params object[] args) {
      return form.GetType().GetMethod(method, Private).Invoke(form, args);
    }

    /// <summary>
    /// Writes a 32x24 test-pattern clip at 25 fps with ffmpeg, which must be on the PATH. A
    /// duration of "3" gives 75 frames. The exit code is not checked, so a failed run only shows up
    /// when the file is opened.
    /// </summary>
    static string Clip(string duration) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=" + duration + ":size=32x24:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      return file;
    }

    [Fact]
    public void CalibratorOpensAClipAndItsRibbonChoosesProfileAndView() {
      // Analysis stays disabled until a clip is open.
      using (var form = new FormCalibrartorApp()) {
        var split = Get<SplitscreenControlComponent>(form, "SplitscreenControl");
        Assert.False(Get<KryptonRibbonGroupButton>(form, "analysisRibbonGroupButton").Enabled);
        form.OpenMediaFiles(new[] { CalibTests.MakeClip("32x24") });
        Assert.NotNull(Get<MediaServiceComponent>(form, "CaretMediaService").Media);
        Assert.StartsWith("32x24p", Get<ToolStripStatusLabel>(form, "mediaSizeStatusLabel").Text);
        Assert.True(Get<KryptonRibbonGroupButton>(form, "analysisRibbonGroupButton").Enabled);

        // Choosing a camera profile is expected to switch the split screen to the target view
        // alone.
        Get<KryptonRibbonGroupComboBox>(form, "cameraRibbonGroupComboBox").SelectedIndex = 1;
        Assert.Equal(1, Get<CameraIntrinsicPresetsComponent>(form, "CameraIntrinsicPresets").SelectedIndex);
        Assert.Equal(SplitscreenControlComponent.SplitscreenMode.TargetOnly, split.SelectedMode);
        var compare = Get<KryptonRibbonGroupButton>(form, "splitscreenLeftToRightRibbonGroupButton");
        compare.PerformClick();
        Assert.Equal(SplitscreenControlComponent.SplitscreenMode.LeftToRoght, split.SelectedMode);
        Assert.True(compare.Checked);
      }
    }

    // The camera's Reset lies inside the ribbon as the window lays out its Customize Camera tab
    // (no part of the ribbon cuts it off), and its click puts the camera back at the preset.
    [Fact]
    public void CalibratorCameraResetShowsOnItsRibbonTabAndResetsTheCamera() {
      using (var form = new FormCalibrartorApp()) {
        // The form must be shown and its events pumped before screen rectangles reflect the
        // ribbon's real layout.
        form.Show();
        Get<KryptonRibbonGroupComboBox>(form, "cameraRibbonGroupComboBox").SelectedIndex = 1;
        var ribbon = Get<KryptonRibbon>(form, "ribbon");
        ribbon.SelectedTab = Get<KryptonRibbonTab>(form, "intrinsicsRibbonTab");
        Application.DoEvents();
        var settings = Get<melveLia.Calib.Krypton.RibbonCameraSettingsControl>(form, "ribbonCameraSettingsControl");
        var reset = Get<KryptonButton>(settings, "resetButton");
        var shown = reset.RectangleToScreen(reset.ClientRectangle);
        // Walks up from the button to the ribbon, checking that every parent's visible client area
        // holds the whole button. The button must sit inside the ribbon, or c.Parent becomes null
        // before the loop ends.
        for (Control c = reset; c != ribbon; c = c.Parent)
          Assert.True(c.Parent.RectangleToScreen(c.Parent.ClientRectangle).Contains(shown), shown + " past " + c.Parent);

        // Moves tilt and zoom away from the preset, so the reset has something to undo.
        Get<KryptonNumericUpDown>(settings, "tiltNumericUpDown").Value = 10;
        Get<KryptonNumericUpDown>(settings, "zoomNumericUpDown").UpButton();
        var camera = Get<CameraIntrinsicComponent>(form, "CameraIntrinsic");
        CameraIntrinsic preset = Get<CameraIntrinsicPresetsComponent>(form, "CameraIntrinsicPresets").SelectedIntrinsic;
        Assert.NotEqual(preset.TiltAngle, camera.TiltAngle);
        Assert.NotEqual(preset.UndistortZoom, camera.UndistortZoom);
        Assert.True(reset.Enabled);
        typeof(Control).GetMethod("OnClick", Private).Invoke(reset, new object[] { EventArgs.Empty });   // as a mouse click: it takes no focus
        Assert.Equal(preset.TiltAngle, camera.TiltAngle);
        Assert.Equal(preset.UndistortZoom, camera.UndistortZoom);
        // The zoom box shows a percentage, so a zoom of 1.0 reads 100.
        Assert.Equal((decimal)(preset.UndistortZoom * 100), Get<KryptonNumericUpDown>(settings, "zoomNumericUpDown").Value);
        Assert.Equal(0m, Get<KryptonNumericUpDown>(settings, "tiltNumericUpDown").Value);
      }
    }

    [Fact]
    public void CalibratorRulerFollowsTheClipShownAndItsEndShowsTheLastFrame() {
      using (var form = new FormCalibrartorApp()) {
        // At 25 fps the clips have 125 and 75 frames.
        string longer = Clip("5"), shorter = Clip("3");
        form.OpenMediaFiles(new[] { longer, shorter });
        var clips = Get<ProjectClipsComponent>(form, "ProjectClipsService");
        var property = Get<MediaPropertyComponent>(form, "CaretMediaProperty");
        var media = Get<MediaServiceComponent>(form, "CaretMediaService");
        // Returning to the shorter clip checks that the ruler follows the clip in view and does
        // not keep the longest one.
        foreach (int frames in new[] { 75, 125, 75 }) {
          clips.CaretClip = clips.Clips.First(c => c.FileName == (frames == 75 ? shorter : longer));
          Assert.Equal(frames, property.MediaDurationTimeCode.FrameNumber);
          // Cut-out in seconds: 75 / 25 = 3.000 and 125 / 25 = 5.000.
          Assert.Equal(frames / 25.0, property.MediaCutOutTime, 3);
          // The frame at the cut-out time must exist, so the ruler's end shows a real last frame.
          ISuperVidFrame last = media.Media.GetVideoFrame(property.MediaCutOutTime);
          Assert.NotNull(last);
          last.Close();
        }
      }
    }

    [Fact]
    public void AnalysisOfAClipWithNonSquarePixelsWarnsAndStops() {
      // setsar=16/15 gives a pixel aspect of about 1.0667 instead of square.
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=0.4:size=32x24:rate=25 -vf setsar=16/15 -pix_fmt yuv420p " + file) { UseShellExecute = false }).WaitForExit();
      using (var media = new MediaServiceComponent())
      using (var dialog = new FormAnalysis())
      using (var closer = new Timer { Interval = 200 }) {
        Assert.True(media.OpenFromPath(file));
        Assert.Equal(16.0 / 15.0, media.Media.VideoStreamInf.PixelAspectRatio.Rate, 4);
        bool warned = false;
        closer.Tick += delegate {
          // OpenForms is copied first, because closing a form while enumerating the live
          // collection would throw.
          foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
            if (open.GetType().Name.Contains("MessageBox")) {
              warned = true;
              open.Close();
            }
        };
        closer.Start();
        dialog.MediaService = media;
        dialog.SetTimeRange(TimeCode.FromRoundSeconds(0, 1, 25), media.Media.VideoStreamInf.Duration);
        // Nothing waits after Start, so the test expects the run to have finished by the time
        // Start returns.
        Call(dialog, "Start");
        Assert.True(warned);
        Assert.Equal(AppRibbonCalibrator.Localize.Txt_Status_Cancled_287BF6ABAAEE4AC9AB28E2C931E88D12, Get<KryptonLabel>(dialog, "statusText").Text);
      }
    }

    [Fact]
    public void AnalysisOfAVideoWithoutAGridFindsTooFewFramesAndAddsNoProfile() {
      using (var media = new MediaServiceComponent())
      using (var presets = new CameraIntrinsicPresetsComponent())
      using (var dialog = new FormAnalysis()) {
        // Ten frames of a test pattern with no calibration grid, so no frame counts as good.
        Assert.True(media.OpenFromPath(Clip("0.4")));
        int count = presets.Intrinsics.Count;
        dialog.MediaService = media;
        dialog.SetTimeRange(TimeCode.FromRoundSeconds(0, 1, 25), media.Media.VideoStreamInf.Duration);
        dialog.IntrinsicPresets = presets;
        Call(dialog, "Start");
        Assert.Equal(AppRibbonCalibrator.Localize.Txt_Status_InsufficientFrames_9B6C4706EF4C4A89A82335C943965F39, Get<KryptonLabel>(dialog, "statusText").Text);
        Assert.Equal("0", Get<KryptonLabel>(dialog, "goodFramesText").Text);
        Assert.False(Get<KryptonButton>(dialog, "okButton").Visible);
        // A failed analysis must leave the profile list as it was.
        Assert.Equal(count, presets.Intrinsics.Count);
      }
    }

    [Fact]
    public void UndistortRibbonRotatesTheCameraAndSetsTheExportQuality() {
      using (var form = new FormUndistortApp()) {
        var camera = Get<CameraIntrinsicComponent>(form, "CameraIntrinsic");
        var right = Get<KryptonRibbonGroupButton>(form, "rotateRightViewRibbonGroupButton");
        // Rotation stays off until media is open.
        Assert.False(right.Enabled);
        form.OpenMediaFiles(new[] { CalibTests.MakeClip("32x24") });
        right.PerformClick();
        // One right turn gives π/2. Two left turns would reach −π/2, and the test expects 3π/2, so
        // the roll is kept in [0, 2π).
        Assert.Equal(Math.PI / 2, camera.RollAngle, 4);
        Get<KryptonRibbonGroupButton>(form, "rotateLeftViewRibbonGroupButton").PerformClick();
        Get<KryptonRibbonGroupButton>(form, "rotateLeftViewRibbonGroupButton").PerformClick();
        Assert.Equal(3 * Math.PI / 2, camera.RollAngle, 4);

        Get<KryptonRibbonGroupComboBox>(form, "exportQualityRibbonGroupComboBox").SelectedIndex = 0;
        Assert.Equal(MediaTranscodeProfile.High, Get<ExportClipsComponent>(form, "ExportClipsService").Profile);
      }
    }

    [Fact]
    public void UndistortExportsTheSelectedClipCutToTwoSecondsWithoutALicence() {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      string source = Clip("3");
      using (var form = new FormUndistortApp()) {
        form.OpenMediaFiles(new[] { source });
        var clips = Get<ProjectClipsComponent>(form, "ProjectClipsService");
        clips.SelectedClips.Add(clips.CaretClip);
        var export = Get<ExportClipsComponent>(form, "ExportClipsService");
        export.TargetPathMode = ExportClipsComponent.TargetPathModeType.TargetDirectory;
        export.TargetDirectoryPath = dir;
        // Without a licence the export runs in tryout mode. The 3 s clip is then cut to 50 frames
        // (2 s at 25 fps), and "-tryout" is added to its name.
        export.TryoutMode = !CalibPA.CheckLiz();
        using (var dialog = new FormExport { ExportClipsService = export })
          Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        string target = Path.Combine(dir, Path.GetFileNameWithoutExtension(source) + "-tryout.mp4");
        Assert.Equal(new[] { target }, export.FinishedClips.Select(c => c.FileName).ToArray());
        Assert.True(Get<KryptonPage>(form, "exportedMediaPage").Visible);
        using (SuperMedia media = SuperMedia.FromPath(target))
          Assert.Equal(50, media.VideoStreamInf.Duration.FrameNumber);
      }
    }

    // While an export runs, the ribbon offers Stop and not Start; once it ends, the other way round.
    [Fact]
    public void UndistortRibbonOffersStopWhileAnExportRuns() {
      using (var form = new FormUndistortApp()) {
        form.OpenMediaFiles(new[] { CalibTests.MakeClip("32x24") });
        var clips = Get<ProjectClipsComponent>(form, "ProjectClipsService");
        clips.SelectedClips.Add(clips.CaretClip);
        var export = Get<ExportClipsComponent>(form, "ExportClipsService");
        export.TargetPathMode = ExportClipsComponent.TargetPathModeType.TargetDirectory;
        export.TargetDirectoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        var start = Get<KryptonRibbonGroupButton>(form, "startExportRibbonGroupButton");
        var stop = Get<KryptonRibbonGroupButton>(form, "stopExportRibbonGroupButton");
        // Both flags start at the opposite of the expected values, so the asserts fail if no
        // progress event ever fires.
        bool stopWhileRunning = false, startWhileRunning = true;
        export.ExportProgressChanged += (s, e) => { stopWhileRunning = stop.Enabled; startWhileRunning = start.Enabled; };
        using (var dialog = new FormExport { ExportClipsService = export })
          Assert.Equal(DialogResult.OK, dialog.ShowDialog());
        Assert.True(stopWhileRunning);
        Assert.False(startWhileRunning);
        Assert.False(stop.Enabled);
        Assert.True(start.Enabled);
      }
    }

    [Fact]
    public void UndistortExportsAtTheQualityChosenOnItsRibbon() {
      string source = CalibTests.MakeClip("160x120");
      var sizes = new System.Collections.Generic.List<long>();
      using (var form = new FormUndistortApp()) {
        form.OpenMediaFiles(new[] { source });
        var clips = Get<ProjectClipsComponent>(form, "ProjectClipsService");
        clips.SelectedClips.Add(clips.CaretClip);
        var export = Get<ExportClipsComponent>(form, "ExportClipsService");
        export.TargetPathMode = ExportClipsComponent.TargetPathModeType.TargetDirectory;
        foreach (int quality in new[] { 0, 2 }) {   // High, Low
          Get<KryptonRibbonGroupComboBox>(form, "exportQualityRibbonGroupComboBox").SelectedIndex = quality;
          // A fresh directory for each pass, so the second export cannot collide with the first.
          // FinishedClips must then hold only this run's clip.
          export.TargetDirectoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
          using (var dialog = new FormExport { ExportClipsService = export })
            Assert.Equal(DialogResult.OK, dialog.ShowDialog());
          sizes.Add(new FileInfo(export.FinishedClips.Single().FileName).Length);
        }
      }
      Assert.True(sizes[0] > sizes[1], "High " + sizes[0] + " bytes, Low " + sizes[1]);
    }

    [Fact]
    public void ProjectSavedWithItsClipsAndCameraOpensInANewWindow() {
      string source = CalibTests.MakeClip("32x24");
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
      // The first window is disposed before the second opens, so everything checked below comes
      // from the saved file.
      using (var form = new FormUndistortApp()) {
        form.OpenMediaFiles(new[] { source });
        // Expected to read back below as a cut-in value of 25.
        Get<ProjectClipsComponent>(form, "ProjectClipsService").CaretClip.CutInTimeCode = TimeCode.FromRoundSeconds(1, 1, 25);
        CameraIntrinsic lens = CameraIntrinsic.Zero;
        lens.Text = "Wide";
        lens.K1 = -0.25;
        Get<CameraIntrinsicComponent>(form, "CameraIntrinsic").Camera = lens;
        Call(form, "SaveProject", file);
      }
      using (var form = new FormUndistortApp()) {
        Call(form, "OpenProject", file);
        AVClip clip = Get<ProjectClipsComponent>(form, "ProjectClipsService").CaretClip;
        Assert.Equal(source, clip.FileName);
        Assert.Equal(25, clip.CutInTimeCode.Value);
        Assert.Equal(-0.25, Get<CameraIntrinsicComponent>(form, "CameraIntrinsic").Camera.K1);
        // The window title ends with " -- " and the project file's name without its extension.
        Assert.EndsWith(" -- " + Path.GetFileNameWithoutExtension(file), form.Text);
      }
    }
  }
}
