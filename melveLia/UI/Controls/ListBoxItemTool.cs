/*
 * A small clickable element drawn inside a ListBoxItem, carrying an image, a type, a position slot
 * and enabled and selected flags. The item's tool collection handlers set and clear its owner, and
 * clearing the owner disposes the tool when AutoDispose is on. Changes to visible properties ask
 * the owner to repaint the tool's rectangle. PerformClick raises Click only while the tool, its
 * item and that item's list box are all enabled.
 */
using System;
using System.Drawing;

namespace melveLia.UI.Controls
{
    public class ListBoxItemTool : IDisposable
    {
        private ListBoxItem mListBoxItem;
        private ListBoxToolType mType = ListBoxToolType.Tab;
        private Image mImage;
        private bool mAutoDispose = true;
        private bool mEnabled = true;
        private object mTag;
        private bool mSelected;
        private int mPosition = -1;

        public ListBoxItemTool()
        {
        }

        /// <summary>
        /// Drops the owner and the tag and removes every Click and SelectedChanged subscriber, so a
        /// disposed tool raises no more events. Calling it again repeats the same clearing.
        /// </summary>
        public virtual void Dispose()
        {
            this.mListBoxItem = null;
            this.mTag = null;
            this.SelectedChanged = null;
            this.Click = null;
        }

        public event EventHandler SelectedChanged;

        public event EventHandler Click;

        public virtual void OnClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        public virtual void OnSelectedChanged(EventArgs e)
        {
            if (SelectedChanged != null)
            {
                SelectedChanged(this, e);
            }
        }

        public ListBoxItem ListBoxItem
        {
            get
            {
                return mListBoxItem;
            }
            // Assigning null while AutoDispose is set disposes the tool at once. A tool removed
            // from an item therefore keeps its event handlers only if AutoDispose was cleared
            // first.
            internal set
            {
                this.mListBoxItem = value;
                if (mListBoxItem == null && mAutoDispose)
                {
                    Dispose();
                }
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

        public bool AutoDispose
        {
            get
            {
                return mAutoDispose;
            }

            set
            {
                mAutoDispose = value;
            }
        }

        public bool Selected
        {
            get
            {
                return this.mSelected;
            }
            // Acts only when the value actually changes, and repaints before raising
            // SelectedChanged.
            set
            {
                if (mSelected != value)
                {
                    mSelected = value;
                    Invalidate();
                    OnSelectedChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// The getter returns the effective state: false when the tool is detached, when its owning
        /// item is disabled, or when the local flag is false. The setter stores only the local
        /// flag.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return mListBoxItem != null && mListBoxItem.Enabled && this.mEnabled;
            }
            set
            {
                if (mEnabled != value)
                {
                    this.mEnabled = value;
                    Invalidate();
                }
            }
        }

        public ListBoxToolType Type
        {
            get
            {
                return mType;
            }
            set
            {
                if (mType != value)
                {
                    mType = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Disabled takes priority over Selected, and an enabled, selected tool maps to Tracking.
        /// For example, a tool with Selected true but no owner gives Disabled.
        /// </summary>
        public ComponentFactory.Krypton.Toolkit.PaletteState State
        {
            get
            {
                if (!Enabled)
                {
                    return ComponentFactory.Krypton.Toolkit.PaletteState.Disabled;
                }
                if (Selected)
                {
                    return ComponentFactory.Krypton.Toolkit.PaletteState.Tracking;
                }
                return ComponentFactory.Krypton.Toolkit.PaletteState.Normal;
            } 
        }

        public Image Image
        {
            get
            {
                return mImage;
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

        /// <summary>
        /// The value -1 means unassigned, and the owner fills it with the collection index on
        /// insert. The value chooses the layout slot the tool is drawn and hit-tested in.
        /// </summary>
        [System.ComponentModel.DefaultValue(-1)]
        public int Position
        {
            get
            {
                return mPosition;
            }
            set
            {
                if (mPosition != value)
                {
                    this.mPosition = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Does nothing while the tool is detached.
        /// </summary>
        public void Invalidate()
        {
            if (mListBoxItem != null)
            {
                mListBoxItem.InvalidateTool(this);
            }
        }

        public void PerformClick()
        {
            if (Enabled)
            {
                OnClick(System.EventArgs.Empty);
            }
        }
    }
}
