/*
 * Exposes the current IApplication, a change notification, and type-keyed lookup of application
 * objects.
 */
using System;

namespace melveLia.pApplication
{
	/// <summary> port of melveLia.pApplication.IApplicationService.cs </summary>
	public interface IApplicationService
	{
		event EventHandler ApplicationChanged;
		IApplication Application { get; }
		object GetApplicationObject(Type objectType);
	}
}
