/*
 * Wizard page where the user collects slide-show images, through a multi-select file dialog or by
 * dropping files on the list. The list control asks this page whether a file is loadable and to
 * load it, and the window manager's image cache, reached through the wizard, answers both. Each
 * change of the list pushes the images into the wizard, recomputes the Next and Finish flags from
 * the count and refreshes the wizard's preview. On load, strings are localized before the first
 * navigation update, so the count label already uses the localized format.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using melveLia.UI;
using melveLia.UI.KryptonWizard;

namespace melveLia.Heroglyph.UI.Wizard
{
	public partial class DiashowPageChooseImages : UserControl, IPage
	{
		#region member fields
		private DiashowWizard mWizard;
		private INavigation Navigation;
		private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
		private WizardPreview mPreview;
		/// <summary>
		/// Format whose {0} takes the image count; UpdateLocalizedStrings may replace it.
		/// </summary>
		private string StatusTextFormat = "{0} Images";
		#endregion

		#region constructors
		public DiashowPageChooseImages()
		{
			InitializeComponent();

			this.openFileDialog.Filter = melveLia.UI.Definition.DialogFilter_Images;
		}
		#endregion

		#region private properties
		/// <summary>
		/// Null unless the parent is a navigator page; PageTitle then reads as empty and ignores
		/// writes.
		/// </summary>
		ComponentFactory.Krypton.Navigator.KryptonPage KryptonPage
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.Parent as ComponentFactory.Krypton.Navigator.KryptonPage; }
		}

		internal WindowManager WindowManager
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return (this.mWizard != null) ? this.mWizard.WindowManager : null; }
		}
		#endregion

		#region public properties
		[Category("Wizard")]
		public DiashowWizard Wizard
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.mWizard;
			}
			set
			{
				this.mWizard = value;
			}
		}

		[Category("Wizard")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PageNavigationStatus PageNavigationStatus
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.mNavigationStatus; }
		}

		[Category("Wizard")]
		public string PageTitle
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.KryptonPage != null ? this.KryptonPage.TextTitle : ""; }
			set { if (this.KryptonPage != null) this.KryptonPage.TextTitle = value; }
		}

		[Category("Wizard")]
		public WizardPreview Preview
		{
			get { return this.mPreview; }
			set { this.mPreview = value; }
		}
		#endregion
		#region IPage implementation
		public void OnActivated(INavigation navi)
		{
			this.Navigation = navi;
		}

		public void OnDeactivated(INavigation navi)
		{
			this.Navigation = null;
		}

		bool IPage.Visible
		{
			get { return this.Visible; }
			set { this.Visible = value; }
		}

		/// <summary>
		/// Always accepts, so this page never blocks leaving it.
		/// </summary>
		public bool Apply()
		{
			return true;
		}

		public void Undo()
		{
			// Do nothing
		}
		#endregion

		#region methods
		/// <summary>
		/// Example: 0 images disables Next and Finish and clears the label; 1 enables both, label
		/// still empty; 5 enables both and shows the format filled with 5.
		/// </summary>
		private void UpdateNavigation()
		{
			int count = this.imageListView.Images.Count;
			this.PageNavigationStatus.NextEnabled = (count > 0) ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False;
			this.PageNavigationStatus.FinishEnabled = (count > 0) ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False;

			if (count < 2)
			{
				this.statusLabel.Text = "";
			} // if
			else
			{
				this.statusLabel.Text = string.Format(this.StatusTextFormat, count);
			} // else
		}

		/// <summary>
		/// Without a window manager the designer texts stay in place.
		/// </summary>
		private void UpdateLocalizedStrings()
		{
			if (this.WindowManager == null) return;

			this.openFileDialog.Title = this.WindowManager.LocalizedText(EnumTxt.Diashow_AddFotos);
			this.imageListView.DropHereText = this.WindowManager.LocalizedText(EnumTxt.Diashow_DropHere);
			this.loadImageButton.Text = this.WindowManager.LocalizedText(EnumTxt.Diashow_AddFotos) + "...";
			this.PageTitle = this.WindowManager.LocalizedText(EnumTxt.Diashow_AddFotosPageTitle);
			this.StatusTextFormat = this.WindowManager.LocalizedText(EnumTxt.Diashow_FotoCountStatus);
		}

		/// <summary>
		/// Closes the preview before the modal dialog. The first selected file's folder is saved to
		/// the wizard's environment for the next opening. Feedback: 5 selected and 5 loaded is
		/// success, 3 loaded partial, 0 loaded failure.
		/// </summary>
		private void ShowImportDialog()
		{
			this.Wizard.CloseDiashowPreview();
			this.openFileDialog.InitialDirectory = this.Wizard.Env.Folder;
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				this.Wizard.Env.Folder = Path.GetDirectoryName(this.openFileDialog.FileName);
				int loadedCount = this.imageListView.AddLoadableImages(this.openFileDialog.FileNames);
				if (loadedCount != this.openFileDialog.FileNames.Length)
				{
					if (loadedCount == 0)
					{
						Feedback.Failure();
					}
					else
					{
						Feedback.PartiallyExecuted();
					}
				}
				else
				{
					if (loadedCount > 0)
						Feedback.Successful();
				}
			}
		}
		#endregion

		#region events
		/// <summary>
		/// Without a window manager e.Valid keeps the control's own value.
		/// </summary>
		private void imageListView_LoadableImage(object sender, melveLia.UI.Picture.ImageLoadableEventArgs e)
		{
			if (this.WindowManager != null)
			{
				e.Valid = this.WindowManager.ImageCache.Loadable(e.FileName);
			}
		}
		
		private void imageListView_LoadImage(object sender, melveLia.UI.Picture.ImageLoadEventArgs e)
		{
			if (this.WindowManager != null)
			{
				e.Image = this.WindowManager.ImageCache.LoadImage(e.FileName);
			}
		}

		/// <summary>
		/// Uses Wizard unchecked, so a wizard must be assigned before the list can change.
		/// </summary>
		private void imageListView_ImagesChanged(object sender, EventArgs e)
		{
			this.Wizard.ImagesFrom(this.imageListView.Images);
			UpdateNavigation();
			this.Wizard.UpdateDiashowPreview(true);
		}

		private void DiashowPageChooseImages_Load(object sender, EventArgs e)
		{
			UpdateLocalizedStrings();
			if (this.Wizard != null)
			{
				UpdateNavigation();
			} // if
		}

		private void loadImageButton_Click(object sender, EventArgs e)
		{
			ShowImportDialog();
		}

		/// <summary>
		/// Handles single and double clicks on empty space; opens the dialog only while the list is
		/// empty.
		/// </summary>
		private void imageListView_ClickBlank(object sender, EventArgs e)
		{
			if (this.imageListView.Images.Count == 0)
			{
				ShowImportDialog();
			} // if
		}

		/// <summary>
		/// Closes the preview as soon as a drag enters the list.
		/// </summary>
		private void imageListView_DragEnter(object sender, DragEventArgs e)
		{
			this.Wizard.CloseDiashowPreview();
		}
		#endregion
	}
}
