using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using melveLia.Math3D;
using melveLia.Math3D.Artless;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Displays;
using melveLia.UI.FacileCanvas.Gadgets;
using Xunit;

namespace Games.Tests {
  public class MathCanvasTests {
    const float Eps = 1e-4f;

    /// <summary>
    /// Points match when their distance, not each coordinate, is under Eps.
    /// </summary>
    static void Near(Point3D expected, Point3D actual) {
      Assert.True(Point3D.Distance(expected, actual) < Eps, $"expected {expected}, got {actual}");
    }

    // A mouse control whose mouse events the test can raise.
    class MouseControl : VisualMatrixMouseControl {
      /// <summary>
      /// Drag passes a click count of 0 with the left button still held, as a move during a press.
      /// </summary>
      public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
      public void Drag(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, x, y, 0)); }
    }

    [Fact]
    public void SceneModelMatrixScalesTranslatesThenRotatesAndTellsOfChanges() {
      var scene = new ArtlessSceneComponent();
      int changed = 0;
      scene.Changed += delegate { changed++; };
      // Changes made between BeginInit and EndInit raise no Changed, not even at EndInit.
      scene.BeginInit();
      scene.ModelScaleX = 2;
      scene.EndInit();
      Assert.Equal(0, changed);
      scene.ModelTranslateX = 1;
      // Each of these two setters raises Changed once.
      scene.ModelZAngle = (float)(Math.PI / 2);
      Assert.Equal(2, changed);
      // (1, 0, 0) scaled by 2 in x is (2, 0, 0), moved by 1 is (3, 0, 0), and a quarter turn about
      // Z takes it to (0, 3, 0).
      Near(new Point3D(0, 3, 0), scene.ModelMatrix.TransformPoint(1, 0, 0));

      var extra = new Matrix4ModifierComponent();
      scene.ExtraModelMatrixModifier = extra;
      extra.Translation3D = new Point3D(0, 0, 5);
      // Assigning the modifier and setting its translation count one change each, so 2 becomes 4.
      Assert.Equal(4, changed);
      // The extra modifier acts after scale, translation and rotation, so its z 5 is added to (0,
      // 3, 0) unturned.
      Near(new Point3D(0, 3, 5), scene.ModelMatrix.TransformPoint(1, 0, 0));
      scene.CameraLocationZ = 30;   // through the camera's PropertyChanged
      Assert.Equal(5, changed);
      // The camera matrix moves the world by minus the camera location: a camera at z 30 sees the
      // origin at z -30.
      Near(new Point3D(0, 0, -30), scene.CameraMatrix.TransformPoint(0, 0, 0));
      // A new scene has a 90 degree field of view.
      Assert.Equal(90f, scene.fovDeg, 3);
    }

    [Fact]
    public void ViewDrawsItsObjectsWhereTheSceneProjectsThem() {
      var scene = new ArtlessSceneComponent { CameraLocationZ = 4 };
      using (var view = new ArtlessView { Scene = scene, DisplayMode = View3DDisplayMode.View2D, OverZ = 4, Zoom = 100,
                                          Size = new Size(200, 200), BackColor = Color.Black }) {
        // With every overlay off, only the square can turn a sampled pixel red.
        view.ShowAxis = view.ShowCamera = view.ShowFrustumLines = view.ShowNearPlane = false;
        view.ShowOrigin = view.ShowOrigins = view.ShowViewRect = false;
        // A square 4 before the camera from x 0.2 to 0.6: at Zoom 100 one unit is 50 px.
        view.Objects.Add(ArtlessObject3D.Rectangle(Point3D.Origin, 0.2f, -0.2f, 0.4f, 0.4f, null, Color.Red, Color.Red));
        using (var bmp = new Bitmap(200, 200)) {
          view.DrawToBitmap(bmp, new Rectangle(0, 0, 200, 200));
          // Pixel 120 is x 0.4, inside the square's 110 to 130; pixel 105 is x 0.1, left of it.
          Assert.Equal(Color.Red.ToArgb(), bmp.GetPixel(120, 100).ToArgb());
          Assert.NotEqual(Color.Red.ToArgb(), bmp.GetPixel(105, 100).ToArgb());
        }
      }
    }

    // A view and a canvas whose mouse events the test can raise.
    class MouseView : ArtlessView {
      public void Mouse(MouseButtons b, int x, int y, bool down = false, bool up = false) {
        var e = new MouseEventArgs(b, 1, x, y, 0);
        // down wins when both down and up are set; neither gives a move.
        if (down) OnMouseDown(e); else if (up) OnMouseUp(e); else OnMouseMove(e);
      }
    }

    class Canvas : melveLia.UI.FacileCanvas.GUI.FacileCanvas {
      public void Down(int x, int y) { OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0)); }
    }

    class LogNotify : MouseNotify {
      public string Log = "";
      public bool Handle;
      /// <summary>
      /// Handled takes the Handle flag, so a test decides whether routing stops here.
      /// </summary>
      public override void OnEvent(MouseArgs args) { Log += args.Message + " " + args.Position + " " + args.Gadget.Text; args.Handled = Handle; }
    }

    [Fact]
    public void BobManagerSelectsAndDragsTheKnobUnderTheMouse() {
      using (var view = new MouseView { DisplayMode = View3DDisplayMode.IgnoreSceneNoProjection, EditMode = View3DEditMode.ClickEdit,
                                        Size = new Size(200, 200) })
      using (var manager = new BobManangerComponent()) {
        manager.View = view;
        var knob = new BobManangerComponent.KnobBob(0.5f, 0);
        manager.Bobs.Add(knob);
        manager.Update();
        // Update adds one view object per bob.
        Assert.Single(view.Objects);
        int moved = 0;
        manager.BobLocationChanged += delegate { moved++; };

        view.Mouse(MouseButtons.Left, 150, 100, down: true);   // Zoom 200: x 0.5 is 50 px right of the center
        Assert.True(knob.Selected);
        // 10 px right and 10 px down moves the knob 0.1 in x and +0.1 in y: this display mode does
        // not flip y.
        view.Mouse(MouseButtons.Left, 160, 110);
        Near(new Point3D(0.6f, 0.1f, 0), knob.Location);
        // One move raises BobLocationChanged once.
        Assert.Equal(1, moved);
        view.Mouse(MouseButtons.Left, 20, 20, down: true);   // empty space deselects
        Assert.False(knob.Selected);
      }
    }

    [Fact]
    public void CanvasFindsPaintsAndRoutesToItsGadgets() {
      using (var canvas = new Canvas { Size = new Size(100, 100) }) {
        var display = new PanZoomDisplay { Zoom = 2 };
        canvas.Displays.Add(display);
        var a = new KnobGadget { Text = "a", Location = new PointF(10, 10), Knob = KnobType.RectangleFilled };
        var b = new KnobGadget { Text = "b", Location = new PointF(30, 30), Priority = 1 };
        display.Gadgets.Add(a);
        display.Gadgets.Add(b);
        Assert.Same(display, a.Display);
        Assert.Same(canvas, display.Control);

        // A knob is 8 screen pixels about its location, which Zoom 2 puts at twice the model point.
        Assert.Same(a, display.GadgetAtPosition(new PointF(22, 18)));
        // (40, 40) lies midway between a at (20, 20) and b at (60, 60) and hits neither.
        Assert.Null(display.GadgetAtPosition(new PointF(40, 40)));
        // b now shows at (22, 20) on screen and overlaps a; its priority 1 beats a's default.
        b.Location = new PointF(11, 10);   // over a: the higher priority comes first
        Assert.Same(b, display.GadgetAtPosition(new PointF(22, 20)));
        // GadgetsAtPosition returns every gadget hit, not only the first.
        Assert.Equal(2, display.GadgetsAtPosition(new PointF(22, 20)).Count);

        using (var bmp = new Bitmap(100, 100)) {
          canvas.DrawToBitmap(bmp, new Rectangle(0, 0, 100, 100));
          // The bitmap starts fully transparent, so alpha shows what was painted.
          Assert.NotEqual(0, bmp.GetPixel(20, 20).A);
          // b has moved away, so nothing paints at (60, 60).
          Assert.Equal(0, bmp.GetPixel(60, 60).A);
        }

        var first = new LogNotify { Handle = true };
        var second = new LogNotify();
        a.Mouse.Add(first);
        b.Mouse.Add(second);
        canvas.Down(5, 6);
        // The log holds the message, the screen position and the gadget text, space-separated.
        Assert.Equal("MouseDown {X=5,Y=6} a", first.Log);
        Assert.Equal("", second.Log);   // handled by a's notify
        display.Gadgets.Remove(a);
        // Removing a gadget from the collection clears its Parent.
        Assert.Null(a.Parent);
      }
    }

    [Fact]
    public void DisposedGadgetLeavesItsDisplay() {
      using (var canvas = new Canvas { Size = new Size(100, 100) }) {
        var display = new PanZoomDisplay();
        canvas.Displays.Add(display);
        var a = new KnobGadget { Text = "a", Location = new PointF(10, 10) };
        display.Gadgets.Add(a);
        display.Gadgets.Add(new KnobGadget { Text = "b", Location = new PointF(50, 50) });
        // Disposing a gadget removes it from its display's collection.
        a.Dispose();
        Assert.Single(display.Gadgets);
      }   // disposing the canvas disposes the display and its gadget
    }

    [Fact]
    public void PlanarMouseDragMovesTheModifiersTranslation() {
      var modifier = new Matrix4ModifierComponent();
      using (var c = new MouseControl { EditMode = VisualMatrixMouseControl.EditModeType.PlanarMouse,
                                        ModifyMode = VisualMatrixMouseControl.ModifyModeType.Translation,
                                        Matrix4Modifier = modifier }) {
        // The pointer starts at the control's center.
        int half = c.ClientSize.Width / 2;
        c.Down(half, half);
        c.Drag(half + 10, half);
        // A drag of half the width moves one unit, so 10 px moves 10 / half.
        Near(new Point3D(10f / half, 0, 0), modifier.Translation3D);
        c.ModifyMode = VisualMatrixMouseControl.ModifyModeType.Rotation;
        // A new press starts the rotation drag from the same point.
        c.Down(half, half);
        c.Drag(half + 10, half);
        Assert.True(modifier.EulerAngles.Y > 0);   // a drag to the right turns about +Y
      }
    }

    [Fact]
    public void ToolbarShowsAndSetsTheScenesFieldOfView() {
      var scene = new ArtlessSceneComponent();
      using (var bar = new ArtlessViewToolbarControl { VisibleFovDegNumericUpDown = true }) {
        bar.Scene = scene;
        // The field-of-view box sits in the first child control; Single fails unless there is
        // exactly one.
        var fov = bar.Controls[0].Controls.OfType<NumericUpDown>().Single();
        // The box shows the scene's default 90 degrees as soon as the scene is set.
        Assert.Equal(90m, Math.Round(fov.Value, 3));
        fov.Value = 60;
        // Setting the box writes through to the scene.
        Assert.Equal(60f, scene.fovDeg, 3);
      }
    }

    [Fact]
    public void Matrix4AppendActsAfterPrependBeforeAndInverseUndoes() {
      // The mouse control's world-to-screen matrix: scale 73, then shift 73.
      Matrix4 m = Matrix4.Identity;
      m.Scale(73, 73, 1, Matrix4Order.Append);
      m.Translate(73, 73, 0, Matrix4Order.Append);
      // (-1, -1) scaled is (-73, -73) and shifted is (0, 0).
      Near(new Point3D(0, 0, 0), m.TransformPoint(-1, -1, 0));
      // (1, 0) scaled is (73, 0) and shifted is (146, 73).
      Near(new Point3D(146, 73, 0), m.TransformPoint(1, 0, 0));
      m.Translate(1, 0, 0, Matrix4Order.Prepend);   // acts first, so it is scaled too
      // The origin moves to (1, 0) first, so it lands where (1, 0) did before.
      Near(new Point3D(146, 73, 0), m.TransformPoint(0, 0, 0));
      // Products apply right to left: the rightmost matrix acts first on the point, as Prepend
      // does.
      Near(new Point3D(146, 73, 0), (Matrix4.TranslationMatrix(73, 73, 0) * Matrix4.Matrix2x2(73, 0, 0, 73) * Matrix4.TranslationMatrix(1, 0, 0)) * new Point3D(0, 0, 0));

      m.RotationX(0.3f);
      m.RotationZ(-1.1f, Matrix4Order.Prepend);
      Matrix4 one = m.Inverse() * m;
      // Inverse times the matrix is the identity to four decimals.
      Assert.All(Enumerable.Range(0, 16), i => Assert.Equal(i / 4 == i % 4 ? 1f : 0f, one[i / 4, i % 4], 4));
      Assert.False(m.IsIdentity);
      // Inverse of this matrix throws ArithmeticException; callers of Inverse must expect it.
      Assert.Throws<ArithmeticException>(() => new Matrix4(0).Inverse());

      var pts = new[] { new Point3D(1, 2, 3) };
      // TransformPoints changes the array's elements in place.
      Matrix4.TranslationMatrix(1, 1, 1).TransformPoints(pts);
      Near(new Point3D(2, 3, 4), pts[0]);
      // A quarter turn about +Z takes +X to +Y.
      Near(new Point3D(0, 1, 0), Matrix4.AxisRotationMatrix(new Point3D(0, 0, 1), (float)Math.PI / 2).RotationMatrix() * new Point3D(1, 0, 0));
    }

    [Fact]
    public void FrustumMapsItsVolumeOntoTheUnitCube() {
      var f = new Frustum(0);
      // Aspect is 2; points at z -2 map to -1 and points at z -100 to 1, as the asserts below
      // show.
      f.SetFoXY(2, 100, (float)(Math.PI / 2), 0, 2);
      Assert.Equal(2f, f.Aspect, 4);
      // At distance 2 a 90 degree vertical field reaches y 2, and aspect 2 puts the right edge at
      // x 4, so the near top-right corner maps to (1, 1, -1).
      Point4D edge = f.ProjectionMatrix().Transform(new Point4D(new Point3D(4, 2, -2), 1));
      Near(new Point3D(1, 1, -1), edge.ToPoint3D());
      Point4D far = f.ProjectionMatrix().Transform(new Point4D(new Point3D(0, 0, -100), 1));
      Assert.Equal(1f, far.ToPoint3D().Z, 4);
      // SetFoY changes only the vertical field and keeps the aspect.
      f.SetFoY((float)(Math.PI / 3));
      Assert.Equal(60f, f.FovyDeg, 3);
      Assert.Equal(2f, f.Aspect, 4);
      f.Orthographic = true;
      // In orthographic mode the right edge still maps to x 1 and the far plane to z 1.
      Near(new Point3D(1, 0, 1), f.ProjectionMatrix().Transform(new Point4D(new Point3D(f.Right, 0, -100), 1)).ToPoint3D());
    }

    [Fact]
    public void PointRulesTheCallersRestOn() {
      var v = new Point3D(3, 0, 4);
      // Normalizing changes v in place: (3, 0, 4) has length 5, giving (0.6, 0, 0.8).
      v.Normalizing();
      Near(new Point3D(0.6f, 0, 0.8f), v);
      Near(new Point3D(0, 0, 1), Point3D.Cross(new Point3D(1, 0, 0), new Point3D(0, 1, 0)));
      // The anticlockwise quarter turn maps (x, y, z) to (-y, x, z).
      Near(new Point3D(-2, 1, 5), Point3D.RotationZAxisAnticlockwise90Deg(new Point3D(1, 2, 5)));
      // * between two points multiplies component by component.
      Near(new Point3D(2, 6, 12), new Point3D(1, 2, 3) * new Point3D(2, 3, 4));

      Point2D a = new Point2D(1, 0), b = new Point2D(0, 2);
      float angle = Point2D.AngleOf(a, b.Normalized);
      Assert.Equal(Math.PI / 2, angle, 4);
      // Turning a by the angle found and scaling by 2 gives b back.
      Point2D r = Point2D.Rotate(angle, a) * 2;
      Assert.True(Point2D.Distance(b, r) < Eps);
      // InCuboid counts points on the boundary as inside.
      Assert.True(Point2D.InCuboid(new Point2D(4, 2), Point2D.Origin, new Point2D(4, 2)));
      Assert.False(Point2D.InCuboid(new Point2D(4.1f, 2), Point2D.Origin, new Point2D(4, 2)));
      Assert.Equal(new Point2D(0, 1), Point2D.Cross(new Point2D(1, 0)));
      // A quarter of the way from (0, 0) to (4, 8) is (1, 2).
      PointF back = (PointF)Point2D.Lerp(new PointF(0, 0), new PointF(4, 8), 0.25f);
      Assert.Equal(new PointF(1, 2), back);
    }

    [Fact]
    public void ModifierTurnsAboutItsAnchorAndKeepsTranslationWithNewAngles() {
      var mod = new Matrix4ModifierComponent();
      int changed = 0;
      mod.MatrixChanged += delegate { changed++; };
      mod.Translation2D = new Point2D(1, 2);
      mod.EulerAngles = new Point3D(0.1f, 0.2f, 0.3f);
      Near(new Point3D(0.1f, 0.2f, 0.3f), mod.EulerAngles);
      // Setting the angles keeps the translation set before.
      Near(new Point3D(1, 2, 0), mod.Translation3D);
      mod.EulerAngles = new Point3D(0, 0, (float)Math.PI);
      mod.RotationAnchor = new Point3D(1, 0, 0);
      // The origin turned half about (1, 0, 0) lands at (2, 0, 0); the translation (1, 2, 0) then
      // takes it to (3, 2, 0).
      Near(new Point3D(3, 2, 0), mod.Matrix.TransformPoint(0, 0, 0));   // half a turn about x = 1, then moved
      mod.MultiplyMatrix(Matrix4.TranslationMatrix(0, 0, 1), Matrix4Order.Append);
      // Append acts after the modifier's own matrix, so it adds z 1 to the result.
      Near(new Point3D(3, 2, 1), mod.Matrix.TransformPoint(0, 0, 0));
      // Each of the five changes above raised MatrixChanged once.
      Assert.Equal(5, changed);
    }

    [Fact]
    public void TrackballCarriesThePointUnderTheMouse() {
      var size = new Size(100, 100);
      Matrix4 t = TrackballAxisSimulation.TrackMatrix(new PointF(50, 50), new PointF(70, 50), size);
      // 20 px of a 50 px radius is 0.4, so the ball's front turns to (0.4, 0, sqrt(1 - 0.16)).
      Near(new Point3D(0.4f, 0, (float)Math.Sqrt(1 - 0.16)), t * new Point3D(0, 0, 1));   // the ball's front under the pointer
      // No movement gives the identity, even away from the center.
      Assert.True(TrackballAxisSimulation.TrackMatrix(new PointF(5, 5), new PointF(5, 5), size).IsIdentity);
    }

    [Fact]
    public void CubicSplinePieceMeetsItsEndsAndSlopes() {
      // At t 0 the piece takes its first value and at t 1 its second.
      Assert.Equal(1f, CubicSpline.Y_t(0, 1, 3, 2, -4), 5);
      Assert.Equal(3f, CubicSpline.Y_t(1, 1, 3, 2, -4), 5);
      float h = 1e-3f, t = 0.3f;
      // Central difference with h 1e-3, compared to two decimals.
      float slope = (CubicSpline.Y_t(t + h, 1, 3, 2, -4) - CubicSpline.Y_t(t - h, 1, 3, 2, -4)) / (2 * h);
      Assert.Equal(slope, CubicSpline.dY_t(t, 0, 1, 1, 3, 2, -4), 2);
      // The second derivative is linear in t between 2 at t 0 and -4 at t 1: at t 0.3 that is 2 *
      // 0.7 - 4 * 0.3.
      Assert.Equal(2 * 0.7f - 4 * 0.3f, CubicSpline.d2Y_t(t, 0, 1, 2, -4), 5);
    }

    [Fact]
    public void ObjectCollectionTellsOfInsertRemoveAndClear() {
      var objects = new ArtlessObject3DCollection();
      string log = "";
      objects.Inserted += (s, e) => log += "+" + e.Index;
      objects.Removed += (s, e) => log += "-" + e.Index;
      objects.Cleared += (s, e) => log += "c";
      var a = ArtlessObject3D.Dot(Color.Red, Point3D.Origin);
      objects.AddRange(new[] { a, ArtlessObject3D.Dot(Color.Blue, Point3D.Origin) });
      objects[1] = a;
      objects.Remove(a);
      objects.Clear();
      // AddRange gives +0+1; replacing index 1 gives -1+1; Remove takes the first occurrence at 0;
      // Clear raises only Cleared.
      Assert.Equal("+0+1-1+1-0c", log);
    }
  }
}
