/*
 * Routes a selection of graph objects to three optional list components, choosing by the highest
 * level present: a single filter graph, then filters, then pins, then media types. Each Set method
 * fills the matching component, selects its first entry, and empties the components above it in
 * that chain. It then records the type of object now shown in ActivatedType, and each change to
 * that property raises ActivatedTypeChanged. The list components are assigned through properties
 * and may be null; in that case the matching Set call leaves that component and ActivatedType as
 * they are.
 */
using System;
using System.ComponentModel;
using DirectShowLib.GraphMap;

namespace DirectShowLib.Conversion
{
	using MediaType = DirectShowLib.GraphMap.MediaType;
	using FilterGraph = DirectShowLib.GraphMap.FilterGraph;
	public class ObserverDispatcherComponent : Component
	{
        /// <summary>
        /// Backing delegate for ActivatedTypeChanged; the explicit add and remove accessors combine
        /// handlers into it.
        /// </summary>
        private event EventHandler ad = null; //Action Delegate

        private FilterListComponent mFilterListComponent;
        private PinListComponent mPinListComponent;
        private MediaTypeListComponent mMediaTypeListComponent;

        /// <summary>
        /// After a Set call this holds typeof(Filter), typeof(Pin) or typeof(MediaType); after
        /// Clear it holds null.
        /// </summary>
        private Type mActivatedType;

		private System.ComponentModel.IContainer components;

		public ObserverDispatcherComponent()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The component registers with the container before its own private components container
		/// is created.
		/// </summary>
		public ObserverDispatcherComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
		}

        public event EventHandler ActivatedTypeChanged
        {
            add { ad += value; }
            remove { ad -= value; }
        }

        /// <summary>
        /// Raises the event with this component as sender, and does nothing when no handler is
        /// attached.
        /// </summary>
        public virtual void OnActivatedTypeChanged(EventArgs e)
        {
            if (ad != null)
                ad(this, e);
        }

        public FilterListComponent FilterListComponent
        {
            get { return mFilterListComponent; }
            set { mFilterListComponent = value; }
        }
        
        public PinListComponent PinListComponent
        {
            get { return mPinListComponent; }
            set { mPinListComponent = value; }
        }

        public MediaTypeListComponent MediaTypeListComponent
        {
            get { return mMediaTypeListComponent; }
            set { mMediaTypeListComponent = value; }
        }

        /// <summary>
        /// Hidden from the property grid and from designer serialization, so the runtime value is
        /// not written into designer code.
        /// </summary>
        [DefaultValue(typeof(Type), "null")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Type ActivatedType
        {
            get { return mActivatedType; }
            set
            {
                // The event fires only on a real change, so setting the same type twice raises it
                // once.
                if (mActivatedType != value)
                {
                    mActivatedType = value;
                    OnActivatedTypeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// SetMediaType(null) empties the filter, pin and media type components. If a media type
        /// component exists, it first sets ActivatedType to typeof(MediaType), so handlers may see
        /// that change before the change to null.
        /// </summary>
        public void Clear()
        {
            SetMediaType(null);
            ActivatedType = null;
        }

        /// <summary>
        /// Objects are sorted into four lists by runtime type; anything else is ignored, and a null
        /// sequence behaves like an empty one.
        /// </summary>
        public void SetObjects(System.Collections.IEnumerable objs)
        {
            System.Collections.Generic.List<FilterGraph> filterGraphList = new System.Collections.Generic.List<FilterGraph>();
            System.Collections.Generic.List<Filter> filterList = new System.Collections.Generic.List<Filter>();
            System.Collections.Generic.List<Pin> pinList = new System.Collections.Generic.List<Pin>();
            System.Collections.Generic.List<MediaType> mediaTypeList = new System.Collections.Generic.List<MediaType>();

            if (objs != null)
            {
                foreach (object obj in objs)
                {                    
                    if (obj is FilterGraph)
                        filterGraphList.Add((FilterGraph)obj);

                    else if (obj is Filter)
                        filterList.Add((Filter) obj);

                    else if (obj is Pin)
                        pinList.Add((Pin) obj);

                    else if (obj is MediaType)
                        mediaTypeList.Add((MediaType) obj);
                }
            }

            // Only the highest level present is used. For example, two filters mixed with three
            // pins lead to a filter list of the two filters, and the pins are ignored.
            if (filterGraphList.Count > 0)
            {
                // More than one graph sets nothing, and it does not fall through to the other
                // lists or to Clear, so the current display stays as it was.
                if (filterGraphList.Count == 1)
                    SetFilterGraph(filterGraphList[0]);
            }
            else if (filterList.Count > 0)
            {
                    SetFilterList(filterList);
            }
            else if (pinList.Count > 0)
            {
                    SetPinList(pinList);
            }
            else if (mediaTypeList.Count > 0)
            {
                    SetMediaTypeList(mediaTypeList);
            }
            else
            {
                // Reached when no recognised object is present, including for a null or empty
                // sequence.
                Clear();
            }
        }

        /// <summary>
        /// After the graph is assigned, Filters is read back to select its first filter; pins and
        /// media types are not touched here.
        /// </summary>
        public void SetFilterGraph(FilterGraph filterGraph)
        {
            if (FilterListComponent != null)
            {
                FilterListComponent.FilterGraph = filterGraph;
                
                if (FilterListComponent.Filters != null && FilterListComponent.Filters.Count > 0)
                {
                    FilterListComponent.SelectFilter((Filter)FilterListComponent.Filters[0]);
                }
                
                ActivatedType = typeof(Filter);
            }
        }

        /// <summary>
        /// A null list is passed through, so SetFilter(null) empties the filter component but still
        /// sets ActivatedType to typeof(Filter) when that component exists.
        /// </summary>
        public void SetFilterList(FilterList filterList)
        {
            if (FilterListComponent != null)
            {
                FilterListComponent.Filters = filterList;
                                
                if (FilterListComponent.Filters != null && FilterListComponent.Filters.Count > 0)
                {
                    FilterListComponent.SelectFilter((Filter)FilterListComponent.Filters[0]);
                }
                
                ActivatedType = typeof(Filter);
            }
        }
                
        public void SetFilterList(System.Collections.Generic.IEnumerable<Filter> filterList)
        {        
            SetFilterList(new FilterList(filterList));
        }

        public void SetFilter(Filter filter)
        {
            if (filter == null)
                SetFilterList(null);
            else
                SetFilterList(new FilterList(new Filter[] {filter}));
        }
               
        /// <summary>
        /// The filter component is emptied first, so it no longer shows filters alongside these
        /// pins; the media type component is left as it is.
        /// </summary>
        public void SetPinList(PinList pinList)
        {
            if (FilterListComponent != null)
                FilterListComponent.Filters = null;

            if (PinListComponent != null)
            {
                PinListComponent.Pins = pinList;
            
                if (PinListComponent.Pins != null && PinListComponent.Pins.Count > 0)
                {
                    PinListComponent.SelectPin(PinListComponent.Pins[0]);
                }
            
                ActivatedType = typeof (Pin);
            }
        }
                      
        public void SetPinList(System.Collections.Generic.IEnumerable<Pin> pinList)
        {
           SetPinList(new PinList(pinList));
        }

        public void SetPin(Pin pin)
        {
            if (pin == null)
                SetPinList(null);
            else
                SetPinList(new PinList(new Pin[] { pin }));
        }

        /// <summary>
        /// Both higher-level components are emptied before the media types are shown, whether or
        /// not a media type component exists.
        /// </summary>
        public void SetMediaTypeList(MediaTypeList mediaTypeList)
        {
            if (FilterListComponent != null)
                FilterListComponent.Filters = null;

            if (PinListComponent != null)
                PinListComponent.Pins = null;

            if (MediaTypeListComponent != null)
            {
                MediaTypeListComponent.MediaTypes = mediaTypeList;
                
                if (MediaTypeListComponent.MediaTypes != null && MediaTypeListComponent.MediaTypes.Count > 0)
                {
                    MediaTypeListComponent.SelectMediaType(MediaTypeListComponent.MediaTypes[0]);
                }                
            
                ActivatedType = typeof(MediaType);
            }
        }

        public void SetMediaTypeList(System.Collections.Generic.IEnumerable<MediaType> mediaTypeList)
        {        
            SetMediaTypeList(new MediaTypeList(mediaTypeList));
        }

        public void SetMediaType(MediaType mediaType)
        {
            if (mediaType == null)
                SetMediaTypeList(null);
            else
                SetMediaTypeList(new MediaTypeList(new MediaType[] { mediaType }));
        }

		/// <summary>
		/// The designer container is disposed only when disposing is true, that is, on an explicit
		/// Dispose call.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
