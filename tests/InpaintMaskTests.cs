/*
 * Tests the video inpainting mask code in stages: the layer orientation math and its edits on
 * their own, a gadget's contour colour, and undo transactions on the inpainting service. The later
 * tests draw, select, move and turn shapes and pick detected objects with simulated mouse and key
 * input on a frame view. Those tests build a Studio, which links the media, inpainting and mask
 * editor components in a shown form over a clip from VidInpaintTests.MakeClip, and they call Idle
 * after each gesture. Results are read back in frame coordinates through FramePoints and compared
 * with display points that the view converts to frame units.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using melveLia.Math3D;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.VidInpaintServive;
using melveLia.VidInpaintUI;
using Xunit;

namespace Games.Tests {
  /// <summary>
  /// Tests in the Engine collection do not run in parallel with each other; they share process-wide
  /// objects such as the media singleton and the detector's static Given list.
  /// </summary>
  [Collection("Engine")]
  public class InpaintMaskTests {
    /// <summary>
    /// Uses xUnit's precision overload with 4 decimal places for each coordinate, so float rounding
    /// in the transforms still passes.
    /// </summary>
    static void Near(PointF expected, PointF actual) {
      Assert.Equal(expected.X, actual.X, 4);
      Assert.Equal(expected.Y, actual.Y, 4);
    }

    [Fact]
    public void LayerPointsGoToTheFrameAndBackThroughTheOrientation() {
      // Scale, a quarter turn, a translation and depth 2 together act on one point: the expected
      // result below works out to (0.6 / 2, 2.3 / 2) = (0.3, 1.15).
      var ori = new LayerOrientation {
        Center = new Point2D(0.5f, 0.5f), Translate = new Point2D(0.1f, -0.2f),
        Scale = new Point2D(2f, 0.5f), ZAngle = (float)(Math.PI / 2), Depth = 2f,
      };
      // (1.5, 0.5) is one unit right of the pivot: scaled to 2 along x, turned a quarter to +y,
      // moved by the translation and halved by the depth.
      Near(new PointF((0.5f + 0.1f) / 2f, (0.5f - 0.2f + 2f) / 2f), ori.TransformPoint(new PointF(1.5f, 0.5f)));

      // Three points, one of them outside the unit range and one at the pivot, go forward through
      // OrientationTransformer and back through InvertTransformPoints and must return where they
      // started.
      var points = new[] { new PointF(0.3f, -0.7f), new PointF(-1f, 2f), new PointF(0.5f, 0.5f) };
      // The clone is transformed in place, so the original points stay available for the
      // comparison.
      var frame = (PointF[])points.Clone();
      new OrientationTransformer(false).TransformPoints(ori, frame);
      ori.InvertTransformPoints(frame);
      for (int i = 0; i < points.Length; i++)
        Near(points[i], frame[i]);

      // Moving the pivot leaves every point where it stands in the frame.
      PointF before = ori.TransformPoint(new PointF(0.3f, -0.7f));
      MaskLayerMath.ChangeOrientationCenter(ori, -0.4f, 0.9f);
      Near(before, ori.TransformPoint(new PointF(0.3f, -0.7f)));

      // A layer seen edge on is not drawn; a turned one is.
      var t = new OrientationTransformer(false);
      // ori, although turned a quarter about z, still faces the viewer.
      Assert.True(t.CheckVisible(ori));
      Assert.False(t.CheckVisible(new LayerOrientation { Rotation = new Point3D((float)(Math.PI / 2), 0, 0) }));
    }

    [Fact]
    public void OrientationEditsScaleTurnAndMoveAboutThePivot() {
      // Default edit params hold no edit, so EditLayerOrientation returns false.
      var t = new OrientationTransformer(false);
      var ori = new LayerOrientation();
      var edit = new LayerOrientationEditParams();
      Assert.False(t.EditLayerOrientation(ori, edit));

      // Twice as wide in the frame: a layer turned a quarter grows along its own y axis.
      ori.ZAngle = (float)(Math.PI / 2);
      // SetSize from (1,1) to (2,1) doubles the width in the frame; with the quarter turn, that
      // width lies along the layer's y axis, so Scale becomes (1, 2).
      edit.SetSize(new Point2D(1, 1), new Point2D(2, 1));
      Assert.True(t.EditLayerOrientation(ori, edit));
      Assert.Equal(1f, ori.Scale.X, 4);
      Assert.Equal(2f, ori.Scale.Y, 4);

      // Along its own axes, and a turn and a move in frame units at depth 2.
      ori = new LayerOrientation { Depth = 2f, ZAngle = (float)(Math.PI / 2) };
      // With IgnoreShapeZAxis set, the same size edit acts along the layer's own x axis instead,
      // giving Scale.X 2.
      edit = new LayerOrientationEditParams { IgnoreShapeZAxis = true };
      edit.SetSize(new Point2D(1, 1), new Point2D(2, 1));
      // SetAngleZ from 0.5 to 0.75 adds the difference, 0.25, to ZAngle.
      edit.SetAngleZ(0.5f, 0.75f);
      // A move of 0.1 in frame units: even at depth 2 the point (0, 0) lands at (0.1, 0) in the
      // frame, so the edit allows for the depth.
      edit.SetTranslate(new Point2D(0, 0), new Point2D(0.1f, 0));
      Assert.True(t.EditLayerOrientation(ori, edit));
      Assert.Equal(2f, ori.Scale.X, 4);
      Assert.Equal((float)(Math.PI / 2) + 0.25f, ori.ZAngle, 4);
      Near(new PointF(0.1f, 0), ori.TransformPoint(new PointF(0, 0)));
    }

    [Fact]
    public void GadgetContourTurnsGoldWhenSelectedAndBackToTheShapesColour() {
      var g = new PaintFrameViewShapesComponent.LayerOrientationGadget { ShapeColor = Color.PaleGreen };
      var t = new OrientationTransformer(false);
      g.Selected = true;
      // UpdateShapes sets ShapeColor from the Selected state; the same second argument is passed
      // both times.
      g.UpdateShapes(t, new PointF(0.01f, 0.01f));
      Assert.Equal(Color.FromArgb(255, Color.Gold), g.ShapeColor);   // the contour as shown
      g.Selected = false;
      g.UpdateShapes(t, new PointF(0.01f, 0.01f));
      // Unselected, the gadget shows the PaleGreen it was given at alpha 180, so it keeps that
      // colour apart from the Gold it showed while selected.
      Assert.Equal(Color.FromArgb(180, Color.PaleGreen), g.ShapeColor);
    }

    [Fact]
    public void TransactionCommitsToTheUndoProtocolAndAbortPutsTheLayersBack() {
      string clip = VidInpaintTests.MakeClip();
      // The using chain creates the singleton first and disposes it last.
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin })
      using (var undo = new MedullaUndoServiceComponentClr())
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property, UndoService = undo }) {
        bin.AddMediaRange(new[] { clip });
        // AddLayer without a transaction records its own undo entry immediately; entry 0 ends in
        // "] Add Layer".
        Guid first = service.AddLayer(AddLayerParams.DefaultPaint);
        Assert.EndsWith("] Add Layer", undo.History[0]);
        Assert.Empty(service.FindSelectedLayers());
        // A default paint layer covers the whole clip: its range's duration matches the media
        // duration to 3 decimals.
        Assert.Equal(property.MediaDuration, service.GetLayerDesciptionFor(first).LayerRange.Duration.Time, 3);   // the whole clip

        // Changes made through trans belong to one section titled "Add Shape" until Commit or
        // Abort.
        var trans = service.CreateTransaction();
        trans.BeginSection("Add Shape");
        // With SelectOnly the new occlusion layer becomes the only selected layer, as the assert
        // below checks.
        Guid second = service.AddLayer(trans, new AddLayerParams { LayerMixMode = LayerMixModeType.Occlusion, LayerRange = TimeBounds.Disabled, Select = SelectBehavierType.SelectOnly });
        service.AddKeyframe(trans, second);
        service.AddRectangleShape(trans, second, new PointF(-0.2f, -0.1f), new PointF(0.2f, 0.1f), true);
        Assert.Equal(new[] { second }, service.FindSelectedLayers());
        Assert.Equal(2, service.LayerCount);
        // The history length saved here shows that Abort adds nothing, and it locates the
        // committed section's entries by index.
        int history = undo.History.Length;
        // Abort takes back the second layer together with its keyframe and shape, so one layer is
        // left and the history is unchanged.
        trans.Abort();
        Assert.Equal(1, service.LayerCount);
        Assert.Null(service.GetLayerDesciptionFor(second));
        Assert.Equal(history, undo.History.Length);

        trans = service.CreateTransaction();
        trans.BeginSection("Add Shape");
        service.AddKeyframe(trans, first);
        service.AddPolygonShape(trans, first, new[] { new PointF(0, 0), new PointF(0.1f, 0), new PointF(0, 0.1f) }, true);
        trans.Commit();
        // The committed section starts at the saved index with its title, and its polygon entry,
        // indented two spaces, follows one entry later at history + 2.
        Assert.EndsWith("Add Shape", undo.History[history]);
        Assert.Equal("  Add Polygon Shape", undo.History[history + 2]);
        Assert.Equal(1, service.GetLayerDesciptionFor(first).ShapeCount);
      }
    }

    // The frame view, media and inpainting services and the mask editor linked as the studio's MainForm
    // links them, over a clip shown in a form.
    sealed class Studio : IDisposable {
      /// <summary>
      /// The 320x240 client area is the display that mouse points and the World and Display
      /// conversions refer to.
      /// </summary>
      public readonly Form Form = new Form { ClientSize = new Size(320, 240) };
      public readonly Container Components = new Container();
      public readonly MediaServiceComponent Media = new MediaServiceComponent();
      public readonly MediaBinComponent Bin = new MediaBinComponent();
      public readonly MediaPropertyComponent Property = new MediaPropertyComponent();
      public readonly MediaPlaybackComponent Playback = new MediaPlaybackComponent();
      public readonly MedullaUndoServiceComponentClr Undo = new MedullaUndoServiceComponentClr();
      public readonly VidInpaintMediaServiceComponent Service = new VidInpaintMediaServiceComponent();
      public readonly FrameViewControl View = new FrameViewControl { Dock = DockStyle.Fill, AsynRefresh = false };
      /// <summary>
      /// Built in the constructor with Components as its container, before the links are set.
      /// </summary>
      public readonly VidInpEditMaskComponent Mask;
      /// <summary>
      /// Private, and disposed last in Dispose.
      /// </summary>
      readonly MediaSingletonComponent singleton = new MediaSingletonComponent();

      public Studio() {
        // BeginInit before the links and EndInit after them, the ISupportInitialize pattern, so
        // the mask editor receives all its services as one batch.
        Mask = new VidInpEditMaskComponent(Components);
        ((ISupportInitialize)Mask).BeginInit();
        // The links follow one chain: the bin feeds the property, the property feeds playback and
        // the view, and the mask editor gets the view, bin, property, playback and inpainting
        // service.
        Bin.CaretMediaProperty = Property;
        Bin.CaretMediaService = Media;
        Bin.UndoService = Undo;
        Property.MediaBin = Bin;
        Property.MediaService = Media;
        Playback.MediaPropertyService = Property;
        View.MediaPlayback = Playback;
        View.MediaProperty = Property;
        View.MediaService = Media;
        Service.MediaProperty = Property;
        Service.SourceMediaBin = Bin;
        Service.UndoService = Undo;
        Mask.FrameView = View;
        Mask.MediaBin = Bin;
        Mask.MediaProperty = Property;
        Mask.PlaybackService = Playback;
        Mask.VidInpaintMediaService = Service;
        ((ISupportInitialize)Mask).EndInit();
        Form.Controls.Add(View);
        Form.Show();
        // The clip is added only after the form is shown; Idle then lets the components process
        // it, and the first drawing test checks Service.Loaded.
        Bin.AddMediaRange(new[] { VidInpaintTests.MakeClip() });
        Idle();
      }

      /// <summary>
      /// Eight rounds of DoEvents and RaiseIdle give queued messages and idle handlers time to run;
      /// tests read the results of a gesture only after calling this.
      /// </summary>
      public void Idle() {
        for (int i = 0; i < 8; i++) {
          Application.DoEvents();
          Application.RaiseIdle(EventArgs.Empty);
        }
      }

      static void Raise(Control c, string name, EventArgs e) {
        // Finds Control's non-public instance handler by its name and exact argument type and
        // invokes it on the view, so events arrive without a real mouse or keyboard; an unknown
        // name makes GetMethod return null and Invoke throw.
        typeof(Control).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null).Invoke(c, new object[] { e });
      }

      public void Mouse(string what, Point p, MouseButtons button = MouseButtons.Left) {
        // Click count 1 and wheel delta 0.
        var e = new MouseEventArgs(button, 1, p.X, p.Y, 0);
        // Any word other than "down" or "move" raises OnMouseUp.
        Raise(View, what == "down" ? "OnMouseDown" : what == "move" ? "OnMouseMove" : "OnMouseUp", e);
      }

      public void Key(Keys key) {
        Raise(View, "OnKeyDown", new KeyEventArgs(key));
      }

      public PointF World(Point p) {
        return View.TransformPoint(FrameViewControl.TranslationMode.DisplayToWorld, p);
      }

      public Point Display(PointF p) {
        PointF d = View.TransformPoint(FrameViewControl.TranslationMode.WorldToDisplay, p);
        // Rounds to the nearest pixel, so a point converted to the display and back through World
        // can be off by up to half a pixel.
        return new Point((int)Math.Round(d.X), (int)Math.Round(d.Y));
      }

      /// <summary>
      /// Disposes the form first, which also disposes the view it contains, and the singleton last.
      /// </summary>
      public void Dispose() {
        Form.Dispose();
        Components.Dispose();
        Service.Dispose();
        Playback.Dispose();
        Property.Dispose();
        Bin.Dispose();
        Media.Dispose();
        Undo.Dispose();
        singleton.Dispose();
      }
    }

    /// <summary>
    /// Reads the layer's single shape and transforms its points by the layer's interpolated
    /// orientation into frame coordinates; Assert.Single fails if the layer has no shape or
    /// several.
    /// </summary>
    static PointF[] FramePoints(Studio s, Guid layer) {
      var shape = Assert.Single(s.Service.GetShapeDsc(layer, true));
      var points = (PointF[])shape.Data;
      s.Service.GetLayerInterpolateOrientation(layer).TransformPoints(points);
      return points;
    }

    [Fact]
    public void RectangleDrawnOnTheFrameBecomesTheLayersShapeAndItsCornerHandleResizesIt() {
      using (var s = new Studio()) {
        Assert.True(s.Service.Loaded);
        s.Mask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawRectangleShape;
        // Press at (100,80), two moves, and release at (200,140); Return then confirms the shape.
        s.Mouse("down", new Point(100, 80));
        s.Mouse("move", new Point(160, 120));
        s.Mouse("move", new Point(200, 140));
        s.Mouse("up", new Point(200, 140));
        s.Key(Keys.Return);
        s.Idle();

        // Drawing makes one new layer, which is selected and in Paint mix mode.
        Guid layer = Assert.Single(s.Service.FindSelectedLayers());
        Assert.Equal(LayerMixModeType.Paint, s.Service.GetLayerDesciptionFor(layer).MixMode);
        // Corners 0 and 2 must be the drag's left-top and right-bottom, converted to frame units.
        PointF lt = s.World(new Point(100, 80)), rb = s.World(new Point(200, 140));
        var corners = FramePoints(s, layer);
        Assert.Equal(4, corners.Length);
        Near(lt, corners[0]);
        Near(rb, corners[2]);
        Assert.Contains(s.Undo.History, h => h.EndsWith("] Add Shape"));
        // Confirming the shape returns the editor to Gadget mode.
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.Gadget, s.Mask.EditMode);

        // The gadget of the new layer is selected; its right-bottom handle, dragged, moves that
        // corner and keeps the opposite one.
        Point knob = s.Display(new PointF(rb.X + s.View.GetWorldUnitPixel().X * 16, rb.Y + s.View.GetWorldUnitPixel().Y * 16));
        // Hovering with no button first lets the view see the pointer over the handle before the
        // press.
        s.Mouse("move", knob, MouseButtons.None);
        s.Mouse("down", knob);
        s.Mouse("move", new Point(knob.X + 10, knob.Y + 6));
        s.Mouse("move", new Point(knob.X + 20, knob.Y + 12));
        s.Mouse("up", new Point(knob.X + 20, knob.Y + 12));
        s.Idle();
        corners = FramePoints(s, layer);
        Near(lt, corners[0]);
        // The right-bottom corner moves by the drag measured in frame units, from the knob to the
        // knob plus (20,12) pixels, while corner 0 stays.
        PointF from = s.World(knob), to = s.World(new Point(knob.X + 20, knob.Y + 12));
        Near(new PointF(rb.X + to.X - from.X, rb.Y + to.Y - from.Y), corners[2]);
      }
    }

    [Fact]
    public void PolygonClickedAndEllipseDraggedOnTheFrameBecomeLayersOfTheirOwn() {
      using (var s = new Studio()) {
        s.Mask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawPolygonShape;
        var clicks = new[] { new Point(100, 60), new Point(180, 70), new Point(170, 150), new Point(110, 140) };
        // Each vertex is a hover followed by a press and release at the same point; Return then
        // closes the polygon.
        foreach (Point p in clicks) {
          s.Mouse("move", p, MouseButtons.None);
          s.Mouse("down", p);
          s.Mouse("up", p);
        }
        s.Key(Keys.Return);
        s.Idle();
        Guid polygon = Assert.Single(s.Service.FindSelectedLayers());
        var points = FramePoints(s, polygon);
        Assert.Equal(clicks.Length, points.Length);
        // The polygon keeps one vertex per click, in click order.
        for (int i = 0; i < clicks.Length; i++)
          Near(s.World(clicks[i]), points[i]);

        s.Mask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawEllipseShape;
        s.Mouse("down", new Point(200, 100));
        s.Mouse("move", new Point(240, 160));
        s.Mouse("up", new Point(240, 160));
        s.Key(Keys.Return);
        s.Idle();
        Guid ellipse = Assert.Single(s.Service.FindSelectedLayers());
        Assert.NotEqual(polygon, ellipse);
        Assert.Equal(2, s.Service.LayerCount);
        PointF lt = s.World(new Point(200, 100)), rb = s.World(new Point(240, 160));
        points = FramePoints(s, ellipse);
        // The ellipse is stored as 40 points; its bounding box must span the drag horizontally,
        // while only its vertical centre is checked.
        Assert.Equal(40, points.Length);
        RectangleF box = M2DUtil.GetBoundingRectangleF(points);
        Assert.Equal(lt.X, box.Left, 3);
        Assert.Equal(rb.X, box.Right, 3);
        Assert.Equal((lt.Y + rb.Y) / 2, box.Top + box.Height / 2, 3);
      }
    }

    [Fact]
    public void SelectedShapeMovesByItsBodyAndTurnsByItsRing() {
      using (var s = new Studio()) {
        s.Mask.EditMode = PaintFrameViewShapesComponent.EditModeType.DrawRectangleShape;
        // A rectangle from (120,90) to (180,130), confirmed with Return.
        s.Mouse("down", new Point(120, 90));
        s.Mouse("move", new Point(180, 130));
        s.Mouse("up", new Point(180, 130));
        s.Key(Keys.Return);
        s.Idle();
        Guid layer = Assert.Single(s.Service.FindSelectedLayers());
        PointF[] before = FramePoints(s, layer);

        // A click beside the shape unselects it; one on it selects it again and drags it.
        s.Mouse("down", new Point(20, 20));
        s.Mouse("up", new Point(20, 20));
        s.Idle();
        Assert.Empty(s.Service.FindSelectedLayers());
        // Showing all layers again makes the unselected rectangle visible for the click that
        // follows.
        s.Mask.OnlySelectedLayerVisible = false;
        s.Idle();
        // (150,110) lies inside the rectangle, so the press selects it, and the drag to (130,130)
        // moves it by (-20, +20) pixels.
        s.Mouse("move", new Point(150, 110), MouseButtons.None);
        s.Mouse("down", new Point(150, 110));
        s.Mouse("move", new Point(140, 120));
        s.Mouse("move", new Point(130, 130));
        s.Mouse("up", new Point(130, 130));
        s.Idle();
        Assert.Equal(new[] { layer }, s.Service.FindSelectedLayers());
        PointF[] moved = FramePoints(s, layer);
        // The same step, measured in frame units, is expected on every corner.
        PointF step = new PointF(s.World(new Point(130, 130)).X - s.World(new Point(150, 110)).X, s.World(new Point(130, 130)).Y - s.World(new Point(150, 110)).Y);
        for (int i = 0; i < 4; i++)
          Near(new PointF(before[i].X + step.X, before[i].Y + step.Y), moved[i]);

        // The ring around the box turns the shape about its middle, a quarter turn here.
        LayerOrientation ori = s.Service.GetLayerInterpolateOrientation(layer);
        // The pivot, transformed into the frame, is the middle the shape turns about.
        PointF middle = ori.TransformPoint(new PointF(ori.Center.X, ori.Center.Y));
        // The radius is the corner distance plus 16 pixels times √2 times 2, in frame units, so
        // the press falls beyond the box's corner.
        float radius = Point2D.Distance(middle, moved[0]) + s.View.GetWorldUnitPixel().X * 16 * (float)Math.Sqrt(2) * 2;
        Point top = s.Display(new PointF(middle.X, middle.Y - radius));
        Point right = s.Display(new PointF(middle.X + radius, middle.Y));
        s.Mouse("move", top, MouseButtons.None);
        s.Mouse("down", top);
        // The drag passes the 45-degree point (0.7 ≈ √2/2) on its way from the top to the right, a
        // quarter turn.
        s.Mouse("move", s.Display(new PointF(middle.X + radius * 0.7f, middle.Y - radius * 0.7f)));
        s.Mouse("move", right);
        s.Mouse("up", right);
        s.Idle();
        // ZAngle is compared with π/2 to one decimal place.
        Assert.Equal(Math.PI / 2, s.Service.GetLayerInterpolateOrientation(layer).ZAngle, 1);
        PointF[] turned = FramePoints(s, layer);
        // Turned a quarter about the middle, corner 0's offset (dx, dy) becomes (-dy, dx).
        Near(new PointF(middle.X - (moved[0].Y - middle.Y), middle.Y + (moved[0].X - middle.X)), turned[0]);
      }
    }

    [Fact]
    public void DetectedObjectPickedInTheDetectionModeBecomesAnEllipseLayer() {
      // Bounds run from x -0.4 to -0.1 and from y -0.3 to 0.1, over frames 0 to 10.
      var given = new melveLia.Medulla.SDK.VidInpaint.VidInpaintDetectorStandIn.GivenObject { Start = 0, End = 10, Bounds = new RectangleF(-0.4f, -0.3f, 0.3f, 0.4f) };
      using (var s = new Studio()) {
        // Nothing given, nothing found.
        s.Service.ActivateObjectDetection();
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.Detection, s.Mask.EditMode);
        Assert.Empty(s.Mask.DetectionObjects);
        // Leaving Detection mode turns object detection off.
        s.Mask.EditMode = PaintFrameViewShapesComponent.EditModeType.Gadget;
        Assert.False(s.Service.ObjectDetectionActivated);

        // Given is static, so the finally block removes the entry even if an assert fails, keeping
        // it away from other tests.
        melveLia.Medulla.SDK.VidInpaint.VidInpaintDetectorStandIn.Given.Add(given);
        try {
          s.Service.ActivateObjectDetection();
          var found = Assert.Single(s.Mask.DetectionObjects);
          Assert.Equal(given.Bounds, found.Bounds);
          // (-0.25, -0.1) lies inside the detected bounds, so the click picks that object before
          // Return confirms it.
          Point inside = s.Display(new PointF(-0.25f, -0.1f));
          s.Mouse("down", inside);
          s.Mouse("up", inside);
          s.Key(Keys.Return);
          s.Idle();
        } finally {
          melveLia.Medulla.SDK.VidInpaint.VidInpaintDetectorStandIn.Given.Remove(given);
        }
        Guid layer = Assert.Single(s.Service.FindSelectedLayers());
        var points = FramePoints(s, layer);
        // The picked object becomes a 40-point ellipse whose bounding box spans the detected
        // bounds horizontally, and the editor leaves detection mode.
        Assert.Equal(40, points.Length);
        RectangleF box = M2DUtil.GetBoundingRectangleF(points);
        Assert.Equal(given.Bounds.Left, box.Left, 3);
        Assert.Equal(given.Bounds.Right, box.Right, 3);
        Assert.Equal(PaintFrameViewShapesComponent.EditModeType.Gadget, s.Mask.EditMode);
        Assert.False(s.Service.ObjectDetectionActivated);
      }
    }
  }
}
