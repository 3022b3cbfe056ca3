using System;
using System.Collections.Generic;

namespace melveLia.pSystemClr.ContainerClr
{
	/// <summary>
	/// A named entry for lists and trees: its text, its key, a tag, the items below it and
	/// properties looked up by GUID (a settings page, say).
	/// </summary>
	public class CommonItem
	{
		private CommonItemCollection mItems;
		private Dictionary<Guid, object> mProperties;

		public CommonItem(string text) : this(text, Guid.Empty, null)
		{
		}

		public CommonItem(string text, Guid key, object tag)
		{
			Text = text;
			Key = key;
			Tag = tag;
		}

		public string Text { get; set; }

		public Guid Key { get; set; }

		public object Tag { get; set; }

		public CommonItemCollection Items
		{
			get { return mItems ?? (mItems = new CommonItemCollection()); }
		}

		public Dictionary<Guid, object> Properties
		{
			get { return mProperties ?? (mProperties = new Dictionary<Guid, object>()); }
		}

		public override string ToString()
		{
			return Text;
		}
	}

	public class CommonItemCollection : ContainerCollection<CommonItem>
	{
		public bool ContainsKey(Guid key)
		{
			return Find(delegate(CommonItem item) { return item.Key == key; }) != null;
		}
	}
}
