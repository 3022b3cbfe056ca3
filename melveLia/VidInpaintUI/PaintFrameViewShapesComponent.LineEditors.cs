/*
 * Provides the editors that let a user draw line shapes with the mouse and keyboard over a frame
 * view. EditorBase supplies shared colours, the dashed bounding box, toolbar management and the
 * button factories. DrawStraightLineShapeEditor keeps one point list in world coordinates: a press
 * sets the start, a release adds the end, and Return adds the cursor position while the button is
 * held. DrawLineShapeEditor adds points on every left-button move and stores each finished stroke.
 * Apply converts the dot size to world units, clears the edit state, then passes the shapes on
 * through Gear.OnAddShape.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using static melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl;

namespace melveLia.VidInpaintUI {
  /// <summary>
  /// 描画ユーザインタフェース コンポーネント [ユーザ操作用]
  /// </summary>
  public partial class PaintFrameViewShapesComponent : Component, ISupportInitialize {
    /// <summary>
    /// 編集の基本クラス
    /// </summary>
    internal abstract partial class EditorBase : melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl.EditorBase {
      /// <summary>
      /// The alpha values keep edit fills translucent, so the frame beneath stays visible: 0x6E for
      /// the active edit, 0x64 for finished strokes and 0xC8 for the caret outline.
      /// </summary>
      public static readonly Color EditBgColor = Color.FromArgb(0x6E, Color.Red);
      public static readonly Color EditBgColor2 = Color.FromArgb(0x6E, Color.Cyan);
      public static readonly Color ReadyBgColor = Color.FromArgb(0x64, Color.Blue);
      public static readonly Color EditFgColor = Color.FromArgb(0xC8, Color.Red);

      protected PaintFrameViewBobsComponent.BobCollection EditBobs = new PaintFrameViewBobsComponent.BobCollection();

      protected EditorBase() {
      }

      /// <summary>
      /// 外部矩形描画
      /// </summary>
      internal void PaintBoundingBox(FrameViewControl view, Graphics g) {
        // Takes the display-space bounds grown by 6 pixels on each side, so the box does not touch
        // the stroke; an empty rectangle means there is nothing to frame.
        var rect = GetDisplayBounds(view, new Padding(6));
        if (rect.IsEmpty) {
          return;
        }
        // A translucent dark 3-pixel line goes under a white 2-pixel dash, so the dashes stay
        // visible on both light and dark frames.
        using (var pen = new Pen(Color.FromArgb(60, Color.Black), 3)) {
          g.DrawRectangle(pen, rect.X,rect.Y,rect.Width,rect.Height);
        }
        using (var pen = new Pen(Color.FromArgb(190, Color.White), 2)) {
          pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
          g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }
      }

      /// <summary>
      /// 再描画要求
      /// </summary>
      protected void Invalidate() {
        // Repaints through the owning component rather than a particular view, so it can be called
        // without a view at hand.
        Gear.Invalidate();
      }

      /// <summary>
      /// ツールバー再表示
      /// </summary>
      internal void ShowToolBar(ToolBar ctrl) {
        // Passing the toolbar already shown does nothing; otherwise the old one is removed from
        // the component and disposed, so the editor owns at most one toolbar at a time.
        if (ctrl != this.ToolBar) {
          if (this.ToolBar != null) {
            Gear.RemoveControl(this.ToolBar);
            this.ToolBar.Dispose();
          }
          this.ToolBar = ctrl;
          if (this.ToolBar != null) {
            Gear.AddControl(this.ToolBar);
            this.ToolBar.Visible = true;
          }
        }
      }

      /// <summary>
      /// ツールバー表示
      /// </summary>
      internal void ShowToolBar() {
        // Only changes visibility, so the toolbar keeps its controls and layout between drags.
        if (this.ToolBar != null) {
          this.ToolBar.Visible = true;
        }
      }

      /// <summary>
      /// ツールバー非表示
      /// </summary>
      internal void HideToolBar() {
        if (this.ToolBar != null) {
          this.ToolBar.Visible = false;
        }
      }
      
      /// <summary>
      /// 適用釦新規作成
      /// </summary>
      internal ToolButton CreateApplyToolButton() {
        var bt = new ToolButton(Properties.Resources.Apply16);
        bt.Click += ApplyButton_Click;
        // The tooltip names the shortcut too; Return reaches ApplyEdit through OnKeyDown as well
        // as through this button.
        bt.ToolTipText = Localize.Button_Apply_3D0AAE71926146EE9E1381A98E6915C1 + ShortKeyToolTip(Keys.Return);
        return bt;
      }
      
      /// <summary>
      /// 中止釦新規作成
      /// </summary>
      internal ToolButton CreateAbortToolButton() {
        var bt = new ToolButton(Properties.Resources.Abort16);
        bt.Click += AbortButton_Click;
        bt.ToolTipText = Localize.Button_Cancel_689B830B3168400789A26FCD30F786E5 + ShortKeyToolTip(Keys.Escape);
        return bt;
      }
      
      /// <summary>
      /// ドット増加釦新規作成
      /// </summary>
      internal ToolButton CreateIncreaseDotSizeToolButton() {
        // Text buttons rather than icons; the handler steps Gear.DotSize by one within 1 to 100.
        var bt = new ToolButton("+");
        bt.Click += IncreaseDotSizeButton_Click;
        bt.ToolTipText = Localize.Standard_Increase_950D690873EC4169BC12565881AA060B;
        return bt;
      }
      
      /// <summary>
      /// ドット減少釦新規作成
      /// </summary>
      internal ToolButton CreateDecreaseDotSizeToolButton() {
        var bt = new ToolButton("-");
        bt.Click += DecreaseDotSizeButton_Click;
        bt.ToolTipText = Localize.Standard_Decrease_B31496E1A4644A06B55F48F24037DE08;
        return bt;
      }
      
      /// <summary>
      /// 輪郭増加釦新規作成
      /// </summary>
      internal ToolButton CreateIncreaseContourToolButton(EventHandler handler) {
        // The handler comes from the caller, so each editor decides what a contour step means;
        // only the look and tooltip are shared.
        var bt = new ToolButton("+");
        bt.Click += handler;
        bt.ToolTipText = Localize.Standard_Increase_950D690873EC4169BC12565881AA060B;
        return bt;
      }

      /// <summary>
      /// 輪郭減少釦新規作成
      /// </summary>
      internal ToolButton CreateDecreaseContourToolButton(EventHandler handler) {
        var bt = new ToolButton("-");
        bt.Click += handler;
        bt.ToolTipText = Localize.Standard_Decrease_B31496E1A4644A06B55F48F24037DE08;
        return bt;
      }

      /// <summary>
      /// 左回転釦新規作成
      /// </summary>
      internal ToolButton CreateLeftRotateToolButton(EventHandler handler) {
        var bt = new ToolButton(Properties.Resources.UndoBlue16);
        bt.Click += handler;
        bt.ToolTipText = Localize.ToolTip_Rotate90CCW_362EF02E16874E11A483960F45478D8C;
        return bt;
      }
      
      /// <summary>
      /// 右回転釦新規作成
      /// </summary>
      internal ToolButton CreateRightRotateToolButton(EventHandler handler, string addToolTip) {
        var bt = new ToolButton(Properties.Resources.RedoBlue16);
        bt.Click += handler;
        bt.ToolTipText = Localize.ToolTip_Rotate90CW_DB8B95F468AA46FDBC73B0F646716BAD;
        // An extra hint goes on a second line of the tooltip; null or empty leaves the standard
        // rotate text alone.
        if (!string.IsNullOrEmpty(addToolTip)) {
          bt.ToolTipText += "\n" + addToolTip;
        }
        return bt;
      }
      internal ToolButton CreateRightRotateToolButton(EventHandler handler) {
        return CreateRightRotateToolButton(handler, null);
      }

      /// <summary>
      /// 選択図形削除釦新規作成
      /// </summary>
      internal ToolButton CreateRemoveSelectedObjectsToolButton(EventHandler handler) {
        var bt = new ToolButton(Properties.Resources.MinusButton16);
        bt.Click += handler;
        return bt;
      }

      /// <summary>
      /// 中止釦クリック
      /// </summary>
      private void AbortButton_Click(object sender, EventArgs e) {
        Gear.AbortEdit();
      }

      /// <summary>
      /// 適用釦クリック
      /// </summary>
      private void ApplyButton_Click(object sender, EventArgs e) {
        Gear.ApplyEdit();
      }

      /// <summary>
      /// ドット増加釦クリック
      /// </summary>
      private void IncreaseDotSizeButton_Click(object sender, EventArgs e) {
        // Keeps the dot size within 1 to 100, the same limits the '+' and '-' keys use in
        // OnKeyPress.
        if (Gear.DotSize < 100) {
          Gear.DotSize += 1;
        }
      }
      
      /// <summary>
      /// ドット減少釦クリック
      /// </summary>
      private void DecreaseDotSizeButton_Click(object sender, EventArgs e) {
        if (Gear.DotSize > 1) {
          Gear.DotSize -= 1;
        }
      }
    }

    /// <summary>
    /// Draws one polyline whose points are held in world coordinates; Center follows the cursor,
    /// also in world coordinates, and IsMouseDown says whether a drag is under way.
    /// </summary>
    internal class DrawStraightLineShapeEditor : EditorBase {
      protected List<PointF> Points = new List<PointF>();
      protected PointF Center;
      protected bool IsMouseDown = false;
      /// <summary>
      /// Static, so toggling with the space key affects every editor of this kind and its
      /// subclasses, and the choice lasts across editor instances.
      /// </summary>
      protected static bool ShowCursor = true;

      /// <summary>
      /// カーソル状態更新
      /// </summary>
      protected void UpdateCursor(FrameViewControl view) {
        if (ShowCursor) {
          view.ShowCursor(Cursors.Cross);
        } else {
          view.HideCursor();
        }
      }
      
      /// <summary>
      /// 中間位置を追加
      /// </summary>
      /// 同じ位置の点は無視する
      protected void AddPoint(FrameViewControl view, PointF p) {
        // The first point is always kept; later points are dropped if they lie within one screen
        // pixel of the last point on both axes. With a world unit pixel of (0.5, 0.5), a move of
        // (0.3, 0.4) is dropped and a move of (0.6, 0) is kept.
        if (Points.Count == 0) {
          Points.Add(p);
        } else {
          int aaThreshold = 1; // この画素幅以下の近接点は無視する
          PointF cuv = view.GetWorldUnitPixel();
          PointF p0 = Points[Points.Count - 1];
          if ((Math.Abs(p0.X - p.X) >= cuv.X * aaThreshold) || (Math.Abs(p0.Y - p.Y) >= cuv.Y * aaThreshold)) {
            Points.Add(p);
          }
        }
      }
      
      /// <summary>
      /// 終端位置を削除
      /// </summary>
      /// withStartがtrueならば始端も削除
      protected void DeletePoint(FrameViewControl view, bool withStart) {
        if (Points.Count > 0) {
          // With exactly two points and withStart set, the whole line goes, so a lone start point
          // is not left behind; in any other case only the last point is removed.
          if (withStart && Points.Count == 2) {
            Points.Clear();
          } else {
            Points.RemoveAt(Points.Count - 1);
          }
          if (Points.Count > 0) {
            // Moves the cursor to the new end point, so the caret and the arrow keys carry on from
            // where the line now ends.
            Center = Points[Points.Count - 1];
          }
          view.Invalidate();
          UpdateCursor(view);
        }
      }

      /// <summary>
      /// 点列の拡縮
      /// </summary>
      protected void ScalePoints(PointF scale) {
        // Fewer than two points have no extent to scale, so the list is left as it is.
        if (Points.Count < 2) {
          return;
        }
        //中点を求める
        float cx = 0, cy = 0;
        for (int i = Points.Count - 1; i >= 0; i--) {
          cx += Points[i].X;
          cy += Points[i].Y;
        }
        cx /= Points.Count;
        cy /= Points.Count;
        // Scales about the mean of the points. For example, scale 2 on points (0,0) and (2,0)
        // gives (-1,0),(3,0).
        for (int i = Points.Count - 1; i >= 0; i--) {
          Points[i] = new PointF((Points[i].X - cx) * scale.X + cx, (Points[i].Y - cy) * scale.Y + cy);
        }
      }
      
      /// <summary>
      /// アンドゥ
      /// </summary>
      /// 編集中の点列をクリアする
      protected void Reset() {
        Points.Clear();
      }

      /// <summary>
      /// カーソル描画
      /// </summary>
      protected void PaintCaret(FrameViewControl view, Graphics g, PointF center, float dotSize, bool newMode) {
        // The caret is a circle of radius dotSize screen pixels, converted to world units and
        // widened horizontally by the display aspect ratio, so it looks round on screen.
        var cuv = view.GetWorldUnitPixel();
        var aspectX = view.GetDisplayAspectRatio();
        float dotwidth = dotSize * cuv.X;
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
        var p = new PointF[] {
          new PointF(center.X - dotwidth * aspectX, center.Y - dotwidth),
          new PointF(center.X + dotwidth * aspectX, center.Y + dotwidth),
          center,
          (Points.Count) == 0 ? PointF.Empty : Points[Points.Count - 1]
        };
        WorldToDisplayPoints(view, p);
        using (var brush = new SolidBrush(EditBgColor)) {
          g.FillEllipse(brush, p[0].X, p[0].Y, p[1].X - p[0].X, p[1].Y - p[0].Y);
        }
        if (Points.Count > 0) {
          // newMode is true while no point is placed yet; the thicker pen marks that the next
          // press starts a new line.
          using (var pen = new Pen(EditFgColor, (newMode) ? 2 : 1)) {
            g.DrawLine(pen, p[2], p[3]);
          }
        }
        using (var pen = new Pen(EditFgColor, (newMode) ? 2 : 1)) {
          g.DrawEllipse(pen, p[0].X, p[0].Y, p[1].X - p[0].X, p[1].Y - p[0].Y);
        }
      }

    /// <summary>
    /// 線画描画
    /// </summary>
    protected void PaintCouture(FrameViewControl view, Graphics g, PointF[] points, float dotSize, bool addCenter, PointF center, Color bgColor)
    {
            // dotSize is used as the pen width in display pixels, unlike the world-unit size that
            // Apply stores in a shape.
            float dotwidth = dotSize;
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            if (points.Length == 0) {
                return;
            }
            // One extra slot is added: it holds the cursor while dragging, giving a live segment
            // to it, and otherwise repeats the last point, so the path always has at least two
            // points.
            var p = new PointF[points.Length + 1];
            Array.Copy(points, p, points.Length);
            if (addCenter) {
                p[points.Length] = center;
            } else {
            p[points.Length] = p[points.Length - 1];
          }
          WorldToDisplayPoints(view, p);
          using(var path = new System.Drawing.Drawing2D.GraphicsPath()) {
            path.AddLines(p);
            using (var pen = new Pen(bgColor, dotwidth)) {
              // Round caps and joins make the stroke look like the round caret brush, both at its
              // ends and at the corners of the polyline.
              pen.DashCap = System.Drawing.Drawing2D.DashCap.Round;
              pen.StartCap = System.Drawing.Drawing2D.LineCap.Round;
              pen.EndCap = System.Drawing.Drawing2D.LineCap.Round;
              pen.LineJoin = System.Drawing.Drawing2D.LineJoin.Round;
              g.DrawPath(pen, path);
            }
          }
        }

        /// <summary>
        /// 要素移動
        /// </summary>
        protected void MovePoint(FrameViewControl view, PointF delta) {
          // delta counts screen pixels; multiplying by the unit pixel turns it into world units.
          // For example, a unit pixel of (0.5, 0.5) with delta (1, 0) moves the end point 0.5 to
          // the right.
          var cuv = Gear.GetUnitPixel();
          if (Points.Count > 0) {
            // The last point and Center move together, so the caret stays on the point being
            // nudged.
            Center = Points[Points.Count - 1];
            Center.X += cuv.X * delta.X;
            Center.Y += cuv.Y * delta.Y;
            Points[Points.Count - 1] = Center;
          }
          view.Invalidate();
          UpdateCursor(view);
        }

      public override void UpdateToolbar(melveLia.MedullaClr.MediaClr.FormControls.FrameViewControl view) {
        // The toolbar is built only once and then re-laid out around the current bounds; with
        // nothing drawn it is hidden but kept.
        var rect = GetWorldBounds(view);
        if (rect.IsEmpty) {
          HideToolBar();
        } else {
          if (ToolBar == null) {
            var ctrl = new melveLia.VidInpaintUI.PaintFrameViewShapesComponent.ToolBar();
            ctrl.AddControl(CreateApplyToolButton());
            ctrl.AddControl(CreateAbortToolButton());
            ctrl.AddControl(new ToolSeparator());
            ctrl.AddControl(CreateIncreaseDotSizeToolButton());
            ctrl.AddControl(CreateDecreaseDotSizeToolButton());
            ShowToolBar(ctrl);
          }
          ToolBar.LayoutAround(view, rect);
          ShowToolBar();
        }
      }

      public override void Uninstall() {
        // Undoes what Install turned off, before the base class releases the component.
        Gear.SetEncloseGadgetBoxVisible(true);
        Gear.SetGadgetEnabled(true);
        base.Uninstall();
      }

      public override void Install(PaintFrameViewShapesComponent gear) {
        base.Install(gear);
        // The component's own gadgets are hidden and disabled while drawing, so mouse input
        // reaches this editor and not the shape handles.
        Gear.SetEncloseGadgetBoxVisible(false);
        Gear.SetGadgetEnabled(false);
      }

      public override void Apply (FrameViewControl view) {
        // A single point is not a line, so Apply does nothing until there are at least two.
        if (Points.Count > 1) {
          var cuv = view.GetWorldUnitPixel();
          var shape = new LineShape() {
            DotSize = Gear.DotSize * (float)Math.Sqrt(cuv.X * cuv.Y),
            Points = Points.ToArray()
          };
          // The edit is cleared before the event fires, since the shape holds its own copy of the
          // points from ToArray.
          Reset();
          Gear.OnAddShape(new ShapesEventArgs(shape));
        }
      }

      public override void OnPaint (FrameViewControl view, Graphics g) {
        // While the button is held, the stroke is drawn on to the cursor, giving a rubber-band
        // preview of the segment being placed.
        PaintCouture(view, g, Points.ToArray(), Gear.DotSize, IsMouseDown, Center, EditBgColor);
        PaintCaret(view, g, Center, Gear.DotSize, Points.Count == 0);
      }

      public override void OnMouseDown (FrameViewControl view, EditorMouseEventArgs e) {
        // Clicks are ignored until the view can map between display and world coordinates.
        if (!view.ValidEditMetric) {
          return;
        }
        // 中心位置をワールド座標で求める
        var p = new PointF[] { e.Location };
        DisplayToWorldPoints(view, p);
        Center = p[0];
        // 始点を指定
        if (Points.Count == 0) {
          // Only the first press adds a point; later presses just move Center, and the end point
          // is added on release.
          AddPoint(view, Center);
        }
        view.Invalidate();
        IsMouseDown = true;
        UpdateCursor(view);
        // The toolbar is hidden during a drag so it does not cover the line being drawn; OnMouseUp
        // lays it out again.
        HideToolBar();
        e.Handled = true;
      }

      public override void OnMouseUp (FrameViewControl view, EditorMouseEventArgs e) {
        // 中心位置をワールド座標で求める
        var p = new PointF[] { e.Location };
        DisplayToWorldPoints(view, p);
        Center = p[0];
        // 終点を指定
        AddPoint(view, Center);
        view.Invalidate();
        IsMouseDown = false;
        UpdateCursor(view);
        UpdateToolbar(view);
        e.Handled = true;
      }
      
      public override void OnDotSizeChanged(FrameViewControl view) {
        // 編集中の形状は無い
      }

      public override void OnMouseDoubleClick (FrameViewControl view, EditorMouseEventArgs e) {
        // A double click finishes the edit through the component, which is expected to call Apply.
        Gear.ApplyEdit();
        e.Handled = true;
      }

      public override void OnMouseMove (FrameViewControl view, EditorMouseEventArgs e) {
        // 中心位置をワールド座標で求める
        var p = new PointF[] { e.Location };
        DisplayToWorldPoints(view, p);
        // カーソル移動
        if (p[0] != Center) {
          Center = p[0];
          view.Invalidate();
          UpdateCursor(view);
        }
        e.Handled = true;
      }
      
      public override void OnPreviewKeyDown (FrameViewControl view, PreviewKeyDownEventArgs e) {
        // Marking these keys as input keys makes the view deliver them to OnKeyDown instead of
        // using them for dialog navigation.
        switch (e.KeyCode) {
          case Keys.Escape:
          case Keys.Return:
          case Keys.Left:
          case Keys.Right:
          case Keys.Up:
          case Keys.Down:
          case Keys.Delete:
          case Keys.ShiftKey:    // ドラッグ時のガイド線表示用
            e.IsInputKey = true;
            break;
        }
      }

      public override void OnKeyDown(FrameViewControl view, KeyEventArgs e) {
        switch (e.KeyCode) {
          case Keys.Delete:
            e.Handled = true;
            // Delete removes the last point, and both points when only two are left.
            DeletePoint(view, true);
            UpdateToolbar(view);
            break;
          case Keys.Return:
            e.Handled = true;
            // Return while dragging places a vertex at the cursor without releasing the button;
            // when idle it applies the edit.
            if (IsMouseDown) {
              AddPoint(view, Center);
            } else {
              Gear.ApplyEdit();
            }
            break;
          case Keys.Escape:
            e.Handled = true;
            Gear.AbortEdit();
            break;
          case Keys.Left:
            // Each arrow key nudges the end point by one screen pixel, then moves the toolbar to
            // the changed bounds.
            MovePoint(view, new PointF(-1, 0));
            UpdateToolbar(view);
            break;
          case Keys.Right:
            MovePoint(view, new PointF(1, 0));
            UpdateToolbar(view);
            break;
          case Keys.Up:
            MovePoint(view, new PointF(0, -1));
            UpdateToolbar(view);
            break;
          case Keys.Down:
            MovePoint(view, new PointF(0, 1));
            UpdateToolbar(view);
            break;
          default:
            base.OnKeyDown(view, e);
            break;
        }
        // Every key is marked handled at the end, including arrows and keys passed to the base
        // class, so none of them reach the view's own handling.
        e.Handled = true;
      }

      public override void OnKeyPress(FrameViewControl view, KeyPressEventArgs e) {
        switch (e.KeyChar) {
          case '+':
            // Same 1 to 100 limits as the toolbar buttons; the toolbar is re-laid out because the
            // bounds grow with the dot size.
            if (Gear.DotSize < 100) {
              Gear.DotSize += 1;
            }
            UpdateToolbar(view);
            break;
          case '-':
            if (Gear.DotSize > 1) {
              Gear.DotSize -= 1;
            }
            UpdateToolbar(view);
            break;
          case ' ':
            // カーソル表示/非表示設定
            ShowCursor = !ShowCursor;
            UpdateCursor(view);
            UpdateToolbar(view);
            break;
        }
        e.Handled = true;
      }
      
      public override RectangleF GetWorldBounds (FrameViewControl view) {
        if (Points.Count == 0) {
          return RectangleF.Empty;
        }
        float left, top, right, bottom;
        // Starts from the last point and scans the rest; a line of one point gives a rectangle of
        // dot size by dot size.
        left = right = Points[Points.Count - 1].X;
        top = bottom = Points[Points.Count - 1].Y;
        for (int i = Points.Count - 1; --i >= 0;) {
          left = Math.Min(left, Points[i].X);
          top = Math.Min(top, Points[i].Y);
          right = Math.Max(right, Points[i].X);
          bottom = Math.Max(bottom, Points[i].Y);
        }
        var cuv = view.GetWorldUnitPixel();
        var dotsize = Gear.DotSize * (float)Math.Sqrt(cuv.X * cuv.Y);
        // Grows the box by half a dot on each side. For example, points (10,10) and (20,30) with a
        // dot size of 4 world units give (8, 8, 14, 24).
        return new RectangleF(left - dotsize / 2, top - dotsize / 2, right - left + dotsize, bottom - top + dotsize);
      }
    }

    /// <summary>
    /// Freehand drawing: each drag becomes a stroke in LineShapes, and Apply hands over all
    /// finished strokes together.
    /// </summary>
    internal class DrawLineShapeEditor : DrawStraightLineShapeEditor {
      private readonly List<LineShape> LineShapes = new List<LineShape>();

      /// <summary>
      /// 最後に作られた線を削除
      /// </summary>
      protected void DeleteCouture(FrameViewControl view) {
        // Removes only the most recent finished stroke; the stroke being drawn is left alone.
        if (LineShapes.Count > 0) {
          LineShapes.RemoveAt(LineShapes.Count - 1);
          view.Invalidate();
        }
      }

      /// <summary>
      /// 輪郭移動
      /// </summary>
      protected void MoveCouture(FrameViewControl view, LineShape shape, PointF delta) {
        var cuv = Gear.GetUnitPixel();
        // Changes the shape's point array in place, so the stroke in LineShapes moves at once
        // without being rebuilt.
        for (int i = shape.Points.Length; --i >= 0;) {
          shape.Points[i].X += cuv.X * delta.X;
          shape.Points[i].Y += cuv.Y * delta.Y;
        }
        view.Invalidate();
        UpdateCursor(view);
      }
      
      /// <summary>
      /// 輪郭移動
      /// </summary>
      protected void MoveLastCouture(FrameViewControl view, PointF delta) {
        // Arrow keys move the newest stroke as a whole; with no strokes they do nothing.
        if (LineShapes.Count > 0) {
          MoveCouture(view, LineShapes[LineShapes.Count - 1], delta);
        }
      }
      /// <summary>
      /// ツールバー配置
      /// </summary>
      protected void UpdateToolbar(FrameViewControl view) {
        // Built the same way as the base toolbar, but bounds come from the finished strokes, so
        // the toolbar shows only once at least one stroke exists.
        var rect = GetWorldBounds(view);
        if (rect.IsEmpty) {
          HideToolBar();
        } else {
          if (ToolBar == null) {
            var ctrl = new PaintFrameViewShapesComponent.ToolBar();
            ctrl.AddControl(CreateApplyToolButton());
            ctrl.AddControl(CreateAbortToolButton());
            ctrl.AddControl(new PaintFrameViewShapesComponent.ToolSeparator());
            ctrl.AddControl(CreateIncreaseDotSizeToolButton());
            ctrl.AddControl(CreateDecreaseDotSizeToolButton());
            ShowToolBar(ctrl);
          }
          ToolBar.LayoutAround(view, rect);
          ShowToolBar();
        }
      }
      
      /// <summary>
      /// アンドゥ
      /// </summary>
      protected new void Reset() {
        // Clears the current point list and all finished strokes; OnMouseUp calls base.Reset
        // directly to clear only the point list.
        base.Reset();
        LineShapes.Clear();
      }

      public override void OnPaint (FrameViewControl view, Graphics g) {
        // 描画済みラインを表示
        foreach (var shape in LineShapes) {
          // Finished strokes use their own dot size and the ready colour and are never extended to
          // the cursor.
          PaintCouture(view, g, shape.Points, shape.DotSize, false, Center, ReadyBgColor);
        }
        PaintCouture(view, g, Points.ToArray(), Gear.DotSize, IsMouseDown, Center, EditBgColor);
        PaintCaret(view, g, Center, Gear.DotSize, Points.Count == 0);
        // The bounding box is drawn only between drags, around the finished strokes.
        if (!IsMouseDown && LineShapes.Count > 0) {
          PaintBoundingBox(view, g);
        }
      }
      
      public override void Apply (FrameViewControl view) {
        // With no finished strokes there is nothing to add, so any partly drawn points stay as
        // they are.
        if (LineShapes.Count == 0) {
          return;
        }
        var cuv = view.GetWorldUnitPixel();
        var shapes = new ShapeCollection();
        foreach (var shape in LineShapes) {
          // Each stroke's dot size changes here from screen pixels to world units, using the same
          // geometric-mean factor as the straight-line Apply.
          shape.DotSize *= (float)Math.Sqrt(cuv.X * cuv.Y);
          shapes.Add(shape);
        }
        // Clears the list before the event fires; the collection still holds the converted
        // strokes.
        Reset();
        Gear.OnAddShape(new ShapesEventArgs(shapes));
      }
      
      public override void OnDotSizeChanged(FrameViewControl view) {
        if(!IsMouseDown && LineShapes.Count > 0) {
          // A dot size change while idle restyles only the newest stroke, so earlier strokes keep
          // their own widths.
          LineShapes[LineShapes.Count - 1].DotSize = Gear.DotSize;
        }
      }
      
      public override void OnMouseUp(FrameViewControl view, EditorMouseEventArgs e) {
        // The base adds the release point and re-lays out the toolbar before the stroke is stored.
        base.OnMouseUp(view, e);
        // Strokes of fewer than two points are dropped; a click without a drag makes no shape.
        if (Points.Count > 1) {
          // 描画据わり線形を保存
          var shape = new LineShape() {
            DotSize = Gear.DotSize,
            Points = Points.ToArray()
          };
          LineShapes.Add(shape);
        }
        UpdateToolbar(view);
        // Clears only the working points so the next press starts a new stroke; LineShapes keeps
        // the finished ones.
        base.Reset();
      }
      
      public override void OnMouseMove(FrameViewControl view, EditorMouseEventArgs e) {
        // 中心位置をワールド座標で求める
        var p = new PointF[] { e.Location };
        DisplayToWorldPoints(view, p);
        // カーソル移動
        if((e.Button & MouseButtons.Left) != 0) {
          if (p[0] != Center) {
            Center = p[0];
            AddPoint(view, Center);
            view.Invalidate();
            UpdateCursor(view);
          }
        } else if (p[0] != Center) {
            Center = p[0];
            view.Invalidate();
            UpdateCursor(view);
        }
        e.Handled = true;
      }
      
      public override void OnKeyDown(FrameViewControl view, KeyEventArgs e) {
        switch (e.KeyCode) {
          case Keys.Delete:
            e.Handled = true;
            // While dragging, Delete trims the stroke in progress; when idle, it removes the last
            // finished stroke.
            if (IsMouseDown) {
              DeletePoint(view, true);
            } else {
              DeleteCouture(view);
            }
            UpdateToolbar(view);
            break;
          case Keys.Return:
            e.Handled = true;
            if (IsMouseDown) {
              AddPoint(view, Center);
            } else {
              Gear.ApplyEdit();
            }
            break;
          case Keys.Escape:
            e.Handled = true;
            Gear.AbortEdit();
            break;
          case Keys.Left:
            // Arrow keys nudge the newest finished stroke instead of a single point as the base
            // class does.
            MoveLastCouture(view, new PointF(-1, 0));
            UpdateToolbar(view);
            break;
          case Keys.Right:
            MoveLastCouture(view, new PointF(1, 0));
            UpdateToolbar(view);
            break;
          case Keys.Up:
            MoveLastCouture(view, new PointF(0, -1));
            UpdateToolbar(view);
            break;
          case Keys.Down:
            MoveLastCouture(view, new PointF(0, 1));
            UpdateToolbar(view);
            break;
        }
        // Keys not listed are marked handled as well and are not passed to the base class.
        e.Handled = true;
      }
      
      public override RectangleF GetWorldBounds(FrameViewControl view) {
        if (LineShapes.Count == 0) {
          return RectangleF.Empty;
        }
        float left, right, top, bottom;
        // Seeding from the first stroke is safe because OnMouseUp stores only strokes with at
        // least two points.
        left = right = LineShapes[0].Points[0].X;
        top = bottom = LineShapes[0].Points[0].Y;
        for (int i = LineShapes.Count; --i >= 0;) {
          var l = LineShapes[i];
          for (int k = 0; k < l.Points.Length; ++k) {
            left = Math.Min(left, l.Points[k].X);
            top = Math.Min(top, l.Points[k].Y);
            right = Math.Max(right, l.Points[k].X);
            bottom = Math.Max(bottom, l.Points[k].Y);
          }
        }
        var cuv = view.GetWorldUnitPixel();
        // The padding uses the current Gear.DotSize, not each stroke's own size, giving the same
        // half-dot margin as the base class.
        var dotsize = Gear.DotSize * (float)Math.Sqrt(cuv.X * cuv.Y);
        return new RectangleF(left - dotsize / 2, top - dotsize / 2, right - left + dotsize, bottom - top + dotsize);
      }
    }

    internal partial class DrawPolygonShapeEditor : DrawStraightLineShapeEditor {
      private ToolButton ToggleModeButton;
      private bool ForceDrawLine;
      private bool ShiftDrawLine;
    }
  }
}
