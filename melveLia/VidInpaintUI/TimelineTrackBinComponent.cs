/*
 * Owns a track collection and turns its changes into this component's own events. Assigning
 * BinTracks moves the collection handlers and the per-track handlers from the old collection to
 * the new one. Inserts and removes install or drop a track's handlers, and a removal clears
 * CaretTrack when it held that track. Per-track changes become TrackPropertyChanged carrying a
 * property name. Events are held back while DisableNotifyCount is above zero or between BeginInit
 * and EndInit, and PrvDispose drops every subscriber of these events and detaches from the
 * collection.
 */
using System;
using System.ComponentModel;

using melveLia;
using melveLia.VidInpaintUI.Timeline;
using melveLia.pSystemClr.ContainerClr;

namespace melveLia.VidInpaintUI
{
	/// <summary>
	/// Provides a track bin (container for tracks).
	/// </summary>
	public class TimelineTrackBinComponent: Component, ISupportInitialize, ITimelineTrackBin
	{
		#region Fields

        /// <summary>
        /// Starts true, so a component built in code raises events at once; only BeginInit clears
        /// it.
        /// </summary>
        bool Initialized = true;

        // Is this component currently disposing?
		private bool Disposing;

        // Disable all notification proccessing (may be necessary to support load/save.
        private int DisableNotifyCount;

        // Tracks
        private ITrackCollection mBinTracks;
      
		// CaretTrack
		private melveLia.VidInpaintUI.Timeline.Track mCaretTrack;
        
        // Used by the designer.
		private System.ComponentModel.IContainer components;

		#endregion Fields

		#region 

        public TimelineTrackBinComponent()
        {
            // InitializeComponent must run first because Dispose only reaches PrvDispose when
            // components is non-null.
            InitializeComponent();
            PrvInit();
        }

		/// <summary>
		/// A null container throws at Add before any initialization runs.
		/// </summary>
		public TimelineTrackBinComponent(System.ComponentModel.IContainer container) 
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
            PrvInit();
		}

        private void PrvInit()
        {
            // No one can have subscribed yet, so the BinTracksChanged raised by Defaults here
            // reaches no handler.
            Defaults();
        }

		#endregion		

		#region Events

        [Description("Anzahl bzw. Reihenfolge der Tracks in \"BinTracks\" wurden verändert")]
		public event EventHandler BinTracksChanged;
        
        [Description("Eigenschaft \"CaretTrack\" wurden verändert")]
		public event EventHandler CaretTrackChanged;

        [Description("Eine Track-Eigenschaft wurde verändert: z.B.: \"VideoStream\".")]
		public event EventHandler<TimelineTrackBinEventArgs> TrackPropertyChanged;

        [Description("Ein Track wurde zu \"BinTracks\" hinzugefügt")]
        public event EventHandler<TimelineTrackBinEventArgs> BinTrackAdded;

        [Description("Ein Track wurde aus \"BinTracks\" entfernt")]
        public event EventHandler<TimelineTrackBinEventArgs> BinTrackRemoved;

        #endregion Events

        #region On<Event> Methods

        /// <summary>
        /// These raisers apply no guards and are public, so outside code can fire them directly;
        /// the Initialized, DisableNotifyCount, DesignMode and Disposing checks sit in the callers.
        /// </summary>
        public void OnBinTracksChanged(EventArgs e)
        {
            if (BinTracksChanged != null) BinTracksChanged(this, e);
        }

		public void OnCaretTrackChanged(EventArgs e)
		{
			if (CaretTrackChanged != null) CaretTrackChanged(this, e);
		}

		public void OnTrackPropertyChanged(TimelineTrackBinEventArgs e)
		{
			if (TrackPropertyChanged != null ) TrackPropertyChanged(this, e);
		}

        public void OnTrackPropertyChanged(melveLia.VidInpaintUI.Timeline.Track track, string propertyName)
        {
            try
            {
                // Raising the count for the duration of the event mutes echoes: track changes,
                // CaretTrack changes and collection modifications made by a TrackPropertyChanged
                // subscriber all test for a zero count and stay silent.
                DisableNotifyCount++;
                OnTrackPropertyChanged(new TimelineTrackBinEventArgs(track, propertyName));
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        public void OnBinTrackAdded(TimelineTrackBinEventArgs e)
        {
            if (BinTrackAdded != null) BinTrackAdded(this, e);
        }

        public void OnBinTrackRemoved(TimelineTrackBinEventArgs e)
        {
            if (BinTrackRemoved != null) BinTrackRemoved(this, e);
        }

        #endregion On<Event> Methods

        #region BinTracks (get, set)

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public melveLia.VidInpaintUI.Timeline.ITrackCollection BinTracks
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBinTracks; }

            set
            {
                // Reference equality makes reassigning the same collection a no-op, which keeps
                // handlers from being subscribed twice.
                if (!object.ReferenceEquals(mBinTracks, value))
                {
                    // The old collection and its tracks are detached first, so they stop feeding
                    // events into this component after the swap.
                    if (mBinTracks != null)
                    {
                        mBinTracks.Modifiled -= BinTracks_Modifiled;
                        mBinTracks.ItemInserted -= BinTracks_ItemInserted;
                        mBinTracks.ItemRemoved -= BinTracks_ItemRemoved;
                        mBinTracks.ItemRemoving -= BinTracks_ItemRemoving;
                        foreach (melveLia.VidInpaintUI.Timeline.Track track in mBinTracks)
                        {
                            UninstallBinTrackHandler(track);
                        }
                    }

                    // Null is accepted and leaves the component with no collection; ClearBin
                    // tolerates that.
                    mBinTracks = value;

                    if (mBinTracks != null)
                    {
                        mBinTracks.Modifiled += BinTracks_Modifiled;
                        mBinTracks.ItemInserted += BinTracks_ItemInserted;
                        mBinTracks.ItemRemoved += BinTracks_ItemRemoved;
                        mBinTracks.ItemRemoving += BinTracks_ItemRemoving;
                        // Tracks already in the new collection never raised ItemInserted here, so
                        // their handlers are installed now.
                        foreach (melveLia.VidInpaintUI.Timeline.Track track in mBinTracks)
                        {
                            InstallBinTrackHandler(track);
                        }
                    }
                }
            }
        }

        private void BinTracks_ItemRemoving(object sender, ContainerCollectionItemEventArgs<melveLia.VidInpaintUI.Timeline.Track> e)
        {
            // While Initialized is false (between BeginInit and EndInit), inserts and removes raise
            // no events; the tracks' handlers and CaretTrack still follow them.
            if (Initialized) PerformBinTrackRemoving(e.Item);
        }

        /// <summary>
        /// Cleanup runs before BinTrackRemoved, so when the removed track was CaretTrack,
        /// CaretTrackChanged (if not muted) fires first and subscribers of BinTrackRemoved already
        /// see CaretTrack as null.
        /// </summary>
        private void BinTracks_ItemRemoved(object sender, ContainerCollectionItemEventArgs<melveLia.VidInpaintUI.Timeline.Track> e)
        {
            PerformBinTrackRemoved(e.Item);
            if (Initialized)
            {
                OnBinTrackRemoved(new TimelineTrackBinEventArgs(e.Item));
            }
        }

        /// <summary>
        /// BinTrackAdded fires before the track's handlers are installed, so property changes a
        /// subscriber makes on the new track inside that event produce no TrackPropertyChanged.
        /// </summary>
        private void BinTracks_ItemInserted(object sender, ContainerCollectionItemEventArgs<melveLia.VidInpaintUI.Timeline.Track> e)
        {
            if (Initialized)
            {
                OnBinTrackAdded(new TimelineTrackBinEventArgs(e.Item));
            }
            PerformBinTrackAdded(e.Item);
        }

        private void BinTracks_Modifiled(object sender, System.EventArgs e)
        {
            // Unlike add and remove, this event is also muted in design mode, while notifications
            // are disabled and during disposal.
            if (Initialized && !DesignMode && (DisableNotifyCount == 0) && !Disposing)
            {
                OnBinTracksChanged(e);
            }
        }

        #endregion BinTracks (get, set)

        #region CaretClip

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]

        public melveLia.VidInpaintUI.Timeline.Track CaretTrack
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mCaretTrack; }
            set
            {
                // Any track or null is accepted; the setter does not check that the track belongs
                // to BinTracks.
                if (!object.ReferenceEquals(mCaretTrack, value))
                {
                    mCaretTrack = value;
                    // The value is stored even when the event is muted, so a change during
                    // BeginInit or inside a TrackPropertyChanged handler is never reported later.
                    if (Initialized && (DisableNotifyCount == 0)) 
                        OnCaretTrackChanged(EventArgs.Empty);
                }
            }
        }

        #endregion CaretClip

        #region Track Handling

        /// <summary>
        /// Each subscription here must have its removal in UninstallBinTrackHandler, or a removed
        /// track would keep raising TrackPropertyChanged.
        /// </summary>
        private void InstallBinTrackHandler(melveLia.VidInpaintUI.Timeline.Track track)
        {
            track.KeyframeChanged += track_KeyframeChanged;
            track.SelectedChanged += track_SelectedChanged;
            track.TimeChanged += track_TimeChanged;
            track.TextChanged += track_TextChanged;
        }

        private void UninstallBinTrackHandler(melveLia.VidInpaintUI.Timeline.Track track)
        {
            track.KeyframeChanged -= track_KeyframeChanged;
            track.SelectedChanged -= track_SelectedChanged;
            track.TimeChanged -= track_TimeChanged;
            track.TextChanged -= track_TextChanged;
        }

		private void PerformBinTrackRemoving(melveLia.VidInpaintUI.Timeline.Track clip)
		{
		}

		private void PerformBinTrackRemoved(melveLia.VidInpaintUI.Timeline.Track clip)
		{
            UninstallBinTrackHandler(clip);

            // Example: with CaretTrack set to track A, removing A sets CaretTrack to null through
            // the setter, which raises CaretTrackChanged when Initialized and the count is zero.
            if (clip == CaretTrack) 
                CaretTrack = null;
		}

		private void PerformBinTrackAdded(melveLia.VidInpaintUI.Timeline.Track clip)
		{
            InstallBinTrackHandler(clip);
		}

        #endregion Track Handling

        #region Defaults

        /// <summary>
        /// Re-initialize the content with an empty track collection.
        /// </summary>
        public void Defaults()
        {
			try
			{
				// Muting here keeps any notifications from the collection swap silent, so exactly
				// one BinTracksChanged follows below.
				DisableNotifyCount++;

                // The old collection's tracks lose their handlers, but CaretTrack is left as it
                // was.
                BinTracks = new melveLia.VidInpaintUI.Timeline.TrackCollection();
            }
			finally
			{
				DisableNotifyCount--;
			}

            if (Initialized && !DesignMode) OnBinTracksChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Entferne alle Tracks
        /// </summary>
        public void ClearBin()
        {
            // BinTracks can be null after PrvDispose or an explicit null assignment.
            if (BinTracks != null)
            {
                BinTracks.Clear();
            }
        }
        #endregion Defaults
        #region melveLia.TimelineClr
        /// <summary>
        /// The four track handlers differ only in the name string that subscribers read from
        /// TimelineTrackBinEventArgs; sender must be a Track or the cast throws.
        /// </summary>
        private void track_TextChanged(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                OnTrackPropertyChanged((VidInpaintUI.Timeline.Track)sender, "Text");
            }
        }

        private void track_TimeChanged(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                OnTrackPropertyChanged((VidInpaintUI.Timeline.Track)sender, "Time");
            }
        }

        private void track_SelectedChanged(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                OnTrackPropertyChanged((VidInpaintUI.Timeline.Track)sender, "Selected");
            }
        }

        private void track_KeyframeChanged(object sender, EventArgs e)
        {
            if (Initialized && (DisableNotifyCount == 0))
            {
                OnTrackPropertyChanged((VidInpaintUI.Timeline.Track)sender, "Keyframe");
            }
        }
        #endregion melveLia.TimelineClr

        #region Initialization (BeginInit, EndInit, ISupportInitialize)

        /// <summary>
        /// Not counted: nested BeginInit calls end at the first EndInit.
        /// </summary>
        public void BeginInit()
        {
            Initialized = false;
        }

        public void EndInit()
        {
            // Nothing is raised here, so inserts, removes and property changes made during
            // initialization are not reported afterwards.
            Initialized = true;
        }

        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            // Dispose(false) skips PrvDispose, so subscribers and collection handlers stay
            // attached in that path.
            if (disposing)
            {
                if (components != null)
                {
                    PrvDispose();
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void PrvDispose()
        {
            // Disposing is set and the events are cleared before CaretTrack and BinTracks are
            // reset, so that teardown reaches no outside handler.
            Disposing = true;
            BinTracksChanged = null;
            CaretTrackChanged = null;
            TrackPropertyChanged = null;
            BinTrackAdded = null;
            BinTrackRemoved = null;

            CaretTrack = null;
            // Detaches from the collection and each of its tracks; the collection itself is not
            // cleared.
            BinTracks = null;
        }

        public void ObjectDispose()
        {
            // Runs the same teardown without disposing components or the component itself.
            PrvDispose();
        }

        #endregion

        #region melveLia.ComponentModel.Component Required

        #region Code-Inspektion

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion Code-Inspektion

        #endregion 

    }
}
