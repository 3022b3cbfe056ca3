/*
 * Keeps a list of event data items and the current selection among them. Selection changes on the
 * attached event list component rebuild that list from the Data of every selected event, as long
 * as LookAtEventListComponent is true, and then select either all items or only the first. Every
 * change of selection goes through SelectEventDatas, which compares the old and new arrays element
 * by element. Only on a real change does it hand the non-null parts of each selected item to the
 * dispatcher component and then raise SelectedEventDatasChanged. Setting EventDatas raises
 * EventDatasChanged and then selects all items or none, depending on
 * ChangeOfEventDataListSelectAllItems.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;

namespace DirectShowLib.Conversion
{
    /// <summary>
    /// Connect a <see cref="ObserverEventListComponent"/> to <see cref="ObserverDispatcherComponent"/>.
    /// </summary>
    public class ObserverEventDataListComponent : Component
    {
        /// <summary>
        /// Occurs when EventDatas has changed
        /// </summary>
        public event EventHandler EventDatasChanged;

        /// <summary>
        /// Occurs when SelectedEventDatas has changed
        /// </summary>
        public event EventHandler SelectedEventDatasChanged;

        /// <summary>
        /// Created by InitializeComponent and released in Dispose; this class adds nothing to it.
        /// </summary>
        IContainer components;

        #region Dispose and Initialize

        protected override void Dispose(bool disposing)
		{
            // Only managed disposal (disposing true) releases the container; the base call runs in
            // both cases.
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() 
		{
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Defaults to true, matching the DefaultValue attribute, so the data list follows the
        /// event list's selection unless this is switched off.
        /// </summary>
        bool mLookAtEventListComponent = true;

        /// <summary>
        /// Constructor for ObserverEventDataListComponent
        /// </summary>
        public ObserverEventDataListComponent()
		{
            InitializeComponent();
        }

        /// <summary>
        /// Constructor for ObserverEventDataListComponent
        /// </summary>
        public ObserverEventDataListComponent(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Raises the <see cref="ObserverEventDataListComponent.SelectedEventDatasChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void OnSelectedEventDatasChanged(EventArgs e)
        {
            if (SelectedEventDatasChanged != null)
            {
                SelectedEventDatasChanged(this, e);
            }
        }

        /// <summary>
        /// Raises the <see cref="ObserverEventDataListComponent.EventDatasChanged"/> event.
        /// </summary>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        public virtual void OnEventDatasChanged(EventArgs e)
        {
            if (EventDatasChanged != null)
            {
                EventDatasChanged(this, e);
            }
        }

        #region EventListComponent

        ObserverEventListComponent mEventListComponent;

        public ObserverEventListComponent EventListComponent
        {
            [DebuggerStepThrough]
            get { return mEventListComponent; }
            set
            {
                // Assigning the component already held does nothing, so the handler is never
                // subscribed twice and no rebuild happens.
                if (mEventListComponent != value)
                {
                    if (mEventListComponent != null)
                    {
                        // Unhook from the old component first so its selection changes no longer
                        // reach this instance.
                        mEventListComponent.SelectedEventsChanged -= new EventHandler(mEventDataListComponent_SelectedDatasChanged);
                    }
                    mEventListComponent = value;
                    if (mEventListComponent != null)
                    {
                        mEventListComponent.SelectedEventsChanged += new EventHandler(mEventDataListComponent_SelectedDatasChanged);
                    }
                    // With LookAtEventListComponent false, EventDatas is left unchanged both here
                    // and in the selection handler.
                    if (LookAtEventListComponent)
                    {
                        UpdateValuesFromEventListComponent();
                    }
                }
            }
        }

        /// <summary>
        /// Builds EventDatas by concatenating the Data of each selected event in selection order,
        /// so two selected events with 2 and 3 items give a list of 5. No component gives null, and
        /// no selection gives an empty list.
        /// </summary>
        void UpdateValuesFromEventListComponent()
        {
            if (EventListComponent == null)
            {
                EventDatas = null;
                return;
            }
            ObserverEventDataList list = new ObserverEventDataList();

            if (EventListComponent.SelectedEvents != null)
            {
                foreach (ObserverEvent evt in EventListComponent.SelectedEvents)
                {
                    list.AddRange(evt.Data);
                }
            }

            // Going through the setter raises EventDatasChanged and resets the selection when this
            // list differs from the current one.
            EventDatas = list;
        }

        /// <summary>
        /// After the optional rebuild, the selection becomes all items or only the first. In the
        /// first-item case the EventDatas setter has already cleared the selection, so listeners
        /// see an empty selection just before the first item is selected.
        /// </summary>
        void mEventDataListComponent_SelectedDatasChanged(object sender, EventArgs e)
        {
            if (LookAtEventListComponent)
            {
                UpdateValuesFromEventListComponent();
            }

            // The setter has already selected everything in this case; the repeat builds an equal
            // array, which SelectEventDatas compares element by element, so no second event is
            // raised.
            if (ChangeOfEventDataListSelectAllItems)
            {
                SelectAllEventDatas();
            }
            else
            {
                // If EventDatas is empty, the selection the setter cleared stays empty.
                SelectFirstEventData();
            }
        }

        #endregion EventListComponent

        #region Dispatcher

        ObserverDispatcherComponent mDispatcherComponent;

        public ObserverDispatcherComponent DispatcherComponent
        {
            [DebuggerStepThrough]
            get { return mDispatcherComponent; }
            set { mDispatcherComponent = value; }
        }

        /// <summary>
        /// Flattens the selection into one list holding the non-null Exception, Filter,
        /// FilterGraph, VideoMediaType, Pin and MediaType of each item, in that order per item. For
        /// example, two items that each have only a Filter and a Pin give four objects. Without a
        /// dispatcher nothing happens.
        /// </summary>
        void DispatchCurrentSelection()
        {
            if (DispatcherComponent != null)
            {
                ArrayList list = new ArrayList();

                if (SelectedEventDatas != null)
                {
                    foreach (ObserverEventData data in SelectedEventDatas)
                    {
                        if (data.Exception != null)
                        {
                            list.Add(data.Exception);
                        }

                        if (data.Filter != null)
                        {
                            list.Add(data.Filter);
                        }

                        if (data.FilterGraph != null)
                        {
                            list.Add(data.FilterGraph);
                        }

                        if (data.VideoMediaType != null)
                        {
                            list.Add(data.VideoMediaType);
                        }

                        if (data.Pin != null)
                        {
                            list.Add(data.Pin);
                        }

                        if (data.MediaType != null)
                        {
                            list.Add(data.MediaType);
                        }
                    }
                }

                // This runs even when the list is empty, so the dispatcher also learns that the
                // selection was cleared.
                DispatcherComponent.SetObjects(list);
            }
        }


        #endregion Dispatcher

        #region EventDatas

        ObserverEventDataList mEventDatas;

        /// <summary>
        /// Gets or sets the event data items.
        /// </summary>
        [Browsable(true)]
        [DefaultValue(typeof(ObserverEventDataList), "null")]
        public ObserverEventDataList EventDatas
        {
            [DebuggerStepThrough]
            get { return mEventDatas; }
            set
            {
                // Assigning the current list again does nothing. Any other value raises
                // EventDatasChanged before the selection is reset, so listeners see the new list
                // while the old selection is still current.
                if (mEventDatas != value)
                {
                    mEventDatas = value;
                    OnEventDatasChanged(EventArgs.Empty);
                    // A null list with select-all on keeps the old selection, because
                    // SelectAllEventDatas ignores null.
                    if (ChangeOfEventDataListSelectAllItems)
                    {
                        SelectAllEventDatas();
                    }
                    else
                    {
                        UnselectEventDatas();
                    }
                }
            }
        }


        #endregion EventDatas

        #region SelectedEvents

        /// <summary>
        /// Null until the first non-empty selection; after that, an empty array stands for no
        /// selection.
        /// </summary>
        ObserverEventData[] mSelectedEventDatas;

        /// <summary>
        /// Gets or sets the selected event data items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [DefaultValue(typeof(ObserverEventData[]), "null")]
        public ObserverEventData[] SelectedEventDatas
        {
            [DebuggerStepThrough]
            get { return mSelectedEventDatas; }
            set
            {
                // Every write goes through SelectEventDatas, so the same change detection and
                // dispatch apply to designer and code.
                SelectEventDatas(value);
            }
        }

        #endregion SelectedEvents

        #region LookAtEventListComponent

        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        public bool LookAtEventListComponent
        {
            [DebuggerStepThrough]
            get { return mLookAtEventListComponent; }
            set
            {
                mLookAtEventListComponent = value;
            }
        }

        #endregion LookAtEventListComponent

		#region ChangeOfEventDataListSelectAllItems

		bool mChangeOfEventDataListSelectAllItems;

		/// <summary>
		/// When this property is set to true on change of <see cref="EventDatas"/> all items are automatically selected, 
		/// otherwise no item is selected.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(typeof(bool), "false")]
		public bool ChangeOfEventDataListSelectAllItems
		{
			[DebuggerStepThrough]
			get { return mChangeOfEventDataListSelectAllItems; }
			set { mChangeOfEventDataListSelectAllItems = value; }
		}

		#endregion ChangeOfEventDataListSelectAllItems

        #region Methods

        /// <summary>
        /// Deselect all events.
        /// </summary>
        public void UnselectEventDatas()
        {
            // When nothing is selected yet, this returns early in SelectEventDatas and raises no
            // event.
            SelectedEventDatas = new ObserverEventData[0];
        }

        /// <summary>
        /// Select all events.
        /// </summary>
        public void SelectAllEventDatas()
        {
            if (EventDatas != null)
            {
                // Selects the items as a new array; when EventDatas is null the selection is left
                // as it is.
                SelectedEventDatas = EventDatas.ToArray();
            }
        }

        public void SelectFirstEventData()
        {
            if (EventDatas != null)
            {
                if (EventDatas.Count > 0)
                {
                    SelectEventData(EventDatas[0]);
                }
            }
        }

        /// <summary>
        /// Null and empty both mean nothing is selected, and going from nothing to nothing returns
        /// early. Otherwise the new array is stored, with null turned into an empty array. Dispatch
        /// and the event run only when the length or some element differs: going from [a,b] to
        /// [a,c] differs at index 1 and triggers both, while an equal [a,b] in another array is
        /// stored silently.
        /// </summary>
        public void SelectEventDatas(ObserverEventData[] events)
        {
            if (mSelectedEventDatas == null || mSelectedEventDatas.Length == 0)
            {
                if (events == null || events.Length == 0)
                {
                    return;
                }
            }

            if (events == null)
            {
                events = new ObserverEventData[0];
            }
            if (mSelectedEventDatas == null)
            {
                mSelectedEventDatas = new ObserverEventData[0];
            }

            // The same array instance passed again is ignored, even if its elements were changed
            // in place.
            if (mSelectedEventDatas != events)
            {
                bool HasChanged = false;

                if (events.Length != mSelectedEventDatas.Length)
                {
                    HasChanged = true;
                }
                else
                {
                    for (int i = 0; i < mSelectedEventDatas.Length; i++)
                    {
                        // Positions are compared one by one, so the same items in another order
                        // count as a change.
                        if (mSelectedEventDatas[i] != events[i])
                        {
                            HasChanged = true;
                            break;
                        }
                    }
                }

                mSelectedEventDatas = events;

                if (HasChanged)
                {
                    // Dispatch runs before the event, so SelectedEventDatasChanged handlers see
                    // the dispatcher already updated.
                    DispatchCurrentSelection();
                    OnSelectedEventDatasChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Null clears the selection; any other item becomes a one-element selection.
        /// </summary>
        public void SelectEventData(ObserverEventData eventData)
        {
            if (eventData == null)
            {
                UnselectEventDatas();
            }
            else
            {
                ObserverEventData[] events = new ObserverEventData[1];
                events[0] = eventData;
                SelectEventDatas(events);
            }
        }

        #endregion Methods

    }
}
