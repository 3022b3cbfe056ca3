using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// This shares the "Engine" collection so it never runs alongside EngineTests, which changes the
  /// same designer flag.
  /// </summary>
  [Collection("Engine")]
  public class FormControlsTests : IDisposable {
    // The controls run as in a program, not in the forms designer.
    readonly int designer = melveLia.MedullaClr.Medulla._IsInDesigner;
    /// <summary>
    /// xUnit makes a new instance for each test, so the flag is set and put back around every test.
    /// </summary>
    public FormControlsTests() { melveLia.MedullaClr.Medulla._IsInDesigner = -1; }
    public void Dispose() { melveLia.MedullaClr.Medulla._IsInDesigner = designer; }

    static string MakeClip(string size) {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = Process.Start(new ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=" + size + ":rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    /// <summary>
    /// The first sub item is the item's own text.
    /// </summary>
    static string[] Row(ListViewItem item) {
      var texts = new List<string>();
      foreach (ListViewItem.ListViewSubItem sub in item.SubItems) texts.Add(sub.Text);
      return texts.ToArray();
    }

    [Fact]
    public void BinListViewListsTheBinsClipsAndSelectsTheCaretClip() {
      string a = MakeClip("64x48"), b = MakeClip("32x24");
      using (var bin = new MediaBinComponent())
      using (var list = new MediaBinListViewControl { Selecting = MediaBinListViewSelecting.MediaClips }) {
        // Reading Handle creates the list view's window before the list is used.
        Assert.NotEqual(IntPtr.Zero, list.ListView.Handle);
        list.ListViewColumnService.Add(new LayerColumn());
        list.MediaBinService = bin;
        // The missing file adds no clip, so two rows are left.
        bin.AddMediaRange(new[] { a, b, a + ".missing" });
        Assert.Equal(2, list.ListView.Items.Count);
        Assert.Equal(new[] { "Name", "Duration", "Resolution", "Path", "Layers" },
          Array.ConvertAll(new ColumnHeader[] { list.ListView.Columns[0], list.ListView.Columns[1], list.ListView.Columns[2],
            list.ListView.Columns[3], list.ListView.Columns[4] }, c => c.Text));
        // LayerColumn's text is "L" plus the row index, and its column follows the list's own
        // four.
        Assert.Equal(new[] { Path.GetFileName(a), "00:00:01:00", "64 x 48", Path.GetDirectoryName(a), "L0" }, Row(list.ListView.Items[0]));
        Assert.Equal("32 x 24", Row(list.ListView.Items[1])[2]);
        // the first clip added is the caret clip, and its row is selected
        Assert.True(list.ListView.Items[0].Selected);

        int changes = 0;
        list.SelectionChanged += (s, e) => changes++;
        list.ListView.Items[0].Selected = false;
        // Moving the selection to row 1 moves the caret clip and the marked clips with it.
        list.ListView.Items[1].Selected = true;
        Assert.Equal(b, bin.CaretClip.FileName);
        Assert.Equal(new[] { bin.BinClips[1] }, bin.SelectedClips.ToArray());
        Assert.Equal(new[] { bin.BinClips[1] }, list.MarkedClips);
        Assert.True(changes > 0);

        // Delete removes the marked clip from both the bin and the list.
        list.PerformDelete();
        Assert.Single(bin.BinClips);
        Assert.Single(list.ListView.Items);
        Assert.Equal(Path.GetFileName(a), list.ListView.Items[0].Text);
      }
    }

    [Fact]
    public void BinToolsMoveAndDuplicateTheCaretClip() {
      string a = MakeClip("32x24"), b = MakeClip("32x24");
      using (var bin = new MediaBinComponent())
      using (var tools = new MediaBinTools()) {
        bin.AddMediaRange(new[] { a, b });
        tools.MediaClipBin = bin;
        MediaClip first = bin.BinClips[0];
        var buttons = new Dictionary<string, ToolStripItem>();
        // The buttons are gathered by Name from every ToolStrip in the tools.
        foreach (Control c in tools.Controls)
          if (c is ToolStrip)
            foreach (ToolStripItem item in ((ToolStrip)c).Items) buttons[item.Name] = item;
        // The first clip added is the caret clip and sits at the top, so it cannot move up.
        Assert.False(buttons["moveUpButton"].Enabled);
        Assert.True(buttons["moveDownButton"].Enabled);
        buttons["moveDownButton"].PerformClick();
        Assert.Equal(first, bin.BinClips[1]);
        // The copy of the caret clip keeps the file but gets a new GID. It is appended at the end
        // and becomes the caret clip.
        buttons["addButton"].PerformClick();
        Assert.Equal(3, bin.BinClips.Count);
        Assert.Equal(a, bin.CaretClip.FileName);
        Assert.NotEqual(first.GID, bin.CaretClip.GID);
        Assert.Same(bin.CaretClip, bin.BinClips[2]);
        Assert.Equal(new[] { bin.CaretClip }, tools.ActionClips);
      }
    }

    // A ruler and a zoom bar as the program links them to the timeline ruler service.
    class Ruler : ITimeRulerMetrics {
      public event EventHandler DisplayMetricChanged;
      /// <summary>
      /// 100 is the starting pixels per second. The text width is fixed at 80.
      /// </summary>
      public double DisplayPixelPerSecond { get; set; } = 100;
      public double NoniusScale { get; set; } = 1;
      public double DisplayStartTime { get; set; }
      public double TimeCodeTextDisplayWidth { get { return 80; } }
      public void Changed() { DisplayMetricChanged?.Invoke(this, EventArgs.Empty); }
    }

    class ZoomBar : IScrollAndZoomBar {
      public event EventHandler PositionChanged;
      public event EventHandler<ZoomBarEventArgs> ZoomChanged;
      public long Position { get; set; }
      public long End { get; set; }
      public long Content { get; set; }
      public void Scroll(long position) { Position = position; PositionChanged?.Invoke(this, EventArgs.Empty); }
      /// <summary>
      /// Zoom only raises the event; the component answers it by rescaling the ruler.
      /// </summary>
      public void Zoom(double zoom) { ZoomChanged?.Invoke(this, new ZoomBarEventArgs(zoom)); }
    }

    static MediaSingletonComponent Singleton() {
      // The singleton made by an earlier test is reused, so all the tests share one instance.
      return MediaSingletonComponent.Singleton ?? new MediaSingletonComponent();
    }

    [Fact]
    public void TimelineRulerZoomsAndScrollsTheRulerOverTheMedia() {
      string file = MakeClip("32x24");
      // TimeMeasure lives on the shared singleton, so each test sets it rather than relying on
      // what an earlier one left.
      Singleton().TimeMeasure = TimeMeasureType.Auto;
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var control = new Control { Width = 400 })
      using (var rulers = new TimelineRulerServiceComponent()) {
        var ruler = new Ruler();
        var bar = new ZoomBar();
        Assert.True(service.OpenFromPath(file));
        ((System.ComponentModel.ISupportInitialize)rulers).BeginInit();
        rulers.Ruler = ruler;
        rulers.SyncDisplayMetricsFrom = ruler;
        rulers.RulerControl = control;
        rulers.TimeScrollbar = bar;
        rulers.MediaProperty = property;
        ((System.ComponentModel.ISupportInitialize)rulers).EndInit();
        // The links set between BeginInit and EndInit size the bar to the 400-pixel control at
        // scale 1.
        Assert.Equal(400, bar.End);
        Assert.Equal(400, bar.Content);

        rulers.ZoomIn();                       // 3/2 per step
        Assert.Equal(1.5, ruler.NoniusScale, 6);
        // 400 × 1.5 = 600.
        Assert.Equal(600, bar.End);
        bar.Zoom(2);                           // the bar's zoom multiplies
        Assert.Equal(3, ruler.NoniusScale, 6);
        // 1.5 × 2 = 3, and 400 × 3 = 1200.
        Assert.Equal(1200, bar.End);

        // scrolling by half the bar starts the ruler at half the media's one second
        bar.Scroll(600);
        Assert.Equal(0.5, ruler.DisplayStartTime, 6);

        rulers.ResetZoom();
        Assert.Equal(1, ruler.NoniusScale, 6);
        rulers.ZoomOut();                      // Auto never shows less than the whole media
        Assert.Equal(1, ruler.NoniusScale, 6);

        // a slave ruler follows the scale of the ruler it syncs from
        var slave = new Ruler();
        rulers.Slave1 = slave;
        ruler.DisplayPixelPerSecond = 300;
        ruler.Changed();
        Assert.Equal(300, slave.DisplayPixelPerSecond, 6);
        Assert.Equal(ruler.NoniusScale, slave.NoniusScale, 6);
      }
    }

    [Fact]
    public void TimelineRulerKeysZoomStepAndSwitchTheMeasure() {
      string file = MakeClip("32x24");
      var singleton = Singleton();
      singleton.TimeMeasure = TimeMeasureType.Auto;
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var rulers = new TimelineRulerServiceComponent { MediaProperty = property }) {
        var ruler = new Ruler();
        rulers.Ruler = ruler;
        rulers.EndInit();
        Assert.True(service.OpenFromPath(file));
        // In key group T, Oemplus zooms in by one step.
        var key = new AppKeyCodeEventArgs { SuperGroup = Keys.T, Code = Keys.Oemplus };
        rulers.OnKeyCode(key);
        Assert.True(key.Handled);
        Assert.Equal(1.5, ruler.NoniusScale, 6);
        rulers.OnKeyCode(key = new AppKeyCodeEventArgs { SuperGroup = Keys.T, Code = Keys.Right });
        // T with Right steps the media time one frame.
        Assert.Equal(1, property.MediaTimeCode.FrameNumber);
        rulers.OnKeyCode(key = new AppKeyCodeEventArgs { SuperGroup = Keys.C, Code = Keys.Right });   // another key group
        Assert.False(key.Handled);
        Assert.Equal(1, property.MediaTimeCode.FrameNumber);

        int modes = 0;
        rulers.MetricModeChanged += (s, e) => modes++;
        // D2 picks Second, and the choice is written to the shared singleton as well.
        rulers.OnKeyCode(new AppKeyCodeEventArgs { SuperGroup = Keys.T, Code = Keys.D2 });
        Assert.Equal(TimeMeasureType.Second, rulers.Measure);
        Assert.Equal(TimeMeasureType.Second, singleton.TimeMeasure);
        Assert.True(modes > 0);
        // Ctrl+D0 goes back to Auto and reports the key as handled. D1 without Ctrl is not handled
        // and changes nothing.
        Assert.True(TimelineRulerServiceComponent.PerformKeyDown(new KeyEventArgs(Keys.Control | Keys.D0)));
        Assert.Equal(TimeMeasureType.Auto, singleton.TimeMeasure);
        Assert.False(TimelineRulerServiceComponent.PerformKeyDown(new KeyEventArgs(Keys.D1)));
        Assert.Equal(TimeMeasureType.Auto, singleton.TimeMeasure);
      }
    }

    [Fact]
    public void TranscodeProgressShowsAFormAndTheParentsTitleWhileTranscoding() {
      using (var parent = new Form { Text = "Studio" })
      using (var service = new MediaTranscodeServiceComponent())
      using (var progress = new MediaTranscodeProgressComponent { MediaTranscodeService = service, ParentForm = parent }) {
        parent.Show();
        // The service's events are raised directly, so the component runs without a transcode.
        service.OnBeginTranscoding(EventArgs.Empty);
        var form = Application.OpenForms.OfType<FormTranscodeProgress>().FirstOrDefault();
        Assert.NotNull(form);
        Assert.Same(service, form.MediaTranscodeService);
        Assert.False(parent.Enabled);
        service.OnProgressChanged(EventArgs.Empty);
        // The title shows two decimals in front of the saved title; the form's label shows one.
        Assert.Equal("0.00% Studio", parent.Text);
        Assert.Equal("0.0%", form.Controls[1].Text);
        service.OnEndTranscoding(EventArgs.Empty);
        // The end closes the form, enables the parent and restores its title.
        Assert.True(form.IsDisposed);
        Assert.True(parent.Enabled);
        Assert.Equal("Studio", parent.Text);

        // a handler that hands no form: the run goes on without one
        progress.CreateProgressForm += (s, e) => { };
        // This handler hands no form, so the parent stays enabled.
        service.OnBeginTranscoding(EventArgs.Empty);
        Assert.True(parent.Enabled);
        service.OnEndTranscoding(EventArgs.Empty);
      }
    }

    static Bitmap Shot(Control view) {
      // DrawToBitmap draws the control off the screen.
      var bmp = new Bitmap(view.Width, view.Height);
      view.DrawToBitmap(bmp, new Rectangle(0, 0, bmp.Width, bmp.Height));
      return bmp;
    }

    /// <summary>
    /// Both bitmaps must be the same size.
    /// </summary>
    static int Differing(Bitmap a, Bitmap b) {
      int n = 0;
      for (int y = 0; y < a.Height; y++)
        for (int x = 0; x < a.Width; x++)
          if (a.GetPixel(x, y) != b.GetPixel(x, y)) n++;
      return n;
    }

    [Fact]
    public void FrameViewShowsTheDecodedFrameAtTheMediaTime() {
      string file = MakeClip("64x48");
      using (var form = new Form { ClientSize = new Size(128, 96) })
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var view = new FrameViewControl { Dock = DockStyle.Fill, AsynRefresh = false, BackColor = Color.Black }) {
        view.MediaService = service;
        view.MediaProperty = property;
        form.Controls.Add(view);
        form.Show();
        Assert.True(service.OpenFromPath(file));
        Assert.Same(service.Media, view.Media);
        Assert.Equal(file, view.MediaFileName);
        Bitmap first = Shot(view);
        // testsrc's colour bars fill the middle of the view
        Color c = first.GetPixel(view.Width / 2, view.Height / 2);
        // The sum checks the middle is not the black back colour.
        Assert.True(c.R + c.G + c.B > 100, c.ToString());
        // another media time shows another frame (testsrc counts its frames)
        property.MediaTimeCode = TimeCode.From(20, property.FrameRate);
        Bitmap later = Shot(view);
        Assert.True(Differing(first, later) > 0);
        property.MediaTimeCode = TimeCode.From(0, property.FrameRate);
        // Going back to frame 0 draws exactly the first picture again.
        Assert.Equal(0, Differing(first, Shot(view)));

        // the frame shown saves as a picture, unless a handler of the save stops it
        string jpg = Path.ChangeExtension(file, ".jpg");
        int steps = 0;
        EventHandler<MSSaveImage.Args> handler = (s, e) => steps++;
        view.SaveImage += handler;
        Assert.True(view.SaveJpgFrame(jpg));
        // One save raises SaveImage twice, once for each step.
        Assert.Equal(2, steps);
        using (var saved = new Bitmap(jpg))
          Assert.Equal(new Size(64, 48), saved.Size);
        File.Delete(jpg);
        // Setting Status to 1 at the SaveJpgImage step stops the file being written, yet
        // SaveJpgFrame still returns true.
        view.SaveImage += (s, e) => { if (e.Step == MSSaveImage.Step.SaveJpgImage) e.Status = 1; };
        Assert.True(view.SaveJpgFrame(jpg));
        Assert.False(File.Exists(jpg));
      }
    }

    /// <summary>
    /// This copies from the screen, so it sees what the playback threads painted on the window. The
    /// window must be visible there, which is why the form is placed at 0,0.
    /// </summary>
    internal static Bitmap ScreenShot(Control view) {
      var screen = new Bitmap(view.Width, view.Height);
      using (Graphics g = Graphics.FromImage(screen))
        g.CopyFromScreen(view.PointToScreen(Point.Empty), Point.Empty, screen.Size);
      return screen;
    }

    [Fact]
    public void FrameViewPlaysTheClipOnTheScreen() {
      string file = MakeClip("64x48");
      using (var form = new Form { ClientSize = new Size(128, 96), StartPosition = FormStartPosition.Manual, Location = new Point(0, 0) })
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var playback = new MediaPlaybackComponent { MediaPropertyService = property, Repeating = true })
      using (var view = new FrameViewControl { Dock = DockStyle.Fill, BackColor = Color.Black }) {
        view.MediaService = service;
        view.MediaProperty = property;
        view.MediaPlayback = playback;
        form.Controls.Add(view);
        form.Show();
        Assert.True(service.OpenFromPath(file));
        // Messages are pumped for about 200 ms so the first frame is painted before the paused
        // shot is taken.
        for (int i = 0; i < 10; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        Bitmap paused = ScreenShot(view);
        playback.Play();
        Assert.True(view.IsPlayback);
        // the playback threads paint later frames (testsrc counts them) on the window
        var clock = Stopwatch.StartNew();
        int differing = 0;
        // The screen is polled every 50 ms, for up to 5 s.
        while (clock.ElapsedMilliseconds < 5000 && differing == 0) {
          Application.DoEvents();
          System.Threading.Thread.Sleep(50);
          using (Bitmap now = ScreenShot(view))
            differing = Differing(paused, now);
        }
        Assert.True(differing > 0, "the paused frame stays on the screen while playing");
        playback.Stop();
        Assert.False(view.IsPlayback);
      }
    }

    static void Collect(ToolStripItemCollection items, Dictionary<string, ToolStripMenuItem> found) {
      foreach (ToolStripItem item in items) {
        var menuItem = item as ToolStripMenuItem;
        // Items that are not menu items, such as separators, are skipped.
        if (menuItem == null) continue;
        found[menuItem.Name] = menuItem;
        Collect(menuItem.DropDownItems, found);
      }
    }

    [Fact]
    public void FrameViewMenuFollowsAndSetsTheViewsFieldsAndRenderSizes() {
      using (var view = new FrameViewControl())
      using (var menu = new FrameViewOptionMenuComponent { FrameView = view }) {
        var items = new Dictionary<string, ToolStripMenuItem>();
        Collect(view.ContextMenuStrip.Items, items);
        // Changing the view's field type updates the menu's checks.
        view.DisplayFieldType = MedullaMedia.DeinterlaceModeType.OnlyBottomField;
        Assert.True(items["bottomFieldToolStripMenuItem"].Checked);
        Assert.False(items["topFieldToolStripMenuItem"].Checked);
        items["frameToolStripMenuItem"].PerformClick();
        Assert.Equal(MedullaMedia.DeinterlaceModeType.None, view.DisplayFieldType);
        Assert.True(items["frameToolStripMenuItem"].Checked);
        items["playbackSize13ToolStripMenuItem"].PerformClick();
        Assert.Equal(1f / 3, view.MaximumPlaybackRenderScale, 4);
        menu.FrameView = null;
        Assert.Null(view.ContextMenuStrip);
      }
    }

    [Fact]
    public void TimeCodeViewShowsAndSetsTheMediaTime() {
      string file = MakeClip("32x24");
      using (var service = new MediaServiceComponent())
      using (var property = new MediaPropertyComponent { MediaService = service })
      using (var view = new TCViewControl()) {
        var box = (TextBox)view.Controls[0];
        // This creates the box's window before text is typed into it.
        Assert.NotEqual(IntPtr.Zero, box.Handle);
        view.MediaProperty = property;
        // The box stays disabled until media is open.
        Assert.False(box.Enabled);
        Assert.True(service.OpenFromPath(file));
        Assert.True(box.Enabled);
        Assert.Equal("00:00:00:00", box.Text);
        box.Text = "00:00:00:12";
        Assert.Equal(12, property.MediaTimeCode.FrameNumber);
        box.Text = "00:00:00:99";   // no time code at 25 fps: the media time stays
        Assert.Equal(12, property.MediaTimeCode.FrameNumber);
        property.MediaTimeCode = TimeCode.From(3, property.FrameRate);
        Assert.Equal("00:00:00:03", box.Text);
      }
    }
    // A column service as a program hands one to a media bin list view: texts and order by item.
    class NameColumns : IListViewColumnService {
      public static readonly Guid Name = Guid.NewGuid(), Length = Guid.NewGuid();
      /// <summary>
      /// Columns can be set, so a test can hand another list.
      /// </summary>
      public ListViewColumnDsc[] Columns { get; set; } = {
        new ListViewColumnDsc("Name", Name, 100), new ListViewColumnDsc("Length", Length, 60) };
      public string ItemText(Guid columnID, int index, object handle) {
        // The Name column shows the string and the other column its length, so "clip.mp4" gives 8.
        // A handle that is not a string throws.
        return columnID == Name ? (string)handle : ((string)handle).Length.ToString();
      }
      public int CompareItem(Guid columnID, int indexA, object itemA, int indexB, object itemB) {
        // Every column compares ordinally, and an int handle throws on the cast.
        return string.Compare((string)itemA, (string)itemB, StringComparison.Ordinal);
      }
    }

    class LayerColumn : IListViewColumnService {
      public static readonly Guid Layers = Guid.NewGuid();
      public ListViewColumnDsc[] Columns { get; } = { new ListViewColumnDsc("Layers", Layers, 60) };
      public string ItemText(Guid columnID, int index, object handle) { return "L" + index; }
      /// <summary>
      /// The index difference is passed through as it is: 1 − 3 = −2.
      /// </summary>
      public int CompareItem(Guid columnID, int indexA, object itemA, int indexB, object itemB) { return indexA - indexB; }
    }

    static int CountPixels(MediaProgressBar bar, Color color) {
      using (var bmp = new Bitmap(bar.Width, bar.Height)) {
        bar.DrawToBitmap(bmp, new Rectangle(0, 0, bar.Width, bar.Height));
        int n = 0;
        for (int y = 0; y < bmp.Height; y++)
          for (int x = 0; x < bmp.Width; x++)
            if (bmp.GetPixel(x, y).ToArgb() == color.ToArgb()) n++;
        return n;
      }
    }

    [Fact]
    public void ProgressBarMarqueeDrawsKnobsInForeColorAndBlocksDrawNone() {
      using (var bar = new MediaProgressBar { Size = new Size(90, 12), BackColor = Color.White, ForeColor = Color.Red }) {
        // The default Blocks style draws no pixel in ForeColor.
        Assert.Equal(0, CountPixels(bar, Color.Red));
        // Two thirds of the 1080 pixels is 720, inside the range of 540 to 864.
        bar.Style = ProgressBarStyle.Marquee;
        // knobs of 20 in every 30 pixels: about two thirds of the bar
        Assert.InRange(CountPixels(bar, Color.Red), 90 * 12 / 2, 90 * 12 * 4 / 5);
        bar.MarqueeKnobSize = 0;   // clamped to 2: thin knobs
        // At most a quarter of the pixels, 270.
        Assert.InRange(CountPixels(bar, Color.Red), 1, 90 * 12 / 4);
      }
    }

    [Fact]
    public void ColumnServicesJoinIntoOneListOfColumns() {
      var columns = new ListViewColumnServiceCollection { new NameColumns(), new LayerColumn() };
      // The columns are joined in the order of the services.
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
      // Once its service is removed, a column answers "?".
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
      // A service that throws gives "?" for the text and 0 for the order.
      Assert.Equal(0, columns.CompareItem(NameColumns.Name, 0, 1, 1, 2));
    }

    [Fact]
    public void DuplicateColumnIdKeepsColumnsSoFarAndSkipsLaterServices() {
      var first = new NameColumns();
      // The second service reuses the Name column's id.
      var second = new NameColumns { Columns = new[] { new ListViewColumnDsc("Name again", NameColumns.Name, 50) } };
      var columns = new ListViewColumnServiceCollection { first, second, new LayerColumn() };
      // The column with the duplicate id is still kept, but the services after it are skipped.
      Assert.Equal(new[] { "Name", "Length", "Name again" }, Array.ConvertAll(columns.Columns, c => c.Text));
      Assert.Equal("?", columns.ItemText(LayerColumn.Layers, 0, "a"));
    }
  }
}
