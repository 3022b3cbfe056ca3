/*
 * Holds one clip reference: its file name, the video stream information read from it, and cut-in
 * and cut-out time codes, plus a selection flag that XML serialization writes as a "Selected"
 * element. Each setter stores a value only when it differs from the current one and then raises
 * the matching change event, so listeners hear only real changes. Both cut points share
 * TimeRangeChanged. Dispose detaches all three event handler lists and does nothing else.
 */
using System;
using melveLia.MedullaClr.MediaClr;
using melveLia.pSystemClr.ContainerClr;
using System.Diagnostics;
using System.Xml.Serialization;

namespace melveLia.Calib
{
    [DebuggerDisplay("FileName: {FileName}")]
    public class AVClip : IDisposable
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor; this one leaves FileName null.
        /// </summary>
        public AVClip()
        { 
        }

        public AVClip(string fileName)
        {
            // Writes the field directly, so FileNameChanged is not raised here.
            mFileName = fileName;
        }

        public void Dispose()
        {
            // After this, the setters still store values but no longer notify anyone.
            FileNameChanged = null;
            VideoStreamInfChanged = null;
            TimeRangeChanged = null;
        }

        public event EventHandler FileNameChanged;
        public event EventHandler VideoStreamInfChanged;
        public event EventHandler TimeRangeChanged;

        /// <summary>
        /// The On methods are virtual so a subclass can intercept a notification; the null check
        /// skips the call when nobody is subscribed.
        /// </summary>
        public virtual void OnTimeRangeChanged(EventArgs e)
        {
            if (TimeRangeChanged != null) TimeRangeChanged(this, e);
        }

        public virtual void OnVideoStreamInfChanged(EventArgs e)
        {
            if (VideoStreamInfChanged != null) VideoStreamInfChanged(this, e);
        }

        public virtual void OnFileNameChanged(EventArgs e)
        {
            if (FileNameChanged != null) FileNameChanged(this, e);
        }


        private string mFileName;

        /// <summary>
        /// Gets/sets the referense to a file
        /// </summary>
        public string FileName
        {
            [DebuggerStepThrough]
            get { return mFileName; }
            set 
            {
                // String != compares by value, so assigning the same text again raises no event.
                if (mFileName != value) 
                {
                    mFileName = value;
                    OnFileNameChanged(EventArgs.Empty);
                }
            }
        }


        private VideoStreamInfo mVideoStreamInf;

        /// <summary>
        /// Gets/sets information about the file header/stream
        /// </summary>
        public VideoStreamInfo VideoStreamInf
        {
            [DebuggerStepThrough]
            get { return mVideoStreamInf; }
            set 
            {
                // The component's ValidateVideoStreamInf fills this in from the media file when it
                // is null, which raises VideoStreamInfChanged.
                if (mVideoStreamInf != value)
                {
                    mVideoStreamInf = value;
                    OnVideoStreamInfChanged(EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// TimeCode.Disabled is the starting value for both cut points.
        /// </summary>
        private TimeCode mCutInTimeCode = TimeCode.Disabled;

        /// <summary>
        /// Gets/sets value if cutting at the beginning is used
        /// </summary>
        public TimeCode CutInTimeCode
        {
            [DebuggerStepThrough]
            get { return mCutInTimeCode; }
            set 
            {
                // The cut-in and cut-out setters both raise TimeRangeChanged, so one handler
                // covers any change to the range.
                if (mCutInTimeCode != value) 
                {
                    mCutInTimeCode = value;
                    OnTimeRangeChanged(EventArgs.Empty);
                }
            }
        }

        
        private TimeCode mCutOutTimeCode = TimeCode.Disabled;

        
        /// <summary>
        /// Gets/sets value if cutting at the end is used
        /// </summary>
        public TimeCode CutOutTimeCode
        {
            [DebuggerStepThrough]
            get { return mCutOutTimeCode; }
            set 
            {
                if (mCutOutTimeCode != value) 
                {
                    mCutOutTimeCode = value;
                    OnTimeRangeChanged(EventArgs.Empty);
                }
            }
        }


        /// <summary>
        /// Compatibility with XML serializing
        /// </summary>
        [XmlElement("Selected")]
        public bool XmlSelected { get; set; }

        public override string ToString()
        {
            return String.Format("AVClip: {0}", FileName);
        }
    }
}
