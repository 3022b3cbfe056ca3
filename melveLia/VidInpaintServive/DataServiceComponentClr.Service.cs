using System;
using System.Collections.Generic;
using System.Threading;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidInpaintServive
{
	public partial class DataServiceComponentClr
	{
		private void PrvDispose()
		{
			MedullaSingletonComponentClr.Idle -= OnIdle;
			MediaBin = null;
			MediaModifiedCommand = null;
			if (Service != null)
			{
				Service.Dispose();
				Service = null;
			}
		}

		/// <summary>
		/// A media was changed (its layers edited): the search runs over the selection again.
		/// </summary>
		private void OnMediaModified(object sender, MedullaCommandComponentClr.CommandEventArgs e)
		{
			Refresh();
		}

		public partial class CService
		{
			/// <summary>
			/// The worker is running and has media or results to go through.
			/// </summary>
			public bool Working
			{
				get
				{
					lock (mMediaUpdateQueue)
						return mRunning && !mSkipThreadFunc && mHasFilterCriteria && mMediaUpdateQueue.Count > 0;
				}
			}

			public void StartThread()
			{
				if (mThread != null)
					return;
				mRunning = true;
				mThread = new Thread(ThreadProc) { IsBackground = true, Name = "VidInpaint data service" };
				mThread.Start();
			}

			public void StopThread()
			{
				Thread thread = mThread;
				if (thread == null)
					return;
				mRunning = false;
				thread.Join();
				mThread = null;
			}

			/// <summary>
			/// Drops the engine's filter with its criteria; the next criterion makes a new one.
			/// </summary>
			public unsafe void ClearFilterCriteria()
			{
				try
				{
					Lock();
					ReleaseFilterInterface();
					mHasFilterCriteria = false;
					mFilterResultIndex = 0;
				}
				finally
				{
					Unlock();
				}
			}

			public unsafe void AddFilterCriteria(ComObject vidInpaintUnit, Guid layerID, TimeCode tc, Guid groupID, CriteriaMode criteria)
			{
				try
				{
					Lock();
					if (mFilterService == null)
					{
						mFilterService = VidInpaintObjectFilterStandIn.Create();
						mFilterClient = (IVidInpaintObjectFilterClient*)mFilterService;
						melveLia.Medulla.NativeObject.AddRef(mFilterClient);
					}
					VidInpaintObjectFilterStandIn.From(mFilterService).AddCriteria(vidInpaintUnit == null ? IntPtr.Zero : vidInpaintUnit.Pointer, layerID, tc.Time, groupID, (int)criteria);
					mHasFilterCriteria = true;
				}
				finally
				{
					Unlock();
				}
			}

			private unsafe void ReleaseFilterInterface()
			{
				melveLia.Medulla.NativeObject.Release(mFilterClient);
				melveLia.Medulla.NativeObject.Release(mFilterService);
				mFilterClient = null;
				mFilterService = null;
			}

			/// <summary>
			/// Hands the queued media, with their units, to the engine's filter; true when one
			/// was handed on. Without criteria the queue waits.
			/// </summary>
			private unsafe bool ThreadDoUpdateMedia(List<KeyValuePair<Guid, ComObject>> pending)
			{
				pending.Clear();
				try
				{
					Lock();
					if (!mHasFilterCriteria)
						return false;
					while (mMediaUpdateQueue.Count > 0)
					{
						Guid mediaID = mMediaUpdateQueue.Pop();
						ComObject unit;
						if (mSourceMediaUnits.TryGetValue(mediaID, out unit))
							pending.Add(new KeyValuePair<Guid, ComObject>(mediaID, unit));
					}
					VidInpaintObjectFilterStandIn filter = VidInpaintObjectFilterStandIn.From(mFilterService);
					foreach (KeyValuePair<Guid, ComObject> p in pending)
						filter.Search(p.Key, p.Value == null ? IntPtr.Zero : p.Value.Pointer);
				}
				finally
				{
					Unlock();
				}
				return pending.Count > 0;
			}

			/// <summary>
			/// Takes the layers the filter found into the results; true when there were any.
			/// </summary>
			private unsafe bool ThreadReadFilterResults()
			{
				bool read = false;
				try
				{
					Lock();
					VidInpaintObjectFilterStandIn filter = VidInpaintObjectFilterStandIn.From(mFilterService);
					Guid mediaID, layerID;
					double[] ranges;
					while (filter != null && filter.TryReadResult(mFilterResultIndex, out mediaID, out layerID, out ranges))
					{
						mFilterResultIndex++;
						TimeBounds[] timeRanges = new TimeBounds[ranges.Length / 2];
						for (int i = 0; i < timeRanges.Length; i++)
							timeRanges[i] = TimeBounds.FromFromAbsSeconds(ranges[2 * i], ranges[2 * i + 1]);
						AddResultLayer(mediaID, layerID, timeRanges);
						read = true;
					}
				}
				finally
				{
					Unlock();
				}
				return read;
			}
		}
	}
}
