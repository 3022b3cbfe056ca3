using System;
using System.Collections.Generic;
using melveLia.MedullaClr.MediaClr.FormControls;
using Xunit;

namespace Games.Tests {
  public class FormControlsTests {
    // A column service as a program hands one to a media bin list view: texts and order by item.
    class NameColumns : IListViewColumnService {
      public static readonly Guid Name = Guid.NewGuid(), Length = Guid.NewGuid();
      public ListViewColumnDsc[] Columns { get; set; } = {
        new ListViewColumnDsc("Name", Name, 100), new ListViewColumnDsc("Length", Length, 60) };
      public string ItemText(Guid columnID, int index, object handle) {
        return columnID == Name ? (string)handle : ((string)handle).Length.ToString();
      }
      public int CompareItem(Guid columnID, int indexA, object itemA, int indexB, object itemB) {
        return string.Compare((string)itemA, (string)itemB, StringComparison.Ordinal);
      }
    }

    class LayerColumn : IListViewColumnService {
      public static readonly Guid Layers = Guid.NewGuid();
      public ListViewColumnDsc[] Columns { get; } = { new ListViewColumnDsc("Layers", Layers, 60) };
      public string ItemText(Guid columnID, int index, object handle) { return "L" + index; }
      public int CompareItem(Guid columnID, int indexA, object itemA, int indexB, object itemB) { return indexA - indexB; }
    }

    [Fact]
    public void ColumnServicesJoinIntoOneListOfColumns() {
      var columns = new ListViewColumnServiceCollection { new NameColumns(), new LayerColumn() };
      Assert.Equal(new[] { "Name", "Length", "Layers" }, Array.ConvertAll(columns.Columns, c => c.Text));
      Assert.Equal("clip.mp4", columns.ItemText(NameColumns.Name, 0, "clip.mp4"));
      Assert.Equal("8", columns.ItemText(NameColumns.Length, 0, "clip.mp4"));
      Assert.Equal("L3", columns.ItemText(LayerColumn.Layers, 3, "clip.mp4"));
      Assert.True(columns.CompareItem(NameColumns.Name, 0, "a.mp4", 1, "b.mp4") < 0);
      Assert.Equal(-2, columns.CompareItem(LayerColumn.Layers, 1, "a", 3, "b"));
    }

    [Fact]
    public void ColumnListFollowsServicesAddedAndRemoved() {
      var layers = new LayerColumn();
      var columns = new ListViewColumnServiceCollection { new NameColumns() };
      Assert.Equal(2, columns.Columns.Length);
      columns.Add(layers);
      Assert.Equal(3, columns.Columns.Length);
      Assert.True(columns.Remove(layers));
      Assert.Equal(2, columns.Columns.Length);
      Assert.Equal("?", columns.ItemText(LayerColumn.Layers, 0, "a"));
      columns.Clear();
      Assert.Empty(columns.Columns);
    }

    [Fact]
    public void UnknownColumnOrFailingServiceShowsQuestionMarkAndComparesEqual() {
      var columns = new ListViewColumnServiceCollection { new NameColumns() };
      Assert.Equal("?", columns.ItemText(Guid.NewGuid(), 0, "a"));
      Assert.Equal(0, columns.CompareItem(Guid.NewGuid(), 0, "a", 1, "b"));
      // the service throws (an item of the wrong type): the list gets "?" and equal order
      Assert.Equal("?", columns.ItemText(NameColumns.Name, 0, 42));
      Assert.Equal(0, columns.CompareItem(NameColumns.Name, 0, 1, 1, 2));
    }

    [Fact]
    public void DuplicateColumnIdKeepsColumnsSoFarAndSkipsLaterServices() {
      var first = new NameColumns();
      var second = new NameColumns { Columns = new[] { new ListViewColumnDsc("Name again", NameColumns.Name, 50) } };
      var columns = new ListViewColumnServiceCollection { first, second, new LayerColumn() };
      Assert.Equal(new[] { "Name", "Length", "Name again" }, Array.ConvertAll(columns.Columns, c => c.Text));
      Assert.Equal("?", columns.ItemText(LayerColumn.Layers, 0, "a"));
    }
  }
}

namespace Games.Tests {
  public class MediaProgressBarTests {
    static System.Drawing.Bitmap Paint(melveLia.MedullaClr.MediaClr.FormControls.MediaProgressBar bar) {
      var bmp = new System.Drawing.Bitmap(bar.Width, bar.Height);
      bar.DrawToBitmap(bmp, new System.Drawing.Rectangle(0, 0, bar.Width, bar.Height));
      return bmp;
    }

    static int Count(System.Drawing.Bitmap bmp, System.Drawing.Color c) {
      int n = 0;
      for (int y = 0; y < bmp.Height; y++)
        for (int x = 0; x < bmp.Width; x++)
          if (bmp.GetPixel(x, y).ToArgb() == c.ToArgb()) n++;
      return n;
    }

    [Fact]
    public void MarqueeDrawsKnobsInForeColorAndBlocksDrawNone() {
      using (var bar = new melveLia.MedullaClr.MediaClr.FormControls.MediaProgressBar()) {
        bar.Size = new System.Drawing.Size(90, 12);
        bar.BackColor = System.Drawing.Color.White;
        bar.ForeColor = System.Drawing.Color.Red;
        Xunit.Assert.Equal(0, Count(Paint(bar), System.Drawing.Color.Red));
        bar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
        int red = Count(Paint(bar), System.Drawing.Color.Red);
        // three knobs of 20 in every 30 pixels: about two thirds of the bar
        Xunit.Assert.InRange(red, 90 * 12 / 2, 90 * 12 * 4 / 5);
        bar.MarqueeKnobSize = 0;   // clamped to 2: thin knobs
        Xunit.Assert.InRange(Count(Paint(bar), System.Drawing.Color.Red), 1, 90 * 12 / 4);
      }
    }
  }
}
