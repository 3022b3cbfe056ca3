/*
 * Shows the camera roll at the current playback position on a gauge, and lets a click toggle Z
 * rotation compensation. CurrentChanged from Position and ValueChanged from Pathology both call
 * UpdateValues, which needs both components to be set. SettingsChanged from Profile keeps the
 * gauge's Enabled state equal to ZRotationCompensation. Clicks on this control or on the gauge
 * flip that profile flag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using melveLia.UI;
using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;

namespace melveLia.Mercalli.UI
{
	public class DeshakeFlightRollAmatureControl : UserControl, ISupportInitialize
	{
		private System.ComponentModel.IContainer components;

		private FlighAmatureControl flighAmatureControl;


		private bool IsInitializing = false;
		private PositionComponent mPositionComp;
		private PathologyComponent mPathology;
		private ProfileComponent mProfile;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeshakeFlightRollAmatureControl));
			this.flighAmatureControl = new FlighAmatureControl();
			this.SuspendLayout();
			// 
			// flighAmatureControl
			// 
			this.flighAmatureControl.AmatureType = FlighAmatureType.Roll;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.CenterPointRadius = 0.08F;
			this.flighAmatureControl.Cursor = System.Windows.Forms.Cursors.Hand;
			this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
			this.flighAmatureControl.LabelText = "Roll";
			this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.NoniusLineLength = 0.06F;
			this.flighAmatureControl.Param1D = new float[5] { 0f, 0f, 0f, 0f, 0f };
			this.flighAmatureControl.Param2D = new System.Drawing.PointF[5] { ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
			this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			this.flighAmatureControl.TabIndex = 0;
			this.flighAmatureControl.ThresholdBandColor = System.Drawing.Color.LightGray;
			this.flighAmatureControl.Click += new EventHandler(this.flighAmatureControl_Click);
			// 
			// DeshakeFlightRollAmatureControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flighAmatureControl);
			this.Cursor = System.Windows.Forms.Cursors.Hand;
			this.Name = "DeshakeFlightRollAmatureControl";
			this.ResumeLayout(false);
		}

		public DeshakeFlightRollAmatureControl()
		{
			InitializeComponent();
			// Replaces the designer's "Roll" caption with the localized resource text.
			this.flighAmatureControl.LabelText = Resources.LabelDeshakeFlightRollAmature;
		}

		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			this.Invalidate();
		}

		[Category("Linking")]
		public PositionComponent Position
		{
			set
			{
				// There is no equality check, so assigning the same component unhooks and then
				// rehooks it, leaving exactly one handler.
				if (mPositionComp != null)
					mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);

				mPositionComp = value;

				if (mPositionComp != null) //setting may be null
					mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
			}
			get { return mPositionComp; }
		}

		private void mPositionComp_CurrentChanged(object sender, EventArgs e)
		{
			UpdateValues();
		}

		[Category("Linking")]
		public PathologyComponent Pathology
		{
			set
			{
				if (mPathology != null)
					mPathology.ValueChanged -= new EventHandler(mPathology_ValueChanged);

				mPathology = value;

				if (mPathology != null) //setting may be null
					mPathology.ValueChanged += new EventHandler(mPathology_ValueChanged);
			}
			get { return mPathology; }
		}

		private void mPathology_ValueChanged(object sender, EventArgs e)
		{
			UpdateValues();
		}



		[Category("Linking")]
		public ProfileComponent Profile
		{
			set
			{
				if (mProfile != null)
					mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);

				mProfile = value;

				if (mProfile != null)
				{
					mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
					// The gauge shows the compensation state at once. Setting Profile to null
					// leaves the last Enabled value in place.
					flighAmatureControl.Enabled = Profile.ZRotationCompensation;
				}
			}
			get { return mProfile; }
		}

		private void mProfile_SettingsChanged(object sender, EventArgs e)
		{
			flighAmatureControl.Enabled = Profile.ZRotationCompensation;
		}

		protected override void OnClick(EventArgs e)
		{
			// base.OnClick is not called, so Click subscribers of this control are not raised.
			// Clicks on the gauge take flighAmatureControl_Click, which toggles the same flag.
			if (Profile != null)
			{
				Profile.ZRotationCompensation = !Profile.ZRotationCompensation;
			}
		}

		private void UpdateValues()
		{
			if (Position == null || Pathology == null)
				return;

			CameraRotationItem rot = Pathology.GetCameraRotationAtTime(Position.Current);
			// With no rotation at this time, both gauge values are zeroed.
			if (rot == null)
			{
				this.flighAmatureControl.RotationAParam = 0;
				this.flighAmatureControl.RotationBParam = 0;
				return;
			}

			const float RadiansToDegree = 180f / (float)Math.PI;
			this.flighAmatureControl.RotationAParam = rot.RZ * RadiansToDegree;
			// RZ is in radians. Example: RZ = 0.1 gives 5.73° for A, and B = 40*ln(6.73) ≈ 76.3.
			// The log compresses large angles, Sign keeps the direction, and RZ = 0 gives 0.
			this.flighAmatureControl.RotationBParam = Math.Sign(rot.RZ) * 40 * (float)Math.Log(1 + RadiansToDegree * Math.Abs(rot.RZ));
		}

		private void flighAmatureControl_Click(object sender, EventArgs e)
		{
			if (Profile != null)
			{
				Profile.ZRotationCompensation = !Profile.ZRotationCompensation;
			}
		}
	}
}
