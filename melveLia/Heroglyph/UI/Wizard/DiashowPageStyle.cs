/*
 * A wizard page that edits slideshow style settings held on Wizard.Env: how photos are adjusted,
 * the frame preset, the effect preset and the photo size. On activation it copies the Env values
 * into the controls. Each user change writes all four values back through ApplyValues and asks the
 * wizard to refresh its preview. DisableNotifyCount keeps those change handlers quiet while the
 * page sets controls itself during Load and refresh. Apply always returns true, so edits take
 * effect in Env as they happen.
 */
using System;
using System.Windows.Forms;
using melveLia.UI.KryptonWizard;
using ComponentFactory.Krypton.Navigator;

namespace melveLia.Heroglyph.UI.Wizard
{
	public partial class DiashowPageStyle : UserControl, IPage
	{
		private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
		public DiashowPageStyle()
		{
			InitializeComponent();
			photoStyleDropButton.ImageSelect.HorizontalTooltipPosition = ComponentFactory.Krypton.Toolkit.KryptonContextMenuPositionH.After;
		}

		/// <summary>
		/// Null when the control's parent is not a KryptonPage; PageTitle then reads "" and ignores
		/// writes.
		/// </summary>
		private KryptonPage KryptonPage => Parent as KryptonPage;

		[System.ComponentModel.Category("Wizard")]
		public DiashowWizard Wizard { get; set; }

		[System.ComponentModel.Category("Wizard")]
		[System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[System.ComponentModel.TypeConverter( typeof (System.ComponentModel.ExpandableObjectConverter))]
		public PageNavigationStatus PageNavigationStatus
		{
			get { return mNavigationStatus; }
		}

		[System.ComponentModel.Category("Wizard")]
		public string PageTitle
		{
			get
			{
				var page = KryptonPage;
				return page != null ? page.TextTitle : "";
			}

			set
			{
				var page = KryptonPage;
				if (page != null)
					page.TextTitle = value;
			}
		}

		/// <summary>
		/// Called when becomes active
		/// </summary>
		/// <param name="navi"></param>
		public void OnActivated (INavigation navi)
		{
			Navigation= navi;
			// The window manager is attached only while the page is active and is detached again
			// in OnDeactivated.
			if (Wizard != null)
				windowManagerComponent.WindowManager = Wizard.WindowManager;
			UpdateWizPageValues();
		}

		/// <summary>
		/// Called when becomes deactive
		/// </summary>
		/// <param name="navi"></param>
		public void OnDeactivated (INavigation navi)
		{
			windowManagerComponent.WindowManager = null;
			Navigation = null;
		}

		/// <summary>
		/// Called when needs to apply
		/// </summary>
		public bool Apply ()
		{
			return true;
		}

		/// <summary>
		/// Called when needs to undo
		/// </summary>
		public void Undo ()
		{
		}

		#region private

		private INavigation Navigation;
		private int DisableNotifyCount;

		private void UpdateWizPageValues ()
		{
			if (Wizard != null)
			{
				// Raised so that setting the controls below does not fire the change handlers,
				// which would write half-updated values back to Env and redraw the preview.
				DisableNotifyCount++;
				imageAdjustComboBox.SelectedItem = Wizard.Env.ImageAdjust;
				photoStyleDropButtonGear.SelectedPreset = Wizard.Env.FotoStyle;
				effectPresetDropButtonGear.SelectedPreset = Wizard.Env.Effect;
				// Env keeps the size as a fraction and the spinner shows a percentage, so 0.75
				// becomes 75. It is clamped to 1..200 because NumericUpDown rejects a Value
				// outside its range.
				var size = (decimal) (double) Wizard.Env.FotoSize * 100;
				size = Math.Max (size, sizeNumericUpDown.Minimum);
				size = Math.Min (size, sizeNumericUpDown.Maximum);
				sizeNumericUpDown.Value = size;
				DisableNotifyCount--;
			}
		}

		private void ApplyValues ()
		{
			// Every setting is written whichever control changed. The cast needs the combo box to
			// have a selected ImageAdjustMode.
			Wizard.Env.ImageAdjust = (MakeDiashow.ImageAdjustMode)imageAdjustComboBox.SelectedItem;
			Wizard.Env.FotoStyle = photoStyleDropButtonGear.SelectedPreset;
			// Reverses the percentage scaling, so 75 becomes 0.75f.
			Wizard.Env.FotoSize = (float) sizeNumericUpDown.Value * 0.01f;
			Wizard.Env.Effect = effectPresetDropButtonGear.SelectedPreset;
		}

		private void Localize()
		{
			PageTitle = Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_StylePageTitle);
			photoStyleLabel.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FotoStyle);
			imageAdjustLabel.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_ImageAdjust);
			sizeLabel.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FotoSize) + " (%)";
			photoEffectLabel.Values.Text = Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FotoEffect);
		}

		private void DiashowPageEffect_Load(object sender, EventArgs e)
		{
			// Binding the DataSource raises SelectedIndexChanged, and the counter keeps that from
			// writing back to Env.
			DisableNotifyCount++;
			if (Wizard != null && Wizard.WindowManager != null)
			{
				InitImageAdjustCombobox();
				Localize();
			}
			DisableNotifyCount--;
		}

		private void InitImageAdjustCombobox()
		{
			imageAdjustComboBox.FormattingEnabled = true;
			// Turns each enum value into localized display text through the window manager.
			imageAdjustComboBox.Format += LocalizedEventHandler.ListControlConvertEventHandler(Wizard.WindowManager);
			imageAdjustComboBox.DataSource = Enum.GetValues(typeof(MakeDiashow.ImageAdjustMode));
			// Load comes after the page's first OnActivated, so the list shows the stored choice here.
			imageAdjustComboBox.SelectedItem = Wizard.Env.ImageAdjust;
		}

		private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Non-zero while the page is filling its own controls, so only user edits reach Env
			// and the preview.
			if (DisableNotifyCount==0)
			{
				ApplyValues();
				Wizard.UpdateDiashowPreview(true);
			}
		}

		private void dropButtonGear_SelectedPresetChanged(object sender, EventArgs e)
		{
			if (DisableNotifyCount==0)
			{
				ApplyValues();
				Wizard.UpdateDiashowPreview(true);
			}
		}

		private void sizeNumericUpDown_ValueChanged(object sender, EventArgs e)
		{
			if(DisableNotifyCount == 0)
			{
				ApplyValues();
				Wizard.UpdateDiashowPreview(true);
			}
		}

		private void dropButton_DropDown(object sender, ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs e)
		{
			// Opening the effect preset list closes the slideshow preview.
			Wizard.CloseDiashowPreview();
		}

		#endregion

		#region Explicit implementation

		bool IPage.Visible 
		{
			get { return Visible; }
			set { Visible = value; }
		}

		#endregion

	}
}
