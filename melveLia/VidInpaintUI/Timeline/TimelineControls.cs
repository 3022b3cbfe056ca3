/*
 * Models a timeline as tracks that each own keyframes, with times held as decimals. A Track
 * subscribes to its KeyframeCollection and to every inserted keyframe. Insertions, removals,
 * reorders and per-keyframe time or selection changes all feed into the track's single
 * KeyframeChanged event, which a counter can hold back during batch edits. Both collections offer
 * bulk selection and linear time rescaling through MulAddTime. The event argument classes and
 * TimelineController describe remove, select and retime requests, where the controller answers
 * CanX before X is run.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using melveLia.pMath3d.Math3d;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pMath3d.Math3d.CodeDOM;
using melveLia.MedullaMediaClr.vfx.Kryptonia;
using melveLia.MedullaMediaClrFormControls.Controls;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;

namespace melveLia.VidInpaintUI.Timeline
{    
    /// <summary>
    /// Linear time transform value * Mul + Add, so one value can both scale and shift track or
    /// keyframe times.
    /// </summary>
    public struct MulAddTime
    {
        public decimal Mul;
        public decimal Add;

        public MulAddTime(decimal mul, decimal add)
        {
            Mul = mul;
            Add = add;
        }

        /// <summary>
        /// Returns value * Mul + Add; with Mul 2 and Add 5, a time of 3 becomes 11. Decimal
        /// arithmetic throws OverflowException rather than wrapping when the result leaves the
        /// decimal range.
        /// </summary>
        public decimal CalcValue(decimal value)
        {
            return (value * (decimal)Mul) + (decimal)Add;
        }

        /// <summary>
        /// Mul 1 and Add 0, which returns every value unchanged.
        /// </summary>
        public static MulAddTime Identity = new MulAddTime(1m, 0m);
    }

    /// <summary>
    /// A single point on a track's time axis. Track is the owning back-reference that the track
    /// sets on insertion. Time and Selected raise their change events only when the new value
    /// differs from the old one.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("Time:{Time} Selected:{Selected}")]
    public class Keyframe : IDisposable
    {
        public Object Tag;
        private Track mTrack;
        private decimal mTime;
        private bool mSelected;

        public Keyframe()
        {            
            // decimal.MinValue marks a keyframe with no time yet; Dispose resets the time to the
            // same value.
            mTime = decimal.MinValue;
        }

        public Keyframe(decimal time)
        {            
            mTime = time;
        }

        public void ObjectDispose()
        {
            Dispose();
        }

        /// <summary>
        /// Drops all event subscribers before the other resets and writes mTime directly, so
        /// disposing raises no TimeChanged. A Track disposes a keyframe as soon as it leaves the
        /// track's collection.
        /// </summary>
        public void Dispose()
        {
            TimeChanged = null;
            SelectedChanged = null;
            Tag = null;
            Track = null;
            mTime = decimal.MinValue;
        }
        
        public event EventHandler TimeChanged;
        public event EventHandler SelectedChanged;

        public virtual void OnSelectedChanged(EventArgs e)
        {
            if (SelectedChanged != null) SelectedChanged(this, e);            
        }

        public virtual void OnTimeChanged(EventArgs e)
        {
            if (TimeChanged != null) TimeChanged(this, e);            
        }
        
        public Track Track
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTrack; }
            set { mTrack = value; }
        }

        public decimal Time
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTime; }
            set
            {
                if (mTime != value)
                {                    
                    mTime = value;
                    OnTimeChanged(EventArgs.Empty);
                }
            }
        }

        public bool Selected
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mSelected; }
            set
            {
                if (mSelected != value)
                {                    
                    mSelected = value;
                    OnSelectedChanged(EventArgs.Empty);
                }
            }
        }
    }

    public class KeyframeCollection : ContainerCollection<Keyframe>
    {               
        /// <summary>
        /// Rewrites every keyframe time through e.CalcValue. Each keyframe whose time changes
        /// raises TimeChanged, which its owning Track turns into one KeyframeChanged per keyframe
        /// unless DisableKeyframeNotify is in effect. Wrapping the call in DisableKeyframeNotify
        /// and EnableKeyframeNotify(true) gives a single notification instead.
        /// </summary>
        public void MulAddTime(MulAddTime e)
        {
            foreach (Keyframe keyframe in this)
            {
                keyframe.Time = e.CalcValue(keyframe.Time);                
            }
        }

        public void SetSelect(bool select)
        {
            foreach (Keyframe keyframe in this)            
                keyframe.Selected = select;            
        }

        public int CountSelected()
        {
            int count = 0;
            foreach (Keyframe keyframe in this)
                if (keyframe.Selected) 
                    count++;
            return count;
        }

        /// <summary>
        /// Collects keyframes whose Selected equals select, in collection order, so passing false
        /// returns the unselected ones; an empty collection gives an empty array.
        /// </summary>
        public Keyframe[] SelectedToArray(bool select)
        {
            ArrayList keyframes = new ArrayList();
            foreach (Keyframe keyframe in this)
                if (keyframe.Selected == select) 
                    keyframes.Add(keyframe);
            return (Keyframe[])keyframes.ToArray(typeof(Keyframe));
        }
    }

    /// <summary>
    /// A time span from StartTime to EndTime that holds keyframes. It owns its KeyframeCollection
    /// and every keyframe inside it, and disposes a keyframe once it is removed.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("StartTime:{StartTime} DurationTime:{DurationTime} Selected:{Selected}")]
    public class Track : IDisposable
    {
        private KeyframeCollection mKeyframes;        
        /// <summary>
        /// Nesting depth of DisableKeyframeNotify calls; KeyframeChanged is raised only while this
        /// is zero.
        /// </summary>
        private int DisableKeyframeNotifyCount;
        public Object Tag;
        private String mText;
        private decimal mStartTime;
        private decimal mDurationTime;        
        private bool mSelected;

        public Track()
        {
            mKeyframes = new KeyframeCollection();
            // Subscribing in the constructor means any keyframe added later is installed through
            // Keyframes_ItemInserted.
            InstallKeyframeEvents();
        }

        public void Dispose()
        {
            // Collection events are detached first, so any ItemRemoved that Clear raises no longer
            // reaches Keyframes_ItemRemoved, and the keyframes disposed in the loop below are not
            // handled twice.
            UninstallKeyframeEvents();
            Tag = null;
            // Start and duration are written through the fields, so no TimeChanged is raised while
            // disposing.
            mStartTime = decimal.MinValue;
            mDurationTime = 0m;
            
            foreach (Keyframe keyframe in Keyframes)
            {
                UninstallKeyframe(keyframe);
                DisposeKeyframe(keyframe);
            }
            
            Keyframes.Clear();
        }

        public void ObjectDispose()
        {
            Dispose();
        }

        public event EventHandler TextChanged;
        public event EventHandler TimeChanged;
        public event EventHandler SelectedChanged;
        public event EventHandler KeyframeChanged;

        public virtual void OnKeyframeChanged(EventArgs e)
        {            
            if (DisableKeyframeNotifyCount==0)
                if (KeyframeChanged != null) KeyframeChanged(this, e);            
        }

        public virtual void OnSelectedChanged(EventArgs e)
        {
            if (SelectedChanged != null) SelectedChanged(this, e);            
        }

        public virtual void OnTimeChanged(EventArgs e)
        {
            if (TimeChanged != null) TimeChanged(this, e);            
        }

        public virtual void OnTextChanged(EventArgs e)
        {
            if (TextChanged != null) TextChanged(this, e);           
        }

        public String Text
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mText; }
            set
            {
                // String != compares by value, so assigning equal text, including null over null,
                // raises nothing.
                if (mText != value)
                {
                    mText = value;
                    OnTextChanged(EventArgs.Empty);
                }
            }
        }

        public decimal StartTime
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mStartTime; }
            set
            {
                if (mStartTime != value)
                {                    
                    mStartTime = value;
                    OnTimeChanged(EventArgs.Empty);
                }
            }
        }

        public decimal DurationTime
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDurationTime; }
            set
            {
                if (mDurationTime != value)
                {
                    mDurationTime = value;
                    OnTimeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Derived, not stored: StartTime 10 with DurationTime 4 gives 14. It follows either part,
        /// and changes to either are signalled by TimeChanged.
        /// </summary>
        public decimal EndTime
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return StartTime + DurationTime; }
        }

        public KeyframeCollection Keyframes
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mKeyframes; }
        }

        public bool Selected
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mSelected; }
            set
            {
                if (mSelected != value)
                {
                    mSelected = value;
                    OnSelectedChanged(EventArgs.Empty);
                }
            }
        }

        // install keyframe events        
        private void InstallKeyframeEvents()
        {
            mKeyframes.ItemRemoved += new ContainerCollectionItemHandler<Keyframe>(Keyframes_ItemRemoved);
            mKeyframes.ItemInserted += new ContainerCollectionItemHandler<Keyframe>(Keyframes_ItemInserted);
            mKeyframes.Reordered += new EventHandler(Keyframes_Reordered);            
        }

        // uninstall keyframe events
        private void UninstallKeyframeEvents()
        {
            mKeyframes.ItemRemoved -= new ContainerCollectionItemHandler<Keyframe>(Keyframes_ItemRemoved);
            mKeyframes.ItemInserted -= new ContainerCollectionItemHandler<Keyframe>(Keyframes_ItemInserted);
            mKeyframes.Reordered -= new EventHandler(Keyframes_Reordered);            
        }

        // install keyframe
        private void InstallKeyframe(Keyframe keyframe)
        {
            keyframe.Track = this;
            keyframe.SelectedChanged += new EventHandler(keyframe_SelectedChanged);
            keyframe.TimeChanged += new EventHandler(keyframe_TimeChanged);
        }

        // uninstall keyframe
        private void UninstallKeyframe(Keyframe keyframe)
        {
            keyframe.Track = null;
            keyframe.SelectedChanged += new EventHandler(keyframe_SelectedChanged);
            keyframe.TimeChanged += new EventHandler(keyframe_TimeChanged);
        }

        //dispose keyframe
        private void DisposeKeyframe(Keyframe keyframe)
        {
            keyframe.Dispose();
        }                

        /// <summary>
        /// Calls nest, and each must be matched by one EnableKeyframeNotify.
        /// </summary>
        public void DisableKeyframeNotify()
        {
            DisableKeyframeNotifyCount++;
        }

        /// <summary>
        /// Decrements the nesting count and, when sendEvent is true and the count reaches zero,
        /// raises one KeyframeChanged for the whole batch. Two Disable calls followed by
        /// Enable(true) leave the count at 1 and raise nothing; a second Enable(true) reaches 0 and
        /// raises the event. The count is not clamped, so an unmatched call drives it below zero,
        /// which also holds events back.
        /// </summary>
        public void EnableKeyframeNotify(bool sendEvent)
        {
            DisableKeyframeNotifyCount--;
            if (sendEvent)
                if (DisableKeyframeNotifyCount == 0)
                    OnKeyframeChanged(EventArgs.Empty);
        }
        
        // keyframe inserted
        private void Keyframes_ItemInserted(object sender, ContainerCollectionItemEventArgs<Keyframe> e)
        {
            // Sets the back-reference and subscribes to the keyframe's TimeChanged and
            // SelectedChanged, so its later edits reach this track.
            InstallKeyframe(e.Item);
            OnKeyframeChanged(EventArgs.Empty);
        }

        // keyframe removed
        private void Keyframes_ItemRemoved(object sender, ContainerCollectionItemEventArgs<Keyframe> e)
        {            
            // Notification goes out before the keyframe is detached and disposed, so handlers
            // still see its Track and Time. Afterwards the removed keyframe has no subscribers, no
            // Tag and a time of decimal.MinValue.
            OnKeyframeChanged(EventArgs.Empty);
            UninstallKeyframe(e.Item);
            DisposeKeyframe(e.Item);            
        }

        // keyframe reordered
        private void Keyframes_Reordered(object sender, EventArgs e)
        {
            OnKeyframeChanged(EventArgs.Empty);           
        }

        // keyframe time changed
        private void keyframe_TimeChanged(object sender, EventArgs e)
        {
            OnKeyframeChanged(EventArgs.Empty);           
        }

        // keyframe selceted changed
        private void keyframe_SelectedChanged(object sender, EventArgs e)
        {
            OnKeyframeChanged(EventArgs.Empty);            
        }
    }

    public class TrackCollection : ContainerCollection<Track>, ITrackCollection, IModifyTrigger
    {
        /// <summary>
        /// Rescales every track, passing StartTime through start and DurationTime through duration
        /// independently. With start (1, 10) and duration (2, 0), a track at 5 lasting 3 becomes
        /// one at 15 lasting 6, with EndTime 21. A track can raise TimeChanged twice, once per
        /// property.
        /// </summary>
        public void MulAddTime(MulAddTime start, MulAddTime duration)
        {
            foreach (Track track in this)
            {
                track.StartTime = start.CalcValue(track.StartTime);
                track.DurationTime = duration.CalcValue(track.DurationTime);
            }
        }

        public void SetSelect(bool select)
        {
            foreach (Track track in this)            
                track.Selected = select;            
        }

        public int CountSelected()
        {
            int count = 0;
            foreach (Track track in this)
                if (track.Selected) 
                    count++;
            return count;
        }

        /// <summary>
        /// Tracks whose Selected equals select, in collection order; passing false returns the
        /// unselected tracks.
        /// </summary>
        public Track[] SelectedToArray(bool select)
        {
            ArrayList tracks = new ArrayList();
            foreach (Track track in this)
                if (track.Selected == select) 
                    tracks.Add(track);
            return (Track[])tracks.ToArray(typeof(Track));
        }
    }

    /// <summary>
    /// The event argument classes keep the array references as given, so later changes to those
    /// arrays show through the properties.
    /// </summary>
    public class TrackEventArgs : EventArgs
    {
        public Track[] Tracks { get; private set; }

        public TrackEventArgs(Track[] tracks)
        {
            Tracks = tracks;
        }
    }

    public class KeyframeEventArgs : EventArgs
    {
        public Keyframe[] Keyframes { get; private set; }

        public KeyframeEventArgs(Keyframe[] keyframes)
        {
            Keyframes = keyframes;
        }
    }

    public class SelectTrackEventArgs : EventArgs
    {
        public Track[] Tracks { get; private set; }
        public bool Select { get; private set; }

        public SelectTrackEventArgs(Track[] tracks, bool select)
        {
            Tracks = tracks;
            Select = select;
        }
    }

    public class SelectKeyframeEventArgs : EventArgs
    {
        public Keyframe[] Keyframes { get; private set; }
        public bool Select { get; private set; }

        public SelectKeyframeEventArgs(Keyframe[] keyframes, bool select)
        {
            Keyframes = keyframes;
            Select = select;
        }
    }

    /// <summary>
    /// Retime request in which Start applies to each track's StartTime and Duration to its
    /// DurationTime, the same pair of transforms TrackCollection.MulAddTime takes.
    /// </summary>
    public class TimingTrackEventArgs : EventArgs
    {
        public Track[] Tracks { get; private set; }
        public MulAddTime Start { get; private set; }
        public MulAddTime Duration { get; private set; }

        public TimingTrackEventArgs(Track[] tracks, MulAddTime start, MulAddTime duration)
        {
            Tracks = tracks;
            Start = start;
            Duration = duration;
        }
    }

    public class TimingKeyframeEventArgs : EventArgs
    {
        public Keyframe[] Keyframes { get; private set; }
        public MulAddTime Time { get; private set; }

        public TimingKeyframeEventArgs(Keyframe[] keyframes, MulAddTime time)
        {
            Keyframes = keyframes;
            Time = time;
        }
    }

    /// <summary>
    /// Policy hook for timeline edits: each operation has a CanX query that defaults to false and
    /// an action that defaults to throwing NotImplementedException. A subclass that enables an
    /// operation must override both, and callers ask CanX before calling X because the base action
    /// throws.
    /// </summary>
    public abstract class TimelineController
    {
        public virtual bool CanRemoveTrack(TrackEventArgs args) => false;
        public virtual void RemoveTrack(TrackEventArgs args) => throw new NotImplementedException();

        public virtual bool CanSelectTrack(SelectTrackEventArgs args) => false;
        public virtual void SelectTrack(SelectTrackEventArgs args) => throw new NotImplementedException();

        public virtual bool CanTimingTrack(TimingTrackEventArgs args) => false;
        public virtual void TimingTrack(TimingTrackEventArgs args) => throw new NotImplementedException();

        public virtual bool CanRemoveKeyframe(KeyframeEventArgs args) => false;
        public virtual void RemoveKeyframe(KeyframeEventArgs args) => throw new NotImplementedException();

        public virtual bool CanSelectKeyframe(SelectKeyframeEventArgs args) => false;
        public virtual void SelectKeyframe(SelectKeyframeEventArgs args) => throw new NotImplementedException();

        public virtual bool CanTimingKeyframe(TimingKeyframeEventArgs args) => false;
        public virtual void TimingKeyframe(TimingKeyframeEventArgs args) => throw new NotImplementedException();
    }      

    #region TIMELINE TRACKBIN
       
    public class TimelineTrackBinEventArgs : EventArgs
    {
        public TimelineTrackBinEventArgs(Track track, String propertyName)
        {
            Track = track;
            PropertyName = propertyName;
        }
        /// <summary>
        /// PropertyName is the empty string when built with this constructor.
        /// </summary>
        public TimelineTrackBinEventArgs(Track track) : this(track,"") {}        
        public Track Track { get; private set; }
        public String PropertyName { get; private set; }
    }

    #endregion
}
