using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
	/// <summary>
	/// Charts the camera's movement per analysed frame while the linked analysis runs: one chart
	/// for the translation and one for the rotation, read from the filter's analysis details as
	/// AnalysisColAmplitudeControl reads them.
	/// </summary>
	public class AnalysisMagnitudeChartControl : MagnitudeChartControl
	{
		private readonly MagnitudeChart mTranslationChart = new MagnitudeChart { Headline = "Translation" };
		private readonly MagnitudeChart mRotationChart = new MagnitudeChart { Headline = "Rotation" };
		private AnalysisComponent mAnalysis;
		private IMercalliAnalysisDetails mAnalysisDetails;
		private int LastProcessedFrame;

		public AnalysisMagnitudeChartControl()
		{
			Charts.Add(mTranslationChart);
			Charts.Add(mRotationChart);
		}

		[Category("Linking")]
		public AnalysisComponent Analysis
		{
			[DebuggerStepThrough]
			get { return mAnalysis; }
			set
			{
				// Assigning the same analysis again does nothing, so handlers are never subscribed
				// twice.
				if (mAnalysis != value)
				{
					if (mAnalysis != null)
					{
						// The old run's details are released before its events are unhooked.
						Disconnect();
						mAnalysis.Started -= mAnalysis_Started;
						mAnalysis.Progress -= mAnalysis_Progress;
						mAnalysis.Completed -= mAnalysis_Stoped;
						mAnalysis.Stoped -= mAnalysis_Stoped;
					}
					mAnalysis = value;
					if (mAnalysis != null)
					{
						mAnalysis.Started += mAnalysis_Started;
						mAnalysis.Progress += mAnalysis_Progress;
						// Completed and Stoped both only release the details; the charts keep
						// their values.
						mAnalysis.Completed += mAnalysis_Stoped;
						mAnalysis.Stoped += mAnalysis_Stoped;
					}
				}
			}
		}

		private void mAnalysis_Started(object sender, EventArgs e)
		{
			// The previous run's details are released and the charts cleared before the new run is
			// read.
			Disconnect();
			ClearValues();
			object details = null;
			IMercalliBaseFilter mercalli = mAnalysis.Deshaker.Mercalli;
			if (mercalli != null)
			{
				// Without a Mercalli filter the details stay null, and Progress then does nothing.
				mercalli.get_AnalysisDetails(out details);
			}
			mAnalysisDetails = (IMercalliAnalysisDetails)details;
			LastProcessedFrame = 0;
		}

		private void mAnalysis_Progress(object sender, EventArgs e)
		{
			if (mAnalysisDetails == null)
				return;
			int framecount;
			mAnalysisDetails.get_FrameCount(out framecount);
			// LastProcessedFrame carries over between Progress calls, so each frame is charted
			// once. For example, counts of 10 and then 25 chart frames 0–9 and then 10–24.
			for (; LastProcessedFrame < framecount; LastProcessedFrame++)
			{
				float x, y, z, yaw, pitch, roll;
				mAnalysisDetails.TranslationXYZ(LastProcessedFrame, out x, out y, out z);
				mAnalysisDetails.Rotation(LastProcessedFrame, out yaw, out pitch, out roll);
				// Each chart takes the vector's length: a translation of (3, 4, 0) adds 5.
				mTranslationChart.AddValue((float)Math.Sqrt(x * x + y * y + z * z));
				mRotationChart.AddValue((float)Math.Sqrt(yaw * yaw + pitch * pitch + roll * roll));
			}
		}

		private void mAnalysis_Stoped(object sender, EventArgs e)
		{
			Disconnect();
		}

		private void Disconnect()
		{
			if (mAnalysisDetails != null)
			{
				Marshal.ReleaseComObject(mAnalysisDetails);
				mAnalysisDetails = null;
			}
		}
	}
}
