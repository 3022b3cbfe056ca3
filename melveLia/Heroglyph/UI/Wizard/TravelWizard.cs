/*
 * Collects a map image and a route, keeps a preview project in step with edits, and on finish
 * sends a route-building request to the window manager. Changes to the map, the route or the
 * selected path raise a change counter and, for map and route, the RouteChanged event. When a
 * locator preview provider is requested, a nonzero counter or a missing preview project makes the
 * wizard abort the preview, rebuild the project with CreateRoute(true) and reset the counter. Page
 * changes refresh the preview and the navigation buttons. Cancel and finish close the preview, and
 * finish then builds the real route. Most of this work is skipped while WindowManager is null.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI;
using melveLia.UI.KryptonWizard;
using ComponentFactory.Krypton.Toolkit;
using melveLiaIntuiUiV1;

namespace melveLia.Heroglyph.UI.Wizard
{
	public class TravelWizard : WizardComponent, IWindowManagerRef
	{
		private WindowManager	mWindowManager	 = null;
		private WizardPreview	mPreview         = null;

		/// <summary>
		/// Counts changes since the last preview rebuild; any value above zero makes
		/// MakeLocatorPreviewImageProvider rebuild the preview project.
		/// </summary>
		private int				DataPreviewModifiedCount = 0;
		/// <summary>
		/// Holds the processed map image; null means it is not loaded yet or the last load failed,
		/// so the next MapImage read tries again.
		/// </summary>
		private Image			CachedMapImage   = null;

		/// <summary>
		/// Backing delegate for RouteChanged; it is cleared on dispose, which drops every
		/// subscriber.
		/// </summary>
		private event			EventHandler eh	 = null;

		private melveLia.UI.Picture.ImageGlyph mMap	 = null;
		private melveLia.Heroglyph.UI.Routes.Route mRoute = null;

		private bool			mCreateMapFoil = true;
		private bool			mNewProjectCreated = false;

		private bool			mClearProject = false;

		/// <summary>
		/// -1 means no path is selected; CreateRoute only forwards indexes from 0 to Pathes.Count -
		/// 1.
		/// </summary>
		private int				mSelectedPreviewPathIndex = -1;

		private System.ComponentModel.IContainer components = null;

		public TravelWizard() 
		: base()
		{
			//
			// Pflicht für Windows-Formular-Designer-Unterstützung
			//
			InitializeComponent();

			Init();
		}

		public TravelWizard(System.ComponentModel.IContainer container) 
		: base()
		{
			//
			// Erforderlich für Windows.Forms-Klassenkompositions-Designer-Unterstützung
			//
			container.Add(this);
			// Adding the wizard to the container lets the container dispose it.
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// Bereinigen der verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
		}

		private void Init()
		{
			this.Disposed += new EventHandler(TravelWizard_Disposed);

			mMap = new melveLia.UI.Picture.ImageGlyph();
			mMap.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(Map_PropertyChanged);
			
			mRoute = new melveLia.Heroglyph.UI.Routes.Route();
			mRoute.PathChanged += new System.EventHandler(Route_PathChanged);
		}

		/// <summary>
		/// Detaches the handlers before disposing the owned map and route, so they cannot call back
		/// into the wizard, then drops the manager, preview and event references.
		/// </summary>
		private void TravelWizard_Disposed(object sender, EventArgs e)
		{
			if(mMap != null)
			{
				mMap.PropertyChanged -= new System.ComponentModel.PropertyChangedEventHandler(Map_PropertyChanged);
				mMap.Dispose();
			}

			if(mRoute != null)
			{
				mRoute.PathChanged -= new System.EventHandler(Route_PathChanged);
				mRoute.Dispose();
			}

			this.WindowManager = null;
			this.Preview = null;
			this.eh = null;
		}

		public event EventHandler RouteChanged
		{
			add 
			{
				eh += value;
			}
			remove
			{
				eh -= value;
			}
		}

		public virtual void OnRouteChanged(EventArgs e)
		{
			if(eh != null)
				eh(this, e);

		}


		// #########################################################################


		[Browsable(false)]
		public WindowManager WindowManager
		{

			get 
			{
				return mWindowManager;
			}


			set 
			{
				mWindowManager = value;
			}
		}

		public melveLia.UI.KryptonWizard.WizardPreview Preview
		{
			get
			{
				return mPreview;
			}
			set
			{
				mPreview = value;
			}
		}

		public melveLia.UI.Picture.ImageGlyph Map
		{
			get
			{
				return mMap;
			}
		}

		public melveLia.Heroglyph.UI.Routes.Route Route
		{
			get
			{
				return mRoute;
			}
		}

		// ------------------------------------------------------------------------------

		public melveLia.UI.Video.VideoFormat VideoFormat
		{
			get
			{
				if(WindowManager != null)
					return WindowManager.VideoFormat;

				// Without a window manager the DV PAL format is used, so resolution lookups and
				// MapImage scaling still get a value.
				return melveLia.UI.Video.VideoFormat.FormatDvPal;
			}
		}

		public Size RGvsResolution
		{
			get
			{
				return VideoFormat.EditingDownResolution;
			}
		}


		// ------------------------------------------------------------------------------

		public bool NewProjectCreated
		{
			get
			{
				return mNewProjectCreated;
			}
			set
			{
				mNewProjectCreated = value;
			}
		}

		public Image MapImage
		{
			get
			{
				Image image = CachedMapImage;

				// Without a window manager or a texture file name nothing is loaded, null is
				// cached and null is returned.
				if(image == null)
				{
					if(WindowManager != null)
					{
						if(!string.IsNullOrEmpty(Map.Texture.FileName))
						{
							try
							{
								image = WindowManager.LoadImage(Map.Texture.FileName);

								if(image != null)
								{
									// Scales the loaded image to the video format's screen
									// resolution and applies saturation and contrast decor at 0.5
									// each.
									image = melveLia.UI.Picture.Provide.MakeImage(image, VideoFormat.ScreenResolution, melveLia.UI.Picture.ImageAttributeDecor.SaturationContrastDecor(0.5f, 0.5f));
								}
							}
							catch(Exception ex)
							{
								// Load errors are logged and treated as no image, so the caller
								// gets null instead of an exception.
								Protocol.WriteException(ex);
								image = null;
							}
						}
					}

					CachedMapImage = image;
				}

				return image;
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(bool), "true")]
		public bool CreateMapFoil
		{
			get
			{
				return mCreateMapFoil;
			}
			set
			{
				mCreateMapFoil = value;
			}
		}

		[Browsable(true)]
		[DefaultValue(typeof(bool), "false")]
		public bool ClearProject
		{
			get
			{
				return mClearProject;
			}
			set
			{
				mClearProject = value;
			}
		}

		public IImageValueProvider MakeLocatorPreviewImageProvider()
		{
			IImageValueProvider provider = null;

			WindowManager windowManager = this.WindowManager;

			if(windowManager != null)
			{
				bool actual = (DataPreviewModifiedCount > 0);

				// Rebuilds when something changed or when the window manager reports no preview
				// project.
				if(actual || !windowManager.Parenthesis)
				{
					using(new WaitCursorSpan())
					{
						// Any running preview is aborted before its project is destroyed, and a
						// new project is set up only when the route has at least one path.
						AbortPreview();
				
						windowManager.DestroyParenthesis();

						if(PreviewPossible)
						{
							windowManager.SetupParenthesis();
							
							CreateRoute(true);
						}
					}

					// Reset even when no preview was possible, so the project is not rebuilt again
					// until the next change.
					DataPreviewModifiedCount = 0;
				}

				// With no paths the provider stays null.
				if(PreviewPossible)
				{
					provider = windowManager.ProjectLocatorImageValueProvider();
				}
			}
			
			return provider;
		}

		// ------------------------------------------------------------------------------

		public void CloseRoutePreview()
		{
			if(WindowManager != null)
			{
				AbortPreview();
				
				WindowManager.DestroyParenthesis();
			}
		}

		public void UpdateRoutePreview(bool changedValues)
		{
			// Page changes pass false, which only refreshes the enabled states and reopens the
			// preview without marking it stale.
			if(changedValues)
				DataPreviewModifiedCount += 1;
			UpdatePreviewStatus();
			UpdateStatus();
			OpenPreview();
		}

		public int SelectedPreviewPathIndex
		{
			get
			{
				return mSelectedPreviewPathIndex;
			}
			set
			{
				// Only a real change marks the preview stale; setting 2 twice counts once.
				if(mSelectedPreviewPathIndex != value)
				{
					mSelectedPreviewPathIndex = value;

					DataPreviewModifiedCount += 1;
				}
			}
		}

		private bool PreviewPossible
		{
			get
			{
				// True only for a route with at least one path; this gates preview enabling, the
				// finish button and free page order.
				return (Route != null) && (Route.Pathes != null) && (Route.Pathes.Count > 0);
			}
		}

		private void UpdatePreviewStatus()
		{
			if(Preview != null)
				Preview.Enabled = PreviewPossible;
		}

		private void AbortPreview()
		{
			if(Preview != null)
				Preview.Abort();
		}
		// ------------------------------------------------------------------------------

		public override void ClosePreview()
		{
			if(this.Preview != null)
				this.Preview.Close();
		}

		private void OpenPreview()
		{
			if(this.Preview != null)
				this.Preview.Open();
		}

		// ------------------------------------------------------------------------------

		public override void OnActivePageChanged(EventArgs e)
		{
			// On the last visible page the Next button acts as Finish.
			Navigation.NextButtonAsFinish = (ActivePage == LastVisiblePage);

			base.OnActivePageChanged(e);

			UpdateRoutePreview(false);
		}

		public override void OnCanceled(EventArgs e)
		{
			CloseRoutePreview();

			base.OnCanceled(e);
		}

		public override void OnFinished(EventArgs e)
		{
			// Closes the preview first, then clears the selected path so the final route gets no
			// LocatorAtPath. Clearing an index that was set also bumps the change counter.
			CloseRoutePreview();	

			SelectedPreviewPathIndex = -1;

			// Builds the real route, which includes the map only when CreateMapFoil is set, then
			// switches to the generic edit mode.
			CreateRoute(false);

			ActivateBlockeditMode();

			base.OnFinished(e);

			melveLia.UI.Feedback.Successful();
		}

		public override void OnStart(EventArgs e)
		{
			base.OnStart(e);

			// The project reset, Animate mode and localized button texts all need both the window
			// manager and the navigation; otherwise only the base start runs.
			if((WindowManager != null) && (Navigation != null))
			{
				WindowManager.DefaultProject();
			
				EditMode.ActivateMode(WindowManager, EditMode.Modes.Animate);

				Navigation.FinishButtonText = WindowManager.LocalizedText(EnumTxt.Insert); // Im Sinne von einsetzen
				Navigation.BackButtonText = WindowManager.LocalizedText(EnumTxt.Back); 
				Navigation.NextButtonText = WindowManager.LocalizedText(EnumTxt.Next);
				Navigation.CancelButtonText = WindowManager.LocalizedText(EnumTxt.Cancel);
			}
		}



		// ------------------------------------------------------------------------------


		private void UpdateStatus()
		{
			if(Navigation != null)
			{
				// Without paths the user must follow the pages in order and cannot finish.
				Navigation.StrictOrderNavigation = !PreviewPossible;
				Navigation.FinishEnabled        =  PreviewPossible;
			}
		}

		// ------------------------------------------------------------------------------

		private void ActivateBlockeditMode()
		{
			if(WindowManager != null)
			{
				EditMode editMode = EditMode.Empty(WindowManager);
			
				editMode.Mode = EditMode.Modes.Gereric;

				editMode.SendAndDispose(WindowManager);
			}
		}



		private void CreateRoute(bool forPreview)
		{
			// Updates the route's time values before the request is built, so both the preview and
			// the final route use current times.
			if(WindowManager != null)
			{
				//
				// Dynamische Zeiten nachführen...
				// 

				Route.UpdateTimeValues();


				// 
				// Projekt erstellen...
				// 

				MakeRoute makeRoute = MakeRoute.Empty(WindowManager);

				// The preview always shows the map; the final route includes it only when
				// CreateMapFoil is set.
				if(CreateMapFoil || forPreview)
				{
					makeRoute.Map = Map;
				}

				makeRoute.Route = Route;

				if(ClearProject == true)
					makeRoute.ClearProject = true;

				// nur für forPreview
				//
				if(SelectedPreviewPathIndex >= 0 && SelectedPreviewPathIndex < Route.Pathes.Count)
					makeRoute.LocatorAtPath = SelectedPreviewPathIndex;

				// Sends the request and disposes it, so makeRoute must not be used after this
				// line.
				makeRoute.SendAndDispose(WindowManager);
			}
		}



		private void Route_PathChanged(object sender, EventArgs e)
		{
			DataPreviewModifiedCount += 1;
			
			// Refreshes only the navigation state; the preview's enabled state is updated in
			// UpdateRoutePreview.
			UpdateStatus();
			
			OnRouteChanged(EventArgs.Empty);
		}

		private void Map_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			// Drops the cached image so the next MapImage read loads the new texture.
			CachedMapImage = null;			
			DataPreviewModifiedCount += 1;
			
			OnRouteChanged(EventArgs.Empty);
		}

	}
}
