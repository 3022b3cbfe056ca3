/*
 * Flags for which streams are available or missing, with the low byte for available and the high
 * byte for missing, plus an overall status.
 */
using System;

namespace DirectShowLib.Conversion
{
    [Flags]
    public enum ProductionRequirements
    {
        None           = 0,

        /// <summary>
        /// Masking isolates one group. For example, VideoAvailable|AudioMissing is 0x0201, which
        /// gives 0x0001 under AvailableMask and 0x0200 under MissingMask.
        /// </summary>
        AvailableMask  = 0x00FF,
        VideoAvailable = 0x0001,
        AudioAvailable = 0x0002,

        MissingMask    = 0xFF00,
        VideoMissing   = 0x0100,
        AudioMissing   = 0x0200,
    }

    public enum ProductionStatus
    {
        Unknown = 0,
        OK      = 1,
        Warning = 2,
        Error   = 3,
    }
}
