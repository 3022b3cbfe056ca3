using System;
using System.Runtime.InteropServices;
using melveLia.Medulla;
using melveLia.pSystemClr;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Edits the value under one key of an engine value set. An editor whose value is worked out
	/// elsewhere (a parameter of the selected layers at the media time) overrides ValueType,
	/// GetBytes and SetBytes; the typed accessors go through those three.
	/// </summary>
	public unsafe partial class ValueEditor
	{
		private ValueEditorStandIn Editor
		{
			get { return NativeObject.Target<ValueEditorStandIn>(Object); }
		}

		/// <summary>
		/// The type of the value held now; Guid.Empty when there is none.
		/// </summary>
		protected virtual Guid ValueType
		{
			get
			{
				ValueEditorStandIn e = Editor;
				return e == null ? Guid.Empty : e.Set.TypeOf(e.Key);
			}
		}

		/// <summary>
		/// The bytes of the value held now; null when there is none.
		/// </summary>
		protected virtual byte[] GetBytes()
		{
			ValueEditorStandIn e = Editor;
			return e == null ? null : e.Set.GetBytes(e.Key, e.Set.TypeOf(e.Key));
		}

		protected virtual void SetBytes(Guid dataType, byte[] bytes)
		{
			ValueEditorStandIn e = Editor;
			if (e == null)
				throw Medulla.NewExceptionHR(unchecked((int)0x80004003), "not created");
			e.Set.SetBytes(e.Key, dataType, bytes);
		}

		public bool Contains(Guid dataType)
		{
			Guid type = ValueType;
			return type != Guid.Empty && (dataType == Guid.Empty || type == dataType);
		}

		public bool Valid
		{
			get { return Contains(Guid.Empty); }
		}

		/// <summary>
		/// Copies the value into data when it is of that type; returns its size, or -1.
		/// </summary>
		public int GetData(Guid dataType, IntPtr data, int size)
		{
			byte[] b = Contains(dataType) ? GetBytes() : null;
			if (b == null || size < b.Length)
				return -1;
			Marshal.Copy(b, 0, data, b.Length);
			return b.Length;
		}

		public void SetData(Guid dataType, IntPtr data, int size)
		{
			byte[] b = new byte[size];
			Marshal.Copy(data, b, 0, size);
			SetBytes(dataType, b);
		}

		private T Get<T>(Guid dataType, T defaultValue) where T : unmanaged
		{
			T v;
			return GetData(dataType, (IntPtr)(&v), sizeof(T)) == sizeof(T) ? v : defaultValue;
		}

		private void Set<T>(Guid dataType, T value) where T : unmanaged
		{
			SetData(dataType, (IntPtr)(&value), sizeof(T));
		}

		public Guid GetGuid()
		{
			return Get(MedullaValueType.GUID, Guid.Empty);
		}

		public void SetGuid(Guid value)
		{
			Set(MedullaValueType.GUID, value);
		}

		/// <summary>
		/// 0 when the editor holds no FLOAT32.
		/// </summary>
		public float GetFLOAT32()
		{
			return Get(MedullaValueType.FLOAT32, 0f);
		}

		public void SetFLOAT32(float value)
		{
			Set(MedullaValueType.FLOAT32, value);
		}

		/// <summary>
		/// A bool held as SINT8 is True or False; anything else (none, or a mixed value) is
		/// Indeterminate.
		/// </summary>
		public TripleBoolean GetTripleBoolean()
		{
			if (!ContainsBool())
				return TripleBoolean.Indeterminate;
			return Get(MedullaValueType.SINT8, (sbyte)0) != 0 ? TripleBoolean.True : TripleBoolean.False;
		}

		/// <summary>
		/// True only for a bool held as true.
		/// </summary>
		public bool GetBool()
		{
			return GetTripleBoolean() == TripleBoolean.True;
		}

		public void SetBool(bool value)
		{
			Set(MedullaValueType.SINT8, value ? (sbyte)1 : (sbyte)0);
		}

		/// <summary>
		/// The text held as UniString; null when there is none.
		/// </summary>
		public string GetString()
		{
			byte[] b = Contains(MedullaValueType.UniString) ? GetBytes() : null;
			return b == null ? null : System.Text.Encoding.Unicode.GetString(b);
		}

		public void SetString(string value)
		{
			SetBytes(MedullaValueType.UniString, System.Text.Encoding.Unicode.GetBytes(value ?? ""));
		}

		private void DisposeNative()
		{
			melveLia.Medulla.IValueEditor* p = Object;
			Object = null;
			ModifiedCounter = null;
			NativeObject.Release(p);
		}
	}
}
