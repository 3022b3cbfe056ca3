/*
 * Carries clipboard data as a byte stream, parallel key and type arrays, and a flag marking a cut
 * rather than a copy. ToValueSet passes the stored stream to Create on a new ValueSetObject and
 * returns that object, so Stream must be set before it is called.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr
{
	[Serializable]
	public partial class ClipboardValueSetData
	{
		private bool cutting_;

		private byte[] Stream_;

		private Guid[] keys_;

		private Guid[] types_;

		public bool Cutting
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return cutting_;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				cutting_ = value;
			}
		}

		public byte[] Stream
		{
			get
			{
				return Stream_;
			}
			set
			{
				Stream_ = value;
			}
		}

		public Guid[] Keys
		{
			get
			{
				return keys_;
			}
			set
			{
				keys_ = value;
			}
		}

		public Guid[] Types
		{
			get
			{
				return types_;
			}
			set
			{
				types_ = value;
			}
		}

		public ValueSet ToValueSet()
		{
			ValueSetObject obj = new ValueSetObject();
			obj.Create(Stream_);
			return obj;
		}

		public void DebugPrint()
		{
			DebugPrint(0, true);
		}

		public ClipboardValueSetData(int itemCount)
		{
			cutting_ = false;
			Stream_ = null;
			// Keys and types start as equal-length arrays of Guid.Empty; a negative itemCount
			// makes array creation throw.
			keys_ = new System.Guid[itemCount];
			types_ = new System.Guid[itemCount];
		}
	}
}
