using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace melveLia.UI.KryptonWizard
{
	/// <summary>
	/// The large-view and small-view buttons on a navigation, built like TextNavigatorButtonSpec:
	/// the buttons exist only while Navigation is set. A click switches View between LargeIcon and
	/// SmallIcon and raises ViewChanged.
	/// </summary>
	public class LargeIconViewNavigatorButtonSpecs : Component
	{
		private INavigation mNavigation = null;
		private ButtonSpecNavigator mLargeButtonSpec = null;
		private ButtonSpecNavigator mSmallButtonSpec = null;
		private View mView = View.LargeIcon;

		public LargeIconViewNavigatorButtonSpecs()
		{
			// Disposing, also through a container, removes the buttons from the navigation.
			Disposed += new EventHandler(LargeIconViewNavigatorButtonSpecs_Disposed);
		}

		public LargeIconViewNavigatorButtonSpecs(IContainer container) : this()
		{
			container.Add(this);
		}

		private void LargeIconViewNavigatorButtonSpecs_Disposed(object sender, EventArgs e)
		{
			Disposed -= new EventHandler(LargeIconViewNavigatorButtonSpecs_Disposed);
			// Removes and disposes both buttons. Dropping ViewChanged lets go of its handlers.
			Navigation = null;
			ViewChanged = null;
		}

		[Category("Wizard")]
		public event EventHandler ViewChanged;

		public virtual void OnViewChanged(EventArgs e)
		{
			if (ViewChanged != null) ViewChanged(this, e);
		}

		[Category("Wizard")]
		public INavigation Navigation
		{
			get { return mNavigation; }
			set
			{
				if (mNavigation != value)
				{
					// Runs before mNavigation changes, because it removes the buttons from the
					// former navigation.
					RemoveButtons();
					mNavigation = value;
					if (mNavigation != null)
					{
						CreateButtons();
					}
				}
			}
		}

		[Category("Wizard"), DefaultValue(View.LargeIcon)]
		public View View
		{
			get { return mView; }
			set
			{
				if (mView != value)
				{
					mView = value;
							// Raised for changes made in code too. A click on the button of the
							// current view raises nothing.
							OnViewChanged(EventArgs.Empty);
				}
			}
		}

		private void CreateButtons()
		{
			mLargeButtonSpec = CreateButtonSpec.LargeViewNavigatorButtonSpec;
			mSmallButtonSpec = CreateButtonSpec.SmallViewNavigatorButtonSpec;
			mLargeButtonSpec.Click += new EventHandler(LargeButtonSpec_Click);
			mSmallButtonSpec.Click += new EventHandler(SmallButtonSpec_Click);
			mNavigation.ButtonSpecs.Add(mLargeButtonSpec);
			mNavigation.ButtonSpecs.Add(mSmallButtonSpec);
		}

		private void RemoveButtons()
		{
			// Both buttons are made and dropped together, so checking one is enough.
			if (mLargeButtonSpec != null)
			{
				mLargeButtonSpec.Click -= new EventHandler(LargeButtonSpec_Click);
				mSmallButtonSpec.Click -= new EventHandler(SmallButtonSpec_Click);
				mNavigation.ButtonSpecs.Remove(mLargeButtonSpec);
				mNavigation.ButtonSpecs.Remove(mSmallButtonSpec);
				mLargeButtonSpec.Dispose();
				mSmallButtonSpec.Dispose();
				mLargeButtonSpec = null;
				mSmallButtonSpec = null;
			}
		}

		private void LargeButtonSpec_Click(object sender, EventArgs e)
		{
			View = View.LargeIcon;
		}

		private void SmallButtonSpec_Click(object sender, EventArgs e)
		{
			View = View.SmallIcon;
		}
	}
}
