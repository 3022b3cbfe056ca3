/*
 * Gives read-only access to a WizardNavigator from the KryptonWizard namespace.
 */
using melveLia.UI.KryptonWizard;

namespace melveLia.Heroglyph.UI.Wizard
{
	public interface IWizardWizardNavigatorRef
	{
		WizardNavigator WizardNavigator { get; }
	}

}
