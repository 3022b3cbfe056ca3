// Stand-in for DirectShowLib (DirectShow, Windows' COM media framework, is not rebuilt here).
// The project releases every DirectShow object with Marshal.ReleaseComObject, which accepts
// only COM objects. Stand-in objects therefore derive from ComStandIn, an imported class whose
// IUnknown is a callable wrapper of a managed object: the runtime treats them as COM objects,
// while their interfaces stay plain managed code.
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("melveLia")]

namespace DirectShowLib
{
    [ComImport, Guid("5f3c1d2a-8e7b-4c61-9a0d-2b4e6f8a1c3e")]
    public class ComStandIn
    {
    }

    internal static class ComStandInFactory
    {
        /// <summary>Called from the static constructor of each stand-in class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(CreateUnknown);
        }

        private static IntPtr CreateUnknown(IntPtr outer)
        {
            return Marshal.GetIUnknownForObject(new object());
        }
    }
}
