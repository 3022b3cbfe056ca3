using System;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Edits the value under one key of an engine value set.
	/// </summary>
	public unsafe partial class ValueEditor
	{
		private ValueEditorStandIn Editor
		{
			get { return NativeObject.Target<ValueEditorStandIn>(Object); }
		}

		public bool Contains(Guid dataType)
		{
			ValueEditorStandIn e = Editor;
			return e != null && e.Set.Contains(e.Key, dataType);
		}

		public bool Valid
		{
			get { return Contains(Guid.Empty); }
		}

		public Guid GetGuid()
		{
			ValueEditorStandIn e = Editor;
			byte[] b = e == null ? null : e.Set.GetBytes(e.Key, MedullaValueType.GUID);
			return b == null ? Guid.Empty : new Guid(b);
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
