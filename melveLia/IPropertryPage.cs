namespace melveLia
{
	/// <summary>
	/// A page of a settings dialog: the dialog sets it up, asks whether it holds changes, and applies
	/// or undoes them.
	/// </summary>
	public interface IPropertryPage
	{
		bool Modified { get; }

		bool UndoAble { get; }

		void Setup();

		void Undo();

		bool Apply();
	}
}
