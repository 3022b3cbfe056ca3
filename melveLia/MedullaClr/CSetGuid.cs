/*
 * Exposes a native GUID set, reached through mSet, as a .NET ISet<Guid>. The explicit interface
 * members forward through Add1 and GetEnumerator1 to the public Add and GetEnumerator. ToComObject
 * and CreateComObject wrap the pointer with ComUtil.ComWrap and return null when there is no set.
 * Dispose and the finalizer both end in Release.
 */
namespace melveLia.MedullaClr;

public unsafe sealed partial class CSetGuid :
    IDisposable,
    ISet<Guid>
{
    ISetGUID* mSet;

    /// <summary>
    /// The finalizer path and the dispose path share Release.
    /// </summary>
    void HandledFinalize()
    {
        Release();
    }

    void HandledDispose()
    {
        Release();
    }
    
    public CSetGuid()
    {}

    public bool IsReadOnly
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => false;
    }

    public void Add1(Guid item)
    {
        Add(item);
    }

    /// <summary>
    /// Routes through Add1 to the public Add, so both entry points share one implementation.
    /// </summary>
    void ICollection<Guid>.Add(Guid item)
    {
        Add1(item);
    }

    public IEnumerator GetEnumerator1()
    {
        return GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator1();
    }

    /// <summary>
    /// [is null] or [no set]
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    public static bool IsNullOrEmpty(
        CSetGuid p
        ) => p == null || p.mSet == null;

    /// <summary>
    /// Get as com object caller must released
    /// </summary>
    public ComObject ToComObject()
    {
        ComObject p = mSet != null ? ComUtil.ComWrap((IUnknown*)mSet) : null;
        // Keeps this instance reachable until the wrap is done, so a finalizer cannot run Release
        // while ComWrap still uses mSet.
        GC.KeepAlive(this);
        return p;
    }

    /// <summary>
    /// static version
    /// </summary>
    public static ComObject CreateComObject(CSetGuid p)
    {
        // A null wrapper gives null without reading any pointer.
        if (p != null)
        {
            ComObject com = p.mSet != null ? ComUtil.ComWrap((IUnknown*)p.mSet) : null;
            GC.KeepAlive(p);
            return com;
        }
        else
            return null;
    }

    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            Release();
        else
            Release();
    }

    public void Dispose()
    {
        Dispose(true);

        // Release has already run, so the finalizer is suppressed and does not call it a second
        // time.
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }
}
