using System;

namespace melveLia.pProject
{
	/// <summary>
	/// Interface for project extentsion units.
	/// (See melveLia.PBuild.IProjectExtensionUnitsFactory for details)
	/// </summary>
	public interface IProjectExtensionUnits
	{
		/// <summary>
		/// Determindes if an unit with the specified id is part of the object.
		/// </summary>
		/// <param name="id">The unit id.</param>
		/// <returns>true, if unit is part of the object, false otherwise</returns>
		bool ContainsUnit(Guid id);

		/// <summary>
		/// Retrieves the specified unit. The result can be null (if the unit is not set)
		/// </summary>
		/// <param name="id">The unit id.</param>
		/// <param name="create">if true the unit will be created if it doesn't exists.</param>
		/// <returns>The unit or null (if the unit doesn't exists and create is false).</returns>
		object GetUnit(Guid id, bool create);

		/// <summary>
		/// Sets the specified unit. The unit can be null.
		/// </summary>
		/// <param name="id">The id.</param>
		/// <param name="unit">The unit.</param>
		void SetUnit(Guid id, object unit);
	}
}
