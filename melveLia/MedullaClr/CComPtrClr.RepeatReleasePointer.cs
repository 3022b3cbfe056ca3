/*
 * Wraps a native IUnknown pointer held in mPtr for managed callers. Its methods read mPtr, skip
 * the native call when it is null, and otherwise pass the pointer to Module1 helpers or convert it
 * to a ComObject. Methods that touch the raw pointer end with GC.KeepAlive(this), so the wrapper
 * stays reachable until that use has finished. Equality between wrappers compares stored pointer
 * addresses, not wrapper instances.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using melveLia.MedullaClr;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	internal partial class CComPtrClr : IDisposable
	{
		/// <summary>
		/// Raw native interface pointer. Null means the wrapper holds nothing, and DisposeObject,
		/// SetObjectName and ToComObject each test for that before using it.
		/// </summary>
		private unsafe IUnknown* mPtr;

		public CComPtrClr()
		{
		}

		private void ReleasePointer()
		{
			boo();
		}

		public unsafe void DisposeObject()
		{
			IUnknown* ptr = mPtr;
			if (ptr != null)
			{
				Module1.bne(ptr);
			}
			GC.KeepAlive(this);
		}

		public unsafe void SetObjectName(sbyte* name)
		{
			IUnknown* ptr = mPtr;
			if (ptr != null)
			{
				Module1.bom(ptr, name);
			}
			GC.KeepAlive(this);
		}

		public unsafe CComPtrClr Clone()
		{
			// Passes the same raw pointer to the pointer-taking constructor, so the original and
			// the clone refer to one native object and Equals returns true for them.
			return new CComPtrClr(mPtr);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool Equals(CComPtrClr p1, CComPtrClr p2)
		{
			// Two null wrappers are equal, and a null wrapper never equals a non-null one.
			// Otherwise two distinct wrappers over the same address compare equal.
			if (p1 == null)
			{
				return p2 == null;
			}
			if (p2 == null)
			{
				return false;
			}
			return p1.mPtr == p2.mPtr;
		}

		public unsafe CComPtrClr Assign(IntPtr p)
		{
			CComPtrClr result = Assign((IUnknown*)(void*)p);
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe static bool IsNullOrEmpty(CComPtrClr p)
		{
			// True both for a missing wrapper and for one whose pointer is null.
			return p == null || p.mPtr == null;
		}

		public unsafe ComObject ToComObject()
		{
			IUnknown* ptr = mPtr;
			ComObject result;
			// The null check matters because Module1.ToComObject throws ArgumentNullException on a
			// null pointer; here a null pointer yields a null result instead.
			if (ptr != null)
			{
				result = Module1.ToComObject(ptr);
			}
			else
			{
				result = null;
			}
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		public unsafe CComPtrClr op_Assign(nint p)
		{
			IntPtr p2 = p;
			CComPtrClr result = Assign((IUnknown*)(void*)p2);
			GC.KeepAlive(this);
			return result;
		}

		[SpecialName]
		public CComPtrClr op_Assign(ComObject p)
		{
			boq(p);
			// Returns this so that assignments can be chained.
			return this;
		}

		[SpecialName]
		public unsafe CComPtrClr op_Assign(IUnknown* p)
		{
			return Assign(p);
		}

		public static void AddModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
		{
			// Wraps the ComObject in a temporary CComPtrClr so the call can go to the overload
			// that takes two wrappers.
			CComPtrClr pChain2 = new CComPtrClr(pChain);
			AddModifiedChain(sloc_opt, p, pChain2);
		}

		public static void RemoveModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
		{
			CComPtrClr pChain2 = new CComPtrClr(pChain);
			RemoveModifiedChain(sloc_opt, p, pChain2);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches make the same call, so the value of disposing does not change what
			// runs.
			if (disposing)
			{
				boo();
			}
			else
			{
				boo();
			}
		}

		public void Dispose()
		{
			Dispose(disposing: true);
			// Suppressing finalization after the explicit dispose keeps the release path from
			// running a second time through the finalizer queue.
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
