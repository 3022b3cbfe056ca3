/*
 * Pairs a texture level and a mask level and re-raises any PropertyChanged event that either level
 * sends, with this glyph as the sender, so observers need only subscribe here.
 */
using System.Runtime;
using System;
using System.ComponentModel;

namespace melveLia.UI.Picture
{
    [System.Diagnostics.DebuggerDisplay("Texture={Texture}")]
    public class ImageGlyph : IDisposable
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private ImageGlyphLevel mTexture;
        private ImageGlyphLevel mMask;

        public ImageGlyph()
        {
            this.mTexture = new ImageGlyphLevel(Pass);
            this.mMask = new ImageGlyphLevel(Pass);
        }

        /// <summary>
        /// Drops both levels and all subscribers, so Texture and Mask return null afterwards.
        /// </summary>
        public virtual void Dispose()
        {
            this.mTexture = null;
            this.mMask = null;
            PropertyChanged = null;
        }

        void Pass(object sender, PropertyChangedEventArgs e)
        {
            OnPropertyChanged(e);
        }

        /// <summary>
        /// Passes on the original event args unchanged, so the reported property name is the
        /// level's own and does not say whether it came from Texture or Mask.
        /// </summary>
        public virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ImageGlyphLevel Texture
        {
            get
            {
                return this.mTexture;
            }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        public ImageGlyphLevel Mask
        {
            get
            {
                return this.mMask;
            }
        }
    }
}
