/*
 * A DiashowWizardNavigator used as a job, adding no behaviour of its own.
 */
using melveLia.Heroglyph.UI.Wizard;


namespace melveLia.Heroglyph.UI.Jobs
{
	public class DiashowWizardJob : DiashowWizardNavigator
	{
		public DiashowWizardJob()
		{
		}
	}
}
