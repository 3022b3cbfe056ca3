/*
 * Represents one owner-drawn entry of a ListBoxControl: it holds short and long text, an image, an
 * optional number and a collection of clickable tools, and hands layout and painting to its list
 * box. Attaching to a list box through the internal ListBox setter links every tool back to this
 * item and subscribes to the tool collection's events. Detaching unlinks them and, when
 * AutoDispose is set, disposes the item and its tools. Property setters repaint only the item's
 * last drawn bounds, a tool rectangle or the number rectangle. Mouse calls from the list box
 * hit-test tools against a Normal-state layout to track hover and fire clicks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.UI.Controls
{
    public class ListBoxItem : IContentValues, IDisposable
    {
        private ListBoxControl mListBox;
        /// <summary>
        /// Holds the bounds from the last DrawItem call and stays an empty rectangle at the origin
        /// until then. Before the first draw, Invalidate and the layout used for hit-testing are
        /// both based on that empty rectangle.
        /// </summary>
        private Rectangle mBounds = new Rectangle(0, 0, 0, 0);
        private Size mContentSize = new Size(0, 0);
        private Image mImage;
        private Color mImageTransparentColor = Color.Magenta;
        private object mTag;
        private string mShortText;
        private string mLongText;
        private bool mDisposed;
        private bool mAutoDispose = true;
        /// <summary>
        /// The tool under the mouse pointer, which is drawn highlighted. Mouse moves set it and
        /// mouse leave clears it.
        /// </summary>
        private ListBoxItemTool mHoverTool;
        private ListBoxItemToolCollection mTools = new ListBoxItemToolCollection();
        /// <summary>
        /// Starts at -1. It is drawn only when NumberDisplay is true and the layout gives non-empty
        /// number bounds.
        /// </summary>
        private int mNumber = -1;
        private bool mNumberDisplay;

        public ListBoxItem(string text)
        {
            mShortText = text;
        }

        public ListBoxItem()
        {
        }

        /// <summary>
        /// The mDisposed flag makes a second call do nothing. Uninstall detaches each tool first,
        /// which disposes tools that have AutoDispose set. Clear then runs after the handlers are
        /// unsubscribed, so the Clearing handler does not fire again.
        /// </summary>
        public virtual void Dispose()
        {
            if (!mDisposed)
            {
                Uninstall();
                mTools.Clear();
                mDisposed = true;
                mListBox = null;
                mHoverTool = null;
                mTag = null;
            }
        }

        /// <summary>
        /// Detaches every tool and unsubscribes the collection handlers. Removing a handler that
        /// was never added has no effect, so this may run even when Install never did.
        /// </summary>
        private void Uninstall()
        {
            foreach (ListBoxItemTool tool in mTools)
            {
                tool.ListBoxItem = null;
            }

            mTools.Clearing -= new EventHandler(mTools_Clearing);
            mTools.Inserting -= new TypedHandler<ListBoxItemTool>(mTools_Inserting);
            mTools.Removing -= new TypedHandler<ListBoxItemTool>(mTools_Removing);
        }

        /// <summary>
        /// Points every current tool at this item and gives each tool with a negative Position its
        /// collection index; for example, a new tool at index 2 gets Position 2. It then
        /// subscribes, so later inserts, removes and clears keep the tool links in step.
        /// </summary>
        private void Install()
        {
            for (int index = 0; index < mTools.Count; index++)
            {
                mTools[index].ListBoxItem = this;
                if (mTools[index].Position < 0)
                {
                    mTools[index].Position = index;
                }
            }

            mTools.Clearing += new EventHandler(mTools_Clearing);
            mTools.Inserting += new TypedHandler<ListBoxItemTool>(mTools_Inserting);
            mTools.Removing += new TypedHandler<ListBoxItemTool>(mTools_Removing);
        }

        private void mTools_Removing(object sender, TypedCollectionEventArgs<ListBoxItemTool> e)
        {
            e.Item.ListBoxItem = null;
        }

        /// <summary>
        /// A tool inserted with Position -1 takes its insertion index, so tools added in order also
        /// lay out in order. An explicit Position is kept as it is.
        /// </summary>
        private void mTools_Inserting(object sender, TypedCollectionEventArgs<ListBoxItemTool> e)
        {
            e.Item.ListBoxItem = this;
            if (e.Item.Position < 0)
            {
                e.Item.Position = e.Index;
            }
        }

        /// <summary>
        /// Detaches every tool still in the collection; each tool disposes itself if its
        /// AutoDispose is set.
        /// </summary>
        private void mTools_Clearing(object sender, EventArgs e)
        {
            foreach (ListBoxItemTool tool in mTools)
            {
                tool.ListBoxItem = null;
            }
        }

        public ListBoxControl ListBox
        {
            get
            {
                return mListBox;
            }

            // A non-null list box installs the tool links. Null uninstalls them and, with
            // AutoDispose, disposes the item, which also clears mListBox, mHoverTool and mTag.
            internal set
            {
                this.mListBox = value;
                if (mListBox != null)
                {
                    Install();
                }
                else
                {
                    Uninstall();
                    if (mAutoDispose)
                    {
                        Dispose();
                    }
                }
            }
        }

        public bool Disposed
        {
            get
            {
                return this.mDisposed;
            }
        }

        public bool AutoDispose
        {
            get
            {
                return this.mAutoDispose;
            }

            set
            {
                this.mAutoDispose = value;
            }
        }

        /// <summary>
        /// An item that is not in a list box reports itself disabled, and that in turn makes each
        /// of its tools report disabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mListBox != null && mListBox.Enabled;
            }
        }

        public object Tag
        {
            get
            {
                return mTag;
            }

            set
            {
                this.mTag = value;
            }
        }

        public string ShortText
        {
            get
            {
                return mShortText;
            }

            set
            {
                if (mShortText != value)
                {
                    mShortText = value;
                    Invalidate();
                }
            }
        }

        public string LongText
        {
            get
            {
                return mLongText;
            }

            set
            {
                if (mLongText != value)
                {
                    mLongText = value;
                    Invalidate();
                }
            }
        }

        public Color ImageTransparentColor
        {
            get
            {
                return this.mImageTransparentColor;
            }

            set
            {
                this.mImageTransparentColor = value;
            }
        }

        public Image Image
        {
            get
            {
                return this.mImage;
            }

            set
            {
                if (mImage != value)
                {
                    mImage = value;
                    Invalidate();
                }
            }
        }

        public Rectangle Bounds
        {
            get
            {
                return mBounds;
            }
        }

        /// <summary>
        /// DrawItem updates this from the layout's content bounds. Changes go through the virtual
        /// SetContentSizeCore, so a subclass can react to them.
        /// </summary>
        public Size ContentSize
        {
            get
            {
                return mContentSize;
            }
            set
            {
                if (mContentSize != value)
                {
                    SetContentSizeCore(value);
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibilityAttribute(System.ComponentModel.DesignerSerializationVisibility.Content)]
        public ListBoxItemToolCollection Tools
        {
            get
            {
                return mTools;
            }
        }

        public int Number
        {
            get
            {
                return mNumber;
            }
            set
            {
                if (mNumber != value)
                {
                    mNumber = value;
                    InvalidateNumber();
                }
            }
        }


        [System.ComponentModel.DefaultValue(false)]
        public bool NumberDisplay
        {
            get
            {
                return mNumberDisplay;
            }
            set
            {
                if (mNumberDisplay != value)
                {
                    mNumberDisplay = value;
                    InvalidateNumber();
                }
            }
        }

        /// <summary>
        /// Repaints the rectangles of both the previous and the new hover tool so the highlight
        /// moves between them. InvalidateTool ignores null, so entering or leaving a tool works the
        /// same way.
        /// </summary>
        private ListBoxItemTool HoverTool
        {
            get
            {
                return mHoverTool;
            }
            set
            {
                if (mHoverTool != value)
                {
                    InvalidateTool(mHoverTool);
                    mHoverTool = value;
                    InvalidateTool(mHoverTool);
                }
            }
        }

        /// <summary>
        /// The height comes from the list box's general item layout, which uses no data of this
        /// item.
        /// </summary>
        public virtual void MeasureItem(MeasureItemEventArgs e)
        {
            ListBoxItemLayout layout = ListBox.MakeItemLayout();
            e.ItemHeight = layout.Size.Height;
        }

        /// <summary>
        /// Stores the bounds first, because MakeItemLayout, Invalidate and hit-testing all read
        /// mBounds. Painting goes to an off-screen buffer the size of the item and is shown on
        /// e.Graphics in one Render call. The order is background, image, tools, number, short text
        /// and long text, so later parts draw over earlier ones.
        /// </summary>
        public virtual void DrawItem(DrawItemEventArgs e)
        {
            mBounds = e.Bounds;
            PaletteState state = ListBox.ItemState(e.State, e.Index);
            ListBoxItemLayout layout = MakeItemLayout(state);
            ContentSize = layout.ContentBounds.Size;
            using (BufferedGraphics buffer = BufferedGraphicsManager.Current.Allocate(e.Graphics, e.Bounds))
            {
                ListBox.DrawBackground(buffer.Graphics, mBounds, layout.HighlightBounds, state);
                ListBox.DrawImage(buffer.Graphics, layout.ContentBounds, GetImage(state), state, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                foreach (ListBoxItemTool tool in mTools)
                {
                    // Each tool's rectangle is chosen by its Position, not by its index in the
                    // collection.
                    ListBox.DrawTool(tool, buffer.Graphics, layout.ToolBounds(tool.Position), ReferenceEquals(tool, HoverTool));
                }
                if (NumberDisplay)
                {
                    if (!layout.NumberBounds.IsEmpty)
                    {
                        ListBox.DrawNumber(buffer.Graphics, layout.NumberBounds, state, this.Number);
                    }
                }

                if (!layout.ShortTextBounds.IsEmpty)
                {
                    ListBox.DrawShortText(buffer.Graphics, layout.ShortTextBounds, state, e.Index, StringAlignment.Near, StringTrimming.EllipsisCharacter);
                }
                if (!layout.LongTextBounds.IsEmpty)
                {
                    ListBox.DrawLongText(buffer.Graphics, layout.LongTextBounds, state, e.Index, StringAlignment.Near, StringTrimming.EllipsisCharacter);
                }
                buffer.Render();
            }
        }

        public virtual void SetContentSizeCore(Size size)
        {
            this.mContentSize = size;
        }

        /// <summary>
        /// Returns true whenever a tool is under the pointer. The Click event fires only if that
        /// tool is enabled, but the mouse-down still counts as handled.
        /// </summary>
        public virtual bool OnMouseDown(MouseEventArgs e)
        {
            bool handled = this.ClickTools(e);
            if (handled)
            {
                return true;
            }
            return false;
        }

        public virtual bool OnMouseUp(MouseEventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Updates the hover tool but returns false, so the move is not reported as handled.
        /// </summary>
        public virtual bool OnMouseMove(MouseEventArgs e)
        {
            MoverTools(e);
            return false;
        }

        public virtual bool OnMouseDoubleClick(MouseEventArgs e)
        {
            return false;
        }

        public virtual bool OnMouseEnter(EventArgs e)
        {
            return false;
        }

        /// <summary>
        /// Clears the hover highlight when the pointer leaves the item.
        /// </summary>
        public virtual bool OnMouseLeave(EventArgs e)
        {
            HoverTool = null;
            return false;
        }

        public virtual Image GetImage(PaletteState state)
        {
            return mImage;
        }

        public virtual Color GetImageTransparentColor(PaletteState state)
        {
            return mImageTransparentColor;
        }

        public virtual string GetLongText()
        {
            return mLongText;
        }

        public virtual string GetShortText()
        {
            return mShortText;
        }

        public ListBoxItemLayout MakeItemLayout(PaletteState state)
        {
            return ListBox.MakeItemLayout(state, mBounds.Location, mBounds.Size);
        }

        /// <summary>
        /// Does nothing while the item is detached. Before the first DrawItem it invalidates the
        /// empty default bounds.
        /// </summary>
        public void Invalidate()
        {
            if (mListBox != null)
            {
                mListBox.Invalidate(mBounds);
            }
        }

        public void Invalidate(Rectangle rect)
        {
            if (mListBox != null)
            {
                mListBox.Invalidate(rect);
            }
        }

        /// <summary>
        /// Rebuilds the layout from mBounds in the Normal state and invalidates only the rectangle
        /// at the tool's Position.
        /// </summary>
        public void InvalidateTool(ListBoxItemTool tool)
        {
            if (mListBox != null && tool != null)
            {
                ListBoxItemLayout layout = MakeItemLayout(PaletteState.Normal);
                this.Invalidate(layout.ToolBounds(tool.Position));
            }
        }

        public void InvalidateNumber()
        {
            if (mListBox != null)
            {
                ListBoxItemLayout layout = MakeItemLayout(PaletteState.Normal);
                this.Invalidate(layout.NumberBounds);
            }
        }

        /// <summary>
        /// Returns the first tool, in collection order, whose rectangle contains the point, so
        /// where tools overlap the earlier one wins. Returns null when no tool is hit.
        /// </summary>
        private ListBoxItemTool ToolHitTest(Point location, ListBoxItemLayout layout)
        {
            foreach (ListBoxItemTool tool in mTools)
            {
                if (layout.ToolBounds(tool.Position).Contains(location))
                {
                    return tool;
                }
            }
            return null;
        }

        private void MoverTools(MouseEventArgs e)
        {
            ListBoxItemLayout layout = MakeItemLayout(PaletteState.Normal);
            HoverTool = ToolHitTest(e.Location, layout);
        }

        private bool ClickTools(MouseEventArgs e)
        {
            ListBoxItemLayout layout = MakeItemLayout(PaletteState.Normal);
            ListBoxItemTool hitTest = ToolHitTest(e.Location, layout);
            if (hitTest != null)
            {
                hitTest.PerformClick();
            }
            return hitTest != null;
        }
    }
}
