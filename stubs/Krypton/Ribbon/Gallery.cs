// Stand-in for the Krypton ribbon gallery, written from this project's callers: not the real
// library. A gallery shows a line of images to pick from; its drop button opens a menu with the
// images of its range groups.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace ComponentFactory.Krypton.Ribbon
{
    public class GalleryDropMenuEventArgs : CancelEventArgs
    {
        public GalleryDropMenuEventArgs(KryptonContextMenu menu) { KryptonContextMenu = menu; }
        public KryptonContextMenu KryptonContextMenu { get; private set; }
    }

    /// <summary>
    /// A line of images: moving over one raises TrackingImage, a click selects it; the drop
    /// button at the right opens the range groups' images (raising GalleryDropMenu first).
    /// </summary>
    public class KryptonGallery : Control
    {
        private const int DropWidth = 14;
        private int mSelectedIndex = -1;
        private int mTracking = -1;
        private KryptonContextMenu mMenu;

        public KryptonGallery() { Size = new Size(240, 60); }

        public ImageList ImageList { get; set; }
        public IImageList KryptonImageList { get; set; }
        public IImageList KryptonAnimImageList { get; set; }
        public KryptonImageSelectRangeGroupCollection DropRangeGroups { get; } = new KryptonImageSelectRangeGroupCollection();
        public Size PreferredItemSize { get; set; } = new Size(3, 1);
        public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.LowProfile;
        public bool Ghosting { get; set; }
        public bool ShowImageToolTip { get; set; }
        /// <summary>
        /// This is stored but nothing in this stub reads it. The real gallery animates its
        /// scrolling when it is set.
        /// </summary>
        public bool SmoothScrolling { get; set; }
        public KryptonTrackingController TrackingController { get; set; }
        public KryptonContextMenuPositionH HorizontalTooltipPosition { get; set; } = KryptonContextMenuPositionH.After;
        public KryptonContextMenuPositionV VerticalTooltipPosition { get; set; } = KryptonContextMenuPositionV.Auto;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler<ImageSelectEventArgs> TrackingImage;
        public event EventHandler<GalleryDropMenuEventArgs> GalleryDropMenu;

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set
            {
                if (mSelectedIndex != value)
                {
                    mSelectedIndex = value;
                    Invalidate();
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private int ImageCount { get { return KryptonImageList != null ? KryptonImageList.Images.Count : ImageList != null ? ImageList.Images.Count : 0; } }
        private Image GetImage(int i) { return KryptonImageList != null ? KryptonImageList.Images[i] : ImageList.Images[i]; }
        private int Columns { get { return Math.Max(1, PreferredItemSize.Width); } }
        private int CellWidth { get { return Math.Max(1, (Width - DropWidth) / Columns); } }

        private int IndexAt(Point pt)
        {
            if (pt.X >= Width - DropWidth) return -1;
            int index = pt.X / CellWidth;
            return index < ImageCount ? index : -1;
        }

        /// <summary>Opens the drop menu with a picker for each range of the visible range groups.</summary>
        public void ShowDropMenu()
        {
            mMenu = new KryptonContextMenu();
            foreach (KryptonImageSelectRangeGroup group in DropRangeGroups)
            {
                if (!group.Visible) continue;
                if (!string.IsNullOrEmpty(group.Heading)) mMenu.Items.Add(new KryptonContextMenuHeading(group.Heading));
                foreach (KryptonImageSelectRange range in group.Items)
                {
                    if (!string.IsNullOrEmpty(range.Heading)) mMenu.Items.Add(new KryptonContextMenuHeading(range.Heading));
                    KryptonContextMenuImageSelect select = new KryptonContextMenuImageSelect
                    {
                        ImageList = ImageList, KryptonImageList = KryptonImageList, KryptonAnimImageList = KryptonAnimImageList,
                        ImageIndexStart = range.ImageIndexStart, ImageIndexEnd = range.ImageIndexEnd,
                        SelectedIndex = SelectedIndex, TrackingController = TrackingController, ShowToolTip = ShowImageToolTip
                    };
                    select.SelectedIndexChanged += delegate { SelectedIndex = select.SelectedIndex; };
                    select.TrackingImage += delegate(object s, ImageSelectEventArgs e) { TrackingImage?.Invoke(this, e); };
                    mMenu.Items.Add(select);
                }
            }
            GalleryDropMenuEventArgs args = new GalleryDropMenuEventArgs(mMenu);
            GalleryDropMenu?.Invoke(this, args);
            if (!args.Cancel && mMenu.Items.Count > 0)
                mMenu.Show(this, RectangleToScreen(ClientRectangle), KryptonContextMenuPositionH.Left, KryptonContextMenuPositionV.Top);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // Only the first line of images is drawn and nothing scrolls. The real gallery has up
            // and down buttons beside its drop button that move through further lines.
            for (int i = 0; i < Math.Min(ImageCount, Columns); i++)
            {
                Rectangle r = new Rectangle(i * CellWidth, 0, CellWidth, Height);
                Image image = GetImage(i);
                if (image != null) e.Graphics.DrawImage(image, Rectangle.Inflate(r, -2, -2));
                if (i == mSelectedIndex || i == mTracking)
                    e.Graphics.DrawRectangle(Pens.DarkOrange, r.X, r.Y, r.Width - 1, r.Height - 1);
            }
            ControlPaint.DrawComboButton(e.Graphics, Width - DropWidth, 0, DropWidth, Height, ButtonState.Normal);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            int index = IndexAt(e.Location);
            if (index != mTracking)
            {
                mTracking = index;
                Invalidate();
                if (index >= 0) TrackingController?.OpenTracking();
                TrackingImage?.Invoke(this, new ImageSelectEventArgs(KryptonImageList ?? (object)ImageList, index));
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            mTracking = -1;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (e.X >= Width - DropWidth) { ShowDropMenu(); return; }
            int index = IndexAt(e.Location);
            if (index >= 0)
            {
                TrackingController?.AbortTracking();
                SelectedIndex = index;
            }
        }
    }

    /// <summary>A gallery placed in a ribbon group.</summary>
    public class KryptonRibbonGroupGallery : KryptonRibbonGroupContainer
    {
        public KryptonRibbonGroupGallery()
        {
            Gallery = new KryptonGallery();
            Gallery.SelectedIndexChanged += delegate { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); };
            Gallery.TrackingImage += delegate(object s, ImageSelectEventArgs e) { TrackingImage?.Invoke(this, e); };
        }

        public KryptonGallery Gallery { get; private set; }
        public ImageList ImageList { get { return Gallery.ImageList; } set { Gallery.ImageList = value; } }
        public IImageList KryptonImageList { get { return Gallery.KryptonImageList; } set { Gallery.KryptonImageList = value; } }
        public IImageList KryptonAnimImageList { get { return Gallery.KryptonAnimImageList; } set { Gallery.KryptonAnimImageList = value; } }
        public int SelectedIndex { get { return Gallery.SelectedIndex; } set { Gallery.SelectedIndex = value; } }
        public KryptonTrackingController TrackingController { get { return Gallery.TrackingController; } set { Gallery.TrackingController = value; } }
        public bool Ghosting { get { return Gallery.Ghosting; } set { Gallery.Ghosting = value; } }
        public bool ShowImageToolTip { get { return Gallery.ShowImageToolTip; } set { Gallery.ShowImageToolTip = value; } }
        public bool SmoothScrolling { get { return Gallery.SmoothScrolling; } set { Gallery.SmoothScrolling = value; } }
        public bool Enabled { get { return Gallery.Enabled; } set { Gallery.Enabled = value; } }
        public KryptonContextMenuPositionH HorizontalTooltipPosition { get { return Gallery.HorizontalTooltipPosition; } set { Gallery.HorizontalTooltipPosition = value; } }
        public KryptonContextMenuPositionV VerticalTooptipPosition { get { return Gallery.VerticalTooltipPosition; } set { Gallery.VerticalTooltipPosition = value; } }
        public KryptonContextMenuPositionV VerticalMenuTooltipPosition { get; set; } = KryptonContextMenuPositionV.Auto;
        public Image ImageSelectRootGroupImage { get; set; }
        public string ImageSelectRootGroupText { get; set; } = "";
        /// <summary>
        /// ImageLarge, TextLine1 and KeyTip are kept but never shown in this stub. The real group
        /// gallery shows them on the large button it collapses to when the group lacks room.
        /// </summary>
        public Image ImageLarge { get; set; }
        public string TextLine1 { get; set; } = "";
        public string KeyTip { get; set; } = "";
        public int LargeItemCount { get { return Gallery.PreferredItemSize.Width; } set { Gallery.PreferredItemSize = new Size(value, 1); } }
        public int MediumItemCount { get; set; } = 3;
        public int DropButtonItemWidth { get; set; } = 9;
        public int DropMinItemWidth { get; set; } = 3;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler<ImageSelectEventArgs> TrackingImage;

        internal override Control CreateView() { return Gallery; }
    }
}
