using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.Calib;
using melveLia.Calib.Krypton;
using melveLia.Medulla.SDK.CameraCalibrationClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// xUnit runs tests of one collection one after another, never in parallel with each other.
  /// </summary>
  [Collection("Engine")]
  public class CalibTests {
    /// <summary>
    /// A 2 s, 25 fps ffmpeg test pattern, so 50 frames; size is "WxH". ffmpeg must be on the PATH.
    /// A non-zero exit fails here rather than at a later open.
    /// </summary>
    internal static string MakeClip(string size) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=2:size=" + size + ":rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    /// <summary>
    /// Equal 1000 px focal lengths with the principal point at the centre of 1920x1080. Compared by
    /// value elsewhere, so Lens("Wide*") differs from Lens("Wide") only in its name.
    /// </summary>
    static CameraIntrinsic Lens(string name) {
      CameraIntrinsic c = CameraIntrinsic.Zero;
      c.Text = name;
      c.F1 = c.F2 = 1000;
      c.PX = 960; c.PY = 540;
      c.Resolution = new Size(1920, 1080);
      return c;
    }

    [Fact]
    public void FollowerEditsTheMastersIntrinsicAndPushesItToTheMediaService() {
      var master = new CameraIntrinsicComponent();
      var service = new CalibMediaServiceComponent();
      var follower = new CameraIntrinsicComponent { MasterIntrinsic = master, CalibMediaService = service };
      int changed = 0, units = 0;
      follower.CameraChanged += (s, e) => changed++;
      service.UnitChanged += (s, e) => units++;
      follower.Camera = Lens("Wide");
      follower.K1 = -0.25;
      Assert.Equal(-0.25, master.Camera.K1);
      Assert.Equal("Wide", follower.Text);
      // One change for the Camera assignment and one for K1. The service receives the master's
      // camera on each.
      Assert.Equal(2, changed);
      Assert.Equal(master.Camera, service.CameraIntrinsic);
      Assert.Equal(2, units);
      // Without a master the follower reads as CameraIntrinsic.Zero.
      follower.MasterIntrinsic = null;
      Assert.Equal(CameraIntrinsic.Zero, follower.Camera);
    }

    [Fact]
    public void IntrinsicRulesScaleToAResolutionAndWrapTheRollAngle() {
      // A factor of 2 doubles the focal length, so at half resolution F1 stays 1000 * 2 * 0.5 =
      // 1000. PX and PY halve to 480 and 270, and the aperture is 2·atan(960 / 2000).
      var c = new CameraIntrinsicComponent { Camera = Lens("Wide"), FocalDistanceFactor = 2 };
      CameraIntrinsic half = c.CameraIntrinsicFor(new Size(960, 540));
      Assert.Equal(480, half.PX, 6);
      Assert.Equal(270, half.PY, 6);
      Assert.Equal(1000, half.F1, 6);
      Assert.Equal(new Size(960, 540), half.Resolution);
      Assert.Equal(2 * Math.Atan(960 / 2000.0), c.Camera.AngularAperture, 6);
      // The roll is wrapped into [0, 2π): -0.5 becomes about 5.7832 and 7 becomes about 0.7168.
      // Four digits, as the value is a float.
      c.RollAngle = -0.5f;
      Assert.Equal(2 * Math.PI - 0.5, c.RollAngle, 4);
      c.RollAngle = 7f;
      Assert.Equal(7 - 2 * Math.PI, c.RollAngle, 4);
    }

    [Fact]
    public void PresetsKeepBuiltInsSaveOnlyUserProfilesAndSelectIntoTheCamera() {
      // The random folder is never created, so saving must also cope with a missing directory.
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "presets.xml");
      using (var container = new Container()) {
        var camera = new CameraIntrinsicComponent();
        var presets = new CameraIntrinsicPresetsComponent(container) { CurrentCameraIntrinsic = camera };
        // Counted first so that later checks look only past the built-in presets.
        int builtIn = presets.Intrinsics.Count;
        presets.AddAndSelect(Lens("Wide"));
        // Adding "Wide" a second time stores it as "Wide*". The built-in GoProHero is not appended
        // again, and the Remove below leaves the built-ins' count unchanged.
        presets.AddRange(new[] { Lens("Wide"), CameraIntrinsic.GoProHero });
        Assert.Equal(new[] { "Wide", "Wide*" }, presets.Names.Skip(builtIn).ToArray());
        Assert.Equal("Wide", camera.Text);
        presets.Remove(CameraIntrinsic.GoProHero.Text);
        Assert.Equal(builtIn + 2, presets.Intrinsics.Count);
        presets.SavePersistent(file);
        Assert.Equal(new[] { "Wide", "Wide*" }, CameraIntrinsicPresetsComponent.ReadPersistentFromFile(file).Select(c => c.Text).ToArray());

        var loaded = new CameraIntrinsicPresetsComponent(container);
        loaded.LoadPersistent(file);
        // Names match regardless of case; an unknown name selects index 0.
        loaded.SelectPresetByName("wide*");
        Assert.Equal(Lens("Wide*"), loaded.SelectedIntrinsic);
        loaded.SelectPresetByName("none");
        Assert.Equal(0, loaded.SelectedIndex);
      }
    }

    [Fact]
    public void FrameCharacterCachesAnalysedFramesAndWarnsOnSmallCoverage() {
      string file = MakeClip("64x48");
      using (MediaServiceComponent service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent()) {
        var fc = new FrameCharacterComponent { MediaProperty = property };
        fc.MediaService = service;
        property.MediaService = service;
        Assert.True(service.OpenMedia(service.CreateMedia(file), Guid.NewGuid()));
        ISuperVidFrame frame = service.Media.GetVideoFrame(0.5);
        CalibratorFrameCharacteristics found;
        // The call succeeds with a null result, yet the frame is still recorded as analysed.
        Assert.True(fc.TryGetFrameCharacteristics(frame, out found));
        Assert.Null(found);
        Assert.True(fc.ContainsFrame(frame.VideoFrameInf.TimeCode));
        frame.Close();

        // 72 corners as 12 columns by 6 rows, 4 px apart across and 6 px down: x runs 0..44, y
        // runs 0..30.
        var grid = new CalibratorFrameCharacteristics { TC = TimeCode.From(3, FrameRate.From(25, 1)), Ready = true,
          Corners = Enumerable.Range(0, 72).Select(i => new PointF(i % 12 * 4, i / 12 * 6)).ToArray() };
        fc.AddFrameCharacteristics(new[] { grid });
        // Outer corners in the order top-left, top-right, bottom-right, bottom-left.
        Assert.Equal(new[] { new PointF(0, 0), new PointF(44, 0), new PointF(44, 30), new PointF(0, 30) }, grid.ProjectionBoundPoints);
        Assert.Equal(RectangleF.FromLTRB(0, 0, 44, 30), grid.GridBounds);
        Assert.True(fc.GetWarnInfo().Warn);           // 44 of 64 pixels wide is under 70%
        // Moving the last corner widens the bounds to 60 of 64 px (about 94%) and 40 of 48 px
        // high, so the warning clears.
        grid.Corners[71] = new PointF(60, 40);
        Assert.False(fc.GetWarnInfo().Warn);
        fc.ClearCurrentMediaFrames();
        Assert.Empty(fc.Characteristics);
      }
    }

    [Fact]
    public void ProjectClipsSelectExportAndSerializeThroughTheProject() {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      string a = Path.Combine(dir, "a.mp4"), b = Path.Combine(dir, "b.mp4");
      using (var container = new Container()) {
        var clips = new ProjectClipsComponent(container);
        var export = new ExportClipsComponent(container) { ProjectClips = clips };
        // Each export clip gets a WritingItem, so no encoder runs.
        export.CreateExportClipItem += (s, e) => e.Item = new WritingItem();
        // The second "a" is a duplicate and is dropped, leaving two clips with the caret on the
        // first.
        clips.NewClips(new[] { a, b, a }, true, true);
        Assert.Equal(2, clips.Clips.Count);
        Assert.Equal(a, clips.CaretClip.FileName);
        Assert.Equal(2, export.Clips.Count);
        Assert.True(export.StartEnabled);

        // Removing the caret clip clears the caret. Only b stays selected and queued for export.
        clips.Clips.Remove(clips.CaretClip);
        Assert.Null(clips.CaretClip);
        Assert.Equal(new[] { b }, clips.SelectedClips.Select(c => c.FileName).ToArray());
        Assert.Single(export.Clips);

        export.Clips[0].VideoStreamInf = new VideoStreamInfo();
        export.Start();
        // The target is named after the source in the same folder: b.mp4 becomes b-defishr.jpg.
        Assert.Equal(new[] { Path.Combine(dir, "b-defishr.jpg") }, export.FinishedClips.Select(c => c.FileName).ToArray());

        var manager = new ProjectManagerComponent(container);
        var project = new DefaultProject();
        // The project must offer an AVClipCollection for the clips to serialize into.
        project.AddInterface(typeof(AVClipCollection), new AVClipCollection());
        manager.OpenProject(project);
        clips.ProjectManager = manager;
        clips.NewClips(new[] { a }, false, false);
        // Round trip through the project: after clearing, PostDeserialization restores order,
        // selection and caret.
        clips.PreSerialization();
        clips.Clips.Clear();
        clips.PostDeserialization();
        Assert.Equal(new[] { b, a }, clips.Clips.Select(c => c.FileName).ToArray());
        Assert.Equal(new[] { b }, clips.SelectedClips.Select(c => c.FileName).ToArray());
        Assert.Equal(b, clips.CaretClip.FileName);
      }
    }

    /// <summary>
    /// Writes its target at BeginExport, so a finished file exists. NextFrame returns true twice
    /// and then false; progress goes 1/3, 2/3, 1.
    /// </summary>
    class WritingItem : ExportClipItem {
      int frames;
      public override void Dispose() { }
      public override void BeginExport() { File.WriteAllText(TargetFileName, "frame"); }
      public override void FinishExport() { }
      public override bool NextFrame() { return ++frames < 3; }
      public override float GetProgress() { return frames / 3f; }
    }

    [Fact]
    public void RulerAndTimeCodeEditMoveTheMediaAndTheCuts() {
      string file = MakeClip("64x48");
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var ruler = new TimeRulerControl { MediaProperty = property, Size = new Size(216, 40) })
      using (var edit = new TimeCodeEditControl { MediaProperty = property }) {
        Assert.True(service.OpenMedia(service.CreateMedia(file), Guid.NewGuid()));
        Assert.True(property.Online);
        Assert.Equal(ruler.TimeToX(property.MediaCutInTime), ruler.TimeToX(ruler.CutIn.Time));
        // Ruler scale implied by these asserts: an 8 px margin each side leaves 200 px for the 2 s
        // clip, 100 px a second, so x 108 is 1 s.
        Click(ruler, 108);                               // the middle: one second
        Assert.Equal(1.0, property.MediaTime, 2);
        Assert.Equal("00:00:01:00", edit.Text);
        // x 8 is time 0, where the cut-in bob starts, and x 56 is (56 - 8) / 100 = 0.48 s.
        Click(ruler, 8, 56);                             // the cut-in bob, dragged to 0.48 s
        Assert.Equal(0.48, property.MediaCutInTime, 2);
        Assert.Equal(0.48, ruler.CutIn.Time, 2);

        // 1 s plus 12 frames at 25 fps: 1 + 12 / 25 = 1.48 s.
        edit.Text = "00:00:01:12";
        edit.ApplyText();
        Assert.Equal(1.48, property.MediaTime, 2);
        // Text that does not parse is rejected, and the edit falls back to the current media time.
        edit.Text = "no time";
        edit.ApplyText();
        Assert.Equal("00:00:01:12", edit.Text);
      }
    }

    /// <summary>
    /// Control's OnMouse* methods are protected, hence reflection. Left button, one click, y fixed
    /// at 5, no wheel.
    /// </summary>
    static void Mouse(Control c, string name, int x) {
      typeof(Control).GetMethod("OnMouse" + name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
        .Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, 5, 0) });
    }

    /// <summary>
    /// With a target x this is a drag: down at x, move to the target, and up there.
    /// </summary>
    static void Click(Control c, int x, int to = -1) {
      Mouse(c, "Down", x);
      if (to >= 0) Mouse(c, "Move", to);
      Mouse(c, "Up", to >= 0 ? to : x);
    }

    [Fact]
    public void CornerChartPlacesTheCornersOnItsGrid() {
      string file = MakeClip("64x48");
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var chart = new AVChartControl()) {
        var fc = new FrameCharacterComponent { MediaService = service, MediaProperty = property };
        Assert.True(service.OpenMedia(service.CreateMedia(file), Guid.NewGuid()));
        // The service is set between BeginInit and EndInit, as a designer sets ISupportInitialize
        // controls.
        chart.BeginInit();
        chart.FrameCharacterService = fc;
        chart.EndInit();
        // All 72 corners sit at the centre (32, 24) of the 64x48 clip.
        fc.AddFrameCharacteristics(new[] { new CalibratorFrameCharacteristics { TC = TimeCode.From(1, FrameRate.From(25, 1)), Ready = true,
          Corners = Enumerable.Repeat(new PointF(32, 24), 72).ToArray() } });
        var view = (melveLia.Math3D.Artless.ArtlessView)chart.Controls[0];
        var markers = view.Objects.Cast<melveLia.Math3D.Artless.ArtlessObject3D>().SelectMany(o => o.Contures)
          .Where(c => c.ContureType == melveLia.Math3D.Artless.ArtlessContureType.OverlayCube).SelectMany(c => c.Points).ToArray();
        Assert.Single(markers);                          // the middle cell, a frame's width being 2
        Assert.InRange(markers[0].X, 0f, 0.1f);
        Assert.InRange(markers[0].Y, 0f, 0.1f);
      }
    }

    [Fact]
    public void CalibrationGridShowsAChessboardOfTheCalibratorsGrid() {
      using (var grid = new CalibrationGridControl { BackColor = Color.White, Size = new Size(300, 180) })
      using (var bitmap = new Bitmap(300, 180))
      using (Graphics g = Graphics.FromImage(bitmap)) {
        typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
          .Invoke(grid, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 300, 180)) });
        Rectangle b = grid.SquareBounds;
        // The board is 13 by 7 squares, so the height must be exactly 7 sides. Top-left is black,
        // its right neighbour white, and just left of the board is the white background.
        int side = b.Width / 13;
        Assert.Equal(7 * side, b.Height);
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(b.X + side / 2, b.Y + side / 2).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(b.X + side * 3 / 2, b.Y + side / 2).ToArgb());
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(b.X - 2, b.Y + side / 2).ToArgb());
      }
    }

    [Fact]
    public void PlayControlPlaysAndStepsToTheCuts() {
      string file = MakeClip("32x24");
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var playback = new MediaPlaybackComponent { MediaPropertyService = property })
      using (var play = new PlayCtrlControl { MediaPlaybackService = playback }) {
        Assert.True(service.OpenMedia(service.CreateMedia(file), Guid.NewGuid()));
        var buttons = play.Controls[0].Controls.Cast<Control>().ToArray();
        Action<int> click = i => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
          .Invoke(buttons[i], new object[] { EventArgs.Empty });
        // Button 1 toggles play. While playing, button 2 is disabled, so playback is stopped
        // before stepping.
        click(1);
        Assert.True(playback.Playing);
        Assert.Equal("||", buttons[1].Text);
        Assert.False(buttons[2].Enabled);
        playback.Stop();
        click(2);
        Assert.Equal(property.MediaCutOutTime, property.MediaTime);
        click(0);
        Assert.Equal(property.MediaCutInTime, property.MediaTime);
        Assert.Equal(">", buttons[1].Text);
      }
    }

    [Fact]
    public void RibbonSettingsEditTheCameraAndResetToThePreset() {
      using (var container = new Container())
      using (var ribbon = new RibbonCameraSettingsControl()) {
        var camera = new CameraIntrinsicComponent();
        var presets = new CameraIntrinsicPresetsComponent(container) { CurrentCameraIntrinsic = camera };
        presets.AddAndSelect(Lens("Wide"));
        ribbon.CameraIntrinsicService = camera;
        ribbon.CameraIntrinsicPresets = presets;
        Func<string, object> field = name => typeof(RibbonCameraSettingsControl)
          .GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(ribbon);
        ((ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown)field("lensNumericUpDown")).Value = 15;
        Assert.Equal(1.5f, camera.FocalDistanceFactor);
        var reset = (Control)field("resetButton");
        // Reset is enabled only while the camera differs from the selected preset. Clicking it
        // restores the preset and disables it again.
        Assert.True(reset.Enabled);
        typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
          .Invoke(reset, new object[] { EventArgs.Empty });
        Assert.Equal(Lens("Wide"), camera.Camera);
        Assert.False(reset.Enabled);
      }
    }

    [Fact]
    public void ClipListShowsTheClipsAndChecksSelectThem() {
      using (var container = new Container())
      using (var list = new AVClipListViewControl { SelectionMode = AVClipListViewControl.SelectionModeTypes.Checked }) {
        var clips = new ProjectClipsComponent(container);
        list.ClipsService = clips;
        clips.NewClips(new[] { "/tmp/a.mp4", "/tmp/b.mp4" }, true, false);
        var view = (ListView)typeof(AVClipListViewControl).GetField("listView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(list);
        // Rows show the file name only. In Checked mode, checking a row selects its clip.
        Assert.Equal(new[] { "a.mp4", "b.mp4" }, view.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
        view.Items[1].Checked = true;
        Assert.Equal(new[] { "/tmp/b.mp4" }, clips.SelectedClips.Select(c => c.FileName).ToArray());
        clips.Clips.RemoveAt(0);
        Assert.Single(view.Items);
      }
    }

    [Fact]
    public void EmbeddedPlayerOpensItsClipAndPlaysOnClick() {
      string file = MakeClip("32x24");
      using (var player = new EmbeddedPlayerControl()) {
        player.Open(file);
        Assert.Equal(file, player.FileName);
        Control view = player.Controls[0];
        var click = typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        // Each click toggles playing.
        click.Invoke(view, new object[] { EventArgs.Empty });
        Assert.True(player.Playing);
        click.Invoke(view, new object[] { EventArgs.Empty });
        Assert.False(player.Playing);
      }
    }

    [Fact]
    public void ExportTranscoderWritesTheCutClip() {
      string source = MakeClip("32x24");
      string target = Path.ChangeExtension(source, ".out.mp4");
      using (var t = new melveLia.MedullaClr.MediaClr.SDKClr.CameraCalibrationClr.CalibExportTranscoder(Lens("Wide"), Guid.Empty, MediaTranscodeProfile.Medium) {
        SourceFileName = source, TargetFileName = target, CutIn = TimeCode.Disabled, CutOut = TimeCode.From(25, FrameRate.From(25, 1)) }) {
        Assert.True(t.Begin());
        while (t.NextFrame()) { }
        t.Finish();
        Assert.Equal(1f, t.GetProgress());
      }
      using (SuperMedia media = SuperMedia.FromPath(target))
        Assert.Equal(25, media.VideoStreamInf.Duration.FrameNumber);
    }

    [Fact]
    public void ActivationIsRefusedAndTheLicenceStaysUnheld() {
      var service = new CalibMediaServiceComponent();
      Assert.True(service.SetSerial("ABCDABCDABCDABCDABCDABCDAAP0") >= 0);
      Assert.True(service.StartAsyncValidating() >= 0);
      Assert.Equal(1, service.CheckAsyncValidating());
      Assert.Equal(1, service.GetPAStatus());
      // The same serial, grouped by dashes; no licence is held afterwards.
      Assert.False(CalibPA.AddSerial("ABCD-ABCD-ABCD-ABCD-ABCD-ABCD-AAP0"));
      Assert.False(CalibPA.CheckLiz());
    }

    [Fact]
    public void UnlockFormTakesItsPurchaseTextsFromTheConfigFile() {
      string file = Path.GetTempFileName();
      File.WriteAllText(file, "<Unlock><PurchaseTitle>Buy it</PurchaseTitle></Unlock>");
      using (var form = new FormUnlock()) {
        form.LoadConfigFrom(file);
        Assert.Equal("Buy it", form.PurchaseTitle);
        // The config supplies no link text, so the localized default stays.
        Assert.Equal(melveLia.Calib.Krypton.Localize.Txt_Button_ClickEnterShop_B5D75A34529E47648D51453DE2D23DCA, form.PurchaseLinkText);
      }
    }

    [Fact]
    public void CameraSettingsControlsReadTheirOriginsFromTheirResources() {
      using (var ribbon = new RibbonCameraSettingsControl())
      using (var chart = new DistortionCharacteristicControl()) {
        var inner = (CameraSettingsControl)chart.Controls[0];
        Assert.Equal(new PointF(2, 0), inner.CameraOrigin);
        Assert.Equal(new PointF(-3, 0), inner.CanvasOrigin);
      }
      var converter = new PointFConverter();
      // Points are written "x;y".
      Assert.Equal(new PointF(-3, 0.5f), converter.ConvertFrom("-3;0.5"));
      Assert.Equal("2;0", converter.ConvertToString(new PointF(2, 0)));
    }
  }
}
