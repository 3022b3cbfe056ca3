/*
 * Plots a per-frame motion magnitude from a running analysis in the hosted AmplitudeControl.
 * Setting Analysis hooks its events. Started calls Connect, which takes the Mercalli filter and
 * fetches its analysis-details COM object. Each Progress calls AddValues to add the frames not yet
 * shown, and Completed or Stoped calls Disconnect, which releases that object. LastProcessedFrame
 * is the shared cursor and restarts at zero on each Connect.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using melveLia.Mercalli.DShow;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace melveLia.Mercalli.UI
{
	public class AnalysisColAmplitudeControl : System.Windows.Forms.UserControl, ISupportInitialize
	{
		private System.ComponentModel.IContainer components;
		private AmplitudeControl amplitudeControl;

		public AnalysisColAmplitudeControl()
		{
			InitializeComponent();
		}

		#region ISupportInitialize member
		void ISupportInitialize.BeginInit()
		{
			IsInitializing = true;
		}

		void ISupportInitialize.EndInit()
		{
			IsInitializing = false;
			Invalidate();
		}
		#endregion

		[Category("Linking")]
		public AnalysisComponent Analysis
		{
			[DebuggerStepThrough]
			get { return mAnalysis; }
			set
			{
				// Assigning the same component again does nothing, which avoids subscribing twice.
				// Otherwise the old component is disconnected and its four handlers removed before
				// the field changes, so its events no longer reach this control.
				if (mAnalysis != value)
				{
					if (mAnalysis != null)
					{
						Disconnect();

						mAnalysis.Started -= new System.EventHandler(this.mAnalysis_Started);
						mAnalysis.Completed -= new System.EventHandler(this.mAnalysis_Completed);
						mAnalysis.Progress -= new System.EventHandler(this.mAnalysis_Progress);
						mAnalysis.Stoped -= new System.EventHandler(this.mAnalysis_Stoped);
					}

					mAnalysis = value;

					if (mAnalysis != null)
					{
						mAnalysis.Started += new System.EventHandler(this.mAnalysis_Started);
						mAnalysis.Completed += new System.EventHandler(this.mAnalysis_Completed);
						mAnalysis.Progress += new System.EventHandler(this.mAnalysis_Progress);
						mAnalysis.Stoped += new System.EventHandler(this.mAnalysis_Stoped);
					}
				}
			}
		}

		private void mAnalysis_Stoped(object sender, System.EventArgs e)
		{
			Disconnect();
		}

		private void mAnalysis_Progress(object sender, System.EventArgs e)
		{
			AddValues();
		}

		private void mAnalysis_Completed(object sender, System.EventArgs e)
		{
			Disconnect();
		}

		private void mAnalysis_Started(object sender, System.EventArgs e)
		{
			Connect();
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IMercalliBaseFilter Mercalli
		{
			[DebuggerStepThrough]
			get { return mMercalli; }
			set
			{
				if (mMercalli != value)
				{
					mMercalli = value;

					// Clearing AnalysisDetails first releases the previous filter's details
					// object, so a null filter leaves no details behind and a new filter gets
					// freshly fetched ones.
					AnalysisDetails = null;

					if (mMercalli != null)
					{
						object pDetails = null;
						mMercalli.get_AnalysisDetails(out pDetails);
						AnalysisDetails = (IMercalliAnalysisDetails)pDetails;
					}
				}
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public IMercalliAnalysisDetails AnalysisDetails
		{
			[DebuggerStepThrough]
			get { return mAnalysisDetails; }
			set
			{
				if (mAnalysisDetails != value)
				{
					if (mAnalysisDetails != null)
					{
						// The replaced COM reference is released here, so no one may keep using an
						// old details object after a new one or null is assigned.
						Marshal.ReleaseComObject(mAnalysisDetails);
					}

					mAnalysisDetails = value;
				}
			}
		}

		public AmplitudeControl ColAmplitudeControl
		{
			get { return amplitudeControl; }
		}

		#region Eventanwender

		private void Connect()
		{
			this.Mercalli = Analysis.Deshaker.Mercalli;

			LastProcessedFrame = 0;
		}

		private void Disconnect()
		{
			this.Mercalli = null;
		}

		private void AddValues()
		{
			if (AnalysisDetails == null)
				return;

			int framecount;
			AnalysisDetails.get_FrameCount(out framecount);

			// Catches up from the last processed frame to the current count, so frames that arrive
			// together between Progress events are each added once. While AnalysisDetails is null,
			// as before Connect or after Disconnect, nothing is added.
			while (LastProcessedFrame < framecount)
			{
				float x, y, z;
				AnalysisDetails.TranslationXYZ(
					LastProcessedFrame,
					out x, out y, out z);

				float yaw, pitch, roll;
				AnalysisDetails.Rotation(
					LastProcessedFrame,
					out yaw, out pitch, out roll);

				// Adds translation and rotation squares, the latter weighted by 360, under one
				// root. For example, x=3, y=4, z=0 with no rotation gives 5, while yaw=1 alone
				// gives sqrt(360), about 18.97.
				float angularSpeed = (float)Math.Sqrt(
					x * x + y * y + z * z + 
					360.0f * (yaw * yaw + pitch * pitch + roll * roll));

				ColAmplitudeControl.AddValue(angularSpeed);

				this.LastProcessedFrame++;
			}
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designerunterstützung
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this.amplitudeControl = new melveLia.Mercalli.UI.AmplitudeControl();
			this.SuspendLayout();
			// 
			// amplitudeControl
			// 
			this.amplitudeControl.BackColor = System.Drawing.Color.Transparent;
			this.amplitudeControl.BarPadding = new System.Windows.Forms.Padding(0, 2, 2, 0);
			this.amplitudeControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.amplitudeControl.LargeNoniusLineWidth = 3;
			this.amplitudeControl.Location = new System.Drawing.Point(0, 0);
			this.amplitudeControl.Name = "amplitudeControl";
			this.amplitudeControl.NoniusLineStep = 8;
			this.amplitudeControl.PipeSize = 3F;
			this.amplitudeControl.Scale = 0.5F;
			this.amplitudeControl.Size = new System.Drawing.Size(20, 442);
			this.amplitudeControl.SmallNoniusLineWidth = 1;
			this.amplitudeControl.TabIndex = 0;
			// 
			// AnalysisColAmplitudeControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.amplitudeControl);
			this.Name = "AnalysisColAmplitudeControl";
			this.Size = new System.Drawing.Size(20, 442);
			this.ResumeLayout(false);

		}
		#endregion

		#region Fields
		private int LastProcessedFrame;
		private bool IsInitializing;
		private AnalysisComponent mAnalysis;

		private IMercalliBaseFilter mMercalli;
		private IMercalliAnalysisDetails mAnalysisDetails;

		#endregion
	}
}
