// Stand-in for the Krypton toolkit (content values of controls), written from this project's
// callers: not the real library. Values write through to the control that shows them.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>Text, extra text and image of a label-like control.</summary>
    public class LabelValues
    {
        private readonly Control mOwner;
        private Image mImage;

        public LabelValues(Control owner) { mOwner = owner; }

        public string Text
        {
            get { return mOwner.Text; }
            set { mOwner.Text = value ?? ""; }
        }

        public string ExtraText { get; set; }

        public Image Image
        {
            get { return mImage; }
            set
            {
                mImage = value;
                if (mOwner is Label) ((Label)mOwner).Image = value;
                else if (mOwner is ButtonBase) ((ButtonBase)mOwner).Image = value;
                else mOwner.Invalidate();
            }
        }
    }

    public class ButtonImageStates
    {
        public Image ImageNormal { get; set; }
        public Image ImagePressed { get; set; }
        public Image ImageTracking { get; set; }
        public Image ImageCheckedNormal { get; set; }
        public Image ImageCheckedPressed { get; set; }
        public Image ImageCheckedTracking { get; set; }
    }

    /// <summary>Values of a button: its texts, image and the images per state.</summary>
    public class ButtonValues : LabelValues
    {
        public ButtonValues(Control owner) : base(owner) { }
        public ButtonImageStates ImageStates { get; } = new ButtonImageStates();
    }

    /// <summary>Heading, description and image of a header or group box.</summary>
    public class HeaderValues
    {
        private readonly Control mOwner;
        private string mHeading;

        public HeaderValues(Control owner) { mOwner = owner; }

        public string Heading
        {
            get { return mHeading; }
            set
            {
                mHeading = value;
                if (mOwner != null) mOwner.Text = value ?? "";
            }
        }

        public string Description { get; set; }
        public Image Image { get; set; }
    }

    /// <summary>Texts the color button shows in its menu.</summary>
    public class ColorButtonStrings
    {
        public string MoreColors { get; set; } = "More Colors...";
        public string NoColor { get; set; } = "No Color";
        public string RecentColors { get; set; } = "Recent Colors";
        public string StandardColors { get; set; } = "Standard Colors";
        public string ThemeColors { get; set; } = "Theme Colors";
    }
}
