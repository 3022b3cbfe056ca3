/*
 * Casts a managed COM wrapper object to interface T and owns that wrapper. On Dispose or
 * finalization it releases the wrapper's runtime-callable reference through
 * Marshal.ReleaseComObject.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr;

public class ComInterface<T> : IDisposable
{
    private object? WrapperObject;

    private T? Intf;

    public T? Interface => Intf;

    public object? InnerObject => WrapperObject;

    /// <summary>
    /// Nulls the field after the release, so a second Dispose does nothing.
    /// </summary>
    private void ReleaseWrapperObject()
    {
        var wrapperObject = WrapperObject;
        if (wrapperObject != null)
        {
            Marshal.ReleaseComObject(wrapperObject);
            WrapperObject = null;
        }
    }

    public ComInterface(object wrapperObject)
    {
        if (wrapperObject == null)
            throw new ArgumentNullException("wrapperObject");

        WrapperObject = wrapperObject;
        try
        {
            Intf = (T)WrapperObject;
            // Clearing the local marks success. If the cast throws, the finally block still sees
            // the local and releases the wrapper, so no reference is left held.
            wrapperObject = null;
        }
        finally
        {
            if (wrapperObject != null)
            {
                Marshal.ReleaseComObject(wrapperObject);
                WrapperObject = null;
            }
        }

        GC.KeepAlive(this);
    }

    public T op_Implicit()
    {
        return Intf!;
    }

    protected virtual void Dispose(bool disposing)
    {
        ReleaseWrapperObject();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    ~ComInterface()
    {
        Dispose(false);
    }
}
