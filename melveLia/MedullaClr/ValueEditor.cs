/*
 * Gives typed access to an editable value held through a native IValueEditor pointer, with a
 * modified-counter pointer beside it. The instance Contains methods ask whether the held value has
 * a given MedullaValueType. The static Get and Set pairs read or write raw memory at data after
 * checking that dataType names exactly the expected type. A mismatch throws an exception built by
 * Medulla.NewExceptionHR with the parameter name "dataType". Both pointers start null and are
 * released through DisposeNative on Dispose or finalization.
 */
using melveLia.Medulla;
using System;

namespace melveLia.MedullaClr;

public unsafe partial class ValueEditor : IValueEditorService, IDisposable
{
    private melveLia.Medulla.IValueEditor* Object;

    private melveLia.Medulla.IModifiedCounter* ModifiedCounter;

    private void DisposeManaged()
    {
        DisposeNative();
    }

    public ValueEditor()
    {
        Object = null;
        ModifiedCounter = null;
    }

    public bool ContainsSINT8()
    {
        return Contains(MedullaValueType.SINT8);
    }

    /// <summary>
    /// Precondition: data must point to writable memory at least as wide as the target type, here
    /// one byte, because the value is stored straight through the pointer.
    /// </summary>
    public static void SetSINT8(sbyte value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT8)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(sbyte*)data.ToPointer() = value;
    }

    public static sbyte GetSINT8(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT8)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(sbyte*)data.ToPointer();
    }

    public bool ContainsSINT16()
    {
        return Contains(MedullaValueType.SINT16);
    }

    public bool ContainsSINT32()
    {
        return Contains(MedullaValueType.SINT32);
    }

    public static void SetSINT32(int value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT32)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(int*)data.ToPointer() = value;
    }

    /// <summary>
    /// Once the type check passes, reads four bytes at data as a signed 32-bit integer, so the
    /// pointer must be readable for that width.
    /// </summary>
    public static int GetSINT32(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT32)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(int*)data.ToPointer();
    }

    public bool ContainsSINT64()
    {
        return Contains(MedullaValueType.SINT64);
    }

    public static void SetSINT64(long value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT64)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(long*)data.ToPointer() = value;
    }

    public static long GetSINT64(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT64)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(long*)data.ToPointer();
    }

    public bool ContainsFLOAT32()
    {
        return Contains(MedullaValueType.FLOAT32);
    }

    public static void SetFLOAT32(float value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.FLOAT32)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(float*)data.ToPointer() = value;
    }

    public static float GetFLOAT32(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.FLOAT32)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(float*)data.ToPointer();
    }

    public bool ContainsFLOAT64()
    {
        return Contains(MedullaValueType.FLOAT64);
    }

    public static void SetFLOAT64(double value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.FLOAT64)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(double*)data.ToPointer() = value;
    }

    public static double GetFLOAT64(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.FLOAT64)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(double*)data.ToPointer();
    }

    /// <summary>
    /// Booleans share the SINT8 type, so any value holding a SINT8 also reports true here.
    /// </summary>
    public bool ContainsBool()
    {
        return Contains(MedullaValueType.SINT8);
    }

    /// <summary>
    /// Writes 1 for true and 0 for false into a single byte.
    /// </summary>
    public static void SetBool(bool value, Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT8)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        *(sbyte*)data.ToPointer() = value ? (sbyte)1 : (sbyte)0;
    }

    /// <summary>
    /// Any nonzero byte reads as true; for example, a stored 2 or -1 both give true.
    /// </summary>
    public static bool GetBool(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.SINT8)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(sbyte*)data.ToPointer() != 0;
    }

    public bool ContainsGuid()
    {
        return Contains(MedullaValueType.GUID);
    }

    /// <summary>
    /// After the type check, copies the 16-byte Guid found at data.
    /// </summary>
    public static Guid GetGuid(Guid dataType, IntPtr data, int size)
    {
        if (dataType != MedullaValueType.GUID)
            throw Medulla.NewExceptionHR(unchecked((int)0x80070057), "dataType");
        return *(Guid*)data.ToPointer();
    }

    /// <summary>
    /// Returns Guid.Empty instead of reading when Valid is false, so callers get a definite value
    /// without a separate check.
    /// </summary>
    public Guid GetValidGuid()
    {
        return Valid ? GetGuid() : Guid.Empty;
    }

    public bool ContainsString()
    {
        return Contains(MedullaValueType.UniString);
    }

    /// <summary>
    /// The managed and native paths both end in DisposeNative, because DisposeManaged only forwards
    /// to it.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (disposing)
            DisposeManaged();
        else
            DisposeNative();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    ~ValueEditor()
    {
        Dispose(false);
    }
}
