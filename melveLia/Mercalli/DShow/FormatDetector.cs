using System.Diagnostics;
using System.IO;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using DirectShowLib.Conversion;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// FormatDetector
	/// </summary>
	public class FormatDetector
	{
		private string mFileName;
		private bool mValid;
		private Size mPixelVideoSize;
		private decimal mPixelAspectRatio;
		private decimal mDuration;
		private decimal mFps;
		private bool mInterlaced;
		private string mBitFormat;
		private string mAudioType;
		private string mCodec;
		private string mAudioCodec;
		private string mCodecBitFormat;
		private string mSplitter;
		private FieldOrderMode mFieldOrder;
		private bool mPositioningSupported;
		private bool mAbsoluteSeekSupported;
		private ProductionRequirements mGraphRequirements;
		private bool mIsVideoCodecUnsafe;
		private bool mIsAudioCodecUnsafe;
		private bool mIsSplitterUnsafe;

		/// <summary>
		/// Initializes a new instance of the <see cref="FormatDetector"/> class.
		/// </summary>
		/// <param name="fileName">Name of the file.</param>
		public FormatDetector(string fileName)
		{
			// Only the file name is set, so Valid stays false and every other property keeps its
			// default value.
			FileName = fileName;
		} // public FormatDetector(string fileName)

		/// <summary>
		/// Initializes a new instance of the <see cref="FormatDetector"/> class.
		/// </summary>
		/// <param name="graph">The graph.</param>
		public FormatDetector(BasGraph graph)
		{
			// This takes a snapshot of the graph's values at construction time. Later changes to
			// the graph are not reflected.
			FileName = graph.FileName;
			PixelVideoSize = graph.PixelVideoSize;
			PixelAspectRatio = graph.PixelAspectRatio;
			Duration = graph.DurationTime;
			Fps = graph.Fps;
			VideoType = graph.VideoTypeText;
			AudioType = graph.AudioTypeText;
			VideoCodec = graph.VideoCodecText;
			AudioCodec = graph.AudioCodecText;
			Stream = graph.StreamText;
			Splitter = graph.SplitterText;
			PositioningSupported = graph.PositioningSupported;
			AbsoluteSeekSupported = graph.AbsoluteSeekSupported;
			FieldOrder = graph.FieldOrder;
			Interlaced = graph.IsWeavedInterlaced;
			GraphRequirements = graph.GraphRequirements;
			IsAudioCodecUnsafe = graph.IsAudioCodecUnsafe;
			IsVideoCodecUnsafe = graph.IsVideoCodecUnsafe;
			IsSplitterUnsafe = graph.IsSplitterUnsafe;
			// Valid is true only when the detector was built from a graph.
			Valid = true;
		} // public FormatDetector(BasGraph graph)

		/// <summary>
		/// gets the filename.
		/// </summary>
		/// <value>The filename.</value>
		public string FileName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mFileName;
			} // get FileName
			private set
			{
				mFileName = value;
			} // set FileName
		} // public string FileName

		/// <summary>
		/// gets the valid.
		/// </summary>
		/// <value>The valid.</value>
		public bool Valid
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mValid;
			} // get Valid
			private set
			{
				mValid = value;
			} // set Valid
		} // public bool Valid

		/// <summary>
		/// gets the pixel video size.
		/// </summary>
		/// <value>The pixel video size.</value>
		public Size PixelVideoSize
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mPixelVideoSize;
			} // get PixelVideoSize
			private set
			{
				mPixelVideoSize = value;
			} // set PixelVideoSize
		} // public Size PixelVideoSize

		/// <summary>
		/// gets the pixel aspect ratio.
		/// </summary>
		/// <value>The pixel aspect ratio.</value>
		public decimal PixelAspectRatio
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mPixelAspectRatio;
			} // get PixelAspectRatio
			private set
			{
				mPixelAspectRatio = value;
			} // set PixelAspectRatio
		} // public decimal PixelAspectRatio

		/// <summary>
		/// gets the duration.
		/// </summary>
		/// <value>The duration.</value>
		public decimal Duration
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mDuration;
			} // get Duration
			private set
			{
				mDuration = value;
			} // set Duration
		} // public decimal Duration

		/// <summary>
		/// gets the fps.
		/// </summary>
		/// <value>The fps.</value>
		public decimal Fps
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mFps;
			} // get Fps
			private set
			{
				mFps = value;
			} // set Fps
		} // public decimal Fps

		/// <summary>
		/// gets the interlaced.
		/// </summary>
		/// <value>The interlaced.</value>
		public bool Interlaced
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mInterlaced;
			} // get Interlaced
			private set
			{
				mInterlaced = value;
			} // set Interlaced
		} // public bool Interlaced

		/// <summary>
		/// Gets the type of the video.
		/// </summary>
		/// <value>The type of the video.</value>
		public string VideoType
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The backing field name differs from the property name. VideoType is stored in
				// mBitFormat.
				return mBitFormat;
			} // get VideoType
			private set
			{
				mBitFormat = value;
			} // set VideoType
		} // public string VideoType

		/// <summary>
		/// Gets the type of the audio.
		/// </summary>
		/// <value>The type of the audio.</value>
		public string AudioType
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mAudioType;
			} // get AudioType
			private set
			{
				mAudioType = value;
			} // set AudioType
		} // public string AudioType

		/// <summary>
		/// Gets the video codec.
		/// </summary>
		/// <value>The video codec.</value>
		public string VideoCodec
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// VideoCodec is stored in mCodec.
				return mCodec;
			} // get VideoCodec
			private set
			{
				mCodec = value;
			} // set VideoCodec
		} // public string VideoCodec

		/// <summary>
		/// Gets the audio codec.
		/// </summary>
		/// <value>The audio codec.</value>
		public string AudioCodec
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mAudioCodec;
			} // get AudioCodec
			private set
			{
				mAudioCodec = value;
			} // set AudioCodec
		} // public string AudioCodec

		/// <summary>
		/// Gets the codec bit format.
		/// </summary>
		/// <value>The codec bit format.</value>
		public string Stream
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Stream is stored in mCodecBitFormat.
				return mCodecBitFormat;
			} // get Stream
			private set
			{
				mCodecBitFormat = value;
			} // set Stream
		} // public string Stream

		/// <summary>
		/// Gets the splitter.
		/// </summary>
		/// <value>The splitter.</value>
		public string Splitter
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mSplitter;
			} // get Splitter
			// Unlike the other properties, this setter is public, so callers can overwrite the
			// splitter after construction.
			set
			{
				mSplitter = value;
			} // set Splitter
		} // public string Splitter

		/// <summary>
		/// Gets the field order.
		/// </summary>
		/// <value>The field order.</value>
		public FieldOrderMode FieldOrder
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mFieldOrder;
			} // get FieldOrder
			private set
			{
				mFieldOrder = value;
			} // set FieldOrder
		} // public FieldOrderMode FieldOrder

		/// <summary>
		/// Gets a value indicating whether [positioning supported].
		/// </summary>
		/// <value>
		/// <c>true</c> if [positioning supported]; otherwise, <c>false</c>.
		/// </value>
		public bool PositioningSupported
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mPositioningSupported;
			} // get PositioningSupported
			private set
			{
				mPositioningSupported = value;
			} // set PositioningSupported
		} // public bool PositioningSupported

		/// <summary>
		/// Gets a value indicating whether [absolute seek supported].
		/// </summary>
		/// <value>
		/// <c>true</c> if [absolute seek supported]; otherwise, <c>false</c>.
		/// </value>
		public bool AbsoluteSeekSupported
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mAbsoluteSeekSupported;
			} // get AbsoluteSeekSupported
			private set
			{
				mAbsoluteSeekSupported = value;
			} // set AbsoluteSeekSupported
		} // public bool AbsoluteSeekSupported

		/// <summary>
		/// Gets the graph requirements.
		/// </summary>
		/// <value>The graph requirements.</value>
		public ProductionRequirements GraphRequirements
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mGraphRequirements;
			} // get GraphRequirements
			private set
			{
				mGraphRequirements = value;
			} // set GraphRequirements
		} // public ProductionRequirements GraphRequirements

		/// <summary>
		/// Gets a value indicating whether this instance is video codec unsafe.
		/// </summary>
		public bool IsVideoCodecUnsafe
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mIsVideoCodecUnsafe;
			} // get IsVideoCodecUnsafe
			private set
			{
				mIsVideoCodecUnsafe = value;
			} // set IsVideoCodecUnsafe
		} // public bool IsVideoCodecUnsafe

		/// <summary>
		/// Gets a value indicating whether this instance is audio codec unsafe.
		/// </summary>
		public bool IsAudioCodecUnsafe
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mIsAudioCodecUnsafe;
			} // get IsAudioCodecUnsafe
			private set
			{
				mIsAudioCodecUnsafe = value;
			} // set IsAudioCodecUnsafe
		} // public bool IsAudioCodecUnsafe

		/// <summary>
		/// Gets a value indicating whether this instance is splitter unsafe.
		/// </summary>
		public bool IsSplitterUnsafe
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return mIsSplitterUnsafe;
			} // get IsSplitterUnsafe
			private set
			{
				mIsSplitterUnsafe = value;
			} // set IsSplitterUnsafe
		} // public bool IsSplitterUnsafe
	} // public class FormatDetector
} // namespace melveLia.Mercalli.DShow
