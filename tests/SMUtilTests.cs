using System.IO;
using melveLia.SMUtil;
using Xunit;

namespace Games.Tests {
  public class SMUtilTests {
    [Fact]
    public void VideoCollectionSavedAndLoadedKeepsItsVideos() {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      string file = Path.Combine(dir, "videos.xml");
      var videos = new VideoCollection {
        new Video("clip.mp4", "a walk") { Title = "Walk", Privacy = PrivacyStatus.Unlisted }
      };
      videos.Save(file);

      VideoCollection loaded = VideoCollection.Load(file);

      Video v = Assert.Single(loaded);
      Assert.Equal(Path.Combine(dir, "clip.mp4"), v.FileName);
      Assert.Equal("Walk", v.Title);
      Assert.Equal("a walk", v.Description);
      Assert.Equal(PrivacyStatus.Unlisted, v.Privacy);
    }

    [Fact]
    public void EstimateProgressGivesSpeedFromUpdates() {
      var p = new EstimateProgress();
      p.Update(0.0, 0);
      p.Update(0.1, 4);
      Assert.Equal(0.025, p.AverageSpeed, 6);
      p.Update(0.2, 5);           // under 2 s: skipped
      Assert.Equal(0.025, p.AverageSpeed, 6);
      p.Update(0.05, 10);         // falling progress starts over
      Assert.Equal(0, p.AverageSpeed);
    }
  }
}
