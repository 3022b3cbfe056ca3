/*
 * Job type whose behavior comes entirely from the inherited SmartProductionWizardNavigator; it
 * adds only an empty constructor.
 */
using melveLia.Heroglyph.UI.Wizard;

namespace melveLia.Heroglyph.UI.Jobs
{
	public class SmartProductionWizardJob : SmartProductionWizardNavigator
	{
		/// <summary>
		/// The empty body leaves all setup to the base class's parameterless constructor, which
		/// runs first.
		/// </summary>
		public SmartProductionWizardJob()
		{            
		}
	}
}
