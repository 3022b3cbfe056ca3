/*
 * Exposes a copy for a field-less native type; AssignFrom forwards destination and source pointers
 * unchanged to Module1.adt.
 */
namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40), System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeRange
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(NativeRange* dest, NativeRange* source)
        {
            Module1.adt(dest, source);
        }
    }
}
