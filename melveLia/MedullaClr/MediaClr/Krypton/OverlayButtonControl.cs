using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.MedullaClr.MediaClr.Krypton
{
    /// <summary>
    /// A comment and a button laid over the frame view; a click on the button is the control's
    /// Click. The overlay itself takes no focus, so the focus given to the view stays there.
    /// </summary>
    public class OverlayButtonControl : UserControl
    {
        private Label mComment = new Label();
        private KryptonButton mButton = new KryptonButton();

        public OverlayButtonControl()
        {
            mComment.Dock = DockStyle.Top;
            mComment.Height = 28;
            mComment.TextAlign = ContentAlignment.MiddleCenter;
            mButton.Dock = DockStyle.Fill;
            mButton.Click += delegate { OnClick(EventArgs.Empty); };
            Controls.Add(mButton);
            Controls.Add(mComment);
            Height = 84;
            SetStyle(ControlStyles.Selectable, false);
        }

        public string CommentText { get { return mComment.Text; } set { mComment.Text = value; } }

        public string ButtonText { get { return mButton.Values.Text; } set { mButton.Values.Text = value; } }

        public Image ButtonImage { get { return mButton.Values.Image; } set { mButton.Values.Image = value; } }

        /// <summary>Without the button the control shows its comment only.</summary>
        public bool ButtonVisible { get { return mButton.Visible; } set { mButton.Visible = value; Height = value ? 84 : 28; } }
    }
}
