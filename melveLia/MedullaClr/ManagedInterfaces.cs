using System;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// An object whose changes are counted; a touch passes up to the service it inherits from.
	/// </summary>
	public interface IModifiedServiceClr
	{
		uint ModifiedCounter { get; }

		void TouchModified();
	}

	/// <summary>
	/// The progress of work that runs on: whether it is still pending, whether it can say how
	/// far it is, and how far (0 to 1).
	/// </summary>
	public interface IAsyncProgress
	{
		bool Pending { get; }

		bool Assessable { get; }

		void GetProgress(out long current, out long maximum);
	}

	/// <summary>
	/// Edits one value of a value set: which value types it holds, and whether it is valid.
	/// </summary>
	public interface IValueEditorService
	{
		bool Contains(Guid dataType);

		bool Valid { get; }
	}
}
