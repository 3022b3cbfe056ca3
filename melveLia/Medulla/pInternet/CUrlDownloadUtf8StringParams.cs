/*
 * Gives managed code an opaque 72-byte block matching a native object's size, plus static copy and
 * destroy entry points that hand raw pointers to native helpers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace melveLia.Medulla.pInternet
{
    [StructLayout(LayoutKind.Sequential, Size = 72)]
    [NativeCppClass]
    internal struct CUrlDownloadUtf8StringParams
    {
        private long storage;

        [SpecialName]
        public static unsafe void CopyConstruct(CUrlDownloadUtf8StringParams* target, CUrlDownloadUtf8StringParams* source)
        {
            // Copying into a null target does nothing; the source pointer is passed on unchecked.
            if (target != null)
            {
                Module1.yi(target, source);
            }
        }

        [SpecialName]
        public static unsafe void Destruct(CUrlDownloadUtf8StringParams* target)
        {
            Module1.yh(target);
        }
    }
}
