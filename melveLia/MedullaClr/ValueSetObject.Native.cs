using System;
using System.Collections.Generic;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// A value set kept by the engine (behind an IValueSet pointer), or one that reads through
	/// to the value set it inherits.
	/// </summary>
	public unsafe partial class ValueSetObject
	{
		/// <summary>
		/// This makes no value set. Until Create is called, every access throws "not created".
		/// </summary>
		public ValueSetObject()
		{
		}

		public ValueSetObject(IValueSet* p)
		{
			// Obtain adds a reference, so the caller keeps its own reference and still releases
			// it.
			Obtain(p);
		}

		public ValueSetObject(ComObject obj)
		{
			// A null obj leaves the object uncreated.
			if (obj != null)
				Obtain((IValueSet*)obj.Pointer);
		}

		private void Obtain(IValueSet* p)
		{
			NativeObject.AddRef(p);
			mValueSet = p;
			// One pointer is cast to three interfaces, so the engine object behind it has to
			// implement all of them.
			mModifiedCounter = (IModifiedCounter*)p;
			mTouchModified = (ITouchModified*)p;
		}

		/// <summary>
		/// Creates the engine's value set; its changes are passed on to inheritModifiedService.
		/// </summary>
		public void Create(IModifiedServiceClr inheritModifiedService)
		{
			// Create works only once. A set already created, or one built from a pointer, throws.
			if (mInheritValues != null || mValueSet != null)
				throw Medulla.NewExceptionHR(-2147024891, "Already created");
			IValueSet* p = ValueSetStandIn.Create();
			Obtain(p);
			// Obtain added a reference, so the creation reference is dropped here and the object
			// ends up holding one.
			NativeObject.Release(p);
			mInheritModifiedService = inheritModifiedService;
		}

		/// <summary>
		/// Creates the value set from bytes written by MedullaSerialization.SaveValueSetAsBytes.
		/// </summary>
		public void Create(byte[] stream)
		{
			// A null stream gives an empty set that is already created.
			Create((IModifiedServiceClr)null);
			if (stream == null)
				return;
			using (MedullaSerialization reader = MedullaSerialization.BinaryLoadFromObject(stream))
				DeserializeValue(reader);
		}

		private void InternalRelease()
		{
			// The fields are cleared before Release, so nothing here can reach the pointer after
			// it is released.
			IValueSet* p = mValueSet;
			mValueSet = null;
			mModifiedCounter = null;
			mTouchModified = null;
			mInheritValues = null;
			NativeObject.Release(p);
		}

		private ValueSetStandIn Values
		{
			get
			{
				ValueSetStandIn vs = ValueSetStandIn.From(mValueSet);
				if (vs == null)
					throw Medulla.NewExceptionHR(-2147024891, "not created");
				return vs;
			}
		}

		public override uint ModifiedCounter
		{
			// A set that inherits reads and writes all its values through mInheritValues.
			get { return mInheritValues != null ? mInheritValues.ModifiedCounter : Values.ModifiedCounter; }
		}

		public override Guid Type
		{
			get { return mInheritValues != null ? mInheritValues.Type : Values.SetType; }
		}

		public override int Count
		{
			get { return mInheritValues != null ? mInheritValues.Count : Values.Count; }
		}

		public override void TouchModified()
		{
			if (mInheritValues != null)
				mInheritValues.TouchModified();
			else
				Values.Touch();
			// The inherit service is told after every change made here: touches, removals, data
			// and loads.
			mInheritModifiedService?.TouchModified();
		}

		public override bool Contains(Guid id, Guid dataType)
		{
			return mInheritValues != null ? mInheritValues.Contains(id, dataType) : Values.Contains(id, dataType);
		}

		public override void Remove(Guid id)
		{
			if (mInheritValues != null)
				mInheritValues.Remove(id);
			else
				Values.Remove(id);
			mInheritModifiedService?.TouchModified();
		}

		public override int GetData(Guid id, Guid dataType, IntPtr data, int size)
		{
			return mInheritValues != null ? mInheritValues.GetData(id, dataType, data, size) : Values.GetData(id, dataType, data, size);
		}

		public override void SetData(Guid id, Guid dataType, IntPtr data, int size)
		{
			if (mInheritValues != null)
				mInheritValues.SetData(id, dataType, data, size);
			else
				Values.SetData(id, dataType, data, size);
			mInheritModifiedService?.TouchModified();
		}

		public override void SetValueSet(Guid id, ValueSet vs)
		{
			// The call is forwarded and returns early, so it is the inner set's own service that
			// gets told, not this one's.
			if (mInheritValues != null)
			{
				mInheritValues.SetValueSet(id, vs);
				return;
			}
			ValueSetObject vso = vs as ValueSetObject;
			// This walks to the root set that owns the engine pointer. A ValueSet that is not a
			// ValueSetObject throws, and null stores no set.
			while (vso != null && vso.mInheritValues != null)
				vso = vso.mInheritValues as ValueSetObject;
			if (vs != null && vso == null)
				throw Medulla.NewExceptionHR(-2147024809, "vs");
			Values.SetObject(id, MedullaValueType.Container, vso == null ? null : vso.mValueSet);
			mInheritModifiedService?.TouchModified();
		}

		public override void SetValue(Guid id, ComObject vs)
		{
			if (mInheritValues != null)
			{
				mInheritValues.SetValue(id, vs);
				return;
			}
			Values.SetObject(id, MedullaValueType.Node, vs == null ? null : (void*)vs.Pointer);
			mInheritModifiedService?.TouchModified();
		}

		public override ValueSet GetValueSet(Guid id)
		{
			if (mInheritValues != null)
				return mInheritValues.GetValueSet(id);
			if (!Values.Contains(id, MedullaValueType.Container))
				return null;
			// Every call makes a new wrapper that holds a reference of its own. The caller
			// disposes it, as MediaClip does with using.
			return new ValueSetObject((IValueSet*)Values.GetObject(id));
		}

		public override ComObject GetValue(Guid id)
		{
			if (mInheritValues != null)
				return mInheritValues.GetValue(id);
			void* p = Values.GetObject(id);
			return p == null ? null : new ComObject((IUnknown*)p);
		}

		public override Guid[] GetKeys()
		{
			return mInheritValues != null ? mInheritValues.GetKeys() : Values.Keys;
		}

		public override MedullaEnumeratorGuidClr GetEnumeratorGuid()
		{
			return new MedullaEnumeratorGuidClr(GetKeys());
		}

		public override void SerializeValue(MedullaSerialization writer)
		{
			if (mInheritValues != null)
				mInheritValues.SerializeValue(writer);
			else
				writer.WriteValueSet(Values);
		}

		public override void DeserializeValue(MedullaSerialization reader)
		{
			if (mInheritValues != null)
				mInheritValues.DeserializeValue(reader);
			else
				reader.ReadValueSet(Values);
			// The service is touched after every load, even when the loaded values are equal to
			// the old ones.
			mInheritModifiedService?.TouchModified();
		}
	}

	internal static unsafe partial class NativeMethods
	{
		public static ComObject CreateComObject(IUnknown* p)
		{
			return new ComObject(p);
		}

		public static void DebugPrintValueSet(IValueSet* p, long reserved, int indent)
		{
			ValueSetStandIn vs = ValueSetStandIn.From(p);
			if (vs == null)
				return;
			// Each nesting level indents by two more spaces. Nested containers are printed by
			// recursion.
			string pad = new string(' ', indent * 2);
			foreach (Guid key in vs.Keys)
			{
				Medulla.DebugWriteLine(pad + key + " : " + vs.TypeOf(key));
				if (vs.TypeOf(key) == MedullaValueType.Container)
					DebugPrintValueSet((IValueSet*)vs.GetObject(key), reserved, indent + 1);
			}
		}
	}
}
