/*
 * Holds the keys, types and owner of a dragged value set, and finds such an object inside a
 * Windows Forms data object. CreateClipboardData returns null unless a subclass overrides it.
 */
using System;

namespace melveLia.MedullaClr
{
	[Serializable]
	public  class DragValueSetData
	{
		private Guid[] keys_;

		private Guid[] types_;

		private object Owner_;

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

		public object Owner
		{
			get
			{
				return Owner_;
			}
			set
			{
				Owner_ = value;
			}
		}

		public virtual ClipboardValueSetData CreateClipboardData()
		{
			return null;
		}

		public DragValueSetData(object owner, int itemCount)
		{
			Owner_ = owner;
			keys_ = new System.Guid[itemCount];
			types_ = new System.Guid[itemCount];
		}

		public static DragValueSetData From(System.Windows.Forms.IDataObject obj)
		{
			DragValueSetData result = null;
			if (obj != null)
			{
				string[] formats = obj.GetFormats();
				if (formats != null)
				{
					// Formats are scanned from last to first, and the first stored object that is
					// a DragValueSetData wins. Null is returned for a null data object, null
					// formats or no match.
					int num = formats.Length - 1;
					while (num >= 0)
					{
						object data = obj.GetData(formats[num]);
						if (data != null)
						{
							result = data as DragValueSetData;
							if (result != null)
							{
								break;
							}
						}
						num--;
					}
				}
			}
			return result;
		}
	}
}
