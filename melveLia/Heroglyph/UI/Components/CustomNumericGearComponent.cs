/*
 * Builds a Krypton command whose one context menu is shared by a ribbon button, a ribbon cluster
 * button and a drop button. The menu holds a grouped preset image picker, a numeric track bar and
 * a row of optional color, reset and details items. Nothing is assembled until WindowManager is
 * set: that setter hands the manager to the tracking controller, runs InitControl to build the
 * menu and then calls OnWindowManagerInstall. Track bar changes, preset clicks and preset hovering
 * are routed to virtual hooks that subclasses override. DisableNotifyCount keeps those hooks quiet
 * while the component moves the value or selection itself. Preset IDs are strings parsed as
 * decimals in a fixed en-US culture.
 */
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using melveLia.Heroglyph.UI.Properties;
using melveLia.UI;
using melveLia.UI.Controls;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Components
{
  /// <summary>
  /// Abstract base: subclasses supply the install, uninstall and load hooks and override the
  /// virtual On* methods to react to values, presets, colors, reset and tracking.
  /// </summary>
  public abstract class CustomNumericGearComponent : KryptonCommand, IWindowManagerRef
  {
    #region vars & const & enums
    /// <summary>
    /// Used by ResetGotoText and ShouldSerializeGotoText; the designer writes GotoText only when
    /// the item's text differs from this value.
    /// </summary>
    private static string DefaultGotoText                       = "Details...";
        
    /// <summary>
    /// Set at the start of Dispose so that OnPropertyChanged stops raising events while buttons and
    /// managers are being detached.
    /// </summary>
    private bool                               IsDisposed       = false;
    private IContainer                         components       = null;
    private WindowManagerComponent             mWindowManagerComponent 
                                                                = null;
    private WindowManager                      mWindowManager   = null;
    private KryptonRibbonGroupClusterButton    mRibbonClusterButton 
                                                                = null;
    private KryptonRibbonGroupButton           mRibbonButton    = null;
    private KryptonDropButton                  mDropButton      = null;
    private NumericTrackBarMenuItem            numericTrackBarMenuItem = null;
    private KryptonContextMenu                 kryptonContextMenu = null;
    private KryptonContextMenuItems            moreContextMenuItems = null;
    private KryptonContextMenuItem             gotoContextMenuItem = null;
    private KryptonContextMenuGroupedImageSelect contextMenuImageSelect = null;
    private KryptonContextMenuSeparator        contextMenuSeparator1 = null;
    private PresetImageProvider                imageProvider    = null;
    private PresetImageList                    mNormalImageList = null;
    private PresetImageList                    mTooltipImageList = null;
    private EnumValues                         mGotoValue       = EnumValues.Unknown;
    private bool                               mPresetsVisible  = false;
    private bool                               mPresetTooltipVisible 
                                                                = false;
    private bool                               mGotoDetailsVisible = false;
    private Size                               mPresetImageSize = new Size(32, 32);
    private Size                               mPresetTooltipImageSize 
                                                                = new Size(120, 80);
    /// <summary>
    /// A value of -1 means unset; the menu's Opening handler then uses the preset count as the line
    /// width.
    /// </summary>
    private int                                mPresetLineItems = -1;
    private bool                               ContextMenuLoaded 
                                                                = false;
    private bool                               mNumericVisibled = true;
    private bool                               mColorsButton    = false;
    private bool                               mResetButton     = false;
    /// <summary>
    /// True between OnStartTracking and OnEndTracking, so a run of hover events yields one start
    /// and one end.
    /// </summary>
    private bool                               mStartTrackingStat = false;
    /// <summary>
    /// A counter rather than a flag, so nested suppressions stack; the value and selection handlers
    /// call their hooks only when it is zero.
    /// </summary>
    private int                                DisableNotifyCount = 0;
    /// <summary>
    /// A fixed culture, so preset IDs such as "0.5" parse and format the same way whatever the
    /// user's locale is.
    /// </summary>
    private CultureInfo                        CultureInfo      = new CultureInfo("en-us");
    private TrackingControllerComponent        mTrackingController 
                                                                = null;
    /// <summary>
    /// Normalerweise werden bei Farbreglern Parenthesis Actions oder Intention jeweils mit dem Tracking zusammengefasst, 
    /// d.h. sie werden beendet, sobald das Tracking ohne Klick beendet wird. 
    /// Mit dieser Eigenschaft kann das Tracking angewiesen werden, im Falle eines aktiven Parenthesis die Parenthesis 
    /// über mehrere einzelnen Trackings aufrecht zu erhalten, bis der Parent sich ändert.
    /// </summary>
    private bool                               mMergeParenthesisActions = true;
    #endregion vars & const & enums
    #region Constructing/Destructing
    public CustomNumericGearComponent() : base()
    {
      InitializeComponent();
    }
    public CustomNumericGearComponent(IContainer container) : base()
    {
      // Adding itself to the container lets the container dispose this component along with its
      // other members.
      container.Add(this);

      InitializeComponent();
    }
    #endregion Constructing/Destructing

    #region Component Designer generated code

    /// <summary>
    /// Teardown: mark the component as disposed, free the preset images, dispose the inner
    /// container, unhook the handlers, then detach the managers and the buttons.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        IsDisposed = true;
        ClearImageProviderAndLists();
        if (components != null)
        {
          components.Dispose();
        }

        if (contextMenuImageSelect != null)
        {
          contextMenuImageSelect.TrackingController = null;
        }
        if (kryptonContextMenu != null)
        {
          kryptonContextMenu.Opening -= kryptonContextMenu_Opening;
        }
        if (contextMenuImageSelect != null)
        {
          contextMenuImageSelect.SelectedImageChanged -= contextMenuImageSelect_SelectedIndexChanged;
          contextMenuImageSelect.TrackingImage -= contextMenuImageSelect_TrackingImage;
        }
        if (NumericTrackBarControl != null)
        {
          NumericTrackBarControl.ValueChanged -= NumericTrackBarControl_ValueChanged;
        }
        if (gotoContextMenuItem != null)
        {
          gotoContextMenuItem.Click -= gotoContextMenuItem_Click;
        }

        if(moreContextMenuItems != null)
          moreContextMenuItems.Dispose();
        if (contextMenuImageSelect != null)
          contextMenuImageSelect.Dispose();
        if (gotoContextMenuItem != null)
          gotoContextMenuItem.Dispose();

        // mTrackingController is nulled before WindowManager is cleared, so the WindowManager
        // setter skips the controller and only calls OnWindowManagerUninstall with the old
        // manager.
        mTrackingController     = null;
        kryptonContextMenu      = null;
        numericTrackBarMenuItem = null;
        contextMenuImageSelect  = null;
        contextMenuSeparator1   = null;
        moreContextMenuItems    = null;
        gotoContextMenuItem     = null;

        this.WindowManager          = null;
        // Going through the setter removes this command from the old WindowManagerComponent's
        // collection.
        this.WindowManagerComponent = null;

        if (RibbonClusterButton != null)
        {
          // The button is disposed first; assigning null then runs the setter, which clears the
          // button's ContextMenuStrip and KryptonCommand links before forgetting it.
          RibbonClusterButton.Dispose();
          RibbonClusterButton = null;
        }
        if (RibbonButton != null)
        {
          RibbonButton.Dispose();
          RibbonButton = null;
        }
        if (DropButton != null)
        {
          DropButton.Dispose();
          DropButton = null;
        }
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Creates the menu parts and wires their events, but adds no items to the menu yet;
    /// InitControl does that once a WindowManager exists. The tracking controller is created before
    /// the picker receives it, so the picker never gets a null controller.
    /// </summary>
    private void InitializeComponent()
    {
      this.components           = new System.ComponentModel.Container();

      mTrackingController       = new TrackingControllerComponent(components);
      kryptonContextMenu        = new KryptonContextMenu(components);
      numericTrackBarMenuItem   = new NumericTrackBarMenuItem();
      contextMenuImageSelect    = new KryptonContextMenuGroupedImageSelect();
      contextMenuSeparator1     = new KryptonContextMenuSeparator();
      moreContextMenuItems      = new KryptonContextMenuItems();
      gotoContextMenuItem       = new KryptonContextMenuItem();

      this.components.Add(kryptonContextMenu);
      this.components.Add(numericTrackBarMenuItem);
      this.components.Add(contextMenuImageSelect);
      this.components.Add(contextMenuSeparator1);
      this.components.Add(moreContextMenuItems);
      this.components.Add(gotoContextMenuItem);

      // 
      // kryptonContextMenu
      // 
      this.kryptonContextMenu.Ghosting    = true;
      // 
      // gotoContextMenuItem
      // 
      this.gotoContextMenuItem.ImageColumnVisible   = false;
      this.gotoContextMenuItem.SubMenuIndicatorVisible = false;
      // 
      // moreContextMenuItems
      // 
      this.moreContextMenuItems.Orientation         = Orientation.Horizontal;
      this.moreContextMenuItems.ImageColumn         = false;
      // 
      // contextMenuImageSelect
      // 
      this.contextMenuImageSelect.HorizontalTooltipPosition 
                                                    = KryptonContextMenuPositionH.Right;
      this.contextMenuImageSelect.VerticalTooltipPosition 
                                                    = KryptonContextMenuPositionV.Above;

      this.kryptonContextMenu.Opening               += kryptonContextMenu_Opening;
      this.contextMenuImageSelect.SelectedImageChanged      
                                                    += contextMenuImageSelect_SelectedIndexChanged;
      this.contextMenuImageSelect.TrackingImage     += contextMenuImageSelect_TrackingImage;
      this.contextMenuImageSelect.TrackingController= TrackingController;
    }

    #endregion Component Designer generated code
    #region ControlInitialisation
    /// <summary>
    /// Fills the menu in a fixed order: preset picker, items from the color and subclass hooks,
    /// separator with track bar, then the horizontal row of extra items. It needs WindowManager for
    /// the localized texts, which is why only the WindowManager setter calls it.
    /// </summary>
    private void InitControl()
    {
      contextMenuImageSelect.ComboboxLabel          
        = WindowManager.LocalizedText(EnumTxt.Presets) + ":";
      // 
      // numericTrackBar
      // 
      this.NumericTrackBarControl.ValueChanged      += NumericTrackBarControl_ValueChanged;

      // 
      // contextMenuImageSelect
      // 
      this.contextMenuImageSelect.Visible            = PresetsVisible;
      this.kryptonContextMenu.Items.Add(contextMenuImageSelect);

      if (PresetLineItems > 0)
      {
        this.contextMenuImageSelect.LineItems        = this.PresetLineItems;
      }

      if (ColorsButtonVisible)
      {
        // The color entry goes into the extra-items row, not into the top of the menu.
        MakeColorMenuItems(this.kryptonContextMenu, this.moreContextMenuItems);
      }
      // Subclasses may add items straight to the menu here; those items appear after the picker
      // and before the separator and track bar.
      this.OnCreateHighContextMenuItems(this.kryptonContextMenu, this.moreContextMenuItems);

      // 
      // kryptonContextMenu
      // 
      if (NumericVisibled)
      {
        this.kryptonContextMenu.Items.Add(contextMenuSeparator1);
        this.kryptonContextMenu.Items.Add(numericTrackBarMenuItem);
      }

      // 
      // moreContextMenuItems
      //
      if (this.GotoDetailsVisible)
      {
        gotoContextMenuItem.Text                    = WindowManager.LocalizedText(EnumTxt.GotoMoreDetails);
        gotoContextMenuItem.Click                   += gotoContextMenuItem_Click;
        moreContextMenuItems.Items.Add(gotoContextMenuItem);
      }
      if (this.ResetButtonVisible)
      {
        MakeResetMenuItems(this.kryptonContextMenu, this.moreContextMenuItems);
      }

      // The row is added only when it has at least one item. separator1 may already be present
      // from the track bar block, and the Contains check stops it from being added twice.
      if (moreContextMenuItems.Items.Count > 0)
      {
        if (!kryptonContextMenu.Items.Contains(contextMenuSeparator1))
        {
          kryptonContextMenu.Items.Add(contextMenuSeparator1);
        }
        kryptonContextMenu.Items.Add(moreContextMenuItems);
      }
      // Called last, so a subclass's OnLoad sees the finished menu.
      OnLoad();
    }

    /// <summary>
    /// The image lists are disposed before the provider they were built from; each field is nulled
    /// so a later call does nothing twice.
    /// </summary>
    private void ClearImageProviderAndLists()
    {
      if (mNormalImageList != null)
      {
        mNormalImageList.Dispose();
        mNormalImageList  = null;
      }
      if (mTooltipImageList != null)
      {
        mTooltipImageList.Dispose();
        mTooltipImageList = null;
      }
      if (imageProvider != null)
      {
        imageProvider.Dispose();
        imageProvider = null;
      }
    }

    /// <summary>
    /// Rebuilds the picker from a genome value: MakePresets fills the picker's groups and outputs a
    /// new image provider. The normal image list is always built on success; the larger tooltip
    /// list only when PresetTooltipVisible is set.
    /// </summary>
    protected void LoadPresetsFrom(melveLiaIntuiUiV1.IGenomeValue mainValue)
    {
      this.ClearImageProviderAndLists();
      if (PresetsRangeGroup.MakePresets(this.WindowManager, mainValue, this.contextMenuImageSelect.Groups, out imageProvider))
      {
        mNormalImageList                = new PresetImageList(imageProvider, false);
        mNormalImageList.ImageSize      = mPresetImageSize;
        contextMenuImageSelect.KryptonImageList = mNormalImageList;
        if (this.PresetTooltipVisible)
        {
          mTooltipImageList             = new PresetImageList(imageProvider, true);
          mTooltipImageList.ImageSize   = this.PresetTooltipImageSize;
          contextMenuImageSelect.KryptonAnimImageList = mTooltipImageList;
          contextMenuImageSelect.ShowToolTip = true;
        }
      }
      // A "lineitems" entry overrides PresetLineItems even if MakePresets failed. Any value that
      // is not negative also stops the Opening handler from substituting the preset count.
      if (mainValue.Exists("lineitems"))
      {
        this.PresetLineItems            = mainValue.ReadInt32("lineitems");
        this.contextMenuImageSelect.LineItems = this.PresetLineItems;
      }
    }

    protected void LoadPresetsFrom(EnumValues value)
    {
      // If the value is missing from ValuesApplication, nothing changes and the earlier presets
      // stay loaded.
      melveLiaIntuiUiV1.IGenomeValue mainValue = this.WindowManager.ValuesApplication[value];
      if (mainValue != null)
      {
        LoadPresetsFrom(mainValue);
      }
    }
    #endregion ControlInitialisation
    #region Protected Methodes
    /// <summary>
    /// Two IDs count as equal when both parse in en-US Float style and differ by strictly less than
    /// the tolerance. For example, "1.00" and "1.005" with a tolerance of 0.01 differ by 0.005, so
    /// the result is true. Any unparsable ID gives false.
    /// </summary>
    protected bool PresetIDNumericEqual(string a, string b, decimal toleranz)
    {
      decimal decA, decB;
      if(decimal.TryParse(a,System.Globalization.NumberStyles.Float, CultureInfo, out decA) && 
        decimal.TryParse(b, System.Globalization.NumberStyles.Float, CultureInfo, out decB) && 
        Math.Abs(decA - decB) < toleranz)
      {
        return true;
      }
      else
        return false;
    }

    /// <summary>
    /// Float counterpart of the decimal comparison; PresetIDEqual uses it with a tolerance of
    /// 0.01f.
    /// </summary>
    protected bool PresetIDNumericEqual(string a, string b, float toleranz)
    {
      float decA, decB;
      if(float.TryParse(a,System.Globalization.NumberStyles.Float, CultureInfo, out decA) && 
        float.TryParse(b, System.Globalization.NumberStyles.Float, CultureInfo, out decB) && 
        Math.Abs(decA - decB) < toleranz)
      {
        return true;
      }
      else
        return false;
    }

    protected void SetValueAndNotify(decimal value)
    {
      NumericTrackBarControl.SetValueAndNotify(value);
    }
    #endregion Protected Methodes

    #region private Methodes
    private void MakeColorMenuItems(KryptonContextMenu contextMenu, KryptonContextMenuItems menuItems)
    {
      // The color columns share the tracking controller, so hovering over colors is handled as
      // tracking just like hovering over presets.
      KryptonContextMenuColorColumns columns  = new KryptonContextMenuColorColumns();
      
      KryptonContextMenuItem showMoreColors = new KryptonContextMenuItem(
        WindowManager.LocalizedText(EnumTxt.Color));
      showMoreColors.Image                    = Properties.Resources.Colors16;
      showMoreColors.SubMenuGhosting          = true;
      showMoreColors.SubMenuHorizontalPosition = KryptonContextMenuPositionH.Before;
      showMoreColors.SubMenuVerticalPosition   = KryptonContextMenuPositionV.Bottom;

      columns.TrackingController              = TrackingController;
      columns.SelectedColor                   = Color.Empty;
      columns.TrackingColor                   += ColorColumns_TrackingColor;
      columns.SelectedColorChanged            += ColorColumns_SelectedColorChanged;
      // With AutoClose off, picking a color does not close the submenu.
      columns.AutoClose                       = false;
      showMoreColors.Items.Add(columns);
      menuItems.Items.Add(showMoreColors);
    }

    private void ColorColumns_SelectedColorChanged(object sender, ColorEventArgs e)
    {
      this.OnSelectColor(e.Color);
    }

    private void ColorColumns_TrackingColor(object sender, ColorEventArgs e)
    {
      // Tracking events that carry Color.Empty are dropped, so OnSelectColor only ever receives a
      // real color from hovering.
      if (e.Color != Color.Empty)
        this.OnSelectColor(e.Color);
    }

    /// <summary>
    /// Baut für den jeweiligen Component ein ResetButton ein.
    /// </summary>
    private void MakeResetMenuItems(KryptonContextMenu contextMenu, KryptonContextMenuItems menuItems)
    {
      // The reset entry goes into the extra-items row and calls OnReset when it is clicked.
      KryptonContextMenuItem resetItem = new KryptonContextMenuItem(WindowManager.LocalizedText(EnumTxt.ResetAttributs));
      resetItem.SubMenuIndicatorVisible       = false;
      resetItem.Image                         = Properties.Resources.ClipboardDelete16;
      resetItem.TrackingController            = TrackingController;
      // Using tracked click simulation, because a current experimental value 
      // has to be cleared, even if it is not clicked.
      resetItem.TrackedClickSimulation        = true;

      resetItem.Click   += ResetItem_Click;
      menuItems.Items.Add(resetItem);
    }

    private void ResetItem_Click(object sender, EventArgs e)
    {
      OnReset();
    }
    #endregion Private Methodes
    #region IGearsComponent

    /// <summary>
    /// Does nothing while a parenthesis is open on the WindowManager. Otherwise the subclass first
    /// refreshes Value, and the picker selection is then moved to match that value.
    /// </summary>
    public void Refresh()
    {
      if (WindowManager.Parenthesis)
      {
        return;
      }
      OnUpdateValueAndState();
      this.SelectedPresetValue  = this.Value;
    }

    /// <summary>
    /// Clears the preset selection and puts the track bar back to its ResetValue while
    /// OnValueChanged and OnSelectPreset are suppressed. The finally block keeps the counter
    /// balanced if a setter throws.
    /// </summary>
    public void SetUndefined()
    {
      if (WindowManager.Parenthesis)
      {
        return;
      }
      try
      {
        ++DisableNotifyCount;
        contextMenuImageSelect.SelectedImageIndex = -1;
        this.Value                                = NumericTrackBarControl.ResetValue;
      }
      finally
      {
        --DisableNotifyCount;
      }
    }

    public void Clear()
    {
      // Resets the flag that the Opening handler checks, so the next opening loads presets and
      // refreshes state again.
      ContextMenuLoaded                           = false;
    }
    #endregion IGearsComponent
    #region Overrides

    protected override void OnExecute(EventArgs e)
    {
      // Checked is flipped before OnToggle runs and before base raises Execute, so both see the
      // new state.
      this.Checked = !Checked;
      this.OnToggle(Checked);
      base.OnExecute(e);
    }
    #endregion Overrides
    #region EventHandler
    /// <summary>
    /// The OnValueChanged hook is skipped under suppression, but the picker is always synced. For
    /// example, a value of 0.5 becomes ID "0.5", and the matching preset is selected.
    /// </summary>
    private void NumericTrackBarControl_ValueChanged(object sender, EventArgs e)
    {
      if (DisableNotifyCount == 0) 
      {
        OnValueChanged();
      }
      SelectedPresetValue = Value;
    }

    /// <summary>
    /// Loads presets under a wait cursor and refreshes state whenever ContextMenuLoaded is false.
    /// Exceptions are written to the protocol instead of being thrown, so the menu still opens.
    /// </summary>
    private void kryptonContextMenu_Opening(object sender, CancelEventArgs e)
    {
      if (ContextMenuLoaded)
      {
        return;
      }
      try
      {

        if (this.PresetsVisible)
        {
          using (new WaitCursorSpan())
          {
            OnLoadPresets();
          }
        }
        // With PresetLineItems unset, every preset goes on one line; six presets give six per
        // line.
        if (PresetLineItems < 0 && imageProvider != null)
        {
          contextMenuImageSelect.LineItems        = imageProvider.Count;
        }
        OnUpdateValueAndState();
      }
      catch(Exception ex)
      {
        Protocol.WriteException(ex);
      }
    }

    /// <summary>
    /// Only user selections reach OnSelectPreset; the SelectedPresetID setter raises
    /// DisableNotifyCount around its own selection change.
    /// </summary>
    private void contextMenuImageSelect_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (this.DisableNotifyCount == 0)
      {
        OnSelectPreset(SelectedPresetID);
      }
    }

    /// <summary>
    /// A negative index means the pointer has left the images: tracking is ended once if it was
    /// started, and the track bar's notify cache is reset.
    /// </summary>
    private void contextMenuImageSelect_TrackingImage(object sender, ImageSelectEventArgs e)
    {
      if (e.ImageIndex < 0)
      {
        if (this.mStartTrackingStat)
        {
          OnEndTracking();
          mStartTrackingStat  = false;
        }
        ResetNotifyCache();
        return;
      }

      if (imageProvider != null)
      {
        // When merging is off, an open parenthesis is interrupted on each hovered image. Clearing
        // the flag then makes a new OnStartTracking follow, so every hover starts its own action.
        if (!mMergeParenthesisActions)
        {
          if (this.WindowManager.Parenthesis)
          {
            this.WindowManager.InterruptParenthesis();
            mStartTrackingStat    = false;
          }
        }

        // ParenthesisMode ist innerhalb einer Tracking-Action erst 
        // ab der aktiven Action anwendbar, deshalb muss dafür OnTracking
        // vor OnSelectPreset angewendet werden
        if (!mStartTrackingStat)
        {
          OnStartTracking();
          mStartTrackingStat    = true;
        }

        // Hover previews call OnSelectPreset directly, so DisableNotifyCount does not suppress
        // them.
        OnTracking();
        OnSelectPreset(imageProvider.IDAtIndex(e.ImageIndex));
      }
    }

    private void gotoContextMenuItem_Click(object sender, EventArgs e)
    {
      // Runs the command stored in GotoValue through the WindowManager.
      this.WindowManager.ExecuteCommand(mGotoValue); 
    }
    #endregion EventHandler
    #region Public
    private void ResetNotifyCache()
    {
      NumericTrackBarControl.ResetNotifyCache();
    }
    #endregion Public
    #region IWindowManagerRef
    /// <summary>
    /// Called after InitControl has built the menu, with the newly set manager.
    /// </summary>
    protected abstract void OnWindowManagerInstall(WindowManager wm);
    /// <summary>
    /// Called before the manager reference is replaced, with the old manager.
    /// </summary>
    protected abstract void OnWindowManagerUninstall(WindowManager wm);
    protected abstract void OnLoad();
    #endregion IWindowManagerRef
    #region members
    /// <summary>
    /// Provided by the track bar menu item, so it exists from construction on, even before the menu
    /// is built.
    /// </summary>
    [Browsable(false)]
    public NumericTrackBarControl NumericTrackBarControl
    {
      [DebuggerStepThrough]
      get { return this.numericTrackBarMenuItem.NumericTrackBar; }
    }

    [Browsable(false)]
    public KryptonContextMenu ContextMenu 
    {
      [DebuggerStepThrough]
      get { return this.kryptonContextMenu; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public decimal Value
    {
      [DebuggerStepThrough]
      get { return NumericTrackBarControl.Value; }
      set { NumericTrackBarControl.Value = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public string SelectedPresetID
    {
      [DebuggerStepThrough]
      get
      {
        // Returns an empty string when no presets are loaded or the picker's index is outside the
        // provider's range.
        if (imageProvider != null)
        {
          int selectedIndex   = contextMenuImageSelect.SelectedImageIndex;
          if (selectedIndex >= 0 && selectedIndex < imageProvider.Count)
          {
            return imageProvider.IDAtIndex(selectedIndex);
          }
        }
        return "";
      }
      set
      {
        // NOTE: WindowManager is NULL als SelectedPresetID im IDE initialisiert wird
        if (this.WindowManager != null && this.WindowManager.Parenthesis)
          return;

        // During an open parenthesis the selection is left as it is; an empty ID or missing
        // provider clears it.
        if(String.IsNullOrEmpty(value) ||  imageProvider == null)
        {
          contextMenuImageSelect.SelectedImageIndex = -1;
        }
        else
        {
          // Searches from the last preset to the first and stops at the first match from the end.
          // If nothing matches, index ends at -1 and the selection is cleared. With IDs "0", "0.5"
          // and "1", the value "0.504" matches index 1, because 0.004 is below 0.01.
          int index = imageProvider.Count;
          while((--index) >= 0)
          {
            if(PresetIDEqual(imageProvider.IDAtIndex(index), value))
              break;
          }
          try
          {
              // The counter is raised so that the SelectedImageChanged this causes does not call
              // OnSelectPreset.
              this.DisableNotifyCount++;
              contextMenuImageSelect.SelectedImageIndex   = index;
          }
          finally
          {
              this.DisableNotifyCount--;
          }
        }
      }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public decimal SelectedPresetValue
    {
      [DebuggerStepThrough]
      get 
      {
        decimal result;
        // An empty or unparsable selected ID falls back to the track bar's ResetValue.
        if (this.TryPresetIdToDecimal(SelectedPresetID, out result))
        {
          return result;
        }
        return this.NumericTrackBarControl.ResetValue;
      }
      set
      {
        // The value is turned into an ID string, and the SelectedPresetID setter then finds the
        // matching preset within tolerance.
        string selectedPresetID       = DecimalToPresetId(value);
        SelectedPresetID              = selectedPresetID;
      }
    }

    [Browsable(false)]
    public bool ToolMarked
    {
      set { this.Marked               = value; }
    }

    [DefaultValue(typeof(Color), "Empty")]
    public Color ImageSelectBackgroundColor
    {
      [DebuggerStepThrough]
      get { return contextMenuImageSelect.BackgroundColor; }
      set { contextMenuImageSelect.BackgroundColor = value; }
    }

    [DefaultValue(true)]
    public bool NumericVisibled
    {
      [DebuggerStepThrough]
      get { return mNumericVisibled; }
      set { mNumericVisibled          = value;}
    }

    /// <summary>
    /// The setter also toggles separator1, which is shared with the track bar and the extra-items
    /// row, so hiding presets hides that separator as well.
    /// </summary>
    [DefaultValue(false)]
    public bool PresetsVisible
    {
      [DebuggerStepThrough]
      get { return mPresetsVisible; }
      set 
      { 
        mPresetsVisible               = value;
        if(contextMenuImageSelect != null)
          contextMenuImageSelect.Visible= value;
        if (contextMenuSeparator1 != null)
          contextMenuSeparator1.Visible = value;
      }
    }

    [DefaultValue(false)]
    public bool GotoDetailsVisible
    {
      [DebuggerStepThrough]
      get { return mGotoDetailsVisible; }
      set { mGotoDetailsVisible       = value;}
    }

    [DefaultValue(EnumValues.Unknown)]
    public EnumValues GotoValue
    {
      [DebuggerStepThrough]
      get { return mGotoValue; }
      set { mGotoValue                = value;}
    }

    [DefaultValue(typeof(Size), "32;32")]
    public Size PresetImageSize
    {
      [DebuggerStepThrough]
      get { return mPresetImageSize; }
      set { mPresetImageSize          = value;}
    }

    [DefaultValue(typeof(Size), "120;80")]
    public Size PresetTooltipImageSize
    {
      [DebuggerStepThrough]
      get { return mPresetTooltipImageSize; }
      set { mPresetTooltipImageSize   = value;}
    }

    [DefaultValue(false)]
    public bool PresetTooltipVisible
    {
      [DebuggerStepThrough]
      get { return mPresetTooltipVisible; }
      set { mPresetTooltipVisible     = value;}
    }

    /// <summary>
    /// -1 means automatic, that is one line holding every preset; InitControl applies only positive
    /// values.
    /// </summary>
    [DefaultValue(-1)]
    public int PresetLineItems
    {
      [DebuggerStepThrough]
      get { return mPresetLineItems; }
      set { mPresetLineItems          = value;}
    }

    [Description("Buttom für weitere Farben anzeigen"), DefaultValue(false)]
    public bool ColorsButtonVisible
    {
      [DebuggerStepThrough]
      get { return mColorsButton; }
      set { mColorsButton             = value; }
    }

    [Description("Buttom zum Reseten der Werte anzeigen"), DefaultValue(false)]
    public bool ResetButtonVisible
    {
      [DebuggerStepThrough]
      get { return mResetButton; }
      set { mResetButton              = value; }
    }

    /// <summary>
    /// Shared by the preset picker, the color columns and the reset item, so all their hover and
    /// click tracking runs through one controller.
    /// </summary>
    [Browsable(false)]
    protected KryptonTrackingController TrackingController
    {
      [DebuggerStepThrough]
      get { return mTrackingController; }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public WindowManager WindowManager
    {
      [DebuggerStepThrough]
      get { return mWindowManager; }
      set
      {
        // The old manager is released first: the controller is detached and then the subclass's
        // uninstall hook runs.
        if (mWindowManager != null)
        {
          if (mTrackingController != null)
          {
            mTrackingController.WindowManager= null;
          }
          this.OnWindowManagerUninstall(this.WindowManager);
        }
        mWindowManager      = value;
        if (mWindowManager != null)
        {
          // The menu is built and the install hook is called only while a tracking controller
          // exists; after Dispose nothing is rebuilt.
          if (mTrackingController != null)
          {
            mTrackingController.WindowManager= mWindowManager;
            InitControl();
            this.OnWindowManagerInstall(this.WindowManager);
          }
        }
      }
    }

    [Category("Definition"), DefaultValue(null)]
    public WindowManagerComponent WindowManagerComponent
    {
      [DebuggerStepThrough]
      get { return mWindowManagerComponent; }
      set
      {
        // The command is removed from the old component's collection before it is added to the new
        // one, so it is never listed in both.
        if (mWindowManagerComponent != null)
        {
          mWindowManagerComponent.Remove(this);
        }
        mWindowManagerComponent     = value;
        if (mWindowManagerComponent != null)
        {
          mWindowManagerComponent.Add(this);
        }
      }
    }

    [Category("Definition")]
    public KryptonRibbonGroupClusterButton RibbonClusterButton
    {
      [DebuggerStepThrough]
      get { return mRibbonClusterButton; }
      set
      {
        // The old button loses its context menu strip and command link. The new button gets the
        // shared menu and this command, so clicking it reaches OnExecute.
        if (mRibbonClusterButton != null)
        {
          mRibbonClusterButton.ContextMenuStrip        
                                  = null;
          mRibbonClusterButton.KryptonCommand
                                  = null;
        }
        mRibbonClusterButton      = value;

        if (mRibbonClusterButton != null)
        {
          mRibbonClusterButton.KryptonContextMenu
                                  = this.kryptonContextMenu;
          mRibbonClusterButton.KryptonCommand
                                  = this;
        }
      }
    }
    [Category("Definition")]
    public KryptonRibbonGroupButton RibbonButton
    {
      [DebuggerStepThrough]
      get { return mRibbonButton; }
      set
      {
        if (mRibbonButton != null)
        {
          mRibbonButton.ContextMenuStrip        
                                  = null;
          mRibbonButton.KryptonCommand
                                  = null;
        }
        mRibbonButton             = value;
        if (mRibbonButton != null)
        {
          mRibbonButton.KryptonContextMenu
                                  = this.kryptonContextMenu;
          mRibbonButton.KryptonCommand
                                  = this;
        }
      }
    }
    [Category("Definition")]
    public KryptonDropButton DropButton
    {
      [DebuggerStepThrough]
      get { return mDropButton; }
      set
      {
        if (mDropButton != null)
        {
          mDropButton.KryptonContextMenu        
                                  = null;
          mDropButton.KryptonCommand
                                  = null;
        }
        mDropButton               = value;
        if (mDropButton != null)
        {
          mDropButton.KryptonContextMenu
                                  = this.kryptonContextMenu;
          mDropButton.KryptonCommand
                                  = this;
        }
      }
    }
    [Category("Definition"), DefaultValue(typeof(ParenthesisModifyMode), "Unknown")]
    public ParenthesisModifyMode ParenthesisMode
    {
      [DebuggerStepThrough]
      get
      {
        // Falls back to Unknown when no tracking controller exists; the setter writes to the
        // controller without a null check.
        if(mTrackingController != null)
          return mTrackingController.ParenthesisMode;

        return ParenthesisModifyMode.Unknown;
      }
      set
      {
        mTrackingController.ParenthesisMode= value;
      }
    }

    /// <summary>
    /// Read only in the preset hover handler, where it decides whether each hover interrupts an
    /// open parenthesis.
    /// </summary>
    [Category("Definition"), Description("Parenthese über mehrere Tracking-Events aufrecht erhalten oder zu jedem Wechel das Parenthese neu aufsetzen."), DefaultValue(true), Browsable(true)]
    public bool MergeParenthesisActions
    {
      [DebuggerStepThrough]
      get { return mMergeParenthesisActions; }
      set { mMergeParenthesisActions = value; }
    }

    /// <summary>
    /// The text is stored in the menu item itself. InitControl replaces it with the localized text
    /// when GotoDetailsVisible is set.
    /// </summary>
    [AmbientValue(""), DefaultValue("Details...")]
    public string GotoText
    {
      [DebuggerStepThrough]
      get { return gotoContextMenuItem.Text; }
      set { gotoContextMenuItem.Text = value;}
    }

    public void ResetGotoText()
    {
      gotoContextMenuItem.Text        = DefaultGotoText;
    }

    private bool ShouldSerializeGotoText()
    {
      return (gotoContextMenuItem.Text != DefaultGotoText);
    }
    #endregion members
    #region IComponentBase Members

    /// <summary>
    /// Property change notifications are dropped once Dispose has begun.
    /// </summary>
    protected override void OnPropertyChanged(PropertyChangedEventArgs e)
    {
      if (IsDisposed)
      {
        return;
      }
      base.OnPropertyChanged(e);
    }
    #endregion IComponentBase Members
    
    #region virtual Methodes
    /// <summary>
    /// Empty by default; the hooks below are optional for subclasses.
    /// </summary>
    protected virtual void OnCreateHighContextMenuItems(KryptonContextMenu contextMenu, KryptonContextMenuItems menuItems)
    {
    }

    protected virtual void OnToggle(bool checkState)
    {
    }
    
    protected virtual void OnReset()
    {
    }

    protected virtual void OnValueChanged()
    {
    }

    protected virtual void OnUpdateValueAndState()
    {
    }

    protected virtual void OnLoadPresets()
    {
    }

    /// <summary>
    /// Default conversion from preset ID to value. Override it together with DecimalToPresetId and
    /// PresetIDEqual if IDs are not plain numbers.
    /// </summary>
    protected virtual bool TryPresetIdToDecimal(string id, out decimal result)
    {
      return decimal.TryParse(id, System.Globalization.NumberStyles.Float, CultureInfo, out result);
    }

    protected virtual string DecimalToPresetId(decimal value)
    {
      // The decimal keeps its scale, so 0.50m becomes "0.50"; the tolerance in PresetIDEqual still
      // matches it to a preset "0.5".
      return value.ToString(CultureInfo);
    }

    protected virtual void OnSelectPreset(string id)
    {
      decimal v;
      // Unparsable IDs are ignored; parsable ones are pushed through the track bar with
      // notification.
      if(this.TryPresetIdToDecimal(id, out v))
      {
        SetValueAndNotify(v);
      }
    }

    protected virtual bool PresetIDEqual(string a, string b)
    {
      // Two IDs within 0.01 of each other count as the same preset.
      return PresetIDNumericEqual(a, b, 0.01f);
    }

    protected virtual void OnSelectColor(Color color)
    {
    }

    /// <summary>
    /// Runs once when hovering over presets begins; OnTracking then runs for each hovered image,
    /// and OnEndTracking runs when the pointer leaves.
    /// </summary>
    protected virtual void OnStartTracking()
    {
    }

    protected virtual void OnEndTracking()
    {
    }
    
    protected virtual void OnTracking()
    {
    }
    #endregion virtual Methodes
  }
}
