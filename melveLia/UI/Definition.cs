/*
 * Builds file dialog filter strings from description and pattern pairs. Each pair is separated by
 * "|", with an image entry first and an all-files entry second. The descriptions fall back to
 * "Gfx" and "All" when they are null or empty.
 */
using System;

namespace melveLia.UI
{
    public static class Definition
    {
        public static string DialogFilter_Images
        {
            get
            {
                return GetDialogFilter_Images(null, null);
            }
        }

        public static string GetDialogFilter_Images(string allText, string gfxText)
        {
            if (String.IsNullOrEmpty(allText))
            {
                allText = "All";
            }
            if (String.IsNullOrEmpty(gfxText))
            {
                gfxText = "Gfx";
            }
            // For example, (null, null) gives "Gfx|*.bmp;…;*.avi|All|*.*", where the patterns
            // within one entry are joined by ";".
            var filter = gfxText + "|*.bmp;*.jpg;*.png;*.tif;*.tiff;*.tga;*.targa;*.gif;*.psd;*.avi|" + allText + "|*.*";
            return filter;
        }
    }
}
