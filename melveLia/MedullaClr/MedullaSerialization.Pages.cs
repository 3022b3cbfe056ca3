using System;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Pages made for writing, and lists of elements in a page: a writer fills the elements and
	/// commits each one with CommitContinue; a reader counts them and selects one before it
	/// reads the elements.
	/// </summary>
	public unsafe partial class MedullaSerialization
	{
		private static Guid ElementKey(int index)
		{
			return new Guid(index + 1, 0x7e11, 0x4c2a, 0x9b, 0x3d, 0x51, 0x6f, 0x20, 0x8a, 0x4c, 0x01);
		}

		/// <summary>
		/// Goes to the page pageID under the parent's page, made when it is not there yet.
		/// </summary>
		public void Create(MedullaSerialization parent, Guid pageID)
		{
			SubSet(parent.Serializer.Page, pageID, true);
			OpenIfExist(parent, pageID);
		}

		/// <summary>
		/// Ends the element written so far; the next element starts empty.
		/// </summary>
		public void CommitContinue()
		{
			ValueSetStandIn page = Serializer.Page;
			ValueSetStandIn elements = ValueSetStandIn.From(SubSet(page, PageElements, true));
			int count = GetCount();
			ValueSetStandIn.From(SubSet(page, ElementKey(count), true)).CopyFrom(elements);
			elements.Clear();
		}

		/// <summary>
		/// The number of committed elements in the page.
		/// </summary>
		public int GetCount()
		{
			int count = 0;
			while (SubSet(Serializer.Page, ElementKey(count), false) != null)
				count++;
			return count;
		}

		/// <summary>
		/// Makes the element at index the one ObtainElements reads.
		/// </summary>
		public void Select(int index)
		{
			ValueSetStandIn element = ValueSetStandIn.From(SubSet(Serializer.Page, ElementKey(index), false));
			if (element == null)
				throw new ArgumentOutOfRangeException("index");
			ValueSetStandIn.From(SubSet(Serializer.Page, PageElements, true)).CopyFrom(element);
		}
	}
}
