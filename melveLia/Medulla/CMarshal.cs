/*
 * Declares opaque value types sized to match native C++ objects, so managed code can hold them by
 * value while their contents stay hidden behind private raw storage.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace melveLia.Medulla;

[DebugInfoInPDB]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
[MiscellaneousBits(65)]
internal struct CObjectFactoryClassValue
{
    private long storage;
}

[DebugInfoInPDB]
[MiscellaneousBits(65)]
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CObjectFactoryModuleValue
{
    private long storage;
}

[UnsafeValueType]
[DebugInfoInPDB]
[NativeCppClass]
[MiscellaneousBits(64)]
[StructLayout(LayoutKind.Sequential, Size = 48)]
internal struct CValueDataBuffer
{
    /// <summary>
    /// StructLayout Size pads this struct to 48 bytes, beyond this single 8-byte field.
    /// </summary>
    private long storage;
}
