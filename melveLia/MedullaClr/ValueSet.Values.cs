using System;
using System.Drawing;
using System.Text;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Typed values: each is kept as the bytes of its value type, so it is found only under the
	/// type it was written with. A getter with a default returns 0 when the value was found and
	/// 1 when the default was taken.
	/// </summary>
	public abstract unsafe partial class ValueSet : IDisposable
	{
		private int Get<T>(Guid id, Guid dataType, out T value, T defaultValue) where T : unmanaged
		{
			T v;
			// A value is found only when the stored size is exactly sizeof(T). A value written
			// with another type or size gives the default.
			if (GetData(id, dataType, (IntPtr)(&v), sizeof(T)) == sizeof(T))
			{
				value = v;
				return 0;
			}
			value = defaultValue;
			return 1;
		}

		private void Set<T>(Guid id, Guid dataType, T value) where T : unmanaged
		{
			SetData(id, dataType, (IntPtr)(&value), sizeof(T));
		}

		public int GetSINT8(Guid id, out sbyte value, sbyte defaultValue) { return Get(id, MedullaValueType.SINT8, out value, defaultValue); }
		public void SetSINT8(Guid id, sbyte value) { Set(id, MedullaValueType.SINT8, value); }

		public int GetSINT32(Guid id, out int value, int defaultValue) { return Get(id, MedullaValueType.SINT32, out value, defaultValue); }
		/// <summary>
		/// These short forms give 0, Guid.Empty or false for a missing value, the same as a stored
		/// zero. Use the overload that returns a code to tell the two apart.
		/// </summary>
		public int GetSINT32(Guid id) { int v; GetSINT32(id, out v, 0); return v; }
		public void SetSINT32(Guid id, int value) { Set(id, MedullaValueType.SINT32, value); }

		public void SetSINT64(Guid id, long value) { Set(id, MedullaValueType.SINT64, value); }

		public int GetFLOAT32(Guid id, out float value, float defaultValue) { return Get(id, MedullaValueType.FLOAT32, out value, defaultValue); }
		public float GetFLOAT32(Guid id) { float v; GetFLOAT32(id, out v, 0f); return v; }
		public void SetFLOAT32(Guid id, float value) { Set(id, MedullaValueType.FLOAT32, value); }

		public int GetFLOAT64(Guid id, out double value, double defaultValue) { return Get(id, MedullaValueType.FLOAT64, out value, defaultValue); }
		public double GetFLOAT64(Guid id) { double v; GetFLOAT64(id, out v, 0.0); return v; }
		public void SetFLOAT64(Guid id, double value) { Set(id, MedullaValueType.FLOAT64, value); }

		public int GetGuid(Guid id, out Guid value, Guid defaultValue) { return Get(id, MedullaValueType.GUID, out value, defaultValue); }
		public Guid GetGuid(Guid id) { Guid v; GetGuid(id, out v, Guid.Empty); return v; }
		public void SetGuid(Guid id, Guid value) { Set(id, MedullaValueType.GUID, value); }

		/// <summary>
		/// A bool is kept as an SINT8 of 0 or 1; any other number reads as true.
		/// </summary>
		public int GetBool(Guid id, out bool value, bool defaultValue)
		{
			sbyte v;
			// The default goes through as an SINT8 of 0 or 1, so it comes back out as the same
			// bool.
			int hr = GetSINT8(id, out v, (sbyte)(defaultValue ? 1 : 0));
			value = v != 0;
			return hr;
		}

		public bool GetBool(Guid id) { bool v; GetBool(id, out v, false); return v; }
		public void SetBool(Guid id, bool value) { SetSINT8(id, (sbyte)(value ? 1 : 0)); }

		/// <summary>
		/// Strings are kept as UTF-16 text (UniString).
		/// </summary>
		public int GetString(Guid id, out string value, string defaultValue)
		{
			// The first call, with no buffer, asks only for the size. A negative size means the
			// value is absent, and a size of 0 reads as an empty string.
			int size = GetData(id, MedullaValueType.UniString, IntPtr.Zero, 0);
			if (size < 0)
			{
				value = defaultValue;
				return 1;
			}
			byte[] bytes = new byte[size];
			fixed (byte* b = bytes)
				GetData(id, MedullaValueType.UniString, (IntPtr)b, size);
			value = Encoding.Unicode.GetString(bytes);
			return 0;
		}

		public string GetString(Guid id) { string v; GetString(id, out v, null); return v; }

		public void SetString(Guid id, string value)
		{
			// A null string removes the key, so it reads back as absent and the getter's default
			// is used.
			if (value == null)
			{
				Remove(id);
				return;
			}
			byte[] bytes = Encoding.Unicode.GetBytes(value);
			fixed (byte* b = bytes)
				SetData(id, MedullaValueType.UniString, (IntPtr)b, bytes.Length);
		}

		public int GetRectangle(Guid id, out Rectangle value, Rectangle defaultValue)
		{
			int* r = stackalloc int[4];
			// The value is four SINT32 numbers, 16 bytes, in the order left, top, right, bottom.
			if (GetData(id, MedullaValueType.ValueType_Rectangle_SINT32, (IntPtr)r, 16) == 16)
			{
				value = Rectangle.FromLTRB(r[0], r[1], r[2], r[3]);
				return 0;
			}
			value = defaultValue;
			return 1;
		}

		public void SetRectangle(Guid id, Rectangle value)
		{
			// Right and Bottom are stored, not width and height. For example, Rectangle(10, 20,
			// 30, 40) is kept as 10, 20, 40, 60.
			int* r = stackalloc int[4] { value.Left, value.Top, value.Right, value.Bottom };
			SetData(id, MedullaValueType.ValueType_Rectangle_SINT32, (IntPtr)r, 16);
		}
	}
}
