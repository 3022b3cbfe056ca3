/*
 * ComObject and CComPtrClr each wrap one raw IUnknown pointer and forward work on it to native
 * helpers. Their shown methods check for null first, so calls on an empty wrapper do nothing.
 * ComObject can expose its pointer as a runtime-callable wrapper through GetWrapperObject and
 * Interface<T>. CComPtrClr supports assignment, cloning, naming, pointer-identity comparison and
 * conversion to ComObject. Both follow the dispose pattern: Dispose releases and suppresses the
 * finalizer, and the finalizer releases if Dispose was never called.
 */
using System;
using System.Runtime.InteropServices;
using melveLia.Medulla;

namespace melveLia.MedullaClr;

public partial class ComObject : IDisposable
{
    private unsafe IUnknown* Object;

    private void DisposeManaged()
    {
        DisposeNative();
    }

    public unsafe void DisposeObject()
    {
        var @object = Object;
        if (@object != null)
        {
            NativeDisposeObject(@object);
        }

        // Keeps this instance reachable until the native call returns, so the finalizer cannot
        // release the pointer while it is still in use.
        GC.KeepAlive(this);
    }

    public static ComObject Create(Guid clsid)
    {
        return Create(clsid, true);
    }

    /// <summary>
    /// Throws ArgumentNullException for an empty wrapper; otherwise asks the interop marshaller for
    /// a managed object over the same COM identity.
    /// </summary>
    public unsafe object GetWrapperObject()
    {
        var ptr = Object;
        if (ptr == null)
            throw new ArgumentNullException("Object");

        object result = Marshal.GetObjectForIUnknown(new IntPtr((void*)ptr));
        GC.KeepAlive(this);
        return result;
    }

    public ComInterface<T> Interface<T>()
    {
        return new ComInterface<T>(GetWrapperObject());
    }

    public static unsafe bool IsNullOrEmpty(ComObject? p)
    {
        return p == null || p.Object == null;
    }

    /// <summary>
    /// Chooses managed or native cleanup by the flag, but DisposeManaged itself only calls
    /// DisposeNative, so both paths end in the same place.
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

    ~ComObject()
    {
        Dispose(false);
    }
}

internal partial class CComPtrClr : IDisposable
{
    private unsafe IUnknown* mPtr;

    public CComPtrClr()
    {
    }

    public unsafe void DisposeObject()
    {
        var ptr = mPtr;
        if (ptr != null)
        {
            NativeDisposeObject(ptr);
        }

        GC.KeepAlive(this);
    }

    public unsafe void SetObjectName(sbyte* name)
    {
        var ptr = mPtr;
        if (ptr != null)
        {
            NativeSetObjectName(ptr, name);
        }

        GC.KeepAlive(this);
    }

    public unsafe CComPtrClr Clone()
    {
        return new CComPtrClr(mPtr);
    }

    public unsafe CComPtrClr Assign(IntPtr p)
    {
        var disposable = Assign((IUnknown*)p.ToPointer());

        GC.KeepAlive(this);
        return disposable;
    }

    /// <summary>
    /// Compares raw pointer addresses. Two nulls are equal, exactly one null is unequal, and two
    /// wrappers over the same pointer are equal.
    /// </summary>
    public static unsafe bool Equals(CComPtrClr? p1, CComPtrClr? p2)
    {
        if (p1 == null)
            return p2 == null;

        return p2 != null && p1.mPtr == p2.mPtr;
    }

    public static unsafe bool IsNullOrEmpty(CComPtrClr p)
    {
        return p == null || p.mPtr == null;
    }

    public unsafe ComObject? ToComObject()
    {
        var ptr = mPtr;
        ComObject? result = ptr == null ? null : NativeToComObject(ptr);

        GC.KeepAlive(this);
        return result;
    }

    public unsafe CComPtrClr op_Assign(IntPtr p)
    {
        var disposable = Assign((IUnknown*)p.ToPointer());
        GC.KeepAlive(this);
        return disposable;
    }

    public CComPtrClr op_Assign(ComObject p)
    {
        AssignObject(p);
        return this;
    }

    public unsafe CComPtrClr op_Assign(IUnknown* p)
    {
        return Assign(p);
    }

    /// <summary>
    /// Wraps pChain in a temporary CComPtrClr so that the overload taking two CComPtrClr arguments
    /// can do the work; RemoveModifiedChain does the same.
    /// </summary>
    public static
        void
        AddModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
    {
        CComPtrClr comObject = new CComPtrClr(pChain);
        AddModifiedChain(sloc_opt, p, comObject);
    }

    public static void RemoveModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
    {
        CComPtrClr comObject = new CComPtrClr(pChain);
        RemoveModifiedChain(sloc_opt, p, comObject);
    }

    protected virtual void Dispose(bool disposing)
    {
        ReleasePointer();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    ~CComPtrClr()
    {
        Dispose(false);
    }
}
