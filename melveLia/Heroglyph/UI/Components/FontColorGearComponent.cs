/*
 * Links ribbon color buttons, a plain ribbon button and a remove-design button to the front design
 * state of a WindowManager, in both directions. When the window manager raises
 * FrontDesignInfoChanged, the current color, image path and enabled flag are pushed into the
 * linked buttons. A counter stops the buttons' change events from sending that refresh back as a
 * user edit. When the user picks or hovers over a color, texture preset or gradient preset, a
 * FrontDesignInfo is filled in and sent to the window manager. The dropdown menu is rebuilt on
 * every opening from the Show* options, and its texture and gradient pickers are built on demand
 * and disposed again when the menu closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using System.Drawing;
using melveLia.Heroglyph.UI;

namespace melveLia.Heroglyph.UI.Components
{
  /// <summary>
  /// Implements IWindowManagerRef; of the two links, only the WindowManager property subscribes to
  /// design changes and feeds the shared tracking controller.
  /// </summary>
  public class FontColorGearComponent : System.ComponentModel.Component, IWindowManagerRef
  {
    WindowManagerComponent mWindowManagerComponent;
    WindowManager mWindowManager;
    KryptonRibbonGroupClusterColorButton mClusterColorButton;
    KryptonRibbonGroupClusterButton mRemoveDesignButton;
    KryptonContextMenuGroupedImageSelect mTextureImageSelect;
    KryptonContextMenuGroupedImageSelect mGradiantImageSelect;
    PresetImageProvider mTextureImageProvider;
    PresetImageProvider mGradiantImageProvider;
    TrackingControllerComponent mTrackingController;
    KryptonContextMenu mContextMenu;

    /// <summary>
    /// The item block this component last added to a dropdown menu; MakeMenu removes and disposes
    /// it before building a new one, so the menu never holds two copies.
    /// </summary>
    KryptonContextMenuItems RootContextMenuItems;
    /// <summary>
    /// Image path recorded by UpdateColorButton; it is null unless the current design type is
    /// Image, and UpdateTextureSelection maps it to a preset index.
    /// </summary>
    string mSelectedImagePath;
    /// <summary>
    /// Nesting counter rather than a flag: code that sets button or picker state programmatically
    /// raises it, and the SelectedColorChanged and SelectedImageChanged handlers only send when it
    /// is 0, so a refresh is never echoed back to the window manager.
    /// </summary>
    int DisableNotifyColorChanged;
    /// <summary>
    /// True from MakeMenu until the menu closes; while it is set, FrontDesignInfoChanged does not
    /// refresh the buttons.
    /// </summary>
    bool mMenuOpend;
    KryptonRibbonGroupColorButton mRibbonGroupColorButton;
    KryptonRibbonGroupButton mRibbonGroupButton;
    /// <summary>
    /// These initial values match the DefaultValue attributes on the option properties; the
    /// designer only serializes values that differ from those attributes, so both must change
    /// together.
    /// </summary>
    bool mShowMoreColors = true;
    bool mShowTextures;
    bool mShowGradiants;
    bool mShowLoadImage;
    bool mShowResetAttributes;
    IContainer components;
    EnumValues mMoreColorsValue = EnumValues.OpenFrontColors;
    EnumValues mLoadImageValue = EnumValues.TextureLoadFile;
    EnumValues mResetAttributesValue = EnumValues.TextureDeleteAttributs;

    #region construction ----------------------------
    /// <summary>
    /// Runtime constructor; the component then belongs to no container and is disposed only by an
    /// explicit Dispose.
    /// </summary>
    public FontColorGearComponent()
    {
      InitializeComponent();
      Init();
    }
    /// <summary>
    /// Designer constructor: adding to the container first makes disposing the form's container
    /// also dispose this component.
    /// </summary>
    public FontColorGearComponent(IContainer container)
    {
      container.Add(this);
      InitializeComponent();
      Init();
    }
    /// <summary>
    /// The context menu is created in the components container, so Dispose(bool) disposes it with
    /// the container; the tracking controller is not in the container and is disposed in the
    /// Disposed handler.
    /// </summary>
    void Init()
    {
      this.Disposed += new EventHandler(FontColorGearComponent_Disposed);
      mContextMenu = new KryptonContextMenu(components);
      mTrackingController = new TrackingControllerComponent();
      mTrackingController.ParenthesisMode = ParenthesisModifyMode.Designdatas ;
    }
    /// <summary>
    /// Runs after base.Dispose raises Disposed. Each linked button is disposed and then set to null
    /// through its property, whose setter detaches this component's handlers and tracking
    /// controller. Clear disposes the pickers, and nulling WindowManager and WindowManagerComponent
    /// unsubscribes from design changes and unregisters from the component.
    /// </summary>
    void FontColorGearComponent_Disposed(object sender, EventArgs e)
    {
      this.Disposed -= new EventHandler(FontColorGearComponent_Disposed);
      if (ClusterColorButton != null)
      {
        ClusterColorButton.Dispose();
        ClusterColorButton = null;
      }
      if (RibbonGroupColorButton != null)
      {
        RibbonGroupColorButton.Dispose();
        RibbonGroupColorButton = null;
      }
      if (RemoveDesignButton != null)
      {
        RemoveDesignButton.Dispose();
        RemoveDesignButton = null;
      }
      if (RibbonGroupButton != null)
      {
        RibbonGroupButton.Dispose();
        RibbonGroupButton = null ;
      }
      if (RootContextMenuItems != null)
      {
        RootContextMenuItems.Dispose();
        RootContextMenuItems = null;
      }

      Clear();
      WindowManager = null;
      WindowManagerComponent = null;

      if (mContextMenu != null)
        mContextMenu.Dispose();
      if (mTrackingController != null)
        mTrackingController.Dispose();

    }
    /// <summary>
    /// Disposes the texture and gradient pickers and their image providers and nulls the fields;
    /// MakeTextures and MakeGradiant test those fields for null, so the next dropdown builds them
    /// again. Called on menu close and on dispose.
    /// </summary>
    void Clear()
    {
      if (mTextureImageSelect != null)
      {
        mTextureImageSelect.Dispose();
        mTextureImageSelect = null;
      }
      if (mTextureImageProvider != null)
      {
        mTextureImageProvider.Dispose();
        mTextureImageProvider = null;
      }
      if (mGradiantImageSelect != null)
      {
        mGradiantImageSelect.Dispose();
        mGradiantImageSelect = null;
      }
      if (mGradiantImageProvider != null)
      {
        mGradiantImageProvider.Dispose();
        mGradiantImageProvider = null;
      }

    }
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }
    void InitializeComponent()
    {
      components = new Container();
    }
    #endregion ------------------------------------------

    #region public -------------------------------------
    [Category("Linking")]
    public KryptonRibbonGroupClusterColorButton ClusterColorButton
    {
      get { return mClusterColorButton; }
      // Detaches the old button before attaching the new one; there is no equality check, but
      // assigning the same button removes and re-adds each handler, leaving exactly one
      // subscription.
      set
      {
        if (mClusterColorButton != null)
        {
          mClusterColorButton.TrackingController = null;
          mClusterColorButton.DropDown -= new EventHandler<ContextMenuArgs>(ClusterColorButton_DropDown);
          mClusterColorButton.SelectedColorChanged -= new EventHandler<ColorEventArgs>(ClusterColorButton_SelectedColorChanged);
          mClusterColorButton.TrackingColor -= new EventHandler<ColorEventArgs>(ClusterColorButton_TrackingColor);
        }
        mClusterColorButton = value;
        if (mClusterColorButton != null)
        {
          // Both color button properties hook the same handlers, so a cluster button and a group
          // button behave identically and can be linked together.
          mClusterColorButton.TrackingController = this.TrackingController;
          mClusterColorButton.DropDown += new EventHandler<ContextMenuArgs>(ClusterColorButton_DropDown);
          mClusterColorButton.SelectedColorChanged += new EventHandler<ColorEventArgs>(ClusterColorButton_SelectedColorChanged);
          mClusterColorButton.TrackingColor += new EventHandler<ColorEventArgs>(ClusterColorButton_TrackingColor);
        }
      }
    }
    [Category("Linking")]
    public KryptonRibbonGroupClusterButton RemoveDesignButton
    {
      get { return mRemoveDesignButton; }
      // The click handler runs the RemoveDesignAttributes command; its Enabled state follows the
      // current design info in UpdateRemoveDesignButton.
      set
      {
        if (mRemoveDesignButton != null)
          mRemoveDesignButton.Click -= new EventHandler(mRemoveDesignButton_Click);
        mRemoveDesignButton = value;
        if (mRemoveDesignButton != null)
          mRemoveDesignButton.Click += new EventHandler(mRemoveDesignButton_Click);
      }
    }
    [Category("Linking")]
    public KryptonRibbonGroupColorButton RibbonGroupColorButton
    {
      get { return mRibbonGroupColorButton; }
      set
      {
        // Equality guard: reassigning the same button does nothing rather than unhooking and
        // rehooking.
        if (mRibbonGroupColorButton != value)
        {
          if (mRibbonGroupColorButton != null)
          {
            mRibbonGroupColorButton.TrackingController = null;
            mRibbonGroupColorButton.DropDown -= new EventHandler<ContextMenuArgs>(ClusterColorButton_DropDown);
            mRibbonGroupColorButton.SelectedColorChanged -= new EventHandler<ColorEventArgs>(ClusterColorButton_SelectedColorChanged);
            mRibbonGroupColorButton.TrackingColor -= new EventHandler<ColorEventArgs>(ClusterColorButton_TrackingColor);
          }
          mRibbonGroupColorButton = value;
          if (mRibbonGroupColorButton != null)
          {
            mRibbonGroupColorButton.TrackingController = this.TrackingController;
            mRibbonGroupColorButton.DropDown += new EventHandler<ContextMenuArgs>(ClusterColorButton_DropDown);
            mRibbonGroupColorButton.SelectedColorChanged += new EventHandler<ColorEventArgs>(ClusterColorButton_SelectedColorChanged);
            mRibbonGroupColorButton.TrackingColor += new EventHandler<ColorEventArgs>(ClusterColorButton_TrackingColor);
          }
        }
      }
    }
    [Category("Linking")]
    public KryptonRibbonGroupButton RibbonGroupButton
    {
      get { return mRibbonGroupButton; }
      set
      {
        // This button gets the shared mContextMenu as its dropdown menu, and DropDown fills it
        // through MakeMenu; its Click handler does nothing.
        if (mRibbonGroupButton != value)
        {
          if (mRibbonGroupButton != null)
          {
            mRibbonGroupButton.TrackingController = null;
            mRibbonGroupButton.Click -= new EventHandler(mRibbonGroupButton_Click);
            mRibbonGroupButton.DropDown -= new EventHandler<ContextMenuArgs>(mRibbonGroupButton_DropDown);
            mRibbonGroupButton.KryptonContextMenu = null;
          }
          mRibbonGroupButton = value;
          if (mRibbonGroupButton != null)
          {
            mRibbonGroupButton.TrackingController = this.TrackingController;
            mRibbonGroupButton.Click += new EventHandler(mRibbonGroupButton_Click);
            mRibbonGroupButton.DropDown += new EventHandler<ContextMenuArgs>(mRibbonGroupButton_DropDown);
            mRibbonGroupButton.KryptonContextMenu = mContextMenu;
          }
        }
      }
    }
    /// <summary>
    /// Same path as the color buttons' dropdown: the menu passed in the event arguments is rebuilt
    /// from the current options.
    /// </summary>
    void mRibbonGroupButton_DropDown(object sender, ContextMenuArgs e)
    {
      MakeMenu(e.KryptonContextMenu);
    }
    void mRibbonGroupButton_Click(object sender, EventArgs e)
    {
    }
    /// <summary>
    /// The Show* options and command values are only read by MakeMenu, so a change takes effect the
    /// next time a dropdown opens.
    /// </summary>
    [DefaultValue(typeof(bool), "false")]
    [Category("Options")]
    public bool ShowTextures
    {
      get { return mShowTextures; }
      set { mShowTextures = value; }
    }
    [DefaultValue(typeof(bool), "false")]
    [Category("Options")]
    [Browsable(true)]
    public bool ShowGradiants
    {
      get { return mShowGradiants; }
      set { mShowGradiants = value; }
    }
    [Category("Options")]
    [DefaultValue(typeof(bool), "true")]
    public bool ShowMoreColors
    {
      get { return mShowMoreColors; }
      set { mShowMoreColors = value; }
    }
    [Category("Options")]
    [DefaultValue(typeof(bool), "false")]
    public bool ShowLoadImage
    {
      get { return mShowLoadImage; }
      set { mShowLoadImage = value; }
    }
    [Category("Options")]
    [DefaultValue(typeof(bool), "false")]
    public bool ShowResetAttributes
    {
      get { return mShowResetAttributes; }
      set { mShowResetAttributes = value; }
    }
    /// <summary>
    /// Command sent by the "More colors" entry and also by the "more details" entry inside the
    /// Texture and Gradients submenus.
    /// </summary>
    [DefaultValue(typeof(EnumValues), "OpenFrontColors")]
    [Category("Options")]
    [Browsable(true)]
    public EnumValues MoreColorsValue
    {
      get { return mMoreColorsValue; }
      set { mMoreColorsValue = value; }
    }
    [Category("Options")]
    [DefaultValue(typeof(EnumValues), "TextureLoadFile")]
    [Browsable(true)]
    public EnumValues LoadImageValue
    {
      get { return mLoadImageValue; }
      set { mLoadImageValue = value; }
    }
    [Category("Options")]
    [Browsable(true)]
    [DefaultValue(typeof(EnumValues), "TextureDeleteAttributs")]
    public EnumValues ResetAttributesValue
    {
      get { return mResetAttributesValue; }
      set { mResetAttributesValue = value; }
    }
    /// <summary>
    /// The single tracking controller shared with every linked button, both pickers and the texture
    /// alignment items.
    /// </summary>
    protected KryptonTrackingController TrackingController
    {
      get { return mTrackingController; }
    }
    [Browsable(false)]
    public WindowManager WindowManager
    {
      get { return mWindowManager; }
      // No equality check: assigning the same manager unsubscribes and resubscribes once. The
      // tracking controller always gets the same manager as this component.
      set
      {
        if (mWindowManager != null)
        {
          mWindowManager.FrontDesignInfoChanged -= new EventHandler<NotifyArgs>(mWindowManager_FrontDesignInfoChanged);
          mTrackingController.WindowManager = null;
        }
        mWindowManager = value;
        if (mWindowManager != null)
        {
          mWindowManager.FrontDesignInfoChanged += new EventHandler<NotifyArgs>(mWindowManager_FrontDesignInfoChanged);
          mTrackingController.WindowManager = mWindowManager;
        }
      }
    }
    /// <summary>
    /// Refreshes the color button and remove-design button only while no dropdown built by MakeMenu
    /// is open; changes raised while it is open are ignored.
    /// </summary>
    void mWindowManager_FrontDesignInfoChanged(object sender, NotifyArgs e)
    {
      if (!MenuOpend)
      {
        UpdateColorButton();
        UpdateRemoveDesignButton();
      }
    }
    [Category("Linking")]
    public WindowManagerComponent WindowManagerComponent
    {
      get { return mWindowManagerComponent; }
      // Unregisters from the old component with Remove and registers with the new one with Add.
      set
      {
        if (mWindowManagerComponent != null)
          mWindowManagerComponent.Remove(this);
        mWindowManagerComponent = value;
        if (mWindowManagerComponent != null)
          mWindowManagerComponent.Add(this);
      }
    }


    bool MenuOpend
    {
      get { return mMenuOpend; }
      set { mMenuOpend = value; }
    }
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public Color SelectedColor
    {
      // The cluster button wins when both are linked; with neither linked the getter returns
      // Black, while the setter writes to every linked button.
      get
      {
        if (ClusterColorButton != null)
          return ClusterColorButton.SelectedColor;
        if (RibbonGroupColorButton != null)
          return RibbonGroupColorButton.SelectedColor;
        return Color.Black;
      }
      set
      {
        if (ClusterColorButton != null)
          ClusterColorButton.SelectedColor = value;
        if (RibbonGroupColorButton != null)
          RibbonGroupColorButton.SelectedColor = value;
      }
    }
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool ColorButtonEnabled
    {
      // Reads the cluster button first, then the group button; it reports true when no color
      // button is linked.
      get
      {
        if (ClusterColorButton != null)
          return ClusterColorButton.Enabled;
        if (RibbonGroupColorButton != null)
          return RibbonGroupColorButton.Enabled;
        return true;
      }
      set
      {
        if (ClusterColorButton != null)
          ClusterColorButton.Enabled = value;
        if (RibbonGroupColorButton != null)
          RibbonGroupColorButton.Enabled = value;
      }
    }
    /// <summary>
    /// Pulls the current design info and, with notifications suppressed, copies Enabled and the
    /// color or image path into the buttons. A Color type shows its color and clears the path; an
    /// Image type shows Color.Empty and stores the path; any other type shows Color.Empty with no
    /// path. The finally block restores the counter even if a setter throws, otherwise every later
    /// user change would be swallowed.
    /// </summary>
    void UpdateColorButton()
    {
      FrontDesignInfo specs = FrontDesignInfo.Current(this.WindowManager);
      TextureCategory type = specs.Type;
      try
      {
        DisableNotifyColorChanged++;
        ColorButtonEnabled = specs.Enabled;
        switch (type)
        {
          case TextureCategory.Color:
            SelectedColor = specs.Color;
            mSelectedImagePath = null;
            break;

          case TextureCategory.Image:
            SelectedColor = Color.Empty;
            mSelectedImagePath = specs.ImagePath;
            break;

          default:
            SelectedColor = Color.Empty;
            mSelectedImagePath = null;
            break;
        }
        // Runs inside the suppressed section, so moving the texture picker's selection does not
        // send an Image change back.
        UpdateTextureSelection();
      }
      finally
      {
        DisableNotifyColorChanged--;
      }
    }
    /// <summary>
    /// The three command handlers call through WindowManager directly, so they need the
    /// WindowManager property to be set.
    /// </summary>
    void OnMoreColors(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(new ExecuteArgs(MoreColorsValue));
    }
    void OnLoadImage(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(new ExecuteArgs(LoadImageValue));
    }
    void OnResetAttributs(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(new ExecuteArgs(this.ResetAttributesValue));
    }
    /// <summary>
    /// Rebuilds the dropdown on every opening. menu_Closed is subscribed here and unsubscribes
    /// itself, so each opening adds exactly one handler. Order is Texture submenu, Gradients
    /// submenu, then Reset, More colors and Load image as flat entries.
    /// </summary>
    void MakeMenu(KryptonContextMenu menu)
    {
      menu.Closed += new ToolStripDropDownClosedEventHandler(menu_Closed);
      menu.Ghosting = true;

      if (RootContextMenuItems != null)
      {
        menu.Items.Remove(RootContextMenuItems);
        RootContextMenuItems.Dispose();
        RootContextMenuItems = null;
      }
      // The pickers must exist before the submenus below add them as items.
      if (ShowTextures)
      {
        MakeTextures();
      }
      if (ShowGradiants)
      {
        MakeGradiant();
      }

      KryptonContextMenuItems sub;
      KryptonContextMenuItem item;
      KryptonContextMenuItem item2;
      KryptonContextMenuItems sub2;
      // Set once a Texture or Gradients submenu is added; the first flat entry after them puts a
      // separator in front and clears it. For example, with textures, more colors and load image
      // shown: Texture, separator, More colors..., Load image...
      bool lastwasSeparator = false;
      RootContextMenuItems = new KryptonContextMenuItems();
      if (ShowTextures)
      {
        lastwasSeparator = true;
        item2 = new KryptonContextMenuItem(WindowManager.LocalizedText(EnumTxt.Texture));
        item2.SubMenuGhosting = true;
        item2.Image = Properties.Resources.Images16;
        // Each submenu holds its picker, a separator block, then a horizontal row with the
        // alignment item and the "more details" entry.
        item2.Items.Add(mTextureImageSelect);
        item2.Items.Add(MakeMenuSeparator());
        sub = new KryptonContextMenuItems();
        sub.ImageColumn = false;
        sub.Orientation = Orientation.Horizontal;
        sub.Items.Add(MakeTexAlignMenuItem());
        // The "more details" entry runs OnMoreColors, the same command as the "More colors" entry.
        sub.Items.Add(MakeMoreDetailsMenuItem(new EventHandler(OnMoreColors)));
        item2.Items.Add(sub);
        RootContextMenuItems.Items.Add(item2);
      }
      if (ShowGradiants)
      {
        lastwasSeparator = true;
        item = new KryptonContextMenuItem(WindowManager.LocalizedText(EnumTxt.Gradiants));
        item.SubMenuGhosting = true;
        item.Image = Properties.Resources.Gradients16;
        item.Items.Add(mGradiantImageSelect);
        item.Items.Add(MakeMenuSeparator());
        sub2 = new KryptonContextMenuItems();
        sub2.ImageColumn = false;
        sub2.Orientation = Orientation.Horizontal;
        sub2.Items.Add(MakeTexAlignMenuItem());
        sub2.Items.Add(MakeMoreDetailsMenuItem(new EventHandler(OnMoreColors)));
        item.Items.Add(sub2);
        RootContextMenuItems.Items.Add(item);
      }
      if (ShowResetAttributes)
      {
        if (lastwasSeparator)
        {
          RootContextMenuItems.Items.Add(new KryptonContextMenuSeparator());
          lastwasSeparator = false;
        }
        KryptonContextMenuItem it = new KryptonContextMenuItem(this.WindowManager.LocalizedText(EnumTxt.ResetAttributs) , new EventHandler(OnResetAttributs));
        it.Image = Properties.Resources.Clear16;
        RootContextMenuItems.Items.Add(it);
      }
      if (this.ShowMoreColors)
      {
        if (lastwasSeparator)
        {
          RootContextMenuItems.Items.Add(new KryptonContextMenuSeparator());
          lastwasSeparator = false;
        }
        // The trailing "..." marks entries that run a command rather than apply a value directly.
        KryptonContextMenuItem it = new KryptonContextMenuItem(this.WindowManager.LocalizedText(EnumTxt.MoreColors) + "...", new EventHandler(OnMoreColors));
        it.Image = Properties.Resources.Colors16 ; 
        RootContextMenuItems.Items.Add(it);
      }
      if (ShowLoadImage)
      {
        if (lastwasSeparator)
        {
          RootContextMenuItems.Items.Add(new KryptonContextMenuSeparator());
          lastwasSeparator = false;
        }
        KryptonContextMenuItem it = new KryptonContextMenuItem(this.WindowManager.LocalizedText(EnumTxt.LoadImage) + "...", new EventHandler(OnLoadImage));
        it.Image = Properties.Resources.OpenFile16;
        RootContextMenuItems.Items.Add(it);
      }
      // MenuOpend is set last, after the items are in the menu, and cleared only by menu_Closed.
      menu.Items.Add(RootContextMenuItems);
      MenuOpend = true;
    }

    /// <summary>
    /// Unsubscribes itself, allows refreshes again and disposes the pickers, so no picker outlives
    /// its menu. The root item block stays in the menu until the next MakeMenu removes it.
    /// </summary>
    void menu_Closed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      KryptonContextMenu menu = (KryptonContextMenu)sender;
      menu.Closed -= new ToolStripDropDownClosedEventHandler(menu_Closed);
      MenuOpend = false;
      Clear();
    }
    /// <summary>
    /// Wraps one separator in its own item block, placed between a picker and its action row.
    /// </summary>
    KryptonContextMenuItems MakeMenuSeparator()
    {
      KryptonContextMenuItems t = new KryptonContextMenuItems();
      t.Items.Add(new KryptonContextMenuSeparator());
      return t;
    }
    /// <summary>
    /// Builds the "more details" entry with the given click handler, hiding the image column and
    /// the submenu arrow.
    /// </summary>
    KryptonContextMenuItem MakeMoreDetailsMenuItem(EventHandler handler)
    {
      KryptonContextMenuItem holder = new KryptonContextMenuItem(this.WindowManager.LocalizedText(EnumTxt.GotoMoreDetails) , handler);
      holder.ImageColumnVisible = false;
      holder.SubMenuIndicatorVisible = false;
      return holder;
    }

    #endregion -------------------------------



    #region private -------------------------------
    void mRemoveDesignButton_Click(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(EnumValues.RemoveDesignAttributes);
    }
    /// <summary>
    /// Enables the remove-design button exactly when the current design info reports Enabled; does
    /// nothing if no such button is linked.
    /// </summary>
    private void UpdateRemoveDesignButton()
    {
      if (RemoveDesignButton != null)
      {
        FrontDesignInfo specs = FrontDesignInfo.Current(this.WindowManager);
        RemoveDesignButton.Enabled = specs.Enabled;
      }
    }
    /// <summary>
    /// A new alignment item is built on each call, and each one subscribes to
    /// FrontDesignInfoChanged until it is disposed.
    /// </summary>
    KryptonContextMenuItem MakeTexAlignMenuItem()
    {
      KryptonContextMenuItem item = new TextureAligmentMenuItem(WindowManager, TrackingController);
      return item;
    }
    void ClusterColorButton_DropDown(object sender, ContextMenuArgs e)
    {
      MakeMenu(e.KryptonContextMenu);
    }

    /// <summary>
    /// Shared by both color buttons: when not suppressed, sends a Color-type design info holding
    /// the picked color, starting from FrontDesignInfo.Empty.
    /// </summary>
    void ClusterColorButton_SelectedColorChanged(object sender, ColorEventArgs e)
    {
      if (DisableNotifyColorChanged == 0)
      {
        FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
        specs.Type = TextureCategory.Color;
        specs.Color = e.Color ;
        specs.SendAndDispose(WindowManager);
      }
    }
    /// <summary>
    /// Hover preview from either color button; it is not gated by the counter, and an empty color
    /// is ignored so nothing is sent for it.
    /// </summary>
    void ClusterColorButton_TrackingColor(object sender, ColorEventArgs e)
    {
      if (e.Color == Color.Empty)
        return;
      FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
      specs.Type = TextureCategory.Color;
      specs.Color = e.Color ;
      specs.SendAndDispose(WindowManager);
    }

    #region internal image handling 

    /// <summary>
    /// Sets up the texture picker once per menu lifetime, with notifications suppressed because
    /// configuring it and setting its selection can raise SelectedImageChanged. MakePresets fills
    /// the picker's groups and outputs the provider; if it returns false the picker stays empty and
    /// unhooked. Thumbnails are 48x32 and hover images 192x128 with 8 per line, so the breadcrumb
    /// is at least 48 * 8 = 384 pixels wide.
    /// </summary>
    void MakeTextures()
    {
      // make only once
      if (mTextureImageSelect == null)
      {
        DisableNotifyColorChanged++;
        try
        {
          mTextureImageSelect = new KryptonContextMenuGroupedImageSelect();
          if (PresetsRangeGroup.MakePresets(this.WindowManager, EnumValues.FrontTexturePresetList, mTextureImageSelect.Groups, out mTextureImageProvider))
          {
            mTextureImageSelect.TrackingController = TrackingController;
            mTextureImageSelect.ShowToolTip = true;
            mTextureImageSelect.KryptonImageList = new PresetImageList(mTextureImageProvider, false);
            mTextureImageSelect.KryptonAnimImageList = new PresetImageList(mTextureImageProvider, true);
            mTextureImageSelect.KryptonImageList.ImageSize = new Size(48, 32);
            mTextureImageSelect.KryptonAnimImageList.ImageSize = new Size(192, 128);
            mTextureImageSelect.LineItems = 8;
            mTextureImageSelect.SelectedImageChanged += new EventHandler(mTextureImageSelect_SelectedImageChanged);
            mTextureImageSelect.TrackingImage += new EventHandler<ImageSelectEventArgs>(mTextureImageSelect_TrackingImage);

            mTextureImageSelect.BreakCrumb.RootItem.Image = Properties.Resources.FavRoot16 ; 
            mTextureImageSelect.BreakCrumb.RootItem.ShortText = "";

            mTextureImageSelect.BreakCrumb.MinimumSize = new Size(mTextureImageSelect.KryptonImageList.ImageSize.Width * mTextureImageSelect.LineItems, 10);
            // Applies the path recorded by the last UpdateColorButton, so the current texture is
            // already selected when the menu appears.
            UpdateTextureSelection();
          }
        }
        finally
        {
          DisableNotifyColorChanged--;
        }
      }
    }
    /// <summary>
    /// When not suppressed, maps the selected index to its preset ID and sends it as an Image-type
    /// design info in the ImagePath field.
    /// </summary>
    void mTextureImageSelect_SelectedImageChanged(object sender, EventArgs e)
    {
      if (DisableNotifyColorChanged == 0)
      {
        string id = mTextureImageProvider.IDAtIndex(mTextureImageSelect.SelectedImageIndex);
        FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
        specs.Type = TextureCategory.Image;
        specs.ImagePath = id;
        specs.SendAndDispose(WindowManager);
      }
    }
    /// <summary>
    /// Hover preview over a texture; a negative index is ignored, otherwise the preset ID is sent
    /// as an Image type just like a selection.
    /// </summary>
    void mTextureImageSelect_TrackingImage(object sender, ImageSelectEventArgs e)
    {
      if (e.ImageIndex < 0)
        return;

      string id = mTextureImageProvider.IDAtIndex(e.ImageIndex);
      FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
      specs.Type = TextureCategory.Image;
      specs.ImagePath = id;
      specs.SendAndDispose(WindowManager);
    }

    /// <summary>
    /// Does nothing while WindowManager.Parenthesis is true, or before both picker and provider
    /// exist. An empty or null path clears the selection with index -1; otherwise the index comes
    /// from the provider's IndexOfID.
    /// </summary>
    void UpdateTextureSelection()
    {
      if (WindowManager.Parenthesis)
        return;
      if (mTextureImageProvider != null && mTextureImageSelect != null)
      {
        if (String.IsNullOrEmpty(mSelectedImagePath))
          mTextureImageSelect.SelectedImageIndex = -1;
        else
          mTextureImageSelect.SelectedImageIndex = mTextureImageProvider.IndexOfID(mSelectedImagePath);
      }
    }

    /// <summary>
    /// Same one-time setup as MakeTextures, with the same sizes and suppression, but no current
    /// selection is applied to the gradient picker.
    /// </summary>
    void MakeGradiant()
    {
      // make only once
      if (mGradiantImageSelect == null)
      {
        DisableNotifyColorChanged++;
        try
        {
          mGradiantImageSelect = new KryptonContextMenuGroupedImageSelect();
          if (PresetsRangeGroup.MakePresets(this.WindowManager, EnumValues.FrontGradiantPresetList, mGradiantImageSelect.Groups, out mGradiantImageProvider))
          {
            mGradiantImageSelect.TrackingController = TrackingController;
            mGradiantImageSelect.ShowToolTip = true;
            mGradiantImageSelect.KryptonImageList = new PresetImageList(mGradiantImageProvider, false);
            mGradiantImageSelect.KryptonAnimImageList = new PresetImageList(mGradiantImageProvider, true);
            mGradiantImageSelect.KryptonImageList.ImageSize = new Size(48, 32);
            mGradiantImageSelect.KryptonAnimImageList.ImageSize = new Size(192, 128);
            mGradiantImageSelect.LineItems = 8;
            mGradiantImageSelect.SelectedImageChanged += new EventHandler(mGradiantImageSelect_SelectedImageChanged);
            mGradiantImageSelect.TrackingImage += new EventHandler<ImageSelectEventArgs>(mGradiantImageSelect_TrackingImage);

            mGradiantImageSelect.BreakCrumb.RootItem.Image = Properties.Resources.FavRoot16 ; 
            mGradiantImageSelect.BreakCrumb.RootItem.ShortText = "";

            mGradiantImageSelect.BreakCrumb.MinimumSize = new Size(mGradiantImageSelect.KryptonImageList.ImageSize.Width * mGradiantImageSelect.LineItems, 10);
          }
        }
        finally
        {
          DisableNotifyColorChanged--;
        }
      }
    }
    /// <summary>
    /// Hover preview over a gradient; a negative index is ignored, and the preset ID goes into the
    /// ID field with type LinearGradiant, not into ImagePath as textures do.
    /// </summary>
    void mGradiantImageSelect_TrackingImage(object sender, ImageSelectEventArgs e)
    {
      if (e.ImageIndex < 0)
        return;

      string id = mGradiantImageProvider.IDAtIndex(e.ImageIndex);
      FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
      specs.Type = TextureCategory.LinearGradiant;
      specs.ID = id;
      specs.SendAndDispose(WindowManager);
    }

    /// <summary>
    /// When not suppressed, sends the selected gradient preset's ID as a LinearGradiant design
    /// info.
    /// </summary>
    void mGradiantImageSelect_SelectedImageChanged(object sender, EventArgs e)
    {
      if (DisableNotifyColorChanged == 0)
      {
        string id = mGradiantImageProvider.IDAtIndex(mGradiantImageSelect.SelectedImageIndex);
        FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
        specs.Type = TextureCategory.LinearGradiant;
        specs.ID = id;
        specs.SendAndDispose(WindowManager);
      }
    }
    void UpdateGradiantSelection()
    {
      if (WindowManager.Parenthesis)
        return;
    }
    #endregion

    /// <summary>
    /// Menu item whose submenu has three alignment entries (glyph, line, block); a click sends that
    /// alignment, and the check marks follow the window manager's current alignment.
    /// </summary>
    class TextureAligmentMenuItem : KryptonContextMenuItem
    {
      KryptonContextMenuItems AlignItems;
      KryptonContextMenuItem GlyphItem;
      KryptonContextMenuItem LineItem;
      KryptonContextMenuItem BlockItem;
      WindowManager WindowManager;
      KryptonTrackingController TrackingCtl;
      /// <summary>
      /// The base text is read from wm, so wm must not be null. AutoClose is false on the item and
      /// its entries, so choosing an alignment leaves the menu open.
      /// </summary>
      public TextureAligmentMenuItem(WindowManager wm, KryptonTrackingController tc)
        : base(wm.LocalizedText(EnumTxt.AdjustTextureAligment))
      {
        this.WindowManager = wm;
        this.TrackingCtl = tc;

        this.WindowManager.FrontDesignInfoChanged += new EventHandler<NotifyArgs>(WindowManager_FrontDesignInfoChanged);
        this.ImageColumnVisible = false;
        this.SubMenuHorizontalPosition = KryptonContextMenuPositionH.Right;
        this.SubMenuVerticalPosition = KryptonContextMenuPositionV.Top;
        this.SubMenuGhosting = true;
        this.AutoClose = false;

        AlignItems = new KryptonContextMenuItems();
        GlyphItem = new KryptonContextMenuItem(wm.LocalizedText(EnumTxt.Glyph_Typograph));
        LineItem = new KryptonContextMenuItem(wm.LocalizedText(EnumTxt.Line_Typograph));
        BlockItem = new KryptonContextMenuItem(wm.LocalizedText(EnumTxt.Block_Typograph));
        GlyphItem.TrackingController = TrackingCtl;
        LineItem.TrackingController = TrackingCtl;
        BlockItem.TrackingController = TrackingCtl;
        GlyphItem.TrackedClickSimulation = true;
        LineItem.TrackedClickSimulation = true;
        BlockItem.TrackedClickSimulation = true;
        GlyphItem.AutoClose = false;
        LineItem.AutoClose = false;
        BlockItem.AutoClose = false;
        GlyphItem.Click += new EventHandler(GlyphItem_Click);
        LineItem.Click += new EventHandler(LineItem_Click);
        BlockItem.Click += new EventHandler(BlockItem_Click);

        AlignItems.Items.Add(GlyphItem);
        AlignItems.Items.Add(LineItem);
        AlignItems.Items.Add(BlockItem);

        this.Items.Add(AlignItems);

        // Sets the check marks from the current design info before the item is first shown.
        RefreshState();
      }
      /// <summary>
      /// Removes the entries' handlers and tracking controller and unsubscribes from the window
      /// manager; without this, each alignment item built by MakeMenu would stay subscribed.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
        if (disposing)
        {
          GlyphItem.TrackingController = null;
          LineItem.TrackingController = null;
          BlockItem.TrackingController = null;
          GlyphItem.Click -= new EventHandler(GlyphItem_Click);
          LineItem.Click -= new EventHandler(LineItem_Click);
          BlockItem.Click -= new EventHandler(BlockItem_Click);

          AlignItems.Dispose();
          if (this.WindowManager != null)
          {
            this.WindowManager.FrontDesignInfoChanged -= new EventHandler<NotifyArgs>(WindowManager_FrontDesignInfoChanged);
          }
          this.WindowManager = null;
          TrackingCtl = null;
        }
        base.Dispose(disposing);
      }

      void WindowManager_FrontDesignInfoChanged(object sender, NotifyArgs e)
      {
        RefreshState();
      }
      /// <summary>
      /// The glyph entry sends Column, the line entry Line and the block entry Block.
      /// </summary>
      void GlyphItem_Click(object sender, EventArgs e)
      {
        SendTextureAligment(TextureAligment.Column);
      }
      void LineItem_Click(object sender, EventArgs e)
      {
        SendTextureAligment(TextureAligment.Line);
      }
      void BlockItem_Click(object sender, EventArgs e)
      {
        SendTextureAligment(TextureAligment.Block);
      }
      /// <summary>
      /// Sends a design info whose only field set after FrontDesignInfo.Empty is the alignment.
      /// </summary>
      void SendTextureAligment(TextureAligment value)
      {
        FrontDesignInfo specs = FrontDesignInfo.Empty(this.WindowManager);
        specs.SmartTextureAligment = value;
        specs.SendAndDispose(WindowManager);
      }

      /// <summary>
      /// Check marks are cumulative: Column checks glyph only, Line checks glyph and line, Block
      /// checks all three, and any other value clears all three.
      /// </summary>
      void RefreshState()
      {
        FrontDesignInfo specs = FrontDesignInfo.Current(this.WindowManager);
        switch (specs.SmartTextureAligment)
        {
          case TextureAligment.Column:
            GlyphItem.Checked = true;
            LineItem.Checked = false;
            BlockItem.Checked = false;
            break;
          case TextureAligment.Line:
            GlyphItem.Checked = true;
            LineItem.Checked = true;
            BlockItem.Checked = false;
            break;
          case TextureAligment.Block:
            GlyphItem.Checked = true;
            LineItem.Checked = true;
            BlockItem.Checked = true;
            break;
          default:
            GlyphItem.Checked = false;
            LineItem.Checked = false;
            BlockItem.Checked = false;
            break;
        }
      }
    }
    #endregion
  }
}
