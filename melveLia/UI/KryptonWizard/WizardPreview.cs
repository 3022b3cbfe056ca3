using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.KryptonWizard
{
	/// <summary>
	/// Shows PreviewImageList in the navigator's preview popup. Open waits OpenDelayInterval
	/// milliseconds, then raises Opening, where the wizard fills the image list or cancels; Closed
	/// follows when the popup closes. Enabled is handed on to the navigator's PreviewEnabled.
	/// </summary>
	public class WizardPreview : Component
	{
		private WizardNavigator mNavigator = null;
		private IImageList mPreviewImageList = null;
		private bool mEnabled = true;
		private Timer mOpenTimer = new Timer();

		public WizardPreview()
		{
			mOpenTimer.Tick += new EventHandler(OpenTimer_Tick);
			Disposed += new EventHandler(WizardPreview_Disposed);
		}

		public WizardPreview(IContainer container) : this()
		{
			container.Add(this);
		}

		private void WizardPreview_Disposed(object sender, EventArgs e)
		{
			mOpenTimer.Dispose();
			Navigator = null;
			Opening = null;
			Closed = null;
		}

		[Category("Preview")]
		public event EventHandler<CancelEventArgs> Opening;

		[Category("Preview")]
		public event EventHandler Closed;

		[Category("Preview")]
		public WizardNavigator Navigator
		{
			get { return mNavigator; }
			set
			{
				if (mNavigator != value)
				{
					if (mNavigator != null)
					{
						mNavigator.PreviewOpening -= Navigator_PreviewOpening;
						mNavigator.PreviewClosed -= Navigator_PreviewClosed;
					}
					mNavigator = value;
					if (mNavigator != null)
					{
						mNavigator.PreviewEnabled = mEnabled;
						mNavigator.PreviewOpening += Navigator_PreviewOpening;
						mNavigator.PreviewClosed += Navigator_PreviewClosed;
					}
				}
			}
		}

		[Category("Preview")]
		public IImageList PreviewImageList
		{
			get { return mPreviewImageList; }
			set { mPreviewImageList = value; }
		}

		[Category("Preview"), DefaultValue(true)]
		public bool Enabled
		{
			get { return mEnabled; }
			set
			{
				mEnabled = value;
				if (!mEnabled)
				{
					mOpenTimer.Stop();
				}
				if (mNavigator != null)
				{
					mNavigator.PreviewEnabled = value;
				}
			}
		}

		[Category("Preview"), DefaultValue(100)]
		public int OpenDelayInterval
		{
			get { return mOpenTimer.Interval; }
			set { mOpenTimer.Interval = value; }
		}

		/// <summary>
		/// Opens the preview once the delay has passed; a new call restarts the delay.
		/// </summary>
		public void Open()
		{
			if (mEnabled && mNavigator != null)
			{
				mOpenTimer.Stop();
				mOpenTimer.Start();
			}
		}

		/// <summary>
		/// Opens the preview now. The navigator asks for its content through Opening.
		/// </summary>
		public void OpenNow()
		{
			mOpenTimer.Stop();
			if (mEnabled && mNavigator != null)
			{
				mNavigator.OpenPreview();
			}
		}

		/// <summary>
		/// Drops an opening that is still waiting for its delay and closes a shown preview, as
		/// before the wizard discards the images it shows.
		/// </summary>
		public void Abort()
		{
			Close();
		}

		public void Close()
		{
			mOpenTimer.Stop();
			if (mNavigator != null)
			{
				mNavigator.ClosePreview();
			}
		}

		private void OpenTimer_Tick(object sender, EventArgs e)
		{
			OpenNow();
		}

		private void Navigator_PreviewOpening(object sender, WizardNavigator.FixedContentValueEventArgs e)
		{
			CancelEventArgs cancel = new CancelEventArgs();
			if (Opening != null)
			{
				Opening(this, cancel);
			}
			if (!cancel.Cancel && mPreviewImageList != null)
			{
				e.IImageList = mPreviewImageList;
			}
		}

		private void Navigator_PreviewClosed(object sender, EventArgs e)
		{
			if (Closed != null)
			{
				Closed(this, e);
			}
		}
	}
}
