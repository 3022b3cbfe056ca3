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
            root.SetString("projects/>#/behaviors/.", "b1");
            root.SetString("projects/>#/behaviors/.", "missing");

            var production = new Production();
            int changed = 0;
            production.DefinitionsChanged += (s, e) => changed++;
            production.ReadDefinitionsFrom(root);

            Assert.Equal(1, changed);
            PresetProject template = Assert.Single(production.ProjectPresets);
            Assert.Equal("a.hgp", template.FileName);
            Behavior b = Assert.Single(template.Behaviors);
            Assert.Equal(BehaviorType.Effect, b.Type);
            Assert.True(Behavior.ContainsPreset(b.Type));

            production.ReadDefinitionsFrom(null);
            Assert.Empty(production.ProjectPresets);
            Assert.Equal(2, changed);
        }

        // The window manager reaches every registered component, and the engine's clipboard
        // status then enables the edit commands.
        [Fact]
        public void ClipboardStatusEnablesTheEditCommands()
        {
            var wm = new WindowManager();
            var refs = new WindowManagerComponent();
            var clipboard = new ClipboardStatusComponent
            {
                CutCommand = new KryptonCommand(), CopyCommand = new KryptonCommand(), PasteCommand = new KryptonCommand()
            };
            clipboard.WindowManagerComponent = refs;
            refs.WindowManager = wm;
            Assert.Same(wm, clipboard.WindowManager);

            IGenomeValue status = wm.MakeValue();
            status.SetInt32("copy", 1);
            wm.SendAndDisposeValue(EnumValues.ClipboardStatus, status);

            Assert.True(clipboard.CopyCommand.Enabled);
            Assert.False(clipboard.CutCommand.Enabled);
            Assert.False(clipboard.PasteCommand.Enabled);

            refs.Dispose();
            Assert.Null(clipboard.WindowManager);
        }

        [Fact]
        public void EditModeIsActivatedAndReadBack()
        {
            var wm = new WindowManager();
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
            Assert.Equal(Color.FromArgb(255, 255, 0, 51).ToArgb(), ValueHelper.GetColor(gv).ToArgb());

            ValueHelper.SetTextureAligmentHrz(gv, TextureAligment.Block);
            Assert.Equal(TextureAligment.Block, ValueHelper.GetTextureAligmentHrz(gv));

            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "a", "b" }, true);
            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "a" }, false);
            Assert.Equal(new[] { "a", "b", "a" }, ToArray(ValueHelper.GetStringCollection(gv, "recent")));
            ValueHelper.SetStringCollection(gv, "recent", new StringCollection { "c" }, true);
            Assert.Equal(new[] { "c" }, ToArray(ValueHelper.GetStringCollection(gv, "recent")));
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
            wm.SendAndDisposeValue(EnumValues.DomainStatus, domain);

            DomainStatus status = wm.DomainStatus;
            Assert.True(status.IsActive("Route"));
            Assert.Equal(EnumValues.Quit, status.GetPresetValue(DomainAttribute.EffectPreset, EnumValues.Undo, EnumValues.Quit));
            Assert.Equal(EnumValues.Undo, status.GetPresetValue(DomainAttribute.DesignPreset, EnumValues.Undo, EnumValues.Quit));
            Assert.False(status.ExistsAttribute(DomainAttribute.RoutePiece));
        }

        [Fact]
        public void ExecuteCommandStopsAtTheFirstHandler()
        {
            var wm = new WindowManager();
            var seen = new List<string>();
            wm.Execute += (s, e) => { seen.Add("first"); e.Handled = e.Command == EnumValues.Undo; };
            wm.Execute += (s, e) => seen.Add("second");

            Assert.True(wm.ExecuteCommand(EnumValues.Undo));
            Assert.Equal(new[] { "first" }, seen);
            seen.Clear();
            Assert.False(wm.ExecuteCommand(EnumValues.Redo));
            Assert.Equal(new[] { "first", "second" }, seen);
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
                Assert.False(form.Visible);

                wm.NewProject();
                wm.OnApplicationStarted();
                Assert.True(form.Visible);
                form.WindowManager = null;
            }
        }

        static string[] ToArray(StringCollection strings)
        {
            var list = new string[strings.Count];
            strings.CopyTo(list, 0);
            return list;
        }
    }
}
