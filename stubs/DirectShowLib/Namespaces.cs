// Stand-in for DirectShowLib: namespaces of the library that the project's files import. The
// files use none of their types, or only those given here.
using System;

namespace DirectShowLib.ffdshow
{
    /// <summary>Class ids of the ffdshow decoders that the installation check asks the catalogue for.</summary>
    public static class ffdshowClsId
    {
        public static readonly Guid FfdshowVideoDecoder = GuidOf.Name("CLSID.ffdshowVideoDecoder");
        public static readonly Guid FfdshowAudioDecoder = GuidOf.Name("CLSID.ffdshowAudioDecoder");
    }
}

namespace DirectShowLib.DES { internal static class Imported { } }
namespace DirectShowLib.Utils { internal static class Imported { } }
namespace DirectShowLib.Utility { internal static class Imported { } }
namespace DirectShowLib.Graph { internal static class Imported { } }
namespace DirectShowLib.Dmo { internal static class Imported { } }
namespace DirectShowLib.SMP { internal static class Imported { } }
namespace DirectShowLib.BDA { internal static class Imported { } }
namespace DirectShowLib.Sbe { internal static class Imported { } }
namespace DShowNET.Device { internal static class Imported { } }
