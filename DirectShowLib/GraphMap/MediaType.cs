using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Xml.Serialization;

namespace DirectShowLib.GraphMap
{
    /// <summary>
    /// Serializable description of one media type. Name is user supplied; MediaName and
    /// UniqueString are recomputed from the type GUIDs and VideoInfo on every read, so they never
    /// go stale after an edit.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("Name={Name} Media={MediaName}")]
    public class MediaType: IDisposable
    {
        /// <summary>
        /// The library's real destructor which will call Cleanup.
        /// </summary>
        ~MediaType()
        {
            // Cleanup is empty, so finalizing or disposing a MediaType releases nothing; VideoInfo
            // and the GUIDs stay as they were.
            Cleanup();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MediaType"/> class.
        /// </summary>
        public MediaType()
        {
            // Each new instance gets a fresh Unique, including instances the XML deserializer
            // creates before it overwrites Unique with the saved value.
            Unique = Guid.NewGuid();
            Name = "";
            // Null VideoInfo means the type carries no video format; MediaName and UniqueString
            // then fall back to the short form.
            VideoInfo = null;
            MajorType = Guid.Empty;
            SubType = Guid.Empty;
            FormatType = Guid.Empty;
        }

        #region Fields (but its actually Properties)

        /// <summary>
        /// Globally unique ID (used internally only)
        /// </summary>
        /// <value>The unique.</value>
        [Browsable(false)]
        public Guid Unique { get; set; }

        /// <summary>
        /// Globally unique ID (no Guid) (used internally only)
        /// </summary>
        /// <value>The unique string.</value>
        [Browsable(false)]
        [XmlIgnore]
        public String UniqueString
        {
            get
            {
                // Without video info only MediaName is used, so two types with the same GUIDs give
                // the same string.
                if(VideoInfo != null)
                    return MediaName + ";" + VideoInfo.UniqueString;
                return MediaName;
            }
        }


        /// <summary>
        /// User defined name
        /// </summary>
        /// <value>The name.</value>
        [Category("Allgemein")]
        public String Name { get; set; }

        /// <summary>
        /// Media name
        /// </summary>
        /// <value>The name of the media.</value>
        [Category("Allgemein")]
        public String MediaName { 
            get {
                string mn;
                if (VideoInfo != null)
                {
                    // The size comes from the target rectangle, or from the bitmap header when
                    // that rectangle is empty (see UseableTargetPixelSize).
                    Size s = VideoInfo.UseableTargetPixelSize;
                    // Produces the three GUID names, then size, compression, frame time and aspect
                    // ratio, e.g. "... 640x480 ... 333333ns/f 4/3". AvgTimePerFrame is printed
                    // unconverted, whatever the "ns" label says.
                    mn = String.Format("{0} {1} {2} {3}x{4} {5} {6}ns/f {7}/{8}", DsToString.MediaTypeToString(MajorType),
                            DsToString.MediaSubTypeToString(SubType),
                            DsToString.MediaFormatTypeToString(FormatType),
                            s.Width,
                            s.Height,
                            DsToString.BmhCompression(VideoInfo.BmiHeaderCompression),
                            VideoInfo.AvgTimePerFrame, VideoInfo.PictAspectRatioX, VideoInfo.PictAspectRatioY);
                }
                else
                {
                    // Short form with the three GUID names only, used when VideoInfo is null.
                    mn = String.Format("{0} {1} {2}", DsToString.MediaTypeToString(MajorType),
                            DsToString.MediaSubTypeToString(SubType),
                            DsToString.MediaFormatTypeToString(FormatType));
                }
                return mn;
            }
        }

        /// <summary>
        /// MajorType of the Pin
        /// </summary>
        /// <value>The type of the major.</value>
        [Browsable(false)]
        [Category("Details")]
        public Guid MajorType { get; set;}

        /// <summary>
        /// SubType of the Pin
        /// </summary>
        /// <value>The type of the sub.</value>
        [Category("Details")]
        [Browsable(false)]
        public Guid SubType { get; set; }

        /// <summary>
        /// The format type.
        /// </summary>
        /// <value>The type of the format.</value>
        [Category("Details")]
        [Browsable(false)]
        public Guid FormatType { get; set; }

        /// <summary>
        /// The sample size.(aka. lSampleSize)
        /// </summary>
        /// <value>The size of the sample.</value>
        [Category("Details")]
        public int SampleSize { get; set; }

        /// <summary>
        /// The format size.(aka. cbFormat)
        /// </summary>
        /// <value>The size of the format.</value>
        [Category("Details")]
        public int FormatSize { get; set; }

        /// <summary>
        /// Does this type use fixed size samples?
        /// </summary>
        /// <value><c>true</c> if [fixed size samples]; otherwise, <c>false</c>.</value>
        [Category("Details")]
        public bool FixedSizeSamples { get; set; }
        
        /// <summary>
        /// Does this type use temporal compression?
        /// </summary>
        /// <value><c>true</c> if [temporal compression]; otherwise, <c>false</c>.</value>
        [Category("Details")]
        public bool TemporalCompression { get; set; }


        /// <summary>
        /// Additional Video Info
        /// </summary>
        /// <value>The media format type.</value>
        [Category("Video")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public MediaTypeVideoInfo VideoInfo { get; set; }

        /// <summary>
        /// Deletes object, but not its fields at the moment
        /// </summary>
        private void Cleanup()
        {
        }

        /// <summary>
        /// Releases unmanaged resources and performs other cleanup operations before the
        /// <see cref="T:System.Object"/> is reclaimed by garbage collection.
        /// </summary>
        public void Dispose()
        {
            // Dispose does the same nothing as the finalizer; there is no guard against being
            // called twice, and none is needed.
            Cleanup();
        }
        #endregion
    }
}
