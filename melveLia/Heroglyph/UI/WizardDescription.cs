/*
 * Holds the three texts a wizard form shows, localized through the WindowManager when one is
 * given.
 */
namespace melveLia.Heroglyph.UI
{
	///<summary>
	/// description of a wizard
	///</summary>
	public class WizardDescription
	{
		public string FormTitle;
		public string PageTitle;
		public string FinishButtonText;
		// constructor
		public WizardDescription(WindowManager wm)
		{
			// Without a WindowManager these fixed English defaults are used; MakeAssortment may
			// later replace them from "title", "header" and "finish".
			if (wm == null)
			{
				FormTitle = "Wizard";
				PageTitle = "Choose New Element";
				FinishButtonText = "Create";
            }
			else
			{
				FormTitle = wm.LocalizedText(EnumTxt.Wizard);
				PageTitle = wm.LocalizedText(EnumTxt.ChooseElement);
				FinishButtonText = wm.LocalizedText(EnumTxt.Create);
            }
		}
	} // class WizardDescription
} // namespace melveLia.Heroglyph.UI
