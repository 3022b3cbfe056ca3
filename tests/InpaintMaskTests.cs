using System;
using System.Drawing;
using melveLia.Math3D;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;
using Xunit;

namespace Games.Tests {
  [Collection("Engine")]
  public class InpaintMaskTests {
    static void Near(PointF expected, PointF actual) {
      Assert.Equal(expected.X, actual.X, 4);
      Assert.Equal(expected.Y, actual.Y, 4);
    }

    [Fact]
    public void LayerPointsGoToTheFrameAndBackThroughTheOrientation() {
      var ori = new LayerOrientation {
        Center = new Point2D(0.5f, 0.5f), Translate = new Point2D(0.1f, -0.2f),
        Scale = new Point2D(2f, 0.5f), ZAngle = (float)(Math.PI / 2), Depth = 2f,
      };
      // (1.5, 0.5) is one unit right of the pivot: scaled to 2 along x, turned a quarter to +y,
      // moved by the translation and halved by the depth.
      Near(new PointF((0.5f + 0.1f) / 2f, (0.5f - 0.2f + 2f) / 2f), ori.TransformPoint(new PointF(1.5f, 0.5f)));

      var points = new[] { new PointF(0.3f, -0.7f), new PointF(-1f, 2f), new PointF(0.5f, 0.5f) };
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
      Assert.True(t.CheckVisible(ori));
      Assert.False(t.CheckVisible(new LayerOrientation { Rotation = new Point3D((float)(Math.PI / 2), 0, 0) }));
    }

    [Fact]
    public void OrientationEditsScaleTurnAndMoveAboutThePivot() {
      var t = new OrientationTransformer(false);
      var ori = new LayerOrientation();
      var edit = new LayerOrientationEditParams();
      Assert.False(t.EditLayerOrientation(ori, edit));

      // Twice as wide in the frame: a layer turned a quarter grows along its own y axis.
      ori.ZAngle = (float)(Math.PI / 2);
      edit.SetSize(new Point2D(1, 1), new Point2D(2, 1));
      Assert.True(t.EditLayerOrientation(ori, edit));
      Assert.Equal(1f, ori.Scale.X, 4);
      Assert.Equal(2f, ori.Scale.Y, 4);

      // Along its own axes, and a turn and a move in frame units at depth 2.
      ori = new LayerOrientation { Depth = 2f, ZAngle = (float)(Math.PI / 2) };
      edit = new LayerOrientationEditParams { IgnoreShapeZAxis = true };
      edit.SetSize(new Point2D(1, 1), new Point2D(2, 1));
      edit.SetAngleZ(0.5f, 0.75f);
      edit.SetTranslate(new Point2D(0, 0), new Point2D(0.1f, 0));
      Assert.True(t.EditLayerOrientation(ori, edit));
      Assert.Equal(2f, ori.Scale.X, 4);
      Assert.Equal((float)(Math.PI / 2) + 0.25f, ori.ZAngle, 4);
      Near(new PointF(0.1f, 0), ori.TransformPoint(new PointF(0, 0)));
    }

    [Fact]
    public void TransactionCommitsToTheUndoProtocolAndAbortPutsTheLayersBack() {
      string clip = VidInpaintTests.MakeClip();
      using (new MediaSingletonComponent())
      using (var bin = new MediaBinComponent())
      using (var property = new MediaPropertyComponent { MediaBin = bin })
      using (var undo = new MedullaUndoServiceComponentClr())
      using (var service = new VidInpaintMediaServiceComponent { SourceMediaBin = bin, MediaProperty = property, UndoService = undo }) {
        bin.AddMediaRange(new[] { clip });
        Guid first = service.AddLayer(AddLayerParams.DefaultPaint);
        Assert.EndsWith("] Add Layer", undo.History[0]);
        Assert.Empty(service.FindSelectedLayers());
        Assert.Equal(property.MediaDuration, service.GetLayerDesciptionFor(first).LayerRange.Duration.Time, 3);   // the whole clip

        var trans = service.CreateTransaction();
        trans.BeginSection("Add Shape");
        Guid second = service.AddLayer(trans, new AddLayerParams { LayerMixMode = LayerMixModeType.Occlusion, LayerRange = TimeBounds.Disabled, Select = SelectBehavierType.SelectOnly });
        service.AddKeyframe(trans, second);
        service.AddRectangleShape(trans, second, new PointF(-0.2f, -0.1f), new PointF(0.2f, 0.1f), true);
        Assert.Equal(new[] { second }, service.FindSelectedLayers());
        Assert.Equal(2, service.LayerCount);
        int history = undo.History.Length;
        trans.Abort();
        Assert.Equal(1, service.LayerCount);
        Assert.Null(service.GetLayerDesciptionFor(second));
        Assert.Equal(history, undo.History.Length);

        trans = service.CreateTransaction();
        trans.BeginSection("Add Shape");
        service.AddKeyframe(trans, first);
        service.AddPolygonShape(trans, first, new[] { new PointF(0, 0), new PointF(0.1f, 0), new PointF(0, 0.1f) }, true);
        trans.Commit();
        Assert.EndsWith("Add Shape", undo.History[history]);
        Assert.Equal("  Add Polygon Shape", undo.History[history + 2]);
        Assert.Equal(1, service.GetLayerDesciptionFor(first).ShapeCount);
      }
    }
  }
}
