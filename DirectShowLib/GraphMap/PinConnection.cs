using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace DirectShowLib.GraphMap
{
    /// <summary>
    /// Data structure for the database that holds the Pin information.
    /// </summary>
    [DebuggerDisplay("From={FromName} To={ToName}")]
    [Serializable]
    public class PinConnection: IDisposable
    {
        /// <summary>
        /// The library's real destructor which will call Cleanup.
        /// </summary>
        ~PinConnection()
        {
            // Finalizer only clears the two pin references and never disposes the pins, which are
            // owned by their filters.
            Cleanup();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PinConnection"/> class.
        /// </summary>
        public PinConnection()
        {
            // Empty GUIDs mean no end has been bound yet. Only the GUIDs are written to XML; the
            // Pin objects must be looked up again by Unique after loading.
            FromPinUnique = Guid.Empty;
            ToPinUnique = Guid.Empty;
            FromPin = null;
            ToPin = null;
        }
        #region Fields (but its actually Properties)
        /// <summary>
        /// Gets or sets the localizable pin in unique.
        /// </summary>
        /// <value>The localizable pin in unique.</value>
        public Guid FromPinUnique { get; set; }
        /// <summary>
        /// Gets or sets the external pin in unique.
        /// </summary>
        /// <value>The external pin in unique.</value>
        public Guid ToPinUnique { get; set; }

        /// <value>From pin.</value>
        [XmlIgnore]
        public Pin FromPin
        {
            get { return mFromPin; }
            // Setting a pin also copies its Unique into the saved GUID. Setting null leaves the
            // old GUID in place, so the link can still be resolved after loading.
            set { mFromPin = value; if (mFromPin != null) { this.FromPinUnique = mFromPin.Unique; } }
        }
        /// <value>To pin.</value>
        [XmlIgnore]
        public Pin ToPin
        {
            get { return mToPin; }
            set { mToPin = value; if (mToPin != null) { this.ToPinUnique = mToPin.Unique; } }
        }
        /// <value>From name.</value>
        public String FromName
        {
            get
            {
                if (FromPin == null)
                    return "*null*";
                // Throws if the pin has no Filter; call Filter.Validate after loading so pins have
                // their owner.
                return string.Format("{0} at {1}", FromPin.Name, FromPin.Filter.Name);
            }
        }
        /// <value>To name.</value>
        public String ToName
        {
            get
            {
                if (ToPin == null)
                    return "*null*";
                return string.Format("{0} at {1}", ToPin.Name, ToPin.Filter.Name);
            }
        }

        /// <value>The unique string.</value>
        [XmlIgnore]
        public String UniqueString
        {
            // Unlike FromName and ToName, this has no null check and throws while either end is
            // unresolved.
            get { return FromPin.UniqueString + ";" + ToPin.UniqueString; }
        }
        #endregion

        private Pin mFromPin;

        private Pin mToPin;
        /// <summary>
        /// An output pin as first param becomes the source, otherwise the target
        /// </summary>
        /// <param name="a">Local pin.</param>
        /// <param name="b">External pin.</param>
        public void SetPins(Pin a, Pin b)
        {
            // Whichever pin is the output becomes FromPin. Any other direction, including Unknown,
            // makes a the target. Throws if a is null.
            if (a.Direction == PinDirection.Output)
            {
                FromPin = a;
                ToPin = b;
            }
            else
            {
                ToPin = a;
                FromPin = b;
            }
        }

        #region IDisposable Members

        /// <summary>
        /// Method called when object is to be deleted
        /// </summary>
        private void Cleanup()
        {
            // Goes through the setters with null, so FromPinUnique and ToPinUnique keep their last
            // values.
            FromPin = null;
            ToPin = null;
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.Object"/> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            Cleanup();
        }
        #endregion
    }
}
