/*
 * Lets the user edit a profile's Z rotation smoothing with a slider, next to a checkbox control
 * bound to the same ProfileComponent. Setting Profile moves the SettingsChanged subscription and
 * calls UpdateStat, which copies profile state into both controls. The slider's ValueChanged
 * handler writes back to ZRotationSmoothing, guarded by a counter so refreshes do not echo.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using melveLia.UI.Controls;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	public class KryptonZRotationSmoothingControl : GlossControl, ISupportInitialize
	{
		private System.ComponentModel.IContainer components;
		ValueSliderControl valueSliderControl;
		private KryptonZRotationCompensationCheckboxControl zRotationCompensationCheckboxControl;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.valueSliderControl = new melveLia.UI.Controls.ValueSliderControl();
			this.zRotationCompensationCheckboxControl = new KryptonZRotationCompensationCheckboxControl();
			((System.ComponentModel.ISupportInitialize)(this.zRotationCompensationCheckboxControl)).BeginInit();
			this.SuspendLayout();
			// 
			// valueSliderControl
			// 
			this.valueSliderControl.Animated = false;
			this.valueSliderControl.AnimationSize = 0.2F;
			this.valueSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Medium;
			this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.BackGroundImage = null;
			this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((System.Byte)(128)), ((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
			this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(0)), ((System.Byte)(0)), ((System.Byte)(0)));
			this.valueSliderControl.ButtonCornerRadius = ((System.UInt32)(2U));
			this.valueSliderControl.ButtonSize = new System.Drawing.Size(24, 12);
			this.valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.Parallelogram;
			this.valueSliderControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
			this.valueSliderControl.LargeChange = 2M;
			this.valueSliderControl.Location = new System.Drawing.Point(2, 2);
			this.valueSliderControl.Maximum = 100M;
			this.valueSliderControl.Minimum = 0M;
			this.valueSliderControl.Name = "valueSliderControl";
			this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
			this.valueSliderControl.ShowButtonOnHover = false;
			this.valueSliderControl.Size = new System.Drawing.Size(403, 92);
			this.valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.AutoHide;
			this.valueSliderControl.SmallChange = 1M;
			this.valueSliderControl.SmoothScrolling = true;
			this.valueSliderControl.TabIndex = 2;
			this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
			this.valueSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Continuous;
			this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((System.Byte)(160)), ((System.Byte)(255)), ((System.Byte)(255)), ((System.Byte)(255)));
			this.valueSliderControl.TrackDepth = 6;
			this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
			this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((System.Byte)(5)), ((System.Byte)(101)), ((System.Byte)(188)));
			this.valueSliderControl.TrackShadow = true;
			this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
			this.valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Normal;
			this.valueSliderControl.Value = 10M;
			this.valueSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
			// 
			// zRotationCompensationCheckboxControl
			// 
			this.zRotationCompensationCheckboxControl.AutoSize = true;
			this.zRotationCompensationCheckboxControl.BackColor = System.Drawing.Color.Transparent;
			this.zRotationCompensationCheckboxControl.Dock = System.Windows.Forms.DockStyle.Top;
			this.zRotationCompensationCheckboxControl.Location = new System.Drawing.Point(2, 2);
			this.zRotationCompensationCheckboxControl.Name = "zRotationCompensationCheckboxControl";
			this.zRotationCompensationCheckboxControl.Padding = new System.Windows.Forms.Padding(8, 2, 2, 2);
			this.zRotationCompensationCheckboxControl.Profile = null;
			this.zRotationCompensationCheckboxControl.Size = new System.Drawing.Size(403, 23);
			this.zRotationCompensationCheckboxControl.TabIndex = 3;
			// 
			// KryptonZRotationSmoothingControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderRadius = 10;
			this.Controls.Add(this.zRotationCompensationCheckboxControl);
			this.Controls.Add(this.valueSliderControl);
			this.Gloss = false;
			this.Name = "KryptonZRotationSmoothingControl";
			this.Padding = new System.Windows.Forms.Padding(2);
			this.Size = new System.Drawing.Size(407, 96);
			((System.ComponentModel.ISupportInitialize)(this.zRotationCompensationCheckboxControl)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Until EndInit, UpdateStat returns at once, so property setup during initialization does
		/// not touch the controls; EndInit then runs one refresh.
		/// </summary>
		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void System.ComponentModel.ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			UpdateStat();
		}

		public KryptonZRotationSmoothingControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Nonzero while UpdateStat sets the slider; valueSliderControl_ValueChanged writes to the
		/// profile only when it is zero.
		/// </summary>
		int DisableNotifyCount;
		bool IsInitializing;

		ProfileComponent mProfile;

		[Category("Linking")]
		public ProfileComponent Profile 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mProfile;
			}

			set
			{
				// Assigning the same component again does nothing, so the handler is never
				// subscribed twice.
				if(mProfile != value)
				{
					if(mProfile != null)
					{
						mProfile.SettingsChanged -=new EventHandler(mProfile_SettingsChanged);
					}
				
					mProfile = value;

					if(mProfile != null)
					{
						mProfile.SettingsChanged +=new EventHandler(mProfile_SettingsChanged);
					}

					zRotationCompensationCheckboxControl.Profile = value;

					UpdateStat();
				}
			}
		
		}

		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			UpdateStat();
		}

		/// <summary>
		/// UpdateSliderEnableStat runs only when the enabled state actually flips.
		/// </summary>
		private void SetSliderEnable(bool stat)
		{
			if(valueSliderControl.Enabled != stat)
			{
				valueSliderControl.Enabled =stat;

				UpdateSliderEnableStat();
			}
		}

		private Color GetSliderBackColor(bool selected)
		{
			return selected ? Color.Bisque : BorderColor;
		}

		private void UpdateSliderEnableStat()
		{
			if(valueSliderControl.Enabled)
			{
				valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.AutoHide;

				valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Parallelogram;

				valueSliderControl.TrackShadow = true;

				valueSliderControl.ShowButtonOnHover = false;
			}
			else
			{
				valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.Disabled;

				valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Invisible;

				valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Enabled;


				valueSliderControl.TrackShadow = false;

				valueSliderControl.ShowButtonOnHover = true;
			}
		}
		

		private void UpdateStat()
		{
			if(IsInitializing)
			{
				return;
			}

			// With no profile or no active profile, the slider and checkbox are disabled and the
			// slider value is left as it was.
			if(Profile == null)
			{
				SetSliderEnable(false);

				zRotationCompensationCheckboxControl.Enabled =false;
				return;
			}

			if(Profile.ActiveProfile == null)
			{
				SetSliderEnable(false);

				zRotationCompensationCheckboxControl.Enabled =false;
				return;
			}

			bool selected = Profile.ZRotationCompensation;
		

			// Setting Value below raises ValueChanged; the raised count stops the handler from
			// writing the value straight back.
			DisableNotifyCount ++;
		
			SetSliderEnable(selected);

			zRotationCompensationCheckboxControl.BackColor =GetSliderBackColor(selected);
			// The profile keeps smoothing as a fraction; 0.25 shows as 100 × 0.25 = 25.
			valueSliderControl.Value =valueSliderControl.Maximum * (decimal)Profile.ZRotationSmoothing;
			zRotationCompensationCheckboxControl.Enabled =true;

			DisableNotifyCount --;
		}

		private void valueSliderControl_ValueChanged(object sender, EventArgs e)
		{
			if(DisableNotifyCount == 0)
			{
				if(Profile != null)
				{
					// Inverse of the mapping in UpdateStat: slider value 40 is stored as 40 / 100
					// = 0.4.
					Profile.ZRotationSmoothing =(float)(valueSliderControl.Value / valueSliderControl.Maximum);
				}
			}
		}




	}
}
