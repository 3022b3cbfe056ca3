using System;

namespace melveLia.pProject
{

	/// <summary>
	/// port of melveLia.pProject.IProject.cs
	/// </summary>
	public interface IProject : IDisposable
	{
		/// <summary>
		/// DefaultProject raises this from both Touch and Saved.
		/// </summary>
		event System.EventHandler TouchChanged;

		/// <summary>
		/// Gets the touch mCount.
		/// </summary>
		/// <value>The touch mCount.</value>
		int TouchCount { get; }
		/// <summary>
		/// Returns the m_TouchCount - value at save
		/// </summary>
		/// <value>The last save touch mCount.</value>
		int LastSaveTouchCount { get; }


		/// <summary>
		/// Changes the project and fires TouchChanged Event.
		/// </summary>
		void Touch();

		/// <summary>
		/// must be called after the project has been saved 
		/// </summary>
		void Saved();

		/// <summary>
		/// Gets the object.
		/// </summary>
		/// <param name="objectType">Type of the object.</param>
		/// <returns>object instance of the type .</returns>
		object GetObject(Type objectType);
	}
}
