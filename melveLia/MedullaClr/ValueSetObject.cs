/*
 * A concrete ValueSet that either holds native value-set interface pointers or defers to another
 * ValueSet given to Create. ToComObject requires the native value set. Both dispose paths call
 * InternalRelease before the base Dispose.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	public partial class ValueSetObject : ValueSet
	{
		private unsafe IValueSet* mValueSet;

		private unsafe IModifiedCounter* mModifiedCounter;

		private unsafe ITouchModified* mTouchModified;

		private ValueSet mInheritValues;

		private IModifiedServiceClr mInheritModifiedService;

		private void innerDispose()
		{
			InternalRelease();
		}

		private void innerDestroy()
		{
			InternalRelease();
		}

		public unsafe void Create(ValueSet inheritValues)
		{
			if (inheritValues != null)
			{
				// All four references must still be null, so a second Create, or one after native
				// setup, throws "Already created". A null argument throws "inheritValues" before
				// this check.
				if (mInheritValues == null && mValueSet == null && mModifiedCounter == null && mTouchModified == null)
				{
					mInheritValues = inheritValues;
					return;
				}
				throw Medulla.NewExceptionHR(-2147024891, "Already created");
			}
			throw Medulla.NewExceptionHR(-2147024809, "inheritValues");
		}

		public void Create()
		{
			IModifiedServiceClr inheritModifiedService = null;
			Create(inheritModifiedService);
		}

		public unsafe ComObject ToComObject()
		{
			IValueSet* ptr = mValueSet;
			if (ptr == null)
			{
				throw Medulla.NewExceptionHR(-2147024891, "not created");
			}
			ComObject result = NativeMethods.CreateComObject((IUnknown*)ptr);
			// Keeps this object reachable until CreateComObject has received the raw pointer.
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public new bool Contains(Guid id)
		{
			return Contains(id, Guid.Empty);
		}

		public override unsafe void DebugPrint(int indent)
		{
			ValueSet valueSet = mInheritValues;
			if (valueSet != null)
			{
				valueSet.DebugPrint(indent);
			}
			else
			{
				NativeMethods.DebugPrintValueSet(mValueSet, 0L, indent);
			}
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally makes base Dispose run even if InternalRelease throws.
				try
				{
					innerDispose();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
			else
			{
				try
				{
					innerDestroy();
				}
				finally
				{
					base.Dispose(disposing);
				}
			}
		}
	}
}
