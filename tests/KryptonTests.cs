using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using Xunit;

namespace Games.Tests {
  public class KryptonTests {
    static T Find<T>(Control root, Func<T, bool> match) where T : Control {
      foreach (Control c in root.Controls) {
        if (c is T t && match(t)) return t;
        T inner = Find(c, match);
        if (inner != null) return inner;
      }
      return null;
    }

    [Fact]
    public void RibbonButtonClickReachesHandlerAndRunsCommand() {
      var command = new KryptonCommand();
      int executed = 0, clicked = 0;
      command.Execute += (s, e) => executed++;
      var button = new KryptonRibbonGroupButton { TextLine1 = "Open", KryptonCommand = command };
      button.Click += (s, e) => clicked++;
      var triple = new KryptonRibbonGroupTriple();
      triple.Items.Add(button);
      var group = new KryptonRibbonGroup { TextLine1 = "File" };
      group.Items.Add(triple);
      var tab = new KryptonRibbonTab { Text = "Start" };
      tab.Groups.Add(group);
      var ribbon = new KryptonRibbon();
      ribbon.RibbonTabs.Add(tab);

      using (var form = new Form()) {
        form.Controls.Add(ribbon);
        form.Show();
        Button shown = Find<Button>(ribbon, b => b.Text == "Open");
        Assert.NotNull(shown);
        shown.PerformClick();
        Assert.Equal(1, clicked);
        Assert.Equal(1, executed);

        command.Enabled = false;             // a disabled command disables its buttons
        Assert.False(shown.Enabled);
        button.PerformClick();
        Assert.Equal(1, executed);
      }
    }

    [Fact]
    public void RibbonShowsContextTabsOnlyWhileTheirContextIsSelected() {
      var ribbon = new KryptonRibbon();
      var start = new KryptonRibbonTab { Text = "Start" };
      var export = new KryptonRibbonTab { Text = "Export", ContextName = "Export" };
      ribbon.RibbonTabs.AddRange(new[] { start, export });

      Assert.Null(Find<RadioButton>(ribbon, r => r.Text == "Export"));
      ribbon.SelectedContext = "Route,Export";
      Assert.NotNull(Find<RadioButton>(ribbon, r => r.Text == "Export"));
      ribbon.SelectedTab = export;
      ribbon.SelectedContext = "";
      Assert.Same(start, ribbon.SelectedTab);
    }

    [Fact]
    public void NavigatorSelectsPageFromItsBar() {
      var navigator = new KryptonNavigator();
      var first = new KryptonPage { Text = "First" };
      var second = new KryptonPage { Text = "Second" };
      var hidden = new KryptonPage { Text = "Hidden", Visible = false };
      navigator.Pages.AddRange(new[] { first, second, hidden });
      int changed = 0;
      navigator.SelectedPageChanged += (s, e) => changed++;

      using (var form = new Form()) {
        form.Controls.Add(navigator);
        form.Show();
        Assert.Same(first, navigator.SelectedPage);
        Find<RadioButton>(navigator, r => r.Text == "Second").PerformClick();
        Assert.Same(second, navigator.SelectedPage);
        Assert.Equal(1, changed);
        Assert.Same(navigator, second.Parent.Parent);
        Assert.Null(first.Parent);

        Assert.Null(Find<RadioButton>(navigator, r => r.Text == "Hidden"));
        navigator.SelectedPage = hidden;     // a hidden page is not selected
        Assert.Same(second, navigator.SelectedPage);
        Assert.False(navigator.SelectNextPage(false));
        Assert.True(navigator.SelectNextPage(true));
        Assert.Same(first, navigator.SelectedPage);
      }
    }

    [Fact]
    public void ImageSelectDropButtonSelectsImageAndItsGroup() {
      var images = new ImageList();
      for (int i = 0; i < 6; i++) images.Images.Add(new Bitmap(8, 8));
      var button = new KryptonImageSelectDropButton { ImageList = images };
      var low = new KryptonImageSelectRangeGroup { Heading = "Low" };
      low.Items.Add(new KryptonImageSelectRange { ImageIndexStart = 0, ImageIndexEnd = 2 });
      var high = new KryptonImageSelectRangeGroup { Heading = "High" };
      high.Items.Add(new KryptonImageSelectRange { Heading = "Upper", ImageIndexStart = 3, ImageIndexEnd = 5 });
      button.Groups.Add(low);
      button.Groups.Add(high);
      int changed = 0;
      button.SelectedImageChanged += (s, e) => changed++;

      button.SelectedImageIndex = 4;

      Assert.Equal(1, changed);
      Assert.Same(high, button.SelectedGroup);
      Assert.NotNull(button.SelectedImage);
      Assert.NotNull(((KryptonButton)button).Values.Image);

      // the menu shows the selected group's ranges; its combo box picks another group
      ViewBase view = button.ImageSelect.GenerateView(null, null, new ViewLayoutStack(), true, true);
      Assert.Contains(view.Items, i => i is ToolStripLabel && i.Text == "Upper");
      ComboBox groups = view.Items.OfType<ToolStripControlHost>().Select(h => h.Control).OfType<ComboBox>().Single();
      Assert.Equal(1, groups.SelectedIndex);
      groups.SelectedIndex = 0;
      Assert.Same(low, button.SelectedGroup);
      Assert.Equal(4, button.SelectedImageIndex);
    }

    [Fact]
    public void ContextMenuItemClickRunsCommandAndComboBoxItemReportsSelection() {
      var command = new KryptonCommand();
      int executed = 0;
      command.Execute += (s, e) => executed++;
      var menu = new KryptonContextMenu();
      var item = new KryptonContextMenuItem("Run") { KryptonCommand = command };
      var combo = new KryptonContextMenuComboBox();
      combo.Items.AddRange(new object[] { "a", "b" });
      object sender = null;
      combo.SelectedIndexChanged += (s, e) => sender = s;
      menu.Items.AddRange(new KryptonContextMenuItemBase[] { item, new KryptonContextMenuSeparator(), combo });

      using (var form = new Form()) {
        form.Show();
        Assert.True(menu.Show(form));
        var shown = menu.Strip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Run");
        shown.PerformClick();
        Assert.Equal(1, executed);
        menu.Close();
      }

      combo.SelectedIndex = 1;
      Assert.Same(combo, sender);
      Assert.Equal("b", combo.Text);
    }
  }
}
