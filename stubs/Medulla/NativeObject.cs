// Stand-in for the native Medulla engine (not the real library): the native objects that the
// wrappers point at are small blocks of unmanaged memory holding a handle to a managed
// stand-in object and a reference count. Every native interface type has that layout, so a
// pointer may be cast from one interface type to another as the wrappers do.
using System;
using System.Runtime.InteropServices;

namespace melveLia.Medulla
{
	[StructLayout(LayoutKind.Sequential)]
	public struct IUnknown
	{
		internal IntPtr mTarget;
		internal int mRefs;
	}

	public static unsafe class NativeObject
	{
		/// <summary>
		/// A new native object for the stand-in, with one reference held by the caller.
		/// </summary>
		public static T* Create<T>(object target) where T : unmanaged
		{
			IUnknown* p = (IUnknown*)Marshal.AllocHGlobal(sizeof(IUnknown));
			p->mTarget = GCHandle.ToIntPtr(GCHandle.Alloc(target));
			p->mRefs = 1;
			return (T*)p;
		}

		public static T Target<T>(void* p) where T : class
		{
			if (p == null)
				return null;
			IntPtr target = ((IUnknown*)p)->mTarget;
			return target == IntPtr.Zero ? null : GCHandle.FromIntPtr(target).Target as T;
		}

		public static void AddRef(void* p)
		{
			if (p != null)
				System.Threading.Interlocked.Increment(ref ((IUnknown*)p)->mRefs);
		}

		/// <summary>
		/// Drops one reference; the last one frees the object (and disposes its stand-in).
		/// </summary>
		public static int Release(void* p)
		{
			if (p == null)
				return 0;
			IUnknown* u = (IUnknown*)p;
			int refs = System.Threading.Interlocked.Decrement(ref u->mRefs);
			if (refs == 0)
			{
				GCHandle handle = GCHandle.FromIntPtr(u->mTarget);
				(handle.Target as IDisposable)?.Dispose();
				handle.Free();
				u->mTarget = IntPtr.Zero;
				Marshal.FreeHGlobal((IntPtr)p);
			}
			return refs;
		}
	}
}
