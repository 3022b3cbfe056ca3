/*
 * Hosts a two-page route wizard (Edit Route, then Design Route) in a maximized Krypton-styled
 * window and ties it to a WindowManager that owns the project. The constructor takes the
 * TravelWizard from the navigator and subscribes to its Start, Canceled, Finished and
 * UnhandledNextPage events, and a change of the navigator's wizard moves those subscriptions. On
 * Start the route paths are restored from Base64 text in the project environment. On Finish they
 * are written back before the save-and-exit command, and on Cancel the project is discarded and
 * the application quits. Assigning a WindowManager counts this form as an open wizard form and
 * localizes the texts that the preview overlay uses later.
 */
namespace melveLia.Heroglyph.UI.Wizard
{
    #region using ...
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.IO;
    using melveLia.UI.Picture;
    using melveLia.UI.Video;
    using melveLia.UI.KryptonWizard;
    using melveLia.Heroglyph.UI.Components;
    using melveLia.Heroglyph.UI.Routes;
    using melveLia.UI.Scripting;
    #endregion using ...

    /// <summary>
    /// Besides being a Form, it lets a manager attach itself, reach the navigator and call Perform
    /// to start a new project.
    /// </summary>
    public class SalRouteWizardForm : Form,
        IWindowManagerRef,
        IWizardWizardNavigatorRef,
        IPerformObject
    {
        #region Class-Variables: Controls
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private TravelWizard travelWizard;
        private melveLia.UI.KryptonWizard.WizardPreview wizardPreview;
        private melveLia.UI.Picture.KryptonSingleValueImageList previewImageList;
        private melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec previewNavigatorButtonSpec;
        private melveLia.UI.KryptonWizard.WizardNavigator wizardNavigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage editRoutePage;
        private TravelRouteEditWizardPage travelRouteEditWizard;
        private ComponentFactory.Krypton.Navigator.KryptonPage designRoutePage;
        private TravelWalkingWizardPage travelWalkingWizard;
        private ComponentFactory.Krypton.Toolkit.KryptonManager kryptonManager;
        private ComponentFactory.Krypton.Toolkit.KryptonPalette kryptonPalette1;
        #endregion
        #region Class-Variables: Property
        /// <summary>
        /// The wizard whose events this form is subscribed to. wizardNavigator_WizardChanged keeps
        /// it in step with wizardNavigator.Wizard, and disposal sets it to null, so null means no
        /// subscriptions are held.
        /// </summary>
        private TravelWizard mWizard = null;

        /// <summary>
        /// Kept separate from mWindowManager. The WindowManagerComponent setter registers the form
        /// with a component, while the WindowManager setter adjusts the open-wizard-form counts.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent = null;
        private WindowManager mWindowManager = null;

        /// <summary>
        /// Read by Perform, where null means no new project is created.
        /// </summary>
        private VideoFormat mVideoFormat = null;

        /// <summary>
        /// Both decorators are created once in the constructor and added to previewImageList;
        /// wizardPreview_Opening changes only the text decorator's Text.
        /// </summary>
        private melveLia.UI.Picture.ImageTimeCursorDecor mPreviewTimeCursorDecor;
        private melveLia.UI.Picture.ImageOverlayTextDecor mPreviewRouteInfoDecor;
        #endregion

        /// <summary>
        /// Preview captions set by Localize; they stay null until a non-null WindowManager is
        /// assigned.
        /// </summary>
        private String RouteSingleText;
        private String RouteFullText;

        #region public void Dispose() { ... }
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components owns the designer components built with it, such as travelWizard and
            // previewImageList, so disposing it releases them together.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion public void Dispose() { ... }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        #region private void InitializeComponent() { ... }
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SalRouteWizardForm));
            this.travelWizard = new melveLia.Heroglyph.UI.Wizard.TravelWizard(this.components);
            this.travelRouteEditWizard = new melveLia.Heroglyph.UI.Wizard.TravelRouteEditWizardPage();
            this.wizardPreview = new melveLia.UI.KryptonWizard.WizardPreview(this.components);
            this.wizardNavigator = new melveLia.UI.KryptonWizard.WizardNavigator(this.components);
            this.editRoutePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.designRoutePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.travelWalkingWizard = new melveLia.Heroglyph.UI.Wizard.TravelWalkingWizardPage();
            this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.previewNavigatorButtonSpec = new melveLia.UI.KryptonWizard.PreviewNavigatorButtonSpec(this.components);
            this.kryptonManager = new ComponentFactory.Krypton.Toolkit.KryptonManager(this.components);
            this.kryptonPalette1 = new ComponentFactory.Krypton.Toolkit.KryptonPalette(this.components);
            this.wizardNavigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editRoutePage)).BeginInit();
            this.editRoutePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.designRoutePage)).BeginInit();
            this.designRoutePage.SuspendLayout();
            this.SuspendLayout();
            // 
            // travelWizard
            // 
            this.travelWizard.ActivePage = this.travelRouteEditWizard;
            this.travelWizard.ClearProject = true;
            this.travelWizard.CreateMapFoil = false;
            this.travelWizard.NewProjectCreated = false;
            this.travelWizard.Preview = this.wizardPreview;
            this.travelWizard.SelectedPreviewPathIndex = -1;
            this.travelWizard.WindowManager = null;
            // 
            // travelRouteEditWizard
            // 
            this.travelRouteEditWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.travelRouteEditWizard.Location = new System.Drawing.Point(0, 0);
            this.travelRouteEditWizard.Name = "travelRouteEditWizard";
            this.travelRouteEditWizard.PageNavigationStatus.BackEnabled = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.travelRouteEditWizard.PageTitle = "Edit Route";
            this.travelRouteEditWizard.Size = new System.Drawing.Size(782, 387);
            this.travelRouteEditWizard.TabIndex = 0;
            this.travelRouteEditWizard.Wizard = this.travelWizard;
            this.travelRouteEditWizard.DoubleClick += new System.EventHandler(this.travelRouteEditWizardPage_DoubleClick);
            // 
            // wizardPreview
            // 
            this.wizardPreview.Enabled = false;
            this.wizardPreview.Navigator = this.wizardNavigator;
            this.wizardPreview.OpenDelayInterval = 1200;
            this.wizardPreview.PreviewImageList = this.previewImageList;
            this.wizardPreview.Opening += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.wizardPreview_Opening);
            this.wizardPreview.Closed += new System.EventHandler(this.wizardPreview_Closed);
            // 
            // wizardNavigator
            // 
            this.wizardNavigator.ActivePage = this.travelRouteEditWizard;
            this.wizardNavigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardNavigator.FinishButtonImage = ((System.Drawing.Image)(resources.GetObject("wizardNavigator.FinishButtonImage")));
            this.wizardNavigator.HorizontalPreviewPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.Right;
            this.wizardNavigator.KryptonPages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.editRoutePage,
            this.designRoutePage});
            this.wizardNavigator.Location = new System.Drawing.Point(0, 0);
            this.wizardNavigator.Margin = new System.Windows.Forms.Padding(0);
            this.wizardNavigator.Name = "wizardNavigator";
            this.wizardNavigator.PreviewEnabled = true;
            this.wizardNavigator.SelectedKryptonPage = this.editRoutePage;
            this.wizardNavigator.Size = new System.Drawing.Size(784, 462);
            this.wizardNavigator.TabIndex = 0;
            this.wizardNavigator.VerticalPreviewPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionV.Below;
            this.wizardNavigator.Wizard = this.travelWizard;
            // 
            // editRoutePage
            // 
            this.editRoutePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.editRoutePage.Controls.Add(this.travelRouteEditWizard);
            this.editRoutePage.Flags = 65534;
            this.editRoutePage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.DrawRoute16;
            this.editRoutePage.LastVisibleSet = true;
            this.editRoutePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.editRoutePage.Name = "editRoutePage";
            this.editRoutePage.Size = new System.Drawing.Size(782, 387);
            this.editRoutePage.Text = "kryptonPage1";
            this.editRoutePage.TextTitle = "Edit Route";
            this.editRoutePage.ToolTipTitle = "Page ToolTip";
            this.editRoutePage.UniqueName = "F4084881AADE4A7B3893A4C832077606";
            // 
            // designRoutePage
            // 
            this.designRoutePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.designRoutePage.Controls.Add(this.travelWalkingWizard);
            this.designRoutePage.Flags = 65534;
            this.designRoutePage.ImageSmall = global::melveLia.Heroglyph.UI.Properties.Resources.RouteEdge16;
            this.designRoutePage.LastVisibleSet = true;
            this.designRoutePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.designRoutePage.Name = "designRoutePage";
            this.designRoutePage.Size = new System.Drawing.Size(100, 100);
            this.designRoutePage.Text = "kryptonPage2";
            this.designRoutePage.TextTitle = "Design Route";
            this.designRoutePage.ToolTipTitle = "Page ToolTip";
            this.designRoutePage.UniqueName = "D372000AC94D402C489CFCAA42B5BE59";
            // 
            // travelWalkingWizard
            // 
            this.travelWalkingWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.travelWalkingWizard.Location = new System.Drawing.Point(0, 0);
            this.travelWalkingWizard.Name = "travelWalkingWizard";
            this.travelWalkingWizard.PageTitle = "Design Route";
            this.travelWalkingWizard.Size = new System.Drawing.Size(100, 100);
            this.travelWalkingWizard.TabIndex = 0;
            this.travelWalkingWizard.Wizard = this.travelWizard;
            this.travelWalkingWizard.DoubleClick += new System.EventHandler(this.travelWalkingWizardPage_DoubleClick);
            // 
            // previewImageList
            // 
            this.previewImageList.Animated = true;
            this.previewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.previewImageList.ImageSize = new System.Drawing.Size(240, 200);
            this.previewImageList.MaximalImageSize = new System.Drawing.Size(240, 200);
            this.previewImageList.Provider = null;
            this.previewImageList.Time = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // previewNavigatorButtonSpec
            // 
            this.previewNavigatorButtonSpec.Navigation = this.wizardNavigator;
            // 
            // kryptonManager
            // 
            this.kryptonManager.GlobalPalette = this.kryptonPalette1;
            this.kryptonManager.GlobalPaletteMode = ComponentFactory.Krypton.Toolkit.PaletteModeManager.Custom;
            // 
            // kryptonPalette1
            // 
            this.kryptonPalette1.BasePaletteMode = ComponentFactory.Krypton.Toolkit.PaletteMode.Office2010Black;
            this.kryptonPalette1.ButtonStyles.ButtonStandalone.StateDisabled.Back.Color1 = System.Drawing.Color.Gray;
            this.kryptonPalette1.InputControlStyles.InputControlStandalone.StateDisabled.Back.Color1 = System.Drawing.Color.Gray;
            // 
            // SalRouteWizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(784, 462);
            this.Controls.Add(this.wizardNavigator);
            this.MinimizeBox = false;
            this.Name = "SalRouteWizardForm";
            this.ShowIcon = false;
            this.Text = "melveLia RotoPen";
            this.wizardNavigator.ResumeLayout(false);
            this.wizardNavigator.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editRoutePage)).EndInit();
            this.editRoutePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.designRoutePage)).EndInit();
            this.designRoutePage.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion private void InitializeComponent() { ... }
        #endregion

        #region Constructor/Destructor
        /// <summary>
        /// Constructor
        /// </summary>
        public SalRouteWizardForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            this.WindowState = FormWindowState.Maximized;

            mPreviewTimeCursorDecor = new ImageTimeCursorDecor();
            mPreviewRouteInfoDecor = new ImageOverlayTextDecor();

            #region Install/Uninstall Events
            // Unsubscribing in the form's own Disposed event stops the navigator and wizard from
            // calling handlers on a disposed form.
            this.Disposed += new EventHandler(NavigatorControl_Disposed);

            wizardNavigator.WizardChanged += new EventHandler(wizardNavigator_WizardChanged);
            #endregion Install/Uninstall Events

            // InitializeComponent has already set wizardNavigator.Wizard to travelWizard, so this
            // picks up that instance; the cast throws if the navigator holds a different non-null
            // wizard type.
            mWizard = (TravelWizard)this.wizardNavigator.Wizard;

            if (mWizard != null)
            {
                InstallWizardEvents(mWizard);

                mWizard.Map.Texture.FileName = "~+bg+~";

            }

            mPreviewRouteInfoDecor.Anchor = AnchorStyles.Top;
            mPreviewRouteInfoDecor.FgColor = System.Drawing.Color.DarkOrange;

            this.previewImageList.Decoraters.Add(mPreviewTimeCursorDecor);
            this.previewImageList.Decoraters.Add(mPreviewRouteInfoDecor);

        }

        /// <summary>
        /// Runs after disposal. It drops the navigator and wizard subscriptions, disposes any
        /// preview image provider still open and then the image list, and clears mWizard so the
        /// Route and Map getters return null afterwards.
        /// </summary>
        private void NavigatorControl_Disposed(object sender, EventArgs e)
        {
            // A newly created delegate removes the earlier subscription because delegates compare
            // equal when they share target and method.
            wizardNavigator.WizardChanged -= new EventHandler(wizardNavigator_WizardChanged);

            if (mWizard != null)
            {
                UninstallWizardEvents(mWizard);
            }

            if (this.previewImageList.Provider != null)
            {
                this.previewImageList.Provider.Dispose();
                this.previewImageList.Provider = null;
            }
            this.previewImageList.Dispose();

            mWizard = null;
        }

        /// <summary>
        /// Must be balanced by UninstallWizardEvents on the same wizard; installing twice would
        /// deliver each event to these handlers twice.
        /// </summary>
        private void InstallWizardEvents(WizardComponent wizard)
        {
            wizard.Start += new EventHandler(Wizard_Start);
            wizard.Canceled += new EventHandler(Wizard_Canceled);
            wizard.Finished += new EventHandler(Wizard_Finished);

            wizard.UnhandledNextPage += new EventHandler(Wizard_UnhandledNextPage);

        }

        private void UninstallWizardEvents(WizardComponent wizard)
        {
            wizard.Start -= new EventHandler(Wizard_Start);
            wizard.Canceled -= new EventHandler(Wizard_Canceled);
            wizard.Finished -= new EventHandler(Wizard_Finished);
            wizard.UnhandledNextPage -= new EventHandler(Wizard_UnhandledNextPage);
        }

        /// <summary>
        /// Returns null rather than throwing when no wizard is attached, for example after disposal
        /// has cleared mWizard.
        /// </summary>
        public melveLia.Heroglyph.UI.Routes.Route Route
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (mWizard != null)
                {
                    return mWizard.Route;
                }
                return null;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public melveLia.UI.Picture.ImageGlyph Map
        {
            [System.Diagnostics.DebuggerStepThrough]
            get
            {
                if (mWizard != null)
                {
                    return mWizard.Map;
                }
                return null;
            }
        }

        /// <summary>
        /// Needs a non-null WindowManager, which the WindowManager setter ensures by calling this
        /// only after assigning a non-null manager. The page titles set here replace the designer
        /// defaults.
        /// </summary>
        void Localize()
        {
            this.Text = this.WindowManager.LocalizedText(EnumTxt.ApplicationName);

            travelRouteEditWizard.PageTitle = this.WindowManager.LocalizedText(EnumTxt.Travel_PathPageTitle);
            travelWalkingWizard.PageTitle = this.WindowManager.LocalizedText(EnumTxt.Travel_WalkingPageTitle);

            RouteFullText = this.WindowManager.LocalizedText(EnumTxt.Travel_PreviewTitleWholeRoute);
            RouteSingleText = this.WindowManager.LocalizedText(EnumTxt.Travel_PreviewTitleSingleRoute);
        }
        #endregion

        #region IWindowManagerRef Members

        /// <summary>
        /// Without a WindowManager only the base handling runs. With one, the preview is closed,
        /// and a project whose status is both Created and Modified is discarded before the manager
        /// handles the close.
        /// </summary>
        protected override void OnFormClosing(System.Windows.Forms.FormClosingEventArgs e)
        {
            if (this.WindowManager != null)
            {
                mWizard.CloseRoutePreview();

                ProjectStatus pstat = this.WindowManager.CurrentProjectStatus;
                if (pstat.Created && pstat.Modified)
                {
                    this.WindowManager.DiscardProject();
                }
                // The manager receives the same event args, so any e.Cancel it sets is already in
                // place when base.OnFormClosing raises FormClosing.
                this.WindowManager.FormClosing(this, e);
            }

            base.OnFormClosing(e);
        }

        [Browsable(false)]
        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManager; }
            // The wizard receives the value even when it equals the current manager. A real change
            // moves the open-wizard count: switching from A to B decrements A and increments B,
            // while assigning the same manager again changes no count. Localize runs only for a
            // non-null new manager.
            set
            {
                if (mWizard != null)
                {
                    mWizard.WindowManager = value;
                }

                if (mWindowManager != value)
                {
                    if (mWindowManager != null)
                    {
                        mWindowManager.DecrementOpenWizardFormCount();
                    }

                    mWindowManager = value;

                    if (mWindowManager != null)
                    {
                        mWindowManager.IncrementOpenWizardFormCount();

                        Localize();
                    }

                }
            }
        }

        [Category("Definition")]
        [DefaultValue(null)]
        public WindowManagerComponent WindowManagerComponent
        {
            get { return mWindowManagerComponent; }
            // Detaches from the old component before attaching to the new one, so this property
            // registers the form with at most one component; assigning the same component removes
            // it and then adds it again.
            set
            {
                if (mWindowManagerComponent != null)
                {
                    mWindowManagerComponent.Remove(this);
                }

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                {
                    mWindowManagerComponent.Add(this);
                }
            }
        }

        #endregion

        #region IWizardWizardNavigatorRef Members

        public WizardNavigator WizardNavigator
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return wizardNavigator; }
        }

        #endregion

        #region IPerformObject Members

        public object PerformObjectParam
        {
            set { }
        }

        public VideoFormat VideoFormat
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mVideoFormat; }
            set { mVideoFormat = value; }
        }

        /// <summary>
        /// Call after setting VideoFormat. With a format, the manager creates a new project and
        /// NewProjectCreated becomes true; with null, no project is made and the flag is set to
        /// false.
        /// </summary>
        public void Perform()
        {
            if (mVideoFormat != null)
            {
                this.WindowManager.NewProject(mVideoFormat);
            }

            mWizard.NewProjectCreated = (mVideoFormat != null);
        }
        #endregion

        #region preview...
        /// <summary>
        /// Builds the caption before the preview appears. A negative index (no path selected) shows
        /// the whole-route text; otherwise it shows the 1-based path number, so index 2 gives
        /// RouteSingleText + " #3". The opening is canceled when the wizard supplies no image
        /// provider.
        /// </summary>
        private void wizardPreview_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (mWizard.SelectedPreviewPathIndex < 0)
            {
                this.mPreviewRouteInfoDecor.Text = RouteFullText;
            }
            else
            {
                this.mPreviewRouteInfoDecor.Text = RouteSingleText + " #" + (mWizard.SelectedPreviewPathIndex + 1);
            }
            this.previewImageList.Provider = mWizard.MakeLocatorPreviewImageProvider();
            e.Cancel = (this.previewImageList.Provider == null);
        }

        /// <summary>
        /// Disposes the provider created in wizardPreview_Opening so that each opening gets a fresh
        /// one; the null check handles a close when no provider is set.
        /// </summary>
        private void wizardPreview_Closed(object sender, EventArgs e)
        {
            if (this.previewImageList.Provider != null)
            {
                this.previewImageList.Provider.Dispose();
                this.previewImageList.Provider = null;
            }
        }
        #endregion

        #region Serialize/Deserialize Pathes
        /// <summary>
        /// Stores the route's path collection in the project environment as Base64 text under
        /// RouteDatas, the same key Deserialize reads. Exceptions are not caught here, so a failure
        /// leaves ApplyProject before either command runs.
        /// </summary>
        void Serialize()
        {
            BinaryFormatter ser = new BinaryFormatter();

            MemoryStream memstr = new MemoryStream();

            ser.Serialize(memstr, travelWizard.Route.Pathes);

            byte[] binaryData = memstr.ToArray();

            String base64String = Convert.ToBase64String(binaryData);

            this.WindowManager.PrjEnvValue.SetString("RouteDatas", base64String);            
        }

        /// <summary>
        /// Restores the paths written by Serialize; without a RouteDatas key the route keeps its
        /// current paths. A failure, such as invalid Base64 or a failed cast, is shown in a message
        /// box, and if it happens before ExchangePathes the paths are left as they were.
        /// </summary>
        void Deserialize()
        {
            try
            {
                if (this.WindowManager.PrjEnvValue.Exists("RouteDatas"))
                {
                    String base64String = this.WindowManager.PrjEnvValue.ReadString("RouteDatas");

                    byte[] binaryData = Convert.FromBase64String(base64String);

                    BinaryFormatter ser = new BinaryFormatter();

                    MemoryStream memstr = new MemoryStream(binaryData);

                    RoutePathCollection pathes = (RoutePathCollection)RoutePathCollection.Deserialize(ser, memstr);

                    travelWizard.Route.Pathes.ExchangePathes(pathes);
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion Serialize/Deserialize Pathes

        #region WizardComponent Events
        /// <summary>
        /// Cancel path: the preview is closed first, then the project is discarded, then the
        /// manager is told to quit.
        /// </summary>
        void CloseProject()
        {
            mWizard.CloseRoutePreview();

            this.WindowManager.DiscardProject();
            this.WindowManager.ExecuteCommand(EnumValues.Quit);
        }

        /// <summary>
        /// Finish path: the paths must be stored in the project environment before
        /// SaveProjectAndExit runs, and the undo history is cleared in between.
        /// </summary>
        void ApplyProject()
        {
            mWizard.CloseRoutePreview();

            Serialize();

            this.WindowManager.ExecuteCommand(EnumValues.ClearUndoHistory);
            this.WindowManager.ExecuteCommand(EnumValues.SaveProjectAndExit);
        }

        #region NavigatorControl_WizardChanged
        /// <summary>
        /// if the Wizard component of the NavigatorControl control was changed, uninstall the events and then install it now
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardNavigator_WizardChanged(object sender, EventArgs e)
        {
            if (mWizard != null)
            {
                UninstallWizardEvents(mWizard);
            }

            // The cast ties this form to TravelWizard; a navigator wizard of any other non-null
            // type throws here.
            mWizard = (TravelWizard)wizardNavigator.Wizard;

            if (mWizard != null)
            {
                InstallWizardEvents(mWizard);
            }
        }
        #endregion NavigatorControl_WizardChanged



        void Wizard_Finished(object sender, EventArgs e)
        {
            ApplyProject();
        }

        void Wizard_Canceled(object sender, EventArgs e)
        {
            CloseProject();
        }

        /// <summary>
        /// Saved paths are loaded when the wizard starts, not when the form is constructed.
        /// </summary>
        void Wizard_Start(object sender, EventArgs e)
        {
            Deserialize();
        }

        void Wizard_UnhandledNextPage(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Double-clicking the edit page moves forward one page, and double-clicking the walking
        /// page moves back one, so together they switch between the two pages.
        /// </summary>
        private void travelRouteEditWizardPage_DoubleClick(object sender, EventArgs e)
        {
            WizardNavigator.NextPage(1);
        }

        private void travelWalkingWizardPage_DoubleClick(object sender, EventArgs e)
        {
            WizardNavigator.PrevPage(1);
        }
        #endregion Wizard Events
    }
}
