using System;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A managed reference to a native engine object; it holds one reference of its own.
	/// </summary>
	public unsafe partial class ComObject
	{
		public ComObject(IntPtr unk) : this((IUnknown*)unk.ToPointer())
		{
		}

		public ComObject(IUnknown* unk)
		{
			NativeObject.AddRef(unk);
			Object = unk;
		}

		/// <summary>
		/// The engine creates the object of the class; with mustExist false a class it can't
		/// create gives null.
		/// </summary>
		public static ComObject Create(Guid clsid, bool mustExist)
		{
			IUnknown* p = EngineFactory.Create(clsid);
			if (p == null)
			{
				if (mustExist)
					throw Medulla.NewExceptionHR(unchecked((int)0x80040154), "CLSID " + clsid);
				return null;
			}
			ComObject result = new ComObject(p);
			NativeObject.Release(p);
			return result;
		}

		public static ComObject FromIUnknown(IntPtr unk)
		{
			return unk == IntPtr.Zero ? null : new ComObject(unk);
		}

		public IntPtr Pointer
		{
			get { return (IntPtr)Object; }
		}

		/// <summary>
		/// Hands out the object (with a new reference) when it is of the asked interface; every
		/// stand-in object answers to every interface.
		/// </summary>
		public int QueryInterface(Guid riid, IntPtr ppv)
		{
			if (Object == null)
			{
				*(IntPtr*)ppv = IntPtr.Zero;
				return unchecked((int)0x80004003);
			}
			NativeObject.AddRef(Object);
			*(IntPtr*)ppv = (IntPtr)Object;
			return 0;
		}

		private static void NativeDisposeObject(IUnknown* p)
		{
			(NativeObject.Target<object>(p) as IDisposable)?.Dispose();
		}

		private void DisposeNative()
		{
			IUnknown* p = Object;
			Object = null;
			NativeObject.Release(p);
		}
	}

	internal static unsafe class ComUtil
	{
		public static ComObject ComWrap(IUnknown* p)
		{
			return p == null ? null : new ComObject(p);
		}
	}

	/// <summary>
	/// Creates the engine's objects by class id: the stand-in's objects are plain value sets.
	/// </summary>
	internal static unsafe class EngineFactory
	{
		public static IUnknown* Create(Guid clsid)
		{
			IValueSet* p = ValueSetStandIn.Create();
			ValueSetStandIn.From(p).SetType = clsid;
			return (IUnknown*)p;
		}
	}

	internal unsafe partial class CComPtrClr
	{
		public CComPtrClr(IUnknown* p)
		{
			Assign(p);
		}

		public CComPtrClr(ComObject p)
		{
			AssignObject(p);
		}

		public CComPtrClr Assign(IUnknown* p)
		{
			if (p != mPtr)
			{
				NativeObject.AddRef(p);
				ReleasePointer();
				mPtr = p;
			}
			return this;
		}

		private void AssignObject(ComObject p)
		{
			Assign(p == null ? null : (IUnknown*)p.Pointer);
		}

		private void ReleasePointer()
		{
			IUnknown* p = mPtr;
			mPtr = null;
			NativeObject.Release(p);
		}

		private static void NativeDisposeObject(IUnknown* p)
		{
			(NativeObject.Target<object>(p) as IDisposable)?.Dispose();
		}

		private static void NativeSetObjectName(IUnknown* p, sbyte* name)
		{
			ValueSetStandIn vs = NativeObject.Target<ValueSetStandIn>(p);
			if (vs != null)
				new ValueSetObject((IValueSet*)p).SetString(Medulla.ValueKey_Name, new string(name));
		}

		private static ComObject NativeToComObject(IUnknown* p)
		{
			return new ComObject(p);
		}

		/// <summary>
		/// Makes pChain be touched whenever p is (its changes count as pChain's too).
		/// </summary>
		public static void AddModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, CComPtrClr pChain)
		{
			ValueSetStandIn from = ValueSetStandIn.From(p.mPtr), to = ValueSetStandIn.From(pChain.mPtr);
			if (from != null && to != null && !from.Chained.Contains(to))
				from.Chained.Add(to);
		}

		public static void RemoveModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, CComPtrClr pChain)
		{
			ValueSetStandIn from = ValueSetStandIn.From(p.mPtr), to = ValueSetStandIn.From(pChain.mPtr);
			if (from != null)
				from.Chained.Remove(to);
		}
	}
}
