using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI;
using melveLia.UI.Controls;
using melveLia.UI.KryptonWizard;
using melveLia.UI.KryptonWizard.Assortment;
using melveLia.UI.Picture;
using melveLia.UI.Video;
using melveLia.UI.Workspace;
using ComponentFactory.Krypton.Workspace;
using Xunit;

namespace Games.Tests {
  public class UITests {
    // A wizard page as the wizards build them: a control on a KryptonPage that accepts or
    // refuses its input in Apply.
    class StepPage : UserControl, IPage {
      public bool Accept = true;
      public int Undone;
      public PageNavigationStatus PageNavigationStatus { get; } = new PageNavigationStatus();
      public void OnActivated(INavigation navi) { }
      public void OnDeactivated(INavigation navi) { }
      public bool Apply() { return Accept; }
      public void Undo() { Undone++; }
    }

    static StepPage AddPage(WizardNavigator navigator) {
      var step = new StepPage { Dock = DockStyle.Fill };
      var page = new KryptonPage();
      page.Controls.Add(step);
      navigator.KryptonPages.Add(page);
      return step;
    }

    [Fact]
    public void WizardMovesBetweenItsPagesAndFinishes() {
      using (var form = new Form())
      using (var wizard = new WizardComponent()) {
        var navigator = new WizardNavigator { Dock = DockStyle.Fill, NextPanelWipeEnabled = false, BackPanelWipeEnabled = false };
        StepPage first = AddPage(navigator), second = AddPage(navigator), third = AddPage(navigator);
        navigator.Wizard = wizard;
        form.Controls.Add(navigator);
        bool finished = false, unhandled = false;
        wizard.Finished += (s, e) => finished = true;
        wizard.UnhandledNextPage += (s, e) => unhandled = true;
        form.Show();                                  // Load starts the wizard on its first page

        Assert.Same(first, wizard.ActivePage);
        Assert.True(wizard.FirstPageVisible);
        var previews = new VideoWallGridImageList();   // a preview shows a grid's picture
        previews.Grids.Add(VideoWallGrid.MakeGrid(new Size(2, 2)));
        wizard.OpenPreview(previews, 0);
        Assert.True(navigator.Previewing);
        wizard.PerformWizardNext();
        Assert.False(navigator.Previewing);           // changing the page closes the preview
        Assert.Same(second, wizard.ActivePage);
        Assert.Same(second, navigator.SelectedKryptonPage.Controls[0]);

        second.Accept = false;                        // a page that refuses its input keeps the wizard
        wizard.PerformWizardNext();
        Assert.Same(second, wizard.ActivePage);
        Assert.True(unhandled);

        wizard.PerformBackPage();                     // going back undoes the page left
        Assert.Same(first, wizard.ActivePage);
        Assert.Equal(1, second.Undone);

        third.Visible = false;                        // hidden pages are skipped
        second.Accept = true;
        wizard.PerformWizardNext();
        Assert.True(wizard.LastPageVisible);
        navigator.NextButtonAsFinish = true;
        wizard.PerformWizardNext();
        Assert.True(finished);
      }
    }

    [Fact]
    public void AssortmentPageListsTheItemsItsFilterLetThrough() {
      using (var form = new Form())
      using (var navigator = new WizardNavigator())
      using (var page = new AssortmentWizardPage { Dock = DockStyle.Fill }) {
        page.MakeDemoAssortment();                    // items A to D in three groups of two clusters
        form.Controls.Add(page);
        page.OnActivated(navigator);
        form.Show();
        Assert.Equal(4, page.PresetTotalCount);
        Assert.Equal(4, page.PresetAvailCount);

        page.Filter = new AssortmentFilter { IncludePatterns = new[] { "EM b" }, IncludeTags = new string[0] };
        Assert.Equal(1, page.PresetAvailCount);       // substring, any case

        page.FilterMatch += (s, e) => e.Match = e.Item.Text == "Item D";
        page.Filter = new AssortmentFilter { IncludePatterns = new[] { "none" }, IncludeTags = new string[0] };
        Assert.Equal(1, page.PresetAvailCount);       // the handler may accept what the text did not

        page.Filter = new AssortmentFilter { IncludePatterns = new string[0], IncludeTags = new[] { "red" } };
        Assert.Equal(0, page.PresetAvailCount);       // a tag filter rejects items without tags
      }
    }

    [Fact]
    public void VideoWallPresetsAreBuiltFromTheGridRules() {
      using (var presets = new VideoWallGridPresetsControl()) {
        presets.CreatePresets();
        VideoWallGrid mosaic = presets.Grids[0];      // "Classic" 2x2 mosaic: one texture a cell
        Assert.Equal(new Size(2, 2), mosaic.Fields);
        Assert.Equal(new[] { 0, 1, 2, 3 }, mosaic.Cells.Cast<VideoWallCell>().Select(c => c.TextureID));
      }

      // Inlay: the border shares texture 0 across the block, the inner cells count up from 1.
      VideoWallGrid inlay = VideoWallGrid.MakeInlay(new Size(3, 3), new Padding(1), "c", "t",
        VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Cell, true);
      VideoWallCell centre = inlay.Cells.Cast<VideoWallCell>().Single(c => c.TextureAligment == VideoWallTextureAligment.Cell);
      Assert.Equal(new Point(1, 1), centre.Location);
      Assert.Equal(1, centre.TextureID);
      Assert.All(inlay.Cells.Cast<VideoWallCell>().Where(c => c != centre), c => Assert.Equal(0, c.TextureID));

      // Checker board: white squares (row + column even) and black squares alternate.
      VideoWallGrid board = VideoWallGrid.MakeCheckerBoard(new Size(2, 2), "c", "t",
        VideoWallTextureAligment.Block, false, VideoWallTextureAligment.Cell, false);
      Assert.Equal(new[] { 1, 0, 0, 1 }, board.Cells.Cast<VideoWallCell>().Select(c => c.TextureID));
    }

    // A wall with no cells paints empty: the demo cells are for the designer only.
    [Fact]
    public void VideoWallPaintsNoCellsIntoAnEmptyWall() {
      using (var wall = new VideoWallControl { Size = new Size(200, 150) })
      using (var bm = new Bitmap(200, 150)) {
        wall.DrawToBitmap(bm, new Rectangle(0, 0, 200, 150));
        Assert.Empty(wall.Cells);
      }
    }

    // The size picker opened on one preset and left without a choice does not turn the preset
    // it is opened on next into a grid of the first one's kind.
    [Fact]
    public void VideoWallSizePickerKeepsTheKindOfThePresetItIsOpenedOn() {
      using (var form = new Form())
      using (var presets = new VideoWallGridPresetsControl { Dock = DockStyle.Fill }) {
        form.Controls.Add(presets);
        form.Show();
        presets.CreatePresets();
        var list = (ListView)typeof(VideoWallGridPresetsControl).GetField("listView", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(presets);
        var show = typeof(VideoWallGridPresetsControl).GetMethod("ShowCustomizeContextMenu", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        ListViewItem mosaic = list.Items.Cast<ListViewItem>().First(i => ((VideoWallGrid)i.Tag).Fields == new Size(2, 2));
        ListViewItem inlay = list.Items.Cast<ListViewItem>().First(i => ((VideoWallGrid)i.Tag).Cells.Cast<VideoWallCell>().Select(c => c.TextureID).Distinct().Count() == 2);
        VideoWallGrid inlayGrid = (VideoWallGrid)inlay.Tag;
        mosaic.Selected = true;
        show.Invoke(presets, null);
        mosaic.Selected = false;
        inlay.Selected = true;
        show.Invoke(presets, null);
        Assert.Contains(inlayGrid, presets.Grids.Cast<VideoWallGrid>());
      }
    }

    [Fact]
    public void WorkspaceOpensPagesInTheirCellsAndRestoresItsLayout() {
      using (var form = new Form())
      using (var ws = new WiseWorkspace { Dock = DockStyle.Fill }) {
        // As the Heroglyph window does: "Layers" and "Storyboard" share the cell "Foils".
        ws.PageCell += (string layout, WiseWorkspaceProperty prop, out KryptonWorkspaceCell cell) => {
          string name = prop.UniqueName == "Canvas" ? "Canvas" : "Foils";
          cell = ws.CellOfName(name);
          if (cell == null) {
            cell = ws.MakeCell(name);
            ws.AddCell(cell);
          }
        };
        ws.MakePage += (string layout, WiseWorkspaceProperty prop, out KryptonPage page) => {
          if (prop.StarSize == null) prop.FixedWidthSize = 190;
          page = new KryptonPage { Text = prop.UniqueName };
        };
        form.Controls.Add(ws);
        form.Show();
        Assert.True(ws.OpenPage("Canvas"));
        Assert.True(ws.OpenPage("Layers"));
        Assert.True(ws.OpenPage("Storyboard"));
        Application.DoEvents();                       // the cells join the workspace, sized to their pages
        Assert.Equal("Storyboard", ws.ActiveName);
        Assert.Same(ws.CellOfName("Foils"), ws.CellOfNames("Layers", "Foils"));
        Assert.Equal(2, ws.CellOfName("Foils").Pages.Count);
        Assert.Equal("190,50*", ws.PropertyFromName("Layers").StarSize);
        Assert.Equal("190,50*", ws.CellOfName("Foils").StarSize);
        Assert.True(ws.PropertyFromName("Layers").WidthFixed);
        Assert.False(ws.PropertyFromName("Layers").HeightFixed);

        string xml = ws.CaptureWorkspaceAsXmlString();
        ws.ClosePage("Layers");
        Assert.False(ws.ContainsPageName("Layers"));
        ws.RestoreWorkspaceFromXmlString(xml);
        Application.DoEvents();

        Assert.Equal(new[] { "Canvas", "Layers", "Storyboard" }, ws.UniqueNames.OrderBy(n => n));
        Assert.Equal(2, ws.CellOfName("Foils").Pages.Count);
        Assert.Equal(190, ws.PropertyFromName("Layers").FixedWidthSize);
      }
    }

    [Fact]
    public void PictureDecoratorsPaintBehindTheImage() {
      using (var src = new Bitmap(8, 8)) {            // transparent but for its left half
        for (int x = 0; x < 4; x++) for (int y = 0; y < 8; y++) src.SetPixel(x, y, Color.Red);
        var decos = new ImageDecoraterCollection { new ImageHatchBackgroundDecor(Color.Blue) };
        using (var img = (Bitmap)Provide.MakeImage(src, new Size(8, 8), decos)) {
          Assert.Equal(Color.Red.ToArgb(), img.GetPixel(1, 4).ToArgb());
          Assert.Equal(Color.Blue.ToArgb(), img.GetPixel(6, 4).ToArgb());
        }
        decos[0].Visible = false;                     // a hidden decorator paints nothing
        using (var img = (Bitmap)Provide.MakeImage(src, new Size(8, 8), decos))
          Assert.Equal(0, img.GetPixel(6, 4).A);
      }
    }

    [Fact]
    public void ImageListWithoutPictureMakesABlankImage() {
      using (var list = new KryptonSingleValueImageList())
      using (Image img = list.MakeImage())
        Assert.Equal(new Size(320, 200), img.Size);
    }

    [Fact]
    public void TimeValuesAreShownAsSecondsOrTimecode() {
      Assert.Equal("01:01;12", VideoTimeConverter.ToString(61.5f, VideoTimeFormat.TimeCode24));
      Assert.Equal("75:00;00", VideoTimeConverter.ToString(4500f, VideoTimeFormat.TimeCode25));
      Assert.Equal(0.04f, VideoTimeConverter.StepWith(VideoTimeFormat.TimeCode25));
      Assert.True(VideoTimeConverter.TryParse("00:02;03", VideoTimeFormat.TimeCode25, out float parsed));
      Assert.Equal("00:02;03", VideoTimeConverter.ToString(parsed, VideoTimeFormat.TimeCode25));   // the same frame again
      Assert.False(VideoTimeConverter.TryParse("2.5", VideoTimeFormat.TimeCode30, out parsed));
    }

    [Fact]
    public void FileNameMarkersAreReadAndChanged() {
      string issue = System.IO.Path.Combine("a", "+Issue_x.png");
      Assert.Equal(ConditionMarker.Issue, Ut.MarkerFromFileName(issue));
      string solved = Ut.ChangeMarkerFromFileName(issue, ConditionMarker.Solved);
      Assert.Equal(System.IO.Path.Combine("a", "+Solved_x.png"), solved);
      Assert.Equal(ConditionMarker.None, Ut.MarkerFromFileName(Ut.ChangeMarkerFromFileName(solved, ConditionMarker.None)));
      Assert.Equal(ConditionMarker.Unknown, Ut.MarkerFromFileName(null));
    }

    // A switcher with one group of ten images per flag, the flag telling whether it is shown.
    static KryptonContextMenuImageSelectSwitcher Switcher(params bool[] visible) {
      var switcher = new KryptonContextMenuImageSelectSwitcher();
      for (int i = 0; i < visible.Length; i++) {
        var group = new KryptonImageSelectRangeGroup { Visible = visible[i] };
        group.Items.Add(new KryptonImageSelectRange { ImageIndexStart = i * 10, ImageIndexEnd = i * 10 + 9 });
        switcher.Groups.Add(group);
      }
      return switcher;
    }

    [Fact]
    public void ImageSelectSwitcherSelectsTheGroupOfTheChosenImagePastAHiddenGroup() {
      using (var switcher = Switcher(false, true, true)) {
        switcher.SelectedImageIndex = 25;
        Assert.Same(switcher.Groups[2], switcher.SelectedGroup);
      }
    }

    // The selected group is kept when another is removed, and dropped when it goes, so the
    // menu opens (ValidateViewItems) on the groups that are left.
    [Fact]
    public void ImageSelectSwitcherFollowsRemovedAndClearedGroups() {
      using (var switcher = Switcher(true, true, true)) {
        switcher.SelectedImageIndex = 25;
        var chosen = switcher.Groups[2];
        var first = switcher.Groups[0];
        switcher.Groups.RemoveAt(0);
        switcher.ValidateViewItems();
        Assert.Same(chosen, switcher.SelectedGroup);
        switcher.Groups.Insert(0, first);             // moved back to the front
        Assert.Same(chosen, switcher.SelectedGroup);
        switcher.Groups.Remove(chosen);
        switcher.ValidateViewItems();
        Assert.Equal(0, switcher.SelectedGroupIndex);   // the first group, as when nothing is chosen
      }
      using (var switcher = Switcher(true, true, true)) {
        switcher.SelectedImageIndex = 25;
        var first = switcher.Groups[0];
        switcher.Groups.RemoveAt(1);                  // drops the item shown, not the group chosen
        switcher.Groups.Clear();
        Assert.Null(switcher.SelectedGroup);
        switcher.Groups.Add(first);
        switcher.ValidateViewItems();
        Assert.Same(first, switcher.SelectedGroup);
      }
    }
  }
}
