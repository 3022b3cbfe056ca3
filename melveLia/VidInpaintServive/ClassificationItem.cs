using System;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// A class of objects a detector tells apart (a face, a licence plate, ...): its name and id.
	/// </summary>
	public class ClassificationItem
	{
		public string Name;
		public Guid ID;

		public ClassificationItem(string name, Guid id)
		{
			Name = name;
			ID = id;
		}
	}
}
