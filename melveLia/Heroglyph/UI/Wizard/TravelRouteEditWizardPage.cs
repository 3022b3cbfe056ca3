/*
 * Provides a wizard page where the user draws and edits the paths of the wizard's route on a
 * canvas scaled to the route's resolution, with an optional map image behind them. OnActivated
 * binds the route-selection gadget to Wizard.Route and subscribes to RouteChanged; OnDeactivated
 * undoes both, so the two calls must alternate. Gadget events (button clicks, mouse, hover, teach
 * and edit completion) update SelectedButton, then UpdateSelection and UpdateTeachKnob redraw
 * marks and toolbar state and ask the wizard to refresh its route preview. The "teach" knob and
 * mark show where the next path would start or extend, and counters suspend their display and
 * hover tracking while an edit is in progress.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.UI.KryptonWizard;
using ComponentFactory.Krypton.Navigator;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Gadgets;
using melveLia.UI.FacileCanvas.Displays;
using melveLia.Heroglyph.UI.Properties;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Routes;
using melveLia.Heroglyph.UI.Routes.Workspace;
using melveLia.UI.FacileCanvas.Logics;


namespace melveLia.Heroglyph.UI.Wizard
{
  /// <summary>
  /// ルート編集のページの制御
  /// </summary>
  public class TravelRouteEditWizardPage : UserControl, melveLia.UI.KryptonWizard.IPage
  {
    private TravelWizard mWizard;
    private INavigation Navigation;
    private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
    /// <summary>
    /// While above zero, Wizard_RouteChanged ignores route changes, so edits made by this page do
    /// not trigger its own refresh.
    /// </summary>
    private int DisableNotifyCount;
    /// <summary>
    /// Nesting depth of DisableTeachButton calls; the teach knob and mark are on the gadget only
    /// while this is zero.
    /// </summary>
    private int DisableTeachButtonCount;
    /// <summary>
    /// Above zero between MouseDown and MouseUp, so hovering cannot move the teach mark during a
    /// press or drag.
    /// </summary>
    private int DisableHoverTeachCount;

    /// <summary>
    /// Clickable knob that starts a new path or extends the last one; TeachMark is its drawn
    /// companion, placed on the knob or under the cursor.
    /// </summary>
    private RouteButtonItem TeachButton;
    private RouteButtonItem TeachMark;
    /// <summary>
    /// One reusable mark, re-pointed by UpdateSelection to highlight a selected start knob.
    /// </summary>
    private RouteButtonItem SelectedEdgeButton;
    private RouteButtonItem mSelectedButton;

    /// <summary>
    ///  ルートの描画、編集の制御
    /// </summary>
    public TravelRouteEditWizardPage()
    {
      // Designer components must exist before the gadgets and display are wired below.
      InitializeComponent();

      this.Disposed += new EventHandler(TravelRouteEditWizardPage_Disposed);

      // 描画の制御
      autoFitDisplay.Gadgets.Add(backgroundGadget);
      // The gadgets share one auto-fit display, so the map image and the route edit in the same
      // model coordinates.
      autoFitDisplay.Gadgets.Add(mapGadget);
      autoFitDisplay.Gadgets.Add(selectRouteLogicFacileGadget);
      facileCanvas.Displays.Add(autoFitDisplay);

      #region 作成中カーブ終点位置付け
      TeachButton = new RouteButtonItem(RouteButtonType.AddCurveKnob);
      TeachMark = new RouteButtonItem(RouteButtonType.CreateCurveKnob);
      #endregion

      SelectedEdgeButton = new RouteButtonItem(RouteButtonType.Curve);
    }

    private void TravelRouteEditWizardPage_Disposed(object sender, EventArgs e)
    {
      // Unsubscribing with a new delegate works because delegates compare equal by target and
      // method.
      this.Disposed -= new EventHandler(TravelRouteEditWizardPage_Disposed);

      Navigation = null;
    }

    private KryptonPage KryptonPage
    {
      // Null when the page is not hosted directly in a KryptonPage; PageTitle then reads as an
      // empty string and ignores writes.
      get { return this.Parent as KryptonPage; }
    }

    /// <summary>
    /// マウスで直近に選択された対象
    /// </summary>
    private RouteButtonItem SelectedButton
    {
      get { return mSelectedButton; }
      set { mSelectedButton = value; }
    }

    public WindowManager WindowManager
    {
      // Null whenever no wizard is assigned, which the update methods use as a guard.
      get { return Wizard != null ? Wizard.WindowManager : null; }
    }

    [Category("Wizard")]
    public TravelWizard Wizard
    {
      get { return mWizard; }
      set { mWizard = value; }
    }

    [TypeConverter(typeof(ExpandableObjectConverter))]
    [Category("Wizard")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PageNavigationStatus PageNavigationStatus
    {
      get { return mNavigationStatus; }
    }

    [Category("Wizard")]
    public string PageTitle
    {
      get
      {
        KryptonPage kryptonPage = KryptonPage;
        return kryptonPage != null ? kryptonPage.TextTitle : "";
      }
      set
      {
        KryptonPage kryptonPage = KryptonPage;
        if (kryptonPage != null)
          kryptonPage.TextTitle = value;
      }
    }

    /// <summary>
    /// ページが表示された
    /// </summary>
    /// <param name="navi">ナビゲーションのインタフェース</param>
    public void OnActivated(INavigation navi)
    {
      // The display size must be set before the map and knob positions, because UpdateDisplay
      // centres the teach knob on the display.
      Navigation = navi;

      UpdateDisplay();
      UpdateMap();
      UpdateTeachKnob();
      UpdateSelection();

      if (Wizard != null)
      {
        selectRouteLogicFacileGadget.Route = Wizard.Route;
        selectRouteLogicFacileGadget.Start();
        // Each activation adds this handler once; skipping OnDeactivated between two activations
        // would leave it attached twice.
        Wizard.RouteChanged += new EventHandler(Wizard_RouteChanged);
      }
    }

    /// <summary>
    /// ページが非表示になった
    /// </summary>
    /// <param name="navi">ナビゲーションのインタフェース</param>
    public void OnDeactivated(INavigation navi)
    {
      if (Wizard != null)
      {
        // -1 means no path is highlighted in the wizard's preview.
        Wizard.SelectedPreviewPathIndex = -1;
        Wizard.RouteChanged -= new EventHandler(Wizard_RouteChanged);
      }
      selectRouteLogicFacileGadget.Stop();
      selectRouteLogicFacileGadget.Route = null;

      Navigation = null;
    }

    public bool Apply()
    {
      return true;
    }

    public void Undo()
    {
    }

    /// <summary>
    /// ナビゲーションボタンの表示制御
    /// </summary>
    private void UpdateNavi()
    {
      // Next is enabled only when the route has at least one path.
      PageNavigationStatus.NextEnabled = !Wizard.Route.IsEmpty ? InheritBool.True : InheritBool.False;
    }

    #region メニュー
    /// <summary>
    /// ルートの取り組み
    /// </summary>
    /// <param name="route">ルート情報</param>
    private void ApplyRoute(Route route)
    {
      if (Wizard != null && this.WindowManager != null)
      {
        try
        {
          // Suppresses Wizard_RouteChanged while the paths are replaced; the finally block
          // restores the count even if copying throws.
          DisableNotifyCount++;

          Wizard.Route.Pathes.Clear();
          // Copies the source's path list to an array before adding it to the wizard's route.
          Wizard.Route.Pathes.AddRange(route.Pathes.ToArray());
        }
        finally
        {
          DisableNotifyCount--;
        }
      }
    }
    #endregion

    #region ルートの確認と更新
    /// <summary>
    /// 手前のステップでルートが変わったか
    /// </summary>
    private void Wizard_RouteChanged(object sender, EventArgs e)
    {
      if (DisableNotifyCount == 0)
      {
        UpdateRoute();
        UpdateTeachKnob();
        UpdateNavi();
      }
    }

    /// <summary>
    /// マップ画像の表示を更新する
    /// </summary>
    private void UpdateMap()
    {
      if (Wizard != null && this.WindowManager != null)
      {
        Image image = null;
        // Overrides the designer's fixed size and anchor so the image is placed at the model
        // origin and scales with the display.
        mapGadget.Anchor = AnchorStyles.Left | AnchorStyles.Top;
        mapGadget.ConstantSize = false;
        if (showMapToolStripButton.Checked)
          image = Wizard.MapImage;
        // Unchecking the map button clears the image; the size is only set when an image is shown.
        mapGadget.NormalImage = image;
        if (image != null)
          mapGadget.Size = Wizard.RGvsResolution;
      }
    }

    /// <summary>
    /// ディスプレイ設定
    /// </summary>
    private void UpdateDisplay()
    {
      if (Wizard != null)
      {
        autoFitDisplay.Origin = new PointF(0, 0);
        autoFitDisplay.Size = Wizard.RGvsResolution;

        // Places the teach knob at the model centre; a 640×480 resolution gives (320, 240).
        TeachButton.Location = new PointF(autoFitDisplay.Size.Width / 2, autoFitDisplay.Size.Height / 2);
        TeachMark.Location = this.TeachButton.Location;
      }
    }

    private void UpdateRoute()
    {
      if (Wizard != null)
      {
        if (this.WindowManager != null)
        {
        }
      }
    }

    /// <summary>
    /// 作成ナブ無効化
    /// </summary>
    private void DisableTeachButton()
    {
      // Only the first of nested disables hides the knobs; later ones just deepen the count.
      if (DisableTeachButtonCount == 0)
      {
        HideTeachKnob();
      }
      DisableTeachButtonCount++;
    }

    /// <summary>
    /// 作成ナブ有効化
    /// </summary>
    private void EnableTeachButton()
    {
      DisableTeachButtonCount--;
      // The knobs come back only when the last outstanding disable is released, e.g. two disables
      // need two enables.
      if (DisableTeachButtonCount == 0)
      {
        ShowTeachKnob();
      }
    }

    /// <summary>
    /// ホバー作成無効化
    /// </summary>
    private void DisableHoverTeach()
    {
      DisableHoverTeachCount++;
    }

    /// <summary>
    /// ホバー作成有効化
    /// </summary>
    private void EnableHoverTeach()
    {
      DisableHoverTeachCount--;
    }

    /// <summary>
    /// 作成用ナブの位置:開放されているノード末尾
    /// </summary>
    private void UpdateTeachKnob()
    {
      if (Wizard != null)
      {
        if (this.WindowManager != null)
        {
          // The knob properties are changed while hidden, and EnableTeachButton re-adds them with
          // the new values.
          DisableTeachButton();

          TeachButton.Button = RouteButtonType.AddCurveKnob;
          TeachMark.Button = RouteButtonType.CreateCurveKnob;

          RoutePath path = null;
          // The knob extends the last path of the route; with no paths it stays pathless and would
          // start a new one.
          if (path == null && Wizard.Route.Pathes.Count > 0)
            path = Wizard.Route.Pathes[Wizard.Route.Pathes.Count - 1];
          TeachButton.Path = path;
          TeachMark.Path = path;

          EnableTeachButton();
        }
      }
    }

    /// <summary>
    /// 作成ナブの表示
    /// </summary>
    private void ShowTeachKnob()
    {
      // Checks the count again because callers can reach this with an outer disable still active.
      if (DisableTeachButtonCount == 0)
      {
        selectRouteLogicFacileGadget.Buttons.Add(TeachButton);
        // No teach mark while a start knob is selected, so only the selection mark is drawn at
        // that edge.
        if (SelectedButton == null || SelectedButton.Button != RouteButtonType.StartKnob)
          selectRouteLogicFacileGadget.Marks.Add(TeachMark);
      }
    }

    /// <summary>
    /// 作成ナブの非表示
    /// </summary>
    private void HideTeachKnob()
    {
      // Removes only what is present, so hiding twice in a row does no harm.
      if (selectRouteLogicFacileGadget.Buttons.IndexOf(TeachButton) >= 0)
        selectRouteLogicFacileGadget.Buttons.Remove(TeachButton);
      if (selectRouteLogicFacileGadget.Marks.IndexOf(TeachMark) >= 0)
        selectRouteLogicFacileGadget.Marks.Remove(TeachMark);
      selectRouteLogicFacileGadget.Invalidate();
    }

    /// <summary>
    /// 経路追加
    /// </summary>
    private void PerformAddCurve(RouteButtonItem item)
    {
      // This disable is left open while the user draws; selectRouteLogicFacileGadget_TeachFinished
      // releases it.
      DisableTeachButton();
      // A pathless knob means a new path; otherwise the points are appended to the knob's path.
      if (item.Path == null)
        this.selectRouteLogicFacileGadget.PerformTeachNewRoutePath();
      else
        this.selectRouteLogicFacileGadget.PerformTeachAddRoutePath(item.Path);
    }

    /// <summary>
    /// 経路移動
    /// </summary>
    private void PerformMoveCurve(RouteButtonItem item)
    {
      // Does nothing when nothing is selected or the item has no path.
      if (item != null && item.Path != null)
        selectRouteLogicFacileGadget.PerformMoveRoutePath(item.Path);
    }

    /// <summary>
    /// ホバー時に作成ナブの位置を更新する
    /// </summary>
    private void UpdateHoverTeachPoint(bool hasOverGadget, PointF location)
    {
      if (hasOverGadget)
      {
        // Over a gadget, the mark goes back onto the teach knob only if it had been following the
        // cursor (no path).
        if (this.TeachMark.Path == null)
        {
          DisableTeachButton();
          this.TeachMark.Location = this.TeachButton.Location;
          this.TeachMark.Path = this.TeachButton.Path;
          EnableTeachButton();
        }
      }
      else
      {
        // Over empty space the mark follows the cursor with no path, showing where a new path
        // would start.
        DisableTeachButton();
        TeachMark.Location = location;
        TeachMark.Path = null;
        EnableTeachButton();
      }
    }

    /// <summary>
    /// ホバー時に作成ナブの位置を更新する
    /// </summary>
    private void UpdateHoverTeachPoint(SelectRouteLogicFacileGadget.HoverEventArgs e)
    {
      UpdateHoverTeachPoint(e.HasOverGadget, e.Location);
    }

    /// <summary>
    /// 描き始めが確定した
    /// </summary>
    private void selectRouteLogicFacileGadget_TeachFinished(object sender, EventArgs e)
    {
      // 描き途中の経路を確定したものとして選択
      if (Wizard.Route.Pathes.Count > 0)
      {
        // The path just taught is the last one in the route, so it becomes the selected curve.
        var path = Wizard.Route.Pathes[Wizard.Route.Pathes.Count - 1];
        this.SelectedButton = new RouteButtonItem(RouteButtonType.Curve, path);
        // Gives the new path a 0.5 pause at both its start and its end.
        path.BeginPause = path.EndPause = 0.5f;
      }
      // UpdateTeachKnob runs while PerformAddCurve's disable is still open, so the knobs reappear
      // only at the final EnableTeachButton.
      this.UpdateSelection();
      this.UpdateTeachKnob();
      this.EnableTeachButton();

      Wizard.UpdateRoutePreview(true);
    }

    /// <summary>
    /// 頂点、または中間点が移動した
    /// </summary>
    private void selectRouteLogicFacileGadget_EditFinished(object sender, EventArgs e)
    {
      UpdateSelection();
      UpdateTeachKnob();

      Wizard.UpdateRoutePreview(true);
    }

    /// <summary>
    /// 選択エッジを格納するナブの非表示
    /// </summary>
    private void HideSelectedEdgeButton()
    {
      if (this.selectRouteLogicFacileGadget.Marks.IndexOf(SelectedEdgeButton) >= 0)
        this.selectRouteLogicFacileGadget.Marks.Remove(SelectedEdgeButton);
    }

    /// <summary>
    /// 選択状態を描画に反映する
    /// </summary>
    private void UpdateSelection()
    {
      // Removing the edge mark first keeps it from being added twice when a start knob stays
      // selected.
      HideSelectedEdgeButton();
      System.Diagnostics.Trace.WriteLine("UpdateSelection: " + (SelectedButton == null ? "---" : SelectedButton.Button.ToString()));
      // 新規経路の追加は特殊
      if (SelectedButton != null)
      {
        // With no selection, or an AddCurveKnob selection, the gadget's current path selection is
        // left as it is.
        switch (SelectedButton.Button)
        {
          case RouteButtonType.AddCurveKnob:
            break;
          case RouteButtonType.Curve:
            selectRouteLogicFacileGadget.SelectedPath = SelectedButton.Path;
            break;
          case RouteButtonType.StartKnob:
            SelectedEdgeButton.Path = SelectedButton.Path;
            SelectedEdgeButton.Button = RouteButtonType.StartKnob;
            // A selected start knob is shown by a mark, and the curve selection is cleared.
            selectRouteLogicFacileGadget.Marks.Add(SelectedEdgeButton);
            selectRouteLogicFacileGadget.SelectedPath = null;
            break;
        }
      }

      UpdateStates();
    }

    /// <summary>
    /// 選択アイテムを削除
    /// </summary>
    private bool DeleteSelectedObject()
    {
      if (SelectedButton != null)
      {
        switch (SelectedButton.Button)
        {
          case RouteButtonType.Curve:
            RemovePath(SelectedButton.Path);
            Wizard.SelectedPreviewPathIndex = -1;
            break;
          case RouteButtonType.StartKnob:
            // The route's first start knob removes its whole path; any other start knob joins its
            // path to the previous one.
            if (SelectedButton.PathIndex == 0)
            {
              // 経路全体を消去する場合
              RemovePath(SelectedButton.Path);
            }
            else
            {
              // 経路同士をマージする
              MergePath(SelectedButton.PathIndex);
            }
            Wizard.SelectedPreviewPathIndex = -1;
            break;
        }
        // The deleted item no longer exists, so the selection is dropped before the display and
        // toolbar are refreshed.
        SelectedButton = null;
        UpdateSelection();

        Wizard.UpdateRoutePreview(false);
      }

      return false;
    }

    /// <summary>
    /// 経路をマージする
    /// </summary>
    private void MergePath(int pathIndex)
    {
      // Requires 1 <= pathIndex < path count; for pathIndex 2, clones of path 2's points are
      // appended in order to path 1, then path 2 is removed.
      RoutePath path1 = this.Wizard.Route.Pathes[pathIndex - 1];
      RoutePath path2 = this.Wizard.Route.Pathes[pathIndex];
      foreach (RoutePoint point in path2.Points)
        path1.Points.Add(point.Clone());
      this.Wizard.Route.Pathes.Remove(path2);
    }

    /// <summary>
    /// 経路を消去する
    /// </summary>
    private void RemovePath(RoutePath routePath)
    {
      Wizard.Route.Pathes.Remove(routePath);
    }

    /// <summary>
    /// メニューボタンの状態を更新する
    /// </summary>
    private void UpdateStates()
    {
      UpdateNavi();
      // Map display can be toggled only when the map texture has a file name.
      showMapToolStripButton.Enabled = (Wizard.Map.Texture.FileName != null);
      removeToolStripButton.Enabled = (SelectedButton != null);
    }
    #endregion

    #region メイン
    /// <summary>
    /// ローカライズ
    /// </summary>
    private void Localize()
    {
      // Requires Wizard.WindowManager to be set; the Load handler checks this before calling.
      this.showMapToolStripButton.ToolTipText = Wizard.WindowManager.LocalizedText(EnumTxt.Travel_ToolTip_BackgroundVisible);
      this.removeToolStripButton.ToolTipText = Wizard.WindowManager.LocalizedText(EnumTxt.Travel_ToolTip_DeletePath);
    }
    #endregion

    #region イベント
    private void TravelRouteEditWizardPage_Load(object sender, EventArgs e)
    {
      if (Wizard != null && Wizard.WindowManager != null)
      {
        using (new WaitCursorSpan())
        {
          Localize();
        }
      }
    }

    #region キャンバス
    private void selectRouteLogicFacileGadget_ButtonClicked(object sender, SelectRouteLogicFacileGadget.ButtonEventArgs e)
    {
      System.Diagnostics.Trace.WriteLine("TravelRouteEditWizardPage-ButtonClicked: " + e.Item.Button.ToString());
      switch (e.Item.Button)
      {
        // Either teach knob starts drawing: selection and the wizard's preview are cleared first.
        case RouteButtonType.AddCurveKnob:
        case RouteButtonType.CreateCurveKnob:
          HideSelectedEdgeButton();
          SelectedButton = null;
          Wizard.CloseRoutePreview();
          PerformAddCurve(e.Item);
          break;

        case RouteButtonType.Curve:
          // Clicking the curve that is already selected moves it; clicking another curve selects
          // it.
          if (this.selectRouteLogicFacileGadget.SelectedPath == e.Item.Path)
          {
            PerformMoveCurve(SelectedButton);
            Wizard.CloseRoutePreview();
          }
          else
          {
            SelectedButton = new RouteButtonItem(RouteButtonType.Curve, e.Item.Path);
            UpdateSelection();
            UpdateTeachKnob();
          }
          break;

        // Clicking a path's start number selects the whole curve, not the knob.
        case RouteButtonType.StartNumber:
          SelectedButton = new RouteButtonItem(RouteButtonType.Curve, e.Item.Path);
          UpdateSelection();
          UpdateTeachKnob();
          break;

        case RouteButtonType.StartKnob:
          SelectedButton = new RouteButtonItem(RouteButtonType.StartKnob, e.Item.Path);
          UpdateSelection();
          UpdateTeachKnob();
          break;
      }
    }

    private void selectRouteLogicFacileGadget_SelectedChanged(object sender, EventArgs e)
    {
      // The selected path's Index goes to the wizard's preview; no selection becomes -1.
      if (selectRouteLogicFacileGadget.SelectedPath == null)
        Wizard.SelectedPreviewPathIndex = -1;
      else
        Wizard.SelectedPreviewPathIndex = selectRouteLogicFacileGadget.SelectedPath.Index;
      Wizard.UpdateRoutePreview(false);
    }

    private void selectRouteLogicFacileGadget_MouseDown(object sender, MouseArgs e)
    {
      // Hover updates stay off until the matching MouseUp re-enables them.
      DisableHoverTeach();
      selectRouteLogicFacileGadget.PerformMouseDown(e);
      // なにも触っていない
      if (selectRouteLogicFacileGadget.Mode == SelectLogic.WorkMode.Teach && !e.Handled)
      {
        // 作成経路の始点
        PointF modelPos = e.Display.ModelPoint(e.Position);
        // An unhandled press in teach mode hit empty space, so the selection is cleared and both
        // teach items move to the press point without a path, making the next teach start a new
        // path.
        SelectedButton = null;
        UpdateSelection();
        DisableTeachButton();
        TeachButton.Location = modelPos;
        TeachButton.Path = null;
        TeachMark.Location = modelPos;
        TeachMark.Path = null;
        EnableTeachButton();
      }
    }

    private void selectRouteLogicFacileGadget_MouseUp(object sender, MouseArgs e)
    {
      System.Diagnostics.Trace.WriteLine("TravelRouteEditWizardPage-MouseUp");
      // Balances the DisableHoverTeach in MouseDown.
      EnableHoverTeach();
    }

    private void selectRouteLogicFacileGadget_KeyPress(object sender, KeyboardArgs e)
    {
    }

    private void selectRouteLogicFacileGadget_KeyDown(object sender, KeyboardArgs e)
    {
      switch (e.KeyCode)
      {
        case Keys.Delete:
          if (DeleteSelectedObject())
          {
            e.Handled = true;
            Wizard.UpdateRoutePreview(true);
          }
          break;
      }      
    }
    
    private void removeToolStripButton_Click(object sender, EventArgs e)
    {
      DeleteSelectedObject();
    
      // The preview is refreshed even when nothing was selected to delete.
      Wizard.UpdateRoutePreview(true);
    }

    /// <summary>
    /// マップ表示
    /// </summary>
    private void showMapToolStripButton_Click(object sender, EventArgs e)
    {
      UpdateMap();
    }

    /// <summary>
    /// ホバー
    /// </summary>
    private void selectRouteLogicFacileGadget_Hover(object sender, SelectRouteLogicFacileGadget.HoverEventArgs e)
    {
      // Hover moves the teach mark only when the knobs are shown, the gadget is in teach mode, no
      // press is in progress and no mouse button is down.
      if (DisableTeachButtonCount == 0 && selectRouteLogicFacileGadget.Mode == SelectLogic.WorkMode.Teach && DisableHoverTeachCount == 0)
      {
        if (e.Buttons == MouseButtons.None)
        {        
          bool hasOverGadget = selectRouteLogicFacileGadget.TrackingGadgets.Count > 0;
          UpdateHoverTeachPoint(hasOverGadget, e.Location);

          if (hasOverGadget)
          {
            // Finds the visible gadget created for the teach knob and marks it as tracking.
            Gadget g = selectRouteLogicFacileGadget.VisibleGadgets.Find(delegate(Gadget gadget)
            {
              return gadget.Tag == TeachButton;
            });
            if (g != null)
              g.Tracking = true;
          }
        }
      }
    }

    private void facileCanvas_DoubleClick(object sender, EventArgs e)
    {
      // The page raises its own DoubleClick only when the route has at least one path.
      if (Wizard.Route.Pathes.Count > 0)
        OnDoubleClick(e);
    }
    #endregion

    #region コンポーネント デザイナで生成されたコード
    /// <summary>
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。
    /// このメソッドの内容をコード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TravelRouteEditWizardPage));
            this.wizardPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.facileCanvas = new melveLia.UI.FacileCanvas.GUI.FacileCanvas();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.showMapToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.removeToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.autoFitDisplay = new melveLia.UI.FacileCanvas.Displays.AutoFitDisplay();
            this.backgroundGadget = new melveLia.UI.FacileCanvas.Gadgets.BackgroundGadget();
            this.mapGadget = new melveLia.UI.FacileCanvas.Gadgets.ImageGadget();
            this.selectRouteLogicFacileGadget = new melveLia.Heroglyph.UI.Routes.SelectRouteLogicFacileGadget();
            ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).BeginInit();
            this.wizardPanel.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // wizardPanel
            // 
            this.wizardPanel.Controls.Add(this.facileCanvas);
            this.wizardPanel.Controls.Add(this.toolStrip1);
            this.wizardPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardPanel.Location = new System.Drawing.Point(0, 0);
            this.wizardPanel.Name = "wizardPanel";
            this.wizardPanel.Size = new System.Drawing.Size(326, 188);
            this.wizardPanel.TabIndex = 0;
            // 
            // facileCanvas
            // 
            this.facileCanvas.Dock = System.Windows.Forms.DockStyle.Fill;
            this.facileCanvas.Location = new System.Drawing.Point(33, 0);
            this.facileCanvas.Name = "facileCanvas";
            this.facileCanvas.Size = new System.Drawing.Size(293, 188);
            this.facileCanvas.TabIndex = 0;
            this.facileCanvas.DoubleClick += new System.EventHandler(this.facileCanvas_DoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip1.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.showMapToolStripButton,
            this.toolStripSeparator1,
            this.removeToolStripButton});
            this.toolStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Padding = new System.Windows.Forms.Padding(1, 20, 1, 0);
            this.toolStrip1.Size = new System.Drawing.Size(33, 188);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // showMapToolStripButton
            // 
            this.showMapToolStripButton.Checked = true;
            this.showMapToolStripButton.CheckOnClick = true;
            this.showMapToolStripButton.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showMapToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.showMapToolStripButton.Image = global::melveLia.Heroglyph.UI.Properties.Resources.Images16;
            this.showMapToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.showMapToolStripButton.Name = "showMapToolStripButton";
            this.showMapToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.showMapToolStripButton.Text = "Show Map";
            this.showMapToolStripButton.Click += new System.EventHandler(this.showMapToolStripButton_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(28, 6);
            // 
            // removeToolStripButton
            // 
            this.removeToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.removeToolStripButton.Image = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardDelete16;
            this.removeToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.removeToolStripButton.Name = "removeToolStripButton";
            this.removeToolStripButton.Size = new System.Drawing.Size(28, 28);
            this.removeToolStripButton.Text = "Remove";
            this.removeToolStripButton.ToolTipText = "Delete";
            this.removeToolStripButton.Click += new System.EventHandler(this.removeToolStripButton_Click);
            // 
            // autoFitDisplay
            // 
            this.autoFitDisplay.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("autoFitDisplay.Bounds")));
            this.autoFitDisplay.Margin = new System.Windows.Forms.Padding(8);
            this.autoFitDisplay.Origin = ((System.Drawing.PointF)(resources.GetObject("autoFitDisplay.Origin")));
            this.autoFitDisplay.Size = new System.Drawing.SizeF(2F, 2F);
            this.autoFitDisplay.Text = null;
            this.autoFitDisplay.ZoomAspect = ((System.Drawing.PointF)(resources.GetObject("autoFitDisplay.ZoomAspect")));
            // 
            // backgroundGadget
            // 
            this.backgroundGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("backgroundGadget.Bounds")));
            this.backgroundGadget.CanvasColor = System.Drawing.Color.LightBlue;
            this.backgroundGadget.Outfield = true;
            this.backgroundGadget.OutfieldColor = System.Drawing.Color.Black;
            this.backgroundGadget.OutfieldColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.backgroundGadget.OutfieldHatch = true;
            this.backgroundGadget.OutfieldHatchStyle = System.Drawing.Drawing2D.HatchStyle.Weave;
            this.backgroundGadget.Text = null;
            // 
            // mapGadget
            // 
            this.mapGadget.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.mapGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("mapGadget.Bounds")));
            this.mapGadget.CheckedImage = null;
            this.mapGadget.ConstantSize = true;
            this.mapGadget.DisabledImage = null;
            this.mapGadget.HoverImage = null;
            this.mapGadget.NormalImage = null;
            this.mapGadget.Text = null;
            // 
            // selectRouteLogicFacileGadget
            // 
            this.selectRouteLogicFacileGadget.Bounds = ((System.Drawing.RectangleF)(resources.GetObject("selectRouteLogicFacileGadget.Bounds")));
            this.selectRouteLogicFacileGadget.DefaultCursor = System.Windows.Forms.Cursors.Default;
            this.selectRouteLogicFacileGadget.Edges = melveLia.Heroglyph.UI.Routes.RouteButtonsMode.CurveStartKnobs;
            this.selectRouteLogicFacileGadget.Logic = melveLia.Heroglyph.UI.Routes.SelectRouteLogic.Buttons;
            this.selectRouteLogicFacileGadget.MultiModifyCursor = System.Windows.Forms.Cursors.Default;
            this.selectRouteLogicFacileGadget.Numbers = melveLia.Heroglyph.UI.Routes.RouteButtonsMode.CurveStartNumbers;
            this.selectRouteLogicFacileGadget.Route = null;
            this.selectRouteLogicFacileGadget.Text = "SelectLogic";
            this.selectRouteLogicFacileGadget.SelectedChanged += new System.EventHandler(this.selectRouteLogicFacileGadget_SelectedChanged);
            this.selectRouteLogicFacileGadget.KeyPress += new System.EventHandler<melveLia.UI.FacileCanvas.KeyboardArgs>(this.selectRouteLogicFacileGadget_KeyPress);
            this.selectRouteLogicFacileGadget.MouseDown += new System.EventHandler<melveLia.UI.FacileCanvas.MouseArgs>(this.selectRouteLogicFacileGadget_MouseDown);
            this.selectRouteLogicFacileGadget.EditFinished += new System.EventHandler(this.selectRouteLogicFacileGadget_EditFinished);
            this.selectRouteLogicFacileGadget.KeyDown += new System.EventHandler<melveLia.UI.FacileCanvas.KeyboardArgs>(this.selectRouteLogicFacileGadget_KeyDown);
            this.selectRouteLogicFacileGadget.TeachFinished += new System.EventHandler(this.selectRouteLogicFacileGadget_TeachFinished);
            this.selectRouteLogicFacileGadget.ButtonClicked += new System.EventHandler<melveLia.Heroglyph.UI.Routes.SelectRouteLogicFacileGadget.ButtonEventArgs>(this.selectRouteLogicFacileGadget_ButtonClicked);
            this.selectRouteLogicFacileGadget.Hover += new System.EventHandler<melveLia.Heroglyph.UI.Routes.SelectRouteLogicFacileGadget.HoverEventArgs>(this.selectRouteLogicFacileGadget_Hover);
            this.selectRouteLogicFacileGadget.MouseUp += new System.EventHandler<melveLia.UI.FacileCanvas.MouseArgs>(this.selectRouteLogicFacileGadget_MouseUp);
            // 
            // TravelRouteEditWizardPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.wizardPanel);
            this.Name = "TravelRouteEditWizardPage";
            this.Size = new System.Drawing.Size(326, 188);
            this.Load += new System.EventHandler(this.TravelRouteEditWizardPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wizardPanel)).EndInit();
            this.wizardPanel.ResumeLayout(false);
            this.wizardPanel.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);

    }
    #endregion

    private System.ComponentModel.IContainer components;
    private KryptonPanel wizardPanel;
    private AutoFitDisplay autoFitDisplay;
    private BackgroundGadget backgroundGadget;
    private ImageGadget mapGadget;
    private melveLia.UI.FacileCanvas.GUI.FacileCanvas facileCanvas;
    /// <summary>
    /// Draws the route's buttons and marks and raises the click, hover, mouse, key, teach and edit
    /// events handled above.
    /// </summary>
    private SelectRouteLogicFacileGadget selectRouteLogicFacileGadget;
    #endregion

    #region プロパティ
    /// <summary>
    /// ナビゲーションに表示するページの有効状態
    /// </summary>
    bool IPage.Visible
    {
      // Forwards the IPage flag to the control's own Visible property.
      get { return Visible; }
      set { Visible = value; }
    }
    #endregion

    /// <summary>
    /// Vertical toolbar on the left with the map-visibility toggle and the delete button.
    /// </summary>
    private ToolStrip toolStrip1;
    private ToolStripButton removeToolStripButton;
    private ToolStripButton showMapToolStripButton;
    private ToolStripSeparator toolStripSeparator1;
  }
}
