using System;

namespace melveLia.Mercalli.Core
{
    /// <summary>
    /// Hochwertige Operationen (wiederverwenden sich) zum Arbeiten mit Zeit.
    /// </summary>
    public static class TimeMetric
    {
        /// <summary>
        /// Abstandsberechnung einer guten Zeitmetrik.
        /// </summary>
        /// <param name="pixWidth">Breite in Pixel der Zeitmetrik.</param>
        /// <param name="pixDistance">Abstand in Pixel der Zeitskalierung.</param>
        /// <param name="displayStartTime">Startzeit der Darstellung.</param>
        /// <param name="displayEndTime">Endzeit der Darstellung.</param>
        /// <returns>Abstand in Sekunden, der gut geeignet ist.</returns>
        public static decimal TimeStep(int pixWidth, int pixDistance, decimal displayStartTime, decimal displayEndTime)
        {
            // Seconds per tick gap: display span divided by how many gaps of pixDistance fit in
            // pixWidth; both widths are clamped to at least 1 to avoid division by zero.
            decimal step = (displayEndTime - displayStartTime) / ((decimal)Math.Max(1, pixWidth) / (decimal)Math.Max(1, pixDistance));
            // An empty or reversed span gives a non-positive step, which falls back to one second.
            if (step <= 0)
                step = 1;
            if (step >= 1)
            {
                decimal round;
                int d;
                // Scales the step into a mantissa and a power of ten, then snaps the mantissa to
                // 1, 2, 5 or 10. Example: 37 s gives d 1, 37/10 rounds to 4, snapped to 5, so the
                // step is 50 s.
                d = (int)Math.Log10((double)step);
                round = (decimal)Math.Pow(10, d);
                step = Math.Round((step / round));
                if (step > 5)
                    step = 10;
                else
                    if (step > 2)
                        step = 5;
                    else
                        if (step > 1)
                            step = 2;

                step *= round;
            }
            else
            {
                decimal round;
                int d;
                // Below one second the exponent is taken from the reciprocal. Example: 0.037 gives
                // d 2, 0.037/0.01 rounds to 4, snapped to 5, so the step is 0.05 s.
                d = 1 + (int)Math.Log10(1 / (double)step);
                round = (decimal)Math.Pow(10, -d);
                step = Math.Round(step / round);
                if (step > 5)
                    step = 10;
                else
                    if (step > 2)
                        step = 5;
                    else
                        if (step > 1)
                            step = 2;
                step *= round;
            }
            return step;
        }


        /// <summary>
        /// Rechnet einen Zeitwert in den entsprechenden Pixel innerhalb der Zeitmetrik um.
        /// </summary>
        /// <param name="time">Der zu berechnende Zeitwert.</param>
        /// <param name="displayStartTime">Startzeit der Darstellung.</param>
        /// <param name="displayEndTime">Endzeit der Darstellung.</param>
        /// <param name="leftPixel">Linke Begrenzung der Zeitmetrik.</param>
        /// <param name="rightPixel">Rechte Begrenzung der Zeitmetrik.</param>
        /// <returns>Die Pixelposition innerhalb der Zeitmetrik</returns>
        public static float TimeToPixelPosition(decimal time, decimal displayStartTime, decimal displayEndTime, int leftPixel, int rightPixel)
        {
            // Linear map from time to pixel; the 0.5 offset makes truncation to int round to the
            // nearest pixel. The span is clamped to at least 1, so spans shorter than one second
            // are not stretched over the full width.
            return (float)(0.5M + leftPixel + (rightPixel - leftPixel) * (time - displayStartTime) / Math.Max(1, (displayEndTime - displayStartTime)));
        }


        /// <summary>
        /// Rechnet eine Pixelposition in den entsprechenden Zeitwert innerhalb der Zeitmetrik um.
        /// </summary>
        /// <param name="position">Die zu berechnende Pixelposition.</param>
        /// <param name="displayStartTime">Startzeit der Darstellung.</param>
        /// <param name="displayEndTime">Endzeit der Darstellung.</param>
        /// <param name="leftPixel">Linke Begrenzung der Zeitmetrik.</param>
        /// <param name="rightPixel">Rechte Begrenzung der Zeitmetrik.</param>
        /// <returns>Der Zeitwert innerhalb der Zeitmetrik</returns>
        public static decimal PixelPositionToTime(int position, decimal displayStartTime, decimal displayEndTime, int leftPixel, int rightPixel)
        {
            // Inverse linear map from pixel to time; the pixel width is clamped to at least 1 to
            // avoid division by zero.
            return ((decimal)(position - leftPixel) * (displayEndTime - displayStartTime) / Math.Max(1, (rightPixel - leftPixel))) + displayStartTime;
        }


        public static decimal SnapTimeToNearFrame(decimal time, decimal fps)
        {
            // A zero or negative frame rate leaves the time unchanged instead of dividing by zero.
            if (fps <= 0)
                return time;

            // Example: 1.02 s at 25 fps gives 25.5 frames, which banker's rounding makes 26, so
            // 1.04 s.
            time = Math.Round(time * fps) / fps;
            return time;
        }
    }
}
