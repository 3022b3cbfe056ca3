using System.IO;
using System.Windows.Forms;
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
      // Relative names are resolved against the collection file's folder on load.
      Assert.Equal(Path.Combine(dir, "clip.mp4"), v.FileName);
      Assert.Equal("Walk", v.Title);
      Assert.Equal("a walk", v.Description);
      Assert.Equal(PrivacyStatus.Unlisted, v.Privacy);
    }

    // Has uploaded all but its last video, which it has begun.
    class LastVideoUploader : Uploader {
      /// <summary>
      /// Reports the last video as the one uploading, with nothing of it sent.
      /// </summary>
      public override UploadStatus Status { get { return UploadStatus.Running; } }
      public override int UploadingFileIndex { get { return Videos.Count - 1; } }
      public override long UploadedFileSize { get { return 0; } }
    }

    [Fact]
    public void UploadFormShowsAnEmptyVideoAmongOthers() {
      string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      Directory.CreateDirectory(dir);
      File.WriteAllBytes(Path.Combine(dir, "empty.mp4"), new byte[0]);
      File.WriteAllBytes(Path.Combine(dir, "clip.mp4"), new byte[100]);
      var uploader = new LastVideoUploader();
      uploader.Videos.Add(new Video(Path.Combine(dir, "clip.mp4"), "a walk"));
      uploader.Videos.Add(new Video(Path.Combine(dir, "empty.mp4"), "empty"));

      using (var form = new UploadForm(uploader) { UploaderName = "test" }) {
        form.Show();
        Application.DoEvents();
        // Title and total bar show 100 percent even with a zero-byte last file: 100 of 100 bytes
        // are done.
        Assert.Equal("100.00% test uploading -- melveLia", form.Text);
        // The form stays open, with no error.
        Assert.False(form.IsDisposed);
        var total = (ProgressBar)form.Controls.Find("totalProgressBar", true)[0];
        Assert.Equal(total.Maximum, total.Value);
      }
    }

    [Fact]
    public void EstimateProgressGivesSpeedFromUpdates() {
      var p = new EstimateProgress();
      p.Update(0.0, 0);
      // Progress 0.1 in 4 s is 0.025 per second.
      p.Update(0.1, 4);
      Assert.Equal(0.025, p.AverageSpeed, 6);
      // An update under 2 s after the last one is ignored.
      p.Update(0.2, 5);           // under 2 s: skipped
      Assert.Equal(0.025, p.AverageSpeed, 6);
      // Progress lower than before starts the estimate over, with speed 0.
      p.Update(0.05, 10);         // falling progress starts over
      Assert.Equal(0, p.AverageSpeed);
    }
  }
}
