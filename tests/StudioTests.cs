using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.VidInpaintServive;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// Tests in the "Engine" collection run one after another, never in parallel. This class changes
  /// the static _IsInDesigner, and the clips and singletons it makes are shared with the other
  /// "Engine" tests.
  /// </summary>
  [Collection("Engine")]
  public class StudioTests : IDisposable {
    // The components run as in a program, not in the forms designer.
    readonly int designer = melveLia.MedullaClr.Medulla._IsInDesigner;
    public StudioTests() { melveLia.MedullaClr.Medulla._IsInDesigner = -1; }
    /// <summary>
    /// xUnit makes a new instance for each test, so every test sets the flag and then restores the
    /// value read when the instance was built.
    /// </summary>
    public void Dispose() { melveLia.MedullaClr.Medulla._IsInDesigner = designer; }

    /// <summary>
    /// Needs ffmpeg on the PATH. It makes a 1 s test pattern at 32x24 and 25 fps. A failing encoder
    /// fails the test here, not later in the transcoder.
    /// </summary>
    static string MakeClip(string folder, string name) {
      string file = Path.Combine(folder, name);
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=32x24:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    [Fact]
    public void TeamTranscodingWritesEachSourceFileOnceAndPairsEveryClipWithItsTeamClip() {
      string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(folder);
      string a = MakeClip(folder, "a.mp4"), b = MakeClip(folder, "b.mp4");
      string media = Path.Combine(folder, "Team", TeamMediaTranscoderComponent.MediaFolderName);
      Directory.CreateDirectory(media);
      // A stale file in the media folder. The file check at the end expects only a.mp4 and b.mp4,
      // so transcoding has to empty the folder first.
      File.WriteAllText(Path.Combine(media, "old.txt"), "from an earlier run");
      // Clip a appears twice. It is written once, yet it still gets a pair of its own.
      var clips = new[] { new MediaClip(a), new MediaClip(a), new MediaClip(b) };
      using (var singleton = new MediaSingletonComponent())
      using (var team = new TeamMediaTranscoderComponent()) {
        var pairs = team.PerformVideoTranscoding(clips, media);
        Assert.NotNull(pairs);
        // One pair per input clip in input order, duplicates included, and each team clip keeps
        // its source's GID.
        Assert.Equal(clips.Select(c => c.GID), pairs.Select(p => p.Key.GID));
        Assert.Equal(clips.Select(c => c.GID), pairs.Select(p => p.Value.GID));
        // The team clip's file name is relative, "Media" plus the source's name.
        Assert.Equal(Path.Combine("Media", "a.mp4"), pairs[0].Value.FileName);
        Assert.Equal(new[] { "a.mp4", "b.mp4" }, Directory.GetFiles(media).Select(Path.GetFileName).OrderBy(n => n));
      }
    }

    [Fact]
    public void CreateTeamProjectPageNamesTheTeamFilesAndEncodesInLowQualityWithoutAudio() {
      string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(folder);
      using (var singleton = new MediaSingletonComponent())
      using (var property = new MediaPropertyComponent())
      using (var service = new VidInpaintMediaServiceComponent { MediaProperty = property })
      using (var transcode = new MediaTranscodeServiceComponent())
      using (var page = new PropPageCreateTeamProject { VidInpaintMediaService = service, MediaTranscodeService = transcode }) {
        page.Setup();
        // A folder that does not exist is not taken, so the page stays unmodified.
        page.ProjectFolder = Path.Combine(folder, "missing");
        page.ProjectName = "walk";
        Assert.False(page.Modified);
        page.ProjectFolder = folder;
        Assert.True(page.Modified);
        Assert.True(page.Apply());
        // Apply derives every path from the folder and name: Master and Team subfolders, each
        // holding "walk.prj".
        Assert.Equal(Path.Combine(folder, "Master", "walk.prj"), page.MasterProjectFileName);
        Assert.Equal(Path.Combine(folder, "Team", "walk.prj"), page.SlaveProjectFileName);
        Assert.Equal(Path.Combine(folder, "Team", "Media"), page.SlaveMediaFolderPath);
        Assert.Equal(MediaParam.MediaObjectValue_EncodeProfile_NormalLow, transcode.DefaultEncodeMovieSettings.EncodeProfile);
        Assert.False(transcode.DefaultEncodeMovieSettings.AudioEnabled);
      }
    }

    /// <summary>
    /// Depth-first search in Controls order that returns the first match, or null. The tests below
    /// rely on the first NumericUpDown and ComboBox found.
    /// </summary>
    static T Find<T>(Control parent) where T : Control {
      foreach (Control c in parent.Controls) {
        if (c is T t) return t;
        T inner = Find<T>(c);
        if (inner != null) return inner;
      }
      return null;
    }

    [Fact]
    public void EncodeSettingsKeepTheDefaultAspectWhenTheWidthChanges() {
      using (var transcode = new MediaTranscodeServiceComponent())
      using (var control = new EncodeSettingsControl { DefaultPixelSize = new System.Drawing.Size(1280, 720), KeepPixelSizeAspect = true }) {
        control.TranscodeService = transcode;
        // 1280x720 has a 16:9 aspect, so a width of 640 gives a height of 640 * 720 / 1280 = 360.
        Find<NumericUpDown>(control).Value = 640;
        Assert.Equal(new System.Drawing.Size(640, 360), transcode.EncodeMovieSettings.PixelSize);
        Find<ComboBox>(control).SelectedIndex = 0;
        Assert.True(transcode.EncodeMovieSettings.EqualIf(MediaEncodeFormat.GetVideoFormats()[0]));
      }
    }

    [Fact]
    public void ClipboardFilterDialogOffersTheModesOptionsAndReturnsTheCheckedOnes() {
      using (var property = new MediaPropertyComponent())
      using (var service = new VidInpaintMediaServiceComponent { MediaProperty = property })
      using (var request = new VidImpRequestComponent { VidInpaintMediaService = service }) {
        request.SetInpaintMode();
        var offered = new List<string>();
        // The dialog is modal and blocks the call below. Idle fires while its message loop waits,
        // and it does nothing until the form is open.
        EventHandler idle = null;
        idle = (s, e) => {
          var form = Application.OpenForms.OfType<FormTabProperties>().FirstOrDefault();
          if (form == null) return;
          // Unhooked before clicking so the handler runs only once.
          Application.Idle -= idle;
          foreach (TreeNode group in Find<TreeView>(form).Nodes)
            foreach (TreeNode option in group.Nodes)
              offered.Add(option.Text + (option.Checked ? "+" : ""));
          form.AcceptButton.PerformClick();
        };
        Application.Idle += idle;
        EffectParamFilterType flags;
        TimeBounds range;
        Assert.True(request.ShowClipboardFilterDialog(out flags, out range, EffectParamFilterType.Mosaic | EffectParamFilterType.Method));
        Assert.Equal(5, offered.Count);
        Assert.Equal(3, offered.Count(o => o.EndsWith("+")));
        // The flags returned are the checked options, not the ones passed in: Mosaic was passed
        // but is not returned.
        Assert.Equal(EffectParamFilterType.Visibility | EffectParamFilterType.Method | EffectParamFilterType.Pencil, flags);
      }
    }
  }
}
