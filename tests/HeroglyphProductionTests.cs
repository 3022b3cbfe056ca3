using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Controls;
using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Wizard;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    // The smart production wizard as the welcome form opens it: the engine's collections of
    // templates and scripts, the chooser, the format page and the production's pages.
    public class HeroglyphProductionTests
    {
        static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control c in root.Controls)
            {
                if (c is T t) yield return t;
                foreach (T inner in All<T>(c)) yield return inner;
            }
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Clicks a welcome button whose wizard is modal; the user's part runs once the wizard
        // form is open.
        static void ClickAndRunWizard(WelcomePresentForm welcome, string button, Action<WizardGenForm> user)
        {
            RunOnceOpen(() => Field<KryptonButton>(welcome, button).PerformClick(), user);
        }

        // Program.cs's start with no project open: on the first idle turn the main window shows
        // the welcome form, and the user's part runs once it is open.
        internal static void StartAtTheWelcomeForm(WindowManager wm, ProfessionalForm form, Action<WelcomePresentForm> user)
        {
            wm.MainWindow = form;
            form.WindowManager = wm;
            wm.OnApplicationStarted();
            form.Show();
            RunOnceOpen(wm.OnIdel, user);              // Application.Run's first idle turn
        }

        // Opens a modal form by the action; the user's part runs on an idle turn once it shows.
        static void RunOnceOpen<T>(Action open, Action<T> user) where T : Form
        {
            Exception failure = null;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                var shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (shown == null) return;
                Application.Idle -= idle;
                try { user(shown); }
                catch (Exception ex) { failure = ex; shown.Close(); }
            };
            Application.Idle += idle;
            open();
            Application.Idle -= idle;
            if (failure != null) throw new Exception("in the " + typeof(T).Name, failure);
        }

        // Chooses the collection's first item and a format, as the user does on the chooser's
        // pages; Next stays off while no item is chosen.
        static SmartProductionWizardNavigator ChooseFirstItem(WizardGenForm form)
        {
            var chooser = All<WizardChooseGenNavigator>(form).Single();
            Assert.Equal(InheritBool.False, chooser.AssortmentPage.PageNavigationStatus.NextEnabled);
            All<ListView>(chooser.AssortmentPage).Single(l => l.Items.Count > 0).Items[0].Selected = true;
            Assert.Equal(InheritBool.True, chooser.AssortmentPage.PageNavigationStatus.NextEnabled);
            chooser.Wizard.PerformWizardNext();
            var formats = All<WizardVideoFormatPage>(chooser).Single();
            Assert.Same(formats, chooser.Wizard.ActivePage);
            formats.SelectedVideoFormat = melveLia.UI.Video.VideoFormat.FormatDvPal;
            chooser.Wizard.PerformWizardNext();
            Application.DoEvents();                    // the job's wizard shows on the work page
            return All<SmartProductionWizardNavigator>(form).Single();
        }

        static ProductionStockTextboxControl TextOf(Control wizard, string behavior)
        {
            return All<ProductionStockTextboxControl>(wizard).Single(t => t.Stock != null && t.Stock.Behavior.ID == behavior);
        }

        // A template chosen on the welcome form: two texts and a picture entered on its page go
        // to the engine when the wizard finishes, and the welcome form closes on the project.
        [Fact]
        public void TemplateWizardFromTheWelcomeFormMakesTheProductionEntered()
        {
            var wm = new WindowManager();
            string picture = Path.Combine(Path.GetTempPath(), "hg-template-" + Guid.NewGuid().ToString("N") + ".png");
            using (var bmp = new Bitmap(40, 30)) bmp.Save(picture);
            try
            {
                using (var welcome = new WelcomePresentForm(wm))
                {
                    welcome.Show();
                    ClickAndRunWizard(welcome, "templateWizardButton", form =>
                    {
                        var wizard = ChooseFirstItem(form);
                        Assert.True(wm.ProjectCreated);
                        All<KryptonTextBox>(TextOf(wizard, "title")).Single().Text = "Summer";
                        All<KryptonTextBox>(TextOf(wizard, "subtitle")).Single().Text = "Lake Garda";
                        var image = All<ProductionStockImageDropDownControl>(wizard).Single();
                        Field<ImageDropButtonGearComponent>(image, "imageDropButtonGear").ImportPath(picture, true);
                        wizard.WizardNavigator.Wizard.PerformWizardNext();   // Insert
                    });
                    Assert.False(welcome.Visible);
                }

                IGenomeValue list = wm.Values[EnumValues.MakeProduction].GetValue("list");
                Assert.Equal(1, list.Count);
                Assert.Equal("TitleWithPicture.hprj", list.GetValue(">#").ReadString("Filename"));
                var stocks = new Dictionary<string, IGenomeValue>();
                IGenomeValue s = list.GetValue(">#/stocks");
                if (s.Begin()) do stocks[s.ReadString("targets/>#/gloc") + s.ReadString("Type")] = s.GetValue(""); while (s.Next());
                Assert.Equal("Summer", stocks["titleTextline"].ReadString("Text"));
                Assert.Equal("Lake Garda", stocks["subtitleTextbox"].ReadString("Text"));
                Assert.Equal(picture, stocks["pictureImage"].ReadString("Image"));
                Assert.Equal(new Size(720, 576), wm.VideoFormat.Resolution);
            }
            finally
            {
                File.Delete(picture);
            }
        }

        // The picture's "#" pop-up in the template wizard: Scale typed as 150 reads whole, the aspect
        // ratio list and the Translate fields lie within the pop-up, and the Scale's "x" puts 100.
        [Fact]
        public void TemplatePictureOptionsShowWholeAndScaleResets()
        {
            var wm = new WindowManager();
            using (var welcome = new WelcomePresentForm(wm))
            {
                welcome.Show();
                ClickAndRunWizard(welcome, "templateWizardButton", form =>
                {
                    var wizard = ChooseFirstItem(form);
                    var picture = All<ProductionStockGroupImageControl>(wizard).Single();
                    var button = Field<ProductionStockDropButtonControl>(picture, "optionsButton");
                    Field<KryptonDropButton>(button, "dropButton").PerformClick();   // "#"
                    var options = Field<ProductionStockImageOptionsControl>(picture, "optionsControl");
                    var scale = Field<melveLia.UI.Controls.NumericControl>(Field<ProductionStockTextScaleControl>(options, "scaleControl"), "textScaleNumericControl");
                    scale.Value = 150;
                    Application.DoEvents();
                    var text = All<TextBox>(scale).Single();
                    Assert.True(text.Width >= TextRenderer.MeasureText("150", text.Font, Size.Empty, TextFormatFlags.NoPadding).Width);
                    foreach (string field in new[] { "scaleControl", "ratioControl", "translationControl" })
                    {
                        var c = Field<Control>(options, field);
                        Assert.True(options.ClientRectangle.Contains(options.RectangleToClient(c.RectangleToScreen(c.ClientRectangle))), field);
                    }
                    Field<ButtonSpecAny>(scale, "mResetButtonSpec").PerformClick();
                    Assert.Equal(100m, scale.Value);
                    Assert.Equal(1m, options.Stock.TextScale);
                    Field<KryptonContextMenu>(button, "contextMenu").Close();
                    wizard.WizardNavigator.Wizard.PerformWizardNext();   // Insert
                });
            }
        }

        // A script chosen on the welcome form at the program's start, with 12 s entered as its
        // duration, makes a piece of 12 s.
        [Fact]
        public void ScriptWizardMakesAPieceOfTheDurationEntered()
        {
            var wm = new WindowManager();
            using (var form = new ProfessionalForm())
            {
                StartAtTheWelcomeForm(wm, form, welcome => ClickAndRunWizard(welcome, "scriptWizardButton", wizardForm =>
                {
                    var wizard = ChooseFirstItem(wizardForm);
                    All<ProductionProjectOptionControl>(wizard).Single().ProjectDuration = 12;
                    wizard.WizardNavigator.Wizard.PerformWizardNext();   // Insert
                }));
                Assert.True(form.Visible);
                Assert.Equal(12f, TimelineObjectStatus.Current(wm).DurationTime);
                form.WindowManager = null;
            }
        }

        // A time field or an effect's time field whose stock (a time of at least 1 s) goes away
        // shows 0 and stays off.
        [Fact]
        public void TimeFieldsWithoutTheirStockShowZero()
        {
            var wm = new WindowManager();
            using (var time = new ProductionStockTimeControl { WindowManager = wm })
            using (var effect = new ProductionStockEffectControl { WindowManager = wm })
            {
                time.Stock = new Stock { Behavior = new Behavior { Type = BehaviorType.Time, MinTime = 1, MaxTime = 60 } };
                effect.Stock = new Stock { Behavior = new Behavior { Type = BehaviorType.Effect, MinTime = 1, MaxTime = 60 } };
                time.Stock = null;
                effect.Stock = null;
                Assert.Equal(0m, Field<melveLia.UI.Controls.NumericControl>(time, "timeNumeric").Value);
                Assert.Equal(0m, Field<melveLia.UI.Controls.NumericControl>(effect, "timeNumeric").Value);
            }
        }

        // The script's Timing field typed as 12 reads 12.0 beside its arrows and reset button; reset
        // it goes back to the least time it allows (1 s), and Insert makes the piece with that time.
        [Fact]
        public void ScriptTimingResetTakesTheLeastTime()
        {
            var wm = new WindowManager();
            using (var form = new ProfessionalForm())
            {
                StartAtTheWelcomeForm(wm, form, welcome => ClickAndRunWizard(welcome, "scriptWizardButton", wizardForm =>
                {
                    var wizard = ChooseFirstItem(wizardForm);
                    var timing = Field<melveLia.UI.Controls.NumericControl>(All<ProductionStockTimeControl>(wizard).Single(), "timeNumeric");
                    timing.Value = 12;
                    var text = All<TextBox>(timing).Single();
                    Assert.True(text.Width >= TextRenderer.MeasureText("12.0", text.Font, Size.Empty, TextFormatFlags.NoPadding).Width);
                    Assert.DoesNotContain(text.Parent.Controls.Cast<Control>(), c => c != text && c.Visible && c.Bounds.IntersectsWith(text.Bounds));
                    Field<ButtonSpecAny>(timing, "mResetButtonSpec").PerformClick();
                    Assert.Equal(1m, timing.Value);
                    wizard.WizardNavigator.Wizard.PerformWizardNext();   // Insert
                }));
                IGenomeValue s = wm.Values[EnumValues.MakeProduction].GetValue("list/>#/stocks");
                double time = 0;
                if (s.Begin()) do if (s.ReadString("Type") == "Time") time = s.ReadFloat("time"); while (s.Next());
                Assert.Equal(1.0, time);
                Assert.True(TimelineObjectStatus.Current(wm).DurationTime > 0);   // the piece made
                form.WindowManager = null;
            }
        }

        // A script chosen on the welcome form and cancelled in its wizard, once previewed, leaves no
        // project, sends no production, and the welcome form stays.
        [Fact]
        public void ScriptWizardCancelledLeavesNoProject()
        {
            var wm = new WindowManager();
            using (var welcome = new WelcomePresentForm(wm))
            {
                welcome.Show();
                ClickAndRunWizard(welcome, "scriptWizardButton", form =>
                {
                    var wizard = ChooseFirstItem(form);
                    All<KryptonTextBox>(TextOf(wizard, "names")).Single().Text = "Anna, Ben";
                    Assert.Equal(1m, All<ProductionStockTimeControl>(wizard).Single().Stock.Behavior.MinTime);
                    for (DateTime until = DateTime.Now.AddSeconds(5); !wm.Parenthesis && DateTime.Now < until; )
                        Application.DoEvents();        // the preview of the production entered
                    Assert.True(wm.Parenthesis);
                    wizard.WizardNavigator.Wizard.PerformCancel();
                });
                Assert.True(welcome.Visible);
                Assert.False(wm.ProjectCreated);
                Assert.False(wm.Values[EnumValues.MakeProduction].Exists("list"));
            }
        }

        // The pages of a production: a page added with the + button gets its own stocks and goes
        // to the engine as an entry of its own; the last page is never closed.
        [Fact]
        public void AddedPageSendsItsOwnStocksAndTheLastPageStays()
        {
            var wm = new WindowManager();
            var production = new Production();
            production.ReadDefinitionsFrom(wm.ValuesApplication[EnumValues.WizardInsertCollectionAssortments].GetValue("clusters/>#/groups/>#/items/>#/param"));
            using (var form = new Form())
            using (var tabs = new ProductionBehaviorStackTabControl { Production = production, WindowManager = wm, Dock = DockStyle.Fill })
            {
                form.Controls.Add(tabs);
                form.Show();                               // Load makes the first page
                Assert.Single(production.ResultProducts);
                var click = typeof(ProductionBehaviorStackTabControl).GetMethod("addPageButtonSpecNavigator_Click", BindingFlags.Instance | BindingFlags.NonPublic);
                click.Invoke(tabs, new object[] { null, EventArgs.Empty });
                Assert.Equal(2, production.ResultProducts.Count);
                Stock second = production.ResultProducts[1].Stocks.Single(st => st.Behavior.ID == "title");
                Assert.NotSame(production.ResultProducts[0].Stocks.Single(st => st.Behavior.ID == "title"), second);
                second.Text = "Second page";

                new ProductionGearComponent { Production = production, WindowManager = wm }.MakeTimeline();
                IGenomeValue list = wm.Values[EnumValues.MakeProduction].GetValue("list");
                Assert.Equal(2, list.Count);
                IGenomeValue stocks = list.GetValue(">#/stocks");
                Assert.True(stocks.Begin());
                Assert.Equal("Second page", stocks.ReadString("Text"));   // the title, the page's first stock

                var pages = ((ComponentFactory.Krypton.Navigator.KryptonNavigator)typeof(ProductionBehaviorStackTabControl)
                    .GetField("navigator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(tabs)).Pages;
                var close = typeof(ProductionBehaviorStackTabControl).GetMethod("ClosePage", BindingFlags.Instance | BindingFlags.NonPublic);
                close.Invoke(tabs, new object[] { pages[1] });
                close.Invoke(tabs, new object[] { pages[0] });
                Assert.Single(pages);
                Assert.Single(production.ResultProducts);
            }
        }

        // The part of a control that its parents leave in sight, in the page's coordinates.
        static Rectangle SeenPart(Control c, Control page)
        {
            Rectangle seen = page.RectangleToClient(c.Parent.RectangleToScreen(c.Bounds));
            for (Control p = c.Parent; p != page.Parent; p = p.Parent)
                seen.Intersect(page.RectangleToClient(p.RectangleToScreen(p.ClientRectangle)));
            return seen;
        }

        // The slide show wizard from the welcome form with two pictures: Next three times shows its
        // Text page, whose headline box and size fields are seen whole.
        [Fact]
        public void SlideShowTextPageShowsItsFieldsWhole()
        {
            var wm = new WindowManager();
            string dir = Path.Combine(Path.GetTempPath(), "hg-slides-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var files = new[] { Path.Combine(dir, "one.png"), Path.Combine(dir, "two.jpg") };
            foreach (string file in files)
                using (var bmp = new Bitmap(64, 48)) bmp.Save(file, file.EndsWith(".png") ? System.Drawing.Imaging.ImageFormat.Png : System.Drawing.Imaging.ImageFormat.Jpeg);
            try
            {
                using (var welcome = new WelcomePresentForm(wm))
                {
                    welcome.Show();
                    ClickAndRunWizard(welcome, "diashowWizardButton", form =>
                    {
                        var wizard = All<DiashowWizardNavigator>(form).Single().WizardNavigator.Wizard;
                        var images = Field<melveLia.UI.Controls.ImageListViewControl>(All<DiashowPageChooseImages>(form).Single(), "imageListView");
                        Assert.Equal(2, images.AddLoadableImages(files));
                        for (int i = 0; i < 3; i++) wizard.PerformWizardNext();   // Duration, Style, Text (the effect page is hidden)
                        Application.DoEvents();                    // the page shows
                        var page = (DiashowPageText)All<DiashowWizardNavigator>(form).Single().WizardNavigator.SelectedKryptonPage.Controls[0];
                        foreach (string name in new[] { "headlineTextBox", "headlineSizeNumeric", "fotoTextSizeNumeric" })
                        {
                            var field = Field<Control>(page, name);
                            Assert.Equal(field.Size, SeenPart(field, page).Size);
                        }
                        wizard.PerformCancel();
                    });
                }
            }
            finally
            {
                Directory.Delete(dir, true);
            }
        }

        // The video wall wizard from the welcome form, a grid chosen: on its Animation tab the
        // fields of the whole-wall and the in/out effect groups are seen whole in the tab's
        // (scrolling) content.
        [Fact]
        public void VideoWallAnimationTabShowsItsEffectFieldsWhole()
        {
            var wm = new WindowManager();
            using (var welcome = new WelcomePresentForm(wm))
            {
                welcome.Show();
                ClickAndRunWizard(welcome, "videowallWizardButton", form =>
                {
                    var wizard = (VideoWallWizard)All<VideoWallWizardNavigator>(form).Single().WizardNavigator.Wizard;
                    wizard.Grid = melveLia.UI.Video.VideoWallGrid.MakeGrid(new Size(2, 2));
                    wizard.PerformWizardNext();
                    var wall = All<melveLia.UI.Controls.VideoWallPageControl>(form).Single();
                    Field<ComponentFactory.Krypton.Navigator.KryptonNavigator>(wall, "optionNavigator").SelectedPage = Field<ComponentFactory.Krypton.Navigator.KryptonPage>(wall, "animPage");
                    Application.DoEvents();                    // the tab shows
                    var content = Field<Control>(wall, "animTableLayoutPanel");
                    foreach (string name in new[] { "effectRangePresetDropButton", "effectInPresetDropButton", "effectInDurationNumericUpDown", "effectOutPresetDropButton", "effectOutDurationNumericUpDown" })
                    {
                        var field = Field<Control>(wall, name);
                        Assert.Equal(field.Size, SeenPart(field, content).Size);
                    }
                    wizard.PerformCancel();
                });
            }
        }

        static Stock StockOf(BehaviorType type, string group, EnumValues preset = EnumValues.Undefined)
        {
            return new Stock { Behavior = new Behavior { Type = type, GroupID = group, PresetSource = preset } };
        }

        // A page's stocks go into one control each: a text with the design of its group, a second
        // text on its own, a picture, and the in and out effects of one group together.
        [Fact]
        public void PageStocksAreGroupedIntoTheirControls()
        {
            var stocks = new List<Stock> {
                StockOf(BehaviorType.Textline, "t"), StockOf(BehaviorType.Design, "t", EnumValues.PresetTitelGlyphDesign),
                StockOf(BehaviorType.Textbox, "s"), StockOf(BehaviorType.Project, "p"), StockOf(BehaviorType.Image, null),
                StockOf(BehaviorType.Effect, "fx", EnumValues.PresetTitelInEffect), StockOf(BehaviorType.Effect, "fx", EnumValues.PresetTitelOutEffect),
                StockOf(BehaviorType.Effect, "other", EnumValues.PresetTitelTotalEffect) };

            var elements = ProductionStockClusterControl.GroupStockInfo(stocks);

            Assert.Equal(new[] { 2, 1, 1, 2, 1 }, elements.Select(e => e.Stocks.Length));
            Assert.Equal(new[] { "Textbox", "Textbox", "Image", "Effect", "Effect" }, elements.Select(e => e.Type.ToString()));
            Assert.Same(stocks[1], elements[0].Stocks[1]);

            var wm = new WindowManager();
            using (var form = new Form())
            using (var effects = new ProductionStockGroupEffectsControl { WindowManager = wm })
            {
                form.Controls.Add(effects);
                form.Show();
                effects.SetStocks(elements[3].Stocks);
                var shown = All<ProductionStockEffectControl>(effects).ToList();
                Assert.Same(stocks[5], shown[0].Stock);   // in
                Assert.Null(shown[1].Stock);              // no total effect in this group
                Assert.Same(stocks[6], shown[2].Stock);   // out
                All<KryptonCheckBox>(effects).First().Checked = false;
                Assert.False(stocks[5].Enabled);          // the in effect switched off
            }
        }
    }
}
