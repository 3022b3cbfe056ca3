/*
 * Represents a 40-byte native value of which only the first 8 bytes are named, as length.
 * AssignFrom forwards to Module1.afq and Destroy to Module1.afr on raw pointers, so each pointer
 * must address a full 40-byte block.
 */
namespace std
{
    // Size = 40
    [Microsoft.VisualC.DebugInfoInPDB, System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=40), Microsoft.VisualC.MiscellaneousBits(0x40), System.Runtime.CompilerServices.NativeCppClass, System.Runtime.CompilerServices.UnsafeValueType]
    internal struct NativeHandle
    {
        // Fields
        private long length;

        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(NativeHandle* dest, NativeHandle* source)
        {
            Module1.afq(dest, source);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void Destroy(NativeHandle* dest)
        {
            Module1.afr(dest);
        }
    }
}
