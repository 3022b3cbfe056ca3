/*
 * Abstract base for a keyed store of typed values. Subclasses supply storage through Contains,
 * GetData, SetData and the serialization members, and this class adds typed helpers on top. Each
 * ContainsX helper calls Contains with the matching MedullaValueType Guid, and the name helpers
 * use the Medulla.ValueKey_Name key. GetValueSet, GetValue, GetKeys and GetEnumeratorGuid return
 * null unless overridden.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr
{
	public abstract partial class ValueSet : IModifiedServiceClr
	{
		public abstract uint ModifiedCounter { get; }

		public abstract Guid Type { get; }

		public abstract int Count { get; }

		private void innerCreate()
		{
		}

		private void innerDestroy()
		{
		}

		public abstract void TouchModified();

		[return: MarshalAs(UnmanagedType.U1)]
		public abstract bool Contains(Guid id, Guid dataType);

		public abstract void Remove(Guid id);

		public abstract int GetData(Guid id, Guid dataType, IntPtr data, int size);

		public abstract void SetData(Guid id, Guid dataType, IntPtr data, int size);

		public abstract void SetValueSet(Guid id, ValueSet vs);

		public abstract void SetValue(Guid id, ComObject vs);

		public abstract void SerializeValue(MedullaSerialization writer);

		public abstract void DeserializeValue(MedullaSerialization reader);

		[return: MarshalAs(UnmanagedType.U1)]
		public bool Contains(Guid id)
		{
			// Passes Guid.Empty as the data type; what that matches is decided by the subclass's
			// two-argument Contains.
			return Contains(id, Guid.Empty);
		}

		public virtual MedullaEnumeratorGuidClr GetEnumeratorGuid()
		{
			return null;
		}

		public virtual ValueSet GetValueSet(Guid id)
		{
			return null;
		}

		public virtual ComObject GetValue(Guid id)
		{
			return null;
		}

		public virtual Guid[] GetKeys()
		{
			return null;
		}

		public virtual void DebugPrint(int indent)
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsSINT8(Guid id)
		{
			return Contains(id, MedullaValueType.SINT8);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsSINT16(Guid id)
		{
			return Contains(id, MedullaValueType.SINT16);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsSINT32(Guid id)
		{
			return Contains(id, MedullaValueType.SINT32);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsSINT64(Guid id)
		{
			return Contains(id, MedullaValueType.SINT64);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsFLOAT32(Guid id)
		{
			return Contains(id, MedullaValueType.FLOAT32);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsFLOAT64(Guid id)
		{
			return Contains(id, MedullaValueType.FLOAT64);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsBool(Guid id)
		{
			// Booleans share the SINT8 tag, so this is true for any SINT8 value under the key, not
			// only one written as a bool.
			byte b = (byte)(Contains(id, MedullaValueType.SINT8) ? 1u : 0u);
			return (uint)b != 0;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsGuid(Guid id)
		{
			return Contains(id, MedullaValueType.GUID);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsString(Guid id)
		{
			return Contains(id, MedullaValueType.UniString);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsRectangle(Guid id)
		{
			return Contains(id, MedullaValueType.ValueType_Rectangle_SINT32);
		}

		public int GetRectangle(Guid guid, out System.Drawing.Rectangle value)
		{
			// Passes Rectangle.Empty as the fallback argument to the three-argument overload.
			return GetRectangle(guid, out value, System.Drawing.Rectangle.Empty);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsRange(Guid id)
		{
			return Contains(id, MedullaValueType.ValueType_Range_SINT64);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool ContainsStringName()
		{
			byte b;
			System.Guid valueKey_Name = Medulla.ValueKey_Name;
			// The same test as ContainsString(Medulla.ValueKey_Name): true only when the name key
			// holds a UniString value.
			b = (byte)(Contains(valueKey_Name, MedullaValueType.UniString) ? 1 : 0);
			return (uint)b != 0;
		}

		public void SetStringName(string value)
		{
			// SetStringName, GetStringName and ContainsStringName all use the same fixed name key.
			SetString(Medulla.ValueKey_Name, value);
		}

		public string GetStringName()
		{
			return GetString(Medulla.ValueKey_Name);
		}

		public ValueSet()
		{
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Only the disposing-false path reaches innerDestroy, which is empty at this level.
			if (!disposing)
			{
				innerDestroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
