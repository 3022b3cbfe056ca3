/*
 * Connects a drop-down image-select button to a set of presets drawn from a window manager value,
 * and reports selection and hover tracking as events. Setting DropButton, Preset or WindowManager
 * reloads the presets whenever all three are usable, building a shared image provider plus normal
 * and tooltip image lists. Selection changes from the button raise SelectedPresetChanged unless a
 * reload or programmatic selection has raised DisableNotifyCount. Hovering over images drives a
 * start, track and end sequence that turns provider caching on and off. When Parenthesis is on, a
 * tracking controller is attached to the button and the reset item.
 */
using System;
using System.Collections.Generic;

using ComponentFactory.Krypton.Toolkit;
using System.ComponentModel;
using melveLia.UI;
using System.Windows.Forms;
using System.Drawing;
using melveLiaIntuiUiV1;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Workspace;

namespace melveLia.Heroglyph.UI.Components {
    public class PresetDropButtonGearComponent : Component, IWindowManagerRef
    {
        /// <summary>
        /// Registered with through Add and Remove in the WindowManagerComponent setter.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;
        /// <summary>
        /// Owned here and disposed in ClearImageProviderAndLists. Both image lists read from it,
        /// and SelectedPreset and TrackingPreset map indexes to IDs through it.
        /// </summary>
        private PresetImageProvider imageProvider;
        private PresetImageList normalImageList;
        private PresetImageList tooltipImageList;
        private KryptonImageSelectDropButton mDropButton;

        private Size mNormalImageSize = new Size(32, 32);
        private Size mTooltipImageSize = new Size(120, 120);
        /// <summary>
        /// Group holding the range of IDs added through AddFileName. It is null until the first
        /// such add after each reload.
        /// </summary>
        private KryptonImageSelectRangeGroup ExtendedRangeGroup;
        /// <summary>
        /// Nesting counter rather than a flag, so inner and outer suppressions can overlap.
        /// SelectedPresetChanged is raised only while it is zero.
        /// </summary>
        private int DisableNotifyCount;
        /// <summary>
        /// Set after the first load attempt, whether or not presets were built. AutoLoadPresets
        /// uses it to avoid reloading.
        /// </summary>
        private bool PresetsLoaded;
        private bool mParenthesis;
        private bool mResetButton;
        private bool mTrackingStat;
        private bool mPresetsChached = true;
        /// <summary>
        /// Holds -1 whenever no hover tracking is active.
        /// </summary>
        private int mTrackingImageIndex = -1;
        private EnumValues mPreset;
        private KryptonContextMenuItems mExtendedMenuItems;
        private KryptonContextMenuItem mExtendedFillItem;
        private KryptonContextMenuItem mExtendedResetItem;
        private KryptonContextMenuSeparator mExtendedSeparatorItem;
        private EnumTxt mResetButtenText = EnumTxt.ResetAttributs;
        private ParenthesisModifyMode mParenthesisModify;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent must run first because it creates mTrackingController, which the
        /// WindowManager setter and UpdateParenthesis use.
        /// </summary>
        public PresetDropButtonGearComponent()
        {
            InitializeComponent();
            Init();
        }


        public PresetDropButtonGearComponent(IContainer container)
        {
            // Adding to the container means disposing the container also disposes this component,
            // which raises Disposed and runs the cleanup handler.
            container.Add(this);
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Runs once, on Disposed, and releases everything this component attached to other
        /// objects.
        /// </summary>
        private void PresetDropButtonGearComponent_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= new System.EventHandler(this.PresetDropButtonGearComponent_Disposed);
            // This must run before DropButton is cleared, because ImageSelect reads through
            // DropButton to detach the image lists from it.
            ClearImageProviderAndLists();
            // Going through the property uninstalls the handlers and menu items from the button.
            // The LoadPresets call inside the setter then does nothing, because the button is
            // null.
            DropButton = null;
            
            if (mExtendedMenuItems != null)
                mExtendedMenuItems.Dispose();
            if (mExtendedResetItem != null)
            {
                mExtendedResetItem.Click-=new EventHandler(mExtendedResetItem_Click);
                mExtendedResetItem.Dispose();
            }

            mExtendedMenuItems = null;
            mExtendedResetItem = null;
            // Going through the setter also clears the tracking controller's WindowManager.
            WindowManager = null;
            WindowManagerComponent = null;
            // Clearing the events drops every subscriber reference held by this component.
            SelectedPresetChanged = null;
            StartTracking = null;
            EndTracking = null;
            Tracking = null;
        }

        
        /// <summary>
        /// Builds the extra menu row that InstallDropButton later appends to every button's context
        /// menu: a reset item followed by a disabled blank filler item, laid out horizontally
        /// without an image column.
        /// </summary>
        private void Init()
        {
            this.Disposed+=new EventHandler(PresetDropButtonGearComponent_Disposed);
            mExtendedMenuItems = new KryptonContextMenuItems();
            mExtendedMenuItems.Orientation = Orientation.Horizontal;
            mExtendedMenuItems.ImageColumn = false;
            mExtendedSeparatorItem = new KryptonContextMenuSeparator();

            mExtendedFillItem = new KryptonContextMenuItem(" ");
            mExtendedFillItem.Enabled = false;
            mExtendedResetItem = new KryptonContextMenuItem();
            mExtendedResetItem.Image = global::melveLia.Heroglyph.UI.Properties.Resources.ClipboardDelete16;
            mExtendedResetItem.SubMenuIndicatorVisible = false;
            
            // Clicking reset clears the selection. The button's SelectedImageChanged then raises
            // SelectedPresetChanged, as long as notifications are not suppressed.
            mExtendedResetItem.Click += new EventHandler(mExtendedResetItem_Click);
            mExtendedMenuItems.Items.Add(mExtendedResetItem);
            mExtendedMenuItems.Items.Add(mExtendedFillItem);
        }

        public event EventHandler SelectedPresetChanged;
        public event EventHandler StartTracking;
        public event EventHandler EndTracking;
        public event EventHandler Tracking;

        public virtual void OnTracking(EventArgs e)
        {
            if (Tracking != null)
                Tracking(this, e);
        }

        public virtual void OnEndTracking(EventArgs e)
        {
            if (EndTracking != null)
                EndTracking(this, e);
        }

        public virtual void OnStartTracking(EventArgs e)
        {
            if (StartTracking != null)
                StartTracking(this, e);
        }

        public virtual void OnSelectedPresetChanged(EventArgs e)
        {
            if (SelectedPresetChanged != null)
                SelectedPresetChanged(this, e);
        }

        [Category("Definition")]
        public KryptonImageSelectDropButton DropButton
        {
            // Changing the button moves the handlers and extra menu items from the old button to
            // the new one. Presets are then reloaded for the new button.
            get { return mDropButton; }
            set
            {
                if (mDropButton != null)
                    UninstallDropButton();
                mDropButton = value;
                if (mDropButton != null)
                    InstallDropButton();
                LoadPresets();
            }
        }

        [DefaultValue(EnumValues.Unknown)]
        public EnumValues Preset
        {
            get { return mPreset; }
            set
            {
                // Only a real change triggers a reload. Setting the same value again costs
                // nothing.
                if (mPreset != value)
                {
                    mPreset = value;
                    LoadPresets();
                }
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int SelectedImageIndex
        {
            // Returns -1 when no button is attached. The setter does nothing in that case.
            get
            {
                if (DropButton == null)
                    return -1;
                return DropButton.SelectedImageIndex;
            }
            set
            {
                if (DropButton != null)
                    DropButton.SelectedImageIndex = value;
            }
        }

        [Browsable(false)]
        public int TrackingImageIndex
        {
            get { return mTrackingImageIndex; }
        }

        [Browsable(false)]
        public bool TrackingStat
        {
            get { return mTrackingStat; }
        }

        /// <summary>
        /// Returns null without a button. LoadPresetsFrom and AddFileName use it without checking,
        /// and rely on the button being present.
        /// </summary>
        [Browsable(false)]
        public KryptonContextMenuGroupedImageSelect ImageSelect
        {
            get
            {
                if (DropButton == null)
                    return null;
                return DropButton.ImageSelect;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string SelectedPreset
        {
            // Returns the empty string when there is no provider or the index is out of range,
            // including -1 for no selection.
            get
            {
                if (this.imageProvider != null)
                {
                    int index = this.SelectedImageIndex;
                    if ((index >= 0) && (index < this.imageProvider.Count))
                    {
                        return this.imageProvider.IDAtIndex(index);
                    }
                }
                return "";
            }
            set
            {
                // While parenthesis tracking is on both here and in the WindowManager, outside
                // assignments are ignored.
                if ((this.WindowManager != null) && this.Parenthesis && this.WindowManager.Parenthesis)
                {
                    return;
                }
                if (string.IsNullOrEmpty(value) || (this.imageProvider == null))
                {
                    this.SelectedImageIndex = -1;
                    return;
                }
                // A dot after the first character marks the value as a path. It is added to the
                // provider first, so the search below can find it.
                if (value.IndexOf('.') > 0)
                {
                    this.AddFileName(value);
                }

                // Searches backward from Count. If no ID matches, the loop runs out at -1, which
                // clears the selection. Example: with IDs "a","b","c" and value "b", the index
                // moves 3 to 2 ("c") to 1, where it stops, and 1 is selected.
                int index = imageProvider.Count;
                while (--index >= 0)
                {
                    if (imageProvider.IDAtIndex(index) == value)
                        break;
                }
                try
                {
                    // Selection made through this property never raises SelectedPresetChanged. The
                    // finally block restores the counter even if the button throws.
                    ++DisableNotifyCount;
                    SelectedImageIndex = index;
                }
                finally
                {
                    --DisableNotifyCount;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string TrackingPreset
        {
            // Same mapping as SelectedPreset, but for the hovered index. It returns the empty
            // string outside tracking, because the index is -1 then.
            get
            {
                if (this.imageProvider != null)
                {
                    int index = this.TrackingImageIndex;
                    if ((index >= 0) && (index < this.imageProvider.Count))
                    {
                        return this.imageProvider.IDAtIndex(index);
                    }
                }
                return "";
            }
        }

        [DefaultValue(typeof(Size), "32;32")]
        public Size NormalImageSize
        {
            get { return mNormalImageSize; }
            set { mNormalImageSize = value; }
        }

        [DefaultValue(typeof(Size), "120;120")]
        public Size TooltipImageSize
        {
            get { return mTooltipImageSize; }
            set { mTooltipImageSize = value; }
        }

        /// <summary>
        /// Only stored by this component. The code here never reads it.
        /// </summary>
        [DefaultValue(true)]
        [Description("Presets nur einmal laden und gespeichert halten")]
        public bool PresetsChached
        {
            get { return mPresetsChached; }
            set { mPresetsChached = value; }
        }

        [DefaultValue(false)]
        public bool Parenthesis
        {
            get{return mParenthesis;}
            set
            {
                // Reapplied only on change. InstallDropButton also reapplies it for each newly
                // attached button.
                if (mParenthesis != value)
                {
                    mParenthesis = value;
                    UpdateParenthesis();
                }
            }
        }
        /// <summary>
        /// Created in InitializeComponent and owned by components, so Dispose releases it.
        /// </summary>
        private TrackingControllerComponent mTrackingController;

        [Browsable(false)]
        protected KryptonTrackingController TrackingController
        {
            get { return mTrackingController; }
        }

        [Description("Festlegen, wie z.B. Locator bzw. Timecursor während dem Tracking beeinflusst werden")]
        [DefaultValue(typeof(ParenthesisModifyMode), "Unknown")]
        [Browsable(true)]
        public ParenthesisModifyMode ParenthesisMode
        {
            get { return mParenthesisModify; }
            set { mParenthesisModify = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set
            {
                // Keeps the tracking controller pointed at the same WindowManager as this
                // component. A reload follows because presets come from WindowManager.Values.
                if (mWindowManager != null)
                    mTrackingController.WindowManager = null;
                mWindowManager = value;
                if (mWindowManager != null)
                    mTrackingController.WindowManager = mWindowManager;

                LoadPresets();
            }
        }

        [DefaultValue((string)null)]
        [Category("Definition")]
        public WindowManagerComponent WindowManagerComponent
        {
            get
            {
                return mWindowManagerComponent;
            }
            set
            {
                // Moves this component's registration from the old WindowManagerComponent to the
                // new one. It does not touch mWindowManager.
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        [DefaultValue(typeof(EnumTxt), "ResetAttributs")]
        [Description("Text des Reset-Buttons")]
        public EnumTxt ResetButtenText
        {
            get { return mResetButtenText; }
            set { mResetButtenText = value; }
        }

        [Description("Buttom zum Reseten der Werte anzeigen")]
        [DefaultValue(false)]
        public bool ResetButtonVisible
        {
            get { return mResetButton; }
            set { mResetButton = value; }
        }

        /// <summary>
        /// Leaves the component with no provider or lists. The lists are detached from ImageSelect
        /// before they are disposed, so the button never holds disposed lists. ExtendedRangeGroup
        /// is reset so the next AddFileName builds a fresh group.
        /// </summary>
        private void ClearImageProviderAndLists()
        {
            ExtendedRangeGroup = null;
            if (ImageSelect != null)
            {
                ImageSelect.KryptonImageList = null;
                ImageSelect.KryptonAnimImageList = null;
            }
            if (normalImageList != null)
            {
                normalImageList.Dispose();
                normalImageList = null;
            }
            if (tooltipImageList != null)
            {
                tooltipImageList.Dispose();
                tooltipImageList = null;
            }
            if (imageProvider != null)
            {
                imageProvider.Dispose();
                imageProvider = null;
            }
        }

        /// <summary>
        /// Needs DropButton and WindowManager to be non-null. LoadPresets checks both before any
        /// call reaches here.
        /// </summary>
        protected void LoadPresetsFrom(IGenomeValue mainValue)
        {
            ClearImageProviderAndLists();
            
            // Cleared after the old provider is gone, so a stale index never points into the new
            // presets.
            DropButton.SelectedImageIndex = -1;

            // MakePresets fills the ImageSelect groups and hands back the provider. If it returns
            // false, no image lists are created, yet PresetsLoaded is still set below.
            if (PresetsRangeGroup.MakePresets(WindowManager, mainValue, ImageSelect.Groups, out imageProvider))
            {
                // Both lists share one provider and differ only in the flag and size. The normal
                // list feeds the grid and the tooltip list feeds the animated preview.
                this.normalImageList = new PresetImageList(this.imageProvider, false);
                this.normalImageList.ImageSize = mNormalImageSize;
                this.ImageSelect.KryptonImageList = normalImageList;
                this.ImageSelect.ComboboxLabel = this.WindowManager.LocalizedText(EnumTxt.Presets) + ":";

                this.tooltipImageList = new PresetImageList(this.imageProvider, true);
                this.tooltipImageList.ImageSize = mTooltipImageSize;
                this.ImageSelect.KryptonAnimImageList =  tooltipImageList;
            }
            PresetsLoaded = true;
        }

        
        /// <summary>
        /// Wraps the load in notification suppression, so resetting the selection during a reload
        /// never raises SelectedPresetChanged. A missing value leaves the current presets
        /// untouched.
        /// </summary>
        protected void LoadPresetsFrom(EnumValues value)
        {
            try
            {
                ++DisableNotifyCount;
                IGenomeValue val = WindowManager.Values[value];
                if (val != null)
                {
                    LoadPresetsFrom(val);
                }
            }
            finally
            {
                --DisableNotifyCount;
            }
        }

        public void LoadPresets()
        {
            // Skips loading when any dependency is missing, when Preset has the numeric value
            // zero, or in the designer. Property setters call this freely, in any order.
            if (WindowManager != null && DropButton != null && Preset != 0 && !DesignMode)
                LoadPresetsFrom(Preset);
        }

        /// <summary>
        /// Loads only if no load attempt has happened yet. PresetsLoaded is never reset here, so
        /// repeated calls do nothing.
        /// </summary>
        public void AutoLoadPresets()
        {
            if (!PresetsLoaded)
                LoadPresets();
        }

        /// <summary>
        /// Selection also raises SelectedPresetChanged explicitly, since the SelectedPreset setter
        /// suppresses that event. If select is false, the path is only added.
        /// </summary>
        public void ImportPath(string path, bool select)
        {
            // Does nothing before presets are loaded or for an empty path.
            if (imageProvider == null)
                return;
            if (string.IsNullOrEmpty(path))
                return;

            AddFileName(path);
            if (select)
            {
                SelectedPreset = path;
                OnSelectedPresetChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Subscribes to selection, drop-down and hover tracking, and appends the separator and
        /// reset row to the button's menu. UninstallDropButton reverses each step.
        /// </summary>
        private void InstallDropButton()
        {
            mDropButton.SelectedImageChanged += new EventHandler(mDropButton_SelectedImageChanged);
            mDropButton.DropDown += new EventHandler<ContextPositionMenuArgs>(mDropButton_DropDown);
            
            mDropButton.TrackingImage += new EventHandler<ImageSelectEventArgs>(mDropButton_TrackingImage);
            mDropButton.KryptonContextMenu.Items.Add(mExtendedSeparatorItem);
            mDropButton.KryptonContextMenu.Items.Add(mExtendedMenuItems);
            UpdateParenthesis();
        }

        private void UninstallDropButton()
        {
            mDropButton.SelectedImageChanged -= new EventHandler(mDropButton_SelectedImageChanged);
            mDropButton.DropDown -= new EventHandler<ContextPositionMenuArgs>(mDropButton_DropDown);
            mDropButton.TrackingImage -= new EventHandler<ImageSelectEventArgs>(mDropButton_TrackingImage);
            mDropButton.KryptonContextMenu.Items.Remove(mExtendedSeparatorItem);
            mDropButton.KryptonContextMenu.Items.Remove(mExtendedMenuItems);

            // The tracking controller set by UpdateParenthesis is cleared as well, so a detached
            // button keeps no link to this component.
            mDropButton.TrackingController = null;
        }

        /// <summary>
        /// With Parenthesis on, the shared tracking controller is attached to both the button and
        /// the reset item. Otherwise both are detached. Without a button, only the reset item
        /// changes.
        /// </summary>
        private void UpdateParenthesis()
        {
            if (mParenthesis)
            {
                if (DropButton != null)
                    DropButton.TrackingController = TrackingController;
                mExtendedResetItem.TrackingController = TrackingController;
            }
            else
            {
                if (DropButton != null)
                    DropButton.TrackingController = null;
                mExtendedResetItem.TrackingController = null;
            }
        }

        /// <summary>
        /// Reset is enabled only when something is selected. Its visibility follows
        /// ResetButtonVisible at each call, not when the property is set.
        /// </summary>
        private void UpdateResetItemState()
        {
            mExtendedResetItem.Enabled = SelectedImageIndex >= 0;
            mExtendedResetItem.Visible = ResetButtonVisible;
        }

        private void AddFileName(string path)
        {
            if (imageProvider == null)
                return;
            if (string.IsNullOrEmpty(path))
                return;


            // Existing IDs are left alone, so adding the same path twice has no effect.
            if (imageProvider.IndexOfID(path) < 0)
            {
                imageProvider.AddID(path);
                int ix = imageProvider.IndexOfID(path);

                // The first add after a reload creates a range from ix to ix. It goes into a new
                // group when ImageSelect has none, or else at the front of the first existing
                // group.
                if (ExtendedRangeGroup == null)
                {
                    KryptonImageSelectRange range = new KryptonImageSelectRange();
                    range.Heading = "";
                    range.ImageIndexStart = ix;
                    range.ImageIndexEnd = ix;
                    if (ImageSelect.Groups.Count == 0)
                    {
                        ExtendedRangeGroup = new KryptonImageSelectRangeGroup();
                        ExtendedRangeGroup.Heading = "";
                        ImageSelect.Groups.Add(ExtendedRangeGroup);
                        ExtendedRangeGroup.Items.Add(range);
                    }
                    else
                    {
                        ExtendedRangeGroup = ImageSelect.Groups[0];
                        ExtendedRangeGroup.Items.Insert(0, range);
                    }
                }
                // Later adds extend the end of that first range. Example: a first add at index 10
                // gives 10 to 10, and a next add at index 11 gives 10 to 11.
                ExtendedRangeGroup.Items[0].ImageIndexEnd = ix;
                
                // Removing the group and inserting it again keeps it first in the list.
                ImageSelect.Groups.Remove(ExtendedRangeGroup);
                ImageSelect.Groups.Insert(0, ExtendedRangeGroup);
            }
        }

        /// <summary>
        /// Turns on provider caching for the hover session. For the Effectdatas and Designdatas
        /// modes, it sends an undoable empty locator and cursor with mode-specific duties to the
        /// WindowManager. Any other mode sends nothing.
        /// </summary>
        private void OnPrivateStartTracking()
        {
            imageProvider.Caching = true;
            switch (ParenthesisMode)
            {
                case ParenthesisModifyMode.Effectdatas:
                    {
                        TimeLocator locator = TimeLocator.Empty(WindowManager);
                        locator.Duty = TimeLocator.EnumDuty.FX;
                        locator.UndoAble = true;
                        locator.SendAndDispose(WindowManager);
                        
                        TimeCursor cursor = TimeCursor.Empty(WindowManager);
                        cursor.Duty = TimeCursor.EnumDuty.Playback;
                        cursor.UndoAble = true;
                        cursor.SendAndDispose(WindowManager);
                    }
                    break;
                case ParenthesisModifyMode.Designdatas:
                    {
                        TimeLocator locator = TimeLocator.Empty(WindowManager);
                        locator.Duty = TimeLocator.EnumDuty.InnerPiece;
                        locator.UndoAble = true;
                        locator.SendAndDispose(WindowManager);
                        
                        TimeCursor cursor = TimeCursor.Empty(WindowManager);
                        cursor.Duty = TimeCursor.EnumDuty.ToPieceIfStoped;
                        cursor.UndoAble = true;
                        cursor.SendAndDispose(WindowManager);
                    }
                    break;
            }
        }

        /// <summary>
        /// Ends the caching turned on at the start of tracking and clears the cached data, so the
        /// next session starts empty.
        /// </summary>
        private void OnPrivateEndTracking()
        {
            imageProvider.Caching = false;
            imageProvider.ClearCache();
        }
        #region EventHandler

        void mExtendedResetItem_Click(object sender, EventArgs e)
        {
            SelectedImageIndex = -1;
        }

        /// <summary>
        /// The reset text is localized each time the menu opens, so it follows ResetButtenText and
        /// the current language. WindowManager must be set by this point.
        /// </summary>
        private void mDropButton_DropDown(object sender, ContextPositionMenuArgs e)
        {
            mExtendedResetItem.Text = WindowManager.LocalizedText(ResetButtenText);
            UpdateResetItemState();
        }

        private void mDropButton_SelectedImageChanged(object sender, EventArgs e)
        {
            // Suppressed while DisableNotifyCount is above zero and in the designer. In those
            // cases the reset item state is not updated either.
            if ((DisableNotifyCount == 0) && !DesignMode)
            {
                UpdateResetItemState();
                OnSelectedPresetChanged(e);
            }
        }

        /// <summary>
        /// Works as a two-state machine. A non-negative index starts tracking once, then raises
        /// Tracking for every hover. A negative index ends tracking only if it is active.
        /// </summary>
        void mDropButton_TrackingImage(object sender, ImageSelectEventArgs e)
        {
            if (WindowManager == null)
                return;
            if (e.ImageIndex < 0)
            {
                if (mTrackingStat)
                {
                    // The index is reset before EndTracking fires, so handlers see TrackingPreset
                    // as the empty string.
                    mTrackingImageIndex = -1;
                    OnPrivateEndTracking();
                    mTrackingStat = false;
                    OnEndTracking(EventArgs.Empty);
                }
            }
            else
            {
                // Without a provider, hover events are ignored and tracking never starts.
                if (imageProvider == null)
                    return;
                mTrackingImageIndex = e.ImageIndex;
                if (!mTrackingStat)
                {
                    // Caching and the locator and cursor messages happen before the state flag is
                    // set and StartTracking is raised.
                    OnPrivateStartTracking();
                    mTrackingStat = true;
                    OnStartTracking(EventArgs.Empty);
                }
                OnTracking(EventArgs.Empty);
            }
        }
        #endregion

        /// <summary>
        /// Disposing components also disposes the tracking controller created in
        /// InitializeComponent.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Creates the container and the tracking controller inside it, so the controller shares
        /// this component's lifetime.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.mTrackingController = new melveLia.Heroglyph.UI.Components.TrackingControllerComponent(this.components);
            //
            // mTrackingController
            // 
            this.mTrackingController.WindowManager = null;
        	
        }
        #endregion
    }
}
