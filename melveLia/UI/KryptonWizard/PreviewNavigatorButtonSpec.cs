using System;
using System.ComponentModel;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

namespace melveLia.UI.KryptonWizard
{
	/// <summary>
	/// The preview button on a navigation, built like TextNavigatorButtonSpec: the button exists
	/// only while Navigation is set. A click opens the navigation's preview, or closes it when it is
	/// shown; the button is enabled while the navigation's preview is.
	/// </summary>
	public class PreviewNavigatorButtonSpec : Component
	{
		private INavigation mNavigation = null;
		private ButtonSpecNavigator mPreviewButtonSpec = null;

		public PreviewNavigatorButtonSpec()
		{
			// Disposing, also through a container, removes the button and unhooks the navigation's
			// event.
			Disposed += new EventHandler(PreviewNavigatorButtonSpec_Disposed);
		}

		public PreviewNavigatorButtonSpec(IContainer container) : this()
		{
			container.Add(this);
		}

		private void PreviewNavigatorButtonSpec_Disposed(object sender, EventArgs e)
		{
			Disposed -= new EventHandler(PreviewNavigatorButtonSpec_Disposed);
			Navigation = null;
		}

		[Category("Wizard")]
		public INavigation Navigation
		{
			get { return mNavigation; }
			set
			{
				if (mNavigation != value)
				{
					// Runs before mNavigation changes, because RemoveButtons unhooks from and
					// removes the button from the former navigation.
					RemoveButtons();
					mNavigation = value;
					if (mNavigation != null)
					{
						CreateButtons();
					}
				}
			}
		}

		private void CreateButtons()
		{
			mPreviewButtonSpec = CreateButtonSpec.PreviewNavigatorButtonSpec;
			mPreviewButtonSpec.Click += new EventHandler(PreviewButtonSpec_Click);
			// The button then follows PreviewEnabled. It is set once before being added, so it
			// shows in the right state from the start.
			mNavigation.PreviewEnabledChanged += new EventHandler(Navigation_PreviewEnabledChanged);
			UpdateEnabled();
			mNavigation.ButtonSpecs.Add(mPreviewButtonSpec);
		}

		private void RemoveButtons()
		{
			if (mPreviewButtonSpec != null)
			{
				mPreviewButtonSpec.Click -= new EventHandler(PreviewButtonSpec_Click);
				mNavigation.PreviewEnabledChanged -= new EventHandler(Navigation_PreviewEnabledChanged);
				mNavigation.ButtonSpecs.Remove(mPreviewButtonSpec);
				mPreviewButtonSpec.Dispose();
				mPreviewButtonSpec = null;
			}
		}

		private void UpdateEnabled()
		{
			mPreviewButtonSpec.Enabled = mNavigation.PreviewEnabled ? ButtonEnabled.True : ButtonEnabled.False;
		}

		private void Navigation_PreviewEnabledChanged(object sender, EventArgs e)
		{
			UpdateEnabled();
		}

		private void PreviewButtonSpec_Click(object sender, EventArgs e)
		{
			// Toggles on the preview state at the time of the click.
			if (mNavigation.Previewing)
			{
				mNavigation.ClosePreview();
			}
			else
			{
				mNavigation.OpenPreview();
			}
		}
	}
}
