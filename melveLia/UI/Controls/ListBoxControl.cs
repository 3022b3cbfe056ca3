using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// Owner-drawn list of ListBoxItems. Adding an item to Items attaches it (item.ListBox), removing
    /// or clearing detaches it. Each item measures and draws itself through the Draw* helpers here
    /// and gets the mouse events over it; the item under the mouse is the tracking item.
    /// </summary>
    public class ListBoxControl : ListBox
    {
        private ListBoxItemCollection mItems = new ListBoxItemCollection();
        private ListBoxInsertionMark mInsertionMark;
        private ListBoxItem mMouseItem;
        private int mTrackingIndex = -1;
        private IPalette mPalette;
        private Size mMinimalContentSize = new Size(32, 32);
        private Size mMaximalContentSize = new Size(256, 256);
        private decimal mProportionalFactor = 1.0M;

        public ListBoxControl()
        {
            this.DrawMode = DrawMode.OwnerDrawVariable;
            this.mInsertionMark = new ListBoxInsertionMark(this);
            mItems.Inserted += new TypedHandler<ListBoxItem>(mItems_Inserted);
            mItems.Removing += new TypedHandler<ListBoxItem>(mItems_Removing);
            mItems.Clearing += new EventHandler(mItems_Clearing);
        }

        /// <summary>
        /// Lets a handler replace the item layout (LayoutEventArgs.Layout) for a state, offset and
        /// size.
        /// </summary>
        public new event EventHandler<LayoutEventArgs> Layout;

        public event EventHandler TrackingIndexChanged;

        public class LayoutEventArgs : EventArgs
        {
            public LayoutEventArgs(PaletteState state, Point offset, Size itemSize)
            {
                State = state;
                Offset = offset;
                ItemSize = itemSize;
            }

            public PaletteState State { get; private set; }
            public Point Offset { get; private set; }
            public Size ItemSize { get; private set; }
            public ListBoxItemLayout Layout { get; set; }
        }

        public virtual void OnTrackingIndexChanged(EventArgs e)
        {
            if (TrackingIndexChanged != null)
            {
                TrackingIndexChanged(this, e);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new ListBoxItemCollection Items
        {
            get { return mItems; }
        }

        [Browsable(false)]
        public ListBoxInsertionMark InsertionMark
        {
            get { return mInsertionMark; }
        }

        [Browsable(false)]
        public ListBoxItem SelectedListBoxItem
        {
            get { return SelectedIndex >= 0 && SelectedIndex < mItems.Count ? mItems[SelectedIndex] : null; }
        }

        [Browsable(false)]
        public int TrackingIndex
        {
            get { return mTrackingIndex; }
        }

        public KryptonContextMenu KryptonContextMenu { get; set; }

        /// <summary>
        /// The palette the layouts are made for; the global palette unless one is set.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IPalette Palette
        {
            get { return mPalette ?? KryptonManager.CurrentGlobalPalette; }
            set { mPalette = value; }
        }

        public Size MinimalContentSize
        {
            get { return mMinimalContentSize; }
            set { mMinimalContentSize = value; RecreateItemHeights(); }
        }

        public Size MaximalContentSize
        {
            get { return mMaximalContentSize; }
            set { mMaximalContentSize = value; RecreateItemHeights(); }
        }

        /// <summary>
        /// Width to height of the content, for layouts that keep the content proportional.
        /// </summary>
        public decimal ProportionalFactor
        {
            get { return mProportionalFactor; }
            set { mProportionalFactor = value; RecreateItemHeights(); }
        }

        #region Items
        private void mItems_Inserted(object sender, TypedCollectionEventArgs<ListBoxItem> e)
        {
            e.Item.ListBox = this;
            base.Items.Insert(e.Index, e.Item);
        }

        private void mItems_Removing(object sender, TypedCollectionEventArgs<ListBoxItem> e)
        {
            if (ReferenceEquals(mMouseItem, e.Item))
            {
                mMouseItem = null;
            }
            base.Items.Remove(e.Item);
            e.Item.ListBox = null;
        }

        private void mItems_Clearing(object sender, EventArgs e)
        {
            mMouseItem = null;
            base.Items.Clear();
            foreach (ListBoxItem item in mItems)
            {
                item.ListBox = null;
            }
            SetTrackingIndex(-1);
        }

        /// <summary>
        /// An owner-drawn list asks for item heights only when items are added, so they are
        /// re-added after a size change.
        /// </summary>
        private void RecreateItemHeights()
        {
            if (DrawMode == DrawMode.OwnerDrawVariable && base.Items.Count > 0)
            {
                int selected = SelectedIndex;
                BeginUpdate();
                object[] items = new object[base.Items.Count];
                base.Items.CopyTo(items, 0);
                base.Items.Clear();
                base.Items.AddRange(items);
                SelectedIndex = selected;
                EndUpdate();
            }
        }
        #endregion

        #region Layout and state
        /// <summary>
        /// The layout without item bounds, which gives every item's height.
        /// </summary>
        public ListBoxItemLayout MakeItemLayout()
        {
            return MakeItemLayout(PaletteState.Normal, Point.Empty, new Size(ClientSize.Width, 0));
        }

        public ListBoxItemLayout MakeItemLayout(PaletteState state, Point offset, Size size)
        {
            LayoutEventArgs e = new LayoutEventArgs(state, offset, size);
            if (Layout != null)
            {
                Layout(this, e);
            }
            if (e.Layout == null)
            {
                int textHeight = Font.Height;
                e.Layout = new ListBoxItemLayout(offset, MinimalContentSize, Math.Max(size.Width - MinimalContentSize.Width - 8, textHeight * 4), textHeight);
            }
            return e.Layout;
        }

        /// <summary>
        /// Disabled before selected before tracking.
        /// </summary>
        public PaletteState ItemState(DrawItemState state, int index)
        {
            if (!Enabled || (state & DrawItemState.Disabled) != 0)
            {
                return PaletteState.Disabled;
            }
            if ((state & DrawItemState.Selected) != 0)
            {
                return index == mTrackingIndex ? PaletteState.Pressed : PaletteState.CheckedNormal;
            }
            if (index == mTrackingIndex)
            {
                return PaletteState.Tracking;
            }
            return PaletteState.Normal;
        }

        private void SetTrackingIndex(int index)
        {
            if (mTrackingIndex != index)
            {
                if (mTrackingIndex >= 0 && mTrackingIndex < base.Items.Count)
                {
                    Invalidate(GetItemRectangle(mTrackingIndex));
                }
                mTrackingIndex = index;
                if (mTrackingIndex >= 0)
                {
                    Invalidate(GetItemRectangle(mTrackingIndex));
                }
                OnTrackingIndexChanged(EventArgs.Empty);
            }
        }

        private ListBoxItem ItemAt(Point pt)
        {
            int index = IndexFromPoint(pt);
            return index >= 0 && index < mItems.Count ? mItems[index] : null;
        }
        #endregion

        #region Drawing
        private Color TextColor(PaletteState state)
        {
            if (state == PaletteState.Disabled)
            {
                return SystemColors.GrayText;
            }
            return state == PaletteState.CheckedNormal || state == PaletteState.Pressed ? SystemColors.HighlightText : ForeColor;
        }

        public void DrawBackground(Graphics g, Rectangle bounds, Rectangle highlightBounds, PaletteState state)
        {
            using (Brush b = new SolidBrush(BackColor))
            {
                g.FillRectangle(b, bounds);
            }
            if (state == PaletteState.CheckedNormal || state == PaletteState.Pressed || state == PaletteState.Tracking)
            {
                Color c = state == PaletteState.Tracking ? Color.FromArgb(80, SystemColors.Highlight) : SystemColors.Highlight;
                using (Brush b = new SolidBrush(c))
                {
                    g.FillRectangle(b, highlightBounds);
                }
            }
        }

        /// <summary>
        /// Draws the image unscaled, placed in the bounds by the alignment flags; a disabled image
        /// is drawn grey.
        /// </summary>
        public void DrawImage(Graphics g, Rectangle bounds, Image image, PaletteState state, TextFormatFlags align)
        {
            if (image == null || bounds.IsEmpty)
            {
                return;
            }
            int x = bounds.X, y = bounds.Y;
            if ((align & TextFormatFlags.HorizontalCenter) != 0) x += (bounds.Width - image.Width) / 2;
            else if ((align & TextFormatFlags.Right) != 0) x = bounds.Right - image.Width;
            if ((align & TextFormatFlags.VerticalCenter) != 0) y += (bounds.Height - image.Height) / 2;
            else if ((align & TextFormatFlags.Bottom) != 0) y = bounds.Bottom - image.Height;
            if (state == PaletteState.Disabled)
            {
                ControlPaint.DrawImageDisabled(g, image, x, y, BackColor);
            }
            else
            {
                g.DrawImage(image, x, y, image.Width, image.Height);
            }
        }

        public void DrawTool(ListBoxItemTool tool, Graphics g, Rectangle bounds, bool hover)
        {
            if (hover || tool.State == PaletteState.Tracking)
            {
                ControlPaint.DrawBorder(g, bounds, TextColor(PaletteState.Normal), ButtonBorderStyle.Solid);
            }
            DrawImage(g, bounds, tool.Image, tool.State, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        public void DrawNumber(Graphics g, Rectangle bounds, PaletteState state, int number)
        {
            TextRenderer.DrawText(g, number.ToString(), Font, bounds, TextColor(state), TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }

        public void DrawShortText(Graphics g, Rectangle bounds, PaletteState state, int index, StringAlignment align, StringTrimming trimming)
        {
            using (Font bold = new Font(Font, FontStyle.Bold))
            {
                DrawText(g, mItems[index].GetShortText(), bold, bounds, state, align, trimming);
            }
        }

        public void DrawLongText(Graphics g, Rectangle bounds, PaletteState state, int index, StringAlignment align, StringTrimming trimming)
        {
            DrawText(g, mItems[index].GetLongText(), Font, bounds, state, align, trimming);
        }

        private void DrawText(Graphics g, string text, Font font, Rectangle bounds, PaletteState state, StringAlignment align, StringTrimming trimming)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            using (StringFormat format = new StringFormat())
            using (Brush b = new SolidBrush(TextColor(state)))
            {
                format.Alignment = align;
                format.LineAlignment = StringAlignment.Center;
                format.Trimming = trimming;
                g.DrawString(text, font, b, bounds, format);
            }
        }

        /// <summary>
        /// The mark is a line across the top (or, with AppearsAfterItem, the bottom) of its item.
        /// </summary>
        private Rectangle InsertionMarkBounds()
        {
            int index = mInsertionMark.Index;
            if (index < 0 || index >= base.Items.Count)
            {
                return Rectangle.Empty;
            }
            Rectangle r = GetItemRectangle(index);
            return new Rectangle(r.X, mInsertionMark.AppearsAfterItem ? r.Bottom - 2 : r.Top, r.Width, 2);
        }

        public void InvalidateInsertionMark()
        {
            Rectangle r = InsertionMarkBounds();
            if (!r.IsEmpty)
            {
                Invalidate(r);
            }
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < mItems.Count)
            {
                mItems[e.Index].MeasureItem(e);
            }
            base.OnMeasureItem(e);
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0 && e.Index < mItems.Count)
            {
                mItems[e.Index].DrawItem(e);
                if (e.Index == mInsertionMark.Index)
                {
                    e.Graphics.FillRectangle(SystemBrushes.HotTrack, InsertionMarkBounds());
                }
            }
            base.OnDrawItem(e);
        }
        #endregion

        #region Mouse
        protected override void OnMouseDown(MouseEventArgs e)
        {
            ListBoxItem item = ItemAt(e.Location);
            if (item == null || !item.OnMouseDown(e))
            {
                base.OnMouseDown(e);
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            ListBoxItem item = ItemAt(e.Location);
            if (item == null || !item.OnMouseUp(e))
            {
                base.OnMouseUp(e);
            }
            if (e.Button == MouseButtons.Right && KryptonContextMenu != null)
            {
                KryptonContextMenu.Show(this, PointToScreen(e.Location));
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            ListBoxItem item = ItemAt(e.Location);
            if (item == null || !item.OnMouseDoubleClick(e))
            {
                base.OnMouseDoubleClick(e);
            }
        }

        /// <summary>
        /// Moving onto another item ends the last one's hover (OnMouseLeave) before the new one's
        /// starts.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            int index = IndexFromPoint(e.Location);
            ListBoxItem item = ItemAt(e.Location);
            if (!ReferenceEquals(item, mMouseItem))
            {
                if (mMouseItem != null)
                {
                    mMouseItem.OnMouseLeave(EventArgs.Empty);
                }
                mMouseItem = item;
                if (mMouseItem != null)
                {
                    mMouseItem.OnMouseEnter(EventArgs.Empty);
                }
            }
            SetTrackingIndex(item == null ? -1 : index);
            if (item == null || !item.OnMouseMove(e))
            {
                base.OnMouseMove(e);
            }
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            if (mMouseItem != null)
            {
                mMouseItem.OnMouseLeave(e);
                mMouseItem = null;
            }
            SetTrackingIndex(-1);
            base.OnMouseLeave(e);
        }
        #endregion
    }
}
