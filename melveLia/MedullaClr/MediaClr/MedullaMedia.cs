/*
 * Gathers static helpers for the media engine: file-pattern strings, checks for installed import
 * and transcode services, media opening, stream and frame lookups, flush hooks and time-text
 * formatting. Most getters share one path. They take the object's value set through GetValueSet,
 * cast it to IValueSet and hand it to a typed reader, passing null when the source object is null.
 * The flush hooks depend on CreateFlushers having succeeded; until then every Call method does
 * nothing. GPU availability is probed on demand and cached in mOglGPUStatus.
 */
namespace melveLia.MedullaClr.MediaClr
{
    using global::System;
    using global::System.Drawing;
    using global::System.Drawing.Imaging;
    using global::System.Text;

    public partial class MedullaMedia
    {
        static MedullaMedia()
        {
            MedullaMedia.CLSID_MediaTranscoder = default(global::System.Guid);
            MedullaMedia.CLSID_MediaTranscoder = global::System.Guid.Empty;
        }

        /// <summary>
        /// Top and bottom fields are 1 and 2. TopField, Field1 and BottomField are aliases, and
        /// Frame equals None, so a switch cannot list both names of a pair as separate cases.
        /// </summary>
        public enum DeinterlaceModeType : int
        {
            None           = 0,
            OnlyTopField   = 1,
            OnlyBottomField= 2,
            TopField       = OnlyTopField,
            BottomField    = OnlyBottomField,
            Field1         = OnlyTopField,
            Frame          = None,
        }

        public static global::System.Guid CLSID_MediaTranscoder;
        public static bool DisableInstalledMediaFileImportService;
        public static bool DisableInstalledMediaTranscoder;
        /// <summary>
        /// Zero means not yet probed; a positive value means the GPU was found usable.
        /// </summary>
        private static int mOglGPUStatus;

        public static string ImageSuffixPattern
        {
            get
            {
                var suffix = "*.jpg;*.jpeg;*.jpe;*.jfif;*.tif;*.png;*.tga;*.gif;*.bmp;*.dpx;*.pgm";
                return suffix;
            }
        }

        public static string VideoSuffixPattern
        {
            get
            {
                var suffix = "*.mov;*.mpg;*.mpeg;*.mp4;*.mts;*.m2t;*.m2ts;*.m2v;*.avi;*.wmv;*.asf;*.mxf;*.vob;*.vcd;*.3gp;*.mkv;*.tod;*.mod;*.mk3d;*.webm;*.m4v;*.trec";
                return suffix;
            }
        }
        
        public static string MediaSuffixPattern
        {
            get
            {
                // Video patterns come first, joined to the image ones by a semicolon so the result
                // stays one pattern list.
                var suffix = $"{VideoSuffixPattern};{ImageSuffixPattern}";
                return suffix;
            }
        }

        /// <summary>
        /// Builds a filter in the description|pattern pair form used by file dialogs:
        /// "Media|&lt;video&gt;;&lt;image&gt;|All|*.*".
        /// </summary>
        public static string MediaFileSuffixPattern
        {
            get
            {
                var suffix = MediaSuffixPattern;
                
                return $"Media|{suffix}|All|*.*";
            }
        }

        public static bool HasInstalledMediaFileImportService()
        {
            // ValidateClsids runs before the disable flag is checked, so it is called even when
            // the service is then reported absent.
            ValidateClsids();
            if (DisableInstalledMediaFileImportService)
            {
                return false;
            }
            return Helper.HasInstalledMediaFileImportService();
        }

        public static bool HasInstalledMediaTranscoder()
        {
            ValidateClsids();
            if (DisableInstalledMediaTranscoder)
            {
                return false;
            }
            return Helper.HasInstalledMediaTranscoder();
        }

        public static bool TryOpenMedia(out object media, ValueSetObject param)
        {
            // A null parameter set fails without calling the engine and leaves media null.
            if (param == null)
            {
                media = null;
                return false;
            }
            return TryOpenMedia(out media, param.ToComObject());
        }

        public static bool TryOpenMedia(out object media, string fileName)
        {
            // Only the file name is set; every other open option keeps its default value.
            var p = default(OpenMediaParam);
            p.FileName = fileName;
            return TryOpenMedia(out media, p);
        }

        public static void FlushMedia()
        {
            Helper.FlushMedia();
            Helper.FlushCacheSink();
        }

        public static IMediaStream GetVideoStream(IMedia media)
        {
            return GetStream(media, MediaParam.StreamType_Video);
        }

        public static IMediaStream GetAudioStream(IMedia media)
        {
            return GetStream(media, MediaParam.StreamType_Audio);
        }

        public static VideoStreamInfo GetVideoStreamInfo(IMediaStream stream)
        {
            object valueSetObject = null;
            // A null stream yields a null value set, which the IValueSet overload receives as is;
            // the same holds for the settings overloads below.
            if (stream != null)
            {
                stream.GetValueSet(out valueSetObject);
            }
            return GetVideoStreamInfo((IValueSet) valueSetObject);
        }

        public static VideoStreamInfo GetVideoStreamInfo(IMediaSettings settings)
        {
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            return GetVideoStreamInfo((IValueSet) valueSetObject);
        }

        public static AudioStreamInfo GetAudioStreamInfo(IMediaStream stream)
        {
            object valueSetObject = null;
            if (stream != null)
            {
                stream.GetValueSet(out valueSetObject);
            }
            return GetAudioStreamInfo((IValueSet) valueSetObject);
        }

        public static AudioStreamInfo GetAudioStreamInfo(IMediaSettings settings)
        {
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            return GetAudioStreamInfo((IValueSet) valueSetObject);
        }

        public static IMediaVideoCpuFrameDecoder GetVideoCpuFrameDecoder(IMedia media)
        {
            return GetVideoCpuFrameDecoder(GetVideoStream(media));
        }

        public static IMediaFrame GetVideoFrame(IMediaVideoCpuFrameDecoder decoder, double tc, Guid purpose)
        {
            return GetVideoFrame(decoder, tc, MediaParam.MediaFormat_BGRA_UNIT8, purpose);
        }

        public static VideoFrameInfo GetVideoFrameInfo(IMediaFrame frame)
        {
            // A null frame casts to a null settings reference and so reaches the reader as a null
            // value set; a frame that is not IMediaSettings throws InvalidCastException here.
            IMediaSettings settings = (IMediaSettings) frame;
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            return GetVideoFrameInfo((IValueSet) valueSetObject);
        }

        public static VideoFrameInfo GetVideoFrameInfo(IMediaSettings settings)
        {
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            return GetVideoFrameInfo((IValueSet) valueSetObject);
        }

        public static void CreateFlushers()
        {
            bool created;
            // The && chain stops at the first negative result, so later flushers are not created;
            // FlushersCreated is true only when all three returned zero or more.
            created = (Helper.CreateLowMemoryFlusher() >= 0) && (Helper.CreateBeginExportMediaFlusher() >= 0) && (Helper.CreateEndExportMediaFlusher() >= 0);
            Helper.FlushersCreated = created;
        }

        public static bool HasFlushers()
        {
            return Helper.FlushersCreated;
        }

        public static void CallLowMemoryFlusher()
        {
            // Does nothing until CreateFlushers has succeeded, so callers need not check
            // HasFlushers first.
            if (Helper.FlushersCreated)
            {
                Helper.CallLowMemoryFlusher();
            }
        }

        public static void CallBeginExportMediaFlusher()
        {
            if (Helper.FlushersCreated)
            {
                Helper.CallBeginExportMediaFlusher();
            }
        }

        public static void CallEndExportMediaFlusher()
        {
            if (Helper.FlushersCreated)
            {
                Helper.CallEndExportMediaFlusher();
            }
        }

        public static bool OglGPUAvailable
        {
            get
            {
                bool enabled;
                // The switch is read on every access with true as its fallback, so turning it off
                // takes effect at once without a new probe.
                Medulla.EnvarcGetBool(MediaParam.EnvarcGpuEnabled, out enabled, true);
                if (!enabled)
                {
                    return false;
                }
                // The probe runs only while the status is still zero; once it is set, a positive
                // value means available and anything else means not.
                if (mOglGPUStatus == 0)
                {
                    UpdateOglGPUAvailableStatus();
                }
                return mOglGPUStatus > 0;
            }
        }

        public static bool NonDroppedTimeCodeFormat(TimeCodeFormatType fmt)
        {
            // Unspecified and every other format count as not non-dropped.
            return fmt == TimeCodeFormatType.SmpteNonDropped;
        }
        
        public static string SmpteTimeCodeTextFrom(TimeBounds tb)
        {
            // Passes Unspecified, leaving the choice of format to the full overload; the other
            // short overloads below do the same.
            return SmpteTimeCodeTextFrom(tb, TimeCodeFormatType.Unspecified);
        }

        public static string SmpteTimeCodeTextFrom(TimeCode tc)
        {
            return SmpteTimeCodeTextFrom(tc, TimeCodeFormatType.Unspecified);
        }

        public static bool TryParseSmpteTimeCode(out TimeCode tc, string text, FrameRate frameRate)
        {
            return TryParseSmpteTimeCode(out tc, text, frameRate, TimeCodeFormatType.Unspecified);
        }

        public static Bitmap CloneBitmap(Image image, Color backgroundColor)
        {
            Graphics graphics;
            Bitmap bitmap;
            Rectangle rect;
            int width;
            int height;
            SolidBrush brush;
            Rectangle fillRect;
            height = image.Height;
            width = image.Width;
            rect = new Rectangle(0, 0, width, height);
            // A 24bpp target has no alpha, so painting the background first makes transparent
            // source pixels come out in backgroundColor; for example, a PNG with a transparent
            // border, copied onto white, gets a white border.
            bitmap = new Bitmap(image.Width, image.Height, PixelFormat.Format24bppRgb);
            graphics = Graphics.FromImage(bitmap);
            fillRect = rect;
            brush = new SolidBrush(backgroundColor);
            graphics.FillRectangle(brush, fillRect);
            Graphics target = graphics;
            Image source = image;
            Rectangle drawRect = rect;
            // Source and destination rectangles are the same, so the image is copied pixel for
            // pixel at its own size; the caller owns the returned bitmap.
            target.DrawImage(source, drawRect, drawRect, GraphicsUnit.Pixel);
            return bitmap;
        }

        public static IValueSet GetValueSet(IMediaSettings settings)
        {
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            return (IValueSet) valueSetObject;
        }

        public static string GetString(IMediaSettings settings, Guid paramKey)
        {
            IValueSet set;
            object valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            set = (IValueSet) valueSetObject;
            // Null settings, or settings that give no value set, return null instead of reaching
            // the reader.
            if (set == null)
            {
                return null;
            }
            return Medulla.GetString(set, paramKey);
        }

        /// <summary>
        /// Works like GetString, with the media path key fixed.
        /// </summary>
        public static string GetPath(IMediaSettings settings)
        {
            IValueSet set;
            object valueSetObject = null;
            Guid paramKey = MediaParam.MediaObjectValue_Path;
            valueSetObject = null;
            if (settings != null)
            {
                settings.GetValueSet(out valueSetObject);
            }
            set = (IValueSet) valueSetObject;
            if (set == null)
            {
                return null;
            }
            return Medulla.GetString(set, paramKey);
        }

        /// <summary>
        /// Builds text such as "1 hour  2 minutes  " from a duration in seconds, each part followed
        /// by two spaces. A unit is split off only when its label for that count is non-empty;
        /// otherwise its time stays in the next smaller unit. Minutes are shown only under 18000
        /// seconds and seconds only under 300.
        /// </summary>
        public static string HumanDurationTimeText(double time, string textSecond, string textSeconds, string textMinute, string textMinutes, string textHour, string textHours)
        {
            string text = "";
            int minutes;
            int seconds;
            double totalTime = time;
            int hours = (int) (time / 3600.0);
            bool accepted = false;
            // Example, 3725 s with every label set: hours 1, leaving 125 s; minutes 2, leaving 5
            // s; seconds 5. As 3725 is not under 300, the result is "1 hour  2 minutes  ".
            if (hours == 1)
            {
                if (!string.IsNullOrEmpty(textHour))
                {
                    accepted = true;
                }
            }
            else if ((hours > 1) && !string.IsNullOrEmpty(textHours))
            {
                accepted = true;
            }
            if (accepted)
            {
                time -= hours * 0xe10L;
            }
            else
            {
                // Without a label the hours fold into the minutes: 3725 s with no hour label gives
                // "62 minutes  ".
                hours = 0;
            }
            minutes = (int) (time / 60.0);
            accepted = false;
            if (minutes == 1)
            {
                if (!string.IsNullOrEmpty(textMinute))
                {
                    accepted = true;
                }
            }
            else if ((minutes > 1) && !string.IsNullOrEmpty(textMinutes))
            {
                accepted = true;
            }
            if (accepted)
            {
                time -= minutes * 60L;
            }
            else
            {
                minutes = 0;
            }
            // Fractions are truncated. Zero or negative input leaves no count above zero, so the
            // result is an empty string.
            seconds = (int) time;
            if (hours == 1)
            {
                if (!string.IsNullOrEmpty(textHour))
                {
                    text = text + string.Format("{0} {1}  ", 1, textHour);
                }
            }
            else if (hours > 0)
            {
                text = text + string.Format("{0} {1}  ", hours, textHours);
            }
            if (totalTime < 18000.0)
            {
                if (minutes == 1)
                {
                    if (!string.IsNullOrEmpty(textMinute))
                    {
                        text = text + string.Format("{0} {1}  ", 1, textMinute);
                    }
                }
                else if (minutes > 0)
                {
                    text = text + string.Format("{0} {1}  ", minutes, textMinutes);
                }
                if (totalTime < 300.0)
                {
                    // A single second uses textSecond only when it is non-empty; otherwise it
                    // falls through to textSeconds, giving for example "1 seconds  ".
                    if ((seconds == 1) && !string.IsNullOrEmpty(textSecond))
                    {
                        text = text + string.Format("{0} {1}  ", 1, textSecond);
                    }
                    else if (seconds > 0)
                    {
                        text = text + string.Format("{0} {1}  ", seconds, textSeconds);
                    }
                }
            }
            return text;
        }

        public static unsafe bool ContainsTimeCode(ValueSet vs, Guid id)
        {
            // Checks the id together with the timecode value type id from Helper, not the id
            // alone.
            Guid valueTypeId = Helper.ToGuid(Helper.TimeCodeValueTypeId());
            return vs.Contains(id, valueTypeId);
        }

        public static unsafe bool ContainsTimeBounds(ValueSet vs, Guid id)
        {
            Guid valueTypeId = Helper.ToGuid(Helper.TimeBoundsValueTypeId());
            return vs.Contains(id, valueTypeId);
        }
    }
}
