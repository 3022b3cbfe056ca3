/*
 * Exposes a flat list of log events and a selection within it as a designer component, fed from an
 * ObserverSequenceListComponent. While LookAtSequenceListComponent is true, attaching a sequence
 * list component, or a change in its selected sequences, rebuilds Events from the events of each
 * selected sequence in selection order. Replacing Events raises EventsChanged and resets the
 * selection to all events or none, depending on ChangeOfSequenceListSelectAllItems. A change in
 * the sequence selection then selects all events or only the first. Selection changes go through
 * SelectEvents, which raises SelectedEventsChanged only when the selected events differ.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion
{
    public class ObserverEventListComponent : Component
    {
        public ObserverEventListComponent()
        {
            this.InitializeComponent();
            // Because both the old and the new selection are empty, SelectEvents returns early, so
            // SelectedEvents stays null until something is selected.
            this.Init();
        }

        public ObserverEventListComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.Init();
        }

        #region --- --- component components --- --- 

        private IContainer components;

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
            this.components = new System.ComponentModel.Container();
        }
        #endregion --- --- component components --- --- 


        private void Init()
        {
            this.UnselectEvents();
        }

        public event EventHandler EventsChanged;
        public virtual void OnEventsChanged(EventArgs e)
        {
            if (this.EventsChanged != null)
                this.EventsChanged(this, e);
        }

        public event EventHandler SelectedEventsChanged;
        public virtual void OnSelectedEventsChanged(EventArgs e)
        {
            if (this.SelectedEventsChanged != null)
                this.SelectedEventsChanged(this, e);
        }



        /// <summary>
        /// When false, the sequence list component is still tracked and still drives selection, but
        /// Events is no longer rebuilt from it.
        /// </summary>
        private bool mLookAtSequenceListComponent = true;

        /// <summary>
        /// Holt oder setzt die zuständige ObserverSequenceListComponent.
        /// </summary>
        private ObserverSequenceListComponent mSequenceListComponent = null;
        public ObserverSequenceListComponent SequenceListComponent
        {
            [DebuggerStepThrough]
            get { return mSequenceListComponent; }
            set
            {
                // Setting the same component again changes nothing and does not rebuild Events.
                if (mSequenceListComponent != value)
                {
                    if (mSequenceListComponent != null)
                        this.mSequenceListComponent.SelectedSequencesChanged -= new EventHandler(mSequenceListComponent_SelectedSequencesChanged);
                    
                    this.mSequenceListComponent = value;
                    
                    if (mSequenceListComponent != null)
                        this.mSequenceListComponent.SelectedSequencesChanged += new EventHandler(mSequenceListComponent_SelectedSequencesChanged);
                    
                    if (this.LookAtSequenceListComponent)
                        this.UpdateValuesFromSequenceListComponent();
                }
            }
        }

        /// <summary>
        /// A null component yields null Events. Otherwise a new list is built, even an empty one,
        /// so the Events setter always sees a new reference and raises EventsChanged.
        /// </summary>
        private void UpdateValuesFromSequenceListComponent()
        {
            if (this.SequenceListComponent == null)
                this.Events = null;
            else
            {
                ObserverEventList lEvents = new ObserverEventList();
                if (this.SequenceListComponent.SelectedSequences != null)
                {
                    foreach (ObserverSequence lSeq in this.SequenceListComponent.SelectedSequences)
                    {
                        lEvents.AddRange(lSeq.Events);
                    }
                }
                this.Events = lEvents;
            }
        }

        /// <summary>
        /// The Events setter has already reset the selection, and this step overrides it. For
        /// example, with the flag false and selected sequences holding events a, b and c, the
        /// setter first clears the selection and this then selects a alone.
        /// </summary>
        void mSequenceListComponent_SelectedSequencesChanged(object sender, EventArgs e)
        {
            if (this.LookAtSequenceListComponent)
                this.UpdateValuesFromSequenceListComponent();

            if (this.ChangeOfSequenceListSelectAllItems)
                this.SelectAllEvents();
            else
                this.SelectFirstEvent();
        }


        private ObserverEventList mEvents = null;
        [DefaultValue(typeof(ObserverEventList), "null")]
        [Browsable(true)]
        public ObserverEventList Events
        {
            [DebuggerStepThrough]
            get { return this.mEvents; }
            set
            {
                // The comparison is by reference, so assigning the same list again does nothing
                // even if its contents changed.
                if (this.mEvents != value)
                {
                    this.mEvents = value;

                    this.OnEventsChanged(EventArgs.Empty);

                    if (this.ChangeOfSequenceListSelectAllItems)
                        this.SelectAllEvents();
                    else
                        this.UnselectEvents();
                }
            }
        }

        private ObserverEvent[] mSelectedEvents = null;
        [DefaultValue(typeof(ObserverEvent[]), "null")]
        [Browsable(true)]
        [DesignerSerializationVisibilityAttribute(DesignerSerializationVisibility.Hidden)]
        public ObserverEvent[] SelectedEvents
        {
            [DebuggerStepThrough]
            get { return mSelectedEvents; }
            // Routing through SelectEvents applies its change detection to designer and code
            // assignments alike.
            set { this.SelectEvents(value); }
        }


        [DefaultValue(typeof(bool), "true")]
        [Browsable(true)]
        public bool LookAtSequenceListComponent
        {
            [DebuggerStepThrough]
            get { return this.mLookAtSequenceListComponent; }
            set { this.mLookAtSequenceListComponent = value; }
        }

        private bool mChangeOfSequenceListSelectAllItems = false;
        [DefaultValue(typeof(bool), "false")]
        [Browsable(true)]
        public bool ChangeOfSequenceListSelectAllItems 
        {
            [DebuggerStepThrough]
            get { return this.mChangeOfSequenceListSelectAllItems; }
            set { this.mChangeOfSequenceListSelectAllItems = value; }
        }

        /// <summary>
        /// Hebt die aktuelle Markierung auf.
        /// </summary>
        public void UnselectEvents()
        {
            this.SelectedEvents = new ObserverEvent[] { };
        }
        
        /// <summary>
        /// With Events null the current selection is left as it is.
        /// </summary>
        public void SelectAllEvents()
        {
            if (this.Events != null)
                this.SelectedEvents = this.Events.ToArray();
        }

        /// <summary>
        /// With no events the selection is left unchanged rather than cleared.
        /// </summary>
        public void SelectFirstEvent()
        {
            if ((this.Events != null) && (this.Events.Count > 0))
                this.SelectEvent(this.Events[0]);
        }
        
        /// <summary>
        /// Null is treated as an empty selection, and the caller's array is stored as is. The event
        /// fires only when the length or an element at some position differs; for example, [a, b]
        /// replaced by a new [a, b] is stored silently, while [a] replaced by [b] raises
        /// SelectedEventsChanged.
        /// </summary>
        public void SelectEvents(ObserverEvent[] events)
        {
            // Keeping an empty or absent selection empty returns here, so no event fires and a
            // null selection stays null.
            if (((this.mSelectedEvents == null) || (this.mSelectedEvents.Length == 0)) &&
                ((events == null) || (events.Length == 0)))
                return;

            if (events == null)
                events = new ObserverEvent[] { };

            if (this.mSelectedEvents == null)
                this.mSelectedEvents = new ObserverEvent[] { };

            if (this.mSelectedEvents != events)
            {
                bool lEventChanges = false;
                if (events.Length != this.mSelectedEvents.Length)
                    lEventChanges = true;
                else
                {
                    for (int i = 0; i < this.mSelectedEvents.Length; i++)
                        if (this.mSelectedEvents[i] != events[i])
                        {
                            lEventChanges = true;
                            break;
                        }
                }

                this.mSelectedEvents = events;

                if (lEventChanges)
                    this.OnSelectedEventsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Null clears the selection; otherwise exactly this one event becomes selected.
        /// </summary>
        public void SelectEvent(ObserverEvent eventO)
        {
            if (eventO == null)
            {
                this.UnselectEvents();
                return;
            }
            ObserverEvent[] events = new ObserverEvent[] { eventO };
            this.SelectEvents(events);
        }


    }
}
