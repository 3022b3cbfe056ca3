/*
 * Links a media bin, a project manager and a command source to a nested background service that
 * finds result layers in the selected source media and narrows them with filter criteria.
 * Media-bin events set NeedUpdateSourceMedia and queue clip IDs on the service. A UI idle handler,
 * throttled to once per half second, passes the selected clips to the service. It then mirrors the
 * service's result layers into QueryMediaBin as clip copies and raises FilterProcessFinished and
 * PropertyChanged. Service collections are shared with its worker thread under a monitor on the
 * update-queue stack. Filter edits reach the service only through BeginSetupFilterCriteria
 * followed by EndSetupFilterCriteria.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Threading;

using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.SDKClr.VidInpaintClr;
using melveLia.pSystemClr.ContainerClr;

using melveLia.pProject;

namespace melveLia.VidInpaintServive
{
	public partial class DataServiceComponentClr : Component, ISupportInitialize
	{
		private IContainer components;
		/// <summary>
		/// Set by EndInit and cleared by BeginInit; the event handlers and the Enabled setter do
		/// nothing to the service while it is false.
		/// </summary>
		private bool Initialized;
		/// <summary>
		/// Created in PrvInit, so every member that touches Service relies on a constructor having
		/// run.
		/// </summary>
		private CService Service;
		//------------------------------------------
		private DateTime LastUpdateTime;
		/// <summary>
		/// Dirty flags written by handlers and setters and consumed by OnIdle on the UI thread, so
		/// raising events and pushing media are batched rather than done per change.
		/// </summary>
		private bool NeedUpdateSourceMedia;
		private bool NeedRefreshSourceMedia;
		private bool NeedPropertyChanged;
		//------------------------------------------
		private IMediaClipCollection mQueryMediaBin;
		/// <summary>
		/// Query IDs currently present in mQueryMediaBin, kept in step with it by
		/// UpdateQueryMediaClips and ClearQuery.
		/// </summary>
		private HashSet<Guid> mMediaBinQueryIDs;

		/// <summary>
		/// Local list of criteria; the service receives them only when EndSetupFilterCriteria
		/// replays the list.
		/// </summary>
		private List<CFilterCriteria> mFilterCriteria;
		/// <summary>
		/// Bumped by TouchFilterCriteria on each local list change so observers can tell the list
		/// changed.
		/// </summary>
		private uint mFilterCriteriaModifyCounter;
		//------------------------------------------
		private unsafe IVidInpaintEngine* mCachedEngine;
		private Guid mCachedEngineClipID;
		/// <summary>
		/// The service's ResultModifyCounter as of the last rebuild of mQueryMediaBin; a mismatch
		/// triggers the next rebuild.
		/// </summary>
		private uint mLastServiceModifyCounter;
		private int mMatchCount;

		private EventHandler PropertyChangedEvent;
		private EventHandler FilterProcessFinishedEvent;

		//------------------------------------------
		//------------------------------------------

		private MediaServiceComponent mMediaService;
		private MediaBinComponent mMediaBin;
		private IMediaClipCollection mMediaClips;
		private IVidInpaintProjectExt mVIProjectExt;

		private IProject mProject;
		private IProjectManager mProjectManager;

		private MedullaCommandComponentClr mMediaModifiedCommand;

		private bool mRunning;
		private bool mEnabled;
		private bool mListEachLayer;

		public DataServiceComponentClr(IContainer container)
		{
			// If registration or initialisation throws, the finally block disposes the half-built
			// component and the exception still propagates.
			bool succeeded = false;

			try
			{
				container.Add(this);
				InitializeComponent();
				PrvInit();
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
					base.Dispose(true);
			}
		}

		public DataServiceComponentClr()
		{
			bool succeeded = false;

			try
			{
				InitializeComponent();
				PrvInit();
				succeeded = true;
			}
			finally
			{
				if (!succeeded)
					base.Dispose(true);
			}
		}

		/// <summary>
		/// Resets the state both constructors share; the component starts disabled, and the thread
		/// starts only when Enabled becomes true after EndInit.
		/// </summary>
		unsafe void PrvInit()
		{
			Initialized = false;

			// Initialisieren der lokalen Variablen
			DateTime now = DateTime.Now;
			LastUpdateTime = now;

			mEnabled = false;
			Service = new CService();
			//-------
			mCachedEngine = null;
			mListEachLayer = false;
			mQueryMediaBin = new MediaClipCollection();
			mMediaBinQueryIDs = new HashSet<Guid>();
			mFilterCriteria = new List<CFilterCriteria>(10);
		}

		/// <summary>Clean up any resources being used.</summary>
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					// base.Dispose runs in finally so the base class is released even if
					// PrvDispose or the container throws.
					PrvDispose();
					(components)?.Dispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		#region Component Designer generated code

		/// <summary>Required method for Designer support - do not modify
		/// the contents of this method with the code editor.</summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		#endregion

		#region ISupportInitialize Members

		public virtual void BeginInit()
		{
			Initialized = false;
		}

		public virtual void EndInit()
		{
			// Subscribes to the static Idle event; OnIdle is the only place the dirty flags are
			// consumed, so without EndInit nothing reaches the service or the query bin.
			Initialized = true;
			if (!melveLia.MedullaClr.Medulla.IsInDesigner)
				MedullaSingletonComponentClr.Idle += OnIdle;
		}

		#endregion

		#region Ereignisse

		public event EventHandler PropertyChanged
		{
			// Synchronized accessors lock the instance, so concurrent subscribe and unsubscribe
			// calls cannot lose a Combine or Remove.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				PropertyChangedEvent = (EventHandler)System.Delegate.Combine(PropertyChangedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				PropertyChangedEvent = (EventHandler)System.Delegate.Remove(PropertyChangedEvent, value);
			}
		}

		protected void raise_PropertyChanged(object value0, EventArgs value1)
		{
			PropertyChangedEvent?.Invoke(value0, value1);
		}

		public event EventHandler FilterProcessFinished
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				FilterProcessFinishedEvent = (EventHandler)System.Delegate.Combine(FilterProcessFinishedEvent, value);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				FilterProcessFinishedEvent = (EventHandler)System.Delegate.Remove(FilterProcessFinishedEvent, value);
			}
		}
		protected void raise_FilterProcessFinished(object value0, EventArgs value1)
		{
			FilterProcessFinishedEvent?.Invoke(value0, value1);
		}

		public void OnPropertyChanged(EventArgs e)
		{
			// The flag is cleared before handlers run, so a handler that sets it again schedules
			// one more raise on the next idle pass instead of being lost.
			NeedPropertyChanged = false;
			raise_PropertyChanged(this, e);
		}

		public void OnFilterProcessFinished(EventArgs e)
		{
			raise_FilterProcessFinished(this, e);
		}

		#endregion

		#region Eigenschaften

		[Category("Linking")]
		[DefaultValue(typeof(IProjectManager), "null")]
		public IProjectManager ProjectManager
		{
			get { return mProjectManager; }
			set
			{
				// Unsubscribing works with a freshly built delegate because delegate equality
				// compares target and method, not the instance.
				if (mProjectManager != value)
				{
					if (mProjectManager != null)
					{
						IProjectManager m = mProjectManager;
						EventHandler e = new EventHandler(OnCurrentProjectChanged);
						m.CurrentProjectChanged -= e;
					}

					mProjectManager = value;

					if (value != null)
					{
						EventHandler e1 = new EventHandler(OnCurrentProjectChanged);
						value.CurrentProjectChanged += e1;
					}
				}
			}
		}

		private void OnCurrentProjectChanged(object sender, EventArgs e)
		{
			// Ignored until EndInit and in the designer; otherwise it resolves the project
			// extension through the Project setter.
			if (Initialized && (!DesignMode))
			{
				Project = ProjectManager.CurrentProject;
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaBinComponent), "null")]
		public MediaBinComponent MediaBin
		{
			get { return mMediaBin; }
			set
			{
				MediaBinComponent mediaBinComponent1 = mMediaBin;

				if (mediaBinComponent1 != value)
				{
					// Any change of bin forces a source-media push on the next idle pass, even
					// when the new value is null.
					NeedUpdateSourceMedia = true;

					if (mediaBinComponent1 != null)
					{
						MediaBinComponent m = mediaBinComponent1;
						EventHandler<MediaClipEventArgs> e1 = new EventHandler<MediaClipEventArgs>(OnBinClipAdded);
						m.BinClipAdded -= e1;
						MediaBinComponent v = mediaBinComponent1;
						EventHandler<MediaClipEventArgs> e2 = new EventHandler<MediaClipEventArgs>(OnBinClipRemoved);
						v.BinClipRemoved -= e2;
						MediaBinComponent p = mediaBinComponent1;
						EventHandler<MediaClipEventArgs> e3 = new EventHandler<MediaClipEventArgs>(OnClipPropertyChanged);
						p.ClipPropertyChanged -= e3;
						MediaBinComponent d = mediaBinComponent1;
						EventHandler e4 = new EventHandler(OnSelectedClipsChanged);
						d.SelectedClipsChanged -= e4;
					}

					mMediaBin = value;

					if (value != null)
					{
						EventHandler<MediaClipEventArgs> e5 = new EventHandler<MediaClipEventArgs>(OnBinClipAdded);
						value.BinClipAdded += e5;
						EventHandler<MediaClipEventArgs> e6 = new EventHandler<MediaClipEventArgs>(OnBinClipRemoved);
						value.BinClipRemoved += e6;
						EventHandler<MediaClipEventArgs> e7 = new EventHandler<MediaClipEventArgs>(OnClipPropertyChanged);
						value.ClipPropertyChanged += e7;
						EventHandler e8 = new EventHandler(OnSelectedClipsChanged);
						value.SelectedClipsChanged += e8;
						// MediaClips is where EndSetupFilterCriteria and UpdateQueryMediaClips
						// look up source clips by GID, so it must follow the bin.
						MediaClips = (mMediaBin.BinClips);
					}
					else
					{
						MediaClips = null;
					}
				}
			}
		}

		public void OnBinClipAdded(object sender, MediaClipEventArgs e)
		{
			if (Initialized && Enabled)
			{
				// Queues only the added clip; the whole selection is pushed again on the next idle
				// pass.
				NeedUpdateSourceMedia = true;
				Guid mediaID = e.Clip.GID;
				Service.AsyncUpdateMedia(mediaID);
			}
		}

		public void OnBinClipRemoved(object sender, MediaClipEventArgs e)
		{
			if (Initialized && Enabled)
			{
				NeedUpdateSourceMedia = true;
				Guid mediaID = e.Clip.GID;
				// The re-update variant drops the clip's existing result layers under the lock
				// before queueing it, so stale query IDs disappear from the results.
				Service.AsyncReUpdateMedia(mediaID);
			}
		}

		public void OnClipPropertyChanged(object sender, MediaClipEventArgs e)
		{
			if (Initialized && Enabled)
			{
				NeedUpdateSourceMedia = true;
				Guid mediaID = e.Clip.GID;
				Service.AsyncUpdateMedia(mediaID);
			}
		}

		public void OnSelectedClipsChanged(object sender, EventArgs e)
		{
			if (Initialized && Enabled)
			{
				// Selection changes queue nothing directly; UpdateSourceMedia later adds newly
				// selected clips and removes deselected ones.
				NeedUpdateSourceMedia = true;
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(IMediaClipCollection), "null")]
		IMediaClipCollection MediaClips
		{
			get { return mMediaClips; }
			set
			{
				if (mMediaClips != value)
				{
					mMediaClips = value;
				}
			}
		}

		[Category("Linking")]
		[DefaultValue(typeof(MediaServiceComponent), "null")]
		public MediaServiceComponent MediaService
		{
			get { return mMediaService; }
			set
			{
				if (mMediaService != value)
				{
					mMediaService = value;
				}
			}
		}

		[Category("Linking")]
		public MedullaCommandComponentClr MediaModifiedCommand
		{
			get { return mMediaModifiedCommand; }
			set
			{
				MedullaCommandComponentClr medullaCC1 = mMediaModifiedCommand;

				if (medullaCC1 != value)
				{
					if (medullaCC1 != null)
					{
						MedullaCommandComponentClr m = medullaCC1;
						EventHandler<MedullaCommandComponentClr.CommandEventArgs> e =
							new EventHandler<MedullaCommandComponentClr.CommandEventArgs>(OnMediaModified);
						m.Command -= e;
					}

					mMediaModifiedCommand = value;

					if (value != null)
					{
						EventHandler<MedullaCommandComponentClr.CommandEventArgs> e = 
							new EventHandler<MedullaCommandComponentClr.CommandEventArgs>(OnMediaModified);
						value.Command += e;
					}
				}
			}
		}

		public IMediaClipCollection QueryMediaBin
		{
			get { return mQueryMediaBin; }
		}

		/// <summary>
		/// Exposes the backing list; items added through it skip the duplicate check and leave
		/// FilterCriteriaModifyCounter unchanged.
		/// </summary>
		public ICollection<CFilterCriteria> FilterCriteria
		{
			get { return mFilterCriteria; }
		}

		public uint FilterCriteriaModifyCounter
		{
			get { return mFilterCriteriaModifyCounter; }
		}

		public string ActiveFilterName
		{
			get { return "Face(s)"; }
		}

		public bool Running
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mRunning; }
			[param: MarshalAs(UnmanagedType.U1)]
			private set
			{
				if (mRunning != value)
				{
					mRunning = value;
					NeedPropertyChanged = true;
				}
			}
		}

		public bool Enabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mEnabled; }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				// Before EndInit only the flag changes and the thread is neither started nor
				// stopped; EndInit does not start it afterwards.
				if (mEnabled != value)
				{
					mEnabled = value;
					if (Initialized)
					{
						if (value)
						{
							// Enabling starts the worker and clears old results; disabling stops
							// it and empties the query bin and service results.
							Service.StartThread();
							Restart();
						}
						else
						{
							Service.StopThread();
							ClearQuery();
						}
						NeedPropertyChanged = true;
					}
				}
			}
		}
		public bool HasFilterCriteria
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool hasFilterCriteria = Service.HasFilterCriteria;
				return hasFilterCriteria;
			}
		}
		public int MatchCount
		{
			get { return mMatchCount; }
			set
			{
				if (mMatchCount != value)
				{
					mMatchCount = value;
					NeedPropertyChanged = true;
				}
			}
		}

		public DateTime FirstResultTime
		{
			get { return Service.FirstResultTime; }
		}

		public DateTime LastResultTime
		{
			get { return Service.LastResultTime; }
		}

		[DefaultValue(false)]
		[Category("F-Options")]
		public bool ListEachLayer
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mListEachLayer; }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mListEachLayer != value)
				{
					mListEachLayer = value;
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IProject Project
		{
			get { return mProject; }
			set
			{
				if (mProject != value)
				{
					mProject = value;
					// Setting a project fetches its extension object by interface type; the
					// extension is needed to obtain a unit for each clip in EndSetupFilterCriteria
					// and UpdateSourceMedia.
					if (value == null)
					{
						VIProjectExt = null;
					}
					else
					{
						var soiid = typeof(IVidInpaintProjectExt);
						VIProjectExt = (IVidInpaintProjectExt)value.GetObject(soiid);
					}
				}
			}
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		IVidInpaintProjectExt VIProjectExt
		{
			get { return mVIProjectExt; }
			set
			{
				mVIProjectExt = value;
			}
		}

		#endregion
		#region Methoden
		//------------------------------------------

		public void Close()
		{
			Service.StopThread();
		}

		public void Start()
		{
			Enabled = true;
		}

		public void Stop()
		{
			Enabled = false;
		}

		/// <summary>
		/// Only flags the work; OnIdle does a forced UpdateSourceMedia, which clears the service's
		/// source lists first, on its next throttled pass.
		/// </summary>
		public void Refresh()
		{
			if (Enabled)
			{
				NeedRefreshSourceMedia = true;
				NeedUpdateSourceMedia = true;
			}
		}

		public void Clear()
		{
			if (Enabled)
			{
				Service.Clear();
			}
		}

		/// <summary>
		/// Returns null when the service has no result layer for the query ID; the returned info
		/// holds the layer's own TimeRange array.
		/// </summary>
		public QueryInfo QueryInfoFrom(Guid queryID)
		{
			QueryInfo queryInfo = null;
			LayerItem resultLayer = null;
			if (Service.TryGetResultLayer(queryID, out resultLayer))
			{
				queryInfo = new QueryInfo();
				queryInfo.MediaID = resultLayer.MediaID;
				queryInfo.LayerID = resultLayer.LayerID;
				queryInfo.TimeRanges = resultLayer.TimeRange;
				queryInfo.CaptureDateTime = resultLayer.CaptureDateTime;
			}

			return queryInfo;
		}

		public HashSet<Guid> QueryIDsFromLayer(IEnumerable<Guid> layerIDs)
		{
			HashSet<Guid> result = Service.ComposeResultIDsWithLayer(layerIDs);
			return result;
		}
		public HashSet<Guid> QueryIDsFromMedia(Guid mediaGID)
		{
			HashSet<Guid> HS = Service.ComposeResultIDsWithMedia(mediaGID);
			return HS;
		}

		/// <summary>
		/// Maps a factor in [0, 1] to a time inside the query's concatenated ranges. The factor is
		/// clamped and applied to the total duration, and the ranges are then walked while their
		/// durations are subtracted until the remainder fits. Example: durations 10 and 20 give a
		/// total of 30, and factor 0.5 gives 15; 15 is not below 10, so 5 remains, which is below
		/// 20, and the result is the second range's Start plus 5. Factor 1.0 gives 30, which never
		/// fits, so the last range's End is returned. Returns Disabled when the query, its ranges
		/// or its query clip are not found.
		/// </summary>
		public TimeCode LayerTimeCodeFromFactor(Guid queryID, double factor)
		{
			QueryInfo queryInfo = QueryInfoFrom(queryID);
			if (queryInfo != null)
			{
				if (queryInfo.TimeRanges != null)
				{
					// The query clip supplies the frame rate; it is found by query ID because
					// SetupQueryClip overwrote its GID.
					MediaClip queryClip = QueryMediaBin.FindByGID(queryID);

					if (queryClip != null)
					{
						FrameRate frameRate = queryClip.VideoStreamInf.FrameRate;
						TimeBounds[] timeRanges = queryInfo.TimeRanges;
						int n = timeRanges.Length;
						// Indexes the first range directly, so it assumes at least one range.
						var TC = timeRanges[0].Duration;
						int i = 1;
						if (i < n)
						{
							do
							{
								TimeCode tc = queryInfo.TimeRanges[i].Duration;
								TC += tc;
								i += 1; // weiter erhoeht

							} while (i < n);
						}
						factor = Math.Min(1.0, Math.Max(0.0, factor));
						var LTC = TC;
						LTC.Value = (long)(LTC.Value * factor);
						{
							int j = 0;
							if (j < n)
							{
								do
								{
									TimeCode td = timeRanges[j].Duration;
									if (LTC < td)
									{
										// der Punkt liegt im akteullen Intervall (TimeBound), ermittle 
										// genauen TC
										TimeCode ntc = LTC;
										// The remainder is an offset into this range, and the sum
										// is converted to the clip's frame rate.
										TimeCode rtc = TimeCode.ChangeTimebase(queryInfo.TimeRanges[j].Start + ntc, frameRate, TimeCode.TimeCodeRound.Wrap);
										return (rtc);
									}
									// Punkt liegt hinter diesem Bound
									// => um Bound-Laenge nach hinten verschieden
									td = queryInfo.TimeRanges[j].Duration;
									LTC = TimeCode.Sub(LTC, td);
									j += 1; // weiter erhoehen

								} while (j < n);
							}
						}
						// kein Interval enthaelt den Punkt
						// => TC des letzten Intervalls
						TimeCode ltc = TimeCode.ChangeTimebase(queryInfo.TimeRanges[n - 1].End, frameRate, TimeCode.TimeCodeRound.Wrap);
						return (ltc);
					}
				}
			}

			return TimeCode.Disabled;
		}

		/// <summary>
		/// Clearing the local list and then replaying it empty through Begin/End also clears the
		/// service's criteria and resets the query results.
		/// </summary>
		public void ClearFilterCriteria()
		{
			mFilterCriteria.Clear();
			TouchFilterCriteria();

			BeginSetupFilterCriteria();
			EndSetupFilterCriteria();
		}
		/// <summary>
		/// SkipThreadFunc keeps the worker loop sleeping while the service's criteria are empty or
		/// partly rebuilt, and StartThread makes sure a worker exists to resume afterwards.
		/// </summary>
		public void BeginSetupFilterCriteria()
		{
			Service.SkipThreadFunc = true;
			Service.ClearFilterCriteria();
			Service.StartThread();
		}

		public void EndSetupFilterCriteria()
		{
			// Results computed under the old criteria are discarded before the new ones are
			// installed.
			ClearQuery();

			foreach (CFilterCriteria fc in mFilterCriteria)
			{
				// Criteria whose source media is not in MediaClips are skipped without notice;
				// VIProjectExt must be set whenever a match is found.
				MediaClip mediaClip = MediaClips.FindByGID(fc.SourceMediaID);
				if (mediaClip != null)
				{
					ComObject vidInpaintUnit = VIProjectExt.GetVidInpaintUnitFor(mediaClip, true);
					Service.AddFilterCriteria(vidInpaintUnit, fc.LayerID, fc.TC, fc.GroupID, fc.Criteria);
				}
			}

			// Releasing the skip flag lets the worker resume, and NeedUpdateSourceMedia makes the
			// next idle pass push the selection again.
			Service.SkipThreadFunc = false;
			NeedPropertyChanged = true;
			NeedUpdateSourceMedia = true;
		}
		public void AddFilterCriteria(CFilterCriteria fc)
		{
			// A criterion whose FilterID is already present is ignored, so adding the same object
			// twice has no effect.
			if (FindFilterCriteria(fc.FilterID) == null)
			{
				mFilterCriteria.Add(fc);
				TouchFilterCriteria();
			}
		}
		/// <summary>
		/// Resolves the query to its media and layer; unknown query IDs add nothing.
		/// </summary>
		public void AddFilterCriteria(Guid queryID, Guid filterGroupID, TimeCode tc, CriteriaMode criteria)
		{
			QueryInfo queryInfo = QueryInfoFrom(queryID);
			if (queryInfo != null)
			{
				AddFilterCriteria(queryInfo.MediaID, queryInfo.LayerID, filterGroupID, tc, criteria);
			}
		}
		/// <summary>
		/// Each criterion gets a fresh FilterID, so repeated calls with equal arguments add
		/// separate entries.
		/// </summary>
		public void AddFilterCriteria(Guid mediaID, Guid layerID, Guid filterGroupID, TimeCode tc, CriteriaMode criteria)
		{
			CFilterCriteria fc = new CFilterCriteria();
			Guid filterID = Guid.NewGuid();
			fc.FilterID = filterID;
			fc.SourceMediaID = mediaID;
			fc.LayerID = layerID;
			fc.GroupID = filterGroupID;
			fc.TC = tc;
			fc.Criteria = criteria;
			AddFilterCriteria(fc);
		}
		public void AddFilterCriteria(Guid mediaID, ICollection<Guid> layerIDs, TimeCode tc, CriteriaMode criteria)
		{
			// One group ID is shared by all layers added in this call, and the group's entries
			// stay contiguous in the list.
			Guid filterGroupID = Guid.NewGuid();

			// An empty media ID means the bin's caret clip; without a bin or caret clip nothing is
			// added and Enabled stays unchanged.
			if (mediaID == Guid.Empty)
			{
				if ((MediaBin != null) && (MediaBin.CaretClip != null))
				{
					mediaID = MediaBin.CaretClip.GID;
				}
				else
				{
					return;
				}
			}

			foreach (Guid layerID in layerIDs)
			{
				AddFilterCriteria(mediaID, layerID, filterGroupID, tc, criteria);
			}
			// Turning the component on only affects the local list and results; the service sees
			// the new criteria only after EndSetupFilterCriteria.
			Enabled = true;
		}

		public void AddFilterCriteria(ICollection<Guid> queryIDs, TimeCode tc, CriteriaMode criteria)
		{
			Guid filterGroupID = Guid.NewGuid();
			// With more than one query, all entries get TimeCode.Disabled instead of the given
			// time code; a single query keeps tc.
			if (queryIDs.Count > 1)
			{
				tc = TimeCode.Disabled;
			}

			foreach (Guid queryID in queryIDs)
			{
				AddFilterCriteria(queryID, filterGroupID, tc, criteria);
			}
		}

		/// <summary>
		/// Returns "???" for any value outside the three named modes.
		/// </summary>
		public static string FilterMenuText(CriteriaMode criteria)
		{
			switch (criteria)
			{
				case CriteriaMode.Include:
					return "Include Mask";
				case CriteriaMode.Exclude:
					return "Exclude Mask";
				case CriteriaMode.IgnoreLayer:
					return "Ignore Layer";
			}
			return "???";
		}

		public CFilterCriteria FindFilterCriteria(Guid filterID)
		{
			foreach (CFilterCriteria fc in mFilterCriteria)
			{
				if (fc.FilterID == filterID)
					return fc;
			}
			return null;
		}

		/// <summary>
		/// Lists a group ID each time it differs from the previous entry, so contiguous groups
		/// appear once; group order A, A, B, A yields A, B, A.
		/// </summary>
		public IList<Guid> GetFilterGroupIDs()
		{
			Guid checkID;
			List<Guid> result = new List<Guid>(10);
			checkID = Guid.Empty;
			foreach (CFilterCriteria fc in mFilterCriteria)
			{
				if (checkID != fc.GroupID)
				{
					checkID = fc.GroupID;
					result.Add(checkID);
				}
			}
			return result;
		}
		public CFilterCriteria FirstFilterCriteriaGroupEntry(Guid filterGroupID)
		{
			foreach (CFilterCriteria fc in mFilterCriteria)
			{
				if (fc.GroupID == filterGroupID)
					return fc;
			}
			return null;
		}
		public int CountFilterCriteriaGroupEntries(Guid filterGroupID)
		{
			int result = 0;
			foreach (CFilterCriteria fc in mFilterCriteria)
			{
				if (fc.GroupID == filterGroupID)
					result += 1;
			}
			return result;
		}
		/// <summary>
		/// Walks backwards so that RemoveAt does not shift indices still to be visited; the counter
		/// is bumped even when nothing matched.
		/// </summary>
		public void RemoveFilterCriteriaGroup(Guid filterGroupID)
		{
			int i = mFilterCriteria.Count - 1;
			if (i >= 0)
			{
				do
				{
					if (mFilterCriteria[i].GroupID == filterGroupID)
					{
						mFilterCriteria.RemoveAt(i);
					}

					i -= 1; // weiter verringern
				} while (i >= 0);
			}
			TouchFilterCriteria();
		}

		//------------------------------------------

		void OnIdle(Object sender, EventArgs e)
		{
			// Nothing runs while disabled except the pending PropertyChanged raise below.
			if (Enabled)
			{
				DateTime now = DateTime.Now;
				TimeSpan ts = (now - LastUpdateTime);
				if (ts.TotalSeconds > 0.5)
				{
					try
					{
						LastUpdateTime = now;
						if (NeedUpdateSourceMedia)
						{
							NeedUpdateSourceMedia = false;
							if (MediaBin != null)
							{
								// Pushes the current selection; the refresh flag is cleared only
								// when a bin exists, so a pending forced refresh waits for one.
								Service.UpdateSourceMedia(MediaBin.SelectedClips, VIProjectExt, NeedRefreshSourceMedia);
								NeedRefreshSourceMedia = false;
							}
						}

						UpdateQueryMediaClips();

						{
							// filter process finished event
							CService serviceClassInst = Service;
							// The worker thread sets this flag, and it is read and reset here so
							// the event is raised on the UI thread.
							if (serviceClassInst.FilterProcessFinishedEvent)
							{
								serviceClassInst.FilterProcessFinishedEvent = false;
								OnFilterProcessFinished(EventArgs.Empty);
							}
						}
					}
					catch (Exception exc)
					{
						// Exceptions are logged and swallowed so that a failure does not break the
						// Idle event loop; LastUpdateTime is already advanced, so the next attempt
						// is at least 0.5 s later.
						melveLia.MedullaClr.Medulla.DebugException(exc);
					}
				}
				else
				{
					// Running is refreshed only on passes that fall inside the 0.5 s throttle
					// window.
					Running = Service.Working;
				}
			}
			if (NeedPropertyChanged)
			{
				OnPropertyChanged(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Rebuilds mQueryMediaBin only when the service's result counter has changed. Query IDs no
		/// longer present among the results are removed, and new result IDs are added as copies of
		/// their source clips. Modify events are suppressed with a nesting counter during the diff,
		/// and the ModifyCount taken before is compared afterwards, so at most one OnModifiled is
		/// raised.
		/// </summary>
		void UpdateQueryMediaClips()
		{
			List<Guid> removeMID;
			Guid mediaID;
			Guid removeID;
			MediaClip mediaClip;
			HashSet<Guid> queryIDs;
			Guid queryID;
			HashSet<Guid> resultIDs;
			LayerItem resultLayer = null;

			if (mLastServiceModifyCounter != Service.ResultModifyCounter)
			{
				int checkModifcount = ((IModifyTrigger)QueryMediaBin).ModifyCount;

				try
				{
					IMediaClipCollection queryMediaBin = QueryMediaBin;
					int disableCount = ((IModifyTrigger)queryMediaBin).DisableModifyEventCount;
					// Incremented here and decremented in finally so the suppression nests
					// correctly and is undone even on an exception.
					disableCount += 1; // weiter erhoehen
					((IModifyTrigger)queryMediaBin).DisableModifyEventCount = disableCount;

					resultIDs = Service.ComposeResultIDs();
					queryIDs = mMediaBinQueryIDs;

					// Reused as a working list of IDs, first for removals and then for additions.
					removeMID = new List<Guid>(10);
					if (queryIDs.Count > 0)
					{
						// remove
						removeMID.Clear();
						foreach (Guid item in queryIDs)
						{
							queryID = item;
							if (!resultIDs.Contains(item))
							{
								removeMID.Add(item);
							}
						}

						foreach (Guid item1 in removeMID)
						{
							removeID = item1;
							queryIDs.Remove(item1);
							mediaClip = mQueryMediaBin.FindByGID(item1);
							if (mediaClip != null)
							{
								mQueryMediaBin.Remove(mediaClip);
							}
						}
					}

					if (resultIDs.Count > 0)
					{
						// add
						removeMID.Clear();
						foreach (Guid item2 in resultIDs)
						{
							Guid layerID = item2;
							if (!queryIDs.Contains(item2))
							{
								removeMID.Add(item2);
							}
						}

						foreach (Guid item3 in removeMID)
						{
							queryID = item3;

							resultLayer = null;
							if (Service.TryGetResultLayer(item3, out resultLayer))
							{
								// The copy needs its source clip in MediaClips; if the clip is
								// missing the query ID is not recorded and is tried again the next
								// time the result counter changes.
								mediaClip = MediaClips.FindByGID(resultLayer.MediaID);
								if (mediaClip != null)
								{
									//---------------
									mediaClip = mediaClip.NewInstance(false);
									SetupQueryClip(mediaClip, resultLayer);
									mQueryMediaBin.Add(mediaClip);
									queryIDs.Add(item3);
								}
							}
						}
					}
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					IMediaClipCollection queryMediaBin = QueryMediaBin;
					int disableCount = ((IModifyTrigger)queryMediaBin).DisableModifyEventCount - 1;
					((IModifyTrigger)queryMediaBin).DisableModifyEventCount = disableCount;
				}

				if (checkModifcount != ((IModifyTrigger)QueryMediaBin).ModifyCount)
				{
					try
					{
						EventArgs e = EventArgs.Empty;
						(QueryMediaBin).OnModifiled(e);
						MatchCount = (QueryMediaBin).Count;
					}
					catch (Exception exc)
					{
						melveLia.MedullaClr.Medulla.DebugException(exc);
					}
				}

				// Stored even after a logged exception, so a failed pass is not retried until the
				// service's results change again.
				mLastServiceModifyCounter = Service.ResultModifyCounter;
			}
		}

		void Restart()
		{
			ClearQuery();
			NeedUpdateSourceMedia = true;
		}

		void ClearQuery()
		{
			QueryMediaBin.Clear();
			mMediaBinQueryIDs.Clear();
			Service.Clear();
			// Service.Clear bumps the service counter, so after this reset to 0 the next idle pass
			// rebuilds the query bin.
			mLastServiceModifyCounter = 0;
		}

		/// <summary>
		/// Stores the layer as the clip's Tag, gives the clip the query ID as its GID, and limits
		/// it to the layer's bounding range when that range is valid.
		/// </summary>
		void SetupQueryClip(MediaClip queryClip, LayerItem layer)
		{
			queryClip.Tag = layer;
			queryClip.ForceOverwriteGID(layer.QueryID);

			TimeBounds tbr = layer.BoundingTimeRange;

			if (!TimeBounds.IsDisabledOrInvalid(tbr))
			{
				{   // TimeCode scope
					TimeCode InPointTimeCode = tbr.End;
					TimeCode OutPointTimeCode = tbr.Start;
					// The first argument is the bounding range's Start and the second its End; the
					// local names are reversed relative to that.
					queryClip.SetCutInOut(OutPointTimeCode, InPointTimeCode);
				}
			}
		}

		void TouchFilterCriteria()
		{
			mFilterCriteriaModifyCounter += 1; // weiter erhoeht
			NeedPropertyChanged = true;
		}

		//------------------------------------------

		#endregion

		public class LayerItem
		{
			public Guid QueryID;
			public Guid MediaID;
			public Guid LayerID;
			public TimeBounds[] TimeRange;
			public DateTime CaptureDateTime;

			/// <summary>
			/// Combines the ranges into one bound that starts at the first range's Start and lasts
			/// up to the last range's End; ranges [10–20] and [30–50] give Start 10 with Duration
			/// 40. Null or empty ranges give Disabled.
			/// </summary>
			public TimeBounds BoundingTimeRange
			{
				get
				{
					TimeBounds[] timeRanges = TimeRange;
					if (timeRanges != null)
					{
						if (timeRanges.Length > 0)
						{
							TimeCode duration;
							TimeBounds tb = timeRanges[0];
							// den Zeitcode vom Ende des letzen Intervall liegt
							TimeCode start = tb.Start;
							TimeBounds[] timeBounds = TimeRange;
							duration = timeBounds[timeBounds.Length - 1].End - start;
							tb.Duration = duration;
							return tb;
						}
					}

					return TimeBounds.Disabled;
				}
			}

			public DateTime CaptureStart
			{
				get
				{
					TimeCode start;
					TimeBounds tb = BoundingTimeRange;
					start = tb.Start;
					// Treats TimeCode.Time as seconds from the layer's capture time, giving a
					// wall-clock start for the result.
					DateTime dt = CaptureDateTime.AddSeconds(start.Time);
					return dt;
				}
			}
			public DateTime CaptureEnd
			{
				get
				{
					TimeCode end;
					TimeBounds tb = BoundingTimeRange;
					end = tb.End;
					DateTime dt = CaptureDateTime.AddSeconds(end.Time);
					return dt;
				}
			}
		}

		/// <summary>
		/// The same shape as LayerItem but without the query ID; QueryInfoFrom builds it from a
		/// result layer.
		/// </summary>
		public class QueryInfo
		{
			public Guid MediaID;
			public Guid LayerID;
			public TimeBounds[] TimeRanges;
			public DateTime CaptureDateTime;

			public TimeBounds BoundingTimeRange
			{
				get
				{
					TimeBounds[] timeRanges = TimeRanges;
					if (timeRanges != null)
					{
						if (timeRanges.Length > 0)
						{
							TimeCode duration;
							TimeBounds tb = timeRanges[0];
							// den Zeitcode vom Ende des letzen Intervall liegt
							TimeCode start = tb.Start;
							TimeBounds[] tr = TimeRanges;
							duration = tr[tr.Length - 1].End - start;
							tb.Duration = duration;
							return tb;
						}
					}

					return TimeBounds.Disabled;
				}

			}

			public DateTime CaptureStart
			{
				get
				{
					TimeCode start;
					TimeBounds tb = BoundingTimeRange;
					start = tb.Start;
					DateTime dt = CaptureDateTime.AddSeconds(start.Time);
					return dt;
				}
			}
			public DateTime CaptureEnd
			{
				get
				{
					TimeCode end;
					TimeBounds tb = BoundingTimeRange;
					end = tb.End;
					DateTime dt = CaptureDateTime.AddSeconds(end.Time);
					return dt;
				}
			}
		}

		/// <summary>
		/// FilterID identifies one entry and GroupID ties entries added together; TC may be
		/// TimeCode.Disabled when one entry stands for several queries.
		/// </summary>
		public class CFilterCriteria
		{
			public Guid FilterID;
			public Guid GroupID;
			public CriteriaMode Criteria;
			public Guid SourceMediaID;
			public Guid LayerID;
			public TimeCode TC;
		}
		public class DrawSettings
		{
			public bool FocusedObject;
			public bool HighlightObject;
		}

		public partial class CService : IDisposable
		{
			private Thread mThread;
			private bool mRunning;
			private bool mSkipThreadFunc;
			private bool mHasFilterCriteria;

			private Dictionary<Guid, MediaClip> mSourceMedia;
			private Dictionary<Guid, ComObject> mSourceMediaUnits;

			/// <summary>
			/// Serves as both the work list and the lock object; it is a stack, and pushing the
			/// same ID twice leaves two entries.
			/// </summary>
			private Stack<Guid> mMediaUpdateQueue;
			private Dictionary<Guid, CMedia> mResultMedia;
			private Dictionary<Guid, CLayer> mResultLayer;
			/// <summary>
			/// Bumped on every change to the results; the outer component compares it to decide
			/// when to rebuild its query bin.
			/// </summary>
			private uint mResultModifyCounter;

			private unsafe IVidInpaintObjectFilterClient* mFilterClient;
			private unsafe IVidInpaintObjectFilterService* mFilterService;
			private int mFilterResultIndex;
			public DateTime FirstResultTime;
			public DateTime LastResultTime;
			/// <summary>
			/// Set by ThreadProc after a quiet period and reset by the outer OnIdle once the event
			/// is raised.
			/// </summary>
			public bool FilterProcessFinishedEvent;

			/// <summary>
			/// A single result: one layer of one media over a set of ranges, with a unique QueryID
			/// created in CMedia.AddLayer.
			/// </summary>
			private class CLayer
			{
				public Guid QueryID;
				public Guid MediaID;
				public Guid LayerID;
				// Korrespondierende Timerange im Quellmedium
				public TimeBounds[] TimeRange;
				public DateTime CaptureDateTime;

				public CLayer()
				{
					QueryID = Guid.Empty;
					MediaID = Guid.Empty;
					LayerID = Guid.Empty;
				}

				public TimeBounds BoundingTimeRange
				{
					get
					{
						TimeBounds[] timeRanges = TimeRange;
						if (timeRanges != null)
						{
							if (timeRanges.Length > 0)
							{
								TimeCode duration;
								TimeBounds tb = timeRanges[0];
								// den Zeitcode vom Ende des letzen Intervall liegt
								TimeCode start = tb.Start;
								TimeBounds[] timeBounds = TimeRange;
								duration = timeBounds[timeBounds.Length - 1].End - start;
								tb.Duration = duration;
								return tb;
							}
						}

						return TimeBounds.Disabled;
					}
				}
				public DateTime CaptureStart
				{
					get
					{
						TimeCode start;
						TimeBounds tb = BoundingTimeRange;
						start = tb.Start;
						DateTime dt = CaptureDateTime.AddSeconds(start.Time);
						return dt;
					}
				}
				public DateTime CaptureEnd
				{
					get
					{
						TimeCode end;
						TimeBounds tb = BoundingTimeRange;
						end = tb.End;
						DateTime dt = CaptureDateTime.AddSeconds(end.Time);
						return dt;
					}
				}
			}

			/// <summary>
			/// Indexes a media's results two ways: by query ID for lookups, and by layer ID to find
			/// duplicates.
			/// </summary>
			private class CMedia
			{
				private Dictionary<Guid, List<CLayer>> Layers;
				private Dictionary<Guid, CLayer> Querys;
				//---------------------------------
				public Guid MediaID;
				public MediaFileInfo MediaInfo;

				public CMedia()
				{
					MediaID = Guid.Empty;
					Layers = new Dictionary<Guid, List<CLayer>>(10);
					Querys = new Dictionary<Guid, CLayer>(10);
				}

				public IEnumerable<Guid> QueryKeys
				{
					get
					{
						var result = Querys.Keys;
						return result;
					}
				}

				/// <summary>
				/// Always creates a new query ID, so callers check FindLayer first to avoid
				/// duplicates; CaptureDateTime is left for the caller to set.
				/// </summary>
				public CLayer AddLayer(Guid layerID, TimeBounds[] timeRanges)
				{
					CLayer li = new CLayer();
					Guid queryID = Guid.NewGuid();
					li.QueryID = queryID;
					li.MediaID = MediaID;
					li.LayerID = layerID;
					li.TimeRange = timeRanges;
					Querys.Add(li.QueryID, li);
					List<CLayer> hashSet = null;
					if (!Layers.TryGetValue(layerID, out hashSet))
					{
						hashSet = new List<CLayer>(10);
						Layers.Add(layerID, hashSet);
					}
					hashSet.Add(li);
					return li;
				}

				public CLayer FindLayerByQueryID(Guid queryID)
				{
					CLayer result = null;
					Querys.TryGetValue(queryID, out result);
					return result;
				}

				/// <summary>
				/// Two entries count as equal when they have the same layer and the same number of
				/// ranges, with matching first and last ranges; the ranges in between are not
				/// compared. timeRanges must not be empty.
				/// </summary>
				public CLayer FindLayer(Guid layerID, TimeBounds[] timeRanges)
				{
					List<CLayer> HS = null;
					if (!Layers.TryGetValue(layerID, out HS))
						return null;

					foreach (CLayer layerInfo in HS)
					{
						if (layerInfo.LayerID == layerID)
						{
							TimeBounds[] rR = layerInfo.TimeRange;
							if (rR.Length == timeRanges.Length)
							{
								if (rR[0] == timeRanges[0])
								{
									int n = timeRanges.Length - 1;
									if (layerInfo.TimeRange[n] == timeRanges[n])
										return layerInfo;
								}
							}
						}
					}

					return null;
				}
			}

			public unsafe CService()
			{
				mThread = null;
				mRunning = false;
				mFilterService = null;
				mFilterClient = null;

				mMediaUpdateQueue = new Stack<Guid>();
				mSourceMedia = new Dictionary<Guid, MediaClip>(10);
				mResultMedia = new Dictionary<Guid, CMedia>(10);
				mResultLayer = new Dictionary<Guid, CLayer>(10);
				mSourceMediaUnits = new Dictionary<Guid, ComObject>(10);
			}

			/// <summary>
			/// The finalizer also runs PrvDispose, so an undisposed service still stops its thread
			/// and releases the filter interface.
			/// </summary>
			~CService()
			{
				Dispose(false);
			}

			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose(bool disposing)
			{
				PrvDispose();
			}
			private void PrvDispose()
			{
				StopThread();

				ReleaseFilterInterface();

				mSourceMediaUnits?.Clear();
			}

			public uint ResultModifyCounter
			{
				get { return mResultModifyCounter; }
			}
			public bool SkipThreadFunc
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mSkipThreadFunc; }
				[param: MarshalAs(UnmanagedType.U1)]
				set { mSkipThreadFunc = value; }
			}
			public bool HasFilterCriteria
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get { return mHasFilterCriteria; }
			}

			public void AsyncUpdateMedia(Guid mediaID)
			{
				try
				{
					// Lock is entered inside try and always exited in finally; the other locked
					// accessors follow the same pattern.
					Lock();
					mMediaUpdateQueue.Push(mediaID);
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
			}
			public void AsyncReUpdateMedia(Guid mediaID)
			{
				try
				{
					Lock();
					RemoveResultMedia(mediaID);
					mMediaUpdateQueue.Push(mediaID);
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
			}

			/// <summary>
			/// Syncs the source list with the given clips under the lock: new GIDs are added with a
			/// unit from the project extension and queued, and GIDs no longer present are dropped
			/// along with their results and units. With force set, everything is cleared first, so
			/// every clip is re-added and queued.
			/// </summary>
			public void UpdateSourceMedia(IMediaClipCollection mediaClips, IVidInpaintProjectExt projectExt, bool force)
			{
				try
				{
					Lock();
					if (force)
					{
						mSourceMedia.Clear();
						mSourceMediaUnits.Clear();
						mMediaUpdateQueue.Clear();
					}

					foreach (MediaClip item in mediaClips)
					{
						MediaClip mediaClip = item;
						//---------------
						if (!mSourceMedia.ContainsKey(mediaClip.GID))
						{
							//---------------
							mSourceMedia.Add(mediaClip.GID, mediaClip);

							ComObject unit = (projectExt).GetVidInpaintUnitFor(mediaClip, true);
							mSourceMediaUnits.Add(mediaClip.GID, unit);

							//---------------
							// alleMedien auf neuesten Stand bringen
							mMediaUpdateQueue.Push(mediaClip.GID);
						}
					}

					// Keys are collected first because a dictionary cannot be modified while it is
					// being enumerated.
					List<Guid> removedKeys = new List<Guid>(10);
					foreach (KeyValuePair<Guid, MediaClip> item1 in mSourceMedia)
					{
						Guid mediaID = item1.Key;
						if (!mediaClips.ContainsGID(item1.Key))
						{
							removedKeys.Add(mediaID);
						}
					}

					foreach (Guid removedKey in removedKeys)
					{
						Guid mediaID = removedKey; 
						mSourceMedia.Remove(removedKey);
						RemoveResultMedia(removedKey);
						mSourceMediaUnits.Remove(removedKey);
					}
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
			}

			/// <summary>
			/// Returns a snapshot, so the caller can iterate it without holding the lock.
			/// </summary>
			public HashSet<Guid> ComposeResultIDs()
			{
				HashSet<Guid> result = null;
				try
				{
					Lock();
					result = new HashSet<Guid>(mResultLayer.Keys);
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}

				return result;
			}
			/// <summary>
			/// Returns the query IDs of results whose layer ID is in the given set, or an empty set
			/// when none match.
			/// </summary>
			public HashSet<Guid> ComposeResultIDsWithLayer(IEnumerable<Guid> layerIDs)
			{
				HashSet<Guid> result;
				HashSet<Guid> HS = new HashSet<Guid>(layerIDs);
				result = null;
				try
				{
					Lock();
					result = new HashSet<Guid>();

					foreach (CLayer value in mResultLayer.Values)
					{
						if (HS.Contains(value.LayerID))
						{
							result.Add(value.QueryID);
						}
					}
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}

				return result;
			}

			public HashSet<Guid> ComposeResultIDsWithMedia(Guid mediaID)
			{
				HashSet<Guid> result = null;
				CMedia media = null;
				try
				{
					Lock();
					result = new HashSet<Guid>();
					media = null;
					if (mResultMedia.TryGetValue(mediaID, out media))
					{
						foreach (Guid item in media.QueryKeys)
						{
							Guid layerID = item;
							result.Add(item);
						}
					}
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
				return result;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public bool TryGetResultLayer(Guid queryID, out LayerItem layer)
			{
				CLayer outLayer = null;
				bool result = false;
				layer = null;
				try
				{
					Lock();
					outLayer = null;
					result = mResultLayer.TryGetValue(queryID, out outLayer);
					if (result)
					{
						LayerItem layerRes = new LayerItem();
						layer = layerRes;
						layerRes.QueryID = outLayer.QueryID;
						layerRes.MediaID = outLayer.MediaID;
						layerRes.LayerID = outLayer.LayerID;
						layerRes.TimeRange = outLayer.TimeRange;
						layerRes.CaptureDateTime = outLayer.CaptureDateTime;
					}
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
				return result;
			}

			/// <summary>
			/// Unlike the other accessors, this one has no catch, so exceptions propagate after the
			/// lock is released; the counter bump tells the outer component to rebuild.
			/// </summary>
			public void Clear()
			{
				try
				{
					Lock();
					mSourceMedia.Clear();
					mResultMedia.Clear();
					mResultLayer.Clear();
					mSourceMediaUnits.Clear();
					mMediaUpdateQueue.Clear();
					FirstResultTime = DateTime.MinValue;
					LastResultTime = DateTime.MinValue;
					mResultModifyCounter += 1; // weiter erhoeht
				}
				finally
				{
					Monitor.Exit(mMediaUpdateQueue);
				}
			}
			/// <summary>
			/// Increments without taking the lock.
			/// </summary>
			public void TouchResults()
			{
				mResultModifyCounter += 1; // weiter erhoeht
			}

			public void Lock()
			{
				Monitor.Enter(mMediaUpdateQueue);
			}

			public void Unlock()
			{
				Monitor.Exit(mMediaUpdateQueue);
			}

			/// <summary>
			/// The worker loop: while SkipThreadFunc is clear it processes queued media and reads
			/// filter results. After any work it sleeps 10 ms and arms a countdown of 5; otherwise
			/// it sleeps 100 ms and counts down. When the countdown reaches 0,
			/// FilterProcessFinishedEvent is set, which is about 500 ms after the last work. While
			/// skipping, the countdown is frozen.
			/// </summary>
			public void ThreadProc()
			{
				bool processed = false;
				List<KeyValuePair<Guid, ComObject>> pending = new List<KeyValuePair<Guid, ComObject>>(10);

				int processPendingCount = 0, sleep;
				while (mRunning)
				{
					processed = false;
					sleep = 100;
					if (!mSkipThreadFunc)
					{
						try
						{

							if (ThreadDoUpdateMedia(pending))
							{
								processed = true;
							}
							if (ThreadReadFilterResults())
							{
								processed = true;
							}
						}
						catch (Exception exc)
						{
							melveLia.MedullaClr.Medulla.DebugException(exc);
						}

						if (processed)
						{
							processPendingCount = 5;
							sleep = 10;
						}
						else
						{
							if (processPendingCount > 0)
							{
								processPendingCount -= 1;
								if (processPendingCount == 0)
								{
									// notify finished
									FilterProcessFinishedEvent = true;
								}
							}
						}
					}

					Thread.Sleep(sleep);
				}
			}

			/// <summary>
			/// Takes no lock itself; AsyncReUpdateMedia and UpdateSourceMedia call it while holding
			/// the lock. The counter is bumped only if the media had results.
			/// </summary>
			public void RemoveResultMedia(Guid mediaID)
			{
				CMedia tModel = null;
				if (mResultMedia.TryGetValue(mediaID, out tModel))
				{
					foreach (Guid layerID in tModel.QueryKeys)
					{
						mResultLayer.Remove(layerID);
					}
					mResultMedia.Remove(mediaID);
					mResultModifyCounter += 1; // weiter erhoeht
				}
			}

			/// <summary>
			/// Takes no lock itself. It creates the media entry on first use, but only for media
			/// present in mSourceMedia, and skips duplicates found by FindLayer. FirstResultTime
			/// and LastResultTime are widened, with MinValue meaning that no results exist yet.
			/// </summary>
			public void AddResultLayer(Guid mediaID, Guid layerID, TimeBounds[] timeRanges)
			{
				CMedia media;
				CLayer layerInfo;
				DateTime start, end;

				MediaClip mediaClip = null;
				media = null;
				if (!mResultMedia.TryGetValue(mediaID, out media))
				{
					mediaClip = null;
					if (!mSourceMedia.TryGetValue(mediaID, out mediaClip))
						return;

					media = new CMedia();
					media.MediaID = mediaID;

					var fileInfo = GetMediaFileInfo(mediaClip);
					media.MediaInfo = fileInfo;
					mResultMedia.Add(mediaID, media);
				}

				if (media.FindLayer(layerID, timeRanges) == null)
				{
					layerInfo = media.AddLayer(layerID, timeRanges);
					DateTime ld = media.MediaInfo.CaptureDateTime.ToLocaleDateTime();
					layerInfo.CaptureDateTime = ld;
					mResultLayer.Add(layerInfo.QueryID, layerInfo);
					//---------------------------------------
					start = layerInfo.CaptureStart;
					end = layerInfo.CaptureEnd;
					if (FirstResultTime == DateTime.MinValue)
					{
						FirstResultTime = start;
						LastResultTime = end;
					}
					else
					{
						if (start < FirstResultTime) FirstResultTime = start;
						if (end > LastResultTime) LastResultTime = end;
					}
					//---------------------------------------
					mResultModifyCounter += 1; // weiter erhoeht
				}
			}

			/// <summary>
			/// Prefers the clip's own file info; otherwise it uses the file's creation time, and if
			/// reading that fails the capture time is left at its default.
			/// </summary>
			public static MediaFileInfo GetMediaFileInfo(MediaClip mediaClip)
			{
				if (mediaClip.MediaFileInf != null)
					return mediaClip.MediaFileInf;

				MediaFileInfo info = new MediaFileInfo();
				try
				{
					MedullaDateTime creationTime = new MedullaDateTime(new FileInfo(mediaClip.GetFullFileName()).CreationTimeUtc);
					info.CaptureDateTime = creationTime;
				}
				catch (Exception exc)
				{
					melveLia.MedullaClr.Medulla.DebugException(exc);
				}

				return info;
			}

			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}

		public enum CriteriaMode
		{
			Include = 0,
			Exclude = 1,
			IgnoreLayer = 2,
		}
	}
}
