/*
 * Plain record of a name, text, update URL, error code and an installed-but-not-available flag,
 * read through the Faultless check.
 */
using System.Diagnostics;

namespace DirectShowLib.Conversion.Diagnostics
{
    [DebuggerDisplay("Name={Name} Error={Error}")]
    public class InstallationInfo
    {
        public string Name;

        public string Text;

        public string UpdateUrl;

        public ConversionError Error;

        public bool InstalledButNotAvailable;

        public InstallationInfo()
        {
            // Starts as Unknown, so Faultless is false until Error is set to None.
            Error = ConversionError.Unknown;
        }

        public bool Faultless
        {
            [DebuggerStepThrough]
            get { return Error == ConversionError.None; }
        }
    }
}
