/*
 * Holds up to five raw native interface pointers for one asynchronous task (abort, status,
 * progress, progress determination and the root object) and hands each one out as a new ComObject
 * wrapper on request. InternalObtain fills the pointers when an object is passed to the
 * constructor. InternalRelease clears them, and Release, Dispose and the finalizer all reach it.
 */
using melveLia.Medulla;
using System;

namespace melveLia.MedullaClr;

public unsafe partial class AsyncTaskProgress : IAsyncProgress, IDisposable
{
    private melveLia.Medulla.ITaskAbortable* mAbortable;

    private melveLia.Medulla.ITaskStatus* mStatus;

    private melveLia.Medulla.ITaskProgressable* mProgressable;

    private melveLia.Medulla.ITaskDetermineProgress* mDetermineProgress;

    private IUnknown* mRootObject;

    /// <summary>
    /// All pointers are nulled before InternalObtain runs, so any interface it does not set stays
    /// null and its property returns null.
    /// </summary>
    public AsyncTaskProgress(IUnknown* obj)
    {
        mAbortable = null;
        mStatus = null;
        mProgressable = null;
        mDetermineProgress = null;
        mRootObject = null;
        InternalObtain(obj);
    }

    public AsyncTaskProgress()
    {
        mAbortable = null;
        mStatus = null;
        mProgressable = null;
        mDetermineProgress = null;
        mRootObject = null;
    }

    private AsyncTaskProgress(AsyncTaskProgress other)
        : this()
    {
    }

    public void Release()
    {
        InternalRelease();
    }

    /// <summary>
    /// Each getter builds a fresh ComObject on every call, and a null pointer yields null rather
    /// than an empty wrapper.
    /// </summary>
    public ComObject? TaskProgressable
    {
        get
        {
            var ptr = mProgressable;
            return ptr == null ? null : new ComObject((IUnknown*)ptr);
        }
    }

    public ComObject? TaskDetermineProgress
    {
        get
        {
            var ptr = mDetermineProgress;
            return ptr == null ? null : new ComObject((IUnknown*)ptr);
        }
    }

    public ComObject? TaskAbortable
    {
        get
        {
            var ptr = mAbortable;
            return ptr == null ? null : new ComObject((IUnknown*)ptr);
        }
    }

    public ComObject? TaskStatus
    {
        get
        {
            var ptr = mStatus;
            return ptr == null ? null : new ComObject((IUnknown*)ptr);
        }
    }

    public ComObject? RootObject
    {
        get
        {
            var ptr = mRootObject;
            return ptr == null ? null : new ComObject(ptr);
        }
    }

    /// <summary>
    /// Releases whether it is called from Dispose or from the finalizer; the disposing flag is not
    /// consulted.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        InternalRelease();
    }

    public void Dispose()
    {
        Dispose(true);
        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    ~AsyncTaskProgress()
    {
        Dispose(false);
    }
}
