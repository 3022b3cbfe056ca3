/*
 * Runs managed delegates as native asynchronous work. Task pairs one native task with a Worker,
 * taken from a shared singleton when none is given, and starts the delegate during construction.
 * Group holds a copy of a native task-group reference and starts delegates into it. The static Run
 * helpers call the delegate synchronously when no group is given, and AWait waits, disposes and
 * clears the caller's variable in one step. Task cleanup waits for the native task before
 * destroying it, so disposing blocks until the work ends.
 */
using System;
using melveLia.pSystem.pThreads;

namespace melveLia.MedullaClr;

public partial class pAsyncTask
{
    public partial class Group : IDisposable
    {
        private unsafe std.AsyncTaskGroupRef* mGroup;

        public unsafe Group(std.AsyncTaskGroupRef* g)
        {
            // An invalid group leaves mGroup null. A valid one is copied into 16 bytes of native
            // memory, and a failed allocation also leaves mGroup null.
            if (IsValidGroup(g))
            {
                std.AsyncTaskGroupRef* ptr = (std.AsyncTaskGroupRef*)NativeNew(16);
                mGroup = ptr == null ? null : ConstructGroupCopy(ptr, g);
            }
        }

        public int RunAsync(Action<object> func, object obj0)
        {
            return StartActionWithArg(func, obj0);
        }

        public int RunAsync(Action func)
        {
            return StartAction(func);
        }

        public int RunAsync(Func<int> func)
        {
            return StartFunc(func);
        }

        protected virtual void Dispose(bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        ~Group()
        {
            Dispose(false);
        }
    }

    public partial class Worker : IDisposable
    {
        private unsafe IAsyncTaskWorker* mWorker;

        private unsafe melveLia.Medulla.IAsyncTaskWorkerBox* mBox;

        public unsafe Worker(IntPtr p)
        {
            mWorker = (IAsyncTaskWorker*)p.ToPointer();
            GC.KeepAlive(this);
        }

        public unsafe Worker(IAsyncTaskWorker* p)
        {
            mWorker = p;
        }

        public unsafe IAsyncTaskWorker* WorkerPtr => mWorker;

        protected virtual void Dispose(bool disposing)
        {
            Release();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        ~Worker()
        {
            Dispose(false);
        }
    }

    public partial class Task : IDisposable
    {
        private unsafe CAsyncTask* mTask;

        private Worker mWorker;

        /// <summary>
        /// Waits for the task before destroying it and freeing its 16 native bytes, so the native
        /// task is never torn down while it may still run. The worker reference is dropped last.
        /// </summary>
        private unsafe void Delete()
        {
            if (mTask != null)
            {
                WaitTask(mTask);

                var ptr = mTask;
                if (ptr != null)
                {
                    DestructTask(ptr);
                    NativeDelete(ptr, 16);
                }

                mTask = null;
            }

            mWorker = null!;
        }

        public unsafe Task(Action<object> func, object obj0)
        {
            // The worker is stored before the native task is initialised, so the managed Worker
            // stays referenced for as long as this Task holds the task.
            Worker worker = Worker.ObtainFromSingleton();
            mWorker = worker;
            InitActionWithArg(worker.WorkerPtr, func, obj0);
            GC.KeepAlive(this);
        }

        public unsafe Task(Func<int> func)
        {
            Worker worker;
            worker = Worker.ObtainFromSingleton();
            mWorker = worker;
            InitFunc(worker.WorkerPtr, func);
            GC.KeepAlive(this);
        }

        public unsafe Task(Action func)
        {
            Worker worker = Worker.ObtainFromSingleton();
            mWorker = worker;
            InitAction(worker.WorkerPtr, func);
            GC.KeepAlive(this);
        }

        public unsafe Task(Worker worker, Action<object> func, object obj0)
        {
            mWorker = worker;

            // A null worker passes a null pointer to the initialiser.
            IAsyncTaskWorker* ptr = worker == null ? null : worker.WorkerPtr;
            InitActionWithArg(ptr, func, obj0);
            GC.KeepAlive(this);
        }

        public unsafe Task(Worker worker, Func<int> func)
        {
            mWorker = worker;

            IAsyncTaskWorker* ptr = worker == null ? null : worker.WorkerPtr;
            InitFunc(ptr, func);
            GC.KeepAlive(this);
        }

        public unsafe Task(Worker worker, Action func)
        {
            mWorker = worker;

            IAsyncTaskWorker* ptr = worker == null ? null : worker.WorkerPtr;
            InitAction(ptr, func);
            GC.KeepAlive(this);
        }

        public static Task Start(Worker worker, Action<object> func, object obj0)
        {
            return new Task(worker, func, obj0);
        }

        public static Task Start(Worker worker, Action func)
        {
            return new Task(worker, func);
        }

        public static Task Start(Worker worker, Func<int> func)
        {
            return new Task(worker, func);
        }

        public static Task Start(Action<object> func, object obj0)
        {
            return new Task(func, obj0);
        }
        
        public static Task Start(Action func)
        {
            return new Task(func);
        }

        public static Task Start(Func<int> func)
        {
            return new Task(func);
        }

        /// <summary>
        /// True only when a native task exists and IsTaskValid confirms it; after Dispose it is
        /// false.
        /// </summary>
        public unsafe bool Running
        {
            get
            {
                int num;

                var ptr = mTask;
                if (ptr != null && IsTaskValid(ptr))
                {
                    num = 1;
                }
                else
                {
                    num = 0;
                }

                GC.KeepAlive(this);
                return (byte)num != 0;
            }
        }

        /// <summary>
        /// Without a native task, both HR and Wait return the fixed code -2147467259 instead of
        /// calling native code.
        /// </summary>
        public unsafe int HR
        {
            get
            {
                var ptr = mTask;
                int num = ptr != null ? TaskResult(ptr) : (-2147467259);
                GC.KeepAlive(this);
                return num;
            }
        }

        public unsafe int Wait()
        {
            var ptr = mTask;
            int num = ptr != null ? WaitTask(ptr) : (-2147467259);
            GC.KeepAlive(this);
            return num;
        }

        /// <summary>
        /// Only an explicit Dispose deletes the native task; the false path does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                Delete();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// With a null group, the delegate runs on the calling thread before Run returns. The result is
    /// then 0 for actions, or the delegate's own return value for the Func overload. With a group,
    /// the code from RunAsync is returned instead.
    /// </summary>
    public static int Run(Group g, Action<object> func, object obj0)
    {
        int num = 0;

        if (g != null)
            num = g.RunAsync(func, obj0);
        else
            func(obj0);

        return num;
    }

    public static int Run(Group g, Action func)
    {
        int num = 0;

        if (g != null)
            num = g.RunAsync(func);
        else
            func();

        return num;
    }

    public static int Run(Group g, Func<int> func)
    {
        int result;

        if (g != null)
            result = g.RunAsync(func);
        else
            result = func();

        return result;
    }

    /// <summary>
    /// For a non-null task, waits, disposes, then sets the caller's variable to null so the task
    /// cannot be awaited twice. A null task returns -2147467259 and changes nothing.
    /// </summary>
    public static int AWait(ref Task g)
    {
        int num = -2147467259;

        Task task = g;
        if (task != null)
        {
            num = task.Wait();
            task.Dispose();
            g = null!;
        }

        return num;
    }

    /// <summary>
    /// Same sequence as the Task overload, using the group's Wait and Dispose.
    /// </summary>
    public static int AWait(ref Group g)
    {
        int num = -2147467259;

        Group group = g;
        if (group != null)
        {
            num = group.Wait();
            group.Dispose();
            g = null!;
        }

        return num;
    }

    /// <summary>
    /// A null group is ignored.
    /// </summary>
    public static void Abort(Group g)
    {
        if (g != null)
            g.Abort();
    }
}
