/*
 * Hosts a video format picker as a wizard page and connects its selection to wizard navigation.
 * When the page is activated, it stores the navigation handle, refills the picker with the current
 * format from the wizard's window manager and selects it. It then enables Next only while a format
 * is selected. Selection changes from the inner control update Next and are re-raised as this
 * page's own event, and a double-click advances the wizard when Next allows it.
 */
namespace melveLia.Heroglyph.UI.Wizard
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	using ComponentFactory.Krypton.Navigator;

	using melveLia.UI.Controls;
	using melveLia.UI.KryptonWizard;
	using melveLia.UI.Video;

	public class WizardVideoFormatPage : UserControl, melveLia.UI.KryptonWizard.IPage
	{
		private System.ComponentModel.IContainer components;
		private melveLia.UI.Controls.VideoFormatPageControl videoFormatPageControl;

		public WizardVideoFormatPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.Disposed += new EventHandler(WizardVideoFormatPage_Disposed);
		}

		private void WizardVideoFormatPage_Disposed(object sender, EventArgs e)
		{
			// Clearing these on disposal drops the page's references to the wizard, the navigation
			// handle and any event subscribers.
			Wizard		= null;
			Navigation	= null;
			
			mOnSelectedVideoFormatChanged	= null;
		}

		#region Wizard Communication Infrastructure

		private GenWizard					mWizard;
		
		/// <summary>
		/// Created once and never replaced: the PageNavigationStatus getter hands out this same
		/// instance, and UpdateNavigation writes NextEnabled on it.
		/// </summary>
		private PageNavigationStatus		mNavigationStatus = new PageNavigationStatus();
		private INavigation					Navigation;
		private EventHandler				mOnSelectedVideoFormatChanged;

		
		/// <summary>
		/// Null unless the page's direct parent is a KryptonPage.
		/// </summary>
		private KryptonPage KryptonPage
		{
			get
			{
				return this.Parent as KryptonPage;
			}
		}


		[Category("Wizard")]
		public event EventHandler SelectedVideoFormatChanged
		{
			// Synchronized accessors lock on this instance while combining or removing delegates.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mOnSelectedVideoFormatChanged	+= value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mOnSelectedVideoFormatChanged	-= value;
			}
		}


		[Category("Wizard")]
		public GenWizard Wizard
		{
			get
			{
				return mWizard;
			}
			set
			{
				mWizard	= value;
			}
		}


		[Category("Wizard")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		public PageNavigationStatus PageNavigationStatus
		{
			get
			{
				return mNavigationStatus;
			}
		}


		/// <summary>
		/// The title lives on the parent KryptonPage: without one, the getter returns an empty
		/// string and the setter discards the value.
		/// </summary>
		[Category("Wizard")]
		public string PageTitle
		{
			get
			{
				KryptonPage KryptonPage = this.KryptonPage;

				if(null != KryptonPage)
				{
					return KryptonPage.TextTitle;
				}
				
				return "";
			}
			set
			{
				KryptonPage KryptonPage = this.KryptonPage;

				if(null != KryptonPage)
				{
					KryptonPage.TextTitle	= value;
				}
			}
		}

		#endregion


		#region public properties

		[Category("Wizard")]
		public VideoFormat SelectedVideoFormat
		{
			get
			{
				return videoFormatPageControl.SelectedVideoFormat;
			}
			set
			{
				videoFormatPageControl.SelectedVideoFormat		= value;
			}
		}
		#endregion

		#region IPage Members

		bool IPage.Visible
		{
			get
			{
				return this.Visible;
			}
			set
			{
				this.Visible	= value;
			}
		}

		/// <summary>
		/// PreSelect runs before UpdateNavigation so that the Next state is computed from the
		/// freshly selected format.
		/// </summary>
		public void OnActivated(INavigation navi)
		{
			Navigation		= navi;

			// force an update of the selected format
			PreSelect();

			UpdateNavigation();

		}
		public void OnDeactivated(INavigation navi)
		{
			// The navigation handle is held only between activation and deactivation.
			Navigation		= null;
		}
		/// <summary>
		/// Apply always reports success and Undo does nothing.
		/// </summary>
		public bool Apply()
		{
			return true;
		}
		public void Undo()
		{
		}

		#endregion

		/// <summary>
		/// Falls back to fixed English text when no wizard or window manager is attached; the
		/// mobile node text is the same in both branches.
		/// </summary>
		private void WizardVideoFormatPage_Load(object sender, EventArgs e)
		{
			if (null == this.Wizard || null == this.Wizard.WindowManager)
			{
				videoFormatPageControl.FormatLabelText = "Format";
				videoFormatPageControl.DetailsLabelText = "Details";
				videoFormatPageControl.MobileNodeText = "Mobile";
				this.PageTitle = "Video Format";
				return;
			}

			videoFormatPageControl.FormatLabelText  = this.Wizard.WindowManager.LocalizedText(EnumTxt.Format);
			videoFormatPageControl.DetailsLabelText = this.Wizard.WindowManager.LocalizedText(EnumTxt.Details);
            videoFormatPageControl.MobileNodeText = "Mobile";
			this.PageTitle = this.Wizard.WindowManager.LocalizedText(EnumTxt.VideoFormat);
		}

		private void videoFormatPageControl_SelectedVideoFormatChanged(object sender, EventArgs e)
		{
			UpdateNavigation();
			
			// Raised after UpdateNavigation, so subscribers already see the updated Next state.
			if (null != mOnSelectedVideoFormatChanged)
			{
				mOnSelectedVideoFormatChanged(this, e);
			}
		}

		private void videoFormatPageControl_DoubleClick(object sender, EventArgs e)
		{
			// Only an explicit False blocks advancing, so an Inherit value still lets a
			// double-click move to the next page.
			if (null == this.Wizard || PageNavigationStatus.NextEnabled == ComponentFactory.Krypton.Toolkit.InheritBool.False)
			{
				return;
			}

			this.Wizard.PerformWizardNext();
		}

		private void UpdateNavigation()
		{
			// For example, a null selection sets NextEnabled to False, and any non-null format
			// sets it to True.
			PageNavigationStatus.NextEnabled	= (null != SelectedVideoFormat ? 
				ComponentFactory.Krypton.Toolkit.InheritBool.True : 
				ComponentFactory.Krypton.Toolkit.InheritBool.False);
		}
		

		private void PreSelect()
		{
			if (null == this.Wizard)
			{
				return;
			}

			if (null == this.Wizard.WindowManager)
			{
				return;
			}

			// Clearing first means that repeated activations show exactly one format instead of
			// accumulating copies.
			videoFormatPageControl.FormatNodeText	= null;
			videoFormatPageControl.Formats.Clear();

			VideoFormatInfo formatInfo						= VideoFormatInfo.Current(this.Wizard.WindowManager);
			
			melveLia.UI.Video.VideoFormat vidFormat			= formatInfo.VideoFormat;
			// The format's Text is overwritten with the localized label before it is added, and
			// that same format object is then selected.
			vidFormat.Text									= this.Wizard.WindowManager.LocalizedText(EnumTxt.Formats);
			
			videoFormatPageControl.Formats.Add(vidFormat);

			videoFormatPageControl.SelectedVideoFormat		= formatInfo.VideoFormat; 

			videoFormatPageControl.RefreshFormats();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.videoFormatPageControl = new melveLia.UI.Controls.VideoFormatPageControl();
			this.SuspendLayout();
			// 
			// videoFormatPageControl
			// 
			this.videoFormatPageControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.videoFormatPageControl.Location = new System.Drawing.Point(0, 0);
			this.videoFormatPageControl.Name = "videoFormatPageControl";
			this.videoFormatPageControl.SelectedFormatText = null;
			this.videoFormatPageControl.SelectedVideoFormat = null;
			this.videoFormatPageControl.Size = new System.Drawing.Size(525, 293);
			this.videoFormatPageControl.TabIndex = 0;
			this.videoFormatPageControl.DoubleClick += new System.EventHandler(this.videoFormatPageControl_DoubleClick);
			this.videoFormatPageControl.SelectedVideoFormatChanged += new System.EventHandler(this.videoFormatPageControl_SelectedVideoFormatChanged);
			// 
			// WizardVideoFormatPage
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.videoFormatPageControl);
			this.Name = "WizardVideoFormatPage";
			this.Size = new System.Drawing.Size(525, 293);
			this.Load += new System.EventHandler(this.WizardVideoFormatPage_Load);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
