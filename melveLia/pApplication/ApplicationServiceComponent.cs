/*
 * Hosts an IApplication as a designer component and hands out registered objects by type. On
 * construction it installs its own DefaultApplication as Application. RegisterInterface always
 * adds to that default instance and raises ApplicationChanged, unless a BeginInit/EndInit pair is
 * open or the component is in design mode. ExchangeApplication swaps in another IApplication and
 * disposes the previous one, and GetApplicationObject forwards lookups to whichever is current.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace melveLia.pApplication
{
	public class ApplicationServiceComponent: System.ComponentModel.Component, System.ComponentModel.ISupportInitialize, IApplicationService
	{
		/// <summary>
		/// Starts true so that registrations made outside designer initialization raise
		/// ApplicationChanged at once; BeginInit clears it until EndInit.
		/// </summary>
		private bool Initialized = true;
		private IApplication mApplication;
		private DefaultApplication mDefaultApplication = new DefaultApplication();

		public event EventHandler ApplicationChanged;

		public ApplicationServiceComponent()
		{
			InitializeComponent();
			PrvInit();
		}

		public ApplicationServiceComponent(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			PrvInit();
		}

		private void PrvInit()
		{
			Application = mDefaultApplication;
		}

		/// <summary>
		/// Both the default instance and the current Application are disposed; when they are the
		/// same object, the second DefaultApplication.Dispose finds its map already null and does
		/// nothing.
		/// </summary>
		private void PrvDispose()
		{
            if (mDefaultApplication != null)
            {
                mDefaultApplication.Dispose();
                mDefaultApplication = null;
            }

            if (Application != null)
            {
                Application.Dispose();
                Application = null;
            }

            Application = null;
        }

		public void BeginInit()
		{
			Initialized = false;
		}

		public void EndInit()
		{
			Initialized = true;
		}

		public void OnApplicationChanged(EventArgs e)
		{
			if(ApplicationChanged != null)
				ApplicationChanged(this, e);
		}

		[Category("Application"), DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
		public IApplication Application
		{
			[DebuggerStepThrough] get { return mApplication; }
			private set
			{
				if(mApplication != value)
					mApplication = value;
			}
		}

		public void RegisterInterface(Type type, Object ifc)
		{
			mDefaultApplication.AddInterface(type, ifc);

			if (Initialized && !DesignMode)
				OnApplicationChanged(EventArgs.Empty);
		}

		public void ExchangeApplication(IApplication app)
		{
			// Passing the object already installed does nothing, so that object is not disposed.
			if(Application != app)
			{
				if(Application != null)
					Application.Dispose();

				Application = app;
			}
		}

		public object GetApplicationObject(Type objectType)
		{
			if(Application == null)
				throw new ArgumentNullException("Application");

			return Application.GetObject(objectType);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				PrvDispose();

			if(disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}

		#endregion
	}
}
