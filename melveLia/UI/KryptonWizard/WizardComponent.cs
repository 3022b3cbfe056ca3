using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.KryptonWizard
{
    /// <summary>
    /// Provide a component that provides a Wizard capability.
    /// </summary>	
    /// <remarks>
    /// <para>
    /// The WizardComponent provide a way to arrange a collection of pages in a 
    /// sequence wich supports navigation to the next page or previous page. Pages 
    /// can also be conditionally skipped or hidden. Overrides are provided to the 
    /// Back, Next and Finished buttons and to preform some custom validation on behaviour.
    /// </para>
    /// </remarks>
    public class WizardComponent : Component
    {
        #region Instance Fields
        private INavigation mNavigation;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the Cancel button is clicked.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler Canceled;

        
        /// <summary>
        /// Occurs when the Finish button is clicked.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler Finished;
        /// <summary>
        /// Occurs when the wizard is started.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler Start;
        /// <summary>
        /// Occurs when a Next request is made but there are no remaining pages.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler UnhandledNextPage;


        /// <summary>
        /// Occurs when a Back request is made but there are no remaining pages.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler UnhandledBackPage;

        /// <summary>
        /// Occurs when the active page of the navigation changes.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler ActivePageChanged;

        /// <summary>
        /// Occurs when a Back request moved to a previous page.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler GoBackPage;

        /// <summary>
        /// Occurs when a Next request moved to a following page.
        /// </summary>
        [Category("Wizard")]
        public event EventHandler GoNextPage;
        #endregion

        #region Identity

        /// <summary>
        /// Initialize a new instance of the WizardComponent class.
        /// </summary>
        public WizardComponent()
        {
            InitializeComponent();
        }
        public WizardComponent(System.ComponentModel.IContainer container)
        {
            // Adding the component to the container lets the container dispose it together with
            // the form.
            container.Add(this);
            InitializeComponent();
        }
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Component and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Navigation is set to null here to unhook the handler from it; ClosePreview must run
            // before that, because it does nothing once Navigation is null.
            if (disposing)
            {
                //Close all open Priview Window
                ClosePreview();

                // Must cleanup properties first, in case any add/remove events on the
                // colleciton need to be handled.
                Navigation = null;

                // Remove references to any event delegates
                Canceled = null;
                // Clearing every event drops the references to subscribers, so handlers can no
                // longer be reached through a disposed component.
                Finished = null;
                Start = null;
                UnhandledNextPage = null;
                UnhandledBackPage = null;
                ActivePageChanged = null;
                GoBackPage = null;
                GoNextPage = null;
            }

            // Let base class do standard cleanup
            base.Dispose(disposing);
        }
        #endregion
        
        #region Public
        /// <summary>
        /// Gets and sets the INavigation instance to be used for extended navigation features.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public INavigation Navigation
        {
            [DebuggerStepThrough]
            get { return mNavigation; }
            // Assigning the same instance again is skipped, so the handler is never attached twice
            // and the event is never raised twice for one change.
            set { if (mNavigation != value)SetNavigationCore(value); }
        }
        [Category("Wizard")]
        public IPage ActivePage
        {
            set
            {
                if (Navigation != null)
                    Navigation.ActivePage = value;
            }
            [DebuggerStepThrough]
            get
            {
                if (Navigation != null)
                    return Navigation.ActivePage;
                // Without a navigation there is no active page, and setting ActivePage is silently
                // ignored.
                return null;
            }
        }
        [Category("Wizard")]
        public IList<IPage> Pages
        {
            get
            {
                if (Navigation != null)
                    return Navigation.Pages;
                // Without a navigation a new empty list is returned on each call, so items added
                // to it are not kept.
                return new List<IPage>();
            }
        }
        [Category("Wizard")]
        public IList<IPage> VisiblePages
        {
            get
            {
                if (Navigation != null)
                    return Navigation.VisiblePages;
                // Same as Pages: a new empty list that nothing else holds on to.
                return new List<IPage>();
            }
        }
        [Category("Wizard")]
        public IPage FirstVisiblePage
        {
            get
            {
                // Null here means either no navigation or a navigation that has no visible page.
                if (Navigation == null)
                    return null;
                return Navigation.FirstVisiblePage;
            }
        }
        [Category("Wizard")]
        public IPage LastVisiblePage
        {
            get
            {
                if (Navigation == null)
                    return null;
                return Navigation.LastVisiblePage;
            }
        }
        [Category("Wizard")]
        public bool FirstPageVisible
        {
            get
            {
                // False when no navigation is attached, whatever the page state would be.
                if (Navigation == null)
                    return false;
                return Navigation.FirstPageVisible;
            }
        }
        [Category("Wizard")]
        public bool LastPageVisible
        {
            get
            {
                if (Navigation == null)
                    return false;
                return Navigation.LastPageVisible;
            }
        }
        /// <summary>
        /// The handler is taken off the old navigation before the field is replaced, so a
        /// navigation that has been swapped out can no longer raise ActivePageChanged on this
        /// component.
        /// </summary>
        virtual protected void SetNavigationCore(INavigation navigation)
        {
            // Unhook event from old navigation
            if (mNavigation != null)
                mNavigation.ActivePageChanged -= new System.EventHandler(this.mNavigation_ActivePageChanged);

            // Remember new component
            mNavigation = navigation;

            // Hook up event for new component
            if (mNavigation != null)
                mNavigation.ActivePageChanged += new System.EventHandler(this.mNavigation_ActivePageChanged);
        }
        /// <summary>
        /// Raise the OnGoNextPage event
        /// </summary>
        public virtual void PerformNextPage()
        {
			// Apply runs in GotoNextPage before the move, so a page that rejects its input keeps
			// the wizard where it is and raises UnhandledNextPage, the same as when no page is
			// left.
			if (GotoNextPage(1))
				OnGoNextPage(EventArgs.Empty);
			else 
				OnUnhandledNextPage(EventArgs.Empty);
        }

        /// <summary>
		/// Raise the OnGoBackPage event
		/// </summary>
		public virtual void PerformBackPage()
		{
			if (GotoBackPage(1))
				OnGoBackPage(EventArgs.Empty);
			else
				OnUnhandledBackPage(EventArgs.Empty);
		}

        /// <summary>
		/// Raise the OnFinish event
		/// </summary>
		public virtual bool PerformFinish()
	    {
            //See If current Page has ValidationError
            if (Navigation.ActivePage != null && !Navigation.ActivePage.Apply())
                return false;
            // Finished is raised only after the active page accepted Apply; a rejected page
            // returns false and leaves the wizard open with previews still shown.
            OnFinished(EventArgs.Empty);
            return true;
		}
	
	/// <summary>
	/// Raise the OnCancel event
	/// </summary>
	public virtual void PerformCancel()
	{
			OnCanceled(EventArgs.Empty); 
	}

	/// <summary>
	/// Function to invoke the OnNext or OnFinish event base on the next button state
	/// </summary>
	public void PerformWizardNext()
	{
			// With no navigation attached the press is ignored, and no events are raised.
			if (Navigation!=null)
			{
				// The navigation decides whether the Next button acts as Finish, so the same
				// button press either validates and finishes or validates and advances.
				if (Navigation.NextButtonAsFinish)
					PerformFinish();
				else
					PerformNextPage();
			}
	}

	/// <summary>
	/// Function to navigate to the back page
	/// </summary>
	/// <param name="count">Stride over the back navigation</param>
	/// <returns>True on success, else false</returns>
	public bool GotoBackPage(int count)
	{
            // Undo runs on the page being left before PrevPage is tried, so the page's changes are
            // rolled back even when no earlier page exists and the wizard stays put.
            if (Navigation.ActivePage != null)
                Navigation.ActivePage.Undo();
            if (Navigation.PrevPage(count))
                return true;
            return false;
	}

	/// <summary>
	/// Function to navigate to the next page
	/// </summary>
	/// <param name="count">Stride over the next navigation</param>
	/// <returns>True on success, else false</returns>
	public bool GotoNextPage(int count)
	{
            //See If current Page has ValidationError
            if (Navigation.ActivePage != null && !Navigation.ActivePage.Apply())
                return false;
            // A false result covers both a page that rejected Apply and a NextPage that could not
            // move; callers cannot tell the two apart.
            if (Navigation.NextPage(count))
                return true;
            return false;
	}
	
	/// <summary>
	/// Function to navigate to the intial page
	/// </summary>
	public virtual void GotoStartPage()
	{
            // Setting ActivePage raises ActivePageChanged through the navigation, which also
            // closes any open previews. A start page made active while the pages were still being
            // built is announced again, now that all of them are in place.
            if (Navigation != null)
            {
                if (Navigation.ActivePage != null && Navigation.ActivePage == FirstVisiblePage)
                    OnActivePageChanged(EventArgs.Empty);
                else
                    Navigation.ActivePage = FirstVisiblePage;
            }
	}
	#endregion
			
	#region Protected
	/// <summary>
	/// Raise the Start event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnStart(EventArgs e) 
	{
			// The first visible page is made active before Start is raised, so Start handlers
			// already see the starting page as ActivePage.
			GotoStartPage();
			if (Start != null)
				Start(this, e); 
	}
	
	/// <summary>
	/// Raise the Finished event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnFinished(EventArgs e) 
	{
			//Close all open Priview Window
			ClosePreview();
			// Previews are closed before Finished is raised, so the host can close its form
			// without leaving preview windows behind.
			if (Finished!= null)
				Finished(this, e); 
	}	
	
	/// <summary>
	/// Raise the CancelPage event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnCanceled(EventArgs e) 
	{
			//Close all open Priview Window
			ClosePreview();
			if (Canceled !=null)
				Canceled(this, e); 
	}
	
	/// <summary>
	/// Raise the UnhandledNextRequest event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnUnhandledNextPage(EventArgs e) 
	{
			//Close all open Priview Window
			ClosePreview();
			if (UnhandledNextPage !=null)
				UnhandledNextPage(this, e); 
	}	

	/// <summary>
	/// Raise the UnhandledBackRequest event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnUnhandledBackPage(EventArgs e) 
	{
			//Close all open Priview Window
			ClosePreview();
			if (UnhandledBackPage != null)
				UnhandledBackPage(this, e); 
	}

	/// <summary>
	/// Raise the OnActivePageChanged event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnActivePageChanged(EventArgs e) 
	{
			//Close all open Priview Window
			ClosePreview();
			// Previews are closed before subscribers run, so a handler for the new page starts
			// with no preview windows open.
			if (ActivePageChanged != null)
				ActivePageChanged(this, e); 
	}

	/// <summary>
	/// Raise the OnGoBackPage event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnGoBackPage(EventArgs e) 
	{
			// No previews are closed here; a completed move has already closed them through
			// ActivePageChanged.
			if (GoBackPage != null)
				GoBackPage(this, e); 
	}

	/// <summary>
	/// Raise the OnGoNextPage event.
	/// </summary>
	/// <param name="e">An EventArgs containing event data.</param>
	public virtual void OnGoNextPage(EventArgs e) 
	{
			if (GoNextPage != null)
				GoNextPage(this, e); 
	}
	#endregion
	/// <summary>
	/// The event from the navigation is passed on with its own EventArgs, so subscribers on this
	/// component receive the same data.
	/// </summary>
	private void mNavigation_ActivePageChanged(object sender, EventArgs e) 
	{
            OnActivePageChanged(e);
	}

        /// <summary>
        /// Close all priview windows
        /// </summary>
        public virtual void ClosePreview()
        {
            // ClosePreview and OpenPreview do nothing when no navigation is attached.
            if (Navigation != null)
                Navigation.ClosePreview();
        }

        /// <summary>
        /// Open a priview window for an image of an image list
        /// </summary>
        /// <param name="imageList">Image list holding the image to show</param>
        /// <param name="imageIndex">Index of the image within the image list</param>
        public void OpenPreview(IImageList imageList, int imageIndex)
        {
            if (Navigation != null)
                Navigation.OpenPreview(imageList, imageIndex);
        }
    }
}
