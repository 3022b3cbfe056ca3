/*
 * Caches calibration results per media path and per frame time code. A linked
 * MediaServiceComponent reports media changes. Each change drops the calibrator and activates the
 * cache for the new path, creating an empty one for a path seen for the first time.
 * TryGetFrameCharacteristics answers from the active cache; otherwise it runs a lazily built
 * Calibrator on the frame and stores the result, or a null marker when nothing was found, so a
 * frame is computed once until the cache is cleared. GetWarnInfo then checks how much of the
 * picture the detected corners covered across the stored frames.
 */
namespace melveLia.SDK.CameraCalibrationClr.Service
{
    using melveLia.MedullaClr.MediaClr;
    using melveLia.MedullaClr.MediaClr.Service;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Linq;
    using System.Collections;
    using System.Collections.Generic;

    public class FrameCharacterComponent : Component, ISupportInitialize
    {
        /// <summary>
        /// Built on first need by ValidateCalib and dropped on every media change.
        /// </summary>
        private ICalibrator mCalib;
        private const int HrzCells = 12;
        private const int VrtCells = 6;
        /// <summary>
        /// Keyed by media path. Entries are kept for the component's lifetime, so switching back to
        /// a file reuses its results.
        /// </summary>
        private Dictionary<string, MediaInfo> Medias = new Dictionary<string, MediaInfo>();
        /// <summary>
        /// False between BeginInit and EndInit, which suppresses media activation and
        /// CurrentMediaChanged.
        /// </summary>
        private bool Initialized = true;
        private MediaServiceComponent mMediaService;
        private MediaInfo mCurrentMedia;
        private MediaPropertyComponent mMediaProperty;
        private IContainer components;

        public event EventHandler CharacteristicsChanged;

        public event EventHandler CurrentMediaChanged;

        public FrameCharacterComponent()
        {
            this.InitializeComponent();
        }

        public FrameCharacterComponent(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
        }

        /// <summary>
        /// Stores a null marker for tc so the frame counts as processed. A time code already
        /// present is left alone and raises no event, since Dictionary.Add would throw on it.
        /// </summary>
        public void AddEmptyFrame(TimeCode tc)
        {
            if (this.CurrentMedia != null)
            {
                MediaInfo currentMedia = this.CurrentMedia;
                if (!currentMedia.ContainsTimeCode(tc))
                {
                    currentMedia.AddEmptyFrame(tc);
                    this.OnCharacteristicsChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Adds each frame whose time code is new, filling in its projection bounds first; frames
        /// already present are skipped. CharacteristicsChanged fires once whenever the media and dt
        /// are non-null, even if nothing was new.
        /// </summary>
        public void AddFrameCharacteristics(CalibratorFrameCharacteristics[] dt)
        {
            if ((this.CurrentMedia != null) && (dt != null))
            {
                MediaInfo currentMedia = this.CurrentMedia;
                foreach (CalibratorFrameCharacteristics characteristics in dt)
                {
                    if (!currentMedia.ContainsTimeCode(characteristics.TC))
                    {
                        this.CalcDatas(characteristics);
                        currentMedia.AddFrame(characteristics);
                    }
                }
                this.OnCharacteristicsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Skipped during init and in design mode; a null media clears the current cache selection.
        /// </summary>
        private void ActivateMedia(ISuperMedia media)
        {
            if (this.Initialized && !base.DesignMode)
            {
                if (media == null)
                {
                    this.CurrentMedia = null;
                }
                else
                {
                    this.ActivateMedia(media.Path);
                }
            }
        }

        /// <summary>
        /// Reuses the cache for a known path, or creates and registers an empty one.
        /// </summary>
        private void ActivateMedia(string fileName)
        {
            if (this.Medias.ContainsKey(fileName))
            {
                this.CurrentMedia = this.Medias[fileName];
            }
            else
            {
                MediaInfo info = new MediaInfo();
                this.Medias.Add(fileName, info);
                this.CurrentMedia = info;
            }
        }

        public void BeginInit()
        {
            this.Initialized = false;
        }

        /// <summary>
        /// With at least 72 corners (12 by 6) and no bounds yet, picks four corners as the
        /// projection bounds. Read as six rows of 12, indexes 0 and 11 are the ends of the first
        /// row, and 71 and 60 are the ends of the last row, giving a loop around the grid. fc is
        /// changed in place.
        /// </summary>
        private void CalcDatas(CalibratorFrameCharacteristics fc)
        {
            if (((fc.ProjectionBoundPoints == null) && (fc.Corners != null)) && (fc.Corners.Length >= 0x48))
            {
                fc.ProjectionBoundPoints = new PointF[4];
                fc.ProjectionBoundPoints[0] = fc.Corners[0];
                fc.ProjectionBoundPoints[1] = fc.Corners[11];
                fc.ProjectionBoundPoints[2] = fc.Corners[0x47];
                fc.ProjectionBoundPoints[3] = fc.Corners[60];
            }
        }

        /// <summary>
        /// Empties the current cache so its frames are computed again; both events fire, although
        /// the current media object stays the same.
        /// </summary>
        public void ClearCurrentMediaFrames()
        {
            if (this.CurrentMedia != null)
            {
                this.CurrentMedia.ClearFrames();
                this.OnCurrentMediaChanged(EventArgs.Empty);
                this.OnCharacteristicsChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Looks up by the service's current media path rather than CurrentMedia. It returns false
        /// when there is no service, no media or no cache for that path; a stored null marker still
        /// counts as contained.
        /// </summary>
        public bool ContainsFrame(TimeCode tc)
        {
            if ((this.MediaService != null) && (this.MediaService.Media != null))
            {
                string path = this.MediaService.Media.Path;
                if (this.Medias.ContainsKey(path))
                {
                    MediaInfo info = this.Medias[path];
                    return info.ContainsTimeCode(tc);
                }
            }
            return false;
        }

        /// <summary>
        /// PrvDispose sets MediaService to null, which through its setter unsubscribes from
        /// MediaChanged.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.PrvDispose();
            }
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void EndInit()
        {
            this.Initialized = true;
        }

        /// <summary>
        /// Builds one bounding box over all corners of ready frames and warns when its width or
        /// height is under 70% of the video size. Example: at 1920 wide, corners spanning x from
        /// 400 to 1600 give 1200, below 1344, so Warn is set. The box starts inverted at plus and
        /// minus the frame size, so with no ready frames the span is negative and Warn is true.
        /// Without media or MediaProperty, Warn keeps its default of false.
        /// </summary>
        public WarnInfo GetWarnInfo()
        {
            WarnInfo info = new WarnInfo();
            if ((this.CurrentMedia != null) && (this.MediaProperty != null))
            {
                Size size = this.MediaProperty.VideoStreamInf.Size;
                float minX = (float) size.Width;
                float minY = (float) size.Height;
                float maxX = -size.Width;
                float maxY = -size.Height;
                foreach (CalibratorFrameCharacteristics characteristics in this.Characteristics)
                {
                    // Null markers stored by AddEmptyFrame are skipped here.
                    if ((characteristics != null) && characteristics.Ready)
                    {
                        foreach (PointF corner in characteristics.Corners)
                        {
                            minX = Math.Min(minX, corner.X);
                            minY = Math.Min(minY, corner.Y);
                            maxX = Math.Max(maxX, corner.X);
                            maxY = Math.Max(maxY, corner.Y);
                        }
                    }
                }
                info.Warn = false;
                if ((maxX - minX) < (0.7f * size.Width))
                {
                    info.Warn = true;
                }
                if ((maxY - minY) < (0.7f * ((float) size.Height)))
                {
                    info.Warn = true;
                }
            }
            return info;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
        }

        /// <summary>
        /// The calibrator is reset before the new media is activated, so the next lookup builds a
        /// fresh one.
        /// </summary>
        private void mMediaService_MediaChanged(object sender, EventArgs e)
        {
            this.mCalib = null;
            this.ActivateMedia(this.MediaService.Media);
        }

        public virtual void OnCharacteristicsChanged(EventArgs e)
        {
            if (this.CharacteristicsChanged != null)
            {
                this.CharacteristicsChanged(this, e);
            }
        }

        public virtual void OnCurrentMediaChanged(EventArgs e)
        {
            if (this.CurrentMediaChanged != null)
            {
                this.CurrentMediaChanged(this, e);
            }
        }

        private void PrvDispose()
        {
            this.CharacteristicsChanged = null;
            this.CurrentMediaChanged = null;
            this.MediaService = null;
        }

        /// <summary>
        /// Returns true for any stored time code, including a null marker, so true can come with fc
        /// null.
        /// </summary>
        public bool TryGetFrameCharacteristics(TimeCode tc, out CalibratorFrameCharacteristics fc)
        {
            if (this.CurrentMedia != null)
            {
                MediaInfo currentMedia = this.CurrentMedia;
                if (currentMedia.ContainsTimeCode(tc))
                {
                    fc = currentMedia.GetFrameByTime(tc);
                    return true;
                }
            }
            fc = null;
            return false;
        }

        /// <summary>
        /// Tries the cache first; on a miss it runs the calibrator and stores whatever came back.
        /// When the calibrator finds nothing, the frame is stored as empty and the method still
        /// returns true with fc null, so callers must check fc. Storing needs a current media;
        /// without one the result is returned but not kept. False comes only for a null frame or
        /// when no calibrator can be built.
        /// </summary>
        public bool TryGetFrameCharacteristics(ISuperVidFrame frame, out CalibratorFrameCharacteristics fc)
        {
            if (frame != null)
            {
                VideoFrameInfo videoFrameInf = frame.VideoFrameInf;
                if (this.TryGetFrameCharacteristics(videoFrameInf.TimeCode, out fc))
                {
                    return true;
                }
                if (this.ValidateCalib())
                {
                    fc = this.mCalib.GetFrameCharacteristics(frame);
                    if (fc != null)
                    {
                        this.AddFrameCharacteristics(new CalibratorFrameCharacteristics[] { fc });
                        return true;
                    }
                    this.AddEmptyFrame(videoFrameInf.TimeCode);
                    return true;
                }
            }
            fc = null;
            return false;
        }

        /// <summary>
        /// Builds the calibrator only when the service has media; the 12 and 6 passed match
        /// HrzCells and VrtCells. Returns whether a calibrator exists.
        /// </summary>
        private bool ValidateCalib()
        {
            if (((this.mCalib == null) && (this.MediaService != null)) && (this.MediaService.Media != null))
            {
                this.mCalib = new Calibrator();
                this.mCalib.Config(100, 12, 6, true, 25f);
            }
            return (this.mCalib != null);
        }

        [Category("Linking")]
        public MediaServiceComponent MediaService
        {
            get
            {
                return this.mMediaService;
            }
            // Moves the MediaChanged handler from the old service to the new one. Assigning the
            // same service again does nothing, so the handler is never attached twice. The new
            // service's current media is activated only on its next MediaChanged.
            set
            {
                if (this.mMediaService != value)
                {
                    if (this.mMediaService != null)
                    {
                        this.mMediaService.MediaChanged -= new EventHandler(this.mMediaService_MediaChanged);
                    }
                    this.mMediaService = value;
                    if (this.mMediaService != null)
                    {
                        this.mMediaService.MediaChanged += new EventHandler(this.mMediaService_MediaChanged);
                    }
                }
            }
        }

        private MediaInfo CurrentMedia
        {
            get
            {
                return this.mCurrentMedia;
            }
            // Raises CurrentMediaChanged only on a real change, after init and outside design
            // mode.
            set
            {
                if (this.mCurrentMedia != value)
                {
                    this.mCurrentMedia = value;
                    if (this.Initialized && !base.DesignMode)
                    {
                        this.OnCurrentMediaChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Supplies the video size for GetWarnInfo; without it no warning is computed.
        /// </summary>
        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            get
            {
                return this.mMediaProperty;
            }
            set
            {
                this.mMediaProperty = value;
            }
        }

        /// <summary>
        /// Empty when no media is active; otherwise a live view of the cache values, which can
        /// include null markers.
        /// </summary>
        [Browsable(false)]
        public IEnumerable<CalibratorFrameCharacteristics> Characteristics
        {
            get
            {
                if (this.CurrentMedia == null)
                {
                    return new CalibratorFrameCharacteristics[0];
                }
                return this.CurrentMedia.Characteristics;
            }
        }

        /// <summary>
        /// Maps time codes to characteristics for one media; a null value marks a frame already
        /// processed with no result. Add throws on a duplicate time code and GetFrameByTime on a
        /// missing one, so callers check ContainsTimeCode first.
        /// </summary>
        private class MediaInfo
        {
            private Dictionary<TimeCode, CalibratorFrameCharacteristics> mFrames = new Dictionary<TimeCode, CalibratorFrameCharacteristics>();

            public void AddEmptyFrame(TimeCode tc)
            {
                this.mFrames.Add(tc, null);
            }

            public void AddFrame(CalibratorFrameCharacteristics frame)
            {
                this.mFrames.Add(frame.TC, frame);
            }

            public void ClearFrames()
            {
                this.mFrames.Clear();
            }

            public bool ContainsTimeCode(TimeCode tc)
            {
                return this.mFrames.ContainsKey(tc);
            }

            public CalibratorFrameCharacteristics GetFrameByTime(TimeCode tc)
            {
                return this.mFrames[tc];
            }

            public IEnumerable<CalibratorFrameCharacteristics> Characteristics
            {
                get
                {
                    return this.mFrames.Values;
                }
            }
        }

        /// <summary>
        /// Result of GetWarnInfo; Warn stays false unless GetWarnInfo sets it.
        /// </summary>
        public class WarnInfo
        {
            public const float WarnResolutionSizefactor = 0.15f;
            public bool Warn;
        }
    }
}
