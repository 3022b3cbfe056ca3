using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// A text that a ValueSliderControl draws over itself, at its location (anchored to the
    /// slider's left or right edge), while it is visible.
    /// </summary>
    public class ValueSliderShape
    {
        private string mText1;
        private bool mVisible = true;

        public ValueSliderShape()
        {
            Anchor = AnchorStyles.Top | AnchorStyles.Left;
            ForeColor = SystemColors.ControlText;
        }

        /// <summary>The slider the shape belongs to.</summary>
        [Browsable(false)]
        public ValueSliderControl Control { get; set; }

        public Point Location { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Padding Margin { get; set; }
        public Color ForeColor { get; set; }

        public string Text1
        {
            get { return mText1; }
            set { mText1 = value; Repaint(); }
        }

        [DefaultValue(true)]
        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; Repaint(); }
        }

        private void Repaint()
        {
            if (Control != null)
                Control.Invalidate();
        }

        /// <summary>Where the text starts on a slider of that width: at its location, or ending at the right edge when anchored right only.</summary>
        public PointF TextOrigin(int sliderWidth, float textWidth)
        {
            if ((Anchor & AnchorStyles.Right) != 0 && (Anchor & AnchorStyles.Left) == 0)
                return new PointF(sliderWidth - textWidth - Margin.Right, Location.Y + Margin.Top);
            return new PointF(Location.X + Margin.Left, Location.Y + Margin.Top);
        }
    }
}
