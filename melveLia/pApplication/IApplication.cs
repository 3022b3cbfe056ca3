using System;

namespace melveLia.pApplication
{

	/// <summary>
	/// port of melveLia.pApplication.IApplication.cs
	/// - GetObjectNT removed because not supported in DefaultApplication
	/// </summary>
	public interface IApplication: IDisposable
	{
		/// <summary>
		/// DefaultApplication returns null for unregistered types and throws
		/// ObjectDisposedException after Dispose.
		/// </summary>
		object GetObject(Type objectType);
	}
}
