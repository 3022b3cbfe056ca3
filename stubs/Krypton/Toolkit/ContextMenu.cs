// Stand-in for the Krypton toolkit (context menus), written from this project's callers: not the
// real library. A KryptonContextMenu opens as a ContextMenuStrip: each item generates its view
// (the strip items that show it), so an item's click raises its Click and runs its command.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>What an item's view is shown in: the open menu, which the view may close.</summary>
    public interface IContextMenuProvider
    {
        void Close();
    }

    /// <summary>The view of a menu item: the strip items that show it.</summary>
    public class ViewBase
    {
        public List<ToolStripItem> Items { get; } = new List<ToolStripItem>();
    }

    /// <summary>A view made of the views stacked in it.</summary>
    public class ViewLayoutStack : ViewBase
    {
        public void Add(ViewBase view)
        {
            if (view != null) Items.AddRange(view.Items);
        }
    }

    public class KryptonContextMenuCollection : TypedCollection<KryptonContextMenuItemBase>
    {
        internal ViewLayoutStack GenerateViews(IContextMenuProvider provider, object parent, bool standardStyle, bool imageColumn)
        {
            ViewLayoutStack stack = new ViewLayoutStack();
            foreach (KryptonContextMenuItemBase item in this)
                if (item.Visible)
                    stack.Add(item.GenerateView(provider, parent, stack, standardStyle, imageColumn));
            return stack;
        }
    }

    /// <summary>A menu of items, opened over a control or a screen rectangle.</summary>
    public class KryptonContextMenu : Component, IContextMenuProvider
    {
        private ContextMenuStrip mStrip;

        public KryptonContextMenu() { }
        public KryptonContextMenu(IContainer container) { container.Add(this); }

        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        public bool Ghosting { get; set; }
        public object Tag { get; set; }
        public event CancelEventHandler Opening;
        public event ToolStripDropDownClosedEventHandler Closed;

        /// <summary>The strip that shows the menu while it is open.</summary>
        public ContextMenuStrip Strip { get { return mStrip; } }

        public bool Show(object caller) { return Show(caller, Control.MousePosition); }

        public bool Show(object caller, Point screenPt)
        {
            return Show(caller, new Rectangle(screenPt, Size.Empty), KryptonContextMenuPositionH.Left, KryptonContextMenuPositionV.Top);
        }

        public bool Show(Rectangle screenRect, KryptonContextMenuPositionH horz, KryptonContextMenuPositionV vert)
        {
            return Show(null, screenRect, horz, vert);
        }

        public bool Show(object caller, Rectangle screenRect, KryptonContextMenuPositionH horz, KryptonContextMenuPositionV vert)
        {
            CancelEventArgs cea = new CancelEventArgs();
            Opening?.Invoke(this, cea);
            if (cea.Cancel) return false;

            Close();
            // Krypton draws its menus in its own styled popup window. This stub shows a plain
            // WinForms ContextMenuStrip instead, so Ghosting and the style and image column flags
            // have no effect here.
            mStrip = new ContextMenuStrip();
            mStrip.Items.AddRange(Items.GenerateViews(this, this, true, true).Items.ToArray());
            mStrip.Closed += Strip_Closed;
            Size size = mStrip.GetPreferredSize(Size.Empty);
            int x = horz == KryptonContextMenuPositionH.Before ? screenRect.Left - size.Width
                  : (horz == KryptonContextMenuPositionH.After || horz == KryptonContextMenuPositionH.Right) ? screenRect.Right
                  : screenRect.Left;
            int y = vert == KryptonContextMenuPositionV.Above ? screenRect.Top - size.Height
                  : (vert == KryptonContextMenuPositionV.Below || vert == KryptonContextMenuPositionV.Bottom) ? screenRect.Bottom
                  : screenRect.Top;
            mStrip.Show(new Point(x, y));
            return true;
        }

        /// <summary>Closes the menu, when it is open.</summary>
        public void Close()
        {
            if (mStrip != null && mStrip.Visible) mStrip.Close();
        }

        private void Strip_Closed(object sender, ToolStripDropDownClosedEventArgs e)
        {
            Closed?.Invoke(this, e);
        }
    }

    /// <summary>An item of a KryptonContextMenu.</summary>
    public abstract class KryptonContextMenuItemBase : Component, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public bool Visible { get; set; } = true;
        public object Tag { get; set; }

        /// <summary>Makes the view that shows this item in an open menu.</summary>
        public abstract ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn);

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { PropertyChanged?.Invoke(this, e); }

        internal static ViewBase View(params ToolStripItem[] items)
        {
            ViewBase view = new ViewBase();
            view.Items.AddRange(items);
            return view;
        }
    }

    public class PaletteContextMenuItemState
    {
        public PaletteContent ItemTextStandard { get; } = new PaletteContent();
    }

    /// <summary>A menu entry: a click raises Click and runs its KryptonCommand; its Items open as a sub menu.</summary>
    public class KryptonContextMenuItem : KryptonContextMenuItemBase
    {
        private bool mChecked;

        public KryptonContextMenuItem() { }
        public KryptonContextMenuItem(string initialText) { Text = initialText; }
        public KryptonContextMenuItem(string initialText, EventHandler clickHandler) : this(initialText) { if (clickHandler != null) Click += clickHandler; }

        public string Text { get; set; } = "";
        public string ExtraText { get; set; } = "";
        public Image Image { get; set; }
        public bool Enabled { get; set; } = true;
        public bool CheckOnClick { get; set; }
        public bool AutoClose { get; set; } = true;
        public Keys ShortcutKeys { get; set; }
        public KryptonCommand KryptonCommand { get; set; }
        public KryptonTrackingController TrackingController { get; set; }
        public bool TrackedClickSimulation { get; set; }
        public bool SubMenuIndicatorVisible { get; set; } = true;
        public bool ImageColumnVisible { get; set; } = true;
        public bool LargeKryptonCommandImage { get; set; }
        public bool SubMenuGhosting { get; set; }
        public bool SplitSubMenu { get; set; }
        public KryptonContextMenuPositionH SubMenuHorizontalPosition { get; set; } = KryptonContextMenuPositionH.After;
        public KryptonContextMenuPositionV SubMenuVerticalPosition { get; set; } = KryptonContextMenuPositionV.Top;
        public PaletteContextMenuItemState StateNormal { get; } = new PaletteContextMenuItemState();
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();

        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked != value)
                {
                    mChecked = value;
                    OnPropertyChanged(new PropertyChangedEventArgs("Checked"));
                }
            }
        }

        public event EventHandler Click;

        /// <summary>Clicks the item: toggles it when CheckOnClick, raises Click, runs the command.</summary>
        public void PerformClick()
        {
            if (!Enabled || (KryptonCommand != null && !KryptonCommand.Enabled)) return;
            if (CheckOnClick) Checked = !Checked;
            OnClick(EventArgs.Empty);
        }

        protected virtual void OnClick(EventArgs e)
        {
            Click?.Invoke(this, e);
            KryptonCommand?.PerformExecute();
        }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            string text = KryptonCommand != null ? KryptonCommand.Text : Text;
            ToolStripMenuItem mi = new ToolStripMenuItem(text, Image ?? KryptonCommand?.ImageSmall);
            mi.Enabled = Enabled && (KryptonCommand == null || KryptonCommand.Enabled);
            mi.Checked = KryptonCommand != null ? KryptonCommand.Checked || Checked : Checked;
            mi.ShortcutKeys = ShortcutKeys;
            mi.Click += delegate { PerformClick(); };
            if (Items.Count > 0)
                mi.DropDownItems.AddRange(Items.GenerateViews(provider, this, standardStyle, imageColumn).Items.ToArray());
            return View(mi);
        }
    }

    /// <summary>A column of items.</summary>
    public class KryptonContextMenuItems : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        public bool ImageColumn { get; set; } = true;
        public bool StandardStyle { get; set; } = true;
        public Orientation Orientation { get; set; } = Orientation.Vertical;

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            return Items.GenerateViews(provider, this, StandardStyle, ImageColumn);
        }
    }

    /// <summary>A group of items shown together.</summary>
    public class KryptonContextMenuItemGroup : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            return Items.GenerateViews(provider, this, standardStyle, imageColumn);
        }
    }

    /// <summary>Holds several items and shows the selected one.</summary>
    public class KryptonContextMenuItemSwitcher : KryptonContextMenuItemBase
    {
        public KryptonContextMenuCollection Items { get; } = new KryptonContextMenuCollection();
        public KryptonContextMenuItemBase SelectedItem { get; set; }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            return SelectedItem == null ? new ViewBase() : SelectedItem.GenerateView(provider, this, columns, standardStyle, imageColumn);
        }
    }

    public class KryptonContextMenuSeparator : KryptonContextMenuItemBase
    {
        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            return View(new ToolStripSeparator());
        }
    }

    /// <summary>A heading line over the items below it.</summary>
    public class KryptonContextMenuHeading : KryptonContextMenuItemBase
    {
        public KryptonContextMenuHeading() { }
        public KryptonContextMenuHeading(string initialText) { Text = initialText; }
        public string Text { get; set; } = "";
        public string ExtraText { get; set; } = "";

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            ToolStripLabel label = new ToolStripLabel(Text);
            label.Font = new Font(label.Font, FontStyle.Bold);
            return View(label);
        }
    }

    /// <summary>A check box entry: a click toggles Checked and raises Click.</summary>
    public class KryptonContextMenuCheckBox : KryptonContextMenuItemBase
    {
        private bool mChecked;

        public string Text { get; set; } = "";
        public string ExtraText { get; set; } = "";
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
        public bool Enabled { get; set; } = true;
        public bool AutoCheck { get; set; } = true;
        public event EventHandler Click;
        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return mChecked; }
            set
            {
                if (mChecked != value)
                {
                    mChecked = value;
                    CheckedChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public void PerformClick()
        {
            if (!Enabled) return;
            if (AutoCheck) Checked = !Checked;
            Click?.Invoke(this, EventArgs.Empty);
        }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            ToolStripMenuItem mi = new ToolStripMenuItem(Text) { Checked = Checked, Enabled = Enabled };
            mi.Click += delegate { PerformClick(); };
            return View(mi);
        }
    }

    /// <summary>Picks a colour: its entry opens the colour dialog and keeps the colour taken.</summary>
    public class KryptonContextMenuColorColumns : KryptonContextMenuItemBase
    {
        private Color mSelectedColor = Color.Empty;

        public bool AutoClose { get; set; } = true;
        public KryptonTrackingController TrackingController { get; set; }
        public event EventHandler<ColorEventArgs> SelectedColorChanged;
        public event EventHandler<ColorEventArgs> TrackingColor;

        public Color SelectedColor
        {
            get { return mSelectedColor; }
            set
            {
                if (mSelectedColor != value)
                {
                    mSelectedColor = value;
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            // In Krypton this item shows columns of colour blocks to click. This stub shows a
            // single entry that opens the standard colour dialog, and it raises TrackingColor only
            // once, just before SelectedColor changes.
            ToolStripMenuItem mi = new ToolStripMenuItem("...");
            mi.Click += delegate
            {
                using (ColorDialog dialog = new ColorDialog { Color = SelectedColor })
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        TrackingColor?.Invoke(this, new ColorEventArgs(dialog.Color));
                        SelectedColor = dialog.Color;
                    }
            };
            return View(mi);
        }
    }
}
