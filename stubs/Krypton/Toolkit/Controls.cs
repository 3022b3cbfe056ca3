// Stand-in for the Krypton toolkit (controls), written from this project's callers: not the real
// library. Each control is the Windows Forms control it stands for, with the Krypton members the
// callers use.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    public class KryptonForm : Form
    {
        /// <summary>
        /// Stored only: nothing in this stub reads it, so the form keeps its system frame either
        /// way, while Krypton draws its own chrome when it is true.
        /// </summary>
        public bool AllowFormChrome { get; set; } = true;
        public PaletteDouble StateCommon { get; } = new PaletteDouble();
    }

    public class KryptonPanel : Panel, ISupportInitialize
    {
        public PaletteBackStyle PanelBackStyle { get; set; } = PaletteBackStyle.PanelClient;
        public PaletteBack StateCommon { get; } = new PaletteBack();
        public PaletteBack StateNormal { get; } = new PaletteBack();
        public PaletteBack StateDisabled { get; } = new PaletteBack();
        public IPalette Palette { get; set; }
        /// <summary>
        /// Stored only: the control is drawn by Windows Forms whatever the mode, while Krypton
        /// draws each control with the palette that the mode picks.
        /// </summary>
        public PaletteMode PaletteMode { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel() { Values = new LabelValues(this); AutoSize = true; }
        public LabelValues Values { get; private set; }
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
        public PaletteContent StateCommon { get; } = new PaletteContent();
        public PaletteContent StateNormal { get; } = new PaletteContent();
        public PaletteContent StateDisabled { get; } = new PaletteContent();
        public IPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }
    }

    public class KryptonWrapLabel : Label
    {
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
    }

    public class KryptonLinkLabel : LinkLabel
    {
        private EventHandler mLinkClicked;

        public KryptonLinkLabel() { Values = new LabelValues(this); AutoSize = true; }
        public LabelValues Values { get; private set; }
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
        public PaletteContent StateCommon { get; } = new PaletteContent();
        public IPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }

        public new KryptonLinkBehavior LinkBehavior
        {
            get { return (KryptonLinkBehavior)base.LinkBehavior; }
            set { base.LinkBehavior = (LinkBehavior)value; }
        }

        public new event EventHandler LinkClicked
        {
            add { mLinkClicked += value; }
            remove { mLinkClicked -= value; }
        }

        protected override void OnLinkClicked(LinkLabelLinkClickedEventArgs e)
        {
            base.OnLinkClicked(e);
            mLinkClicked?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>A push button whose click also runs its KryptonCommand.</summary>
    public partial class KryptonButton : Button
    {
        private KryptonCommand mCommand;

        public KryptonButton() { Values = new ButtonValues(this); }
        public ButtonValues Values { get; private set; }
        public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.Standalone;
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public PaletteTriple StatePressed { get; } = new PaletteTriple();
        public PaletteTriple StateTracking { get; } = new PaletteTriple();
        public IPalette Palette { get; set; }
        public PaletteMode PaletteMode { get; set; }

        /// <summary>The command the button runs; the button takes its enabled state and text.</summary>
        public KryptonCommand KryptonCommand
        {
            get { return mCommand; }
            set
            {
                if (mCommand != null) mCommand.PropertyChanged -= Command_PropertyChanged;
                mCommand = value;
                if (mCommand != null) mCommand.PropertyChanged += Command_PropertyChanged;
                Command_PropertyChanged(this, null);
            }
        }

        private void Command_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (mCommand == null) return;
            Enabled = mCommand.Enabled;
            if (!string.IsNullOrEmpty(mCommand.Text)) Text = mCommand.Text;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            mCommand?.PerformExecute();
        }
    }

    /// <summary>A button that opens its KryptonContextMenu when pressed.</summary>
    public class KryptonDropButton : KryptonButton
    {
        private PaletteRedirect mRedirector;

        public KryptonContextMenu KryptonContextMenu { get; set; }
        public bool Splitter { get; set; } = true;
        public VisualOrientation DropDownOrientation { get; set; } = VisualOrientation.Bottom;
        public VisualOrientation DropDownPosition { get; set; } = VisualOrientation.Bottom;

        public event EventHandler<ContextPositionMenuArgs> DropDown;

        protected PaletteRedirect Redirector
        {
            get { return mRedirector ?? (mRedirector = new PaletteRedirect(KryptonManager.CurrentGlobalPalette)); }
        }

        protected virtual void OnDropDown(ContextPositionMenuArgs e)
        {
            DropDown?.Invoke(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (KryptonContextMenu == null && DropDown == null)
                return;
            ContextPositionMenuArgs args = new ContextPositionMenuArgs(KryptonContextMenu,
                DropDownPosition == VisualOrientation.Left ? KryptonContextMenuPositionH.Before : KryptonContextMenuPositionH.Left,
                KryptonContextMenuPositionV.Below);
            OnDropDown(args);
            if (!args.Cancel && args.KryptonContextMenu != null)
                args.KryptonContextMenu.Show(this, RectangleToScreen(ClientRectangle), args.PositionH, args.PositionV);
        }
    }

    /// <summary>A button that keeps a selected colour and reports its changes.</summary>
    public class KryptonColorButton : KryptonButton
    {
        private Color mSelectedColor = Color.Red;

        public Color SelectedColor
        {
            get { return mSelectedColor; }
            set
            {
                if (mSelectedColor != value)
                {
                    mSelectedColor = value;
                    Invalidate();
                    SelectedColorChanged?.Invoke(this, new ColorEventArgs(value));
                }
            }
        }

        public ColorButtonStrings Strings { get; } = new ColorButtonStrings();
        public bool Splitter { get; set; } = true;
        public event EventHandler<ColorEventArgs> SelectedColorChanged;

        /// <summary>
        /// The system colour dialog opens straight away here. Krypton's colour button opens a
        /// drop-down menu of colours instead, with the dialog as one of its entries.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            using (ColorDialog dialog = new ColorDialog { Color = SelectedColor })
                if (dialog.ShowDialog(this) == DialogResult.OK)
                    SelectedColor = dialog.Color;
        }
    }

    /// <summary>A button that stays pressed: a check box shown as a button.</summary>
    public partial class KryptonCheckButton : CheckBox
    {
        public KryptonCheckButton() { Appearance = Appearance.Button; Values = new ButtonValues(this); }
        public ButtonValues Values { get; private set; }
        public ButtonStyle ButtonStyle { get; set; } = ButtonStyle.Standalone;
        public AutoSizeMode AutoSizeMode { get; set; }
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public PaletteTriple StatePressed { get; } = new PaletteTriple();
        public PaletteTriple StateTracking { get; } = new PaletteTriple();
        public PaletteTriple StateCheckedNormal { get; } = new PaletteTriple();
        public PaletteTriple StateCheckedPressed { get; } = new PaletteTriple();
        public PaletteTriple StateCheckedTracking { get; } = new PaletteTriple();
    }

    public class KryptonCheckBox : CheckBox
    {
        public KryptonCheckBox() { Values = new LabelValues(this); AutoSize = true; }
        public LabelValues Values { get; private set; }
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
    }

    public class KryptonRadioButton : RadioButton
    {
        public KryptonRadioButton() { Values = new LabelValues(this); AutoSize = true; }
        public LabelValues Values { get; private set; }
        public LabelStyle LabelStyle { get; set; } = LabelStyle.NormalControl;
    }

    public class KryptonTextBox : TextBox
    {
        public KryptonTextBox() { Controls.Add(ButtonSpecs.Strip); }

        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateActive { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public bool AlwaysActive { get; set; } = true;
        public InputControlStyle InputControlStyle { get; set; }
        public bool UseMnemonic { get; set; } = true;
        public ButtonSpecCollection ButtonSpecs { get; } = new ButtonSpecCollection();
    }

    public class KryptonRichTextBox : RichTextBox
    {
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
    }

    public class KryptonNumericUpDown : NumericUpDown
    {
        /// <summary>The text (Mono's second child) docks last: it fills what the arrows and the button strip leave.</summary>
        public KryptonNumericUpDown() { Controls.Add(ButtonSpecs.Strip); Controls[1].BringToFront(); }

        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateActive { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public bool AlwaysActive { get; set; } = true;
        public InputControlStyle InputControlStyle { get; set; }
        public ButtonSpecCollection ButtonSpecs { get; } = new ButtonSpecCollection();
        public NumericUpDown NumericUpDown { get { return this; } }

        /// <summary>Kept, but the box stays left-aligned: Mono shows no text in a right-aligned one.</summary>
        public new HorizontalAlignment TextAlign { get; set; }

        /// <summary>Kept, but the buttons stay on the right: Mono draws left ones over the text.</summary>
        public new LeftRightAlignment UpDownAlign { get; set; }
    }

    /// <summary>The states of a combo box: its box, its items and its drop-down back.</summary>
    public class PaletteComboBoxStates
    {
        public PaletteInputControlTriple ComboBox { get; } = new PaletteInputControlTriple();
        public PaletteTriple Item { get; } = new PaletteTriple();
        public PaletteBack DropBack { get; } = new PaletteBack();
    }

    public class PaletteInputControlTriple : PaletteTriple
    {
        public PaletteBorderStyle BorderStyle { get; set; } = PaletteBorderStyle.InputControlStandalone;
    }

    /// <summary>
    /// A combo box that keeps its selection and reports, while its list is open, the item the
    /// user moves to (Tracking).
    /// </summary>
    public class KryptonComboBox : ComboBox, ISupportInitialize
    {
        private bool mFixedActive;

        public class ComboBoxButtonSpecCollection : ButtonSpecCollection { }

        public KryptonComboBox() { Controls.Add(ButtonSpecs.Strip); }

        public PaletteComboBoxStates StateCommon { get; } = new PaletteComboBoxStates();
        public PaletteComboBoxStates StateNormal { get; } = new PaletteComboBoxStates();
        public PaletteComboBoxStates StateActive { get; } = new PaletteComboBoxStates();
        public PaletteComboBoxStates StateDisabled { get; } = new PaletteComboBoxStates();
        public ComboBox ComboBox { get { return this; } }
        public InputControlStyle InputControlStyle { get; set; }
        public ButtonStyle ItemStyle { get; set; } = ButtonStyle.ListItem;
        public ButtonStyle DropButtonStyle { get; set; } = ButtonStyle.InputControl;
        public PaletteBackStyle DropBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public bool AlwaysActive { get; set; } = true;
        public bool UseMnemonic { get; set; } = true;
        public bool AllowButtonSpecToolTips { get; set; }
        public ComboBoxButtonSpecCollection ButtonSpecs { get; } = new ComboBoxButtonSpecCollection();
        public KryptonTrackingController TrackingController { get; set; }
        public PaletteMode PaletteMode { get; set; }
        public int TrackingIndex { get; private set; } = -1;
        public bool Tracked { get { return TrackingIndex >= 0; } }
        public bool IsActive { get { return mFixedActive || Focused || AlwaysActive; } }

        public event EventHandler TrackMouseEnter;
        public event EventHandler TrackMouseLeave;
        public event EventHandler<TrackingEventArgs> Tracking;

        public void SetFixedState(bool active) { mFixedActive = active; }
        public void BeginInit() { }
        public void EndInit() { }

        private object mDataSource;

        /// <summary>The bound list; its items' members (DisplayMember) are read through each item's own type.</summary>
        public new object DataSource
        {
            get { return mDataSource; }
            set
            {
                mDataSource = value;
                base.DataSource = value is System.Collections.IList && !(value is ITypedList) && !(value is IBindingList) ? new ItemTypedList((System.Collections.IList)value) : value;
            }
        }

        /// <summary>A copy of a bound list that gives each member as a property read on the item itself.</summary>
        private class ItemTypedList : System.Collections.ArrayList, ITypedList
        {
            public ItemTypedList(System.Collections.IList items) : base(items) { }
            public string GetListName(PropertyDescriptor[] listAccessors) { return ""; }

            public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
            {
                PropertyDescriptorCollection members = new PropertyDescriptorCollection(null);
                foreach (object item in this)
                    if (item != null)
                        foreach (PropertyDescriptor p in TypeDescriptor.GetProperties(item))
                            if (members.Find(p.Name, false) == null) members.Add(new ItemProperty(p.Name));
                return members;
            }
        }

        private class ItemProperty : PropertyDescriptor
        {
            public ItemProperty(string name) : base(name, null) { }
            public override Type ComponentType { get { return typeof(object); } }
            public override Type PropertyType { get { return typeof(object); } }
            public override bool IsReadOnly { get { return true; } }
            public override bool CanResetValue(object component) { return false; }
            public override void ResetValue(object component) { }
            public override void SetValue(object component, object value) { }
            public override bool ShouldSerializeValue(object component) { return false; }

            public override object GetValue(object component)
            {
                PropertyDescriptor p = component == null ? null : TypeDescriptor.GetProperties(component).Find(Name, false);
                return p == null ? null : p.GetValue(component);
            }
        }

        protected override void OnMouseEnter(EventArgs e) { base.OnMouseEnter(e); TrackMouseEnter?.Invoke(this, e); }
        protected override void OnMouseLeave(EventArgs e) { base.OnMouseLeave(e); TrackMouseLeave?.Invoke(this, e); }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (DroppedDown)
            {
                TrackingIndex = SelectedIndex;
                Tracking?.Invoke(this, new TrackingEventArgs(true, SelectedIndex));
            }
            base.OnSelectedIndexChanged(e);
        }

        /// <summary>
        /// Items that a DropDown handler puts into an empty list show as well: the list, sized
        /// before the event, opens again once.
        /// </summary>
        protected override void OnDropDown(EventArgs e)
        {
            int count = Items.Count;
            base.OnDropDown(e);
            if (count == 0 && Items.Count > 0 && IsHandleCreated)
                BeginInvoke((MethodInvoker)delegate { DroppedDown = false; DroppedDown = true; });
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            if (TrackingIndex >= 0)
            {
                TrackingIndex = -1;
                Tracking?.Invoke(this, new TrackingEventArgs(false, -1));
            }
            base.OnDropDownClosed(e);
        }
    }

    /// <summary>A panel inside a group, a group box or a header group.</summary>
    public class KryptonGroupPanel : KryptonPanel
    {
        public KryptonGroupPanel() { Dock = DockStyle.Fill; }
    }

    public class KryptonGroupBox : GroupBox, ISupportInitialize
    {
        public KryptonGroupBox()
        {
            Values = new HeaderValues(this);
            Panel = new KryptonGroupPanel();
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; private set; }
        public HeaderValues Values { get; private set; }
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlGroupBox;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.GroupBorder;
        public LabelStyle CaptionStyle { get; set; } = LabelStyle.BoldPanel;
        public PaletteTriple StateCommon { get; } = new PaletteTriple();
        public PaletteTriple StateNormal { get; } = new PaletteTriple();
        public PaletteTriple StateDisabled { get; } = new PaletteTriple();
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Sized to its content: what the panel's content asks for, with the caption and border around it.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSize ? AroundContent(this, Panel, proposedSize) : base.GetPreferredSize(proposedSize);
        }

        /// <summary>What the panel's content asks for, with what the box puts around its display rectangle.</summary>
        internal static Size AroundContent(Control box, Control panel, Size proposedSize)
        {
            Size inner = panel.GetPreferredSize(proposedSize);
            Rectangle display = box.DisplayRectangle;
            return new Size(inner.Width + box.Width - display.Width, inner.Height + box.Height - display.Height);
        }

        /// <summary>The panel fills the box inside its caption and border at each size, also one set while its layout is suspended.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Panel.Bounds = DisplayRectangle;
        }
    }

    public class KryptonGroup : Panel, ISupportInitialize
    {
        public KryptonGroup()
        {
            Panel = new KryptonGroupPanel();
            Controls.Add(Panel);
        }

        public KryptonGroupPanel Panel { get; private set; }
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.ControlClient;
        public PaletteDouble StateCommon { get; } = new PaletteDouble();
        public PaletteDouble StateNormal { get; } = new PaletteDouble();
        public PaletteDouble StateDisabled { get; } = new PaletteDouble();
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Sized to its content: what the panel's content asks for, with the border around it.</summary>
        public override Size GetPreferredSize(Size proposedSize)
        {
            return AutoSize ? KryptonGroupBox.AroundContent(this, Panel, proposedSize) : base.GetPreferredSize(proposedSize);
        }

        /// <summary>The panel fills the group at each size, also one set while its layout is suspended.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            Panel.Bounds = DisplayRectangle;
        }
    }

    /// <summary>A header bar: heading and description text with its button specs.</summary>
    public class KryptonHeader : Label
    {
        public KryptonHeader()
        {
            Values = new HeaderValues(this);
            Controls.Add(ButtonSpecs.Strip);
        }

        public HeaderValues Values { get; private set; }
        public HeaderStyle HeaderStyle { get; set; } = HeaderStyle.Primary;
        public bool AllowButtonSpecToolTips { get; set; }
        public ButtonSpecCollection ButtonSpecs { get; } = new ButtonSpecCollection();
    }

    /// <summary>A group with a primary and a secondary header around its panel; it collapses to its header.</summary>
    public class KryptonHeaderGroup : Panel, ISupportInitialize
    {
        private readonly KryptonHeader mPrimary = new KryptonHeader { Dock = DockStyle.Top };
        private readonly KryptonHeader mSecondary = new KryptonHeader { Dock = DockStyle.Bottom, HeaderStyle = HeaderStyle.Secondary };
        private bool mCollapsed;
        private int mExpandedHeight;

        public KryptonHeaderGroup()
        {
            Panel = new KryptonGroupPanel();
            Controls.Add(Panel);
            Controls.Add(mPrimary);
            Controls.Add(mSecondary);
            ButtonSpecs.Inserted += delegate(object sender, TypedCollectionEventArgs<ButtonSpec> e)
            {
                if (e.Item is ButtonSpecHeaderGroup) e.Item.Click += ArrowButtonSpec_Click;
            };
        }

        /// <summary>An up or down arrow of the header group collapses or expands it (AutoCollapseArrow).</summary>
        private void ArrowButtonSpec_Click(object sender, EventArgs e)
        {
            PaletteButtonSpecStyle type = ((ButtonSpec)sender).Type;
            if (AutoCollapseArrow && (type == PaletteButtonSpecStyle.ArrowUp || type == PaletteButtonSpecStyle.ArrowDown))
                Collapsed = !Collapsed;
        }

        public KryptonGroupPanel Panel { get; private set; }
        public HeaderValues ValuesPrimary { get { return mPrimary.Values; } }
        public HeaderValues ValuesSecondary { get { return mSecondary.Values; } }
        public ButtonSpecCollection ButtonSpecs { get { return mPrimary.ButtonSpecs; } }
        public bool HeaderVisiblePrimary { get { return mPrimary.Visible; } set { mPrimary.Visible = value; } }
        public bool HeaderVisibleSecondary { get { return mSecondary.Visible; } set { mSecondary.Visible = value; } }
        public bool AutoCollapseArrow { get; set; } = true;
        public PaletteBackStyle GroupBackStyle { get; set; } = PaletteBackStyle.ControlClient;
        public PaletteBorderStyle GroupBorderStyle { get; set; } = PaletteBorderStyle.ControlClient;

        public bool Collapsed
        {
            get { return mCollapsed; }
            set
            {
                if (mCollapsed == value) return;
                mCollapsed = value;
                Panel.Visible = mSecondary.Visible = !value;
                if (value) { mExpandedHeight = Height; Height = mPrimary.Height; }
                else Height = mExpandedHeight;
                // The arrows point the way the group opens next: down while collapsed, up while expanded.
                if (AutoCollapseArrow)
                    foreach (ButtonSpec spec in ButtonSpecs)
                        if (spec is ButtonSpecHeaderGroup && (spec.Type == PaletteButtonSpecStyle.ArrowUp || spec.Type == PaletteButtonSpecStyle.ArrowDown))
                            spec.Type = value ? PaletteButtonSpecStyle.ArrowDown : PaletteButtonSpecStyle.ArrowUp;
            }
        }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>The headers and the panel take their places at each size, also one set while its layout is suspended.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            LayoutEngine.Layout(this, new LayoutEventArgs(this, "Bounds"));
        }
    }

    /// <summary>A line drawn along one edge of its parent.</summary>
    public class KryptonBorderEdge : Control
    {
        public KryptonBorderEdge() { Size = new Size(50, 1); }
        public PaletteBorderStyle BorderStyle { get; set; } = PaletteBorderStyle.ControlClient;
        public PaletteBorder StateCommon { get; } = new PaletteBorder();

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Color c = StateCommon.Color1.IsEmpty ? KryptonManager.CurrentGlobalPalette.GetBorderColor1(BorderStyle, PaletteState.Normal) : StateCommon.Color1;
            using (Brush b = new SolidBrush(c))
                e.Graphics.FillRectangle(b, ClientRectangle);
        }
    }

    /// <summary>A split container whose two panels are Krypton panels.</summary>
    public class KryptonSplitContainer : SplitContainer, ISupportInitialize
    {
        private readonly KryptonSplitterPanel mPanel1 = new KryptonSplitterPanel();
        private readonly KryptonSplitterPanel mPanel2 = new KryptonSplitterPanel();

        public KryptonSplitContainer()
        {
            base.Panel1.Controls.Add(mPanel1);
            base.Panel2.Controls.Add(mPanel2);
        }

        public new KryptonSplitterPanel Panel1 { get { return mPanel1; } }
        public new KryptonSplitterPanel Panel2 { get { return mPanel2; } }
        public PaletteBackStyle ContainerBackStyle { get; set; } = PaletteBackStyle.PanelClient;
        public SeparatorStyle SeparatorStyle { get; set; } = SeparatorStyle.LowProfile;
        public new void BeginInit() { }
        public new void EndInit() { }
    }

    public class KryptonSplitterPanel : KryptonGroupPanel
    {
    }

    /// <summary>A context menu item that shows a control.</summary>
    public class KryptonToolStripControlHost : KryptonContextMenuItemBase
    {
        private IContextMenuProvider mProvider;

        public KryptonToolStripControlHost(Control c) { Control = c; }
        public Control Control { get; private set; }
        public bool DrawBorder { get; set; } = true;
        public bool DrawBackground { get; set; } = true;

        /// <summary>Closes the menu that shows this item.</summary>
        public void Close() { mProvider?.Close(); }

        public override ViewBase GenerateView(IContextMenuProvider provider, object parent, ViewLayoutStack columns, bool standardStyle, bool imageColumn)
        {
            mProvider = provider;
            // The control keeps its own font (in the strip it would take the menu's) and, when auto
            // sized, grows to its contents as a form would grow it (the strip keeps its size).
            Control.Font = Control.Font;
            if (Control.AutoSize)
            {
                Size size = Control.GetPreferredSize(Size.Empty);
                Control.Size = new Size(Math.Max(size.Width, Control.Width), Math.Max(size.Height, Control.Height));
            }
            return View(new ToolStripControlHost(Control));
        }
    }

    /// <summary>An item of a list: its short and long text and image.</summary>
    public class KryptonListItem : Component
    {
        public KryptonListItem() { }
        public KryptonListItem(string shortText) { ShortText = shortText; }
        public string ShortText { get; set; }
        public string LongText { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
        public string GetShortText() { return ShortText; }
        public override string ToString() { return ShortText; }
    }

    /// <summary>Shows the wait cursor until disposed.</summary>
    public class WaitCursorSpan : IDisposable
    {
        private readonly Cursor mOld;

        public WaitCursorSpan()
        {
            mOld = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public void Dispose() { Cursor.Current = mOld; }
    }

    public class ContextPositionMenuArgs : CancelEventArgs
    {
        public ContextPositionMenuArgs(KryptonContextMenu menu, KryptonContextMenuPositionH h, KryptonContextMenuPositionV v)
        {
            KryptonContextMenu = menu; PositionH = h; PositionV = v;
        }

        public KryptonContextMenu KryptonContextMenu { get; set; }
        public KryptonContextMenuPositionH PositionH { get; set; }
        public KryptonContextMenuPositionV PositionV { get; set; }
    }

    public class ContextMenuArgs : CancelEventArgs
    {
        public ContextMenuArgs(KryptonContextMenu menu) { KryptonContextMenu = menu; }
        public KryptonContextMenu KryptonContextMenu { get; set; }
    }

    public class ColorEventArgs : EventArgs
    {
        public ColorEventArgs(Color color) { Color = color; }
        public Color Color { get; private set; }
    }

    public class TrackingEventArgs : EventArgs
    {
        public TrackingEventArgs(bool tracked, int index) { Tracked = tracked; Index = index; }
        public bool Tracked { get; private set; }
        public int Index { get; private set; }
    }

    public class ImageSelectEventArgs : EventArgs
    {
        public ImageSelectEventArgs(object imageList, int imageIndex) { ImageList = imageList; ImageIndex = imageIndex; }
        public object ImageList { get; private set; }
        public int ImageIndex { get; private set; }
    }

    [AttributeUsage(AttributeTargets.Property)]
    public class KryptonPersistAttribute : Attribute
    {
    }

    /// <summary>Stand-in for the Windows focus query: the handle of the control that has the focus.</summary>
    public static class PI
    {
        /// <summary>
        /// This searches only open forms, following their ActiveControl chains, so focus in any
        /// other window gives IntPtr.Zero here. The Windows call reports the focused window of the
        /// calling thread, whatever owns it.
        /// </summary>
        public static IntPtr GetFocus()
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.ContainsFocus) continue;
                Control c = form;
                while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null)
                    c = ((ContainerControl)c).ActiveControl;
                return c.Handle;
            }
            return IntPtr.Zero;
        }
    }
}
