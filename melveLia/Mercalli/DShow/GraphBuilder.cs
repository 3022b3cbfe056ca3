/*
 * Wraps a DirectShow filter graph created through COM, optionally registered in the Running Object
 * Table, and exposes its control, seeking and video interfaces as casts of that one graph object.
 * Timing properties query IMediaPosition or IBasicVideo2, turning failed HRESULTs into zero, and
 * seeking converts decimal seconds into 100-nanosecond media time. Filters are added, removed or
 * searched by enumeration on the same graph. Close, also reached through Dispose, drops the ROT
 * entry before aborting and releasing the graph, and nulls both fields.
 */
using System;

using System.Diagnostics;
using System.Runtime.InteropServices;

using DirectShowLib;
using melveLia.Mercalli.Core;

namespace melveLia.Mercalli.DShow
{
	public class GraphBuilder : System.IDisposable
	{
		/// <summary>
		/// When true, Fps, CurrentTime and StopTime return 0 without querying the graph.
		/// </summary>
		static readonly bool Provoke_ZeroValues = false;
		/// <summary>
		/// Read only in the constructor, so it must be set before a GraphBuilder is created to have
		/// any effect on that instance.
		/// </summary>
		public static bool EnableROT;

		private DirectShowLib.IGraphBuilder mGraphBuilder = null;
		private DirectShowLib.DsROTEntry mROT = null;

		public DirectShowLib.IGraphBuilder IGraphBuilder
		{
			get { return mGraphBuilder; }
		}

		// Media interfaces
		public DirectShowLib.IVideoWindow IVideoWindow
		{
			// Each interface property casts the single graph object with as, giving null when it
			// lacks the interface or after Close has cleared the field.
			get { return mGraphBuilder as DirectShowLib.IVideoWindow; }
		}

		public DirectShowLib.IBasicVideo2 IBasicVideo2
		{
			get { return mGraphBuilder as DirectShowLib.IBasicVideo2; }
		}

		public DirectShowLib.IBasicAudio IBasicAudio
		{
			get { return mGraphBuilder as DirectShowLib.IBasicAudio; }
		}

		public DirectShowLib.IMediaControl IMediaControl
		{
			get { return mGraphBuilder as DirectShowLib.IMediaControl; }
		}

		public DirectShowLib.IMediaEventEx IMediaEventEx
		{
			get { return mGraphBuilder as DirectShowLib.IMediaEventEx; }
		}

		public DirectShowLib.IMediaSeeking IMediaSeeking
		{
			get { return mGraphBuilder as DirectShowLib.IMediaSeeking; }
		}

		public DirectShowLib.IMediaPosition IMediaPosition
		{
			get { return mGraphBuilder as DirectShowLib.IMediaPosition; }
		}

		public DirectShowLib.IMediaFilter IMediaFilter
		{
			get { return mGraphBuilder as DirectShowLib.IMediaFilter; }
		}

		public DirectShowLib.IVideoFrameStep IVideoFrameStep
		{
			get { return mGraphBuilder as DirectShowLib.IVideoFrameStep; }
		}

		public DirectShowLib.IFilterGraph IFilterGraph
		{
			get { return mGraphBuilder; }
		}

		public DirectShowLib.IFilterGraph2 IFilterGraph2
		{
			get { return mGraphBuilder as DirectShowLib.IFilterGraph2; }
		}

		/// <summary>
		/// Frame count is duration divided by average frame time, both in seconds: 10 s at 0.04 s
		/// per frame gives 250. Either query failing yields 0.
		/// </summary>
		public UInt64 FrameNumbers
		{
			get
			{
				int hr;
				double avgTimePerFrame = 1.0f;
				double duration;

				hr = IMediaPosition.get_Duration(out duration);
				if (hr < 0)
					return 0;
				hr = IBasicVideo2.get_AvgTimePerFrame(out avgTimePerFrame);
				if (hr < 0)
					return 0;

				return (UInt64)(duration / avgTimePerFrame);
			}
		}

		/// <summary>
		/// Assumes 60 frames per second regardless of the media, so 10 s gives 600.
		/// </summary>
		public UInt64 MaxRateFrameNumbers
		{
			get
			{
				int hr;
				double duration;

				hr = IMediaPosition.get_Duration(out duration);
				if (hr < 0)
					return 0;
				return (UInt64)(duration * 60);
			}
		}

		public decimal DurationTime
		{
			get
			{
				int hr=0;
				double duration = 0;

				hr = IMediaPosition.get_Duration(out duration);
				if (hr < 0)
				{
					System.Diagnostics.Trace.WriteLine("IBasicVideo2.get_Duration failed: " + DsError.GetErrorText(hr));
					return 0;
				}

				return (decimal)duration;
			}
		}

		/// <summary>
		/// The rate is the reciprocal of the frame time, so 0.04 s per frame gives 25. A
		/// non-positive frame time returns 0.1 rather than dividing by it.
		/// </summary>
		public decimal Fps
		{
			get
			{
				int hr;
				double avgTimePerFrame = 0;
				if (Provoke_ZeroValues) return 0;


				hr = IBasicVideo2.get_AvgTimePerFrame(out avgTimePerFrame);
				if (hr < 0)
				{
					System.Diagnostics.Trace.WriteLine("IBasicVideo2.get_AvgTimePerFrame failed: " + DsError.GetErrorText(hr));
					return 0;
				}
				if (avgTimePerFrame <= 0.0)
					return (decimal)0.1;

				return (decimal)(1.0 / avgTimePerFrame);
			}
		}

		public decimal CurrentTime
		{
			get
			{
				int hr;
				double currentPosition = 0;
				if (Provoke_ZeroValues) return 0;

				hr = IMediaPosition.get_CurrentPosition(out currentPosition);
				if (hr < 0)
				{
					System.Diagnostics.Trace.WriteLine("IMediaPosition.get_CurrentPosition failed: " + DsError.GetErrorText(hr));
					return 0;
				}

				return (decimal)currentPosition;
			}
		}

		public decimal StopTime
		{
			get
			{
				int hr;
				double currentPosition = 0;
				if (Provoke_ZeroValues) return 0;

				hr = IMediaPosition.get_StopTime(out currentPosition);
				if (hr < 0)
				{
					System.Diagnostics.Trace.WriteLine("IMediaPosition.get_StopTime failed: " + DsError.GetErrorText(hr));
					return 0;
				}

				return (decimal)currentPosition;
			}
			// Setting goes through SetStartStopTime with a start of -1, which leaves the start
			// position unchanged.
			set { SetStopTime(value); }
		}

		public GraphBuilder()
		{
			mGraphBuilder = (IGraphBuilder)new FilterGraph();

			// Registration is held in mROT so Close can revoke it before the graph is released.
			if (EnableROT)
				mROT = new DirectShowLib.DsROTEntry((DirectShowLib.IFilterGraph)mGraphBuilder);
		}

		public void Close()
		{
			// Fields are nulled after release, so a repeated Close or Dispose skips both branches;
			// any exception is only printed, never rethrown.
			try
			{
				if (mROT != null)
				{
					this.mROT.Dispose();
					this.mROT = null;
				}
				if (this.mGraphBuilder != null)
				{
					this.mGraphBuilder.Abort(); // if we are in rendering, break it
					Marshal.ReleaseComObject(this.mGraphBuilder);
					this.mGraphBuilder = null;
				}
			}
			catch (System.Exception e)
			{
				DirectShowLib.Diagnostics.DsDebug.PrintException(e);
			}
		}

		public int SetRate(double rate)
		{
			return IMediaPosition.put_Rate(rate);
		}

		/// <summary>
		/// A negative time leaves that end unchanged, passing a null position with no positioning
		/// flag; a non-negative time is converted from seconds to 100-ns units with rounding, so
		/// 1.5 s becomes 15000000.
		/// </summary>
		public int SetStartStopTime(decimal startTime, decimal stopTime)
		{
			DirectShowLib.IMediaSeeking ms = this.IMediaSeeking;

			// Returns a failure HRESULT when the graph offers no IMediaSeeking.
			if (ms == null)
				return unchecked((int)0x80004001);

			DirectShowLib.DsLong ptsStart = null;
			DirectShowLib.DsLong ptsStop = null;
			AMSeekingSeekingFlags looping1 = (AMSeekingSeekingFlags)0;
			AMSeekingSeekingFlags looping2 = (AMSeekingSeekingFlags)0;
			if (startTime >= 0)
			{
				ptsStart = (DirectShowLib.DsLong)(long)(startTime * 10000000 + 0.5M);
				looping1 = AMSeekingSeekingFlags.AbsolutePositioning;
			}
			if (stopTime >= 0)
			{
				ptsStop = (DirectShowLib.DsLong)(long)(stopTime * 10000000 + 0.5M);
				looping2 = AMSeekingSeekingFlags.AbsolutePositioning;
			}

			// MediaTime is set first so the positions below are read as 100-ns units; a failure is
			// only traced, and SetPositions still runs.
			int hr = ms.SetTimeFormat(TimeFormat.MediaTime);

			if (hr != 0)
				Trace.WriteLine("SetTimeFormat(TimeFormat.MediaTime) failed hr=" + hr);

			Trace.WriteLine("SetStartStopTime( " + startTime + ", " + stopTime + ")");
			hr = ms.SetPositions(ptsStart, looping1, ptsStop, looping2);
			if (hr != 0)
				Trace.WriteLine("SetStartStopTime failed hr=" + hr);
			return hr;
		}

		public int SetStopTime(decimal time)
		{
			int hr = this.SetStartStopTime(-1, time);
			return hr;
		}

		public int AddSourceFilter(string lpcwstrFileName, string lpcwstrFilterName, out IBaseFilter ppFilter)
		{
			ppFilter = null;
			if (IGraphBuilder == null)
				return -1;
			return IGraphBuilder.AddSourceFilter(lpcwstrFileName, lpcwstrFilterName, out ppFilter);
		}

		public int AddSourceFilterForMoniker(System.Runtime.InteropServices.ComTypes.IMoniker pMoniker, System.Runtime.InteropServices.ComTypes.IBindCtx pCtx, string lpcwstrFilterName, out IBaseFilter ppFilter)
		{
			ppFilter = null;
			if (IGraphBuilder == null)
				return -1;
			return IFilterGraph2.AddSourceFilterForMoniker(pMoniker, pCtx, lpcwstrFilterName, out ppFilter);
		}

		public int AddFilter(IBaseFilter pFilter, string pName)
		{
			if (IGraphBuilder == null)
				return -1;
			return IGraphBuilder.AddFilter(pFilter, pName);
		}

		public int RemoveFilter(IBaseFilter pFilter)
		{
			if (IGraphBuilder == null)
				return -1;
			return IGraphBuilder.RemoveFilter(pFilter);
		}

		/// <summary>
		/// Returns the first filter implementing IBasicAudio; that reference is handed to the
		/// caller unreleased, while each non-matching filter is released as it is passed.
		/// </summary>
		public IBaseFilter GetAudioBaseFilter()
		{
			int hr;
			IEnumFilters pEnum;
			IBaseFilter[] baseFilter = new IBaseFilter[1];
			hr = this.IGraphBuilder.EnumFilters(out pEnum);
			DsError.ThrowExceptionForHR(hr);
			try
			{
				while (pEnum.Next(1, baseFilter, IntPtr.Zero) == 0)
				{
					if (baseFilter[0] is IBasicAudio)
						return baseFilter[0];
					Marshal.ReleaseComObject(baseFilter[0]);
				}
			}
			finally
			{
				// The enumerator is released in finally, so it is freed even when a match returns
				// early or Next throws.
				Marshal.ReleaseComObject(pEnum);
			}
			return null;
		}

		/// <summary>
		/// Same search as the audio variant, matching the first filter that exposes IVideoWindow.
		/// </summary>
		public IBaseFilter GetVideoBaseFilter()
		{
			int hr;
			IEnumFilters pEnum;
			IBaseFilter[] baseFilter = new IBaseFilter[1];
			hr = this.IGraphBuilder.EnumFilters(out pEnum);
			DsError.ThrowExceptionForHR(hr);
			try
			{
				while (pEnum.Next(1, baseFilter, IntPtr.Zero) == 0)
				{
					if (baseFilter[0] is IVideoWindow)
						return baseFilter[0];
					Marshal.ReleaseComObject(baseFilter[0]);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(pEnum);
			}
			return null;
		}

		/// <summary>
		/// Skips any filter whose IVideoWindow is the same reference as the graph's own
		/// IVideoWindow and returns the next one found; the matching filter is not released, so the
		/// caller owns it.
		/// </summary>
		public IVideoWindow GetSecoundIVideoWindow()
		{
			int hr;
			IEnumFilters pEnum;
			IBaseFilter[] baseFilter = new IBaseFilter[1];
			IVideoWindow mainVid = this.IVideoWindow;

			hr = this.IGraphBuilder.EnumFilters(out pEnum);
			DsError.ThrowExceptionForHR(hr);
			try
			{
				while (pEnum.Next(1, baseFilter, IntPtr.Zero) == 0)
				{
					IVideoWindow iVw = baseFilter[0] as IVideoWindow;
					// Filters that are not returned, including the one equal to mainVid, are
					// released by the line below.
					if (iVw != null && iVw != mainVid)
						return iVw;
					Marshal.ReleaseComObject(baseFilter[0]);
				}
			}
			finally
			{
				Marshal.ReleaseComObject(pEnum);
			}
			return null;
		}

		public void Dispose()
		{
			this.Close();
		}
	}
}
