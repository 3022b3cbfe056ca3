/*
 * Supplies preconfigured navigator button specs for the wizard. Every read of a property builds a
 * new ButtonSpecNavigator, so two reads return two distinct objects that can be configured
 * separately. Four of the specs differ only in the 16-pixel image taken from the project
 * resources. The text variant sets no image and uses the NavigatorStack palette style instead.
 */
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Toolkit;
using melveLia.UI.KryptonWizard.Properties;
using System.Drawing;

namespace melveLia.UI.KryptonWizard
{
    public static class CreateButtonSpec
    {
        public static ButtonSpecNavigator LargeViewNavigatorButtonSpec
        {
            get
            {
                // A new instance is created on each get, so changing a returned spec does not
                // affect later reads.
                ButtonSpecNavigator buttonSpec = new ButtonSpecNavigator();
                buttonSpec.Image = Resources.LargeView16;
                return buttonSpec;
            }
        }

        public static ButtonSpecNavigator SmallViewNavigatorButtonSpec
        {
            get
            {
                ButtonSpecNavigator buttonSpec = new ButtonSpecNavigator();
                buttonSpec.Image = Resources.SmallView16;
                return buttonSpec;
            }
        }

        public static ButtonSpecNavigator PreviewNavigatorButtonSpec
        {
            get
            {
                ButtonSpecNavigator buttonSpec = new ButtonSpecNavigator();
                buttonSpec.Image = Resources.Previewing16;
                return buttonSpec;
            }
        }

        public static ButtonSpecNavigator TextNavigatorButtonSpec
        {
            get
            {
                ButtonSpecNavigator buttonSpec = new ButtonSpecNavigator();
                // Unlike the other properties, no image is set here; the appearance comes from the
                // palette style alone.
                buttonSpec.Style = PaletteButtonStyle.NavigatorStack;
                return buttonSpec;
            }
        }

        public static ButtonSpecNavigator ShowInfoNavigatorButtonSpec
        {
            get
            {
                ButtonSpecNavigator buttonSpec = new ButtonSpecNavigator();
                buttonSpec.Image = Resources.ShowRightInfo16;
                return buttonSpec;
            }
        }
    }
}
