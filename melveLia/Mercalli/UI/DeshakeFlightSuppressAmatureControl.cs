/*
 * Wraps a FlighAmatureControl in its Suppress style and feeds it camera movement around the
 * current playback position, taken from linked position, pathology and profile components. Changes
 * in position or pathology recompute an 11-frame window of movement relative to the suppression
 * limits, and a peak at or above the limit switches the status to Warn. Profile changes only
 * enable or disable the inner control. Clicking either control toggles the profile border between
 * Suppress and DynCrop, and the Warning event fires only when the warning state changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using melveLia.Mercalli.Core; using melveLia.Mercalli.DShow; using DirectShowLib;

namespace melveLia.Mercalli.UI {
	public class DeshakeFlightSuppressAmatureControl : UserControl, ISupportInitialize {
		private FlighAmatureControl flighAmatureControl;

		private bool IsInitializing;

		[Description("Shows the Warning-Status")]
		public event CancelEventHandler Warning;

		/// <summary>
		/// Last reported Cancel value; it starts true, so a first Normal status raises nothing and
		/// only a first Warn does.
		/// </summary>
		private bool LastWarning = true;

		public DeshakeFlightSuppressAmatureControl (){
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Init ui-values
			this.flighAmatureControl.LabelText = melveLia.Mercalli.UI.Properties.Resources.LabelDeshakeFlightSuppressAmature;
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing ) {
				if ( components != null ) {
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
		private void InitializeComponent() {
			this.flighAmatureControl = new FlighAmatureControl ();
			this.SuspendLayout ();
			// 
			// flighAmatureControl
			// 
			this.flighAmatureControl.AmatureType = FlighAmatureType.Suppress;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle (0, -90, 900, 800);
			this.flighAmatureControl.LabelText = "Suppress";
			this.flighAmatureControl.Location = new System.Drawing.Point (0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.Param1D = new float[] {
        0.1F,
        0.5F,
        1F,
        0.9F,
        0.7F};
			this.flighAmatureControl.Size = new System.Drawing.Size (150, 150);
			this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.MediumSlateBlue;
			this.flighAmatureControl.Symmetric = false;
			this.flighAmatureControl.TabIndex = 0;
			this.flighAmatureControl.Click += flighAmatureControl_Click;
			// 
			// DeshakeFlightSuppressAmatureControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF (6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add (flighAmatureControl);
			this.Name = "DeshakeFlightSuppressAmatureControl";
			this.ResumeLayout (false);
		}
		#endregion

		void ISupportInitialize.BeginInit () {
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit () {
			IsInitializing = false;
			Invalidate();
		}

		#region Events
		/// <summary>
		/// Cancel true means no warning here, since SetStatus passes status != Warn; the event is
		/// raised only when that value changes.
		/// </summary>
		public virtual void OnWarning (CancelEventArgs e) {
			if (LastWarning != e.Cancel) {
				LastWarning = e.Cancel;
				if (Warning != null) {
					Warning(this, e);
				}
			}
		}
		#endregion

		#region Mercalli-Components
		private melveLia.Mercalli.DShow.PositionComponent mPositionComp = null;
		[Category("Linking")]
		public melveLia.Mercalli.DShow.PositionComponent Position {
			get {
				return mPositionComp;
			}
			// Unhooks the old component before hooking the new one, so a replaced component no
			// longer triggers updates; removing with a new delegate works because delegates
			// compare by target and method.
			set {
				if (mPositionComp != null) {
					mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);
				}
				mPositionComp = value;
				if (mPositionComp != null) {
					mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
				}
			}
		}

		#region Event from Position-Component
		private void mPositionComp_CurrentChanged (object sender, EventArgs e) {
			UpdateValues();
		}
		#endregion

		private melveLia.Mercalli.DShow.PathologyComponent mPathology = null;
		[Category("Linking")]
		public melveLia.Mercalli.DShow.PathologyComponent Pathology {
			get {
				return mPathology;
			}
			set {
				if (mPathology != null) {
					mPathology.ValueChanged -= new EventHandler(mPathology_ValueChanged);
				}
				mPathology = value;
				if (mPathology != null) {
					mPathology.ValueChanged += new EventHandler(mPathology_ValueChanged);
				}

				//and clear Control
				this.flighAmatureControl.ParamA = 0;
				this.flighAmatureControl.Param1D = null;
			}
		}

		#region Event from Pathology-Component
		private void mPathology_ValueChanged (object sender, EventArgs e) {
			UpdateValues();
		}
		#endregion

		private melveLia.Mercalli.DShow.ProfileComponent mProfile = null;
		[Category("Linking")]
		public melveLia.Mercalli.DShow.ProfileComponent Profile {
			get {
				return mProfile;
			}
			set {
				if (mProfile != null) {
					mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);
				}
				mProfile = value;
				if (mProfile != null) {
					mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
				}
				UpdateStatus();
			}
		}

		#region Event from Profile-Component
		private void mProfile_SettingsChanged (object sender, EventArgs e) {
			UpdateStatus();
		}
		#endregion
		#endregion



		private void SwapBorder () {
			if (Profile != null) {
				Profile.Border = Profile.Border == BorderMode.Suppress ? BorderMode.DynCrop : BorderMode.Suppress;
			}
		}

		/// <summary>
		/// Toggles the border without calling base.OnClick, so Click handlers attached to this
		/// control are not raised.
		/// </summary>
		protected override void OnClick (EventArgs e) {
			SwapBorder();
		}

		#region Update the Controls-Status from the Border-Setting
		private void UpdateStatus () {
			// The inner control is enabled only in Suppress mode, while the hand cursor shows
			// whenever a profile is linked, because a click then toggles the border.
			this.flighAmatureControl.Enabled = Profile != null && Profile.Border == BorderMode.Suppress;
			this.flighAmatureControl.Cursor = Profile == null ? Cursors.Default : Cursors.Hand;
			this.Cursor = this.flighAmatureControl.Cursor;
		}
		#endregion
		
		#region Drawing
		private void SetStatus (FlighAmatureStatus status) {
			flighAmatureControl.Status = status;
			OnWarning(new CancelEventArgs(status != FlighAmatureStatus.Warn));
		}

		private void UpdateValues () {
			if (Position == null || Pathology == null) {
				return;
			}

			// Frame numbers of 0 or below are handled like a missing profile or a non-Suppress
			// border: the display is cleared and the status is Normal.
			long Pos = Pathology.GetFrameNumerFromTime(Position.Current);
			if (Profile == null || Profile.Border != BorderMode.Suppress || Pos <= 0) {
				this.flighAmatureControl.Param1D = null;
				this.flighAmatureControl.ParamA = 0;
				SetStatus(FlighAmatureStatus.Normal);
				return;
			}

			//asymmetric range
			int Count = 11;

			//max. movement
			float MaxHorizM = Pathology.SuppressTranslationHorizontalLimit;
			float MaxVertM = Pathology.SuppressTranslationVerticalLimit;
			float MaxRotM = Pathology.SuppressZRotationLimit;

			//x-data
			float[] D = new float [Count];
			float DM = 0;

			// Translation limits are reduced by one and floored at 1, so 10 becomes 9 and 1.5
			// becomes 1; the rotation limit is used unchanged.
			MaxHorizM = Math.Max(1, MaxHorizM - 1);
			MaxVertM = Math.Max(1, MaxVertM - 1);

			//expand to all frames
			for (int i = 0; i < Count; i++)
			{
				// Count / 2 is 5, so the window covers frames Pos-5 to Pos+5 with the current
				// frame at index 5.
				long frame = Pos + i - Count / 2;
				//Translation
				CameraTranslationItem CTI = Pathology.GetCameraTransltionAtFrame(frame);
				if (CTI != null)
				{
					float V = Math.Abs(CTI.X) / MaxHorizM;
					float Vy = Math.Abs(CTI.Y) / MaxVertM;
					float Vz = Math.Max(V, Vy);//max(,)
					if (Vz > DM)
						DM = Vz;

					// Curve value ln(1 + 1.7·Vz) is 0 at rest and about 0.99 when movement reaches
					// the limit (Vz = 1); frames without translation data stay 0.
					D[i] = (float)Math.Log(1f + 1.7f * Vz);
				}
				//Rotation
				CameraRotationItem CRI = Pathology.GetCameraRotationAtFrame(frame);
				if (CRI != null)
				{
					// Rotation only raises the peak DM and never enters the curve.
					float V = Math.Abs(CRI.RZ) / MaxRotM;
					if (V > DM)
						DM = V;
				}
			}
			this.flighAmatureControl.Param1D = D;
			this.flighAmatureControl.ParamA = DM;
			// Warn once any frame in the window reaches its limit; for example, horizontal
			// movement 9 against a limit of 10 gives 9/9 = 1.
			SetStatus(DM >= 1.0 ? FlighAmatureStatus.Warn : FlighAmatureStatus.Normal);
		}
		#endregion

		private void flighAmatureControl_Click (object sender, System.EventArgs e) {
			SwapBorder();
		}
	}
}
