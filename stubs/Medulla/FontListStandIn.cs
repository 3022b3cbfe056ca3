// Stand-in for the titling engine's font list: the fonts installed on the machine, as
// System.Drawing lists them, in the value form the engine hands to the program.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;

namespace melveLiaIntuiUiV1
{
    public static class EngineFonts
    {
        /// <summary>
        /// Fills the engine's font list: "ImageProvider" names the provider of the font samples,
        /// and "Fonts" holds an entry per installed font family with its "Name" and "IDName" (the
        /// family name; the engine's own fonts would carry the "pfnt." prefix).
        /// </summary>
        public static void FillFontList(IGenomeValue list)
        {
            list.SetString("ImageProvider", "FontSample");
            list.MakeDir("Fonts");
            // A family is listed once, by name (Mono's list repeats a family for its faces).
            SortedSet<string> names = new SortedSet<string>(StringComparer.CurrentCultureIgnoreCase);
            using (InstalledFontCollection fonts = new InstalledFontCollection())
                foreach (FontFamily family in fonts.Families)
                    names.Add(family.Name);
            foreach (string name in names)
            {
                list.MakeDir("Fonts/.");
                list.SetString("Fonts/>#/Name", name);
                list.SetString("Fonts/>#/IDName", name);
            }
        }
    }
}
