using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Controls;
using melveLia.UI.Controls;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    // The titling program's main window as its start joins it to the window manager, once the
    // engine has started with a project.
    public class HeroglyphMainWindowTests
    {
        static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            FieldInfo f = null;
            for (; f == null && type != null; type = type.BaseType)
                f = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            return (T)f.GetValue(owner);
        }

        static void Call(object owner, string name, params object[] args)
        {
            Type type = owner.GetType();
            MethodInfo m = null;
            for (; m == null && type != null; type = type.BaseType)
                m = type.GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            m.Invoke(owner, args);
        }

        static ProfessionalForm MainWindow(WindowManager wm)
        {
            var form = new ProfessionalForm();
            wm.MainWindow = form;
            form.WindowManager = wm;
            form.Show();
            wm.NewProject();
            wm.OnApplicationStarted();
            Application.DoEvents();
            return form;
        }

        // The font name box lists the machine's installed fonts when it drops down, and a font
        // chosen by name goes to the engine as the text's font; its height stays to be chosen.
        [Fact]
        public void FontNameBoxListsTheInstalledFontsAndSendsTheChosenOne()
        {
            var wm = new WindowManager();
            using (var form = MainWindow(wm))
            {
                wm.ExecuteCommand(EnumValues.InsertTextFoil);
                ComboBox box = Field<KryptonRibbonGroupComboBox>(form, "fontNameRibbonGroupComboBox").ComboBox;
                box.DroppedDown = true;
                box.DroppedDown = false;
                string font;
                using (var installed = new InstalledFontCollection())
                    font = installed.Families.Last().Name;
                var names = box.Items.Cast<object>().Select(i => i.ToString()).ToList();
                Assert.DoesNotContain("Loading ...", names);
                Assert.Equal(names.Count, names.Distinct().Count());

                box.SelectedIndex = names.IndexOf(font);

                Assert.Equal(font, wm.Values[EnumValues.FontInfo].ReadString("fontname"));
                Assert.True(Field<KryptonRibbonGroupComboBox>(form, "fontHeightRibbonGroupComboBox").ComboBox.Enabled);
                form.WindowManager = null;
            }
        }

        // A drop-frame time typed into the canvas page's time field moves the time cursor; Down
        // steps it a frame, and the field writes the time back in time code.
        [Fact]
        public void TimeFieldParsesStepsAndShowsDropFrameTimeCode()
        {
            var wm = new WindowManager();
            using (var form = MainWindow(wm))
            {
                PlayCtrlControl field = form.Controls.OfType<Control>().SelectMany(All).OfType<CanvasPageControl>().Single().PlayControl;
                TextBox text = Field<TextBox>(field, "timeTextBox");
                text.Text = "00:02;10";
                Call(field, "timeTextBox_KeyDown", text, new KeyEventArgs(Keys.Return));
                Assert.Equal("00:02;10", text.Text);
                Assert.InRange(TimeCursor.Current(wm).Time, 70 / 30f, 71 / 30f);   // within frame 70

                Call(field, "timeTextBox_KeyDown", text, new KeyEventArgs(Keys.Down));
                Assert.Equal("00:02;11", text.Text);
                Assert.InRange(TimeCursor.Current(wm).Time, 71 / 30f, 72 / 30f);
                form.WindowManager = null;
            }
        }

        // The quick-access Undo shows its command's state: greyed before any change, usable after one.
        [Fact]
        public void QuickAccessUndoIsGreyedUntilAChange()
        {
            var wm = new WindowManager();
            using (var form = MainWindow(wm))
            {
                string undo = Field<KryptonRibbonQATButton>(form, "undoRibbonQATButton").Text;
                KryptonRibbon ribbon = Field<KryptonRibbon>(form, "ribbonControl");
                Assert.False(All(ribbon).OfType<Button>().Single(b => b.Text == undo).Enabled);
                wm.ExecuteCommand(EnumValues.InsertTextFoil);
                Assert.True(All(ribbon).OfType<Button>().Single(b => b.Text == undo).Enabled);
                form.WindowManager = null;
            }
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            yield return c;
            foreach (Control child in c.Controls)
                foreach (Control inner in All(child))
                    yield return inner;
        }

        // The application menu offers Settings and Exit with their commands' texts, and the View
        // tab's switches show theirs and stay usable once switched; Exit, and Ctrl+Q, close the
        // main window.
        [Fact]
        public void ApplicationMenuOffersSettingsAndExitAndCtrlQCloses()
        {
            var wm = new WindowManager();
            var form = MainWindow(wm);
            KryptonRibbon ribbon = Field<KryptonRibbon>(form, "ribbonControl");
            ribbon.PerformOpenAppButtonMenu();
            var items = Field<KryptonContextMenu>(ribbon, "mAppMenu").Strip.Items.OfType<ToolStripMenuItem>().Select(i => i.Text).ToList();
            Assert.Contains(wm.LocalizedLabelText(EnumValues.OpenSettings), items);
            Assert.Contains(wm.LocalizedLabelText(EnumValues.Quit), items);
            Assert.True(Field<KryptonContextMenu>(ribbon, "mAppMenu").Strip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == wm.LocalizedLabelText(EnumValues.Quit)).Enabled);
            ribbon.SelectedTab = Field<KryptonRibbonTab>(form, "displayRibbonTab");
            Assert.Contains(wm.LocalizedLabelText(EnumOptions.ShowTransparentBackground), All(ribbon).OfType<CheckBox>().Select(c => c.Text));
            var transparent = Field<KryptonRibbonGroupCheckBox>(form, "displayTransparentRibbonGroupCheckBox");
            transparent.PerformClick();
            Assert.True(transparent.Checked && transparent.Enabled && Field<KryptonRibbonGroupCheckBox>(form, "displayTextSafeBordersRibbonGroupCheckBox").Enabled);
            Field<KryptonContextMenu>(ribbon, "mAppMenu").Close();

            Call(form, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.Q));
            Application.DoEvents();
            Assert.True(form.IsDisposed);
        }

        // Quit with the project changed since it was saved asks first: Cancel keeps the window,
        // Yes saves the project to its file and closes.
        [Fact]
        public void QuitWithChangesAsksToSaveThem()
        {
            var wm = new WindowManager();
            var form = MainWindow(wm);
            string file = Path.Combine(Path.GetTempPath(), "hg-" + Guid.NewGuid().ToString("N") + ".hprj");
            IGenomeValue save = wm.MakeValue();
            save.SetString("Filename", file);
            wm.SendAndDisposeValue(EnumValues.SaveAsProject, save);
            wm.ExecuteCommand(EnumValues.InsertTextFoil);
            var answers = new Queue<DialogResult>(new[] { DialogResult.Cancel, DialogResult.Yes });
            Form asked = null;
            using (var timer = new Timer { Interval = 100 })
            {
                timer.Tick += delegate {
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                        if (open.GetType().Name.Contains("MessageBox") && open != asked)
                            (asked = open).DialogResult = answers.Dequeue();
                };
                timer.Start();
                Field<KryptonCommand>(form, "quitCommand").PerformExecute();
                Assert.False(form.IsDisposed);
                Assert.True(wm.CurrentProjectStatus.Modified);
                Field<KryptonCommand>(form, "quitCommand").PerformExecute();
                Application.DoEvents();
            }
            Assert.Empty(answers);
            Assert.True(form.IsDisposed);
            Assert.False(wm.CurrentProjectStatus.Modified);
            using (var reopened = new WindowManager())
            {
                reopened.OpenProject(file);
                reopened.ExecuteCommand(EnumValues.AutoSelectGfxObject);
                Assert.True(FontInfo.Current(reopened).FontMode);   // the text foil was saved
            }
        }

        // Heroglyph.exe's own start: the welcome form first (its sample link makes a project),
        // then the main window on that project; closing the main window ends the start.
        [Fact]
        public void ProgramStartsAtTheWelcomeFormThenItsMainWindow()
        {
            bool shown = false;
            EventHandler idle = (s, e) =>
            {
                var welcome = Application.OpenForms.OfType<melveLia.Heroglyph.UI.Wizard.WelcomePresentForm>().FirstOrDefault(f => f.Visible);
                var main = Application.OpenForms.OfType<ProfessionalForm>().FirstOrDefault(f => f.Visible);
                if (welcome != null)
                    Call(Field<KryptonLinkLabel>(welcome, "openExampleButton01"), "OnLinkClicked", new LinkLabelLinkClickedEventArgs(null));
                else if (main != null && !shown)
                {
                    shown = main.WindowManager.ProjectCreated;
                    main.Close();
                }
            };
            Application.Idle += idle;
            try { System.Reflection.Assembly.Load("Heroglyph").EntryPoint.Invoke(null, null); }
            finally { Application.Idle -= idle; }
            Assert.True(shown);
        }
    }
}
