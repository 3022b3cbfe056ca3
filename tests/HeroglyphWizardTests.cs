using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Jobs;
using melveLia.Heroglyph.UI.Wizard;
using melveLia.UI.Controls;
using melveLia.UI.Video;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    public class HeroglyphWizardTests
    {
        static VideoFormat Hd()
        {
            return new VideoFormat("HD", new Size(1280, 720), 25, 1, FormatClassification.Custom);
        }

        // Runs a job's wizard in a form from its first page to Finish.
        static void RunToFinish(Control job, melveLia.UI.KryptonWizard.WizardComponent wizard, Action onFirstPage)
        {
            using (var form = new Form())
            {
                job.Dock = DockStyle.Fill;
                form.Controls.Add(job);
                bool finished = false;
                wizard.Finished += (s, e) => finished = true;
                form.Show();                               // Load starts the wizard on its first page
                Assert.True(wizard.FirstPageVisible);
                onFirstPage();
                for (int i = 0; i < 10 && !wizard.LastPageVisible; i++)
                    wizard.PerformWizardNext();
                Assert.True(wizard.PerformFinish());       // Finish, on the last page
                Assert.True(finished);
            }
        }

        // The slide show wizard: its job makes the project in the chosen format, the pictures are
        // taken on the first page, and Finish sends the slide show with its settings to the engine.
        [Fact]
        public void SlideShowWizardMakesTheProjectAndSendsTheSlideShow()
        {
            var wm = new WindowManager();
            string dir = Path.Combine(Path.GetTempPath(), "hg-diashow-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var files = new StringCollection();
            for (int i = 0; i < 2; i++)
            {
                string file = Path.Combine(dir, "photo" + i + ".png");
                using (var bmp = new Bitmap(32, 24)) bmp.Save(file);
                files.Add(file);
            }
            try
            {
                using (var job = new DiashowWizardJob())
                using (var pictures = new ImageListViewControl())
                {
                    PerformObject.Perform(job, wm, Hd(), null);
                    Assert.True(wm.ProjectCreated);
                    Assert.Equal(new Size(1280, 720), wm.VideoFormat.Resolution);

                    var wizard = (DiashowWizard)job.WizardNavigator.Wizard;
                    pictures.LoadableImage += (s, e) => e.Valid = wm.ImageCache.Loadable(e.FileName);
                    RunToFinish(job, wizard, () =>
                    {
                        Assert.Equal(2, pictures.AddLoadableImages(files));
                        wizard.ImagesFrom(pictures.Images);
                    });

                    IGenomeValue sent = wm.Values[EnumValues.MakeDiashow];
                    var diashow = new MakeDiashow(sent);
                    Assert.Equal(files.Count, diashow.FotoFiles.Count);
                    Assert.Equal(files[1], diashow.FotoFiles[1]);
                    Assert.Equal(10.0, diashow.FotoDuration);   // the wizard's default
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }
            // The video wall wizard: the grid picked on its first page goes to the engine as the
        // wall's fields and one list entry per cell, and the block edit mode follows.
        [Fact]
        public void VideoWallWizardSendsTheChosenGrid()
        {
            var wm = new WindowManager();
            using (var job = new VideoWallWizardJob())
            {
                PerformObject.Perform(job, wm, Hd(), null);
                var wizard = (VideoWallWizard)job.WizardNavigator.Wizard;
                RunToFinish(job, wizard, () => wizard.Grid = VideoWallGrid.MakeGrid(new Size(3, 2)));

                var wall = new MakeVideowall(wm.Values[EnumValues.MakeVideowall]);
                Assert.Equal(new Size(3, 2), wall.Fields);
                Assert.Equal(6, wm.Values[EnumValues.MakeVideowall].GetValue("list").Count);
                Assert.Equal(5f, wall.Duration);                    // the wizard's default
                Assert.Equal(EditMode.Modes.Gereric, EditMode.ActivatedMode(wm));
            }
        }
    }
}
