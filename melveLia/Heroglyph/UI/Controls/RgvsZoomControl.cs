/*
 * A zoom slider bound to a window manager that is enabled only while a project exists and forwards
 * each value change as an RgvsZoomInfo message. Assigning WindowManager hooks
 * ProjectStatusChanged, refreshes the enabled state and pulls in the current zoom.
 */
using System;
using System.Windows.Forms;
using melveLia.UI.Controls.ZoomSlider;
using melveLia.Heroglyph.UI;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.Controls;
using melveLia.UI;

namespace melveLia.Heroglyph.UI.Controls
{
	public class RgvsZoomControl : StatusZoomControl, IWindowManagerRef
	{
		private WindowManager mWM;

		public RgvsZoomControl()
		{
			// The decimal Value is cast to float when sent, so 1.5m goes out as a zoom of 1.5f.
			Maximum = 4.0m;
		}

		#region Initialize
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// RgvsZoomControl
			// 
			this.Name = "RgvsZoomControl";
			this.Load += new System.EventHandler(this.RgvsZoomControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		#region Methods

		private void ZoomFromRgvs()
		{
			// Failures while reading the zoom go to WindowManager.HandleError instead of escaping
			// the property setter.
			try
			{
				if (mWM != null)
				{
					RgvsZoomInfo lInfo = RgvsZoomInfo.Current(mWM);
					Value = (decimal)lInfo.Zoom;
				}
			}
			catch (Exception e)
			{
				WindowManager.HandleError(e);
			}
		}

		private void ZoomToRgvs()
		{
			// With no manager, value changes stay local to the slider.
			if (mWM != null)
			{
				RgvsZoomInfo lInfo = RgvsZoomInfo.Empty(mWM);
				lInfo.Zoom = (float)Value;
				lInfo.SendAndDispose(mWM);
			}
		}

		private void UpdateStatus()
		{
			if (mWM != null && mWM.ProjectCreated)
			{
				Enabled = true;
			}
			else
			{
				Enabled = false;
			}
		}

		#endregion

		#region Event handler
		public override void OnValueChanged(EventArgs e)
		{
			base.OnValueChanged(e);
			ZoomToRgvs();
		}
		#endregion

		#region Properties
		public WindowManager WindowManager
		{
			get { return mWM; }
			set
			{
				// Uninstall works on mWM, so it must run before the field is replaced.
				if (mWM != null)
				{
					Uninstall();
				}
				mWM = value;
				if (mWM != null)
				{
					Install();
					UpdateStatus();
					ZoomFromRgvs();
				}
			}
		}
		#endregion

		#region Uninstall, install event handlers
		private void Uninstall()
		{
			mWM.ProjectStatusChanged -= new EventHandler<NotifyArgs>(mWM_ProjectStatusChanged);
		}

		private void Install()
		{
			mWM.ProjectStatusChanged += new EventHandler<NotifyArgs>(mWM_ProjectStatusChanged);
		}
		#endregion

		#region Event handlers
		private void mWM_ProjectStatusChanged(object sender, NotifyArgs e)
		{
			UpdateStatus();
		}
		#endregion

		private void RgvsZoomControl_Load(object sender, EventArgs e)
		{
			Load -= new EventHandler(RgvsZoomControl_Load);
			Enabled = false;
		}
	}
}
