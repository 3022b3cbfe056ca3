/*
 * Builds five shared StylePack instances once, in the static constructor. Each starts from
 * StylePack.StyleA() and then overrides outline, colour or font per visual state. The fields are
 * readonly, but the StylePack objects are shared, so changing one of their properties reaches
 * every user of that style.
 */
using melveLia.UI.FacileCanvas;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace melveLia.Heroglyph.UI.Routes
{
    public static class RouteFacileStyle
    {
        public readonly static StylePack PolygonStyle;
        public readonly static StylePack EdgeStyle;
        public readonly static StylePack NumberStyle;
        public readonly static StylePack MarkStyle;
        public readonly static StylePack TeachStyle;

        static RouteFacileStyle()
        {
            PolygonStyle = StylePack.StyleA();
            // Polygon outlines are dashed at width 2 in Normal and Hover and widen to 3 in Checked
            // and HoverChecked.
            PolygonStyle.Normal.OutlineColor = Color.BlueViolet;
            PolygonStyle.Normal.OutlineSize = 2;
            PolygonStyle.Normal.OutlineDashStyle = DashStyle.Dash;
            PolygonStyle.Hover.OutlineSize = 2;
            PolygonStyle.Hover.OutlineDashStyle = DashStyle.Dash;
            PolygonStyle.Checked.OutlineSize = 3;
            PolygonStyle.HoverChecked.OutlineSize = 3;

            EdgeStyle = StylePack.StyleA();
            EdgeStyle.Normal.OutlineSize = 2;
            EdgeStyle.Hover.OutlineSize = 2;
            EdgeStyle.Checked.OutlineSize = 3;

            NumberStyle = StylePack.StyleA();
            NumberStyle.Normal.ForegroundColor = SystemColors.InfoText;
            NumberStyle.Normal.BackgroundColor = SystemColors.Info;
            NumberStyle.Normal.OutlineColor = SystemColors.Info;
            // One 6.5-point font object is assigned to all five states, so number labels keep
            // their size whatever the state.
            NumberStyle.Normal.TextFont = new Font(FontFamily.GenericSansSerif, 6.5f);
            NumberStyle.Hover.TextFont = NumberStyle.Normal.TextFont; 
            NumberStyle.HoverChecked.TextFont = NumberStyle.Normal.TextFont; 
            NumberStyle.Checked.TextFont = NumberStyle.Normal.TextFont; 
            NumberStyle.Disabled.TextFont = NumberStyle.Normal.TextFont; 

            // Checked takes the Normal text and background colours.
            NumberStyle.Checked.ForegroundColor = NumberStyle.Normal.ForegroundColor;
            NumberStyle.Checked.BackgroundColor = NumberStyle.Normal.BackgroundColor;

            MarkStyle = StylePack.StyleA();
            // Alpha 120 of 255 makes the yellow fill partly transparent while the outline stays
            // opaque yellow.
            MarkStyle.Normal.BackgroundColor = Color.FromArgb(120, Color.Yellow);
            MarkStyle.Normal.OutlineColor = Color.Yellow;

            TeachStyle = StylePack.StyleA();
            TeachStyle.Normal.OutlineSize = 2;
            TeachStyle.Hover.OutlineSize = 2;
            TeachStyle.Checked.OutlineSize = 3;
            TeachStyle.Normal.BackgroundColor = Color.LightGreen;
            TeachStyle.Normal.OutlineColor = Color.DarkGreen;
            // On hover the fill turns red at alpha 60 and the outline becomes transparent.
            TeachStyle.Hover.BackgroundColor = Color.FromArgb(60, Color.Red);
            TeachStyle.Hover.OutlineColor = Color.Transparent;
        }

    }
}
