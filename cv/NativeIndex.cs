/*
 * Wraps an 8-byte native value whose first four bytes are a named int. AssignFrom forwards both
 * raw pointers to Module1.aim, so each must point at valid storage.
 */
namespace cv
{
    // Size = 8
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Size=8), System.Runtime.CompilerServices.NativeCppClass, Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40)]
    internal struct NativeIndex
    {
        // Fields
        private int size;

        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(NativeIndex* dest, NativeIndex* source)
        {
            Module1.aim(dest, source);
        }
    }
}
