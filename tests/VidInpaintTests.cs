/*
 * Covers the video inpainting mask and timeline parts: mask strokes by mouse, drawing and XML
 * persistence of mask layers, the interpreter's time and hull rules, and the media-service
 * controls for need-edit items, the work area and tracks. Mask points live in model space, where a
 * 200x100 frame's centre maps to 0,0 and its corner to 1,1. ModelMatrixForPixelSize and
 * DrawMatrixForPixelSize convert between model space and pixels. Tests that open media render
 * small clips with ffmpeg and create a MediaSingletonComponent before the other components.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.VidInpaintClr.Mask;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using melveLia.VidInpaintUI.Timeline;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// Classes in the same xUnit collection run one test at a time, never in parallel with each
  /// other.
  /// </summary>
  [Collection("Engine")]
  public class VidInpaintTests {
    /// <summary>
    /// Exposes the protected mouse handlers, so a test can feed a stroke straight into the control.
    /// Any word other than down or move counts as up.
    /// </summary>
    class MaskPanel : Control {
      public void Mouse(string what, int x, int y) {
        var e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
        if (what == "down") OnMouseDown(e); else if (what == "move") OnMouseMove(e); else OnMouseUp(e);
      }
    }

    /// <summary>
    /// A polygon centred on the origin in model space with corners at plus and minus half. With
    /// half 0.5 it covers the middle half of each axis.
    /// </summary>
    static VidInpaintMaskSegment Square(float half) {
      return new VidInpaintMaskSegment {
        Type = VidInpaintMaskSegmentType.Polygon,
        Points = new[] { new PointF(-half, -half), new PointF(half, -half), new PointF(half, half), new PointF(-half, half) },
      };
    }

    [Fact]
    public void MouseStrokePaintsAPolygonIntoTheFirstLayerInModelSpace() {
      using (var container = new Container())
      using (var panel = new MaskPanel { ClientSize = new Size(200, 100) }) {
        var mask = new VidInpaintMaskServiceComponent(container);
        // Linking the panel to the mask service lets mouse strokes on the panel become mask
        // segments, drawn with a 10 px brush.
        var link = new VidInpaintMaskControlServiceComponent(container) { MaskService = mask, EditControl = panel, BrushSize = 10 };
        int changed = 0;
        mask.LayersChanged += (s, e) => changed++;
        // A horizontal stroke along the vertical middle, from x 20 to 180 in 10 px moves.
        panel.Mouse("down", 20, 50);
        for (int x = 30; x <= 180; x += 10) panel.Mouse("move", x, 50);
        panel.Mouse("up", 180, 50);

        Assert.Single(mask.Layers);
        var segment = Assert.Single(mask.Layers[0].Segments);
        Assert.Equal(VidInpaintMaskSegmentType.Polygon, segment.Type);
        // The stroke is stored as a hull polygon around its path, so it has at least four corners.
        Assert.True(segment.Points.Length >= 4);
        // In model x, pixel 20 is (20 - 100) / 100 = -0.8 and pixel 180 is 0.8, and the 5 px brush
        // radius adds 0.05 at each end. In y, 5 px of the half height 50 is 0.1.
        foreach (PointF p in segment.Points) {
          Assert.InRange(p.X, -0.85f, 0.85f);    // pixels 20..180 of 200, with the brush's round ends
          Assert.InRange(p.Y, -0.11f, 0.11f);    // 5 px either side of the middle of 100
        }
        Assert.True(changed >= 1);

        // A click without a move gives no hull, and the stroke is dropped.
        panel.Mouse("down", 50, 50);
        panel.Mouse("up", 50, 50);
        // The earlier stroke is still the only segment.
        Assert.Single(mask.Layers[0].Segments);
      }
    }

    /// <summary>
    /// At 200x100 the half-size square covers x 50..150 and y 25..75, so the centre is white while
    /// (10,10) and (160,50) stay black. The layers then round-trip through XML with identical
    /// points, and the load raises LayersChanged once.
    /// </summary>
    [Fact]
    public void MaskLayersAreDrawnWhiteOnTheFrameAndSavedAndLoadedAsXml() {
      var layers = new VidInpaintMaskLayers();
      var layer = new VidInpaintMaskLayer();
      layer.Segments.Add(Square(0.5f));
      layers.Add(layer);

      using (var bitmap = new Bitmap(200, 100))
      using (var g = Graphics.FromImage(bitmap)) {
        g.Clear(Color.Black);
        // The draw matrix places model space onto the bitmap's pixels, so the square is drawn at
        // pixel positions.
        var mg = new VidInpaintMaskGraphics(g) { TranslateMatrix = VidInpaintMaskGraphics.DrawMatrixForPixelSize(bitmap.Size) };
        mg.DrawLayers(layers);
        Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(100, 50).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(10, 10).ToArgb());
        Assert.Equal(Color.Black.ToArgb(), bitmap.GetPixel(160, 50).ToArgb());
      }

      string file = Path.GetTempFileName();
      try {
        using (var container = new Container()) {
          var saver = new VidInpaintMaskServiceComponent(container) { Layers = layers };
          saver.XmlSaveLayers(file);
          var loader = new VidInpaintMaskServiceComponent(container);
          int changed = 0;
          loader.LayersChanged += (s, e) => changed++;
          loader.XmlLoadLayers(file);
          Assert.Equal(1, changed);
          PointF[] points = Assert.Single(Assert.Single(loader.Layers).Segments).Points;
          Assert.Equal(layer.Segments[0].Points, points);
        }
      } finally { File.Delete(file); }
    }

    /// <summary>
    /// Without keyframes, a layer's segments count only inside its time range, and adding a
    /// keyframe makes Segments throw NotImplementedException. GetHull needs at least two points.
    /// The matrices convert pixels to model space and back.
    /// </summary>
    [Fact]
    public void MaskRulesTimeRangeKeyframesHullAndMatrices() {
      var layers = new VidInpaintMaskLayers();
      var layer = new VidInpaintMaskLayer();
      layer.Segments.Add(Square(0.1f));
      layers.Add(layer);
      // The default range ends at time 0.
      Assert.Single(new VidInpaintMaskInterpreter { Time = 0 }.Segments(layers));
      Assert.Empty(new VidInpaintMaskInterpreter { Time = 1 }.Segments(layers));
      layer.Keyframes.Add(new VidInpaintMaskKeyframe());
      Assert.Throws<NotImplementedException>(() => new VidInpaintMaskInterpreter().Segments(layers));

      Assert.Null(VidInpaintMaskInterpreter.GetHull(new[] { new melveLia.Math3D.Point2D(1, 1) }, 4));
      // The last argument acts as a width: the hull of a segment lying on y = 0 reaches y of plus
      // or minus 2 for width 4.
      PointF[] hull = VidInpaintMaskInterpreter.GetHull(new[] { new melveLia.Math3D.Point2D(0, 0), new melveLia.Math3D.Point2D(10, 0) }, 4);
      Assert.Contains(hull, p => Math.Abs(p.Y - 2) < 1e-4 || Math.Abs(p.Y + 2) < 1e-4);

      var pts = new[] { new PointF(100, 50), new PointF(200, 100) };
      // The centre (100,50) maps to (0,0) and the bottom-right corner (200,100) maps to (1,1), so
      // model y grows downward as pixel y does.
      VidInpaintMaskGraphics.ModelMatrixForPixelSize(new Size(200, 100)).TransformPoints(pts);
      Assert.Equal(new PointF(0, 0), pts[0]);
      Assert.Equal(new PointF(1, 1), pts[1]);
      // The draw matrix is the inverse, so the centre goes back to pixel (100,50).
      VidInpaintMaskGraphics.DrawMatrixForPixelSize(new Size(200, 100)).TransformPoints(pts);
      Assert.Equal(new PointF(100, 50), pts[0]);
    }

    /// <summary>
    /// A 32x24, one-second, 25 fps clip. It is internal, so other test classes in the assembly can
    /// use it as well.
    /// </summary>
    internal static string MakeClip() {
      string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".mp4");
      var p = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("ffmpeg",
        "-v error -y -f lavfi -i testsrc=duration=1:size=32x24:rate=25 -pix_fmt yuv420p " + file) { UseShellExecute = false });
      p.WaitForExit();
      Assert.Equal(0, p.ExitCode);
      return file;
    }

    /// <summary>
    /// Add records the caret clip's GID and the current time code. Applying the item moves the
    /// caret clip and time back there, requests one redraw, and leaves the list empty.
    /// </summary>
    [Fact]
    public void NeedEditListKeepsTheCaretClipAndTimeAndGoesBackThere() {
      string a = MakeClip(), b = MakeClip();
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin })
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property })
      using (var control = new NeedEditControl()) {
        bin.AddMediaRange(new[] { a, b });
        control.BeginInit();
        control.EndInit();
        control.VidInpaintMediaService = service;
        // Reading Handle creates the control's window.
        Assert.NotEqual(IntPtr.Zero, control.Handle);
        var tools = (ToolStrip)control.Controls["toolStrip"];

        TimeCode at = TimeCode.FromRoundSeconds(0.4, property.FrameDuration);
        property.MediaTimeCode = at;
        tools.Items["addToolStripButton"].PerformClick();
        NeedEditItem item = Assert.Single(service.NeedEditItems);
        Assert.Equal(bin.BinClips[0].GID, item.ClipID);
        // Times are doubles and are compared to three decimals.
        Assert.Equal(at.Time, item.TC.Time, 3);

        // The caret and time are moved elsewhere, so applying the item must restore both.
        bin.CaretClip = bin.BinClips[1];
        property.MediaTimeCode = TimeCode.FromRoundSeconds(0.8, property.FrameDuration);
        int redraws = 0;
        service.RedrawRequired += (s, e) => redraws++;
        tools.Items["applyRemoveToolStripButton"].PerformClick();
        Assert.Same(bin.BinClips[0], bin.CaretClip);
        Assert.Equal(at.Time, property.MediaTimeCode.Time, 3);
        Assert.Equal(1, redraws);
        Assert.Empty(service.NeedEditItems);
      }
    }

    /// <summary>
    /// While Trimming is on, the button starts unchecked and TimeRange is TimeBounds.Disabled. A
    /// click turns Trimming off and takes the clipped level's mark range, and a second click
    /// disables the range again.
    /// </summary>
    [Fact]
    public void WorkAreaButtonLeavesTrimmingAndGivesTheMarkRange() {
      using (new MediaSingletonComponent())
      using (var property = new MediaPropertyComponent())
      using (var service = new VidInpaintMediaServiceComponent { MediaProperty = property })
      using (var control = new ActivateWorkAreaControl()) {
        control.VidInpaintMediaService = service;
        Assert.Same(property, control.MediaProperty);
        property.Trimming = true;
        control.CreateControl();
        Control button = control.Controls[0].Controls[0].Controls["activateCheckButton"];
        // OnClick is protected, so reflection raises a click without the control being shown.
        var click = typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
        Assert.False(((CheckBox)button).Checked);     // trimming was on: the work area starts off
        Assert.Equal(TimeBounds.Disabled.Start.Value, control.TimeRange.Start.Value);

        click.Invoke(button, new object[] { EventArgs.Empty });
        Assert.False(property.Trimming);
        Assert.NotEqual(TimeBounds.Disabled.Start.Value, control.TimeRange.Start.Value);
        Assert.Equal(property.ClippedLevel.MarkRange.Start.Value, control.TimeRange.Start.Value);
        Assert.Equal(property.ClippedLevel.MarkRange.Duration.Value, control.TimeRange.Duration.Value);

        click.Invoke(button, new object[] { EventArgs.Empty });
        Assert.Equal(TimeBounds.Disabled.Start.Value, control.TimeRange.Start.Value);
      }
    }

    /// <summary>
    /// The bin reports additions, removals, caret changes and property changes of its tracks.
    /// Removing the caret track clears the caret first, so caret comes before removed, and later
    /// changes to a removed track go unreported.
    /// </summary>
    [Fact]
    public void TrackBinReportsAddedChangedAndRemovedTracks() {
      using (var bin = new TimelineTrackBinComponent()) {
        var log = new List<string>();
        bin.BinTrackAdded += (s, e) => log.Add("added");
        bin.BinTrackRemoved += (s, e) => log.Add("removed");
        bin.TrackPropertyChanged += (s, e) => log.Add("property");
        bin.CaretTrackChanged += (s, e) => log.Add("caret");
        var track = new Track();
        bin.BinTracks.Add(track);
        bin.CaretTrack = track;
        track.StartTime = 2;
        track.Keyframes.Add(new Keyframe(3));
        track.Keyframes.Add(new Keyframe(4));
        log.Clear();
        // The test expects this call to put the keyframe at 4 first and to report it as a property
        // change.
        track.Keyframes.MoveAfter(track.Keyframes[0], track.Keyframes[0]);   // a reorder
        Assert.Equal(4m, track.Keyframes[0].Time);
        Assert.Contains("property", log);
        log.Clear();
        bin.BinTracks.Remove(track);
        Assert.Null(bin.CaretTrack);
        Assert.Equal(new[] { "caret", "removed" }, log.ToArray());
        track.StartTime = 5;
        Assert.DoesNotContain("property", log);

        // Between BeginInit and EndInit nothing is reported, but the bin follows its tracks still.
        var other = new Track();
        bin.BinTracks.Add(track);
        bin.CaretTrack = track;
        // Between BeginInit and EndInit nothing is reported, yet afterwards the caret is cleared
        // for the removed track and only other is watched.
        bin.BeginInit();
        bin.BinTracks.Add(other);
        bin.BinTracks.Remove(track);
        bin.EndInit();
        Assert.Null(bin.CaretTrack);
        var changed = new List<Track>();
        bin.TrackPropertyChanged += (s, e) => changed.Add(e.Track);
        track.StartTime = 6;
        other.StartTime = 2;
        Assert.Equal(new[] { other }, changed.ToArray());
      }
    }

    [Fact]
    public void TimelineRulesScaleTimesAndCountChangesWhileTheirEventIsHeldBack() {
      var tracks = new TrackCollection();
      tracks.Add(new Track { StartTime = 2, DurationTime = 3 });
      // Both start and duration are multiplied by 2 and shifted by 0: start 2 becomes 4 and
      // duration 3 becomes 6, so the end is 10.
      tracks.MulAddTime(new MulAddTime(2, 0), new MulAddTime(2, 0));
      Assert.Equal(4m, tracks[0].StartTime);
      Assert.Equal(10m, tracks[0].EndTime);

      int raised = 0;
      tracks.Modifiled += (s, e) => raised++;
      var trigger = (melveLia.pSystemClr.ContainerClr.IModifyTrigger)tracks;
      int before = trigger.ModifyCount;
      // While the count is above zero, changes raise ModifyCount but not Modifiled. Bringing the
      // count back to zero raises nothing for the held changes, and the next change raises the
      // event once.
      trigger.DisableModifyEventCount++;
      tracks.Add(new Track());
      tracks.AddRange(new[] { new Track(), new Track() });
      trigger.DisableModifyEventCount--;
      Assert.Equal(0, raised);
      Assert.Equal(before + 3, trigger.ModifyCount);
      tracks.RemoveAt(0);
      Assert.Equal(1, raised);
    }

    /// <summary>
    /// GetTrackTimeValues returns sorted snap times: each track's start, its last frame (start plus
    /// duration minus one frame), and each time where visibility changes. Tracks a and b share the
    /// start 1, which appears once, giving 1, 1.5, 3 - frame, 5 - frame, 6 and 7 - frame.
    /// </summary>
    [Fact]
    public void TrackViewGivesSortedSnapTimesAndSelectsTrackRanges() {
      using (new MediaSingletonComponent())   // the program's singleton, which the view follows
      using (var property = new MediaPropertyComponent())
      using (var view = new TrackViewControl { Size = new Size(400, 80), MediaProperty = property }) {
        double frame = property.FrameDuration.ToDouble();
        Guid a = Guid.NewGuid(), b = Guid.NewGuid(), c = Guid.NewGuid();
        var visible = new[] { new VisibleDesciption { TimeCode = TimeCode.FromRoundSeconds(1.5, property.FrameDuration), Visible = false } };
        view.AddTrack(0, 1, 2, a, visible, false, false);
        view.AddTrack(1, 1, 4, b, null, false, false);
        view.AddTrack(2, 6, 1, c, null, false, false);
        view.SetTrackKernel(a, false, 1, 2);   // kernels over the whole tracks add no times of their own
        view.SetTrackKernel(b, false, 1, 4);
        view.SetTrackKernel(c, false, 6, 1);

        double[] times = view.GetTrackTimeValues();
        var expected = new List<double> { 1, visible[0].TimeCode.Time, 3 - frame, 5 - frame, 6, 7 - frame };
        expected.Sort();
        Assert.Equal(expected.Count, times.Length);
        for (int n = 0; n < times.Length; n++) Assert.Equal(expected[n], times[n], 6);

        // The range 2 to 1 covers the tracks at indexes 1 and 2, which are b and c.
        view.SelectTrackNumberRange(2, 1, null);
        Assert.Equal(new[] { b, c }, view.GetTracksIfSelected(true).ToArray());
        view.RemoveTrack(b);
        Assert.Equal(new[] { a, c }, view.GetTracks().ToArray());

        // Painting with tracks present runs the drawing code, and it must not throw.
        using (var bitmap = new Bitmap(400, 80)) view.DrawToBitmap(bitmap, new Rectangle(0, 0, 400, 80));
      }
    }
  }
}
