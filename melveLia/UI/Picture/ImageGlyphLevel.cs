using System.ComponentModel;

namespace melveLia.UI.Picture
{
    /// <summary>
    /// One level (texture or mask) of an ImageGlyph: the file it is read from. A change is handed
    /// to the handler the glyph gave.
    /// </summary>
    public class ImageGlyphLevel
    {
        private PropertyChangedEventHandler mChanged;
        private string mFileName;

        public ImageGlyphLevel(PropertyChangedEventHandler changed)
        {
            this.mChanged = changed;
        }

        public string FileName
        {
            get
            {
                return this.mFileName;
            }
            set
            {
                if (this.mFileName != value)
                {
                    this.mFileName = value;
                    if (this.mChanged != null)
                    {
                        this.mChanged(this, new PropertyChangedEventArgs("FileName"));
                    }
                }
            }
        }
    }
}
