/*
 * A TravelWizardNavigator used as a job, adding no behaviour of its own.
 */
namespace melveLia.Heroglyph.UI.Jobs
{
	class TravelRouteWizardJob : melveLia.Heroglyph.UI.Wizard.TravelWizardNavigator
	{
		public TravelRouteWizardJob()
		{
		}
	}
}
