using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;
using DirectShowLib;

namespace DirectShowLib.GraphMap
{
    /// <summary>
    /// Data structure for the database that holds the filter information.
    /// </summary>
    [DebuggerDisplay("Name={Name}")]
    [Serializable]
    public class Filter:IDisposable
    {
        /// <summary>
        /// The library's real destructor which will call Cleanup.
        /// </summary>
        ~Filter()
        {
            // Finalizer disposes the pin list. A list shared with another filter would be disposed
            // for both.
            Cleanup();
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Filter"/> class.
        /// </summary>
        public Filter()
        {
            Unique = Guid.NewGuid();
            Name = "";
            VendorInfo = "";
            FileName = "";
            FileVersion = null;
            ClassID = Guid.Empty;
            SeekingCapabilities = 0;
            // The state is set by casting a raw number, so it depends on how FilterState numbers
            // its members.
            FilterState = (FilterState)3;
            Pins = new PinList();
        }

        #region Fields (but its actually Properties)

        /// <summary>
        /// Globally unique ID (used internally only)
        /// </summary>
        /// <value>The unique.</value>
        [Browsable(false)]
        public Guid Unique { get; set; }

        /// <summary>
        /// Name of the filter. We might want to use another name as the filter names sometimes are just strange
        /// </summary>
        /// <value>The name.</value>
        [Category("Allgemein")]
        public String Name { get; set; }

        /// <summary>
        /// Where is the filter in the hdd?
        /// </summary>
        /// <value>The name of the file.</value>
        [Category("Allgemein")]
        public String FileName { get; set; }

        /// <summary>
        /// ClassID of the filter. This information is needed t create the filter while runtime
        /// </summary>
        /// <value>The class ID.</value>
        [Category("Allgemein")]
        public Guid ClassID { get; set; }

        /// <summary>
        /// Version Info
        /// </summary>
        /// <value>The file version.</value>
        [Category("Details")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public VersionInfo FileVersion { get; set; }

        /// <summary>
        /// VendorInfo ( IBaseFilter::QueryVendorInfo )
        /// </summary>
        /// <value>The vendor info.</value>
        [Category("Details")]
        public String VendorInfo { get; set; }

        /// <summary>
        /// List of the pins of the filter
        /// </summary>
        /// <value>The pins.</value>
        [Category("Details")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public PinList Pins { get; set; }


        /// <summary>
        /// the Merit value of the filter (do not use it now)
        /// </summary>
        /// <value>The merit.</value>
        [Category("Details")]
        public UInt32 Merit { get; set; }

        /// <summary>
        /// Version of the class object - internal version for the class factories. need not necesserily the same as the file version
        /// </summary>
        /// <value>The version.</value>
        [Category("Details")]
        public UInt32 Version { get; set; }

        /// <summary>
        /// FilterState and SeekingCapabilities hold the state and seeking flags read for this
        /// filter.
        /// </summary>
        [Category("Details")]
        public FilterState FilterState { get; set; }

        [Category("Details")]
        public AMSeekingSeekingCapabilities SeekingCapabilities { get; set; }

        /// <value>The unique string.</value>
        [XmlIgnore]
        [Browsable(false)]
        public string UniqueString {get{return ClassID.ToString();}}

        #endregion

        /// <summary>
        /// Call after XML deserialization. Pin.Filter is XmlIgnore, so every pin comes back without
        /// its owner until this runs. It also replaces a null Pins list with an empty one.
        /// </summary>
        public void Validate()
        {
            if (Pins == null)
                Pins = new PinList();
            foreach (Pin p in Pins)
            {
                p.Filter = this;
            }
        }
        /// <summary>
        /// Method called when object is to be deleted
        /// </summary>
        private void Cleanup()
        {
            // Disposing the list may dispose each pin, and with them each pin's media types.
            if (Pins != null) Pins.Dispose();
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
