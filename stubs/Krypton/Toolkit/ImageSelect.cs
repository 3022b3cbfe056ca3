// Stand-in for the Krypton toolkit (image selection in menus), written from this project's
// callers: not the real library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>A run of image indices with its heading.</summary>
    public class KryptonImageSelectRange
    {
        public string Heading { get; set; } = "";
        public int ImageIndexStart { get; set; }
        public int ImageIndexEnd { get; set; } = -1;

        public bool ContainsIndex(int index) { return index >= ImageIndexStart && index <= ImageIndexEnd; }
    }

    public class KryptonImageSelectRangeCollection : TypedCollection<KryptonImageSelectRange>
    {
    }

    /// <summary>A named group of ranges.</summary>
    public class KryptonImageSelectRangeGroup
    {
        public string Heading { get; set; } = "";
        public bool Visible { get; set; } = true;
        public object Tag { get; set; }
        public KryptonImageSelectRangeCollection Items { get; } = new KryptonImageSelectRangeCollection();

        /// <summary>True when one of the group's ranges holds the index.</summary>
        public bool ContainsIndex(int index)
        {
            foreach (KryptonImageSelectRange range in Items)
                if (range.ContainsIndex(index)) return true;
            return false;
        }

        public override string ToString() { return Heading; }
    }

    public class KryptonImageSelectRangeGroupCollection : TypedCollection<KryptonImageSelectRangeGroup>
    {
    }

    /// <summary>
    /// A grid of images from an image list (ImageIndexStart to ImageIndexEnd, LineItems to a
    /// line): moving over an image raises TrackingImage, a click selects it.
    /// </summary>
    public class KryptonContextMenuImageSelect : KryptonContextMenuItemBase
    {
        private int mSelectedIndex = -1;

        public ImageList ImageList { get; set; }
        public IImageList KryptonImageList { get; set; }
        public IImageList KryptonAnimImageList { get; set; }
        public int ImageIndexStart { get; set; }
        public int ImageIndexEnd { get; set; } = -1;
        public int LineItems { get; set; } = 5;
        public Color BackgroundColor { get; set; } = Color.Empty;
        public bool MultipleClick { get; set; }
        public bool ShowToolTip { get; set; }
        public bool AutoClose { get; set; } = true;
        public KryptonTrackingController TrackingController { get; set; }
        public KryptonContextMenuPositionH HorizontalTooltipPosition { get; set; } = KryptonContextMenuPositionH.After;
        public KryptonContextMenuPositionV VerticalTooltipPosition { get; set; } = KryptonContextMenuPositionV.Auto;

        public event EventHandler SelectedIndexChanged;
        public event EventHandler<ImageSelectEventArgs> TrackingImage;

        public int SelectedIndex
        {
            get { return mSelectedIndex; }
            set
            {
                if (mSelectedIndex != value)
                {
                    mSelectedIndex = value;
                    SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal int ImageCount
        {
            get { return KryptonImageList != null ? KryptonImageList.Images.Count : ImageList != null ? ImageList.Images.Count : 0; }
        }

        internal Image GetImage(int index)
        {
            if (index < 0 || index >= ImageCount) return null;
            return KryptonImageList != null ? KryptonImageList.Images[index] : ImageList.Images[index];
        }

        internal Size ImageSize
        {
            get { return KryptonImageList != null ? KryptonImageList.ImageSize : ImageList != null ? ImageList.ImageSize : new Size(16, 16); }
        }

        /// <summary>Moving over an image: opens the tracking and reports the image.</summary>
        public void PerformTracking(int index)
        {
            if (index >= 0) TrackingController?.OpenTracking();
            TrackingImage?.Invoke(this, new ImageSelectEventArgs(KryptonImageList ?? (object)ImageList, index));
        }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            // This stub draws the grid as a plain WinForms control and ignores parent, columns,
            // standardStyle and imageColumn, while Krypton builds the item from its own view
            // elements laid out in those columns.
            return View(new ToolStripControlHost(new ImageSelectGrid(this, provider)));
        }

        private class ImageSelectGrid : Control
        {
            private readonly KryptonContextMenuImageSelect mOwner;
            private readonly IContextMenuProvider mProvider;
            private int mTracking = -1;

            public ImageSelectGrid(KryptonContextMenuImageSelect owner, IContextMenuProvider provider)
            {
                mOwner = owner;
                mProvider = provider;
                int count = Math.Max(1, Last - owner.ImageIndexStart + 1);
                int columns = Math.Max(1, owner.LineItems);
                Size = new Size(columns * Cell.Width, ((count + columns - 1) / columns) * Cell.Height);
                if (!owner.BackgroundColor.IsEmpty) BackColor = owner.BackgroundColor;
            }

            private int Last { get { return mOwner.ImageIndexEnd < 0 ? mOwner.ImageCount - 1 : Math.Min(mOwner.ImageIndexEnd, mOwner.ImageCount - 1); } }
            private Size Cell { get { Size s = mOwner.ImageSize; return new Size(s.Width + 4, s.Height + 4); } }

            private int IndexAt(Point pt)
            {
                int columns = Math.Max(1, mOwner.LineItems);
                int col = pt.X / Cell.Width, row = pt.Y / Cell.Height;
                int index = mOwner.ImageIndexStart + row * columns + col;
                return col < columns && index <= Last ? index : -1;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                int columns = Math.Max(1, mOwner.LineItems);
                for (int i = mOwner.ImageIndexStart; i <= Last; i++)
                {
                    int n = i - mOwner.ImageIndexStart;
                    Rectangle r = new Rectangle((n % columns) * Cell.Width, (n / columns) * Cell.Height, Cell.Width, Cell.Height);
                    Image image = mOwner.GetImage(i);
                    if (image != null) e.Graphics.DrawImage(image, Rectangle.Inflate(r, -2, -2));
                    if (i == mOwner.SelectedIndex || i == mTracking)
                        e.Graphics.DrawRectangle(i == mOwner.SelectedIndex ? Pens.DarkOrange : Pens.Orange, r.X, r.Y, r.Width - 1, r.Height - 1);
                }
            }

            protected override void OnMouseMove(MouseEventArgs e)
            {
                base.OnMouseMove(e);
                int index = IndexAt(e.Location);
                if (index != mTracking)
                {
                    mTracking = index;
                    Invalidate();
                    mOwner.PerformTracking(index);
                }
            }

            protected override void OnMouseClick(MouseEventArgs e)
            {
                base.OnMouseClick(e);
                int index = IndexAt(e.Location);
                if (index < 0) return;
                mOwner.SelectedIndex = index;
                Invalidate();
                if (mOwner.AutoClose && !(mOwner.MultipleClick && (ModifierKeys & Keys.Shift) != 0))
                {
                    mOwner.TrackingController?.AbortTracking();
                    mProvider?.Close();
                }
            }
        }
    }

    /// <summary>An item of a bread crumb: its text and image.</summary>
    public class KryptonBreadCrumbItem
    {
        public string ShortText { get; set; } = "";
        public Image Image { get; set; }
    }

    /// <summary>A path of crumbs from the root item.</summary>
    public class KryptonBreadCrumb : Label
    {
        /// <summary>
        /// This stub is a plain Label that draws no crumbs, and its root item has no child items,
        /// unlike Krypton's bread crumb, a navigable control whose items hold children.
        /// </summary>
        public KryptonBreadCrumbItem RootItem { get; } = new KryptonBreadCrumbItem();
        public ButtonStyle CrumbButtonStyle { get; set; } = ButtonStyle.BreadCrumb;
    }
}
