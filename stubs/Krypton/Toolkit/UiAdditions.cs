// Stand-in for the Krypton toolkit, written from this project's callers: not the real library.
// The members the UI parts (melveLia.UI, melveLia.UI.KryptonWizard) call beyond the rest of the stand-in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public partial class KryptonButton
    {
        /// <summary>False keeps the button from taking the focus when clicked.</summary>
        public new bool CanFocus
        {
            get { return GetStyle(ControlStyles.Selectable); }
            set { SetStyle(ControlStyles.Selectable, value); }
        }
    }

    public partial class VisualPopupBetterToolTip
    {
        /// <summary>
        /// Where the popup goes beside the screen rectangle: before or after it (or at its left or
        /// right edge), and at its top, above or below it. With the keep flags the popup is moved
        /// back inside the working area of the screen.
        /// </summary>
        public Rectangle DisplayRectangle(Rectangle screenRect, KryptonContextMenuPositionH h, KryptonContextMenuPositionV v, bool keepInsideH, bool keepInsideV)
        {
            Size size = GetPreferredSize(Size.Empty);
            Image image = mContent?.GetImage(PaletteState.Normal);
            if (image != null) size = new Size(image.Width + Padding.Horizontal, image.Height + Padding.Vertical);
            int x, y;
            switch (h)
            {
                case KryptonContextMenuPositionH.Before: x = screenRect.Left - size.Width; break;
                case KryptonContextMenuPositionH.Left: x = screenRect.Left; break;
                case KryptonContextMenuPositionH.Right: x = screenRect.Right - size.Width; break;
                default: x = screenRect.Right; break;
            }
            switch (v)
            {
                case KryptonContextMenuPositionV.Above: y = screenRect.Top - size.Height; break;
                case KryptonContextMenuPositionV.Below: y = screenRect.Bottom; break;
                case KryptonContextMenuPositionV.Bottom: y = screenRect.Bottom - size.Height; break;
                default: y = screenRect.Top; break;
            }
            Rectangle area = Screen.FromRectangle(screenRect).WorkingArea;
            if (keepInsideH) x = Math.Max(area.Left, Math.Min(x, area.Right - size.Width));
            if (keepInsideV) y = Math.Max(area.Top, Math.Min(y, area.Bottom - size.Height));
            return new Rectangle(new Point(x, y), size);
        }
    }

    /// <summary>
    /// Plays the images of an animated image list in a tooltip popup: each tick moves the list's
    /// Time on by one frame, looping over its duration, and repaints the popup.
    /// </summary>
    public class ToolTipImageAnimator : IDisposable
    {
        private readonly VisualPopupBetterToolTip mPopup;
        private readonly Timer mTimer = new Timer();

        public ToolTipImageAnimator(VisualPopupBetterToolTip popup)
        {
            mPopup = popup;
            mTimer.Tick += Timer_Tick;
        }

        public IImageList ImageList { get; set; }

        public void Start()
        {
            KryptonBaseImageList list = ImageList as KryptonBaseImageList;
            if (list == null || !list.CanAnimate || list.PreferedFrameRate <= 0) return;
            list.Animated = true;
            mTimer.Interval = Math.Max(1, (int)(1000 / list.PreferedFrameRate));
            mTimer.Start();
        }

        private void Timer_Tick(object sender, EventArgs e)
        {
            KryptonBaseImageList list = ImageList as KryptonBaseImageList;
            if (list == null) return;
            list.Time += 1 / list.PreferedFrameRate;
            if (list.PreferedDuration > 0 && list.Time >= list.PreferedDuration) list.Time -= list.PreferedDuration;
            mPopup.Invalidate();
        }

        public void Dispose()
        {
            mTimer.Stop();
            mTimer.Dispose();
        }
    }
}
