/*
 * Hosts a wizard in a user control: a Krypton navigator holds one KryptonPage per step, and a
 * bottom row of Back, Next, Finish and Cancel buttons passes clicks to the attached
 * WizardComponent, which moves through the pages with NextPage, PrevPage and ActivePage. A wizard
 * page is the first child control of a KryptonPage that implements IPage, and ActivePage is kept
 * in step with the navigator's SelectedPage in both directions. The active page is asked to push
 * its navigation status into this control, and UpdateStat re-applies the stored enabled and
 * visible flags to the buttons after each change. An optional popup preview is built from a
 * palette redirector, one shared content value and an image animator, and it is placed against the
 * control's screen rectangle and follows the host form. A Wizard must be assigned before the
 * control loads at run time, and once disposal starts the InnerDisposing flag stops change
 * notifications.
 */
namespace melveLia.UI.KryptonWizard
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using melveLia.UI.KryptonWizard.Properties;
    using ComponentFactory.Krypton.Toolkit;
    using ComponentFactory.Krypton.Navigator;

    /// <summary>
    /// Wizard control that pairs a KryptonNavigator with a table of navigation buttons and acts as
    /// the INavigation side of a WizardComponent.
    /// </summary>
    [Designer(typeof(KryptonNavigatorDesigner))]
    public class WizardNavigator : UserControl, INavigation
    {
        public WizardNavigator()
        {
            this.InitializeComponent();
            this.Disposed += new EventHandler(this.NavigationControl_Disposed);
        }

        /// <summary>
        /// Adds the control to the given container first, so the control is disposed together with
        /// that container.
        /// </summary>
        public WizardNavigator(IContainer container)
        {
            container.Add((IComponent)this);
            InitializeComponent();
            this.Disposed += new EventHandler(this.NavigationControl_Disposed);
        }

        /// <summary>
        /// Runs when the control is disposed. InnerDisposing is set first so that the steps below
        /// (deactivating the page, closing the preview and detaching the wizard) raise no change
        /// events and skip UpdateStat. The event fields are cleared last, so subscribers are not
        /// kept alive by this control.
        /// </summary>
        private void NavigationControl_Disposed(object sender, EventArgs e)
        {
            InnerDisposing = true;

            DeletePendingPanelWipe();
            if (mActivePage != null)
            {
                SetActivePageCore(null);
                mActivePage = null;
            }

            ClosePreview();
            // Going through the Wizard setter also clears the wizard's Navigation back-reference.
            Wizard = null;

            ActivePageChanged = null;
            WizardChanged = null;
            PreviewClosed = null;
            PreviewOpening = null;
            PreviewingChanged = null;
            PreviewEnabledChanged = null;
        }

        #region Events

        [Category("Wizard")]
        public event EventHandler ActivePageChanged;

        [Category("Wizard")]
        public event EventHandler WizardChanged;

        [Category("Visuals")]
        public event EventHandler PreviewClosed;

        [Category("Visuals")]
        public event EventHandler<FixedContentValueEventArgs> PreviewOpening;

        [Category("Visuals")]
        public event EventHandler PreviewingChanged;

        [Category("Visuals")]
        public event EventHandler PreviewEnabledChanged;

        /// <summary>
        /// Raises PreviewingChanged when a handler is attached. It is called from the Previewing
        /// setter only when the value changes.
        /// </summary>
        public virtual void OnPreviewingChanged(EventArgs e)
        {
            if (PreviewingChanged != null)
            {
                PreviewingChanged(this, e);
            }
        }

        /// <summary>
        /// Raises PreviewOpening so subscribers can fill in the content for OpenPreview(). Unlike
        /// the other raisers, its only caller does not check InnerDisposing.
        /// </summary>
        public virtual void OnPreviewOpening(FixedContentValueEventArgs e)
        {
            if (PreviewOpening != null)
            {
                PreviewOpening(this, e);
            }
        }

        public virtual void OnPreviewEnabledChanged(EventArgs e)
        {
            if (PreviewEnabledChanged != null)
            {
                PreviewEnabledChanged(this, e);
            }
        }

        public virtual void OnPreviewClosed(EventArgs e)
        {
            if (PreviewClosed != null)
            {
                PreviewClosed(this, e);
            }
        }

        #endregion Events

        #region Public

        /// <summary>
        /// Pages hosted by the inner navigator. Content serialization lets the designer persist the
        /// pages themselves.
        /// </summary>
        [Category("Visuals")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public KryptonPageCollection KryptonPages
        {
            [DebuggerStepThrough]
            get { return navigator.Pages; }
        }

        [Category("Visuals")]
        public KryptonPage SelectedKryptonPage
        {
            [DebuggerStepThrough]
            get { return navigator.SelectedPage; }
            set { navigator.SelectedPage = value; }
        }

        [Category("Visuals")]
        [DefaultValue(typeof(NavigatorMode), "HeaderGroup")]
        public NavigatorMode NavigatorMode
        {
            get { return mNavigatorMode; }
            // The mode is stored and also applied to the navigator right away, even when
            // StrictOrderNavigation is off and has set a different mode.
            set
            {
                mNavigatorMode = value;
                navigator.NavigatorMode = value;
            }
        }

        [Category("Visuals")]
        [DefaultValue(typeof(bool), "true")]
        public bool NextPanelWipeEnabled
        {
            [DebuggerStepThrough]
            get { return mNextPanelWipeEnabled; }
            set { mNextPanelWipeEnabled = value; }
        }

        [Category("Visuals")]
        [DefaultValue(typeof(bool), "true")]
        public bool BackPanelWipeEnabled
        {
            [DebuggerStepThrough]
            get { return mBackPanelWipeEnabled; }
            set { mBackPanelWipeEnabled = value; }
        }

        /// <summary>
        /// Optional control shown in column 0 of the button table. That column takes 100 percent of
        /// the width, so the control fills the space to the left of Back (1), Next (2), Finish (3)
        /// and Cancel (4).
        /// </summary>
        [Category("Visuals")]
        public Control InfoControl
        {
            [DebuggerStepThrough]
            get { return mInfoControl; }
            set
            {
                // When a different control is set, the old one is removed from the table before
                // the new one is added, so only one info control is ever placed there.
                if (mInfoControl != value)
                {
                    if (mInfoControl != null)
                    {
                        navButtontableLayoutPanel.Controls.Remove(mInfoControl);
                    }

                    mInfoControl = value;

                    if (mInfoControl != null)
                    {
                        navButtontableLayoutPanel.Controls.Add(mInfoControl,0,0);
                    }
                }
            }
        }


        public KryptonNavigator KryptonNavigator
        {
            [DebuggerStepThrough]
            get { return navigator; }
        }

        [Category("Wizard")]
        public WizardComponent Wizard
        {
            [DebuggerStepThrough]
            get
            {
                return mWizard;
            }
            // Keeps a two-way link: the old wizard's Navigation is cleared and the new wizard's
            // Navigation points to this control. Setting the same wizard again does nothing and
            // raises no event.
            set
            {
                if (mWizard != value)
                {
                    if (mWizard != null)
                    {
                        mWizard.Navigation = null;
                    }

                    mWizard = value;

                    if (mWizard != null)
                    {
                        mWizard.Navigation = this;
                    }

                    if (WizardChanged != null && !InnerDisposing)
                    {
                        WizardChanged(this, EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Run-time state that is not serialized. Like the other enabled and visible flags below,
        /// each write calls UpdateStat, which rewrites every button, not just this one.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool NextEnabled
        {
            [DebuggerStepThrough]
            get { return mNextEnabled; }
            set
            {
                mNextEnabled = value;
                UpdateStat();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool CancelEnabled
        {
            [DebuggerStepThrough]
            get { return mCancelEnabled; }
            set
            {
                mCancelEnabled = value;
                UpdateStat();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool BackEnabled
        {
            [DebuggerStepThrough]
            get { return mBackEnabled; }
            set
            {
                mBackEnabled = value;
                UpdateStat();
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), DefaultValue(true)]
        public bool FinishEnabled
        {
            [DebuggerStepThrough]
            get { return mFinishEnabled; }
            set
            {
                mFinishEnabled = value;
                UpdateStat();
            }
        }
        /// <summary>
        /// Unlike the other flags, this setter calls UpdateStat only when the value actually
        /// changes.
        /// </summary>
        [Category("Navigation")]
        [DefaultValue(false)]
        public bool NextButtonAsFinish
        {
            [DebuggerStepThrough]
            get { return mNextButtonAsFinish; }
            set 
            {
                if (mNextButtonAsFinish != value)
                {
                    mNextButtonAsFinish = value;
                    UpdateStat();
                }
            }
        }
        [Category("Navigation"),DefaultValue(true)]
        public bool BackVisible
        {
            [DebuggerStepThrough]
            get { return mBackVisible; }
            set
            {
                mBackVisible = value;
                UpdateStat();
            }
        }

        [Category("Navigation"),DefaultValue(true)]
        public bool FinishVisible
        {
            [DebuggerStepThrough]
            get { return mFinishVisible; }
            set
            {
                mFinishVisible = value;
                UpdateStat();
            }
        }

        [Category("Navigation"),DefaultValue(true)]
        public bool NextVisible
        {
            [DebuggerStepThrough]
            get { return mNextVisible; }
            set
            {
                mNextVisible = value;
                UpdateStat();
            }
        }


        /// <summary>
        /// Passes straight through to the button text. The default matches the text set in
        /// InitializeComponent.
        /// </summary>
        [Category("Navigation-Text"), DefaultValue("Next")]
        [Localizable(true)]
        public string NextButtonText
        {
            [DebuggerStepThrough]
            get { return nextButton.Text; }
            set { nextButton.Text = value; }
        }


        [Category("Navigation-Text"), DefaultValue("Back")]
        [Localizable(true)]
        public string BackButtonText
        {
            [DebuggerStepThrough]
            get { return backButton.Text; }
            set { backButton.Text = value; }
        }

        [Category("Navigation-Text"), DefaultValue("Cancel")]
        [Localizable(true)]
        public string CancelButtonText
        {
            [DebuggerStepThrough]
            get { return cancelButton.Text; }
            set { cancelButton.Text = value; }
        }

        [Category("Navigation-Text"), DefaultValue("Finish")]
        [Localizable(true)]
        public string FinishButtonText
        {
            [DebuggerStepThrough]
            get { return finishButton.Text; }
            set { finishButton.Text = value; }
        }

        [Category("Navigation-Image")]
        public Image FinishButtonImage
        {
            [DebuggerStepThrough]
            get { return  this.finishButton.Values.Image; }
            set { finishButton.Values.Image = value; }
        }

        /// <summary>
        /// When set, UpdateNavigationStatus disables Back whenever the active page is the first
        /// visible page.
        /// </summary>
        [Category("Navigation"),DefaultValue(false)]
        public bool AutomaticallyEnableBack
        {
            [DebuggerStepThrough]
            get { return mAutomaticallyEnableBack; }
            set { mAutomaticallyEnableBack = value; }
        }

        /// <summary>
        /// When set, UpdateNavigationStatus disables Next whenever the active page is the last
        /// visible page.
        /// </summary>
        [Category("Navigation"), DefaultValue(false)]
        public bool AutomaticallyEnableNext
        {
            [DebuggerStepThrough]
            get { return mAutomaticallyEnableNext; }
            set { mAutomaticallyEnableNext = value; }
        }

        [Category("Navigation"), DefaultValue(false)]
        public bool AutomaticallyEnableNextAsFinish
        {
            [DebuggerStepThrough]
            get { return mAutomaticallyEnableNextAsFinish; }
            set { mAutomaticallyEnableNextAsFinish = value; }
        }


        /// <summary>
        /// Horizontal and vertical placement passed to the popup's DisplayRectangle when the
        /// preview is positioned. The fields start at After and Top.
        /// </summary>
        [Category("Preview"), DefaultValue(typeof(KryptonContextMenuPositionH), "After"), Description("Horizontal Preview Position")]
        public KryptonContextMenuPositionH HorizontalPreviewPosition
        {
            [DebuggerStepThrough]
            get { return mHorizontalPreviewPosition; }
            set { mHorizontalPreviewPosition = value; }
        }

        [Category("Preview"), DefaultValue(typeof(KryptonContextMenuPositionV), "Top"), Description("Vertival Preview Position")]
        [KryptonPersist]
        public KryptonContextMenuPositionV VerticalPreviewPosition
        {
            [DebuggerStepThrough]
            get { return mVerticalPreviewPosition; }
            set { mVerticalPreviewPosition = value; }
        }
        #endregion Public

        #region INavigation

        /// <summary>
        /// Moves forward by count visible pages. Example with visible pages A, B, C, D and B active
        /// (index 1): count 2 gives index 3, so D becomes active and true is returned; count 3
        /// gives 4, which is not below the count of 4, so the method returns false and the page
        /// stays on B. When there are no visible pages it returns false.
        /// </summary>
        public bool NextPage(int count)
        {
            IList<IPage> pages = VisiblePages;
            if (pages.Count == 0)
            {
                return false;
            }

            int current_index = pages.IndexOf(ActivePage);
            // An active page that is not among the visible pages gives index -1, and in that case
            // the page is left as it is.
            if (current_index >= 0)
            {
                current_index = current_index + count;
                if (current_index >= pages.Count)
                {
                    return false;
                }

                current_index = Math.Min(current_index, pages.Count - 1);
                this.ActivePage = pages[current_index];
            }

            return true;
        }

        /// <summary>
        /// Moves back by count visible pages. Example with A, B, C, D and C active (index 2): count
        /// 1 selects B; count 3 gives -1, so it returns false and C stays active. When there are no
        /// visible pages it returns false.
        /// </summary>
        public bool PrevPage(int count)
        {
            IList<IPage> pages = VisiblePages;
            if (pages.Count == 0)
            {
                return false;
            }

            int current_index = pages.IndexOf(ActivePage);
            if (current_index >= 0)
            {
                current_index = current_index - count;
                if (current_index < 0)
                {
                    return false;
                }

                current_index = Math.Max(current_index,0);
                this.ActivePage = pages[current_index];
            }

            return true;
        }


        [Category("Wizard")]
        public IPage ActivePage
        {
            [DebuggerStepThrough]
            get
            {
                return mActivePage;
            }
            // A page that is not found in the navigator is ignored. SetActivePageCore runs before
            // the navigator selection changes, so when that selection raises SelectedPageChanged,
            // navigator_SelectedPageChanged reads back the same page, the equality check above
            // stops the loop, and activation runs only once.
            set
            {
                if (mActivePage != value)
                {
                    KryptonPage kpg = FindKryptonPage(value);
                    if (kpg != null)
                    {
                        SetActivePageCore(value);
                        navigator.SelectedPage = kpg;
                    }
                }
            }
        }

        /// <summary>
        /// Collects, in navigator order, the first child of each KryptonPage whose first child
        /// implements IPage. KryptonPages that are empty or hold some other control first are
        /// skipped. A new list is built on every read.
        /// </summary>
        [Category("Wizard")]
        public IList<IPage> Pages
        {
            [DebuggerStepThrough]
            get 
            {
                List<IPage> pages = new List<IPage>();
                foreach (KryptonPage kpg in navigator.Pages)
                {
                    if (kpg.Controls.Count > 0)
                    {
                        IPage pg = kpg.Controls[0] as IPage;
                        if (pg != null)
                        {
                            pages.Add(pg);
                        }
                    }
                }

                return pages;
            }
        }

        /// <summary>
        /// Same scan as Pages, but a page is kept only when PageViewable accepts it. NextPage,
        /// PrevPage and the first/last checks all work on this list.
        /// </summary>
        [Category("Wizard")]
        public IList<IPage> VisiblePages
        {
            [DebuggerStepThrough]
            get
            {
                List<IPage> pages = new List<IPage>();
                foreach (KryptonPage kpg in navigator.Pages)
                {
                    if (kpg.Controls.Count > 0)
                    {
                        IPage pg = kpg.Controls[0] as IPage;
                        if (PageViewable(pg))
                        {
                            pages.Add(pg);
                        }
                    }
                }

                return pages;
            }
        }


        [Category("Wizard")]
        public IPage FirstVisiblePage
        {
            [DebuggerStepThrough]
            get
            {
                IList<IPage> pages = VisiblePages;
                if (pages.Count > 0)
                {
                    return pages[0];
                }

                return null;
            }
        }


        [Category("Wizard")]
        public IPage LastVisiblePage
        {
            [DebuggerStepThrough]
            get
            {
                IList<IPage> pages = VisiblePages;
                if (pages.Count > 0)
                {
                    return pages[pages.Count - 1];
                }

                return null;
            }
        }

        /// <summary>
        /// True when the active page equals the first visible page. This is also true when there
        /// are no visible pages and no active page, because both sides are null.
        /// </summary>
        [Category("Wizard")]
        public bool FirstPageVisible
        {
            [DebuggerStepThrough]
            get
            {
                return ActivePage == FirstVisiblePage;
            }
        }

        [Category("Wizard")]
        public bool LastPageVisible
        {
            [DebuggerStepThrough]
            get
            {
                return ActivePage == LastVisiblePage;
            }
        }

        [Category("Wizard")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public NavigatorButtonSpecCollection ButtonSpecs
        {
            [DebuggerStepThrough]
            get
            {
                return navigator.Button.ButtonSpecs;
            }
        }

        /// <summary>
        /// When turned off, the navigator switches to HeaderBarCheckButtonHeaderGroup mode. When
        /// turned back on, it returns to the mode stored by NavigatorMode.
        /// </summary>
        [Category("Wizard")]
        [DefaultValue(true)]
        public bool StrictOrderNavigation
        {
            [DebuggerStepThrough]
            get { return mStrictOrderNavigation; }
            set 
            { 
                mStrictOrderNavigation = value;
                navigator.NavigatorMode = mStrictOrderNavigation ? mNavigatorMode : NavigatorMode.HeaderBarCheckButtonHeaderGroup;
            }
        }

        #endregion INavigation

        #region Internal

        /// <summary>
        /// The old page's Changed handler is detached before it is deactivated, because
        /// PageNavigationStatus_Changed always reads mActivePage and must not react to a page that
        /// is no longer active. The new page is activated, subscribed to, and then asked to push
        /// its current status into this control via ToNavigation. OnActivePageChanged then
        /// recomputes the automatic button states and raises ActivePageChanged, unless the control
        /// is being disposed.
        /// </summary>
        protected virtual void SetActivePageCore(IPage page)
        {
            if (mActivePage != null)
            {
                mActivePage.PageNavigationStatus.Changed -= PageNavigationStatus_Changed;
                mActivePage.OnDeactivated(this);
            }

            mActivePage = page;
            if (mActivePage != null)
            {
                mActivePage.OnActivated(this);
                mActivePage.PageNavigationStatus.Changed += PageNavigationStatus_Changed;
                mActivePage.PageNavigationStatus.ToNavigation(this);
            }

            if (!InnerDisposing)
            {
                OnActivePageChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Copies the stored flags onto the four buttons; it does nothing once disposal has
        /// started. With NextButtonAsFinish, Next is always disabled and Finish is enabled if
        /// either flag allows it. Example: mNextEnabled true and mFinishEnabled false give Next
        /// disabled and Finish enabled. Visibility is copied as stored in either case.
        /// </summary>
        private void UpdateStat()
        {
            if (InnerDisposing)
                return;

            bool next_visible = mNextVisible;
            bool finish_visible = mFinishVisible;

            bool next_enabled = mNextEnabled;
            bool finish_enabled = mFinishEnabled;

            if (mNextButtonAsFinish)
            {
                finish_enabled = mNextEnabled || mFinishEnabled;
                next_enabled = false;
            }

            nextButton.Enabled = next_enabled;
            nextButton.Visible = next_visible;

            backButton.Enabled = mBackEnabled;
            backButton.Visible = mBackVisible;

            cancelButton.Enabled = mCancelEnabled;
            cancelButton.Visible = mCancelVisible;

            finishButton.Enabled = finish_enabled;
            finishButton.Visible = finish_visible;
        }

        /// <summary>
        /// Accepts a page only when it is a Control that is visible and has a parent that is also
        /// visible (the hosting KryptonPage). A null page or a page that is not a Control is
        /// rejected.
        /// </summary>
        private bool PageViewable(IPage pg)
        {
            if (pg == null)
                return false;

            Control control = pg as Control;
            if (control == null)
                return false;

            if (control.Visible == false)
                return false;

            if (control.Parent == null)
                return false;

            if (control.Parent.Visible == false)
                return false;

            return true;
        }
        /// <summary>
        /// Returns the IPage hosted by the navigator's selected KryptonPage. It returns null when
        /// nothing is selected, the page is empty, or its first child is not an IPage.
        /// </summary>
        private IPage GetSelectedWizPage()
        {
            IPage wp = null;

            KryptonPage page = SelectedKryptonPage;
            if (page != null && page.Controls.Count > 0)
            {
                wp = page.Controls[0] as IPage;
            }

            return wp;
        }

        /// <summary>
        /// Linear scan that returns the first KryptonPage whose first child is the given IPage, or
        /// null when none matches.
        /// </summary>
        private KryptonPage FindKryptonPage(IPage pg)
        {
            KryptonPage kpg = null;
            foreach (KryptonPage page in navigator.Pages)
            {
                if (page.Controls.Count > 0)
                {
                    IPage wp = page.Controls[0] as IPage;
                    if (wp == pg)
                    {
                        kpg = page;
                        break;
                    }
                }
            }

            return kpg;
        }

        /// <summary>
        /// Disposes the wipe that is waiting to be cleaned up, if there is one, and clears the
        /// reference.
        /// </summary>
        private void DeletePendingPanelWipe()
        {
            if (PendingPanelWipe != null)
            {
                PendingPanelWipe.Dispose();
                PendingPanelWipe = null;
            }
        }

        /// <summary>
        /// Only one wipe is kept at a time: an earlier pending wipe is disposed right away, and the
        /// new one is disposed by deleteWipeTimer_Tick after the 50 ms timer interval.
        /// </summary>
        private void AttachPanelWipe(PanelWipe wipe)
        {
            DeletePendingPanelWipe();

            PendingPanelWipe = wipe;
            deleteWipeTimer.Start();
        }
        #endregion

        #region components
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel navButtonPanel;
        private System.Windows.Forms.TableLayoutPanel navButtontableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton nextButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton backButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton finishButton;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator navigator;
        private System.Windows.Forms.Timer deleteWipeTimer;

        /// <summary>
        /// The components container owns deleteWipeTimer, so the timer is disposed here.
        /// base.Dispose then raises the Disposed event handled by NavigationControl_Disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: the navigator fills the control, with its own close, context, next
        /// and previous buttons hidden, and a bottom panel holds a five-column table with the
        /// stretching column 0 followed by Back, Next, Finish and Cancel. It also wires the button
        /// clicks, the navigator selection change, the 50 ms wipe timer and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.navigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.navButtonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.navButtontableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.nextButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.backButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.finishButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.deleteWipeTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
            this.navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navButtonPanel)).BeginInit();
            this.navButtonPanel.SuspendLayout();
            this.navButtontableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // navigator
            // 
            this.navigator.Bar.BarMapText = ComponentFactory.Krypton.Navigator.MapKryptonPageText.None;
            this.navigator.Bar.BarOrientation = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.navigator.Bar.CheckButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.ButtonSpec;
            this.navigator.Bar.ItemAlignment = ComponentFactory.Krypton.Toolkit.RelativePositionAlign.Far;
            this.navigator.Bar.TabBorderStyle = ComponentFactory.Krypton.Toolkit.TabBorderStyle.SlantEqualFar;
            this.navigator.Bar.TabStyle = ComponentFactory.Krypton.Toolkit.TabStyle.StandardProfile;
            this.navigator.Button.CloseButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.navigator.Button.ContextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.navigator.Button.NextButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.navigator.Button.PreviousButtonDisplay = ComponentFactory.Krypton.Navigator.ButtonDisplay.Hide;
            this.navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator.Header.HeaderPositionBar = ComponentFactory.Krypton.Toolkit.VisualOrientation.Bottom;
            this.navigator.Header.HeaderVisibleSecondary = false;
            this.navigator.Location = new System.Drawing.Point(0, 0);
            this.navigator.Name = "navigator";
            this.navigator.NavigatorMode = ComponentFactory.Krypton.Navigator.NavigatorMode.Panel;
            this.navigator.PageBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.TabStandardProfile;
            this.navigator.Size = new System.Drawing.Size(499, 275);
            this.navigator.StateCommon.CheckButton.Content.DrawFocus = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.navigator.TabIndex = 1;
            this.navigator.SelectedPageChanged += new System.EventHandler(this.navigator_SelectedPageChanged);
            // 
            // navButtonPanel
            // 
            this.navButtonPanel.AutoSize = true;
            this.navButtonPanel.Controls.Add(this.navButtontableLayoutPanel);
            this.navButtonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.navButtonPanel.Location = new System.Drawing.Point(0, 275);
            this.navButtonPanel.Name = "navButtonPanel";
            this.navButtonPanel.Padding = new System.Windows.Forms.Padding(6);
            this.navButtonPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlAlternate;
            this.navButtonPanel.Size = new System.Drawing.Size(499, 47);
            this.navButtonPanel.TabIndex = 0;
            // 
            // navButtontableLayoutPanel
            // 
            this.navButtontableLayoutPanel.AutoSize = true;
            this.navButtontableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.navButtontableLayoutPanel.ColumnCount = 5;
            this.navButtontableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.navButtontableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.navButtontableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.navButtontableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.navButtontableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.navButtontableLayoutPanel.Controls.Add(this.cancelButton, 4, 0);
            this.navButtontableLayoutPanel.Controls.Add(this.nextButton, 2, 0);
            this.navButtontableLayoutPanel.Controls.Add(this.backButton, 1, 0);
            this.navButtontableLayoutPanel.Controls.Add(this.finishButton, 3, 0);
            this.navButtontableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navButtontableLayoutPanel.Location = new System.Drawing.Point(6, 6);
            this.navButtontableLayoutPanel.Name = "navButtontableLayoutPanel";
            this.navButtontableLayoutPanel.RowCount = 1;
            this.navButtontableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.navButtontableLayoutPanel.Size = new System.Drawing.Size(487, 35);
            this.navButtontableLayoutPanel.TabIndex = 0;
            // 
            // cancelButton
            // 
            this.cancelButton.AutoSize = true;
            this.cancelButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cancelButton.Location = new System.Drawing.Point(394, 3);
            this.cancelButton.MinimumSize = new System.Drawing.Size(90, 26);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 29);
            this.cancelButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.cancelButton.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.cancelButton.StateDisabled.Border.Color1 = System.Drawing.Color.Gray;
            this.cancelButton.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.cancelButton.TabIndex = 3;
            this.cancelButton.Values.Image = global::melveLia.UI.KryptonWizard.Properties.Resources.NavCancel16;
            this.cancelButton.Values.Text = "Cancel";
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // nextButton
            // 
            this.nextButton.AutoSize = true;
            this.nextButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.Alternate;
            this.nextButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nextButton.Location = new System.Drawing.Point(222, 3);
            this.nextButton.MinimumSize = new System.Drawing.Size(80, 26);
            this.nextButton.Name = "nextButton";
            this.nextButton.Size = new System.Drawing.Size(80, 29);
            this.nextButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.nextButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.nextButton.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.nextButton.StateDisabled.Border.Color1 = System.Drawing.Color.Gray;
            this.nextButton.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.nextButton.TabIndex = 1;
            this.nextButton.Values.Image = global::melveLia.UI.KryptonWizard.Properties.Resources.NavNext16;
            this.nextButton.Values.Text = "Next";
            this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
            // 
            // backButton
            // 
            this.backButton.AutoSize = true;
            this.backButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.backButton.Location = new System.Drawing.Point(136, 3);
            this.backButton.MinimumSize = new System.Drawing.Size(80, 26);
            this.backButton.Name = "backButton";
            this.backButton.Size = new System.Drawing.Size(80, 29);
            this.backButton.StateCommon.Content.Image.ImageH = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Near;
            this.backButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.backButton.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.backButton.StateDisabled.Border.Color1 = System.Drawing.Color.Gray;
            this.backButton.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.backButton.TabIndex = 0;
            this.backButton.Values.Image = global::melveLia.UI.KryptonWizard.Properties.Resources.NavBack16;
            this.backButton.Values.Text = "Back";
            this.backButton.Click += new System.EventHandler(this.backButton_Click);
            // 
            // finishButton
            // 
            this.finishButton.AutoSize = true;
            this.finishButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.finishButton.Location = new System.Drawing.Point(308, 3);
            this.finishButton.MinimumSize = new System.Drawing.Size(80, 26);
            this.finishButton.Name = "finishButton";
            this.finishButton.Size = new System.Drawing.Size(80, 29);
            this.finishButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(10, 4, 10, 4);
            this.finishButton.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.finishButton.StateDisabled.Border.Color1 = System.Drawing.Color.Gray;
            this.finishButton.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.finishButton.TabIndex = 2;
            this.finishButton.Values.Image = global::melveLia.UI.KryptonWizard.Properties.Resources.NavFinish16;
            this.finishButton.Values.Text = "Finish";
            this.finishButton.Click += new System.EventHandler(this.finishButton_Click);
            // 
            // deleteWipeTimer
            // 
            this.deleteWipeTimer.Interval = 50;
            this.deleteWipeTimer.Tick += new System.EventHandler(this.deleteWipeTimer_Tick);
            // 
            // WizardNavigator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.navigator);
            this.Controls.Add(this.navButtonPanel);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "WizardNavigator";
            this.Size = new System.Drawing.Size(499, 322);
            this.Load += new System.EventHandler(this.NavigationControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
            this.navigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.navButtonPanel)).EndInit();
            this.navButtonPanel.ResumeLayout(false);
            this.navButtonPanel.PerformLayout();
            this.navButtontableLayoutPanel.ResumeLayout(false);
            this.navButtontableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Keeps ActivePage in step when the navigator selection changes, for example through its
        /// own page buttons. Focus then returns to the navigator.
        /// </summary>
        private void navigator_SelectedPageChanged(object sender, EventArgs e)
        {
            ActivePage = GetSelectedWizPage();
            navigator.Focus();
        }

        /// <summary>
        /// Outside design mode a Wizard is required, and without one the load throws. After the
        /// wizard's OnStart runs, ActivePage is aligned with the navigator's selected page if they
        /// differ, so the initially selected page is activated and raises its events.
        /// </summary>
        private void NavigationControl_Load(object sender, EventArgs e)
        {
            if (Wizard != null)
            {
                Wizard.OnStart(EventArgs.Empty);
            }
            else if (!DesignMode)
            {
                throw new ArgumentNullException("Wizard");
            }

            if (ActivePage != GetSelectedWizPage())
            {
                ActivePage = GetSelectedWizPage();
            }
        }

        /// <summary>
        /// The sender is not used: the status of the current active page is pushed again, which is
        /// the only page subscribed at that time.
        /// </summary>
        private void PageNavigationStatus_Changed(object sender, EventArgs e)
        {
            mActivePage.PageNavigationStatus.ToNavigation(this);
        }

        /// <summary>
        /// Each button handler wraps the wizard call in a WaitCursorSpan and does nothing when no
        /// wizard is attached.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            using (new WaitCursorSpan())
            {
                if (Wizard != null)
                {
                    Wizard.PerformCancel();
                }
            }
        }

        /// <summary>
        /// The wipe is created and registered before PerformNextPage changes the page, if
        /// NextPanelWipeEnabled allows it.
        /// </summary>
        private void nextButton_Click(object sender, EventArgs e)
        {
            using (new WaitCursorSpan())
            {
                if (Wizard != null)
                {
                    if (NextPanelWipeEnabled)
                    {
                        AttachPanelWipe(new PanelWipe(this, navigator, true));
                    }

                    Wizard.PerformNextPage();
                }
            }
        }

        private void backButton_Click(object sender, EventArgs e)
        {
            using (new WaitCursorSpan())
            {
                if (Wizard != null)
                {
                    if (BackPanelWipeEnabled)
                    {
                        AttachPanelWipe(new PanelWipe(this, navigator, false));
                    }

                    Wizard.PerformBackPage();
                }
            }
        }

        private void finishButton_Click(object sender, EventArgs e)
        {
            using (new WaitCursorSpan())
            {
                if (Wizard != null)
                {
                    Wizard.PerformFinish();
                }
            }
        }

        /// <summary>
        /// Stops the timer first so it fires only once per AttachPanelWipe, then disposes the
        /// pending wipe.
        /// </summary>
        private void deleteWipeTimer_Tick(object sender, EventArgs e)
        {
            deleteWipeTimer.Stop();
            DeletePendingPanelWipe();
        }

        #endregion components
        #region Preview

        /// <summary>
        /// A popup that closed on its own (PreviewVisualPopup_Closed) leaves Previewing false but
        /// its objects still allocated. Calling ClosePreview first disposes them, so a fresh popup
        /// is built below. When previews are enabled, the redirector and popup are created lazily,
        /// or an existing popup is laid out again; the animator gets the content's image list, and
        /// the popup is positioned before Previewing is set and the animator starts.
        /// </summary>
        public void UpdatePreview(FixedContentValue content)
        {
            if (!Previewing)
            {
                ClosePreview();
            }

            if (PreviewEnabled && !InnerDisposing)
            {
                // The shared PassContentValue was handed to the popup when it was created, so
                // swapping its content here updates a popup that is already open.
                PreviewPassContentValue.ContentValue = content;

                if (PreviewRedirector == null)
                {
                    // Create a redirector to the global palette
                    PreviewRedirector = new PaletteRedirect();
                    PreviewRedirector.Target = KryptonManager.CurrentGlobalPalette;
                }

                if (PreviewVisualPopup == null)
                {
                    // We need to now make a popup window for the content
                    PreviewVisualPopup = VisualPopupBetterToolTip.CreateToolTip(PreviewRedirector, navigator.Renderer, PreviewPassContentValue);
                    PreviewVisualPopup.Padding = new Padding(10);
                    PreviewVisualPopup.CloseReason = VisualPopupBetterToolTip.CloseReasonMode.PopupLost;
                    PreviewVisualPopup.Closed += new EventHandler(PreviewVisualPopup_Closed);
                    PreviewVisualPopup.Show(PreviewDisplayRectangle());

                    // Create new image handler, if the Content is being managed by an IImageList implementation
                    if (PreviewImageAnimator == null)
                    {
                        PreviewImageAnimator = new ToolTipImageAnimator(PreviewVisualPopup);
                    }
                }
                else
                {
                    // Ensure size and position is up to date
                    PreviewVisualPopup.ReLayout();
                }

                if (PreviewImageAnimator != null && content != null)
                {
                    PreviewImageAnimator.ImageList = content.KryptonImageList;
                }

                UpdatePreviewPosition();
                Previewing = true;

                if (PreviewImageAnimator != null)
                {
                    PreviewImageAnimator.Start();
                }
            }
        }

        /// <summary>
        /// Computes the popup bounds from the control's client area in screen coordinates and the
        /// horizontal and vertical preview settings. It needs PreviewVisualPopup to exist, and both
        /// callers make sure it does.
        /// </summary>
        private Rectangle PreviewDisplayRectangle()
        {
            return PreviewVisualPopup.DisplayRectangle(this.RectangleToScreen(this.ClientRectangle),
                                                       HorizontalPreviewPosition,
                                                       VerticalPreviewPosition,
                                                       true, true);
        }

        /// <summary>
        /// Called on form moves and resizes as well as from UpdatePreview. Without a popup it does
        /// nothing.
        /// </summary>
        public void UpdatePreviewPosition()
        {
            if (PreviewVisualPopup != null)
            {
                PreviewVisualPopup.Bounds = PreviewDisplayRectangle();
            }
        }

        /// <summary>
        /// PreviewClosed is raised only if a preview was showing, and before Previewing is cleared,
        /// which then raises PreviewingChanged. The popup's Closed handler is detached before
        /// disposal, so disposing cannot re-enter PreviewVisualPopup_Closed. Every preview object
        /// is then released and the shared content is cleared; calling this again with nothing open
        /// is harmless.
        /// </summary>
        public void ClosePreview()
        {
            if (Previewing && !InnerDisposing)
            {
                OnPreviewClosed(EventArgs.Empty);
            }

            Previewing = false;

            if (PreviewVisualPopup != null)
            {
                PreviewVisualPopup.Closed -= new EventHandler(PreviewVisualPopup_Closed);
                PreviewVisualPopup.Dispose();
                PreviewVisualPopup = null;
            }

            if (PreviewImageAnimator != null)
            {
                PreviewImageAnimator.Dispose();
                PreviewImageAnimator = null;
            }

            if (PreviewRedirector != null)
            {
                PreviewRedirector.Target = null;
                PreviewRedirector = null;
            }

            PreviewPassContentValue.ContentValue = null;
        }

        /// <summary>
        /// Wraps an image list entry in content with empty text and shows it. The overload without
        /// an index uses index 0.
        /// </summary>
        public void OpenPreview(IImageList imageList, int imageIndex)
        {
            FixedContentValue content = new FixedContentValue(string.Empty, string.Empty, imageList, imageIndex);
            UpdatePreview(content);
        }

        public void OpenPreview(IImageList imageList)
        {
            OpenPreview(imageList, 0);
        }

        /// <summary>
        /// Asks PreviewOpening subscribers for content. If no handler sets Content, no preview is
        /// shown and an open one is left as it is.
        /// </summary>
        public void OpenPreview()
        {
            WizardNavigator.FixedContentValueEventArgs e = new FixedContentValueEventArgs();
            OnPreviewOpening(e);
            if (e.Content != null)
            {
                UpdatePreview(e.Content);
            }
        }

        /// <summary>
        /// The setter is private and raises PreviewingChanged only on an actual change and not
        /// during disposal.
        /// </summary>
        public bool Previewing
        {
            [DebuggerStepThrough]
            get { return mPreviewing; }
            private set
            {
                if (mPreviewing != value)
                {
                    mPreviewing = value;

                    if (!InnerDisposing)
                    {
                        OnPreviewingChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public bool PreviewEnabled
        {
            [DebuggerStepThrough]
            get { return mPreviewEnabled; }
            // Turning previews off closes any open preview before PreviewEnabledChanged is raised.
            set
            {
                if (mPreviewEnabled != value)
                {
                    mPreviewEnabled = value;
                    if (!mPreviewEnabled)
                    {
                        ClosePreview();
                    }
                    
                    if (!InnerDisposing)
                    {
                        OnPreviewEnabledChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Handles the popup closing by itself, for example when it loses focus. Only the state and
        /// the event are updated here; the popup object is disposed later by ClosePreview.
        /// </summary>
        private void PreviewVisualPopup_Closed(object sender, EventArgs e)
        {
            // Is the preview currently being shown?
            if (Previewing)
            {
                Previewing = false;

                if (!InnerDisposing)
                {
                    OnPreviewClosed(e);
                }
            }
        }

        #endregion Preview

        #region Internal

        /// <summary>
        /// Runs after every activation through OnActivePageChanged. Each option is applied only
        /// when enabled. Example with visible pages A, B, C and C active: Back is enabled, Next is
        /// disabled, and NextButtonAsFinish becomes true.
        /// </summary>
        public void UpdateNavigationStatus()
        {
            if (AutomaticallyEnableBack)
            {
                BackEnabled = !FirstPageVisible;
            }
            if (AutomaticallyEnableNext)
            {
                NextEnabled = !LastPageVisible;
            }
            // Next acts as finish only on the last visible page; clearing the flag does not turn it
            // back off.
            if (AutomaticallyEnableNextAsFinish)
            {
                NextButtonAsFinish = LastPageVisible;
            }
        }

        /// <summary>
        /// Runs the deactivate and activate sequence again on the same page without changing
        /// ActivePage, so the page re-initialises and pushes its status again, and no
        /// ActivePageChanged is raised.
        /// </summary>
        public void ReactivatePage()
        {
            if (mActivePage != null)
            {
                if (mActivePage != null)
                {
                    mActivePage.PageNavigationStatus.Changed -= PageNavigationStatus_Changed;
                    mActivePage.OnDeactivated(this);
                }

                if (mActivePage != null)
                {
                    mActivePage.OnActivated(this);
                    mActivePage.PageNavigationStatus.Changed += PageNavigationStatus_Changed;
                    mActivePage.PageNavigationStatus.ToNavigation(this);
                }
            }
        }

        public void OnActivePageChanged(EventArgs e)
        {
            UpdateNavigationStatus();
            if (ActivePageChanged != null && !InnerDisposing)
            {
                ActivePageChanged(this, e);
            }
        }

        /// <summary>
        /// The host form is looked up when the handle is created so that moving or resizing the
        /// form repositions the preview. If the control has no form at that point, nothing is
        /// tracked.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);

            mMasterForm = this.FindForm();
            if (mMasterForm != null)
            {
                mMasterForm.LocationChanged += mMasterForm_LocationChanged;
                mMasterForm.SizeChanged += mMasterForm_SizeChanged;
            }
        }

        /// <summary>
        /// Unhooks the form events before the handle goes away, so the form holds no reference to
        /// this control afterwards.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            // De-register events
            if (mMasterForm != null)
            {
                mMasterForm.LocationChanged -= mMasterForm_LocationChanged;
                mMasterForm.SizeChanged -= mMasterForm_SizeChanged;
                mMasterForm = null;
            }
            
            base.OnHandleDestroyed(e);
        }

        void mMasterForm_SizeChanged(object sender, EventArgs e)
        {
            UpdatePreviewPosition();
        }

        void mMasterForm_LocationChanged(object sender, EventArgs e)
        {
            UpdatePreviewPosition();
        }

        #endregion Internal

        private WizardComponent mWizard;
        private IPage mActivePage;
        private ToolTipImageAnimator PreviewImageAnimator;
        private VisualPopupBetterToolTip PreviewVisualPopup;
        private PaletteRedirect PreviewRedirector;
        /// <summary>
        /// Set once when disposal begins and never cleared. Everything that raises change events
        /// checks it, and UpdateStat skips button updates while it is set.
        /// </summary>
        private bool InnerDisposing;
        /// <summary>
        /// The single wipe awaiting disposal by deleteWipeTimer, or null when there is none.
        /// </summary>
        private PanelWipe PendingPanelWipe;
        private bool mNextButtonAsFinish;
        private bool mPreviewing;
        private bool mAutomaticallyEnableBack;
        private bool mAutomaticallyEnableNext;
        private bool mAutomaticallyEnableNextAsFinish;

        private KryptonContextMenuPositionH mHorizontalPreviewPosition = KryptonContextMenuPositionH.After;
        private KryptonContextMenuPositionV mVerticalPreviewPosition = KryptonContextMenuPositionV.Top;
        /// <summary>
        /// Created once and reused as the popup's content source. UpdatePreview replaces its value
        /// and ClosePreview clears it.
        /// </summary>
        private PassContentValue PreviewPassContentValue = new PassContentValue();

        private bool mNextEnabled = true;
        private bool mBackEnabled = true;
        private bool mFinishEnabled = true;
        private bool mCancelEnabled = true;

        private bool mNextVisible = true;
        private bool mBackVisible = true;
        private bool mFinishVisible = true;
        /// <summary>
        /// No setter writes this field, so UpdateStat always applies its initial value to the
        /// Cancel button.
        /// </summary>
        private bool mCancelVisible = true;

        private bool mPreviewEnabled = true;

        /// <summary>
        /// Mode restored by StrictOrderNavigation when strict order is turned back on. It starts as
        /// Panel, matching InitializeComponent.
        /// </summary>
        private NavigatorMode mNavigatorMode = NavigatorMode.Panel;

        private bool mNextPanelWipeEnabled = true;
        private bool mBackPanelWipeEnabled = true;
        private bool mStrictOrderNavigation = true;
        private Control mInfoControl;

        /// <summary>
        /// Arguments for PreviewOpening. A handler either sets Content directly or assigns
        /// IImageList, a write-only shortcut that builds content with empty text and image index 0.
        /// </summary>
        public class FixedContentValueEventArgs : EventArgs
        {
            public FixedContentValue Content;
            public IImageList IImageList
            {
                set
                {
                    Content = new FixedContentValue(string.Empty, string.Empty, value, 0);
                }
            }
        }

        /// <summary>
        /// Form whose location and size changes reposition the preview. It is set in
        /// OnHandleCreated and cleared in OnHandleDestroyed.
        /// </summary>
        private Form mMasterForm;
    }
    
}
