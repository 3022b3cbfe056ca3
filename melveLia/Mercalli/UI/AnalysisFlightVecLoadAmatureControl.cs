/*
 * Shows a load value, built from per-frame vector estimates of a running analysis, on an embedded
 * gauge control. Assigning Analysis subscribes to its Started, Progress, Completed and Stoped
 * events. Started calls Connect, which takes the filter from the analysis's Deshaker, gets its COM
 * analysis-details object and zeroes the gauge. Each Progress call polls the frame count and
 * samples the newest frames. Completed or Stoped calls Disconnect, which clears the filter and
 * releases the details object. LastProcessedFrame and mAnalysisDetails are shared by these steps.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.ComponentModel;

using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;

namespace melveLia.Mercalli.UI
{
	public class AnalysisFlightVecLoadAmatureControl : UserControl, ISupportInitialize
	{
		private System.ComponentModel.IContainer components;

		private FlighAmatureControl flighAmatureControl;

		/// <summary>
		/// Frame count seen by the last AddValues that ran; Connect resets it to 0, so Progress
		/// events with no new frames do nothing.
		/// </summary>
		private int LastProcessedFrame = 0;
		private bool IsInitializing = false;
		private AnalysisComponent mAnalysis;
		private IMercalliBaseFilter mMercalli;
		private IMercalliAnalysisDetails mAnalysisDetails;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AnalysisFlightVecLoadAmatureControl));
			this.flighAmatureControl = new FlighAmatureControl();
			this.SuspendLayout();
			this.flighAmatureControl.AmaturePlaneColor = System.Drawing.Color.Wheat;
			this.flighAmatureControl.AmatureType = FlighAmatureType.LeftVolt;
			this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
			this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
			this.flighAmatureControl.LabelText = "Load";
			this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
			this.flighAmatureControl.Name = "flighAmatureControl";
			this.flighAmatureControl.Param1D = new float[5] { 0f, 0f, 0f, 0f, 0f };
			this.flighAmatureControl.Param2D = new System.Drawing.PointF[5] { ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
			this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
			this.flighAmatureControl.Symmetric = false;
			this.flighAmatureControl.TabIndex = 0;
			// 
			// AnalysisFlightVecLoadAmatureControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.flighAmatureControl);
			this.Name = "AnalysisFlightVecLoadAmatureControl";
			this.ResumeLayout(false);
		}

		public AnalysisFlightVecLoadAmatureControl()
		{
			InitializeComponent();
			// Replaces the designer's "Load" caption with the localized resource text.
			this.flighAmatureControl.LabelText = Resources.LabelAnalysisFlightVecLoadAmature;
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

		[
		Category("Linking"),
		]
		public AnalysisComponent Analysis
		{
			set
			{
				if (mAnalysis != value)
				{
					if (mAnalysis != null)
					{
						// Disconnecting before unhooking releases any details object that came
						// from the old analysis.
						Disconnect();

						mAnalysis.Started -= new EventHandler(mAnalysis_Started);
						mAnalysis.Completed -= new EventHandler(mAnalysis_Completed);
						mAnalysis.Progress -= new EventHandler(mAnalysis_Progress);
						mAnalysis.Stoped -= new EventHandler(mAnalysis_Stoped);
					}

					mAnalysis = value;

					if (mAnalysis != null)
					{
						mAnalysis.Started += new EventHandler(mAnalysis_Started);
						mAnalysis.Completed += new EventHandler(mAnalysis_Completed);
						mAnalysis.Progress += new EventHandler(mAnalysis_Progress);
						mAnalysis.Stoped += new EventHandler(mAnalysis_Stoped);
					}
				}
			}
			get { return mAnalysis; }
		}

		void mAnalysis_Stoped(object sender, System.EventArgs e)
		{
			Disconnect();
		}

		void mAnalysis_Progress(object sender, System.EventArgs e)
		{
			AddValues();
		}

		void mAnalysis_Completed(object sender, System.EventArgs e)
		{
			Disconnect();
		}

		void mAnalysis_Started(object sender, System.EventArgs e)
		{
			Connect();
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IMercalliBaseFilter Mercalli
		{
			get { return mMercalli; }
			set
			{
				if (mMercalli != value)
				{
					mMercalli = value;

					// Going through the AnalysisDetails setter releases the previous COM object
					// before a new one is fetched, or leaves it null when the filter is cleared.
					AnalysisDetails = null;

					if (mMercalli != null)
					{
						object addr = null;
						mMercalli.get_AnalysisDetails(out addr);
						AnalysisDetails = (IMercalliAnalysisDetails)addr;
					}
				}
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IMercalliAnalysisDetails AnalysisDetails
		{
			get { return mAnalysisDetails; }
			set
			{
				if (mAnalysisDetails != value)
				{
					// Release happens only when a different object replaces it; assigning the same
					// instance again keeps it alive.
					if (mAnalysisDetails != null)
						Marshal.ReleaseComObject(mAnalysisDetails);

					mAnalysisDetails = value;
				}
			}
		}

		public FlighAmatureControl AmatureControl
		{
			get { return flighAmatureControl; }
		}

		private void Connect()
		{
			// Runs from the Started handler, so Analysis is set here; Deshaker and its Mercalli
			// must not be null.
			this.Mercalli = Analysis.Deshaker.Mercalli;
			LastProcessedFrame = 0;

			this.AmatureControl.ParamA = 0;
			this.AmatureControl.ParamB = 0;
		}
		private void Disconnect()
		{
			this.Mercalli = null;
		}

		private void AddValues()
		{
			if (AnalysisDetails == null)
				return;

			int nframes;
			AnalysisDetails.get_FrameCount(out nframes);
			// With no new frames since the last call, the gauge keeps its values; just after
			// Connect this also skips a count of 0.
			if (LastProcessedFrame == nframes)
				return;

			LastProcessedFrame = nframes;

			// Samples at most the 40 newest frames, from nframes - 1 down to nframes - 40.
			int nCheck = Math.Min(40, nframes);

			// The floor of 250 keeps the denominator at least 250*270 even when every sampled
			// vector is small.
			int maxvec = 250;
			int side = 0;
			int vec = 0;
			float lum = 0;
			for (int i = 0; i < nCheck; i++)
			{
				AnalysisDetails.VecEstimation(nframes - 1 - i, out vec, out lum);
				maxvec = Math.Max(maxvec, vec);

				// i == 0 reads frame nframes - 1, so side is the newest frame's vector.
				if (i == 0)
				{
					side = vec;
				}
			}

			// The arithmetic is done in float, which avoids int overflow. Example: side 100,
			// maxvec 250 gives 10000/67500 ≈ 0.148. Side 500 as the maximum gives 250000/260000 ≈
			// 0.96. Since side also feeds maxvec, a non-negative side keeps the result below 1.
			this.AmatureControl.ParamA = (float)side * (float)side / ((float)maxvec * (float)(maxvec + 20));
			this.AmatureControl.ParamB = side;
		}
	}
}
