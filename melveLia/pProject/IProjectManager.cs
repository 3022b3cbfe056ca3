using System;

namespace melveLia.pProject
{

	/// <summary>
	/// Interface of melveLia.pProject.IProjectManager port
	/// </summary>
	public interface IProjectManager
	{
		event System.EventHandler CurrentProjectChanged;

		/// <summary>
		/// IProject is IDisposable. A disposed DefaultProject throws ObjectDisposedException from
		/// GetObject.
		/// </summary>
		IProject CurrentProject { get; }
		object GetProjectObject(Type objectType);
	}
}
