using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  [Collection("Engine")]
  public class StudioTests : IDisposable {
    // The components run as in a program, not in the forms designer.
    readonly int designer = melveLia.MedullaClr.Medulla._IsInDesigner;
    public StudioTests() { melveLia.MedullaClr.Medulla._IsInDesigner = -1; }
    public void Dispose() { melveLia.MedullaClr.Medulla._IsInDesigner = designer; }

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
      File.WriteAllText(Path.Combine(media, "old.txt"), "from an earlier run");
      var clips = new[] { new MediaClip(a), new MediaClip(a), new MediaClip(b) };
      using (var singleton = new MediaSingletonComponent())
      using (var team = new TeamMediaTranscoderComponent()) {
        var pairs = team.PerformVideoTranscoding(clips, media);
        Assert.NotNull(pairs);
        Assert.Equal(clips.Select(c => c.GID), pairs.Select(p => p.Key.GID));
        Assert.Equal(clips.Select(c => c.GID), pairs.Select(p => p.Value.GID));
        Assert.Equal(Path.Combine("Media", "a.mp4"), pairs[0].Value.FileName);
        Assert.Equal(new[] { "a.mp4", "b.mp4" }, Directory.GetFiles(media).Select(Path.GetFileName).OrderBy(n => n));
      }
    }
  }
}
