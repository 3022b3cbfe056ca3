/*
 * Models a DirectShow filter graph in memory: its filters, their pins and the connections between
 * pins, plus stored seeking, video, audio and control values. After XML loading, Validate builds
 * the flat pin list from the filters' own pins and turns each connection's pin ids into pin
 * references, linking both pins to each other. A sorted, joined string of filter and connection
 * ids gives an order-independent identity; it is cached, used for comparison and hashing, and
 * cleared by Validate. Each list class disposes its elements on Clear only if it was created
 * empty.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing;

namespace DirectShowLib.GraphMap
{
    [Serializable()]
	[System.Diagnostics.DebuggerDisplay("Filters={Filters.Count} Pins={Pins.Count}")]
	public class FilterGraph : IDisposable, IComparable<FilterGraph>
	{
		#region Destructor
		/// <summary>
		/// Runs the same Cleanup as Dispose, so the three lists are cleared and any elements they
		/// own are disposed.
		/// </summary>
		~FilterGraph()
		{
			Cleanup();
		}
		#endregion

		#region Constructors
		public FilterGraph()
		{
			this.Filters = new FilterList();
			this.Pins  = new PinList();
			this.PinConnections = new PinConnectionList();
			// Null marks the identity string as not yet built; UniqueString and GetHashCode build
			// it on first use.
			this.mUniqueString = null;
			this.SeekingCapabilities = 0;
			this.TimeFormat = Guid.Empty;
			this.CurrentPosition = -1;
			this.StopPosition = -1;
			this.Preroll = 0;
			this.FilterState = DirectShowLib.FilterState.Stopped;
		}
		#endregion

		#region Public Properties
        [Category("Allgemein")]
		public FilterList Filters { get; set; }
        [Category("Allgemein")]
		public PinConnectionList PinConnections { get; set; }
        /// <summary>
        /// Not written to XML: after loading it is rebuilt by ValidatePins from the pins each
        /// filter carries.
        /// </summary>
        [Category("Allgemein")]
		[XmlIgnore]
		public PinList Pins { get; set; }

        [Category("IMediaSeeking")]
        public AMSeekingSeekingCapabilities SeekingCapabilities { get; set; }
        [Category("IMediaSeeking")]
        public Guid TimeFormat { get; set; }
        [Category("IMediaSeeking")]
        public long Durantion { get; set; }
        [Category("IMediaSeeking")]
        public long CurrentPosition { get; set; }
        [Category("IMediaSeeking")]
        public long StopPosition { get; set; }
        [Category("IMediaSeeking")]
        public long Preroll { get; set; }
        [Category("IMediaSeeking")]
        public double Rate { get; set; }

        [Category("IBasicVideo")]
        public double VidAvgTimePerFrame { get; set; }
        [Category("IBasicVideo")]
        public int VidBitRate { get; set; }
        [Category("IBasicVideo")]
        public int VidBitErrorRate { get; set; }
        [Category("IBasicVideo")]
        public Size VidSize { get; set; }
        [Category("IBasicVideo")]
        public Rectangle VidSource { get; set; }
        [Category("IBasicVideo")]
        public Rectangle VidTarget { get; set; }
        [Category("IBasicVideo")]
        public Size VidAspectRatio { get; set; }

        [Category("IBasicAudio")]
        public int AudBalance { get; set; }
        [Category("IBasicAudio")]
        public int AudVolume { get; set; }

        [Category("IMediaControl")]
        public FilterState FilterState { get; set; }
		#endregion

		#region Find
		/// <summary>
		/// Linear search that returns the first pin with that id, or null; it only finds pins once
		/// Validate has filled Pins.
		/// </summary>
		public Pin FindPinFromUnique(Guid pinUnique)
		{
			for (int i = 0; i < this.Pins.Count; i++) {
				if (this.Pins[i].Unique == pinUnique) {
					return this.Pins[i];
				}
			}
			return null;
		}
		/// <summary>
		/// Matches the id at either end and returns the first such connection or null; each
		/// connection's FromPin and ToPin must already be set, as ValidatePinConnections does for
		/// ids it can resolve.
		/// </summary>
		public PinConnection FindConnectionFromPinUnique(Guid pinUnique)
		{
			for (int i = 0; i < this.PinConnections.Count; i++) {
				if (this.PinConnections[i].FromPin.Unique == pinUnique || this.PinConnections[i].ToPin.Unique == pinUnique) {
					return this.PinConnections[i];
				}
			}
			return null;
		}
		#endregion

		#region Validate
		/// <summary>
		/// A null list, such as from XML with no filters element, is replaced by an empty one so
		/// the later steps can iterate it.
		/// </summary>
		private void ValidateFilters()
		{
			if (this.Filters == null) {
				this.Filters = new FilterList();
			}

			foreach (Filter f in this.Filters) {
				f.Validate();
			}
		}

		private void ValidatePins()
		{
			if (this.Pins == null) {
				this.Pins = new PinList();
			}

			// Pins is not cleared first, so the result holds each filter's pins once only when the
			// list starts empty, as it does after loading.
			foreach (Filter f in this.Filters) {
				if (f.Pins != null) {
					this.Pins.AddRange(f.Pins);
				}
			}
		}

		private void ValidatePinConnections()
		{
			if (this.PinConnections == null) {
				this.PinConnections = new PinConnectionList();
			}

			foreach (PinConnection p in this.PinConnections) {
				Pin pin;
				
				// Resolves a pin only when the reference is missing and an id is given; an id with
				// no matching pin in Pins throws.
				if (p.FromPin == null && p.FromPinUnique != Guid.Empty) {
					pin = this.FindPinFromUnique(p.FromPinUnique);
					if (pin == null) {
						throw new Exception("PinConnection.FromPinUnique: undefined Pin");
					}
					p.FromPin = pin;
				}

				if (p.ToPin == null && p.ToPinUnique != Guid.Empty) {
					pin = this.FindPinFromUnique(p.ToPinUnique);
					if (pin == null) {
						throw new Exception("PinConnection.ToPinUnique: undefined Pin");
					}
					p.ToPin = pin;
				}

				// Both ends are linked to each other; a pin already linked to a different pin
				// throws, while re-linking the same pair is accepted. Example: with A–B linked, a
				// later A–C connection throws because A.ConnectedPin is B.
				if (p.FromPin != null && p.ToPin != null) {
					if (p.FromPin.ConnectedPin != null && p.FromPin.ConnectedPin != p.ToPin) {
						throw new Exception("Pin-Connection already defined");
					}
					
					if (p.ToPin.ConnectedPin != null && p.ToPin.ConnectedPin != p.FromPin) {
						throw new Exception("Pin-Connection already defined");
					}
					
					p.FromPin.ConnectedPin = p.ToPin;
					p.ToPin.ConnectedPin   = p.FromPin;
				}
			}
		}

		/// <summary>
		/// The order is required: filters are validated first, their pins are then gathered, and
		/// connections are resolved last against that gathered pin list.
		/// </summary>
		public void Validate()
		{
			// Filters or connections may have changed, so the cached identity is dropped and
			// rebuilt on next use.
			this.mUniqueString = null;

			this.ValidateFilters();
			this.ValidatePins();
			this.ValidatePinConnections();
		}
		#endregion

		#region UniqueString
		[Browsable(false)]
		public string UniqueString {
			get {
				if (this.mUniqueString == null) {
					this.BuildUniqueString();
				}
				return this.mUniqueString;
			}
		}

		/// <summary>
		/// Prefixes each filter id with ":F:" and each connection id with ":C:", then sorts, so
		/// list order does not matter. Example: filters "b" then "a" give ":F:b" and ":F:a", which
		/// sort to ":F:a:F:b".
		/// </summary>
		private void BuildUniqueString()
		{
			StringBuilder sb = new StringBuilder(4000);
			List<string> strings = new List<string>();
			
			this.mUniqueString = "";
			this.mUniqueHash = 0;
			
			//phase 1 generating strings
			foreach (Filter f in this.Filters) {
				strings.Add(":F:" + f.UniqueString);
			}
			
			foreach (PinConnection pc in this.PinConnections) {
				strings.Add(":C:" + pc.UniqueString);
			}
			
			//sort em
			strings.Sort();
			
			foreach (string s in strings) {
				sb.Append(s);
				// Summing per-string hashes keeps the hash independent of order; in the default
				// unchecked context the sum wraps on overflow.
				this.mUniqueHash += s.GetHashCode();
			}
			
			this.mUniqueString = sb.ToString();
		}
		private string mUniqueString;
		private int mUniqueHash;
		#endregion

		/// <summary>
		/// Shares the lazily built cache with UniqueString, so two graphs with equal identity
		/// strings get equal hashes.
		/// </summary>
		public override int GetHashCode()
		{
			if (this.mUniqueString == null) {
				this.BuildUniqueString();
			}
			return this.mUniqueHash;
		}

		#region Serialization
		public void SaveAsXmlFile(string fileName)
		{
			// StreamWriter replaces any existing file; the finally block closes it even if
			// serialization throws.
			StreamWriter sw = new StreamWriter(fileName);
			try {
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(FilterGraph));
				xmlSerializer.Serialize(sw, this);
			} finally {
				sw.Close();
			}
		}
		public static FilterGraph LoadFromXmlFile(string fileName)
		{
			StreamReader sr = new StreamReader(fileName);
			FilterGraph fg = null;
			
			try {
				XmlSerializer xmlSerializer = new XmlSerializer(typeof(FilterGraph));
				fg = (FilterGraph)xmlSerializer.Deserialize(sr);
				// Validation runs inside the try, so the file is closed if it throws, and the
				// exception still reaches the caller.
				fg.Validate();
				
			} finally {
				sr.Close();
			}
			return fg;
		}
		#endregion

		#region IDisposable
		/// <summary>
		/// Each list is checked for null because its property setter can leave it unset.
		/// </summary>
		private void Cleanup()
		{
			if (this.Filters != null) {
				this.Filters.Dispose();
			}
			if (this.PinConnections != null) {
				this.PinConnections.Dispose();
			}
			if (this.Pins != null) {
				this.Pins.Dispose();
			}
		}
		public void Dispose()
		{
			this.Cleanup();
		}
		#endregion

		#region IComparable
		public int CompareTo(FilterGraph other)
		{
			// Uses the culture-sensitive string CompareTo on the identity strings; a null other
			// throws NullReferenceException.
			return this.UniqueString.CompareTo(other.UniqueString);
		}
		#endregion
	}

	[Serializable()]
    public class FilterList: List<Filter>, IDisposable
    {
        #region Destructor
        ~FilterList()
        {
            Clear();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// An empty-constructed list owns its elements, so Clear and Dispose dispose each filter.
        /// </summary>
        public FilterList()
            : base()
        {
            this.NeedDispose = true;
        }

        /// <summary>
        /// Built from an existing sequence, the list does not own the filters: Clear only empties
        /// it and leaves them undisposed.
        /// </summary>
        public FilterList(IEnumerable<Filter> elements)
            : base(elements)
        {
            this.NeedDispose = false;
        }
        #endregion

		#region Clear
        /// <summary>
        /// Hides List.Clear with new rather than overriding it, so a call through a
        /// List&lt;Filter&gt; reference empties the list without disposing anything.
        /// </summary>
        public new void Clear()
        {
            if (this.NeedDispose) {
                foreach (Filter fi in this) {
                    fi.Dispose();
                }
            }

            base.Clear();
        }
		#endregion

        #region IDisposable
        public void Dispose()
        {
            Clear();
        }
        #endregion

        #region Private-fields
        private bool NeedDispose;
        #endregion
    }

	[Serializable()]
	public class PinList : List<Pin>, IDisposable
	{
		#region Destructor
		~PinList()
		{
			this.Clear();
		}
		#endregion

		#region Constructors
		public PinList()
			: base()
		{
			this.NeedDispose = true;
		}
		
		public PinList(IEnumerable<Pin> elements)
			: base(elements)
		{
			this.NeedDispose = false;
		}
		#endregion

		#region Public Properties
		/// <summary>
		/// Counts only Input pins; pins marked Unknown count toward neither total, so InputCount
		/// plus OutputCount can be below Count.
		/// </summary>
		public int InputCount {
			get {
				int input = 0;
				foreach (Pin p in this) {
					if (p.Direction == PinDirection.Input) {
						input++;
					}
				}
				return input;
			}
		}

		public int OutputCount {
			get {
				int output = 0;
				foreach (Pin p in this) {
					if (p.Direction == PinDirection.Output) {
						output++;
					}
				}
				return output;
			}
		}
		#endregion

		#region Clear
		/// <summary>
		/// Disposes each pin only when this list owns them, then empties it; the finalizer and
		/// Dispose both come here.
		/// </summary>
		public new void Clear()
		{
			if (this.NeedDispose) {
				foreach (Pin pin in this) {
					pin.Dispose();
				}
			}
			
			base.Clear();
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			this.Clear();
		}
		#endregion

		#region Private-fields
		private bool NeedDispose;
		#endregion
	}

	[Serializable()]
	public class MediaTypeList : List<MediaType>, IDisposable
	{
		#region Destructor
		~MediaTypeList()
		{
			this.Clear();
		}
		#endregion

		#region Constructors
		public MediaTypeList()
			: base()
		{
			this.NeedDispose = true;
		}
		
		public MediaTypeList(IEnumerable<MediaType> elements)
			: base(elements)
		{
			this.NeedDispose = false;
		}
		#endregion

		#region Clear
		/// <summary>
		/// Same ownership rule as the other lists: media types are disposed only if the list was
		/// created empty.
		/// </summary>
		public new void Clear()
		{
			if (this.NeedDispose) {
				foreach (MediaType m in this) {
					m.Dispose();
				}
			}
			base.Clear();
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			this.Clear();
		}
		#endregion

		#region Private-fields
		private bool NeedDispose;
		#endregion
    }

	[Serializable()]
	public class PinConnectionList: List<PinConnection>, IDisposable
	{
		#region Destructor
		~PinConnectionList()
		{
			this.Clear();
		}
		#endregion

		#region Constructors
		public PinConnectionList()
			: base()
		{
			this.NeedDispose = true;
		}
		
		public PinConnectionList(IEnumerable<PinConnection> elements)
			: base(elements)
		{
			this.NeedDispose = false;
		}
		#endregion

		#region Clear
		/// <summary>
		/// Disposes owned connections before emptying; a list built from an existing sequence only
		/// empties.
		/// </summary>
		public new void Clear()
		{
			if (this.NeedDispose) {
				foreach (PinConnection pc in this) {
					pc.Dispose();
				}
			}
			base.Clear();
		}
		#endregion

		#region IDisposable
		public void Dispose()
		{
			this.Clear();
		}
		#endregion

		#region Private-fields
		private bool NeedDispose;
		#endregion
	}

	/// <summary>
	/// Unknown is 0, the default value of an unset field; Input and Output follow as 1 and 2.
	/// </summary>
	public enum PinDirection: int
	{
		Unknown = 0,
		Input,
		Output,
	}
}
