/*
 * Gives a field-less native type a copy entry point: AssignFrom forwards both raw pointers to
 * Module1.aii and adds no checks of its own.
 */
namespace std
{
    [Microsoft.VisualC.DebugInfoInPDB, Microsoft.VisualC.MiscellaneousBits(0x40), System.Runtime.CompilerServices.NativeCppClass]
    internal struct NativeCursor
    {
        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void AssignFrom(NativeCursor* dest, NativeCursor* source)
        {
            Module1.aii(dest, source);
        }
    }
}
