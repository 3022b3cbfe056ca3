using System;

namespace melveLia.UI.Video
{
    public static class VideoTimeConverter
    {
        public static VideoTimeFormat GlobalFormat { get { return VideoTimeFormat.Secound; } }

        private static string ToTimeCodeString(float timeValue, int basis)
        {
            // Whole frames since zero; fractions are truncated, so 1.99 s at 25 fps gives 49
            // frames, not 50.
            long tVal = (long)(timeValue * basis);

            long frame = tVal % basis;
            tVal /= basis;

            long second = tVal % 60;
            tVal /= 60;

            // Minutes are not wrapped into hours, so long times just show more minute digits, e.g.
            // 75:00;00.
            long minute = tVal;
            // Output is minutes:seconds;frames, e.g. 61.5 s at 24 fps gives "01:01;12".
            return String.Format("{0:00}:{1:00};{2:00}", minute, second, frame);
        }

        public static string ToString(decimal timeValue, VideoTimeFormat fmt)
        {
            return ToString((float)timeValue, fmt);
        }

        public static string ToString(float timeValue, VideoTimeFormat fmt)
        {
            switch (fmt)
            {
            case VideoTimeFormat.Secound:
                return string.Format("{0:0.00}", timeValue);
            case VideoTimeFormat.TimeCode24:
                return ToTimeCodeString(timeValue, 24);
            case VideoTimeFormat.TimeCode25:
                return ToTimeCodeString(timeValue, 25);
            case VideoTimeFormat.TimeCode30:
                return ToTimeCodeString(timeValue, 30);
            default:
                throw new Exception("Unsupported Format");
            }
        }

        public static bool TryParse(string txt, VideoTimeFormat fmt, out float timeValue)
        {
            switch (fmt)
            {
            case VideoTimeFormat.Secound:
                // Only seconds can be parsed; parsing uses the current culture, so the decimal
                // separator follows the user's locale.
                return float.TryParse(txt, out timeValue);
            default:
                throw new Exception("Unsupported Format");
            }
        }

        public static string ToString(decimal timeValue) { return ToString(timeValue, GlobalFormat); }

        public static string ToString(float timeValue) { return ToString(timeValue, GlobalFormat); }

        /// <summary>
        /// One editing step: one frame's length for timecode formats (1/24, 1/25, 1/30 s) and 0.05
        /// s for plain seconds.
        /// </summary>
        public static float StepWith(VideoTimeFormat fmt)
        {
            switch (fmt)
            {
            case VideoTimeFormat.Secound:
                return 0.05f;
            case VideoTimeFormat.TimeCode24:
                return 0.041666668f;
            case VideoTimeFormat.TimeCode25:
                return 0.04f;
            case VideoTimeFormat.TimeCode30:
                return 0.033333335f;
            default:
                throw new Exception("Unsupported Format");
            }
        }
    }
}
