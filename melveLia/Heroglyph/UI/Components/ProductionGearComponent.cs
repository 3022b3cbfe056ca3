using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;
using melveLia.Heroglyph.UI.Controls;
using melveLia.Heroglyph.UI.Productions;
using melveLia.Heroglyph.UI.Properties;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// Tool
    /// </summary>
    public class ProductionGearComponent : Component,
        IWindowManagerRef, ISupportInitialize
    {
        /// <summary>
        /// Owns the preview timer, so disposing this container also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Restarted on every change so that a burst of edits within its 500 ms interval ends in
        /// one preview refresh instead of one per edit.
        /// </summary>
        private Timer delayedUpdatePreviewTimer;

        // Notification and initialization state
        private int DisableNotifyCount;
        /// <summary>
        /// True between BeginInit and EndInit; while set, linking setters skip pushing data and
        /// selection handlers ignore control events, so designer-ordered property assignment does
        /// not trigger previews.
        /// </summary>
        private bool Initializing;

        // Linked objects
        private WindowManager mWindowManager;
        private WindowManagerComponent mWindowManagerComponent;
        private ProductionPreviewControl mPreviewControl;
        private ProductionBehaviorStackTabControl mBehaviorEditControl;
        private ProductionProjectOptionControl mProjectBehaviorControl;
        private ProductionPresetGalleryControl mPresetGalleryControl;
        private ProductionPresetListBoxControl mPresetListBoxControl;
        /// <summary>
        /// Bundles are read into this instance by BuildProduction, so selecting a bundle while it
        /// is null throws.
        /// </summary>
        private melveLia.Heroglyph.UI.Productions.Production mProduction;
        private WizardAssortmentInfo mSelectedBundle;
        private WizardAssortmentInfo[] mBundles;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.delayedUpdatePreviewTimer = new System.Windows.Forms.Timer(this.components);
            this.delayedUpdatePreviewTimer.Interval = 500;
            this.delayedUpdatePreviewTimer.Tick += new System.EventHandler(this.delayedUpdatePreviewTimer_Tick);
        }

        #endregion

        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public ProductionGearComponent()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="container">A container object that will contain this component.</param>
        public ProductionGearComponent(IContainer container)
        {
            // The component adds itself before InitializeComponent, so the container holds it even
            // if initialization throws.
            container.Add(this);

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        private void Init()
        {
            this.Disposed += new EventHandler(OnDisposed);
        }

        /// <summary>
        /// Called when [disposed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnDisposed(object sender, EventArgs e)
        {
            // Unhooks itself first so the cleanup below runs at most once per instance.
            this.Disposed -= new EventHandler(OnDisposed);

            delayedUpdatePreviewTimer.Stop();

            // Stops any pending refresh and the preview service and destroys the parenthesis
            // before the links are cleared, while PreviewControl and WindowManager are still set.
            ClosePreview();

            // Clearing through the property setters unhooks the events registered on the old
            // controls, so those controls no longer hold this component alive.
            BehaviorEditControl = null;
            Production = null;
            PreviewControl = null;
            ProjectBehaviorControl = null;
            PresetGalleryControl = null;

            // Dropping subscribers lets listeners be collected and keeps late events from reaching
            // a disposed component.
            SelectedPresetChanged = null;
            BundlesChanged = null;
            SelectedBundleChanged = null;
        }

        #endregion

        #region Terminating

        #endregion

        #region ISupportInitialize Member

        /// <summary>
        /// Signals the object that initialization is starting.
        /// </summary>
        public void BeginInit()
        {
            Initializing = true;
        }

        /// <summary>
        /// Signals the object that initialization is complete.
        /// </summary>
        public void EndInit()
        {
            Initializing = false;
            // Pushes the designer-assigned state to the linked controls once, after all properties
            // are set, and schedules the first preview.
            OnIntialized();
        }

        #endregion

        #region Eventing

        /// <summary>
        /// Occurs when SelectedPresetChanged.
        /// </summary>
        public event EventHandler SelectedPresetChanged;

        /// <summary>
        /// Occurs when BundlesChanged.
        /// </summary>
        public event EventHandler BundlesChanged;

        /// <summary>
        /// Occurs when SelectedBundleChanged.
        /// </summary>
        public event EventHandler SelectedBundleChanged;

        /// <summary>
        /// Raises the <see cref="E:SelectedBundleChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public virtual void OnSelectedBundleChanged(EventArgs e)
        {
            if (SelectedBundleChanged != null)
                SelectedBundleChanged(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:BundlesChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        public virtual void OnBundlesChanged(EventArgs e)
        {
            if (BundlesChanged != null)
                BundlesChanged(this, e);
        }

        /// <summary>
        /// Raises the <see cref="E:SelectedPresetChanged" /> event.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs" /> instance containing the event data.</param>
        public virtual void OnSelectedPresetChanged(EventArgs e)
        {
            if (SelectedPresetChanged != null)
                SelectedPresetChanged(this, e);
        }

        #endregion

        #region Components

        #region WindowManager

        /// <summary>
        /// Gets or sets the window manager.
        /// </summary>
        /// <value>The window manager.</value>
        [Browsable(false)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            set
            {
                mWindowManager = value;
            }
        }

        /// <summary>
        /// Gets or sets the window manager component.
        /// </summary>
        /// <value>
        /// The window manager component.
        /// </value>
        public WindowManagerComponent WindowManagerComponent
        {
            get { return mWindowManagerComponent; }
            set
            {
                // Keeps registration one-to-one: the old manager component forgets this instance
                // before the new one learns of it.
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        #endregion

        #region PreviewControl

        /// <summary>
        /// Gets or sets the preview control.
        /// </summary>
        /// <value>The preview control.</value>
        [Category("Linking")]
        public ProductionPreviewControl PreviewControl
        {
            get { return mPreviewControl; }
            set
            {
                if (mPreviewControl != value)
                {
                    mPreviewControl = value;
                }
            }
        }

        #endregion

        #region BehaviorEditControl

        /// <summary>
        /// Gets or sets the behavior edit control.
        /// </summary>
        /// <value>The behavior edit control.</value>
        [Category("Linking")]
        public ProductionBehaviorStackTabControl BehaviorEditControl
        {
            get { return mBehaviorEditControl; }
            set
            {
                if (mBehaviorEditControl != value)
                {
                    // Unhook events in the old object
                    if (mBehaviorEditControl != null)
                    {
                        // Unhook the events
                        mBehaviorEditControl.Modified -= new EventHandler(mBehaviorEditControl_Modified);
                        // Detaching uses the same handler methods as attaching, so delegate
                        // equality removes exactly the handlers this setter added.
                        mBehaviorEditControl.SelectedResultProjectIndexChanged -= new EventHandler(mBehaviorEditControl_SelectedIndexChanged);
                        mBehaviorEditControl.SelectedPresetChanged -= new EventHandler(mBehaviorEditControl_SelectedPresetChanged);
                    }

                    mBehaviorEditControl = value;

                    if (mBehaviorEditControl != null)
                    {
                        // Hook events in new object
                        mBehaviorEditControl.Modified += new EventHandler(mBehaviorEditControl_Modified);
                        mBehaviorEditControl.SelectedResultProjectIndexChanged += new EventHandler(mBehaviorEditControl_SelectedIndexChanged);
                        mBehaviorEditControl.SelectedPresetChanged += new EventHandler(mBehaviorEditControl_SelectedPresetChanged);
                    }

                    // A newly linked editor shows the current production at once, even during
                    // initialization.
                    if (mBehaviorEditControl != null)
                        mBehaviorEditControl.Production = mProduction;
                }
            }
        }

        /// <summary>
        /// Handles the SelectedPresetChanged event of the mBehaviorEditControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mBehaviorEditControl_SelectedPresetChanged(object sender, EventArgs e)
        {
            try
            {
                // Raised inside a try/finally so the counter is restored even if a listener
                // throws; while it is above zero, gallery and list selection events echoing this
                // update are ignored.
                DisableNotifyCount++;
                if (PresetGalleryControl != null)
                {
                    PresetGalleryControl.Presets = Presets;
                    PresetGalleryControl.SelectedPreset = SelectedPreset;
                }
                if (PresetListBoxControl != null)
                {
                    PresetListBoxControl.Presets = Presets;
                    PresetListBoxControl.SelectedPreset = SelectedPreset;
                }
                OnSelectedPresetChanged(EventArgs.Empty);
            }
            finally
            {
                DisableNotifyCount--;
            }
            // Opens the preview at once instead of waiting for the timer, but only at the
            // outermost level, so nested updates do not rebuild it twice.
            if ((DisableNotifyCount == 0) && (!Initializing))
                OpenPreview();
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the mBehaviorEditControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mBehaviorEditControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only schedules the refresh; the counter bump has no effect here because
            // StartDelayedPreviewTimer does not check it.
            DisableNotifyCount++;
            StartDelayedPreviewTimer();
            DisableNotifyCount--;
        }

        /// <summary>
        /// Handles the Modified event of the mBehaviorEditControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mBehaviorEditControl_Modified(object sender, EventArgs e)
        {
            StartDelayedPreviewTimer();
        }

        #endregion

        #region ProjectBehaviorControl

        /// <summary>
        /// Gets or sets the project behavior control.
        /// </summary>
        /// <value>The project behavior control.</value>
        [Category("Linking")]
        public ProductionProjectOptionControl ProjectBehaviorControl
        {
            get { return mProjectBehaviorControl; }
            set
            {
                if (mProjectBehaviorControl != value)
                {
                    // Unhook events in the old object
                    if (mProjectBehaviorControl != null)
                    {
                        // Unhook the events
                        mProjectBehaviorControl.Modified -= new EventHandler(mProjectBehaviorControl_Modified);
                    }

                    mProjectBehaviorControl = value;

                    if (mProjectBehaviorControl != null)
                    {
                        // Hook events in new object
                        mProjectBehaviorControl.Modified += new EventHandler(mProjectBehaviorControl_Modified);
                    }
                }
            }
        }
        /// <summary>
        /// Handles the Modified event of the mProjectBehaviorControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mProjectBehaviorControl_Modified(object sender, EventArgs e)
        {
            StartDelayedPreviewTimer();
        }

        #endregion

        #region PresetGalleryControl

        /// <summary>
        /// Gets or sets the preset gallery control.
        /// </summary>
        /// <value>The preset gallery control.</value>
        [Category("Linking")]
        public ProductionPresetGalleryControl PresetGalleryControl
        {
            get { return mPresetGalleryControl; }
            set
            {
                if (mPresetGalleryControl != value)
                {
                    if (mPresetGalleryControl != null)
                    {
                        mPresetGalleryControl.SelectedIndexChanged -= new EventHandler(mPresetGalleryControl_SelectedIndexChanged);
                    }

                    mPresetGalleryControl = value;

                    if (mPresetGalleryControl != null)
                    {
                        mPresetGalleryControl.SelectedIndexChanged += new EventHandler(mPresetGalleryControl_SelectedIndexChanged);
                    }

                    // Fills a newly linked gallery only outside initialization; EndInit covers the
                    // designer case through UpdateConnectedControls.
                    if ((!Initializing) && (mPresetGalleryControl != null))
                    {
                        // Assigning Presets and SelectedPreset raises the gallery's own
                        // SelectedIndexChanged, which the counter makes the handler below ignore.
                        DisableNotifyCount++;
                        if (Production != null)
                        {
                            mPresetGalleryControl.Presets = Production.ProjectPresets;
                            mPresetGalleryControl.SelectedPreset = SelectedPreset;
                        }
                        DisableNotifyCount--;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the mPresetGalleryControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mPresetGalleryControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only user-driven selection changes are forwarded; changes pushed by this component
            // run with the counter above zero.
            if ((!Initializing) && (DisableNotifyCount == 0))
            {
                // Forwarded to the editor, whose SelectedPresetChanged then syncs the other
                // controls and opens the preview.
                SelectedPreset = PresetGalleryControl.SelectedPreset;
            }
        }

        #endregion

        #region PresetListBoxControl

        /// <summary>
        /// Gets or sets the preset list box control.
        /// </summary>
        /// <value>The preset list box control.</value>
        [Category("Linking")]
        public ProductionPresetListBoxControl PresetListBoxControl
        {
            get { return mPresetListBoxControl; }
            set
            {
                if (mPresetListBoxControl != value)
                {
                    if (mPresetListBoxControl != null)
                    {
                        mPresetListBoxControl.SelectedIndexChanged -= new EventHandler(mPresetListBoxControl_SelectedIndexChanged);
                    }

                    mPresetListBoxControl = value;

                    if (mPresetListBoxControl != null)
                    {
                        mPresetListBoxControl.SelectedIndexChanged += new EventHandler(mPresetListBoxControl_SelectedIndexChanged);
                    }

                    // Same rule as the gallery setter: fill only outside initialization, under the
                    // counter so the list's change event is not looped back.
                    if ((!Initializing) && (mPresetListBoxControl != null))
                    {
                        DisableNotifyCount++;
                        if (Production != null)
                        {
                            mPresetListBoxControl.Presets = Production.ProjectPresets;
                            mPresetListBoxControl.SelectedPreset = SelectedPreset;
                        }
                        DisableNotifyCount--;
                    }
                }
            }
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the mPresetListBoxControl control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mPresetListBoxControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((!Initializing) && (DisableNotifyCount == 0))
            {
                SelectedPreset = PresetListBoxControl.SelectedPreset;
            }
        }

        #endregion

        #region Production

        /// <summary>
        /// Gets or sets the production.
        /// </summary>
        /// <value>The production.</value>
        [Category("Linking")]
        public melveLia.Heroglyph.UI.Productions.Production Production
        {
            get { return mProduction; }
            set
            {
                if (mProduction != value)
                {
                    if (mProduction != null)
                    {
                        // Remove EventHandler
                        mProduction.DefinitionsChanged -= new EventHandler(mProduction_DefinitionsChanged);
                    }

                    mProduction = value;

                    if (mProduction != null)
                    {
                        // Add EventHandler
                        mProduction.DefinitionsChanged += new EventHandler(mProduction_DefinitionsChanged);
                    }

                    // At design time no preview is built; without a behavior editor there is
                    // nothing to preview, so any pending refresh is cancelled.
                    if ((!Initializing) && (!DesignMode))
                    {
                        if (BehaviorEditControl != null)
                        {
                            BehaviorEditControl.Production = mProduction;
                            StartDelayedPreviewTimer();
                        }
                        else
                        {
                            AbortDelayedPreviewTimer();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Handles the DefinitionsChanged event of the mProduction control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void mProduction_DefinitionsChanged(object sender, EventArgs e)
        {
            // Mirrors the first result project's background flag into the option control; skipped
            // with no result projects so index 0 is never read out of range.
            if ((!Initializing) && (DisableNotifyCount == 0) && (Production != null) && 
                (Production.ResultProducts.Count > 0) && (ProjectBehaviorControl != null))
            {
                // Update attributes in ProjectBehaviorControl
                ProjectBehaviorControl.RemoveProjectBackground = Production.ResultProducts[0].RemoveBackground;
            }
            // Runs even when the checks above fail, so every definitions change reschedules the
            // preview.
            StartDelayedPreviewTimer();
        }

        #endregion

        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the index of the selected bundle.
        /// </summary>
        /// <value>The index of the selected bundle.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedBundleIndex
        {
            // -1 means no bundle list or a selection not in the list; with the index,
            // HasPredBundle and HasNextBundle derive navigation from it.
            get
            {
                // No source container
                if (Bundles == null)
                    return -1;

                // Return the index of the selected object in the source
                return Array.IndexOf(Bundles, SelectedBundle);
            }
            // Out-of-range indices and a null list are ignored without error, so stepping past
            // either end changes nothing.
            set
            {
                // Do we have a source
                if ((Bundles != null) && (value >= 0) && (value < Bundles.Length))
                    SelectedBundle = Bundles[value]; // Access by object
            }
        }

        /// <summary>
        /// Gets or sets the selected bundle.
        /// </summary>
        /// <value>The selected bundle.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WizardAssortmentInfo SelectedBundle
        {
            get { return mSelectedBundle; }
            set
            {
                // Rebuilds only on a real change; setting the same bundle again neither reloads
                // definitions nor raises the event.
                if (mSelectedBundle != value)
                {
                    mSelectedBundle = value;
                    BuildProduction();
                    UpdateConnectedControls();

                    OnSelectedBundleChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets or sets the bundles.
        /// </summary>
        /// <value>A collection of CSB files which should provide one or more Productions.</value>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WizardAssortmentInfo[] Bundles
        {
            get { return mBundles; }
            set
            {
                if (mBundles != value)
                {
                    // A replaced list keeps the current selection only if the new array still
                    // contains it; no production rebuild and no SelectedBundleChanged occur here.
                    mBundles = value;
                    // Check current selection
                    if (mBundles == null)
                    {
                        mSelectedBundle = null;
                    }
                    else
                    {
                        if ((mSelectedBundle != null) && (Array.IndexOf(mBundles, mSelectedBundle) < 0))
                            mSelectedBundle = null;
                    }

                    OnBundlesChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has predecessor bundle.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has predecessor bundle; otherwise, <c>false</c>.
        /// </value>
        public bool HasPredBundle
        {
            get
            {
                int idx = SelectedBundleIndex;
                return (Bundles != null) && (idx > 0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has next bundle.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has next bundle; otherwise, <c>false</c>.
        /// </value>
        public bool HasNextBundle
        {
            get
            {
                int idx = SelectedBundleIndex;
                // With no selection the index is -1, so this is true for any non-empty list and
                // NextBundel then selects index 0.
                return (Bundles != null) && (idx + 1 < Bundles.Length);
            }
        }

        /// <summary>
        /// Gets the selected project. (read only)
        /// </summary>
        /// <value>The selected project.</value>
        [Category("Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ResultProject SelectedProject
        {
            get
            {
                // Null when there is no production or editor, or the editor index is negative or
                // past the result projects, e.g. index 3 with 3 projects.
                if ((Production == null) || (BehaviorEditControl == null) || (BehaviorEditControl.SelectedResultProjectIndex < 0) ||
                     (Production.ResultProducts.Count <= BehaviorEditControl.SelectedResultProjectIndex))
                {
                    return null;
                }
                return Production.ResultProducts[BehaviorEditControl.SelectedResultProjectIndex];
            }
        }

        /// <summary>
        /// Gets the presets. (read only)
        /// </summary>
        /// <value>The presets.</value>
        public PresetProjectCollection Presets
        {
            get
            {
                if (Production != null)
                    return Production.ProjectPresets;
                return null;
            }
        }

        /// <summary>
        /// Get/Set the index of the selected preset
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedPresetIndex
        {
            get
            {
                PresetProjectCollection pc = Presets;
                PresetProject p = SelectedPreset;

                if ((pc == null) || (p == null))
                    return -1;

                return pc.IndexOf(p);
            }
            set
            {
                PresetProjectCollection pc = Presets;
                if ((pc != null) && (value >= 0) && (value < pc.Count))
                    SelectedPreset = pc[value];
            }
        }

        /// <summary>
        /// Get/Set the current SelectedPreset
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Preset")]
        public PresetProject SelectedPreset
        {
            get
            {
                if (BehaviorEditControl != null)
                    return BehaviorEditControl.SelectedPreset;
                return null;
            }
            set
            {
                // The gallery is not set here; it is synced when the editor raises
                // SelectedPresetChanged.
                if (BehaviorEditControl != null)
                    BehaviorEditControl.SelectedPreset = value;

                // Do we have a PresetListBoxControl
                if (PresetListBoxControl != null)
                    PresetListBoxControl.SelectedPreset = value;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Applies the project settings.
        /// </summary>
        /// <param name="rp">The RP.</param>
        /// <param name="from">From.</param>
        private void ApplyProjectSettings(ResultProject rp, ProductionProjectOptionControl from)
        {
            // Overwrites the project's own settings with the option control's values before it is
            // sent, so the control wins over preset data.
            rp.RemoveBackground = from.RemoveProjectBackground;
            rp.Duration = from.ProjectDuration;
        }

        /// <summary>
        /// Makes the timeline part.
        /// </summary>
        public void MakeTimelinePart()
        {
            ResultProject rp = SelectedProject;
            if (rp != null)
            {
                MakeProduction mp = MakeProduction.Empty(this.WindowManager);
                if (ProjectBehaviorControl != null)
                    ApplyProjectSettings(rp, ProjectBehaviorControl);

                mp.AddResultProject(rp);
                // The message object is sent and disposed in one call, so it must not be used
                // afterwards.
                mp.SendAndDispose(this.WindowManager);
            }
        }

        /// <summary>
        /// Makes the timeline. (complete Preset)
        /// </summary>
        public void MakeTimeline()
        {
            if (Production != null)
            {
                MakeProduction mp = MakeProduction.Empty(this.WindowManager);
                // Add all projects
                foreach (ResultProject rp in Production.ResultProducts)
                {
                    // Every project of the production gets the same option-control settings before
                    // being added.
                    if (ProjectBehaviorControl != null)
                        ApplyProjectSettings(rp, ProjectBehaviorControl);

                    mp.AddResultProject(rp);
                }

                mp.SendAndDispose(this.WindowManager);
            }
        }

        /// <summary>
        /// Closes the preview.
        /// </summary>
        public void ClosePreview()
        {
            // Cancels a pending refresh so the timer cannot reopen the preview just closed.
            AbortDelayedPreviewTimer();
            if (PreviewControl != null)
                PreviewControl.StopService();
            if (WindowManager != null)
                WindowManager.DestroyParenthesis();
        }

        /// <summary>
        /// Opens the preview.
        /// </summary>
        public void OpenPreview()
        {
            // Opening needs a manager, a preview control, a production and a valid selected
            // project; otherwise nothing happens and a pending timer keeps running.
            if ((!Initializing) && (!DesignMode) && (WindowManager != null) &&
                (PreviewControl != null) &&  (Production != null) && (SelectedProject != null))
            {
                // Stops the timer first so the refresh just being done is not repeated by a
                // pending tick.
                AbortDelayedPreviewTimer();
                using (ComponentFactory.Krypton.Toolkit.WaitCursorSpan w = new ComponentFactory.Krypton.Toolkit.WaitCursorSpan())
                {
                    if (PreviewControl != null)
                        PreviewControl.StopService();

                    // First clear parenthesis
                    WindowManager.DestroyParenthesis();

                    // Create new parenthesis
                    WindowManager.SetupParenthesis();
                    // The parenthesis is destroyed and set up again before the selected project is
                    // sent, so each preview starts from an empty timeline.
                    MakeTimelinePart();
                }
                
                // The service restarts only after the wait cursor span has ended and the project
                // has been sent.
                if (PreviewControl != null)
                    PreviewControl.StartService();
            }
        }

        /// <summary>
        /// Called when [intialized].
        /// </summary>
        private void OnIntialized()
        {
            UpdateConnectedControls();
            StartDelayedPreviewTimer();
        }

        /// <summary>
        /// Disonnectedses the controls.
        /// </summary>
        private void DisonnectedControls()
        {
            // Empties the preset views under the counter so their clearing selection events are
            // not fed back as preset changes while definitions are reloaded.
            DisableNotifyCount++;
            if (PresetGalleryControl != null)
            {
                PresetGalleryControl.Presets = null;
            }
            if (PresetListBoxControl != null)
            {
                PresetListBoxControl.Presets = null;
            }
            DisableNotifyCount--;
        }

        /// <summary>
        /// Updates the connected controls.
        /// </summary>
        private void UpdateConnectedControls()
        {
            // Pushes production and preset state to every linked control under the counter, so
            // their change events are not fed back into SelectedPreset.
            DisableNotifyCount++;
            // Refresh preview and content of behavior controls
            if (BehaviorEditControl != null)
            {
                BehaviorEditControl.Production = Production;
            }
            if (PresetGalleryControl != null)
            {
                if (Production != null)
                {
                    PresetGalleryControl.Presets = Production.ProjectPresets;
                    PresetGalleryControl.SelectedPreset = SelectedPreset;
                }
            }
            if (PresetListBoxControl != null)
            {
                if (Production != null)
                {
                    PresetListBoxControl.Presets = Production.ProjectPresets;
                    PresetListBoxControl.SelectedPreset = SelectedPreset;
                }
            }
            DisableNotifyCount--;            
        }

        /// <summary>
        /// Builds the production.
        /// </summary>
        private void BuildProduction()
        {
            // Without a bundle the current production is kept; only the selection is cleared.
            if (SelectedBundle == null)
            {
                SelectedPreset = null;
                return;
            }

            DisonnectedControls();
            // Replaces the production's definitions from the bundle parameter; a parameter that is
            // not an IGenomeValue is passed on as null.
            Production.ReadDefinitionsFrom(SelectedBundle.PerformObjectParam as IGenomeValue);
            if (Production.ProjectPresets.Count == 0)
            {
                SelectedPreset = null;
                return;
            }

            // The first preset of a freshly loaded bundle becomes the selection, which through the
            // editor opens its preview.
            SelectedPreset = Production.ProjectPresets[0];
        }

        /// <summary>
        /// Increase SelectedBundleIndex
        /// </summary>
        public void NextBundel()
        {
            // Goes through the index setter, so the new bundle is rebuilt and
            // SelectedBundleChanged is raised.
            if (HasNextBundle)            
                SelectedBundleIndex++;            
        }

        /// <summary>
        /// Decrease SelectedBundleIndex
        /// </summary>
        public void PredBundel()
        {
            if (HasPredBundle)
                SelectedBundleIndex--;
        }

        #endregion

        #region Preview stuff

        /// <summary>
        /// Aborts the delayed preview timer.
        /// </summary>
        private void AbortDelayedPreviewTimer()
        {
            // Clears the loading indicator so a cancelled refresh does not leave the preview
            // marked as loading.
            if (this.PreviewControl != null)
                this.PreviewControl.Loading = false;
            delayedUpdatePreviewTimer.Stop();
        }

        /// <summary>
        /// Starts the delayed preview timer.
        /// </summary>
        private void StartDelayedPreviewTimer()
        {
            if (this.PreviewControl != null)
                this.PreviewControl.Loading = true;
            // Stop before Start restarts the full 500 ms interval; for example edits at 0, 300 and
            // 600 ms give one tick at about 1100 ms.
            delayedUpdatePreviewTimer.Stop();
            delayedUpdatePreviewTimer.Start();
        }

        /// <summary>
        /// Handles the Tick event of the delayedUpdatePreviewTimer.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void delayedUpdatePreviewTimer_Tick(object sender, EventArgs e)
        {
            // The tick only opens the preview; OpenPreview stops the timer, so each scheduled
            // refresh fires once.
            if (!Initializing && !DesignMode)
                OpenPreview();
        }

        #endregion
    }
}
