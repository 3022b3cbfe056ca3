using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using melveLia.MedullaClr.MediaClr.Service;
using VideoTriumviratApp;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// Tests in one xUnit collection never run side by side, and these tests change static state
  /// shared with the other tests in "Engine".
  /// </summary>
  [Collection("Engine")]
  public class VidTriAppTests : IDisposable {
    // the program runs as a program, not in a designer; the calibration licence it carries
    // for its own process is given back for the other tests
    readonly int designer = melveLia.MedullaClr.Medulla._IsInDesigner;
    /// <summary>
    /// xUnit makes a new instance for every test, so this constructor and Dispose run around each
    /// fact.
    /// </summary>
    public VidTriAppTests() { melveLia.MedullaClr.Medulla._IsInDesigner = -1; }
    public void Dispose() {
      melveLia.MedullaClr.Medulla._IsInDesigner = designer;
      melveLia.SDK.CameraCalibrationClr.CalibPA.AlwaysLicensed = false;
    }

    /// <summary>
    /// A 32x24 test pattern at 25 fps, so a clip has seconds × 25 frames (3 s gives the 75 frames
    /// checked in the export test).
    /// </summary>
    internal static string MakeClip(int seconds) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=" + seconds + ":size=32x24:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      // A missing or failing ffmpeg fails the test here, not later at a confusing assert.
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    /// <summary>
    /// Reads a private field by name; if the form renames it, GetField returns null and this throws
    /// NullReferenceException.
    /// </summary>
    static T Field<T>(FormVideoTriumviratApp form, string name) {
      return (T)typeof(FormVideoTriumviratApp).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
    }

    /// <summary>
    /// Calls a private event handler as its event would; an exception inside it arrives wrapped in
    /// TargetInvocationException.
    /// </summary>
    static void Invoke(FormVideoTriumviratApp form, string name, object sender) {
      typeof(FormVideoTriumviratApp).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { sender, EventArgs.Empty });
    }

    /// <summary>
    /// Depth first through the control tree; returns the first Button with that text, or null if
    /// there is none.
    /// </summary>
    static Button Find(Control root, string text) {
      foreach (Control c in root.Controls) {
        if (c is Button && c.Text == text) return (Button)c;
        Button found = Find(c, text);
        if (found != null) return found;
      }
      return null;
    }

    /// <summary>
    /// The main window as the program opens it, its tryout prompt held back (that is its own job).
    /// </summary>
    static FormVideoTriumviratApp Open() {
      var form = new FormVideoTriumviratApp();
      form.Show();
      // Stopped before any message is pumped, so the timer cannot tick in the DoEvents below or
      // later in the test.
      Field<Timer>(form, "mUnlockDelayTimer").Stop();
      Application.DoEvents();
      return form;
    }

    [Fact]
    public void MainFormShowsItsClipInTheStatusBarAndTheRibbonsClearEmptiesTheBin() {
      string clip = MakeClip(2);
      using (FormVideoTriumviratApp form = Open()) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        bin.AddMediaRange(new[] { clip });
        // The status label is read only after Refresh and a pass of the message queue; "32x24" is
        // the size MakeClip writes.
        Field<melveLia.VidTriService.VidTriMediaServiceComponent>(form, "vidTriMediaService").Refresh();
        Application.DoEvents();
        Assert.Contains("32x24", Field<ToolStripStatusLabel>(form, "videoFormatToolStripStatusLabel").Text);

        // The button is looked up by the ribbon button's first text line and clicked as a user
        // would.
        Button clear = Find(form, Field<KryptonRibbonGroupButton>(form, "mediaClearRibbonGroupButton").TextLine1);
        clear.PerformClick();
        Assert.Empty(bin.BinClips);
      }
    }

    [Fact]
    public void AnotherClipChosenInTheBinShowsItsOwnFrame() {
      Func<string, string> clip = colour => {
        string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
        Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i color=c=" + colour + ":size=32x24:duration=1 -pix_fmt yuv420p " + file) { UseShellExecute = false }).WaitForExit();
        return file;
      };
      using (FormVideoTriumviratApp form = Open()) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        bin.AddMediaRange(new[] { clip("red"), clip("blue") });
        var view = Field<melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl>(form, "frameView");
        foreach (int i in new[] { 0, 1 }) {
          bin.CaretClip = bin.BinClips[i];   // as a click in the bin's list sets it
          System.Drawing.Color c = Shown(view);
          // The first clip is red and the second blue, so each must show its own dominant channel;
          // the colour is the failure message.
          Assert.True(i == 0 ? c.R > 200 && c.B < 50 : c.B > 200 && c.R < 50, c.ToString());
        }
      }
    }

    /// <summary>
    /// The colour at the middle of the frame view, half a second on.
    /// </summary>
    static System.Drawing.Color Shown(Control view) {
      var watch = Stopwatch.StartNew();
      // Pumps messages for half a second in 10 ms steps, so the view can decode and paint the
      // caret clip's frame before the capture.
      while (watch.ElapsedMilliseconds < 500) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
      var shot = new System.Drawing.Bitmap(view.Width, view.Height);
      view.DrawToBitmap(shot, new System.Drawing.Rectangle(0, 0, shot.Width, shot.Height));
      // The centre pixel, e.g. (320, 240) for a 640x480 view, away from any border.
      return shot.GetPixel(shot.Width / 2, shot.Height / 2);
    }

    static string MakePicture(string suffix, string size) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + suffix);
      // One frame (-frames:v 1) of plain blue; ffmpeg picks the picture format from the suffix.
      Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i color=c=blue:size=" + size + " -frames:v 1 " + file) { UseShellExecute = false }).WaitForExit();
      return file;
    }

    [Fact]
    public void APictureAmongTheClipsGoesIntoTheBinWithThem() {
      using (FormVideoTriumviratApp form = Open()) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        bin.AddMediaRange(new[] { MakePicture(".png", "32x24"), MakeClip(1) });
        Assert.Equal(2, bin.BinClips.Count);
      }
    }

    [Fact]
    public void AJpegInTheBinShowsItsPicture() {
      // past ffmpeg's 2 KiB probe, as a photo is, a JPEG is read as a picture file by its name
      using (FormVideoTriumviratApp form = Open()) {
        Field<MediaBinComponent>(form, "mediaBinSource").AddMediaRange(new[] { MakePicture(".jpg", "1280x720") });
        System.Drawing.Color c = Shown(Field<melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl>(form, "frameView"));
        Assert.True(c.B > 200 && c.R < 50, c.ToString());
      }
    }

    [Fact]
    public void PlayingAClipPaintsTheFramesOfItsTimeCode() {
      using (FormVideoTriumviratApp form = Open()) {
        Field<MediaBinComponent>(form, "mediaBinSource").AddMediaRange(new[] { MakeClip(5) });
        Field<melveLia.VidTriService.VidTriMediaServiceComponent>(form, "vidTriMediaService").Refresh();
        Application.DoEvents();
        var property = Field<MediaPropertyComponent>(form, "mediaProperty");
        var view = Field<melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl>(form, "frameView");
        // The view's last painted frame, read by reflection; its Time property is compared with
        // the time code.
        FieldInfo painted = view.GetType().GetField("PlaybackDisplayPFrame", BindingFlags.Instance | BindingFlags.NonPublic);
        Field<MediaPlaybackComponent>(form, "mediaPlayback").Play();
        // how far the frame painted last is behind the time code, from the clip's second 1 to 3
        // (a second and more with a decoder that does not keep pace; a few frames when it does,
        // more on a loaded machine)
        var behind = new System.Collections.Generic.List<double>();
        // Stops when playback ends or the time code reaches 3 s, sampling about every 20 ms.
        while (property.Playing && property.MediaTime < 3) {
          Application.DoEvents();
          System.Threading.Thread.Sleep(20);
          object frame = painted.GetValue(view);
          // Null until the first frame is painted; samples before second 1 are left out.
          if (frame != null && property.MediaTime >= 1)
            behind.Add(property.MediaTime - (double)frame.GetType().GetProperty("Time").GetValue(frame));
        }
        // Sorting and taking the middle sample gives the median (50 samples give behind[25]), so a
        // few slow samples do not fail the test.
        behind.Sort();
        // Checked first, so an empty list fails here and not with an index error below.
        Assert.NotEmpty(behind);
        Assert.True(behind[behind.Count / 2] < 0.6, "the picture is " + behind[behind.Count / 2] + " s behind the time code");
      }
    }

    [Fact]
    public void SplitViewExportWritesTheWholeClipAndListsItAsExported() {
      string clip = MakeClip(3);
      string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(folder);
      using (FormVideoTriumviratApp form = Open()) {
        Field<MediaBinComponent>(form, "mediaBinSource").AddMediaRange(new[] { clip });
        var transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        transcode.TargetDirectoryPath = folder;
        // Sends the output to TargetDirectoryPath; the folder is checked against the written file
        // below.
        transcode.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
        // The horizontal split button is passed as sender, as its own click would pass it.
        Invoke(form, "splitscreenRibbonButton_Click", Field<KryptonRibbonGroupButton>(form, "viewHrzSplitRibbonGroupButton"));
        Invoke(form, "startExportRibbonGroupButton_Click", null);

        Assert.False(transcode.TryoutMode);
        MediaBinComponent target = Field<MediaBinComponent>(form, "mediaBinTarget");
        Assert.Single(target.BinClips);
        string written = target.BinClips[0].GetFullFileName();
        Assert.Equal(folder, Path.GetDirectoryName(written));
        using (var media = melveLia.MedullaClr.MediaClr.SuperMedia.FromPath(written))
          Assert.Equal(75, media.VideoStreamInf.Duration.FrameNumber);
        Assert.NotNull(Field<Form>(form, "mExportedMediaForm"));
      }
    }

    /// <summary>
    /// Exports into a new folder each call and returns the total size in bytes of the target bin's
    /// files.
    /// </summary>
    static long ExportInto(FormVideoTriumviratApp form) {
      var transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
      transcode.TargetDirectoryPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(transcode.TargetDirectoryPath);
      transcode.TargetPathMode = MediaTranscodeServiceComponent.TargetPathModeType.ExtraTragetPath;
      Invoke(form, "splitscreenRibbonButton_Click", Field<KryptonRibbonGroupButton>(form, "viewHrzSplitRibbonGroupButton"));
      Invoke(form, "startExportRibbonGroupButton_Click", null);
      return Field<MediaBinComponent>(form, "mediaBinTarget").BinClips.Sum(c => new FileInfo(c.GetFullFileName()).Length);
    }

    [Fact]
    public void EachExportQualityGivesTheProfileItNamesAndHighEncodesLarger() {
      string clip = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i testsrc2=duration=1:size=160x120:rate=25 -pix_fmt yuv420p " + clip) { UseShellExecute = false }).WaitForExit();
      using (FormVideoTriumviratApp form = Open()) {
        Field<MediaBinComponent>(form, "mediaBinSource").AddMediaRange(new[] { clip });
        var quality = Field<KryptonRibbonGroupComboBox>(form, "exportQualityRibbonGroupComboBox");
        var transcode = Field<MediaTranscodeServiceComponent>(form, "mediaTranscodeService");
        // Index 0 must select High and index 2 Low; the profile follows the combo box's selection.
        quality.SelectedIndex = 0;
        Assert.Equal(MediaTranscodeProfile.High, transcode.Profile);
        long high = ExportInto(form);
        quality.SelectedIndex = 2;
        Assert.Equal(MediaTranscodeProfile.Low, transcode.Profile);
        // Strictly larger: equal sizes fail.
        Assert.True(high > ExportInto(form));
      }
    }

    [Fact]
    public void ProgramCarriesItsNameAndVersionForTheAboutBoxAndTitle() {
      Assembly program = typeof(FormVideoTriumviratApp).Assembly;
      Assert.Equal("melveLia VideoTriumvirat", program.GetCustomAttribute<AssemblyProductAttribute>().Product);
      Assert.Equal(new Version(1, 0, 0, 0), program.GetName().Version);
    }

    [Fact]
    public void ExportedMediaListShowsEachFilesDurationAndResolution() {
      using (FormVideoTriumviratApp form = Open()) {
        Field<MediaBinComponent>(form, "mediaBinSource").AddMediaRange(new[] { MakeClip(2), MakeClip(1) });
        ExportInto(form);
        ListView list = FindControl<ListView>(Field<Form>(form, "mExportedMediaForm"));
        Assert.Equal(2, list.Items.Count);
        foreach (ListViewItem item in list.Items) {
          // Column 2 holds the resolution with spaces, unlike the status bar's "32x24".
          Assert.Equal("32 x 24", item.SubItems[2].Text);
          Assert.NotEqual(System.Drawing.Color.Gray, item.ForeColor);
        }
        // Column 1 holds the duration as hh:mm:ss:ff, in the order the clips were added: 2 s, then
        // 1 s.
        Assert.Equal(new[] { "00:00:02:00", "00:00:01:00" }, list.Items.Cast<ListViewItem>().Select(i => i.SubItems[1].Text).ToArray());
      }
    }

    /// <summary>
    /// Depth first; a child is checked before its descendants; null if no control of type T is
    /// found.
    /// </summary>
    static T FindControl<T>(Control root) where T : Control {
      foreach (Control c in root.Controls) {
        T found = c as T ?? FindControl<T>(c);
        if (found != null) return found;
      }
      return null;
    }

    [Fact]
    public void AChosenLookSetsTheSlidersAndStabilizingAnalysesTheClipFirst() {
      string clip = MakeClip(1);
      using (FormVideoTriumviratApp form = Open()) {
        var bin = Field<MediaBinComponent>(form, "mediaBinSource");
        bin.AddMediaRange(new[] { clip });
        // Look 2 must give contrast 0.2 and saturation -0.15 exactly, since floats are compared as
        // they are.
        Field<KryptonRibbonGroupGallery>(form, "looksRibbonGroupGallery").SelectedIndex = 2;
        Assert.Equal(0.2f, Field<melveLia.VidTriUI.FilterCBSSliderControl>(form, "filterContrastSlider").Value);
        Assert.Equal(-0.15f, Field<melveLia.VidTriUI.FilterCBSSliderControl>(form, "filterSaturationSlider").Value);

        var mercalli = Field<melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliMediaServiceComponent>(form, "mercalliMediaService");
        var stabilizer = Field<melveLia.Medulla.SDK.Mercalli.MercalliServiceClr.MercalliProjectServiceComponent>(form, "mercalliProjectService");
        var analysing = new System.Collections.Generic.List<bool>();
        // Subscribed before the check box is set, so both the start and the end of the analysis
        // are recorded.
        mercalli.AnalyzingChanged += (s, e) => analysing.Add(mercalli.Analyzing);
        Field<KryptonRibbonGroupCheckBox>(form, "stabilizeRibbonGroupCheckBox").Checked = true;
        Assert.True(Field<melveLia.VidTriService.VidTriMediaServiceComponent>(form, "vidTriMediaService").StabilizeEnabled);
        // stabilising on, and no analysis due any more: the analysis ran before the check returned
        Assert.True(mercalli.OperationEnabled);
        Assert.False(stabilizer.AnalysisRequired(bin.CaretClip, mercalli.AnalyzeRangeMode));
        Assert.Equal(new[] { true, false }, analysing);   // the analysis was told while it ran, and its end
      }
    }
  }
}
