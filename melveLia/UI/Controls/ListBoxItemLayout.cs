using System.Drawing;

namespace melveLia.UI.Controls
{
    /// <summary>
    /// Where a ListBoxItem draws its parts. A ListBoxControl.Layout handler may hand in its own
    /// layout; without one, the content sits left, the short text right of it above the long text,
    /// and the tools in a row right of the number at the top.
    /// </summary>
    public class ListBoxItemLayout
    {
        private const int ToolSize = 16;
        private Rectangle mContentBounds;
        private Rectangle mNumberBounds;
        private Rectangle mShortTextBounds;
        private Rectangle mLongTextBounds;
        private Rectangle mToolBounds;
        private Size mSize;

        public ListBoxItemLayout()
        {
        }

        public ListBoxItemLayout(Point offset, Size contentSize, int textWidth, int textHeight)
        {
            int height = System.Math.Max(contentSize.Height, 2 * textHeight) + 4;
            mContentBounds = new Rectangle(offset.X + 2, offset.Y + 2, contentSize.Width, contentSize.Height);
            int x = mContentBounds.Right + 4;
            mNumberBounds = new Rectangle(x, offset.Y + 2, textHeight * 2, textHeight);
            mToolBounds = new Rectangle(mNumberBounds.Right, offset.Y + 2, ToolSize, ToolSize);
            mShortTextBounds = new Rectangle(x, offset.Y + 2 + textHeight, textWidth, textHeight);
            mLongTextBounds = new Rectangle(x, mShortTextBounds.Bottom, textWidth, textHeight);
            mSize = new Size(x + textWidth - offset.X, height);
        }

        public virtual Size Size { get { return mSize; } }
        public virtual Rectangle ContentBounds { get { return mContentBounds; } }
        public virtual Rectangle HighlightBounds { get { return new Rectangle(mContentBounds.Location, new Size(mSize.Width - 4, mSize.Height - 4)); } }
        public virtual Rectangle NumberBounds { get { return mNumberBounds; } }
        public virtual Rectangle ShortTextBounds { get { return mShortTextBounds; } }
        public virtual Rectangle LongTextBounds { get { return mLongTextBounds; } }

        public virtual Rectangle ToolBounds(int toolIndex)
        {
            return new Rectangle(mToolBounds.X + toolIndex * (ToolSize + 2), mToolBounds.Y, ToolSize, ToolSize);
        }
    }

    public enum ListBoxToolType
    {
        Tab
    }
}
