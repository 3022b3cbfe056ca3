/*
 * Exercises the deshaking workflow and its controls on real media. Each workflow test renders a
 * one-second clip with ffmpeg and wires the components as the program does. It then drives them
 * through open, analysis, preview or export, pumping the Windows message loop so that timer-driven
 * progress and completion events can arrive. The static constructor loads a minimal observer
 * protocol once, before the first test of the class runs. The remaining tests call helpers and
 * controls directly: quarter-turn rotation, slider hit mapping, LED cell text, tachometer
 * thresholding, and the message filters for click blocking and hot keys.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using DirectShowLib.Conversion;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;
using Xunit;

namespace Games.Tests {
  public class MercalliTests {
    static MercalliTests() {
      // Graph builders protocol into the default observer: load one as the program does.
      string protocol = Path.GetTempFileName();
      // A minimal protocol with a single sequence whose text is Root.
      File.WriteAllText(protocol, "<Observer><Sequences><ObserverSequence><Text>Root</Text></ObserverSequence></Sequences></Observer>");
      Observer.Default.ReplaceByLoadFromFile(protocol);
    }

    /// <summary>
    /// Renders a one-second 160x120 test pattern at 25 fps, which is 25 frames, into a fresh temp
    /// file ending in the given suffix. ffmpeg picks the container from that suffix, and it must be
    /// found on the PATH because shell execution is off.
    /// </summary>
    static string MakeClip(string name) {
      // A random name for each call keeps clips from separate tests and runs apart.
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + name);
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=160x120:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      // Waiting is needed before ExitCode can be read, and it also guarantees the file is fully
      // written before a workflow opens it.
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    /// <summary>
    /// Polls done while letting the message queue run, so Windows Forms timers and posted events
    /// fire on this thread. It returns once done is true or the time is up, and it never fails by
    /// itself, so callers assert afterwards. At 20 ms a round, 15 seconds allows about 750 rounds.
    /// </summary>
    static void PumpUntil(Func<bool> done, int seconds) {
      Stopwatch sw = Stopwatch.StartNew();
      while (!done() && sw.Elapsed.TotalSeconds < seconds) {
        Application.DoEvents();
        System.Threading.Thread.Sleep(20);
      }
    }

    // The components of the workflow, linked as the program links them.
    sealed class Workflow : IDisposable {
      /// <summary>
      /// Owns every component created below, so disposing the container disposes them all, graphs
      /// included.
      /// </summary>
      public readonly Container Container = new Container();
      public readonly MercalliBaseFilterComponent Mercalli;
      public readonly FilterGraphComponent FilterGraph;
      public readonly AnalysisComponent Analysis;
      public readonly DeshakeComponent Deshake;
      public readonly ExportComponent Export;
      public readonly WorkflowComponent Flow;

      /// <summary>
      /// Each component is created after the ones it is handed, so no property is ever set to a
      /// component that does not exist yet.
      /// </summary>
      public Workflow() {
        // The components follow their graphs with Windows Forms timers, which tick only on a
        // thread with a message queue, as a program's UI thread has.
        Application.DoEvents();
        Mercalli = new MercalliBaseFilterComponent(Container);
        FilterGraph = new FilterGraphComponent(Container) { MercalliComponent = Mercalli };
        Analysis = new AnalysisComponent(Container) { FilterGraphComponent = FilterGraph, Deshaker = Mercalli };
        Deshake = new DeshakeComponent(Container) { FilterGraphComponent = FilterGraph };
        Export = new ExportComponent(Container) { FilterGraphComponent = FilterGraph };
        // The workflow component is the one the tests drive, and it reaches the others through
        // these links.
        Flow = new WorkflowComponent(Container) { Mercalli = Mercalli, FilterGraphComponent = FilterGraph, Analysis = Analysis, Deshake = Deshake, Export = Export };
      }

      public void Dispose() { Container.Dispose(); }
    }

    /// <summary>
    /// Main path: open asks for analysis, analysis runs and raises Analized uncancelled, and
    /// switching to Deshake replaces the analysis graph with a preview graph that plays through the
    /// filter.
    /// </summary>
    [Fact]
    public void WorkflowAnalysesAClipThroughTheFilterThenPreviewsIt() {
      string clip = MakeClip(".mp4");
      using (var w = new Workflow()) {
        CancelEventArgs analized = null;
        w.Flow.Analized += (s, e) => analized = e;
        w.Flow.OpenMedia(clip);
        Assert.True(w.Flow.AnalysisRequired);

        w.Flow.PerformAnalysis();
        Assert.Equal(WorkflowStatus.Analysis, w.Flow.Status);
        Assert.True(w.Analysis.Running);
        // These match what MakeClip rendered: 1 s, 25 fps and 160x120. Duration is rounded to one
        // decimal and fps to a whole number, so small reporting differences pass.
        Assert.Equal(1M, Math.Round(w.Analysis.Graph.DurationTime, 1));
        Assert.Equal(25M, Math.Round(w.Analysis.Graph.Fps));
        Assert.Equal(new System.Drawing.Size(160, 120), w.Analysis.Graph.PixelVideoSize);
        // Analysis finishes asynchronously, so Analized is only seen after the message loop has
        // run.
        PumpUntil(() => analized != null, 15);

        Assert.NotNull(analized);
        Assert.False(analized.Cancel);
        // At least 20 of the clip's 25 frames must have been analysed.
        Assert.True(w.Analysis.AnalysedFrames >= 20);
        Assert.True(w.Flow.DeshakeAvailable);
        Assert.False(w.Flow.AnalysisRequired);

        w.Flow.ActivateStatus(WorkflowStatus.Deshake);
        Assert.Equal(WorkflowStatus.Deshake, w.Flow.Status);
        Assert.NotNull(w.Deshake.Graph);
        // Only one graph is open at a time: the analysis graph is gone once the preview graph
        // exists.
        Assert.Null(w.Analysis.Graph);
        Assert.False(w.Deshake.DeshakeDesc.Bypass);

        // The preview plays through the filter; the position follows.
        Assert.True(w.Deshake.IsPlayPossible);
        w.Deshake.Play();
        // 0.3 s is about 7.5 frames at 25 fps, so playback has clearly advanced.
        PumpUntil(() => w.Deshake.CurrentTime > 0.3M, 5);
        Assert.True(w.Deshake.Playing);
        w.Deshake.Pause();
        Assert.True(w.Deshake.CurrentTime > 0.3M);
        Assert.False(w.Deshake.Playing);
      }
    }
    /// <summary>
    /// Cancelling right after the start: Analized arrives with Cancel set without any pumping, the
    /// status is AnalysisCancled, and nothing counts as analysed.
    /// </summary>
    [Fact]
    public void CancelledAnalysisLeavesNoDeshakeAndStillRequiresAnalysis() {
      string clip = MakeClip(".mp4");
      using (var w = new Workflow()) {
        CancelEventArgs analized = null;
        w.Flow.Analized += (s, e) => analized = e;
        w.Flow.OpenMedia(clip);
        w.Flow.PerformAnalysis();
        w.Flow.Cancel();

        Assert.Equal(WorkflowStatus.AnalysisCancled, w.Flow.Status);
        Assert.False(w.Analysis.Running);
        Assert.True(analized.Cancel);
        Assert.False(w.Flow.DeshakeAvailable);
        Assert.True(w.Flow.AnalysisRequired);
        // Without an analysis the preview opens in bypass.
        w.Flow.ActivateStatus(WorkflowStatus.Deshake);
        Assert.True(w.Deshake.DeshakeDesc.Bypass);
      }
    }

    /// <summary>
    /// The first attempt throws and leaves the workflow Initial. Once an AnalysisFailedOnStartup
    /// handler sets Cancel, the same call returns quietly with no graph and nothing running.
    /// </summary>
    [Fact]
    public void AnalysisOfAnUnreadableFileFailsUnlessAHandlerTakesTheFailureOver() {
      string notMedia = Path.GetTempFileName();
      File.WriteAllText(notMedia, "no video");
      using (var w = new Workflow()) {
        w.Flow.OpenMedia(notMedia);
        Assert.ThrowsAny<Exception>(() => w.Flow.PerformAnalysis());
        Assert.Equal(WorkflowStatus.Initial, w.Flow.Status);

        w.Analysis.AnalysisFailedOnStartup += (s, e) => e.Cancel = true;
        w.Flow.PerformAnalysis();
        Assert.Null(w.Analysis.Graph);
        Assert.False(w.Analysis.Running);
      }
    }

    /// <summary>
    /// Picks the exporter whose Suffix is avi and runs the export through the filter, waiting up to
    /// 20 s for Completed. ffprobe then checks the written file.
    /// </summary>
    [Fact]
    public void WorkflowExportsTheClipThroughTheFilterIntoTheSelectedFormat() {
      string clip = MakeClip(".mp4");
      using (var w = new Workflow()) {
        w.Flow.OpenMedia(clip);
        w.Export.SelectedExporter = w.Export.AvailableExporters.Find(e => e.Suffix == "avi");
        w.Export.ExportFileName = Path.ChangeExtension(clip, ".export.avi");

        bool completed = false;
        w.Export.Completed += (s, e) => completed = true;
        w.Flow.PerformAndStartExport();
        Assert.Equal(WorkflowStatus.Export, w.Flow.Status);
        Assert.True(w.Export.ExportGraphAvailable);
        Assert.True(w.Export.Running);
        PumpUntil(() => completed, 20);

        Assert.False(w.Export.Running);
        // The file is there now: replacing it is asked for, and a refusal keeps it.
        w.Export.OverwriteFile += (s, e) => e.Cancel = true;
        Assert.False(w.Export.CheckOverwrite());
        // ffprobe prints one csv line per stream, as codec_type,width. "video,160" therefore means
        // exactly one stream: video at the clip's width.
        var probe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_type,width -of csv=p=0 " + w.Export.ExportFileName) { UseShellExecute = false, RedirectStandardOutput = true });
        string streams = probe.StandardOutput.ReadToEnd().Trim();
        probe.WaitForExit();
        Assert.Equal("video,160", streams);
      }
    }

    // The export page is unlinked from its export component by setting null.
    [Fact]
    public void ExportPageUnlinksFromItsExportComponent() {
      using (var w = new Workflow())
      using (var page = new melveLia.Mercalli.UI.KryptonExportMediaFileControl { ExportComponent = w.Export }) {
        page.ExportComponent = null;
        Assert.Null(page.ExportComponent);
      }
    }

    /// <summary>
    /// Opening the filter connects the profile component, and the test expects profile ID 35 both
    /// as ProfileID and as the selected item. Setters write through to the filter's ActiveProfile
    /// at once, while SettingsChanged is delivered later through the message loop.
    /// </summary>
    [Fact]
    public void ProfileSettingsReachTheFiltersActiveProfile() {
      // As in Workflow, the message loop is run once before components that rely on Windows Forms
      // timers are created.
      Application.DoEvents();
      using (var container = new Container()) {
        var mercalli = new MercalliBaseFilterComponent(container);
        var profile = new ProfileComponent(container) { Mercalli = mercalli };
        int settingsChanged = 0;
        profile.SettingsChanged += (s, e) => settingsChanged++;
        Assert.True(mercalli.Open());
        Assert.True(profile.Connected);
        Assert.Equal(35, profile.ProfileID);
        Assert.Equal(35, profile.SelectedItem.ID);

        // Resetting the counter means only changes made by the two setters below are counted.
        settingsChanged = 0;
        profile.TranslationSmoothing = 0.7f;
        profile.Border = BorderMode.Crop;
        float smoothing;
        BorderMode border;
        mercalli.ActiveProfile.get_TranslationSmoothing(out smoothing);
        mercalli.ActiveProfile.get_BorderMode(out border);
        Assert.Equal(0.7f, smoothing);
        Assert.Equal(BorderMode.Crop, border);
        // SettingsChanged is not raised inside the setters, so it is waited for.
        PumpUntil(() => settingsChanged > 0, 5);
        Assert.True(settingsChanged > 0);
      }
    }

    /// <summary>
    /// Turn steps a rotation forward by quarter turns and wraps from 270 back to 0. The test
    /// expects Undef to be treated as 0.
    /// </summary>
    [Fact]
    public void ViewRotationTurnsByQuarters() {
      Assert.Equal(ViewRotation.Deg_90, TransformComponent.Turn(ViewRotation.Deg_0, 1));
      Assert.Equal(ViewRotation.Deg_0, TransformComponent.Turn(ViewRotation.Deg_270, 1));
      Assert.Equal(ViewRotation.Deg_270, TransformComponent.Turn(ViewRotation.Deg_0, 3));
      Assert.Equal(ViewRotation.Deg_270, TransformComponent.Turn(ViewRotation.Undef, 3));
    }
    /// <summary>
    /// ValueAt maps a point linearly onto Minimum..Maximum along the track and clamps points beyond
    /// either end. For example, x 60 is 50 of the 100 px that start at x 10, which gives 50.
    /// </summary>
    [Fact]
    public void ValueSliderTakesTheValueAtThePlaceClickedWithinItsRange() {
      using (var slider = new melveLia.UI.Controls.ValueSliderControl { Size = new System.Drawing.Size(120, 20), ButtonSize = new System.Drawing.Size(20, 12), Minimum = 0, Maximum = 100 }) {
        int changes = 0;
        slider.ValueChanged += (s, e) => changes++;
        // The track runs between the button's half widths: x 10 to 110.
        Assert.Equal(50M, slider.ValueAt(new System.Drawing.Point(60, 10)));
        Assert.Equal(0M, slider.ValueAt(new System.Drawing.Point(-5, 10)));
        Assert.Equal(100M, slider.ValueAt(new System.Drawing.Point(300, 10)));
        // Value is clamped to Maximum, so 150 is stored as 100 and raises one ValueChanged.
        // Assigning 100 again changes nothing and raises none.
        slider.Value = 150;
        Assert.Equal(100M, slider.Value);
        slider.Value = 100;
        Assert.Equal(1, changes);
        slider.Orientation = Orientation.Vertical;
        // With height 112 and button height 12, the track runs from y 6 to 106. y 31 is 25 px
        // below the top, which is 25 below the maximum, giving 75.
        slider.Size = new System.Drawing.Size(20, 112);
        // A vertical slider has its minimum at the bottom: y 6 to 106.
        Assert.Equal(75M, slider.ValueAt(new System.Drawing.Point(10, 31)));
      }
    }

    /// <summary>
    /// CellText fits Text into TotalCharCount cells. Left alignment pads on the right, right
    /// alignment pads on the left, and longer text keeps its last characters, so "1234" in 3 cells
    /// becomes "234". SegmentMask gives the bits lit for a character, with none for a space.
    /// </summary>
    [Fact]
    public void LedUnitShowsItsLastCharactersAlignedAndLightsTheDigitsSegments() {
      using (var led = new melveLia.Mercalli.UI.SegmLedUnitControl { TotalCharCount = 3, Text = "7" }) {
        Assert.Equal("7  ", led.CellText());
        led.TextAlignment = melveLia.Mercalli.UI.SegmLedUnitControl.Alignment.Right;
        Assert.Equal("  7", led.CellText());
        led.Text = "1234";
        Assert.Equal("234", led.CellText());
      }
      Assert.Equal(0x7F, melveLia.Mercalli.UI.SegmLedUnitControl.SegmentMask('8'));
      Assert.Equal(0x06, melveLia.Mercalli.UI.SegmLedUnitControl.SegmentMask('1'));
      Assert.Equal(0x40, melveLia.Mercalli.UI.SegmLedUnitControl.SegmentMask('-'));
      Assert.Equal(0, melveLia.Mercalli.UI.SegmLedUnitControl.SegmentMask(' '));
    }

    /// <summary>
    /// A change smaller than ThresholdPercent of the range is ignored: 3 % of 150 is 4.5, so 22
    /// keeps 20 while 30 is taken. ValueToAngle maps 0..150 onto 135..405 degrees and clamps values
    /// above the maximum to 405.
    /// </summary>
    [Fact]
    public void TachometerNeedleIgnoresChangesWithinItsThreshold() {
      using (var tacho = new melveLia.Mercalli.UI.TachometerControl { MinValue = 0, MaxValue = 150, ThresholdPercent = 3, Value = 20 }) {
        tacho.Value = 22;   // 2 of 150 is under 3 percent
        Assert.Equal(20f, tacho.Value);
        tacho.Value = 30;
        Assert.Equal(30f, tacho.Value);
        Assert.Equal(135f, tacho.ValueToAngle(0));
        Assert.Equal(405f, tacho.ValueToAngle(150));
        Assert.Equal(405f, tacho.ValueToAngle(999));
      }
    }

    /// <summary>
    /// PerformMessage returns true for a message it swallows. A left click on a button inside the
    /// blocked panel is swallowed, and Blocked names the panel rather than the button. The next key
    /// press passes and raises Cancled once. Clicks outside the panel pass, and so does every click
    /// once the blocker is disabled.
    /// </summary>
    [Fact]
    public void ClickBlockerStopsClicksOnItsControlsAndCancelsOnTheNextInput() {
      using (var form = new Form())
      using (var blocker = new melveLia.Mercalli.UI.ClickBlockerComponent()) {
        var panel = new Panel();
        var inner = new Button();
        var free = new Button();
        panel.Controls.Add(inner);
        form.Controls.Add(panel);
        form.Controls.Add(free);
        form.Show();
        blocker.SetBlockerEnabled(panel, true);
        Control blocked = null;
        int cancels = 0;
        blocker.Blocked += (s, e) => blocked = e.Control;
        blocker.Cancled += (s, e) => cancels++;
        const int WM_LBUTTONDOWN = 0x0201, WM_KEYDOWN = 0x0100;

        Message click = Message.Create(inner.Handle, WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
        Assert.True(blocker.PerformMessage(ref click));
        Assert.Same(panel, blocked);
        Message key = Message.Create(inner.Handle, WM_KEYDOWN, IntPtr.Zero, IntPtr.Zero);
        Assert.False(blocker.PerformMessage(ref key));
        Assert.Equal(1, cancels);

        Message other = Message.Create(free.Handle, WM_LBUTTONDOWN, IntPtr.Zero, IntPtr.Zero);
        Assert.False(blocker.PerformMessage(ref other));
        blocker.Enabled = false;
        Assert.False(blocker.PerformMessage(ref click));
      }
    }

    /// <summary>
    /// A key-up with no claimed key-down passes. A Space key-down that a TogglePlayback handler
    /// cancels is swallowed, and so is its matching key-up. After that, an unrelated key-up passes
    /// again.
    /// </summary>
    [Fact]
    public void HotKeysSwallowOnlyTheReleaseOfTheKeyTheyClaimed() {
      using (var hotKeys = new melveLia.Mercalli.UI.HotKeysComponent()) {
        hotKeys.TogglePlayback += (s, e) => e.Cancel = true;
        const int WM_KEYDOWN = 0x0100, WM_KEYUP = 0x0101;
        // wParam carries the virtual-key code, which the Keys values match for these keys.
        Message up = Message.Create(IntPtr.Zero, WM_KEYUP, (IntPtr)(int)Keys.A, IntPtr.Zero);
        Assert.False(hotKeys.PerformMessage(ref up));
        Message space = Message.Create(IntPtr.Zero, WM_KEYDOWN, (IntPtr)(int)Keys.Space, IntPtr.Zero);
        Assert.True(hotKeys.PerformMessage(ref space));
        Message spaceUp = Message.Create(IntPtr.Zero, WM_KEYUP, (IntPtr)(int)Keys.Space, IntPtr.Zero);
        Assert.True(hotKeys.PerformMessage(ref spaceUp));
        Assert.False(hotKeys.PerformMessage(ref up));
      }
    }
  }
}
