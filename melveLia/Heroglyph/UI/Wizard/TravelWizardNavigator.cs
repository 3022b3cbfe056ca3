/*
 * Hosts a three-page wizard (travel map, route edit, traveling) in a wizard navigator and
 * re-raises the wizard's Start, Canceled, Finished and UnhandledNextPage events as its own, with
 * this control as sender. It keeps its four handlers on whichever wizard the navigator currently
 * holds, moving them when the navigator's wizard changes and removing them on dispose. Assigning a
 * WindowManager hands it to the wizard and localizes page titles and preview captions. Before the
 * preview opens it sets the caption and asks the wizard for an image provider, which it disposes
 * when the preview closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using melveLia.UI.KryptonWizard;

using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Routes;
using melveLia.UI.Localize;
using melveLia.UI.Video;
using ComponentFactory.Krypton.Navigator;
using melveLia.UI.Picture;
using melveLia.Heroglyph.UI.Properties;

namespace melveLia.Heroglyph.UI.Wizard
{
    public partial class TravelWizardNavigator : UserControl, IWindowManagerRef, IWizardWizardNavigatorRef, IPerformObject
    {
        #region Fields

        /// <summary>
        /// The navigator's wizard, cast explicitly, so a non-null wizard that is not a TravelWizard
        /// makes the cast throw.
        /// </summary>
        private TravelWizard mWizard;
        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;
        private VideoFormat mVideoFormat;

        /// <summary>
        /// Decorators drawn over each preview image; the text decorator carries the caption chosen
        /// in wizardPreview_Opening.
        /// </summary>
        private ImageTimeCursorDecor mPreviewTimeCursorDecor;
        private ImageOverlayTextDecor mPreviewRouteInfoDecor;

        /// <summary>
        /// Localized captions, still null until a non-null WindowManager has been assigned and
        /// Localize has run.
        /// </summary>
        private string RouteSingleText;
        private string RouteFullText;

        #endregion Fields

        #region Constructor

        public TravelWizardNavigator()
        {
            // Must run first: the lines below read the navigator's Wizard and the image list, both
            // created in InitializeComponent.
            this.InitializeComponent();

            this.mPreviewTimeCursorDecor = new ImageTimeCursorDecor();
            this.mPreviewRouteInfoDecor = new ImageOverlayTextDecor();

            this.Disposed += NavigatorControl_Disposed;

            this.wizardNavigator.WizardChanged += new EventHandler(wizardNavigator_WizardChanged);
            // The designer has already set a wizard, so its events are hooked here; WizardChanged
            // covers any later replacement.
            mWizard = (TravelWizard)this.wizardNavigator.Wizard;
            if ( mWizard != null )
                InstallWizardEvents( mWizard );

            this.mPreviewRouteInfoDecor.Anchor = AnchorStyles.Top;
            this.mPreviewRouteInfoDecor.FgColor = System.Drawing.Color.DarkOrange;

            this.previewImageList.Decoraters.Add(this.mPreviewTimeCursorDecor);
            this.previewImageList.Decoraters.Add(this.mPreviewRouteInfoDecor);
        }

        /// <summary>
        /// Detaches from the navigator and wizard, disposes the image list and clears the four
        /// public events so no outside subscriber stays referenced by this control.
        /// </summary>
        private void NavigatorControl_Disposed(object sender, EventArgs e)
        {
            this.wizardNavigator.WizardChanged -= new EventHandler( wizardNavigator_WizardChanged );
            if (mWizard != null)
                UninstallWizardEvents(mWizard);

            this.previewImageList.Dispose();

            this.mWizard = null;

            this.Canceled = null;
            this.Finished = null;
            this.Start = null;
            this.UnhandledNextPage = null;
        }

        /// <summary>
        /// Must stay paired with UninstallWizardEvents; removal works because new delegates with
        /// the same target and method compare equal.
        /// </summary>
        private void InstallWizardEvents( melveLia.UI.KryptonWizard.WizardComponent wizard )
        {
            wizard.Start += new EventHandler( Wizard_Start );
            wizard.Canceled += new EventHandler( Wizard_Canceled );
            wizard.Finished += new EventHandler( Wizard_Finished );
            wizard.UnhandledNextPage += new EventHandler( Wizard_UnhandledNextPage );
        }

        private void UninstallWizardEvents( melveLia.UI.KryptonWizard.WizardComponent wizard )
        {
            wizard.Start -= new EventHandler( Wizard_Start );
            wizard.Canceled -= new EventHandler( Wizard_Canceled );
            wizard.Finished -= new EventHandler( Wizard_Finished );
            wizard.UnhandledNextPage -= new EventHandler( Wizard_UnhandledNextPage );
        }

        #endregion Constructor

        #region Events

        [Category("Wizard")]
        public event EventHandler Canceled;
        [Category("Wizard")]
        public event EventHandler Finished;
        [Category("Wizard")]
        public event EventHandler Start;
        [Category("Wizard")]
        public event EventHandler UnhandledNextPage;
        #endregion Events

        private void Localize()
        {
            travelMapWizardPage.PageTitle = WindowManager.LocalizedText(EnumTxt.Travel_MapPageTitle);
            travelRouteEditWizardPage.PageTitle = WindowManager.LocalizedText(EnumTxt.Travel_PathPageTitle);
            travelWalkingWizardPage.PageTitle = WindowManager.LocalizedText(EnumTxt.Travel_WalkingPageTitle);
            RouteFullText = WindowManager.LocalizedText(EnumTxt.Travel_PreviewTitleWholeRoute);
            RouteSingleText = WindowManager.LocalizedText(EnumTxt.Travel_PreviewTitleSingleRoute);
        }

        #region IWindowManagerRef-Interface

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            get { return mWindowManager; }
            // The wizard gets the manager before the field is set; assigning null skips Localize
            // and keeps the previous texts.
            set
            {
                if (mWizard != null)
                    mWizard.WindowManager = value;
                mWindowManager = value;
                if (mWindowManager != null)
                {
                    Localize();
                }
            }
        }

        [DefaultValue(null)]
        [Category("Definition")]
        public WindowManagerComponent WindowManagerComponent
        {
            get
            {
                return mWindowManagerComponent;
            }
            // Unregisters from the old component before registering with the new one, so the
            // control is not left listed on both.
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

        #endregion IWindowManagerRef-Interface

        #region IWizardWizardNavigatorRef-Interface

        public WizardNavigator WizardNavigator
        {
            get { return this.wizardNavigator; }
        }

        #endregion IWizardWizardNavigatorRef-Interface

        #region Wizard/Navigator-Events

        /// <summary>
        /// Moves the four handlers from the old wizard to the new one; either may be null.
        /// </summary>
        private void wizardNavigator_WizardChanged(object sender, EventArgs e)
        {
            if (mWizard != null)
                UninstallWizardEvents(mWizard);

            mWizard = (TravelWizard)this.wizardNavigator.Wizard;

            if (mWizard != null)
                InstallWizardEvents(mWizard);
        }

        /// <summary>
        /// Each forwarding handler swaps the sender for this control, passes the arguments
        /// unchanged and does nothing without subscribers.
        /// </summary>
        private void Wizard_Finished(object sender, EventArgs e)
        {
            if (Finished != null)
            {
                Finished(this, e);
            }
        }

        private void Wizard_Canceled(object sender, EventArgs e)
        {
            if (Canceled != null)
            {
                Canceled(this, e);
            }
        }

        private void Wizard_Start(object sender, EventArgs e)
        {
            if (Start != null)
            {
                Start(this, e);
            }
        }

        private void Wizard_UnhandledNextPage(object sender, EventArgs e)
        {
            if (UnhandledNextPage != null)
            {
                UnhandledNextPage(this, e);
            }
        }

        /// <summary>
        /// Double-clicking the route edit page advances one page; double-clicking the traveling
        /// page goes back one.
        /// </summary>
        private void travelRouteEditWizardPage_DoubleClick(object sender, EventArgs e)
        {
            WizardNavigator.NextPage(1);
        }

        private void travelWalkingWizardPage_DoubleClick(object sender, EventArgs e)
        {
            WizardNavigator.PrevPage(1);
        }

        #endregion Wizard/Navigator-Events

        public object PerformObjectParam
        {
            // Accepts and ignores the value.
            set { }
        }

        public VideoFormat VideoFormat
        {
            get { return this.mVideoFormat; }
            set { this.mVideoFormat = value; }
        }


        /// <summary>
        /// Creates a project only when a video format is set, which then needs a WindowManager; the
        /// wizard is always touched, so it must be non-null. NewProjectCreated ends true only in
        /// that case, otherwise false without creating anything.
        /// </summary>
        public void Perform()
        {
            if (this.mVideoFormat != null)
            {
                this.WindowManager.NewProject(this.mVideoFormat);
            }
            this.mWizard.NewProjectCreated = mVideoFormat != null;
        }

        private void wizardPreview_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A negative index means the whole route; otherwise a 1-based number is shown, e.g.
            // index 2 gives the single-route text followed by " #3".
            if (this.mWizard.SelectedPreviewPathIndex < 0)
                this.mPreviewRouteInfoDecor.Text = RouteFullText;
            else
                this.mPreviewRouteInfoDecor.Text = RouteSingleText + " #" + (this.mWizard.SelectedPreviewPathIndex + 1);

            // A fresh provider is built for each opening; when the wizard returns none the opening
            // is canceled.
            this.previewImageList.Provider = this.mWizard.MakeLocatorPreviewImageProvider();
            e.Cancel = this.previewImageList.Provider == null;
        }

        /// <summary>
        /// The provider from the last opening is disposed and cleared here, so each preview owns
        /// exactly one provider.
        /// </summary>
        private void wizardPreview_Closed(object sender, EventArgs e)
        {
            if (this.previewImageList.Provider != null)
            {
                this.previewImageList.Provider.Dispose();
                this.previewImageList.Provider = null;
            }
        }


        #region helper

        /// <summary>
        /// Route and Map read through to the current wizard and are null when there is none.
        /// </summary>
        public Route Route
        {
            get { return mWizard != null ? mWizard.Route : null; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ImageGlyph Map
        {
            get { return this.mWizard != null ? this.mWizard.Map : null; }
        }


        #endregion

    }
}
