/*
 * Adds only a parameterless constructor to VideoWallWizardNavigator, which supplies all behavior.
 */
using melveLia.Heroglyph.UI;
using melveLia.Heroglyph.UI.Wizard;

namespace melveLia.Heroglyph.UI.Jobs
{
    public class VideoWallWizardJob : VideoWallWizardNavigator
    {
        public VideoWallWizardJob() {
        }
    }
}
