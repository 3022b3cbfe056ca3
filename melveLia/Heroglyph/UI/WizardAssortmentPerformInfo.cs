using System;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// information class, for creating a performobject from wizard assortment status
	///</summary>
	public class WizardAssortmentPerformInfo
	{
		///<summary>
		/// Create a performobject from informations
		///</summary>
		public object CreatePerformObject(WindowManager wm, VideoFormat videoFormat)
		{
			// Builds the selected item's type like WizardAssortmentInfo.CreatePerformObject but
			// passes this whole object as the perform parameter, so the job can read GroupInfos
			// and PresetIndex.
			object result = null;
			if (SelectedInfo == null)
			{
				return null;
			}
			else if (String.IsNullOrEmpty(SelectedInfo.PerformObjectType))
			{
				return null;
			}
			else
			try {
				Type type_general = null;
				// The "Jobs" namespace with the "Job" suffix is tried before the name as a full
				// type name.
				if (type_general == null) { type_general = Type.GetType("melveLia.Heroglyph.UI.Jobs." + SelectedInfo.PerformObjectType + "Job"); } // find Old-Compatible-Jobfiles
				if (type_general == null) { type_general = Type.GetType(SelectedInfo.PerformObjectType); } // find fullname
				if (type_general == null) { throw new TypeLoadException(SelectedInfo.PerformObjectType + " Unknown Type for PerformObject via Wizard-Assortments"); }
				// CreateInstance of melveLia Namespace is more safety in this context
				result = type_general.Assembly.CreateInstance(type_general.FullName);
				PerformObject.Perform(result, wm, videoFormat, this);
				return result;
			}
			catch (Exception applicationException1)
			{
				WindowManager.HandleError(applicationException1);
			}
			// Reached only on failure; the partly created object is disposed.
			if (result != null && result is IDisposable)
			{
				((IDisposable)result).Dispose();
			}
			return null;
		}
		///<summary>
		/// Actual WizardAssortment group information
		///</summary>
		public WizardAssortmentInfo[] GroupInfos
		{
			get;
			set;
		}
		///<summary>
		/// Actual selected WizardAssortment
		///</summary>
		public WizardAssortmentInfo SelectedInfo
		{
			get;
			set;
		}
		///<summary>
		/// Index of the actual selected preset
		///</summary>
		public int PresetIndex
		{
			get;
			set;
		}
	} // class WizardAssortmentPerformInfo
} // namespace melveLia.Heroglyph.UI
