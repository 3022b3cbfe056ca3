/*
 * Wizard page for two slideshow timings, the display time per image and the fade time, both kept
 * in the wizard's Env as floats. On activation the controls are filled from Env with change events
 * suppressed. User edits copy both values back to Env and refresh the wizard's preview. On load,
 * labels, unit text and the page title are localized when the wizard has a window manager.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using melveLia.UI.Consts;
using melveLia.UI.KryptonWizard;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Workspace;

namespace melveLia.Heroglyph.UI.Wizard
{
    public partial class DiashowPageDuration : UserControl, IPage
    {
        DiashowWizard mWizard;
        INavigation Navigation;
        /// <summary>
        /// While this counter is above zero, value changes are not copied to Env; increments and
        /// decrements are paired so nested suppression still works.
        /// </summary>
        int DisableNotifyCount;

        public DiashowPageDuration()
        {
            InitializeComponent();
        }
		
		/// <summary>
		/// Null when the page is not hosted in a KryptonPage; PageTitle then reads as "" and
		/// ignores writes.
		/// </summary>
		private KryptonPage KryptonPage
        {
            get
            {
                return Parent as KryptonPage;
            }
        }

        [Category("Wizard")]
        public DiashowWizard Wizard
        {
            get
            {
                return mWizard;
            }
            set
            {
                mWizard = value;
            }
        }

        // the wizard navigation status
        PageNavigationStatus mNavigationStatus = new PageNavigationStatus();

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

        [Category("Wizard")]
        public string PageTitle
        {
            get
            {
				KryptonPage page = KryptonPage;

				return (page != null ? page.TextTitle : "");
            }
            set
            {
				KryptonPage page = KryptonPage;

                if (page != null)
                {
                    page.TextTitle = value;
                }
            }
        }
		
		#region IPage Members

        bool IPage.Visible
        {
            get
            {
                return Visible;
            }

            set
            {
                Visible = value;
            }
        }
		
		/// <summary>
		/// Runs each time the page is shown, so the controls reflect Env even if another page
		/// changed it.
		/// </summary>
		public void OnActivated(INavigation navi)
		{
			Navigation = navi;
			UpdateValues();
		}

        public void OnDeactivated(INavigation navi)
		{
			Navigation = null;
		}
		
		/// <summary>
		/// Edits reach Env as soon as they are made, so there is nothing pending to apply or roll
		/// back.
		/// </summary>
		public bool Apply()
		{
			return (true);
		}
		
		public void Undo()
		{
		}

        #endregion

        /// <summary>
        /// Events are blocked two ways, through CanRaiseEvent and through the counter, so loading
        /// values never writes them back or triggers a preview.
        /// </summary>
        void UpdateValues()
        {
			DisableNotifyCount++;

			if (this.Wizard != null)
			{
				fotoDurationNumericControl.CanRaiseEvent = false;
				fadeDurationNumericControl.CanRaiseEvent = false;
				fotoDurationNumericControl.Value = (decimal)this.Wizard.Env.FotoDuration;
				fadeDurationNumericControl.Value = (decimal)this.Wizard.Env.FadeDuration;
				fotoDurationNumericControl.CanRaiseEvent = true;
				fadeDurationNumericControl.CanRaiseEvent = true;
			}
   			
			DisableNotifyCount--;
        }

        /// <summary>
        /// Both Wizard and WindowManager must be non-null; the Load handler checks this first.
        /// </summary>
        void Localize()
        {
			String seconds = this.Wizard.WindowManager.LocalizedText(EnumTxt.Seconds);

			fotoDurationLabel.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FotoDuration);
			fadeDurationLabel.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FadeDuration);
			PageTitle = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_DurationPageTitle);
			fotoDurationNumericControl.UnitText = seconds;
			fadeDurationNumericControl.UnitText = seconds;
        }

        private void DiashowPageDuration_Load(object sender, EventArgs e)
        {
			DisableNotifyCount++;

			if (this.Wizard != null && this.Wizard.WindowManager != null)
			{
				Localize();
			}
			
			DisableNotifyCount--;
        }

        /// <summary>
        /// Either control firing writes both durations, so Env always gets the pair as shown, then
        /// the preview is redrawn; Wizard must already be set.
        /// </summary>
        private void NumericControl_ValueChanged(object sender, EventArgs e)
        {
			if (DisableNotifyCount == 0)
			{
				this.Wizard.Env.FotoDuration = (float)fotoDurationNumericControl.Value;
	            this.Wizard.Env.FadeDuration = (float)fadeDurationNumericControl.Value;
				this.Wizard.UpdateDiashowPreview(true);
			}
        }
    }
}
