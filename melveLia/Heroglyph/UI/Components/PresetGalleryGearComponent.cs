/*
 * Binds preset images to one of three hosts: a ribbon group gallery, a standalone Krypton gallery,
 * or a grouped image select inside a context menu. It turns user picks into values sent through
 * the WindowManager. BuildGallery asks PresetsRangeGroup.MakePresets for range groups and a
 * PresetImageProvider, wraps the provider in normal and tooltip image lists, and hands them to
 * whichever host is set, with a gallery taking precedence. Hovering sends live previews wrapped in
 * start, per-step and end tracking hooks, and clicking sends the chosen preset id under DataValue.
 * StateCache keeps a built gallery per value, so CachedDataValue can switch values without
 * rebuilding.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Heroglyph.UI.Components;
using melveLia.UI.FacileCanvas;
using melveLiaIntuiUiV1;


namespace melveLia.Heroglyph.UI.Components
{
    public class PresetGalleryGearComponent : Component, IWindowManagerRef
    {
        #region private fields

        /// <summary>
        /// Created by InitializeComponent and disposed in Dispose(bool).
        /// </summary>
        private Container components;

        /// <summary>
        /// The setter removes this component from the old registry and adds it to the new one.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent;

        private WindowManager mWindowManager;

        /// <summary>
        /// When this is set, its inner gallery is the one Gallery returns, ahead of
        /// mGalleryControl.
        /// </summary>
        private KryptonRibbonGroupGallery mRibbonGalleryControl;

        private KryptonGallery mGalleryControl;

        /// <summary>
        /// Horizontal menu row holding the reset and spacer items. It is built on the first drop
        /// menu and reused afterwards.
        /// </summary>
        private KryptonContextMenuItems mExtendedMenuItems;

        private KryptonContextMenuItem mExtendedFillItem;

        private KryptonContextMenuItem mExtendedResetItem;

        /// <summary>
        /// Size used for the normal image list and the gallery's preferred item size. The tooltip
        /// list uses mToolTipImageSize instead.
        /// </summary>
        private Size mImageSize = new Size(48, 32);

        private Size mToolTipImageSize = new Size(180, 120);

        /// <summary>
        /// Single backing field for both DataValue and CachedDataValue. Only setting
        /// CachedDataValue swaps gallery states.
        /// </summary>
        private EnumValues mValue = EnumValues.Unknown;

        /// <summary>
        /// Maps an image index to a preset id. Save moves it into a State and nulls this field, so
        /// a later rebuild does not dispose it.
        /// </summary>
        private PresetImageProvider mPresetImageProvider;

        /// <summary>
        /// Image lists over the provider, at normal and tooltip size. They are replaced only when
        /// MakePresets succeeds.
        /// </summary>
        private PresetImageList NormalImageList;

        private PresetImageList ToolTipImageList;

        private KryptonContextMenuGroupedImageSelect mMenuImageSelect;

        private KryptonImageSelectRangeGroupCollection mImageSelectRangeGroupCollection;

        /// <summary>
        /// A counter rather than a flag, so nested muted sections stay muted until the outermost
        /// one ends. The selection and reset handlers send only when it is zero.
        /// </summary>
        private int DisableNotifyCount;

        private bool mResetButton;

        private EnumTxt mResetButtenText = EnumTxt.ResetAttributs;

        /// <summary>
        /// One saved State per value that was switched away from. All of them are disposed together
        /// with the component.
        /// </summary>
        private Dictionary<EnumValues, PresetGalleryGearComponent.State> StateCache = new Dictionary<EnumValues, PresetGalleryGearComponent.State>();

        /// <summary>
        /// True from the first hovered image of a tracking session until the event with a negative
        /// index that ends it.
        /// </summary>
        private bool mStartTrackingStat;

        /// <summary>
        /// Set by the first BuildGallery and never cleared. After that, UpdateGallery does nothing,
        /// RefreshGallery rebuilds, and UpdateGalleryBuildState no longer schedules anything.
        /// </summary>
        private bool Loaded;

        private ParenthesisModifyMode mParenthesisModify;

        /// <summary>
        /// When true, the first build is queued on the window manager's idle one-shot event, so no
        /// explicit UpdateGallery call is needed.
        /// </summary>
        private bool mAutoBuildGallery = true;

        #endregion

        #region Public-Methods
        public PresetGalleryGearComponent()
        {
            InitializeComponent();
            Disposed += new EventHandler(PresetGalleryBuilderComponent_Disposed);
        }

        /// <summary>
        /// Adding itself to the container ties this component's disposal to the container's.
        /// </summary>
        public PresetGalleryGearComponent(IContainer container)
        {

            container.Add(this);

            InitializeComponent();

            Disposed += new EventHandler(PresetGalleryBuilderComponent_Disposed);
        }

        /// <summary>
        /// Releases the owned objects. Assigning null to the host and manager properties runs their
        /// setters, which unhook the events those setters attached.
        /// </summary>
        private void PresetGalleryBuilderComponent_Disposed(object sender, EventArgs e)
        {
            if (mExtendedResetItem != null)
                mExtendedResetItem.Click -= new EventHandler(ExtendedResetItem_Click);

            if (mExtendedMenuItems != null)
                mExtendedMenuItems.Dispose();


            if (mPresetImageProvider != null)
                mPresetImageProvider.Dispose();

            if (NormalImageList != null)
                NormalImageList.Dispose();

            if (ToolTipImageList != null)
                ToolTipImageList.Dispose();

            foreach (var item in StateCache)
                item.Value.Dispose();

            StateCache.Clear();

            if (ImageSelectRangeGroupCollection != null)
                ImageSelectRangeGroupCollection.Dispose();

            RibbonGalleryControl = null;
            MenuImageSelect = null;
            WindowManagerComponent = null;
            WindowManager = null;

        }

        /// <summary>
        /// Returns the ribbon's inner gallery if a ribbon host is set, else the standalone gallery,
        /// else null. A null result sends BuildGallery, Save and Restore down the menu image select
        /// path.
        /// </summary>
        private KryptonGallery Gallery
        {
            [DebuggerStepThrough]
            get
            {
                if (RibbonGalleryControl != null)
                    return RibbonGalleryControl.Gallery;
                if (GalleryControl != null)
                    return GalleryControl;
                return null;
            }
        }

        /// <summary>
        /// Detaches the old ribbon host first, clearing its image list and removing the three
        /// handlers, and then attaches the new one. Delegate equality on target and method lets the
        /// freshly created handlers remove the earlier subscriptions.
        /// </summary>
        public KryptonRibbonGroupGallery RibbonGalleryControl
        {
            [DebuggerStepThrough]
            get { return mRibbonGalleryControl; }
            set
            {
                if (mRibbonGalleryControl != null)
                {
                    mRibbonGalleryControl.ImageList = null;
                    mRibbonGalleryControl.SelectedIndexChanged -= new EventHandler(Gallery_SelectedIndexChanged);
                    mRibbonGalleryControl.TrackingImage -= new EventHandler<ImageSelectEventArgs>(Gallery_TrackingImage);
                    mRibbonGalleryControl.Gallery.GalleryDropMenu -= new EventHandler<GalleryDropMenuEventArgs>(Gallery_DropMenu);

                }
                mRibbonGalleryControl = value;

                if (mRibbonGalleryControl != null)
                {
                    mRibbonGalleryControl.SelectedIndexChanged += new EventHandler(Gallery_SelectedIndexChanged);
                    mRibbonGalleryControl.TrackingImage += new EventHandler<ImageSelectEventArgs>(Gallery_TrackingImage);
                    mRibbonGalleryControl.Gallery.GalleryDropMenu += new EventHandler<GalleryDropMenuEventArgs>(Gallery_DropMenu);
                }
            }
        }

        /// <summary>
        /// Uses the same detach-then-attach sequence as RibbonGalleryControl, for a standalone
        /// gallery.
        /// </summary>
        public KryptonGallery GalleryControl
        {
            [DebuggerStepThrough]
            get { return mGalleryControl; }
            set
            {
                if (mGalleryControl != null)
                {
                    mGalleryControl.ImageList = null;
                    mGalleryControl.SelectedIndexChanged -= new EventHandler(Gallery_SelectedIndexChanged);
                    mGalleryControl.TrackingImage -= new EventHandler<ImageSelectEventArgs>(Gallery_TrackingImage);
                    mGalleryControl.GalleryDropMenu -= new EventHandler<GalleryDropMenuEventArgs>(Gallery_DropMenu);
                }
                mGalleryControl = value;

                if (mGalleryControl != null)
                {
                    mGalleryControl.SelectedIndexChanged += new EventHandler(Gallery_SelectedIndexChanged);
                    mGalleryControl.TrackingImage += new EventHandler<ImageSelectEventArgs>(Gallery_TrackingImage);
                    mGalleryControl.GalleryDropMenu += new EventHandler<GalleryDropMenuEventArgs>(Gallery_DropMenu);
                }
            }
        }

        /// <summary>
        /// Moves the selection and tracking handlers from the old menu image select to the new one.
        /// </summary>
        public KryptonContextMenuGroupedImageSelect MenuImageSelect
        {
            [DebuggerStepThrough]
            get { return mMenuImageSelect; }
            set
            {
                if (mMenuImageSelect != null)
                {
                    mMenuImageSelect.SelectedImageChanged -= new EventHandler(MenuImageSelect_SelectedImageChanged);
                    mMenuImageSelect.TrackingImage -= new EventHandler<ImageSelectEventArgs>(MenuImageSelect_TrackingImage);
                }
                mMenuImageSelect = value;

                if (mMenuImageSelect != null)
                {
                    mMenuImageSelect.SelectedImageChanged += new EventHandler(MenuImageSelect_SelectedImageChanged);
                    mMenuImageSelect.TrackingImage += new EventHandler<ImageSelectEventArgs>(MenuImageSelect_TrackingImage);
                }
            }
        }

        /// <summary>
        /// Key under which presets are built and selections are sent. Setting it neither saves
        /// state nor rebuilds the gallery.
        /// </summary>
        [DefaultValue(typeof(EnumValues), "Unknown")]
        public EnumValues DataValue
        {
            [DebuggerStepThrough]
            get { return mValue; }
            set
            {
                mValue = value;
            }
        }

        /// <summary>
        /// Setting goes through SetCachedDataValueCore, which snapshots the current gallery under
        /// the old value before switching.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EnumValues CachedDataValue
        {
            [DebuggerStepThrough]
            get
            {
                return mValue;
            }
            set
            {
                SetCachedDataValueCore(value);
            }
        }

        [DefaultValue(typeof(Size), "48;32")]
        public Size ImageSize
        {
            [DebuggerStepThrough]
            get { return mImageSize; }
            set
            {
                mImageSize = value;
            }
        }

        [DefaultValue(typeof(Size), "180;120")]
        public Size ToolTipImageSize
        {
            [DebuggerStepThrough]
            get { return mToolTipImageSize; }
            set
            {
                mToolTipImageSize = value;
            }
        }

        /// <summary>
        /// Read only in Gallery_DropMenu, where it decides whether the reset row is appended.
        /// </summary>
        [Description("Buttom zum Reseten der Werte anzeigen")]
        [DefaultValue(false)]
        public bool ResetButtonVisible
        {
            [DebuggerStepThrough]
            get { return mResetButton; }
            set
            {
                mResetButton = value;
            }
        }

        /// <summary>
        /// Localized once, when the reset item is first created. Later changes do not reach an item
        /// that already exists.
        /// </summary>
        [Description("Text des Reset-Buttons")]
        [DefaultValue(typeof(EnumTxt), "ResetAttributs")]
        public EnumTxt ResetButtenText
        {
            [DebuggerStepThrough]
            get { return mResetButtenText; }
            set
            {
                mResetButtenText = value;
            }
        }


        /// <summary>
        /// Chooses which locator and cursor messages OnStartTracking and OnTracking send. Modes
        /// without a case send nothing.
        /// </summary>
        [DefaultValue(typeof(ParenthesisModifyMode), "Unknown")]
        [Description("Festlegen, wie z.B. Locator bzw. Timecursor während dem Tracking beeinflusst werden")]
        [Browsable(true)]
        public ParenthesisModifyMode ParenthesisMode
        {
            [DebuggerStepThrough]
            get { return mParenthesisModify; }
            set
            {
                mParenthesisModify = value;
            }
        }


        /// <summary>
        /// A change re-evaluates the idle subscription, which only has an effect before the first
        /// build.
        /// </summary>
        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        public bool AutoBuildGallery
        {
            [DebuggerStepThrough]
            get { return mAutoBuildGallery; }
            set
            {
                if (mAutoBuildGallery != value)
                {
                    mAutoBuildGallery = value;
                    UpdateGalleryBuildState();
                }
            }
        }

        /// <summary>
        /// Order matters. The old manager is unhooked and the provider disposed before
        /// OnWindowManagerUninstall runs. The new manager gets OnWindowManagerInstall before the
        /// status subscription and build scheduling, so a subclass can set its value first.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get { return mWindowManager; }
            set
            {

                if (mWindowManager != null)
                {
                    mWindowManager.ProjectStatusChanged -= new EventHandler<NotifyArgs>(WindowManager_ProjectStatusChanged);
                    this.PresetImageProvider = null;
                    OnWindowManagerUninstall(mWindowManager);
                }

                mWindowManager = value;

                if (mWindowManager != null)
                {
                    OnWindowManagerInstall(mWindowManager);
                    mWindowManager.ProjectStatusChanged += new EventHandler<NotifyArgs>(WindowManager_ProjectStatusChanged);
                    UpdateGalleryBuildState();
                }
            }
        }

        public WindowManagerComponent WindowManagerComponent
        {
            [DebuggerStepThrough]
            get { return mWindowManagerComponent; }
            set
            {
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        /// <summary>
        /// Prefers the ribbon host's controller, then the menu select's. A standalone gallery on
        /// its own yields null, which changes how Gallery_TrackingImage behaves.
        /// </summary>
        private KryptonTrackingController TrackingController
        {
            [DebuggerStepThrough]
            get
            {
                if (mRibbonGalleryControl != null)
                    return mRibbonGalleryControl.TrackingController;

                if (mMenuImageSelect != null)
                    return mMenuImageSelect.TrackingController;

                return null;
            }
        }

        /// <summary>
        /// MakePresets compares its target with this collection and skips rebuilding when both are
        /// the same object.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public KryptonImageSelectRangeGroupCollection ImageSelectRangeGroupCollection
        {
            [DebuggerStepThrough]
            get
            {
                return mImageSelectRangeGroupCollection;
            }
            set
            {
                if (mImageSelectRangeGroupCollection != value)
                {

                    mImageSelectRangeGroupCollection = value;
                }
            }
        }
        /// <summary>
        /// Disposes the previous provider when it is replaced, and builds the gallery when a
        /// non-null one is assigned. MakePresets writes the field through an out parameter, so
        /// rebuilding does not re-enter this setter.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PresetImageProvider PresetImageProvider
        {
            [DebuggerStepThrough]
            get
            {
                return mPresetImageProvider;
            }
            set
            {
                if (mPresetImageProvider != value)
                {
                    if (mPresetImageProvider != null)
                        mPresetImageProvider.Dispose();

                    mPresetImageProvider = value;

                    if (mPresetImageProvider != null)
                        BuildGallery();
                }
            }
        }

        /// <summary>
        /// Clears the highlight with notifications muted, so Gallery_SelectedIndexChanged sends
        /// nothing. The finally block keeps the counter balanced if the assignment throws.
        /// </summary>
        public void DeselectGalleryItem()
        {
            if (WindowManager == null)
                return;
            try
            {
                DisableNotifyCount++;

                if (Gallery != null)
                    Gallery.SelectedIndex = -1;

            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Only performs the first build; later rebuilds go through RefreshGallery.
        /// </summary>
        public void UpdateGallery()
        {
            if (!Loaded)
                BuildGallery(); //Initial gallery aufbauen
        }


        #endregion


        #region Private-Methoden

        /// <summary>
        /// Returns whether a provider is available for the host's groups. When outputRangeGroups is
        /// the stored collection, nothing is rebuilt. Otherwise the current provider is disposed
        /// and the groups are cleared. PresetsRangeGroup.MakePresets then refills them and the
        /// provider field for DataValue.
        /// </summary>
        private bool MakePresets(KryptonImageSelectRangeGroupCollection outputRangeGroups)
        {
            if (ImageSelectRangeGroupCollection == outputRangeGroups)
                return mPresetImageProvider != null;

            PresetImageProvider = null;
            outputRangeGroups.Clear();

            if (PresetsRangeGroup.MakePresets(WindowManager, DataValue, outputRangeGroups, out mPresetImageProvider))
                return true;
            return false;
        }


        /// <summary>
        /// Does nothing without a window manager. Loaded is set before building, so a failed build
        /// still counts as the initial one. New image lists are created only when MakePresets
        /// succeeds; otherwise the previous lists are handed to the host again.
        /// </summary>
        private void BuildGallery()
        {
            if (WindowManager == null)
                return;

            Loaded = true;
            try
            {
                DisableNotifyCount++;

                if (Gallery != null)
                {

                    if (MakePresets(Gallery.DropRangeGroups))
                    {
                        NormalImageList = new PresetImageList(mPresetImageProvider, false);
                        ToolTipImageList = new PresetImageList(mPresetImageProvider, true);
                        NormalImageList.ImageSize = ImageSize;
                        ToolTipImageList.ImageSize = ToolTipImageSize;
                    }

                    Gallery.KryptonImageList = NormalImageList;
                    Gallery.KryptonAnimImageList = ToolTipImageList;
                    Gallery.PreferredItemSize = ImageSize;
                }
                else if (MenuImageSelect != null)
                {
                    if (MakePresets(MenuImageSelect.Groups))
                    {
                        NormalImageList = new PresetImageList(mPresetImageProvider, false);
                        ToolTipImageList = new PresetImageList(mPresetImageProvider, true);
                        NormalImageList.ImageSize = ImageSize;
                        ToolTipImageList.ImageSize = ToolTipImageSize;
                    }

                    MenuImageSelect.KryptonImageList = NormalImageList;
                    MenuImageSelect.KryptonAnimImageList = ToolTipImageList;
                    // The label is localized through the window manager and followed by a colon.
                    MenuImageSelect.ComboboxLabel = WindowManager.LocalizedText(EnumTxt.Presets) + ":";
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Rebuilds for the current DataValue only after the first build. Before that, the deferred
        /// first build picks up the new value.
        /// </summary>
        protected void RefreshGallery()
        {
            if (Loaded)
                BuildGallery();
        }

        private void mWindowManager_IdelOneShot(object sender, NotifyArgs e)
        {
            UpdateGallery();
        }

        private void WindowManager_ProjectStatusChanged(object sender, NotifyArgs e)
        {
        }

        #region MenuEvents

        /// <summary>
        /// Ignores programmatic changes and changes made while the window manager reports
        /// Parenthesis. A selected index is turned into a preset id by the provider and sent as the
        /// "id" string of a new value under DataValue. Index -1 from a deselection sends nothing.
        /// </summary>
        private void Gallery_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (!WindowManager.Parenthesis))
            {
                int i = Gallery.SelectedIndex;
                if (i >= 0)
                {
                    if (mPresetImageProvider != null)
                    {
                        IGenomeValue value = WindowManager.MakeValue();
                        value.SetString("id", mPresetImageProvider.IDAtIndex(i));
                        WindowManager.SendAndDisposeValue(DataValue, value);
                    }
                }
            }
        }

        /// <summary>
        /// An index of 0 or more means an image is hovered; a negative index means hovering ended.
        /// Without a tracking controller, only provider caching is switched on and no preview is
        /// sent. With one, the first hovered image runs both start hooks, and every hover then runs
        /// OnTracking and sends that image's id. Ending calls the end hooks once and resets the
        /// session flag, so the next hover starts a new session.
        /// </summary>
        private void Gallery_TrackingImage(object sender, ImageSelectEventArgs e)
        {
            if (WindowManager == null)
                return;

            if (e.ImageIndex >= 0)
            {
                if (mPresetImageProvider != null)
                {
                    if (TrackingController == null)
                    {
                        OnPrivateStartTracking();
                        mStartTrackingStat = true;
                        return;
                    }

                    if (!mStartTrackingStat)
                    {
                        OnPrivateStartTracking();
                        OnStartTracking();
                        mStartTrackingStat = true;
                    }

                    OnTracking();
                    IGenomeValue value = WindowManager.MakeValue();
                    value.SetString("id", mPresetImageProvider.IDAtIndex(e.ImageIndex));
                    WindowManager.SendAndDisposeValue(DataValue, value);
                }

            }
            else
            {
                if (mStartTrackingStat)
                {
                    OnEndTracking();
                    OnPrivateEndTracking();
                    mStartTrackingStat = false;
                }
            }
        }

        /// <summary>
        /// The reset row is built on the first drop and kept. Each opening menu gets a separator
        /// and that row only when ResetButtonVisible is true.
        /// </summary>
        private void Gallery_DropMenu(object sender, GalleryDropMenuEventArgs e)
        {
            if (mExtendedMenuItems == null)
            {
                mExtendedMenuItems = new KryptonContextMenuItems();
                mExtendedMenuItems.Orientation = Orientation.Horizontal;
                mExtendedMenuItems.ImageColumn = false;

                // Disabled single-space item that fills the row next to the reset item.
                mExtendedFillItem = new KryptonContextMenuItem(" ");
                mExtendedFillItem.Enabled = false;

                mExtendedResetItem = new KryptonContextMenuItem(WindowManager.LocalizedText(ResetButtenText));
                mExtendedResetItem.Image = Properties.Resources.ClipboardDelete16;
                mExtendedResetItem.SubMenuIndicatorVisible = false;
                mExtendedMenuItems.Items.Add(mExtendedResetItem);

                mExtendedMenuItems.Items.Add(mExtendedFillItem);


                // Shares the host's tracking controller so the click is raised through tracked
                // click simulation.
                mExtendedResetItem.TrackingController = TrackingController;
                mExtendedResetItem.TrackedClickSimulation = true;
                mExtendedResetItem.Click += new EventHandler(ExtendedResetItem_Click);

            }
            if (ResetButtonVisible)
            {
                e.KryptonContextMenu.Items.Add(new KryptonContextMenuSeparator());
                e.KryptonContextMenu.Items.Add(mExtendedMenuItems);
            }

        }

        /// <summary>
        /// Sends "%" as the id instead of a preset id, under the same DataValue, and is muted like
        /// the selection handlers.
        /// </summary>
        private void ExtendedResetItem_Click(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                IGenomeValue value = WindowManager.MakeValue();
                value.SetString("id", "%");
                WindowManager.SendAndDisposeValue(DataValue, value);

            }
        }




        /// <summary>
        /// Mirrors Gallery_TrackingImage, except that without a tracking controller it returns
        /// before touching caching, so no session starts.
        /// </summary>
        private void MenuImageSelect_TrackingImage(object sender, ImageSelectEventArgs e)
        {
            if (WindowManager == null)
                return;

            if (e.ImageIndex >= 0)
            {
                if (mPresetImageProvider != null)
                {
                    if (mMenuImageSelect.TrackingController == null)
                    {
                        return;
                    }

                    if (!mStartTrackingStat)
                    {
                        OnPrivateStartTracking();
                        OnStartTracking();
                        mStartTrackingStat = true;
                    }

                    OnTracking();
                    IGenomeValue value = WindowManager.MakeValue();
                    value.SetString("id", mPresetImageProvider.IDAtIndex(e.ImageIndex));
                    WindowManager.SendAndDisposeValue(DataValue, value);
                }
            }
            else
            {
                if (mStartTrackingStat)
                {
                    OnEndTracking();
                    OnPrivateEndTracking();
                    mStartTrackingStat = false;
                }
            }
        }

        /// <summary>
        /// Unlike Gallery_SelectedIndexChanged, this handler does not check
        /// WindowManager.Parenthesis.
        /// </summary>
        private void MenuImageSelect_SelectedImageChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                int i = mMenuImageSelect.SelectedImageIndex;
                if (i >= 0)
                {
                    if (mPresetImageProvider != null)
                    {
                        IGenomeValue value = WindowManager.MakeValue();
                        value.SetString("id", mPresetImageProvider.IDAtIndex(i));
                        WindowManager.SendAndDisposeValue(DataValue, value);
                    }
                }
            }
        }

        #endregion



        /// <summary>
        /// Example: DataValue is A and newValue is B. The current gallery is saved as
        /// StateCache[A], and any earlier entry is removed first so Add does not throw on a
        /// duplicate key. If B was cached, Restore brings back its groups, images and DataValue.
        /// Otherwise DataValue becomes B and RefreshGallery rebuilds if the gallery is already
        /// loaded. Setting the current value does nothing.
        /// </summary>
        private void SetCachedDataValueCore(EnumValues newValue)
        {
            if (newValue != DataValue)
            {
                if (StateCache.ContainsKey(DataValue))
                {
                    StateCache.Remove(DataValue);
                }

                StateCache.Add(DataValue, Save());

                if (StateCache.ContainsKey(newValue))
                {
                    Restore(StateCache[newValue]);
                }
                else
                {
                    DataValue = newValue;
                    RefreshGallery();
                }
            }
        }


        /// <summary>
        /// Moves ownership of the provider into the snapshot and nulls the field, so the next
        /// MakePresets does not dispose it; the image lists stay shared. Groups are copied into a
        /// new collection, so clearing the host afterwards leaves the snapshot intact. Only the
        /// gallery path records a selected index; the menu path keeps -1.
        /// </summary>
        public State Save()
        {
            State someState = new State();

            someState.PresetImageProvider = mPresetImageProvider;
            mPresetImageProvider = null;

            someState.NormalImageList = NormalImageList;
            someState.ToolTipImageList = ToolTipImageList;
            someState.DataValue = DataValue;


            someState.GroupCollection = new KryptonImageSelectRangeGroupCollection();
            someState.SelectedIndex = -1;

            if (Gallery != null)
            {
                someState.GroupCollection.AddRange(Gallery.DropRangeGroups.ToArray());
                someState.SelectedIndex = Gallery.SelectedIndex;
            }
            else if (MenuImageSelect != null)
            {
                someState.GroupCollection.AddRange(MenuImageSelect.Groups.ToArray());
            }

            return someState;
        }

        /// <summary>
        /// Notifications are muted so that restoring the selected index sends no value. Fields are
        /// assigned directly, bypassing the PresetImageProvider setter and its rebuild.
        /// </summary>
        public void Restore(State sta)
        {
            try
            {
                DisableNotifyCount++;

                if (Gallery != null)
                    Gallery.DropRangeGroups.Clear();

                mPresetImageProvider = sta.PresetImageProvider;
                NormalImageList = sta.NormalImageList;
                ToolTipImageList = sta.ToolTipImageList;
                DataValue = sta.DataValue;

                if (Gallery != null)
                {
                    Gallery.DropRangeGroups.AddRange(sta.GroupCollection.ToArray());
                    Gallery.SelectedIndex = sta.SelectedIndex;
                    Gallery.KryptonImageList = NormalImageList;
                    Gallery.KryptonAnimImageList = ToolTipImageList;
                    Gallery.PreferredItemSize = ImageSize;
                }
                else if (MenuImageSelect != null)
                {
                    MenuImageSelect.Groups.Clear();
                    MenuImageSelect.Groups.AddRange(sta.GroupCollection.ToArray());
                    MenuImageSelect.KryptonImageList = NormalImageList;
                    MenuImageSelect.KryptonAnimImageList = ToolTipImageList;
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Removing before adding keeps at most one idle subscription, however often this runs.
        /// Nothing is scheduled after the first build or without a manager.
        /// </summary>
        private void UpdateGalleryBuildState()
        {
            if (!Loaded && mWindowManager != null)
            {
                mWindowManager.IdelOneShot -= new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);
                if (AutoBuildGallery)
                    mWindowManager.IdelOneShot += new EventHandler<NotifyArgs>(mWindowManager_IdelOneShot);

            }
        }

        #endregion

        #region InitializeComponent
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
        #endregion

        #region Virtual-Methods

        /// <summary>
        /// Caching stays on for the whole hover session and is turned off and cleared when the
        /// session ends.
        /// </summary>
        private void OnPrivateStartTracking()
        {
            mPresetImageProvider.Caching = true;
        }

        private void OnPrivateEndTracking()
        {
            mPresetImageProvider.Caching = false;
            mPresetImageProvider.ClearCache();
        }

        /// <summary>
        /// Called from the WindowManager setter after the new manager is stored and before this
        /// class subscribes its own handler.
        /// </summary>
        protected virtual void OnWindowManagerInstall(WindowManager wm)
        {
        }

        /// <summary>
        /// Called after the old manager's status handler and provider are released, while
        /// mWindowManager still refers to that manager.
        /// </summary>
        protected virtual void OnWindowManagerUninstall(WindowManager wm)
        {
        }

        /// <summary>
        /// Runs once per hover session that has a tracking controller. Effectdatas sends an
        /// undoable FX locator and a Playback cursor. Designdatas sends an undoable InnerPiece
        /// locator and a ToPieceIfStoped cursor.
        /// </summary>
        protected virtual void OnStartTracking()
        {

            switch (ParenthesisMode)
            {
                case ParenthesisModifyMode.Effectdatas:

                    {
                        var loc = TimeLocator.Empty(WindowManager);
                        loc.Duty = TimeLocator.EnumDuty.FX;
                        loc.UndoAble = true;
                        loc.SendAndDispose(WindowManager);

                        var cur = TimeCursor.Empty(WindowManager);
                        cur.Duty = TimeCursor.EnumDuty.Playback;
                        cur.UndoAble = true;
                        cur.SendAndDispose(WindowManager);

                        break;
                    }
                case ParenthesisModifyMode.Designdatas:

                    {
                        var loc = TimeLocator.Empty(WindowManager);
                        loc.Duty = TimeLocator.EnumDuty.InnerPiece;
                        loc.UndoAble = true;
                        loc.SendAndDispose(WindowManager);

                        var ca = TimeCursor.Empty(WindowManager);
                        ca.Duty = TimeCursor.EnumDuty.ToPieceIfStoped;
                        ca.UndoAble = true;
                        ca.SendAndDispose(WindowManager);

                        break;
                    }
            }
        }

        protected virtual void OnEndTracking()
        {
        }

        /// <summary>
        /// Runs before each preview value is sent. For Effectdatas it moves the cursor to the
        /// window manager's current locator start time and resends the FX locator as not undoable.
        /// Other modes send nothing.
        /// </summary>
        protected virtual void OnTracking()
        {
            switch (ParenthesisMode)
            {
                case ParenthesisModifyMode.Effectdatas:
                    {
                        var cur = TimeCursor.Empty(WindowManager);
                        cur.Time = WindowManager.TimeLocator.StartTime;
                        cur.SendAndDispose(WindowManager);

                        var loc = TimeLocator.Empty(WindowManager);
                        loc.Duty = TimeLocator.EnumDuty.FX;
                        loc.UndoAble = false;
                        loc.SendAndDispose(WindowManager);

                        break;
                    }
            }

        }

        #endregion



        /// <summary>
        /// Snapshot of one value's gallery that owns its provider. Dispose disposes the provider
        /// and clears the groups, but only drops its references to the image lists.
        /// </summary>
        public sealed class State : IDisposable
        {
            internal PresetImageProvider PresetImageProvider;

            internal PresetImageList NormalImageList;

            internal PresetImageList ToolTipImageList;

            internal EnumValues DataValue;

            internal KryptonImageSelectRangeGroupCollection GroupCollection;

            /// <summary>
            /// Stays -1 when the snapshot was taken from a menu image select.
            /// </summary>
            internal int SelectedIndex;



            public void Dispose()
            {
                NormalImageList = null;
                ToolTipImageList = null;
                if (PresetImageProvider != null)
                {
                    PresetImageProvider.Dispose();
                    PresetImageProvider = null;
                }
                if (GroupCollection != null)
                {
                    GroupCollection.Clear();
                }
            }

        }

    }
}
