/*
 * Plain container of file version strings, build flags and a modification time, with no logic of
 * its own; Filter.FileVersion holds one and starts out null.
 */
using System;
using System.Diagnostics;

namespace DirectShowLib.GraphMap
{
    /// <summary>
    /// Serializable version of the version info
    /// </summary>
    [DebuggerDisplay("{FileVersion}")]
    public sealed class VersionInfo
    {
        public String Comments { get; set; }

        public String CompanyName { get; set; }


        public String FileDescription { get; set; }

        /// <summary>
        /// This is also the text the debugger display shows for the object.
        /// </summary>
        public String FileVersion { get; set; }


        public String InternalName { get; set; }

        /// <summary>
        /// The five flags are independent booleans; nothing here keeps them consistent with the
        /// PrivateBuild or SpecialBuild strings.
        /// </summary>
        public bool IsDebug { get; set; }

        public bool IsPatched { get; set; }

        public bool IsPreRelease { get; set; }


        public bool IsPrivateBuild { get; set; }

        public bool IsSpecialBuild { get; set; }

        public String Language { get; set; }

        public String LegalCopyright { get; set; }

        public String LegalTrademarks { get; set; }

        public String OriginalFilename { get; set; }

        public String PrivateBuild { get; set; }


        public String ProductName { get; set; }

        public String ProductVersion { get; set; }

        public String SpecialBuild { get; set; }

        /// <value>The modified.</value>
        public DateTime ModifiedAt { get; set; }
    }
}
