/*
 * Exposes a native GUID enumerator, held as a raw pointer, as IEnumerator<Guid>: both Current
 * properties read through GetCurrent, and every disposal path ends in HandledDispose.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using melveLia.Medulla;
namespace melveLia.MedullaClr;

public unsafe sealed partial class MedullaEnumeratorGuidClr :
    IEnumerator<Guid>
{
    IEnumeratorGUID* mEnum;

    void HandledFinalize()
    {
        HandledDispose();
    }

    /// <summary>
    /// The non-generic property returns the same Guid as Current, boxed as object.
    /// </summary>
    object IEnumerator.Current
    {
        get => GetCurrent();
    }

    public Guid Current
    {
        get => GetCurrent();
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // Both paths lead to the same cleanup through HandledDispose, so the branch makes no
        // difference.
        if (disposing)
            HandledFinalize();
        else
            HandledDispose();
    }

    public void Dispose()
    {
        Dispose(true);

        // After explicit disposal the runtime no longer finalizes this object.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
