using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Wizard;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    // The main window's commands as Heroglyph/Program.cs joins the window and its window manager,
    // answered by the engine (stand-in) behind the window manager.
    public class HeroglyphCommandsTests
    {
        // Program.cs's start, with a project made as the welcome form's "new project" does.
        static ProfessionalForm Start(out WindowManager wm)
        {
            wm = new WindowManager();
            var form = new ProfessionalForm();
            wm.MainWindow = form;
            form.WindowManager = wm;
            wm.NewProject();
            wm.OnApplicationStarted();
            form.Show();
            return form;
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        static void Run(ProfessionalForm form, string command)
        {
            Field<KryptonCommand>(form, command).PerformExecute();
        }

        static string TempFile(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "hg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // Before any project the engine's format is DV PAL: the format page preselects it, and a
        // new project from it (or from the welcome form's sample link) is made in it.
        [Fact]
        public void NewProjectsAreMadeInThePreselectedFormat()
        {
            using (var wm = new WindowManager())
            {
                melveLia.UI.Video.VideoFormat preselected = VideoFormatInfo.Current(wm).VideoFormat;
                Assert.Equal(new System.Drawing.Size(720, 576), preselected.Resolution);
                Assert.Equal(25m, preselected.FramesPerSecond);
                PerformObject.Perform(new melveLia.Heroglyph.UI.Jobs.NewProjectJob(), wm, preselected, null);
                Assert.True(wm.ProjectCreated);
                Assert.Equal(25m, wm.VideoFormat.FramesPerSecond);
            }
            using (var wm = new WindowManager())
            {
                wm.PerformAppendProject(@"tl\model\project\Heroglyph4.hprj");
                Assert.True(wm.ProjectCreated);
                Assert.Equal(new System.Drawing.Size(720, 576), wm.VideoFormat.Resolution);
            }
        }

        // A text foil inserted is selected; its font height, bold, italic and kerning are changed
        // twice each, and each control stays enabled with the value the engine keeps.
        [Fact]
        public void TextFoilDesignIsChangedTwice()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                var bold = Field<BoldGearComponent>(form, "boldGear");
                var italic = Field<ItalicGearComponent>(form, "italicGear");
                var height = Field<KryptonRibbonGroupComboBox>(form, "fontHeightRibbonGroupComboBox");
                var spacing = Field<KryptonRibbonGroupNumericUpDown>(form, "kerningSpacingRibbonGroupNumericUpDown");
                Assert.False(((KryptonCommand)bold).Enabled);
                Run(form, "insertTextFoilCommand");

                for (int i = 0; i < 2; i++)
                {
                    for (int item = 0; item < height.Items.Count; item++)
                        if (height.Items[item].ToString() == (i == 0 ? "100" : "200"))
                            height.SelectedIndex = item;
                    bold.PerformExecute();
                    italic.PerformExecute();
                    spacing.Value = 2 + i;
                }
                Assert.Equal(200f, FontInfo.Current(wm).FontHeight);
                Assert.True(FontInfo.Current(wm).FontMode);
                Assert.True(((KryptonCommand)bold).Enabled);
                Assert.False(bold.Checked);
                Assert.Equal(0f, BoldInfo.Current(wm).Weight);
                Assert.True(((KryptonCommand)italic).Enabled);
                Assert.True(spacing.Enabled);
                Assert.Equal(3f, Kerning.Current(wm).Spacing);
                Assert.True(Kerning.Current(wm).BaselineEnabled);
                form.WindowManager = null;
            }
        }

        // A picture inserted becomes an image piece, selected, with the image tabs shown; Delete
        // removes it.
        [Fact]
        public void PictureIsInsertedAndDeleted()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                InsertImage picture = InsertImage.Empty(wm);   // what the insert-picture dialog sends
                picture.Filename = "photo.png";
                picture.SendAndDispose(wm);

                Assert.Equal("Image,", Field<KryptonRibbon>(form, "ribbonControl").SelectedContext);
                Assert.Equal("photo.png", FrontDesignInfo.Current(wm).ImagePath);
                Run(form, "clipboardDeleteCommand");
                Assert.Equal("", Field<KryptonRibbon>(form, "ribbonControl").SelectedContext);
                Assert.False(Field<KryptonCommand>(form, "clipboardDeleteCommand").Enabled);
                form.WindowManager = null;
            }
        }

        [Fact]
        public void EditModesAreSetAndToldBack()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                foreach (string mode in new[] { "Path", "Gereric", "Text" })
                {
                    Run(form, mode == "Gereric" ? "genericEditModeCommand" : mode.ToLower() + "EditModeCommand");
                    Assert.Equal(mode, EditMode.ActivatedMode(wm).ToString());
                }
                Assert.True(Field<KryptonCommand>(form, "textEditModeCommand").Checked);
                Assert.False(Field<KryptonCommand>(form, "pathEditModeCommand").Checked);
                form.WindowManager = null;
            }
        }

        // Play moves the time cursor until the project's end; first and last move it there.
        [Fact]
        public void PlayAndTheTimeCursor()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                Run(form, "insertTextFoilCommand");
                var time = Field<melveLia.Heroglyph.UI.Controls.CanvasPageControl>(form, "CanvasPageControl").PlayControl;
                Run(form, "gotoLastTimeCommand");
                Assert.Equal(5f, time.TimeValue);
                Assert.True(PlayStatus.Current(wm).AtLast);
                Run(form, "gotoFirstTimeCommand");
                Assert.Equal(0f, time.TimeValue);

                Run(form, "startPlayCommand");
                Assert.True(PlayStatus.Current(wm).Playing);
                var watch = Stopwatch.StartNew();
                while (time.TimeValue < 0.2f && watch.ElapsedMilliseconds < 5000)
                    Application.DoEvents();
                Run(form, "stopPlayCommand");
                Assert.False(PlayStatus.Current(wm).Playing);
                Assert.InRange(time.TimeValue, 0.2f, 5f);
                form.WindowManager = null;
            }
        }

        // The route wizard's route: its preview (in a parenthesis) is taken back, the route made
        // is selected, so the Route tab shows and its time button is on; its command reaches the
        // engine (which makes no timing window).
        [Fact]
        public void RouteTimeOnARouteOfTheWizard()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                var wizard = new melveLia.Heroglyph.UI.Wizard.TravelWizard();
                wizard.WindowManager = wm;
                var path = new melveLia.Heroglyph.UI.Routes.RoutePath();
                path.Points.Add(new melveLia.Heroglyph.UI.Routes.RoutePoint(new System.Drawing.PointF(0.1f, 0.1f)));
                path.Points.Add(new melveLia.Heroglyph.UI.Routes.RoutePoint(new System.Drawing.PointF(0.8f, 0.5f)));
                path.ShowTraveler = true;
                wizard.Route.Pathes.Add(path);
                wizard.MakeLocatorPreviewImageProvider();
                Assert.True(wm.Parenthesis);
                Assert.Equal("Route,", Field<KryptonRibbon>(form, "ribbonControl").SelectedContext);
                wizard.OnFinished(EventArgs.Empty);

                Assert.False(wm.Parenthesis);
                Assert.Equal("Route,", Field<KryptonRibbon>(form, "ribbonControl").SelectedContext);
                var timing = Field<KryptonRibbonGroupButton>(form, "routeTimeRibbonGroupButton");
                Assert.True(timing.Enabled);
                Assert.True(wm.ExecuteCommand(EnumValues.OpenTiming));
                Run(form, "undoCommand");                   // the route goes, and no preview is left
                Assert.Equal("", Field<KryptonRibbon>(form, "ribbonControl").SelectedContext);
                Assert.False(timing.Enabled);
                form.WindowManager = null;
            }
        }
    
        // A project saved to the file picked (as the Save As dialog hands it on) is in the recent
        // documents, opens again from the application menu's list (the first opening shows it) in
        // a new start, and the quick-access Save then saves it to its file.
        [Fact]
        public void ProjectIsSavedOpenedAndRecent()
        {
            string file = TempFile("title.hprj");
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                Run(form, "insertTextFoilCommand");
                Field<BoldGearComponent>(form, "boldGear").PerformExecute();
                IGenomeValue save = wm.MakeValue();
                save.SetString("Filename", file);
                wm.SendAndDisposeValue(EnumValues.SaveAsProject, save);
                Assert.True(File.Exists(file));
                Assert.False(wm.ProjectStatus.Modified);
                IGenomeValue recent = wm.Values[EnumValues.RecentDocuments];
                Assert.True(recent.Begin());
                Assert.Equal(file, recent.ReadString("Filename"));   // the newest first
                form.WindowManager = null;
            }
            using (ProfessionalForm form = Start(out wm))
            {
                var ribbon = Field<KryptonRibbon>(form, "ribbonControl");
                ribbon.PerformOpenAppButtonMenu();
                Field<KryptonContextMenu>(ribbon, "mAppMenu").Strip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == file).PerformClick();

                Assert.Equal(file, wm.ProjectStatus.Filename);
                Assert.True(Field<KryptonCommand>(form, "saveProjectCommand").Enabled);
                Assert.Equal(2f, BoldInfo.Current(wm).Weight);
                Field<BoldGearComponent>(form, "boldGear").PerformExecute();
                Assert.True(wm.ProjectStatus.Modified);
                Run(form, "saveProjectCommand");
                Assert.False(wm.ProjectStatus.Modified);
                form.WindowManager = null;
            }
            using (var wm2 = new WindowManager())
            {
                wm2.OpenProject(file);
                Assert.Equal(0f, BoldInfo.Current(wm2).Weight);
            }
        }

        // A damaged (binary) project file picked from the welcome form's recent list at the
        // program's start is refused: the welcome form stays, and the program goes on from it.
        [Fact]
        public void DamagedRecentProjectIsRefusedOnTheWelcomeForm()
        {
            string file = TempFile("damaged.hprj");
            using (var wm = new WindowManager())
            {
                wm.NewProject();
                IGenomeValue save = wm.MakeValue();
                save.SetString("Filename", file);
                wm.SendAndDisposeValue(EnumValues.SaveAsProject, save);
            }
            File.WriteAllBytes(file, new byte[] { 0xff, 0xff, 0xff, 0xff, 0xff, 0xff, 0x00, 0x7f });
            var wm2 = new WindowManager();
            using (var form = new ProfessionalForm())
            {
                HeroglyphProductionTests.StartAtTheWelcomeForm(wm2, form, welcome =>
                {
                    var link = Field<KryptonLinkLabel>(welcome, "projectLink02");
                    Assert.Equal(file, link.Tag);
                    Click(link);
                    Assert.True(welcome.Visible);
                    Assert.False(wm2.ProjectCreated);
                    Click(Field<KryptonLinkLabel>(welcome, "openExampleButton01"));   // the sample: an empty project
                });
                Assert.True(wm2.ProjectCreated);
                Assert.True(form.Visible);
                form.WindowManager = null;
            }
        }

        static void Click(LinkLabel link)
        {
            link.GetType().GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(null) });
        }

        // Faster and Slower step the time of the effect level chosen by half a second, and the
        // effect speed shows it.
        [Fact]
        public void EffectSpeedStepsTheChosenEffectsTime()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                Run(form, "insertTextFoilCommand");
                Run(form, "selectInEffectCommand");
                Run(form, "fasterEffectSpeedCommand");
                Run(form, "fasterEffectSpeedCommand");
                Run(form, "slowerEffectSpeedCommand");
                Assert.Equal(0.5f, TimelineObjectStatus.Current(wm).InTime);
                Assert.Equal(5f, TimelineObjectStatus.Current(wm).DurationTime);
                Assert.Equal(string.Format("      {0:0.00}s", 0.5), Field<KryptonRibbonGroupLabel>(form, "effectSpeedRibbonGroupLabel").TextLine1);
                form.WindowManager = null;
            }
        }

        // Undo and redo over the values sent, with the quick-access Undo and Redo enabled by the
        // engine's undo state.
        [Fact]
        public void UndoAndRedo()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            {
                var undo = Field<KryptonCommand>(form, "undoCommand");
                var redo = Field<KryptonCommand>(form, "redoCommand");
                Assert.False(undo.Enabled);
                Run(form, "insertTextFoilCommand");
                Field<BoldGearComponent>(form, "boldGear").PerformExecute();
                Assert.True(undo.Enabled);
                Assert.Equal(2f, BoldInfo.Current(wm).Weight);

                Run(form, "undoCommand");
                Assert.Equal(0f, BoldInfo.Current(wm).Weight);
                Assert.True(redo.Enabled);
                Run(form, "undoCommand");
                Assert.False(FontInfo.Current(wm).FontMode);   // the foil is gone
                Assert.False(undo.Enabled);
                Run(form, "redoCommand");
                Run(form, "redoCommand");
                Assert.Equal(2f, BoldInfo.Current(wm).Weight);
                Assert.False(redo.Enabled);
                form.WindowManager = null;
            }
        }

        // An insert-wizard button of the Insert tab: the engine asks for the wizard, and the
        // window's wizard gear opens it.
        [Fact]
        public void InsertWizardButtonOpensItsWizard()
        {
            WindowManager wm;
            using (ProfessionalForm form = Start(out wm))
            using (var timer = new Timer { Interval = 100 })
            {
                string opened = null;
                timer.Tick += delegate {
                    foreach (Form open in Application.OpenForms)
                        if (open is WizardGenForm) {
                            opened = open.Text;
                            open.Close();
                            return;
                        }
                };
                timer.Start();
                Run(form, "insertCollectionWizardCommand");
                Assert.Equal(wm.LocalizedText(EnumTxt.InsertElement), opened);
                form.WindowManager = null;
            }
        }

        // A change request is merged into the key's state: what it leaves out stays, a list in it
        // replaces the list; a request is kept as it was sent.
        [Fact]
        public void ChangeIsMergedIntoTheKeysState()
        {
            using (var wm = new WindowManager())
            {
                IGenomeValue change = wm.MakeValue();
                change.SetInt32("enabled", 1);
                change.MakeDir("list/.");
                change.SetString("list/>#/name", "a");
                wm.SendAndDisposeValue(EnumValues.DisplayOptionInfo, change);
                change = wm.MakeValue();
                change.SetFloat("opacity", 0.5);
                change.MakeDir("list/.");
                change.SetString("list/>#/name", "b");
                wm.SendAndDisposeValue(EnumValues.DisplayOptionInfo, change);

                IGenomeValue state = wm.Values[EnumValues.DisplayOptionInfo];
                Assert.Equal(1, state.ReadInt32("enabled"));
                Assert.Equal(0.5, state.ReadFloat("opacity"));
                Assert.Equal(1, state.GetValue("list").Count);
                Assert.Equal("b", state.ReadString("list/>#/name"));

                BoldInfo bold = BoldInfo.Empty(wm);       // no piece selected: nothing to change
                bold.Weight = 3;
                bold.SendAndDispose(wm);
                Assert.False(BoldInfo.Current(wm).Enabled);

                InsertImage request = InsertImage.Empty(wm);
                IGenomeValue sent = request.GenomeValue;
                request.Filename = "a.png";
                request.SendAndDispose(wm);
                Assert.Same(sent, wm.Values[EnumValues.InsertImage]);
            }
        }

        // A saved project opens back as it was saved (format, pieces, their values); a file that
        // is no saved project leaves the open project as it is. A change that changes nothing is
        // no undo step.
        [Fact]
        public void SavedProjectOpensBack()
        {
            string file = TempFile("a.hprj");
            using (var wm = new WindowManager())
            {
                wm.NewProject(new melveLia.UI.Video.VideoFormat("HD", new System.Drawing.Size(1280, 720), 30, 1, melveLia.UI.Video.FormatClassification.Custom));
                wm.ExecuteCommand(EnumValues.InsertImageFoil);
                wm.ExecuteCommand(EnumValues.InsertTextFoil);
                Kerning kerning = Kerning.Empty(wm);
                kerning.Baseline = 4;
                kerning.SendAndDispose(wm);
                kerning = Kerning.Empty(wm);
                kerning.Baseline = 4;
                kerning.SendAndDispose(wm);
                Assert.Equal(3, wm.Values[EnumValues.UndoRedoStatus].ReadInt32("Undo.Steps"));
                IGenomeValue save = wm.MakeValue();
                save.SetString("Filename", file);
                wm.SendAndDisposeValue(EnumValues.SaveAsProject, save);
            }
            using (var wm = new WindowManager())
            {
                wm.OpenProject(file + ".missing");
                Assert.False(wm.ProjectCreated);
                File.WriteAllText(file + ".txt", "no project");
                wm.OpenProject(file + ".txt");
                Assert.False(wm.ProjectCreated);

                wm.OpenProject(file);
                Assert.True(wm.ProjectCreated);
                Assert.Equal(new System.Drawing.Size(1280, 720), wm.VideoFormat.Resolution);
                Assert.Equal(30m, wm.VideoFormat.FramesPerSecond);
                Assert.Equal(4f, Kerning.Current(wm).Baseline);
                Assert.Equal(0, wm.Values[EnumValues.UndoRedoStatus].ReadInt32("Undo.Steps"));
                wm.ExecuteCommand(EnumValues.Delete);                 // the text; the picture stays
                wm.ExecuteCommand(EnumValues.AutoSelectGfxObject);
                Assert.True(FontInfo.Current(wm).ImageMode);
                Assert.Equal(file, wm.ProjectStatus.Filename);
            }
        }
    }
}
