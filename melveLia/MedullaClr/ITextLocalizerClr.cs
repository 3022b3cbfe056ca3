using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// Texts a program hands to a view by id, such as the names of the value tree's folders.
	/// </summary>
	public interface ITextLocalizerClr
	{
		Guid[] IDs { get; }

		bool Contains(Guid id);

		string GetText(Guid id);
	}
}
