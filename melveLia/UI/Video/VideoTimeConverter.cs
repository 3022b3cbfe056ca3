/*
 * Formats and parses times given in seconds, either as plain seconds with two decimals or as
 * minutes:seconds;frames timecode at 24, 25 or 30 fps. StepWith gives the increment for each
 * format: one frame, or 0.05 s for seconds. The decimal overloads convert to float, and the
 * overloads without a format use GlobalFormat, which is fixed to seconds. An enum value outside
 * the four handled formats throws.
 */
using System;

namespace melveLia.UI.Video
{
    public static class VideoTimeConverter
    {
        public static VideoTimeFormat GlobalFormat { get { return VideoTimeFormat.Secound; } }

        private static string ToTimeCodeString(float timeValue, int basis)
        {
            // Truncates to whole frames, e.g. 61.5 s at 24 fps gives 1476, which splits into frame
            // 12, second 1 and minute 1. Minutes are not wrapped into hours, so 75 minutes prints
            // as 75.
            long tVal = (long)(timeValue * basis);

            long frame = tVal % basis;
            tVal /= basis;

            long second = tVal % 60;
            tVal /= 60;

            long minute = tVal;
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
                // Formatted with the current culture, so the decimal separator follows the user's
                // locale.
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

        /// <summary>
        /// Reads minutes:seconds;frames as ToTimeCodeString writes it ("01:01;12" at 24 fps is 61.5
        /// s). The time lies a hundredth of a frame into its frame, so that it shows as that frame
        /// again although the float rounds.
        /// </summary>
        private static bool TryParseTimeCode(string txt, int basis, out float timeValue)
        {
            timeValue = 0;
            // Either separator is accepted at either position, so "01;01:12" parses the same as
            // "01:01;12".
            string[] parts = (txt ?? "").Split(':', ';');
            int minute, second, frame;
            // There are no upper bounds, so seconds of 60 or more and frames of basis or more
            // carry over, e.g. "00:75;00" reads as 75 s.
            if (parts.Length != 3 || !int.TryParse(parts[0], out minute) || !int.TryParse(parts[1], out second) ||
                !int.TryParse(parts[2], out frame) || minute < 0 || second < 0 || frame < 0)
                return false;
            timeValue = ((minute * 60 + second) * basis + frame + 0.01f) / basis;
            return true;
        }

        public static bool TryParse(string txt, VideoTimeFormat fmt, out float timeValue)
        {
            switch (fmt)
            {
            case VideoTimeFormat.Secound:
                // Parsing uses the current culture, so the decimal separator follows the user's
                // locale.
                return float.TryParse(txt, out timeValue);
            case VideoTimeFormat.TimeCode24:
                return TryParseTimeCode(txt, 24, out timeValue);
            case VideoTimeFormat.TimeCode25:
                return TryParseTimeCode(txt, 25, out timeValue);
            case VideoTimeFormat.TimeCode30:
                return TryParseTimeCode(txt, 30, out timeValue);
            default:
                throw new Exception("Unsupported Format");
            }
        }

        public static string ToString(decimal timeValue) { return ToString(timeValue, GlobalFormat); }

        public static string ToString(float timeValue) { return ToString(timeValue, GlobalFormat); }

        /// <summary>
        /// Timecode steps are one frame, which is 1/basis stored as float (1/24 for TimeCode24).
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
