/*
 * Drives the slide show, video wall and route wizards end to end in a real form, then tests the
 * wizard preview popup on its own. Each wizard test first calls PerformObject.Perform with a
 * 1280x720 format so the WindowManager has a project. It then hands the job control and its wizard
 * to RunToFinish, which steps through the pages with Next and calls back on each page so the test
 * can act as the user. After Finish the test reads the value stored in wm.Values under the
 * wizard's key. The route test presses on the canvas at a knob located through the pixels the
 * canvas paints.
 */
using System;
using System.Collections.Specialized;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Jobs;
using melveLia.Heroglyph.UI.Wizard;
using melveLia.Heroglyph.UI.Routes;
using melveLia.UI.Controls;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.GUI;
using melveLia.UI.FacileCanvas.Logics;
using melveLia.UI.Video;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    public class HeroglyphWizardTests
    {
        /// <summary>
        /// Each call builds a new 1280x720 custom format; the wizard tests pass it to Perform, and
        /// the slide show test finds the same resolution on the window manager afterwards.
        /// </summary>
        static VideoFormat Hd()
        {
            return new VideoFormat("HD", new Size(1280, 720), 25, 1, FormatClassification.Custom);
        }

        // Runs a job's wizard in a form from its first page to Finish, with the user's part on
        // each page.
        static void RunToFinish(Control job, melveLia.UI.KryptonWizard.WizardComponent wizard, Action<object> onPage)
        {
            // The job is docked into a shown form because the first-page assert below relies on
            // the form's Load having started the wizard.
            using (var form = new Form())
            {
                job.Dock = DockStyle.Fill;
                form.Controls.Add(job);
                bool finished = false;
                // Subscribed before Show so that any Finished raised during the run sets the flag
                // the last assert checks.
                wizard.Finished += (s, e) => finished = true;
                form.Show();                               // Load starts the wizard on its first page
                Assert.True(wizard.FirstPageVisible);
                onPage(wizard.ActivePage);
                // At most ten Next steps: a wizard that never reaches its last page leaves the
                // loop and fails the assert below instead of looping forever. The callback sees
                // the page that is active after each step.
                for (int i = 0; i < 10 && !wizard.LastPageVisible; i++)
                {
                    wizard.PerformWizardNext();
                    onPage(wizard.ActivePage);
                }
                Assert.True(wizard.LastPageVisible);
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
            // A fresh folder for each run, named by a GUID in its N form (32 hex digits, no
            // dashes), so runs cannot meet each other's files.
            string dir = Path.Combine(Path.GetTempPath(), "hg-diashow-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var files = new StringCollection();
            for (int i = 0; i < 2; i++)
            {
                string file = Path.Combine(dir, "photo" + i + ".png");
                // A blank 32x24 picture per file is enough for the image cache to report it
                // loadable, which the count of 2 below depends on.
                using (var bmp = new Bitmap(32, 24)) bmp.Save(file);
                files.Add(file);
            }
            try
            {
                using (var job = new DiashowWizardJob())
                using (var pictures = new ImageListViewControl())
                {
                    // Perform creates the window manager's project in the given format before the
                    // wizard is touched, as the two asserts below show.
                    PerformObject.Perform(job, wm, Hd(), null);
                    Assert.True(wm.ProjectCreated);
                    Assert.Equal(new Size(1280, 720), wm.VideoFormat.Resolution);

                    // The cast throws if the job's navigator holds another kind of wizard.
                    var wizard = (DiashowWizard)job.WizardNavigator.Wizard;
                    // The list view asks through this event whether each file can load, and the
                    // window manager's image cache answers; AddLoadableImages then returns how
                    // many files were taken.
                    pictures.LoadableImage += (s, e) => e.Valid = wm.ImageCache.Loadable(e.FileName);
                    RunToFinish(job, wizard, page =>
                    {
                        // Only the image page gets input; every other page keeps its defaults,
                        // which the duration assert after Finish relies on.
                        if (!(page is DiashowPageChooseImages)) return;
                        Assert.Equal(2, pictures.AddLoadableImages(files));
                        // The wizard takes the list view's images; after Finish they appear as the
                        // slide show's photo files.
                        wizard.ImagesFrom(pictures.Images);
                    });

                    // After Finish the slide show is found in the window manager's values under
                    // EnumValues.MakeDiashow, and MakeDiashow reads its fields from that value.
                    IGenomeValue sent = wm.Values[EnumValues.MakeDiashow];
                    var diashow = new MakeDiashow(sent);
                    Assert.Equal(files.Count, diashow.FotoFiles.Count);
                    // Comparing index 1 checks that the order of the files is kept, not only their
                    // count.
                    Assert.Equal(files[1], diashow.FotoFiles[1]);
                    Assert.Equal(10.0, diashow.FotoDuration);   // the wizard's default
                }
            }
            finally
            {
                // Removes the folder and both pictures even when an assert has thrown.
                Directory.Delete(dir, true);
            }
        }

        // The slide show wizard keeps its settings: opened again, its Style page shows the image
        // adjust chosen the time before (the page fills its list when first shown).
        [Fact]
        public void SlideShowWizardOpenedAgainShowsTheImageAdjustChosen()
        {
            var wm = new WindowManager();
            // One picture in the temp folder, made unique by a GUID, serves both runs.
            string file = Path.Combine(Path.GetTempPath(), "hg-adjust-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(32, 24)) bmp.Save(file);
            try
            {
                // Two runs share one window manager: the first picks Upscale, and the second, with
                // a new job and a new wizard, must find Upscale already selected on the Style
                // page.
                for (int run = 0; run < 2; run++)
                    using (var job = new DiashowWizardJob())
                    using (var pictures = new ImageListViewControl())
                    {
                        PerformObject.Perform(job, wm, Hd(), null);
                        var wizard = (DiashowWizard)job.WizardNavigator.Wizard;
                        pictures.LoadableImage += (s, e) => e.Valid = wm.ImageCache.Loadable(e.FileName);
                        RunToFinish(job, wizard, page =>
                        {
                            // Both runs supply the picture on the image page, so the runs differ
                            // only in what they do on the Style page.
                            if (page is DiashowPageChooseImages)
                            {
                                pictures.AddLoadableImages(new[] { file });
                                wizard.ImagesFrom(pictures.Images);
                            }
                            if (!(page is DiashowPageStyle)) return;
                            // Finds the combo by its control name anywhere below the page;
                            // indexing with [0] throws if no such control exists.
                            var adjust = (ComboBox)((Control)page).Controls.Find("imageAdjustComboBox", true)[0];
                            if (run == 0)
                                adjust.SelectedItem = MakeDiashow.ImageAdjustMode.Upscale;
                            else
                                Assert.Equal(MakeDiashow.ImageAdjustMode.Upscale, adjust.SelectedItem);
                        });
                        // Checked after both runs: in the second run the test only reads the
                        // combo, so this shows the kept setting also reaches the engine.
                        Assert.Equal(MakeDiashow.ImageAdjustMode.Upscale, new MakeDiashow(wm.Values[EnumValues.MakeDiashow]).ImageAdjust);
                    }
            }
            finally
            {
                File.Delete(file);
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
                RunToFinish(job, wizard, page =>
                {
                    // A 3 by 2 grid is set through the wizard's Grid property while its presets
                    // page is shown; all other pages keep their defaults.
                    if (page is VideoWallPresetsWizardPage) wizard.Grid = VideoWallGrid.MakeGrid(new Size(3, 2));
                });

                var wall = new MakeVideowall(wm.Values[EnumValues.MakeVideowall]);
                Assert.Equal(new Size(3, 2), wall.Fields);
                // 3 columns times 2 rows gives the 6 entries in the value's list, one per cell.
                Assert.Equal(6, wm.Values[EnumValues.MakeVideowall].GetValue("list").Count);
                Assert.Equal(5f, wall.Duration);                    // the wizard's default
                // After Finish the window manager's edit mode is Gereric.
                Assert.Equal(EditMode.Modes.Gereric, EditMode.ActivatedMode(wm));
            }
        }
            // The route wizard: a path drawn with the mouse on the route page (the select logic's
        // teach mode) goes to the engine as the route's one path.
        [Fact]
        public void RouteWizardSendsThePathDrawnOnTheMap()
        {
            var wm = new WindowManager();
            using (var job = new TravelWizardNavigator())
            {
                PerformObject.Perform(job, wm, Hd(), null);
                var wizard = (TravelWizard)job.WizardNavigator.Wizard;
                RunToFinish(job, wizard, page =>
                {
                    if (!(page is TravelRouteEditWizardPage)) return;
                    // The canvas sits somewhere in the route page's control tree, so FindCanvas
                    // searches it depth first.
                    FacileCanvas canvas = FindCanvas((Control)page);
                    Display display = canvas.Displays[0];
                    // The select logic gadget is taken from the canvas's first display; the cast
                    // fails the test if no such gadget is there.
                    var logic = (SelectRouteLogicFacileGadget)display.Gadgets.Find(g => g is SelectRouteLogicFacileGadget);
                    bool taught = false;
                    logic.TeachFinished += (s, e) => taught = true;
                    Gadget knob = logic.VisibleGadgets.Find(g => g.Tag is RouteButtonItem && ((RouteButtonItem)g.Tag).Button == RouteButtonType.AddCurveKnob);
                    var press = DrawnCentre(canvas, RouteFacileStyle.TeachStyle.Normal.BackgroundColor);   // where the user sees the knob
                    // The pointer first moves over the knob with no button, as a real mouse does
                    // before a press.
                    display.OnMouse(new MouseArgs { Message = melveLia.UI.FacileCanvas.Message.MouseMove, Position = press });
                    display.OnMouse(new MouseArgs { Message = melveLia.UI.FacileCanvas.Message.MouseDown, Button = MouseButtons.Left, Position = press });
                    Assert.Equal(SelectLogic.WorkMode.Modify, logic.Mode);   // a press on the knob begins a path
                    // Eleven moves with the left button held, from (20,20) to (120,70) in steps of
                    // (10,5); the release comes at the last of these points.
                    for (int i = 0; i <= 10; i++)
                        display.OnMouse(new MouseArgs { Message = melveLia.UI.FacileCanvas.Message.MouseMove, Button = MouseButtons.Left, Position = new Point(20 + 10 * i, 20 + 5 * i) });
                    display.OnMouse(new MouseArgs { Message = melveLia.UI.FacileCanvas.Message.MouseUp, Button = MouseButtons.Left, Position = new Point(120, 70) });
                    // Releasing the button raised TeachFinished, put the logic back in Teach mode
                    // and left the route with a single path.
                    Assert.True(taught);
                    Assert.Equal(SelectLogic.WorkMode.Teach, logic.Mode);
                    Assert.Single(wizard.Route.Pathes);
                });

                IGenomeValue route = wm.Values[EnumValues.MakeRoute];
                // The engine value holds the same single path under "route/pathes".
                Assert.Equal(1, route.GetValue("route/pathes").Count);
                Assert.Equal(EditMode.Modes.Gereric, EditMode.ActivatedMode(wm));
            }
        }

        // The centre of the pixels a canvas paints in one colour.
        static Point DrawnCentre(Control canvas, Color colour)
        {
            // Renders the canvas into an off-screen bitmap of the control's size, so the search
            // sees what the canvas paints without reading the screen.
            using (var bitmap = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(bitmap, new Rectangle(Point.Empty, canvas.Size));
                // Sums the coordinates of matching pixels and counts them; ToArgb includes alpha,
                // so only an exact colour match counts.
                int x = 0, y = 0, n = 0;
                for (int i = 0; i < bitmap.Width; i++)
                    for (int j = 0; j < bitmap.Height; j++)
                        if (bitmap.GetPixel(i, j).ToArgb() == colour.ToArgb()) { x += i; y += j; n++; }
                Assert.True(n > 0);
                // Integer division truncates: pixels at x = 10, 11 and 13 give 34 / 3 = 11. The
                // assert above keeps n from being zero.
                return new Point(x / n, y / n);
            }
        }

        /// <summary>
        /// Depth-first search of the control tree that returns the first FacileCanvas found, or
        /// null when the tree has none.
        /// </summary>
        static FacileCanvas FindCanvas(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                FacileCanvas found = c as FacileCanvas ?? FindCanvas(c);
                if (found != null) return found;
            }
            return null;
        }
            // The wizards' preview: an opening asks the wizard first (it may cancel), shows the image
        // list in the navigator's popup, and closing reports back; a disabled preview stays shut,
        // and the navigation's preview button opens and closes it.
        [Fact]
        public void WizardPreviewAsksTheWizardShowsItsImagesAndReportsTheClose()
        {
            using (var form = new Form())
            using (var preview = new melveLia.UI.KryptonWizard.WizardPreview { OpenDelayInterval = 1 })
            using (var button = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec())
            {
                // The navigator holds an empty WizardComponent and is shown in the form before the
                // preview is linked to it.
                var navigator = new melveLia.UI.KryptonWizard.WizardNavigator { Wizard = new melveLia.UI.KryptonWizard.WizardComponent() };
                form.Controls.Add(navigator);
                form.Show();
                var images = new VideoWallGridImageList();
                images.Grids.Add(VideoWallGrid.MakeGrid(new Size(2, 2)));
                preview.Navigator = navigator;
                preview.PreviewImageList = images;
                // cancel starts true, so the handler refuses the first opening.
                bool cancel = true;
                int openings = 0, closings = 0;
                preview.Opening += (s, e) => { openings++; e.Cancel = cancel; };
                preview.Closed += (s, e) => closings++;

                // The first OpenNow raises Opening, which cancels it, so the navigator does not
                // preview.
                preview.OpenNow();
                Assert.Equal(1, openings);
                Assert.False(navigator.Previewing);        // the wizard had nothing to show

                cancel = false;
                // With cancel cleared the same call opens the preview; Close then raises Closed
                // once.
                preview.OpenNow();
                Assert.True(navigator.Previewing);
                preview.Close();
                Assert.False(navigator.Previewing);
                Assert.Equal(1, closings);

                button.Navigation = navigator;              // the preview button toggles it
                // The last entry of the navigator's ButtonSpecs is taken as the button that the
                // assignment above added.
                var spec = navigator.ButtonSpecs[navigator.ButtonSpecs.Count - 1];
                spec.PerformClick();
                Assert.True(navigator.Previewing);
                spec.PerformClick();
                Assert.False(navigator.Previewing);

                // Disabling the preview also disables the button's spec, and OpenNow then leaves
                // the preview shut; the count of 3 covers every Opening raised since the start of
                // the test.
                preview.Enabled = false;
                Assert.Equal(ComponentFactory.Krypton.Toolkit.ButtonEnabled.False, spec.Enabled);
                preview.OpenNow();
                Assert.False(navigator.Previewing);
                Assert.Equal(3, openings);
            }
        }
    }
}
