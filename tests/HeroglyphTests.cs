using System.Collections.Generic;
using System.Collections.Specialized;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Productions;
using melveLiaIntuiUiV1;
using Xunit;

namespace Games.Tests
{
    /// <summary>
    /// Drives the Heroglyph UI pieces against a real WindowManager, one engine per test.
    /// </summary>
    public class HeroglyphTests
    {
        // A production's pages go to the engine as one "list" entry each, with their stocks.
        [Fact]
        public void MakeProductionSendsPagesWithTheirStocks()
        {
            var wm = new WindowManager();
            var behavior = new Behavior { Type = BehaviorType.Textline, BlockAlign = "center" };
            behavior.Targets.Add(new Target { GLoc = "title" });
            var page = new ResultProject { Preset = new PresetProject { FileName = "intro.hgp" }, Duration = 5 };
            page.Stocks.Add(new Stock { Behavior = behavior, Text = "Hello" });
            var pages = new ResultProjectCollection { page, new ResultProject() };

            MakeProduction mp = MakeProduction.Empty(wm);
            IGenomeValue sent = mp.GenomeValue;
            mp.AddResultProjectRange(pages);
            mp.SendAndDispose(wm);

            IGenomeValue list = wm.Values[EnumValues.MakeProduction].GetValue("list");
            Assert.Equal(1, list.Count);   // the page without a template is left out
            Assert.Same(sent, wm.Values[EnumValues.MakeProduction]);
            Assert.Equal("intro.hgp", list.GetValue(">#").ReadString("Filename"));
            Assert.Equal(5.0, list.GetValue(">#").ReadFloat("Duration"));
            IGenomeValue stock = list.GetValue(">#/stocks/>#");
            Assert.Equal("Hello", stock.ReadString("Text"));
            Assert.Equal("Textline", stock.ReadString("Type"));
            Assert.Equal("center", stock.ReadString("blockalign"));
            Assert.Equal("title", stock.ReadString("targets/>#/gloc"));
            Assert.False(stock.Exists("enable"));      // written only to disable a stock
            Assert.False(stock.Exists("TextScale"));   // a scale of 1 is left out
        }

        // The definitions of a production bundle: behaviors first, then templates naming them.
        [Fact]
        public void ProductionReadsTemplatesAndTheirBehaviors()
        {
            var wm = new WindowManager();
            IGenomeValue root = wm.MakeValue();
            root.MakeAnonymous("behaviors");
            root.MakeDir("behaviors/.");
            root.SetString("behaviors/>#/id", "b1");
            root.SetString("behaviors/>#/type", "Effect");
            root.SetString("behaviors/>#/preset", "Undefined");
            root.MakeAnonymous("projects");
            root.MakeDir("projects/.");
            root.SetString("projects/>#/filename", "a.hgp");
            // Two behavior ids are named, but "missing" matches no defined behavior, so the
            // template keeps only "b1".
            root.SetString("projects/>#/behaviors/.", "b1");
            root.SetString("projects/>#/behaviors/.", "missing");

            var production = new Production();
            int changed = 0;
            production.DefinitionsChanged += (s, e) => changed++;
            production.ReadDefinitionsFrom(root);

            // One read raises DefinitionsChanged exactly once.
            Assert.Equal(1, changed);
            PresetProject template = Assert.Single(production.ProjectPresets);
            Assert.Equal("a.hgp", template.FileName);
            Behavior b = Assert.Single(template.Behaviors);
            Assert.Equal(BehaviorType.Effect, b.Type);
            Assert.True(Behavior.ContainsPreset(b.Type));

            // A null root clears the templates and still raises the event.
            production.ReadDefinitionsFrom(null);
            Assert.Empty(production.ProjectPresets);
            Assert.Equal(2, changed);
        }

        // The window manager reaches every registered component, and the engine's clipboard
        // status (a piece selected, then one cut) enables the edit commands.
        [Fact]
        public void ClipboardStatusEnablesTheEditCommands()
        {
            var wm = new WindowManager();
            var refs = new WindowManagerComponent();
            var clipboard = new ClipboardStatusComponent
            {
                CutCommand = new KryptonCommand(), CopyCommand = new KryptonCommand(), PasteCommand = new KryptonCommand()
            };
            // The clipboard component is linked before refs has a window manager; setting it
            // afterwards still reaches the clipboard through refs.
            clipboard.WindowManagerComponent = refs;
            refs.WindowManager = wm;
            Assert.Same(wm, clipboard.WindowManager);

            wm.NewProject();
            // Inserting a text foil leaves a piece selected, so copy and cut are enabled; paste
            // stays off while nothing has been cut.
            wm.ExecuteCommand(EnumValues.InsertTextFoil);
            Assert.True(clipboard.CopyCommand.Enabled);
            Assert.True(clipboard.CutCommand.Enabled);
            Assert.False(clipboard.PasteCommand.Enabled);
            // After the cut nothing is selected, so copy turns off and paste turns on.
            wm.ExecuteCommand(EnumValues.Cut);
            Assert.False(clipboard.CopyCommand.Enabled);
            Assert.True(clipboard.PasteCommand.Enabled);

            // Disposing refs unlinks every component reached through it.
            refs.Dispose();
            Assert.Null(clipboard.WindowManager);
        }

        [Fact]
        public void EditModeIsActivatedAndReadBack()
        {
            var wm = new WindowManager();
            // "Gereric" is what is reported before any mode has been activated.
            Assert.Equal(EditMode.Modes.Gereric, EditMode.ActivatedMode(wm));
            wm.CmdActivateEditMode(EditMode.Modes.Kerning);
            Assert.Equal(EditMode.Modes.Kerning, EditMode.ActivatedMode(wm));
        }

        [Fact]
        public void ValueHelperKeepsColoursAlignmentsAndStringLists()
        {
            var wm = new WindowManager();
            IGenomeValue gv = wm.MakeValue();
            ValueHelper.SetColor(gv, Color.FromArgb(255, 255, 0, 51));
            // Compared by ToArgb because Color equality also compares names and known-colour
            // state, not just the channels.
            Assert.Equal(Color.FromArgb(255, 255, 0, 51).ToArgb(), ValueHelper.GetColor(gv).ToArgb());

            ValueHelper.SetTextureAligmentHrz(gv, TextureAligment.Block);
            Assert.Equal(TextureAligment.Block, ValueHelper.GetTextureAligmentHrz(gv));

            // True replaces the stored list and false appends to it, so the reads give "a", "b",
            // "a" and then only "c".
            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "a", "b" }, true);
            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "a" }, false);
            Assert.Equal(new[] { "a", "b", "a" }, ToArray(ValueHelper.GetStringCollection(gv, "recent")));
            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "c" }, true);
            Assert.Equal(new[] { "c" }, ToArray(ValueHelper.GetStringCollection(gv, "recent")));
            // A name never written reads back as an empty collection, not null.
            Assert.Empty(ValueHelper.GetStringCollection(gv, "none"));
        }

        [Fact]
        public void DomainPresetFallsBackForNoneAndUnknownNames()
        {
            var wm = new WindowManager();
            IGenomeValue domain = wm.MakeValue();
            domain.SetString("active", "Titles.Route");
            domain.SetString("attributes/EffectPreset", "__None");
            domain.SetString("attributes/DesignPreset", "no such preset");

            var status = new DomainStatus(domain);
            Assert.True(status.IsActive("Route"));
            // "__None" yields the third argument.
            Assert.Equal(EnumValues.Quit, status.GetPresetValue(DomainAttribute.EffectPreset, EnumValues.Undo, EnumValues.Quit));
            // A name that matches no preset yields the second argument.
            Assert.Equal(EnumValues.Undo, status.GetPresetValue(DomainAttribute.DesignPreset, EnumValues.Undo, EnumValues.Quit));
            // An attribute never written does not exist.
            Assert.False(status.ExistsAttribute(DomainAttribute.RoutePiece));
        }

        [Fact]
        public void ExecuteCommandStopsAtTheFirstHandler()
        {
            var wm = new WindowManager();
            var seen = new List<string>();
            // Only Undo is marked handled; a handled command returns true and stops the later
            // handlers.
            wm.Execute += (s, e) => { seen.Add("first"); e.Handled = e.Command == EnumValues.Undo; };
            wm.Execute += (s, e) => seen.Add("second");

            Assert.True(wm.ExecuteCommand(EnumValues.Undo));
            Assert.Equal(new[] { "first" }, seen);
            seen.Clear();
            // An unhandled command runs every handler and returns false.
            Assert.False(wm.ExecuteCommand(EnumValues.ShowMainGui));
            Assert.Equal(new[] { "first", "second" }, seen);
        }

        // The new-project job (what the new-project wizard performs) makes the project in the
        // chosen format and starts text editing.
        [Fact]
        public void NewProjectJobMakesTheProjectInTheChosenFormat()
        {
            var wm = new WindowManager();
            int formatChanges = 0;
            wm.VideoFormatChanged += (s, e) => formatChanges++;
            // 25 frames over 1 gives the 25 frames per second checked below.
            var format = new melveLia.UI.Video.VideoFormat("HD", new Size(1920, 1080), 25, 1, melveLia.UI.Video.FormatClassification.Custom);

            PerformObject.Perform(new melveLia.Heroglyph.UI.Jobs.NewProjectJob(), wm, format, null);

            Assert.True(wm.ProjectCreated);
            Assert.Equal(new Size(1920, 1080), wm.VideoFormat.Resolution);
            Assert.Equal(25m, wm.VideoFormat.FramesPerSecond);
            // Making the project changes the video format exactly once.
            Assert.Equal(1, formatChanges);
            Assert.Equal(EditMode.Modes.Text, EditMode.ActivatedMode(wm));
        }

        // The generic wizard lists the engine's collection: clusters, their groups and items,
        // each item the job it performs.
        [Fact]
        public void GenericWizardListsTheEnginesCollection()
        {
            var wm = new WindowManager();
            // The wizard reads the collection from ValuesApplication under its assortment key.
            IGenomeValue c = wm.ValuesApplication[EnumValues.WizardInsertProjectAssortments];
            c.SetString("title", "New project");
            c.SetString("images", "presets.hgi");
            c.MakeAnonymous("clusters");
            c.MakeDir("clusters/.");
            c.SetString("clusters/>#/text", "Titles");
            c.MakeDir("clusters/>#/groups/.");
            c.SetString("clusters/>#/groups/>#/text", "Simple");
            c.MakeDir("clusters/>#/groups/>#/items/.");
            c.SetString("clusters/>#/groups/>#/items/>#/text", "Empty");
            c.SetString("clusters/>#/groups/>#/items/>#/type", "NewProject");
            c.SetString("clusters/>#/groups/>#/items/>#/param", "16:9");

            using (var page = new melveLia.UI.KryptonWizard.Assortment.AssortmentWizardPage())
            using (var wizard = new melveLia.Heroglyph.UI.Wizard.GenWizard())
            {
                wizard.WindowManager = wm;
                wizard.Assortment = EnumValues.WizardInsertProjectAssortments;
                wizard.AssortmentPage = page;
                Assert.True(wizard.GenerateAssortments());

                Assert.Equal("New project", wizard.Description.FormTitle);
                var cluster = Assert.Single(page.Clusters);
                Assert.Equal("Titles", cluster.Text);
                var item = Assert.Single(Assert.Single(cluster.Groups).Items);
                // Each item's Object carries the job type, its parameter and its group's text.
                var info = Assert.IsType<WizardAssortmentInfo>(item.Object);
                Assert.Equal("NewProject", info.PerformObjectType);
                Assert.Equal("16:9", info.PerformObjectParam);
                Assert.Equal("Simple", info.GroupText);

                wizard.Assortment = EnumValues.WizardInsertComponenteAssortments;
                Assert.False(wizard.GenerateAssortments());
            }
        }

        // The main window shows itself once the engine has started with a project open, and
        // stays hidden while there is none (the new-project wizard comes first).
        [Fact]
        public void MainWindowShowsWhenTheEngineStartsWithAProject()
        {
            using (var wm = new WindowManager())
            using (var form = new ProfessionalForm())
            {
                wm.MainWindow = form;
                form.WindowManager = wm;
                form.Show();
                // Show before any project exists leaves the form hidden.
                Assert.False(form.Visible);

                wm.NewProject();
                // The form shows only once both a project exists and the engine has started.
                wm.OnApplicationStarted();
                Assert.True(form.Visible);
                // Unlinks the form from the engine before both are disposed, the form first.
                form.WindowManager = null;
            }
        }

        // A stock's alignment text holds one part per mode; a control replaces or strips only its
        // own modes. A plain colour texture reads back as its colour.
        [Fact]
        public void StockAlignmentPartsAndColourTextures()
        {
            string a = Stock.AddAlignment("", StockAligment.Center);
            // A part whose mode is already present replaces it, so the -2 below drops this 0.5
            // while "Center" is kept.
            a = Stock.AddAlignment(a, Stock.ComposeAlignmentString(StockAligment.Translate_Horizontal, 0.5m));
            a = Stock.AddAlignment(a, Stock.ComposeAlignmentString(StockAligment.Translate_Horizontal, -2m));
            Assert.Equal("Center;Translate_Horizontal=-2", a);
            Assert.Equal(-2m, Stock.ExtractAlignmentDecimalData(Stock.FindAlignment(a, StockAligment.Translate_Horizontal)));
            // A mode that is absent reads as 0.
            Assert.Equal(0m, Stock.ExtractAlignmentDecimalData(Stock.FindAlignment(a, StockAligment.Translate_Vertical)));
            Assert.False(Stock.ContainsAlignment(a, StockAligment.Horizontal_Center));

            // Names that are absent, like "Scale", are ignored.
            a = Stock.RemoveAlignment(a, new[] { "Center", "Scale" });
            Assert.Equal("Translate_Horizontal=-2", a);

            Color c;
            Assert.True(Stock.TryColorFromTexture(Stock.TextureFrom(Color.FromArgb(10, 200, 30)), out c));
            // Compared by ToArgb, since colour equality also weighs names.
            Assert.Equal(Color.FromArgb(10, 200, 30).ToArgb(), c.ToArgb());
            // A file name is not a colour texture.
            Assert.False(Stock.TryColorFromTexture("stone.png", out c));
        }

        /// <summary>
        /// StringCollection is not generic, so it is copied into an array for Assert.Equal.
        /// </summary>
        static string[] ToArray(StringCollection strings)
        {
            var list = new string[strings.Count];
            strings.CopyTo(list, 0);
            return list;
        }
    }
}
