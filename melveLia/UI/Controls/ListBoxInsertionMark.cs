/*
 * Tracks where a drop marker sits in a ListBoxControl: an item index, where -1 means no mark, and
 * whether the mark is drawn after that item rather than before it. Changing either value repaints
 * the list box while a mark is shown.
 */
using System;
using System.Drawing;

namespace melveLia.UI.Controls
{
    public class ListBoxInsertionMark
    {
        private ListBoxControl mListBox;
        private bool mAppearsAfterItem;
        private int mIndex = -1;

        public ListBoxInsertionMark(ListBoxControl lb)
        {
            this.mListBox = lb;
        }

        public bool AppearsAfterItem
        {
            get
            {
                return mAppearsAfterItem;
            }
            set
            {
                if (mAppearsAfterItem != value)
                {
                    mAppearsAfterItem = value;
                    if (mIndex >= 0)
                    {
                        mListBox.Invalidate();
                    }
                }
            }
        }

        public int Index
        {
            get
            {
                return mIndex;
            }
            set
            {
                if (mIndex != value)
                {
                    // The old mark area is invalidated before the index changes, so the previous
                    // position is painted away even when the new index is -1.
                    mListBox.InvalidateInsertionMark();
                    mIndex = value;
                    if (mIndex >= 0)
                    {
                        mListBox.Invalidate();
                    }
                }
            }
        }
        
        public int NearestIndex(Point pt)
        {
            return mListBox.IndexFromPoint(pt);
        }
    }
}
