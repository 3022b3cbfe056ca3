/*
 * Shows the wizard's map on a canvas with a route-selection gadget, next to an option panel for
 * stepping through the route's paths. OnActivated hands the wizard's route to the gadget, starts
 * it, subscribes to RouteChanged, builds a flat list of editable items and selects the first
 * path's curve. Every selection change goes through the SelectedItem setter, which updates the
 * option panel, the gadget's selected path, a single highlight marker and the prev/next buttons.
 * Changes to the gadget's selection flow back into the wizard's preview path index. OnDeactivated
 * undoes the subscription and clears the route and window-manager references.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using melveLia;
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Controls;
using melveLia.Heroglyph.UI.Routes;
using melveLia.UI;
using melveLia.UI.Controls;
using melveLia.UI.FacileCanvas;
using melveLia.UI.FacileCanvas.Displays;
using melveLia.UI.FacileCanvas.Gadgets;
using melveLia.UI.KryptonWizard;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Wizard
{
  public class TravelWalkingWizardPage : UserControl, IPage
  {
    private IContainer components = null;
    private melveLia.UI.FacileCanvas.GUI.FacileCanvas facileCanvas;
    private AutoFitDisplay autoFitDisplay;
    private BackgroundGadget backgroundGadget;
    private ImageGadget imageGadget;
    private SelectRouteLogicFacileGadget selectRouteLogicFacileGadget;
    private KryptonSplitContainer splitContainer;
    private RoutePathOptionControl routePathOptionControl;

    private TravelWizard mWizard;
    private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
    private INavigation Navigation;
    /// <summary>
    /// One marker object is reused for every highlight. ShowHighlightMarker overwrites its Path and
    /// Button before adding it, so the StartKnob type given here never shows.
    /// </summary>
    private RouteButtonItem HighlightPointMarker = new RouteButtonItem(RouteButtonType.StartKnob);
    private RouteButtonItem mSelectedItem;
    /// <summary>
    /// Rebuilt by UpdateEditableItems as a Curve item followed by a StartKnob item for each path.
    /// For example, 3 paths give 6 items: index 0 is path 0's curve, 1 is path 0's knob, 2 is path
    /// 1's curve, and so on.
    /// </summary>
    private RouteButtonItemCollection EditableItems = new RouteButtonItemCollection();


    /// <summary>
    /// The gadgets and the display are created in InitializeComponent, so they can only be wired
    /// together after it runs.
    /// </summary>
    public TravelWalkingWizardPage()
    {
      this.InitializeComponent();

      this.autoFitDisplay.Gadgets.Add((Gadget)this.backgroundGadget);
      this.autoFitDisplay.Gadgets.Add((Gadget)this.imageGadget);

      this.autoFitDisplay.Gadgets.Add((Gadget)this.selectRouteLogicFacileGadget);

      this.facileCanvas.Displays.Add((Display)this.autoFitDisplay);
    }


    protected override void Dispose(bool disposing)
    {
      if (disposing && (this.components != null))
      {
        this.components.Dispose();
      }
      base.Dispose(disposing);
    }


    #region Component Designer generated code
    private void InitializeComponent()
    {
      ComponentResourceManager resources = new ComponentResourceManager(typeof(TravelWalkingWizardPage));
      this.facileCanvas = new melveLia.UI.FacileCanvas.GUI.FacileCanvas();
      this.autoFitDisplay = new AutoFitDisplay();
      this.backgroundGadget = new BackgroundGadget();
      this.imageGadget = new ImageGadget();
      this.splitContainer = new KryptonSplitContainer();
      this.routePathOptionControl = new RoutePathOptionControl();
      this.selectRouteLogicFacileGadget = new SelectRouteLogicFacileGadget();
      ((ISupportInitialize)(this.splitContainer)).BeginInit();
      ((ISupportInitialize)(this.splitContainer.Panel1)).BeginInit();
      this.splitContainer.Panel1.SuspendLayout();
      ((ISupportInitialize)(this.splitContainer.Panel2)).BeginInit();
      this.splitContainer.Panel2.SuspendLayout();
      this.splitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // facileCanvas
      // 
      this.facileCanvas.Dock = DockStyle.Fill;
      this.facileCanvas.Location = new Point(0, 0);
      this.facileCanvas.Name = "facileCanvas";
      this.facileCanvas.Size = new Size(382, 402);
      this.facileCanvas.TabIndex = 1;
      this.facileCanvas.DoubleClick += new EventHandler(this.facileCanvas_DoubleClick);
      // 
      // autoFitDisplay
      // 
      this.autoFitDisplay.Bounds = ((RectangleF)(resources.GetObject("autoFitDisplay.Bounds")));
      this.autoFitDisplay.Margin = new Padding(8);
      this.autoFitDisplay.Origin = ((PointF)(resources.GetObject("autoFitDisplay.Origin")));
      this.autoFitDisplay.Size = new SizeF(2F, 2F);
      this.autoFitDisplay.Text = null;
      this.autoFitDisplay.ZoomAspect = ((PointF)(resources.GetObject("autoFitDisplay.ZoomAspect")));
      // 
      // backgroundGadget
      // 
      this.backgroundGadget.Bounds = ((RectangleF)(resources.GetObject("backgroundGadget.Bounds")));
      this.backgroundGadget.CanvasColor = Color.LightBlue;
      this.backgroundGadget.Outfield = true;
      this.backgroundGadget.OutfieldHatch = true;
      this.backgroundGadget.OutfieldHatchStyle = HatchStyle.Weave;
      this.backgroundGadget.Text = null;
      // 
      // imageGadget
      // 
      this.imageGadget.Anchor = AnchorStyles.None;
      this.imageGadget.Bounds = ((RectangleF)(resources.GetObject("imageGadget.Bounds")));
      this.imageGadget.CheckedImage = null;
      this.imageGadget.ConstantSize = true;
      this.imageGadget.DisabledImage = null;
      this.imageGadget.HoverImage = null;
      this.imageGadget.NormalImage = null;
      this.imageGadget.Text = null;
      // 
      // splitContainer
      // 
      this.splitContainer.Cursor = Cursors.Default;
      this.splitContainer.Dock = DockStyle.Fill;
      this.splitContainer.FixedPanel = FixedPanel.Panel2;
      this.splitContainer.Location = new Point(0, 0);
      this.splitContainer.Name = "splitContainer";
      // 
      // splitContainer.Panel1
      // 
      this.splitContainer.Panel1.Controls.Add(this.facileCanvas);
      // 
      // splitContainer.Panel2
      // 
      this.splitContainer.Panel2.Controls.Add(this.routePathOptionControl);
      this.splitContainer.Size = new Size(634, 402);
      this.splitContainer.SplitterDistance = 382;
      this.splitContainer.TabIndex = 2;
      // 
      // routePathOptionControl
      // 
      this.routePathOptionControl.Dock = DockStyle.Fill;
      this.routePathOptionControl.Location = new Point(0, 0);
      this.routePathOptionControl.Name = "routePathOptionControl";
      this.routePathOptionControl.Size = new Size(247, 402);
      this.routePathOptionControl.TabIndex = 0;
      this.routePathOptionControl.WindowManager = null;
      this.routePathOptionControl.ActivatePrevItem += new EventHandler(this.routePathOptionControl_ActivatePrevItem);
      this.routePathOptionControl.ClosePreview += new EventHandler(this.routePathOptionControl_ClosePreview);
      this.routePathOptionControl.ActivateNextItem += new EventHandler(this.routePathOptionControl_ActivateNextItem);
      // 
      // selectRouteLogicFacileGadget
      // 
      this.selectRouteLogicFacileGadget.Bounds = ((RectangleF)(resources.GetObject("selectRouteLogicFacileGadget.Bounds")));
      this.selectRouteLogicFacileGadget.DefaultCursor = Cursors.Default;
      this.selectRouteLogicFacileGadget.Edges = RouteButtonsMode.CurveStartEndKnobs;
      this.selectRouteLogicFacileGadget.Logic = SelectRouteLogic.Buttons;
      this.selectRouteLogicFacileGadget.MultiModifyCursor = Cursors.Default;
      this.selectRouteLogicFacileGadget.Numbers = RouteButtonsMode.CurveStartNumbers;
      this.selectRouteLogicFacileGadget.Route = null;
      this.selectRouteLogicFacileGadget.Text = "SelectLogic";
      this.selectRouteLogicFacileGadget.SelectedChanged += new EventHandler(this.selectRouteLogicFacileGadget_SelectedChanged);
      this.selectRouteLogicFacileGadget.ButtonClicked += new EventHandler<SelectRouteLogicFacileGadget.ButtonEventArgs>(this.selectRouteLogicFacileGadget_ButtonClicked);
      // 
      // TravelWalkingWizardPage
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.None;
      this.Controls.Add(this.splitContainer);
      this.Name = "TravelWalkingWizardPage";
      this.Size = new Size(634, 402);
      this.Load += new EventHandler(this.TravelWalkingWizardPage_Load);
      ((ISupportInitialize)(this.splitContainer.Panel1)).EndInit();
      this.splitContainer.Panel1.ResumeLayout(false);
      ((ISupportInitialize)(this.splitContainer.Panel2)).EndInit();
      this.splitContainer.Panel2.ResumeLayout(false);
      ((ISupportInitialize)(this.splitContainer)).EndInit();
      this.splitContainer.ResumeLayout(false);
      this.ResumeLayout(false);
    }
    #endregion


    /// <summary>
    /// Null when the page is not hosted directly in a KryptonPage. PageTitle relies on this.
    /// </summary>
    private KryptonPage KryptonPage
    {
      [DebuggerStepThrough]
      get
      {
        return (this.Parent as KryptonPage);
      }
    }


    /// <summary>
    /// Matches by Path and Button rather than by reference, because SelectedItem is often a new
    /// instance (see AutoSelectFirstPath and StartNumber clicks). The search runs from the end and
    /// leaves index at -1 when nothing matches. That happens for an EndKnob selection, since the
    /// list holds no EndKnob items. Example: path 1's curve in a 6-item list gives 2.
    /// </summary>
    private int IndexOfSelectedButtonItem
    {
      [DebuggerStepThrough]
      get
      {
        if (this.SelectedItem == null)
          return -1;

        int index = -1;
        index = this.EditableItems.Count;
        while (--index >= 0)
        {
          if (this.EditableItems[index].Path == this.SelectedItem.Path && this.EditableItems[index].Button == this.SelectedItem.Button)
            break;
        }

        return index;
      }
    }


    #region SelectedItem
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public RouteButtonItem SelectedItem
    {
      [DebuggerStepThrough]
      get
      {
        return this.mSelectedItem;
      }
      set
      {
        // Only a real change runs OnSelectedItemChanged. Assigning the current value does nothing.
        if (this.mSelectedItem != value)
        {
          this.mSelectedItem = value;
          this.OnSelectedItemChanged();
        }
      }
    }


    /// <summary>
    /// Pushes the new selection to the option panel, the gadget, the highlight marker and the
    /// navigation buttons, then repaints the canvas.
    /// </summary>
    private void OnSelectedItemChanged()
    {
      this.routePathOptionControl.SelectedItem = this.SelectedItem;

      if (this.SelectedItem == null)
      {
        this.selectRouteLogicFacileGadget.SelectedPath = null;
        this.HideHighlightMarker();
      }
      else
      {
        // Button types not listed here, such as StartNumber, leave the gadget's SelectedPath at
        // its previous value. The marker then uses that earlier path.
        switch (this.SelectedItem.Button)
        {
          case RouteButtonType.Curve:
            this.selectRouteLogicFacileGadget.SelectedPath = SelectedItem.Path;
            break;
          case RouteButtonType.StartKnob:
            this.selectRouteLogicFacileGadget.SelectedPath = SelectedItem.Path;
            break;
          case RouteButtonType.EndKnob:
            this.selectRouteLogicFacileGadget.SelectedPath = SelectedItem.Path;
            break;
        }
        // Must come after SelectedPath is set, because ShowHighlightMarker reads the gadget's
        // SelectedPath.
        this.ShowHighlightMarker();
      }

      this.UpdateItemNavi();

      this.facileCanvas.Invalidate();
    }
    #endregion SelectedItem


    #region WindowManager
    public WindowManager WindowManager
    {
      [DebuggerStepThrough]
      get
      {
        if (this.Wizard != null)
          return this.Wizard.WindowManager;

        return null;
      }
    }
    #endregion WindowManager


    #region Wizard
    [Category("Wizard")]
    public TravelWizard Wizard
    {
      [DebuggerStepThrough]
      get
      {
        return this.mWizard;
      }
      set
      {
        this.mWizard = value;
      }
    }


    [Category("Wizard")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public PageNavigationStatus PageNavigationStatus
    {
      [DebuggerStepThrough]
      get
      {
        return this.mNavigationStatus;
      }
    }


    [Category("Wizard")]
    public string PageTitle
    {
      [DebuggerStepThrough]
      get
      {
        // Returns an empty string when there is no hosting KryptonPage. The setter is then
        // silently ignored.
        KryptonPage kryptonPage = this.KryptonPage;
        if (kryptonPage != null)
          return kryptonPage.TextTitle;

        return "";
      }
      set
      {
        KryptonPage kryptonPage = this.KryptonPage;
        if (kryptonPage != null)
          kryptonPage.TextTitle = value;
      }
    }


    /// <summary>
    /// Order matters here. The route is given to the gadget before Start, and EditableItems is
    /// filled before AutoSelectFirstPath, so UpdateItemNavi can find the new selection. The block
    /// requires Wizard.Route to be non-null.
    /// </summary>
    public void OnActivated(INavigation navi)
    {
      this.Navigation = navi;

      this.routePathOptionControl.ActiveBlankPage();

      this.UpdateDisplay();
      this.UpdateMap();

      if (this.Wizard != null)
      {
        this.routePathOptionControl.WindowManager = this.WindowManager;

        this.selectRouteLogicFacileGadget.Route = this.Wizard.Route;
        this.selectRouteLogicFacileGadget.Start();

        // Removed again in OnDeactivated. Activations and deactivations must alternate, or the
        // handler is attached more than once.
        this.Wizard.RouteChanged += new EventHandler(this.Wizard_RouteChanged);

        this.UpdateEditableItems();
        this.AutoSelectFirstPath();
      }
    }


    public void OnDeactivated(INavigation navi)
    {
      if (this.Wizard != null)
      {
        // -1 means that no path is previewed.
        this.Wizard.SelectedPreviewPathIndex = -1;
        this.Wizard.RouteChanged -= new EventHandler(this.Wizard_RouteChanged);
      }

      // The gadget is stopped before its route is cleared, the reverse of the order used in
      // OnActivated.
      this.selectRouteLogicFacileGadget.Stop();

      this.routePathOptionControl.WindowManager = null;
      this.routePathOptionControl.Path = null;

      this.selectRouteLogicFacileGadget.Route = null;

      this.Navigation = null;
    }


    /// <summary>
    /// SelectedItem is kept. If its path is gone from the rebuilt list, IndexOfSelectedButtonItem
    /// returns -1.
    /// </summary>
    private void Wizard_RouteChanged(object sender, EventArgs e)
    {
      this.UpdateEditableItems();
      this.Wizard.UpdateRoutePreview(false);
    }


    public bool Apply()
    {
      return true;
    }
    public void Undo()
    {}
    #endregion Wizard


    #region UpdateMap
    /// <summary>
    /// Needs both a wizard and a window manager. The image is resized only when one exists, and it
    /// gets the same size that UpdateDisplay gives the display.
    /// </summary>
    private void UpdateMap()
    {
      if (this.Wizard != null && this.WindowManager != null)
      {
        Image mapImage = this.Wizard.MapImage;
        
        this.imageGadget.Anchor = AnchorStyles.Top | AnchorStyles.Left;
        this.imageGadget.ConstantSize = false;
        this.imageGadget.NormalImage = mapImage;

        if (mapImage != null)
        {
          this.imageGadget.Size = this.Wizard.RGvsResolution;
        }
      }
    }
    #endregion UpdateMap


    #region UpdateEditableItems
    private void UpdateEditableItems()
    {
      this.EditableItems.Clear();

      if (this.Wizard != null)
      {
        foreach (RoutePath path in this.Wizard.Route.Pathes)
        {
          this.EditableItems.Add(new RouteButtonItem(RouteButtonType.Curve, path));
          this.EditableItems.Add(new RouteButtonItem(RouteButtonType.StartKnob, path));
        }
      }
    }
    #endregion UpdateEditableItems


    #region UpdateOptionsNavi
    /// <summary>
    /// Empty list: both buttons off. No selection: only Next on. Otherwise the buttons follow the
    /// selected item's index.
    /// </summary>
    private void UpdateItemNavi()
    {
      if (this.EditableItems.Count == 0)
      {
        this.routePathOptionControl.NextItemEnabled = false;
        this.routePathOptionControl.PrevItemEnabled = false;
        return;
      }

      if (this.SelectedItem == null)
      {
        this.routePathOptionControl.NextItemEnabled = true;
        this.routePathOptionControl.PrevItemEnabled = false;
        return;
      }

      int index = this.IndexOfSelectedButtonItem;

      // An index of -1 still enables Next, and ActivateNextItem then jumps to item 0. Example:
      // with 6 items, index 5 disables Next and enables Prev.
      this.routePathOptionControl.NextItemEnabled = (index < 0 || index < (this.EditableItems.Count - 1));
      this.routePathOptionControl.PrevItemEnabled = (index > 0);
    }
    #endregion UpdateOptionsNavi


    #region UpdateDisplay
    private void UpdateDisplay()
    {
      if (this.Wizard != null)
      {
        this.autoFitDisplay.Origin = new PointF(0.0f, 0.0f);
        this.autoFitDisplay.Size = this.Wizard.RGvsResolution;
      }
    }
    #endregion UpdateDisplay


    #region HideHighlightMarker
    private void HideHighlightMarker()
    {
      // The Contains check lets this run safely when the marker is not present.
      if (this.selectRouteLogicFacileGadget.Marks.Contains(this.HighlightPointMarker))
        this.selectRouteLogicFacileGadget.Marks.Remove(this.HighlightPointMarker);
    }
    #endregion HideHighlightMarker


    #region ShowHighlightMarker
    private void ShowHighlightMarker()
    {
      // Removing first keeps the single marker from being added twice.
      this.HideHighlightMarker();

      if (this.SelectedItem != null && this.selectRouteLogicFacileGadget.SelectedPath != null)
      {
        this.HighlightPointMarker.Path = this.selectRouteLogicFacileGadget.SelectedPath;
        this.HighlightPointMarker.Button = this.SelectedItem.Button;
        this.selectRouteLogicFacileGadget.Marks.Add(this.HighlightPointMarker);
      }
    }
    #endregion ShowHighlightMarker


    #region AutoSelectFirstPath
    private void AutoSelectFirstPath()
    {
      if (this.Wizard.Route.Pathes.Count > 0)
      {
        // A new instance. IndexOfSelectedButtonItem finds it in EditableItems by Path and Button.
        this.SelectedItem = new RouteButtonItem(RouteButtonType.Curve, this.Wizard.Route.Pathes[0]);
      }
    }
    #endregion AutoSelectFirstPath


    #region Localize
    private void Localize()
    {
    }
    #endregion Localize


    #region User Interface Events
    private void TravelWalkingWizardPage_Load(object sender, EventArgs e)
    {
      if ((this.Wizard != null) && (this.Wizard.WindowManager != null))
      {
        this.Localize();
      }
    }


    /// <summary>
    /// Mirrors the gadget's selected path into the wizard's preview index and the option panel.
    /// When the gadget clears its selection, SelectedItem is cleared too. Wizard is not
    /// null-checked here.
    /// </summary>
    private void selectRouteLogicFacileGadget_SelectedChanged(object sender, EventArgs e)
    {
      if (this.selectRouteLogicFacileGadget.SelectedPath == null)
      {
        this.Wizard.SelectedPreviewPathIndex = -1;
        this.SelectedItem = null;
      }
      else
      {
        this.Wizard.SelectedPreviewPathIndex = this.selectRouteLogicFacileGadget.SelectedPath.Index;
      }

      this.routePathOptionControl.Path = this.selectRouteLogicFacileGadget.SelectedPath;
      this.Wizard.UpdateRoutePreview(false);
    }


    private void selectRouteLogicFacileGadget_ButtonClicked(object sender, melveLia.Heroglyph.UI.Routes.SelectRouteLogicFacileGadget.ButtonEventArgs e)
    {
      // Curve and knob clicks select the clicked item directly. A StartNumber click selects that
      // path's curve instead. Other button types are ignored.
      switch (e.Item.Button)
      {
        case RouteButtonType.Curve:
        case RouteButtonType.StartKnob:
        case RouteButtonType.EndKnob:
          this.SelectedItem = e.Item;
          break;
        case RouteButtonType.StartNumber:
          SelectedItem = new RouteButtonItem(RouteButtonType.Curve, e.Item.Path);
          break;
      }
    }
    #endregion User Interface Events

    #region Interface Events

    private void routePathOptionControl_ClosePreview(object sender, EventArgs e)
    {
      this.Wizard.CloseRoutePreview();
    }


    private void routePathOptionControl_ActivateNextItem(object sender, EventArgs e)
    {
      // With index -1 the test passes and item 0 is selected.
      int index = this.IndexOfSelectedButtonItem;
      if (index < (this.EditableItems.Count - 1))
      {
        this.SelectedItem = this.EditableItems[index + 1];
      }
    }


    private void routePathOptionControl_ActivatePrevItem(object sender, EventArgs e)
    {
      // Nothing happens at index 0 or -1.
      int index = this.IndexOfSelectedButtonItem;
      if (index > 0)
      {
        this.SelectedItem = this.EditableItems[index - 1];
      }
    }


    private void facileCanvas_DoubleClick(object sender, EventArgs e)
    {
      // Raises the page's own DoubleClick event, so handlers attached to the page also see
      // double-clicks on the canvas.
      this.OnDoubleClick(e);
    }
    #endregion Interface Events


    #region IPage Member
    /// <summary>
    /// Explicit implementation that forwards IPage.Visible to the control's own Visible property.
    /// </summary>
    bool IPage.Visible
    {
      get
      {
        return base.Visible;
      }
      set
      {
        base.Visible = value;
      }
    }
    #endregion
  }
}
