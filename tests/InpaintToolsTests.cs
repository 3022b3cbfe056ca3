using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.pProject;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  // The studio's Y frame dialog, data filter panel and track builder, linked as its main
  // form links them.
  [Collection("Engine")]
  public class InpaintToolsTests {
    // Two seconds at 25 frames, flat grey frames whose luma is 4 * frame number + 16 (lossless).
    static string RampClip() {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      // The ffmpeg program must be on the path. With -qp 0 the luma stays exact: frame 49 is 4 *
      // 49 + 16 = 212, still under 255.
      var p = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y -f lavfi -i \"color=c=gray:size=32x24:rate=25:duration=2,format=yuv420p,geq=lum='4*N+16':cb=128:cr=128\" -c:v libx264 -qp 0 " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    static T Find<T>(Control parent, string name) where T : Control {
      // The search covers all nested controls. A missing name throws instead of returning null.
      return (T)parent.Controls.Find(name, true)[0];
    }

    // A click as the mouse gives it (PerformClick leaves out buttons that take no focus).
    static void Click(Control c) {
      typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
    }

    static void Pump(Func<bool> done) {
      // At most 500 rounds of 10 ms, about five seconds. The loop then returns either way and the
      // caller's assert decides.
      for (int i = 0; i < 500 && !done(); i++) {
        Application.DoEvents();
        System.Threading.Thread.Sleep(10);
      }
    }

    [Fact]
    public void SaveYFrameWritesTheLumaOfTheClipAtTheTimeShownAndEachFrameToFrameDuration() {
      string file = Path.GetTempFileName();
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var media = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin, MediaService = media })
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property }) {
        string clip = RampClip();
        bin.AddMedia(clip);
        Assert.True(media.OpenFromPath(clip));
        // 1.0 s is frame 25 at 25 frames per second.
        property.MediaTime = 1.0;
        using (var f = new FormSaveYFrame()) {
          f.Service = service;
          f.FileName = file;
          f.Show();
          // 0.4 s is 10 frames per step.
          Find<NumericUpDown>(f, "f2fDurationNumericUpDown").Value = 0.4m;
          Find<Button>(f, "startButton").PerformClick();
          // The button reading Close and the bar at 1000 straight after the click show the save
          // finished inside PerformClick.
          Assert.Equal("Close", Find<Button>(f, "cancelButton").Text);
          Assert.Equal(1000, Find<ProgressBar>(f, "progressBar").Value);
        }
        float stored;
        // The chosen duration is stored in the local environment. 0 is returned if none was
        // stored.
        Medulla.PersistentEnvarcGetFLOAT32(Envarc_Location.Envarc_Location_Local, VidInpaintParam.VidInpaintEnv_FrameToFrameDuration, out stored, 0f);
        Assert.Equal(0.4f, stored);
      }

      // Frames 25, 35 and 45 (1.0 s, 1.4 s, 1.8 s; 2.2 s is past the end), each a grey picture.
      byte[] bytes = File.ReadAllBytes(file);
      byte[] head = Encoding.ASCII.GetBytes("P5\n32 24\n255\n");
      // Each frame is a binary greymap header followed by 32 * 24 luma bytes.
      Assert.Equal(3 * (head.Length + 32 * 24), bytes.Length);
      for (int i = 0; i < 3; i++) {
        int at = i * (head.Length + 32 * 24);
        Assert.Equal(head, bytes.Skip(at).Take(head.Length).ToArray());
        // The expected luma is 116, 156 and 196.
        Assert.All(bytes.Skip(at + head.Length).Take(32 * 24), y => Assert.Equal(4 * (25 + 10 * i) + 16, y));
      }
    }

    [Fact]
    public void DataFilterOfTheSelectedLayerIsAddedChangedAndRemovedThroughThePanel() {
      string clip = VidInpaintTests.MakeClip();
      var ext = new VidInpaintProjectExt();
      var project = new DefaultProject();
      project.AddInterface(typeof(IVidInpaintProjectExt), ext);
      var manager = new ProjectManagerComponent();
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var media = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin, MediaService = media })
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property, VIProjectExt = ext })
      using (var dataService = new DataServiceComponentClr())
      using (var form = new Form())
      using (var list = new DataFilterListView { Dock = DockStyle.Fill })
      using (var toolbox = new DataFilterToolbox { Dock = DockStyle.Top }) {
        // Every part enters initialization before any link is set and leaves it after all are set.
        dataService.BeginInit();
        list.BeginInit();
        toolbox.BeginInit();
        list.DataService = dataService;
        list.SourceMediaBin = bin;
        list.VidMediaService = service;
        dataService.MediaBin = bin;
        dataService.ProjectManager = manager;
        toolbox.DataService = dataService;
        toolbox.ViewControl = list;
        dataService.EndInit();
        list.EndInit();
        toolbox.EndInit();
        form.Controls.Add(list);
        form.Controls.Add(toolbox);
        form.Show();
        manager.OpenProject(project);
        bin.AddMedia(clip);
        Assert.True(media.OpenFromPath(clip));
        // This time becomes the criterion's TC.
        property.MediaTime = 0.4;
        // SelectOnly makes the new layer the one the list's menu acts on.
        Guid layer = service.AddLayer(new AddLayerParams { LayerMixMode = LayerMixModeType.Add, LayerRange = TimeBounds.Disabled, Select = SelectBehavierType.SelectOnly });

        var menu = list.InnerListView.ContextMenuStrip.Items;
        var strip = (ToolStrip)toolbox.Controls[0];
        // Group buttons are told apart by a Guid tag. Item 0, Clear, has none.
        Func<ToolStripItem[]> groupButtons = () => strip.Items.Cast<ToolStripItem>().Where(i => i.Tag is Guid).ToArray();
        try {
          menu[0].PerformClick();
          var include = Assert.Single(dataService.FilterCriteria);
          Assert.Equal(DataServiceComponentClr.CriteriaMode.Include, include.Criteria);
          Assert.Equal(layer, include.LayerID);
          Assert.Equal(bin.BinClips[0].GID, include.SourceMediaID);
          Assert.Equal(0.4, include.TC.Time, 3);
          Assert.True(dataService.Enabled && dataService.HasFilterCriteria);
          // The toolbox rebuilds its buttons only on idle.
          MedullaSingletonComponentClr.OnIdle(EventArgs.Empty);
          var button = Assert.Single(groupButtons());
          Assert.Equal(include.GroupID, button.Tag);
          Assert.StartsWith("Include Mask\n\n", button.ToolTipText);
          Assert.Contains(Path.GetFileName(clip), button.ToolTipText);
          Assert.True(strip.Items[0].Enabled);   // Clear

          // Another mode for the same layer replaces the criterion.
          menu[1].PerformClick();
          var exclude = Assert.Single(dataService.FilterCriteria);
          Assert.Equal(DataServiceComponentClr.CriteriaMode.Exclude, exclude.Criteria);
          Assert.Equal(layer, exclude.LayerID);
          MedullaSingletonComponentClr.OnIdle(EventArgs.Empty);
          button = Assert.Single(groupButtons());
          Assert.Equal(exclude.GroupID, button.Tag);
          Assert.StartsWith("Exclude Mask", button.ToolTipText);

          // The group's button removes it.
          button.PerformClick();
          Assert.Empty(dataService.FilterCriteria);
          Assert.False(dataService.HasFilterCriteria);
          MedullaSingletonComponentClr.OnIdle(EventArgs.Empty);
          Assert.Empty(groupButtons());
          Assert.False(strip.Items[0].Enabled);
        } finally {
          // Closed in finally, so a failed assert still shuts the data service.
          dataService.Close();
        }
      }
    }

    [Fact]
    public void TrackBuilderOpensOnTheClipRunsTheProfileAndClosesAndSkipsTheClipNextTime() {
      string clip = VidInpaintTests.MakeClip();
      string cwd = Environment.CurrentDirectory;
      // The builder runs from its assembly's folder. The old directory is put back in finally.
      Environment.CurrentDirectory = Path.GetDirectoryName(typeof(FormTrackBuilder).Assembly.Location);   // the program's folder
      try {
        using (new MediaSingletonComponent())
        using (var bin = new MediaBinComponent())
        using (var property = new MediaPropertyComponent { MediaBin = bin })
        using (var undo = new MedullaUndoServiceComponentClr())
        using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property, UndoService = undo })
        using (var gear = new RibbonMediaTranscodeUIGrearComponent())
        using (var palette = new KryptonCustomPalette()) {
          bin.AddMedia(clip);
          Func<FormTrackBuilder> open = () => new FormTrackBuilder { Service = service, UIGrear = gear, CustomPalette = palette };
          var f = open();
          f.Show();
          var profiles = Find<ComboBox>(f, "configComboBox");
          Assert.Equal("Faces", profiles.Text);
          Assert.Equal(1, Find<ListView>(f, "mediaListView").VirtualListSize);

          var start = Find<Button>(f, "startButton");
          Click(start);
          // Pump stops waiting after about five seconds, so the next assert fails a run that never
          // finished.
          Pump(() => start.Text == melveLia.VidInpaintUI.Localize.Standard_Close_E68A467D7E834CF7A9E93CDC59550438);
          Assert.Equal(melveLia.VidInpaintUI.Localize.Standard_Close_E68A467D7E834CF7A9E93CDC59550438, start.Text);
          Assert.True(start.Enabled);
          // the objects page: the clip's row (its scenes examined), no object found by the stand-in
          var tracks = Find<ListView>(f, "trackListView");
          Assert.Equal(1, tracks.VirtualListSize);
          Assert.Equal(Path.GetFileName(clip), tracks.Items[0].Text);
          var bar = Find<ProgressBar>(f, "mainProgressBar");
          Assert.Equal(bar.Maximum, bar.Value);
          object analyzed;
          // The run leaves a property under this GUID on the clip. The later runs check for it.
          Assert.True(bin.BinClips[0].TryGetProperty(new Guid("03313c8f-aca8-4807-8789-adf72407647e"), out analyzed));

          Click(start);
          // A click on Close disposes the dialog.
          Assert.True(f.IsDisposed);

          // Analyzed with this profile: the clip is not offered again.
          using (f = open()) {
            f.Show();
            Assert.Equal(0, Find<ListView>(f, "mediaListView").VirtualListSize);
          }

          // The studio's Shift shortcut: the last profile runs without the dialog.
          bin.AddMedia(VidInpaintTests.MakeClip());
          bin.CaretClip = bin.BinClips[1];
          using (f = open())
            Assert.True(f.SilentProcess());
          Assert.True(bin.BinClips[1].TryGetProperty(new Guid("03313c8f-aca8-4807-8789-adf72407647e"), out analyzed));
        }
      } finally {
        Environment.CurrentDirectory = cwd;
      }
    }

    // The builder examines each time slice of a clip, or its cut range without one; a clip whose
    // file is gone fails the run.
    [Fact]
    public void TrackBuilderTakesTheSlicesOrTheCutRangeAndFailsWithoutTheFile() {
      string clip = VidInpaintTests.MakeClip();
      var ext = new VidInpaintProjectExt();
      using (var service = new VidInpaintMediaServiceComponent { VIProjectExt = ext })
      using (var builder = new TrackBuilderComponentClr()) {
        var a = new MediaClip(clip);
        a.TimeSlices.Add(new MediaTimeSlice { SliceTimeRange = TimeBounds.FromFromAbsSeconds(0.2, 0.4) });
        a.TimeSlices.Add(new MediaTimeSlice { SliceTimeRange = TimeBounds.FromFromAbsSeconds(0.6, 0.8) });
        var b = new MediaClip(clip);
        b.SetCutInOut(TimeCode.FromSeconds(0.5), TimeCode.Disabled);
        builder.Create();
        builder.AddMedia(a, true);
        builder.AddMedia(b, true);
        // Slices give 0.2-0.4 and 0.6-0.8. Clip b, cut in at 0.5 with no cut out, runs to 1.
        var ranges = builder.GetMediaInfos().Select(m => Math.Round(m.Range.Start.Time, 2) + "-" + Math.Round(m.Range.End.Time, 2)).ToArray();
        Assert.Equal(new[] { "0.2-0.4", "0.6-0.8", "0.5-1" }, ranges);
        builder.ClearMedia();
        // With false the slices are passed over: one range from 0.
        builder.AddMedia(a, false);
        Assert.Equal(0, Assert.Single(builder.GetMediaInfos()).Range.Start.Time, 3);

        int finished = 0, failed = 0;
        builder.Finished += (s, e) => finished++;
        builder.Failed += (s, e) => failed++;
        builder.RegisterUnits(service);
        Assert.True(ext.ContainsUnit(a.GID));
        // The file is deleted after its unit is registered, so only the run itself meets the
        // missing file.
        File.Delete(clip);
        builder.Start();
        // Update is called in every round. The loop stops at the first Finished or Failed.
        Pump(() => { builder.Update(); return failed + finished > 0; });
        Assert.Equal(1, failed);
        Assert.Equal(0, finished);
      }
    }

    // A bracket around a dialog's changes: closed, they stay under its name; aborted, they go.
    [Fact]
    public void UndoParentheseKeepsItsEntriesUnderItsNameOrDropsThem() {
      using (var undo = new MedullaUndoServiceComponentClr())
      using (var bin = new MediaBinComponent { UndoService = undo }) {
        var clip = new MediaClip("a.mp4");
        var p = undo.OpenDialogParenthese("AI Faces");
        bin.SetProperty(new[] { clip }, Guid.NewGuid(), 1, false, true);
        // Aborting before Dispose drops the bracket's entries.
        p.Abort();
        p.Dispose();
        Assert.Empty(undo.History);

        p = undo.OpenDialogParenthese("AI Faces");
        bin.SetProperty(new[] { clip }, Guid.NewGuid(), 1, false, true);
        // Closing before Dispose keeps them under the bracket's name.
        p.Close();
        p.Dispose();
        Assert.EndsWith("AI Faces", undo.History[0]);
        Assert.Contains(undo.History, e => e.EndsWith("Set Property"));
      }
    }
  }
}
