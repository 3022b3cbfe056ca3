using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using DirectShowLib;

namespace DirectShowLib.GraphMap
{
    /// <summary>
    /// Data structure for the database that holds the Pin information.
    /// </summary>
    [DebuggerDisplay("{Direction}: {Name}   Filter={FilterName}")]
    [Serializable]
    public class Pin : IDisposable
    {
        /// <summary>
        /// The library's real destructor which will call Cleanup.
        /// </summary>
        ~Pin()
        {
            // Runs Cleanup on the finalizer thread, where it disposes MediaTypes and clears the
            // filter and connected pin links.
            Cleanup();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Pin"/> class.
        /// </summary>
        public Pin() {
            // A fresh Unique is made for every pin. PinConnection saves only these GUIDs, so a
            // saved connection only matches the Unique that was serialized with the pin.
            Unique = Guid.NewGuid();
            Name = "";
            ConectedMediaType = null;
            Direction = PinDirection.Unknown;
            Filter = null;
            ConnectedPin = null;
            MediaTypes = new MediaTypeList();
            // Zero means no seeking capabilities are known yet.
            SeekingCapabilities = (AMSeekingSeekingCapabilities)0;
            TimeFormat = Guid.Empty;
            // A position of -1 means not yet read; 0 cannot be used for that because it is a valid
            // position.
            CurrentPosition = -1;
            StopPosition = -1;
            Preroll = 0;
        }

        #region Fields (but its actually Properties)

        /// <value>The unique.</value>
        [Browsable(false)]
        public Guid Unique { get; set; }

        /// <summary>
        /// The user defined name, initialized with the pin's name.
        /// </summary>
        /// <value>The name.</value>
        [Category("Allgemein")]
        public String Name { get; set; }


        /// <summary>
        /// Direction of the Pin (input/ouput)
        /// </summary>
        /// <value>The direction.</value>
        [Category("Allgemein")]
        public PinDirection Direction { get; set; }


        /// <summary>
        /// Binding to the filter's name
        /// </summary>
        /// <value>The name of the filter.</value>
        [XmlIgnore]
        [Category("Allgemein")]
        public String FilterName
        {
            // Returns empty text while the pin has no owning filter, so the property editor never
            // meets a null Filter.
            get
            {
                if (Filter != null)
                    return Filter.Name;
                return "";
            }
        }

        /// <summary>
        /// The selected media type
        /// </summary>
        /// <value>The conected type.</value>
        [Category("Allgemein")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MediaType ConectedMediaType { get; set; }

        /// <summary>
        /// List of all media types supported by the pin
        /// </summary>
        /// <value>The media types.</value>
        [Category("Details")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MediaTypeList MediaTypes { get; set; }

        /// <summary>
        /// Reference to the filter this pin belongs
        /// </summary>
        /// <value>The filter.</value>
        [Category("Details")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [XmlIgnore]
        public Filter Filter { get; set; }

        /// <summary>
        /// Connected pin
        /// </summary>
        /// <value>The connected pin.</value>
        [Category("Details")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [XmlIgnore]
        public Pin ConnectedPin { get; set; }

        /// <value>The unique string.</value>
        [XmlIgnore]
        [Browsable(false)]
        public String UniqueString
        {
            get
            {
                // A pin without a Filter has no identity string, so every such pin maps to the
                // same empty text.
                if (Filter == null)
                    return "";
                // Combines filter ClassID, direction and connected media type. Pins of the same
                // direction on one filter with the same type get equal strings.
                return Filter.UniqueString + ";" + Direction.ToString() + ";" + ( ConectedMediaType == null ? "" : ConectedMediaType.UniqueString);
            }
        }

        //IMediaSeeking
        /// <value>The seeking capabilities.</value>
        [Category("IMediaSeeking")]
        public AMSeekingSeekingCapabilities SeekingCapabilities { get; set; }

        /// <value>The time format.</value>
        [Category("IMediaSeeking")]
        public Guid TimeFormat { get; set; }

        /// <value>The durantion.</value>
        [Category("IMediaSeeking")]
        public long Durantion { get; set; }
        /// <value>The current position.</value>
        [Category("IMediaSeeking")]
        public long CurrentPosition { get; set; }
        /// <value>The stop position.</value>
        [Category("IMediaSeeking")]
        public long StopPosition { get; set; }
        /// <value>The preroll.</value>
        [Category("IMediaSeeking")]
        public long Preroll { get; set; }
        /// <value>The rate.</value>
        [Category("IMediaSeeking")]
        public double Rate { get; set; }

        //allocator properties


        /// <summary>
        /// a_cBuffers	-1 if not fixed.
        /// </summary>
        /// <value>A_cBuffers.</value>
        [Category("AllocatorProperties")]
        public int APcBuffers { get; set; }

        /// <summary>
        /// a_cbBuffer	-1 if any buffer size from 50 % to 200 % the requested buffer size is ok.
        /// </summary>
        /// <value>The A_cb buffer.</value>
        [Category("AllocatorProperties")]
        public int APcbBuffer { get; set; }

        /// <summary>
        /// a_cbAlign	-1 if not fixed.
        /// </summary>
        /// <value>A_cb align.</value>
        [Category("AllocatorProperties")]
        public int APcbAlign { get; set; }

        /// <summary>
        /// a_cbPrefix	-1 if not fixed.
        /// </summary>
        /// <value>A_cb prefix.</value>
        [Category("AllocatorProperties")]
        public int APcbPrefix { get; set; }
        #endregion
        /// <summary>
        /// Method called when object is to be deleted
        /// </summary>
        private void Cleanup()
        {
            // MediaTypes can be replaced through its setter or by deserialization, so it may be
            // null here.
            if (MediaTypes != null)
                MediaTypes.Dispose();
            // Links are cleared so the pin no longer refers to its filter or peer; the peer pin
            // keeps its own link to this one.
            Direction = PinDirection.Unknown;
            Filter = null;
            ConnectedPin = null;
        }
        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.Object"/> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }
    }
}
