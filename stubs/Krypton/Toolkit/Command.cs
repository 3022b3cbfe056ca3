// Stand-in for the Krypton toolkit (commands, button specs, image lists, tracking, popups),
// written from this project's callers: not the real library.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ComponentFactory.Krypton.Toolkit
{
    /// <summary>
    /// A command shared by buttons and menu items: they take its text, image, enabled and checked
    /// state, and run it (Execute) when clicked.
    /// </summary>
    public class KryptonCommand : Component, INotifyPropertyChanged
    {
        private bool mEnabled = true;
        private bool mChecked;
        private bool mMarked;
        private string mText = "";
        private string mExtraText = "";
        private string mTextLine1 = "";
        private string mTextLine2 = "";
        private Image mImageSmall;
        private Image mImageLarge;

        public event EventHandler Execute;
        public event PropertyChangedEventHandler PropertyChanged;

        public object Tag { get; set; }

        public bool Enabled { get { return mEnabled; } set { if (mEnabled != value) { mEnabled = value; OnPropertyChanged(new PropertyChangedEventArgs("Enabled")); } } }
        public bool Checked { get { return mChecked; } set { if (mChecked != value) { mChecked = value; OnPropertyChanged(new PropertyChangedEventArgs("Checked")); } } }
        public bool Marked { get { return mMarked; } set { if (mMarked != value) { mMarked = value; OnPropertyChanged(new PropertyChangedEventArgs("Marked")); } } }
        public string Text { get { return mText; } set { mText = value; OnPropertyChanged(new PropertyChangedEventArgs("Text")); } }
        public string ExtraText { get { return mExtraText; } set { mExtraText = value; OnPropertyChanged(new PropertyChangedEventArgs("ExtraText")); } }
        public string TextLine1 { get { return mTextLine1; } set { mTextLine1 = value; OnPropertyChanged(new PropertyChangedEventArgs("TextLine1")); } }
        public string TextLine2 { get { return mTextLine2; } set { mTextLine2 = value; OnPropertyChanged(new PropertyChangedEventArgs("TextLine2")); } }
        public Image ImageSmall { get { return mImageSmall; } set { mImageSmall = value; OnPropertyChanged(new PropertyChangedEventArgs("ImageSmall")); } }
        public Image ImageLarge { get { return mImageLarge; } set { mImageLarge = value; OnPropertyChanged(new PropertyChangedEventArgs("ImageLarge")); } }

        /// <summary>Runs the command, when it is enabled.</summary>
        public void PerformExecute()
        {
            if (Enabled)
                OnExecute(EventArgs.Empty);
        }

        protected virtual void OnExecute(EventArgs e) { Execute?.Invoke(this, e); }
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) { PropertyChanged?.Invoke(this, e); }
    }

    /// <summary>A button that a control shows on its header or edge.</summary>
    public abstract class ButtonSpec : Component
    {
        public string UniqueName { get; set; } = Guid.NewGuid().ToString();
        public string Text { get; set; }
        public string ToolTipBody { get; set; }
        public Image Image { get; set; }
        private bool mVisible = true;
        /// <summary>Whether the button shows; the strip that shows it follows a change.</summary>
        public bool Visible { get { return mVisible; } set { if (mVisible != value) { mVisible = value; VisibleChanged?.Invoke(this, EventArgs.Empty); } } }
        internal event EventHandler VisibleChanged;
        public ButtonEnabled Enabled { get; set; } = ButtonEnabled.Container;
        public PaletteButtonSpecStyle Type { get; set; }
        public PaletteButtonStyle Style { get; set; } = PaletteButtonStyle.Inherit;
        public PaletteRelativeEdgeAlign Edge { get; set; } = PaletteRelativeEdgeAlign.Inherit;
        public PaletteButtonOrientation Orientation { get; set; } = PaletteButtonOrientation.Inherit;
        public ContextMenuStrip ContextMenuStrip { get; set; }
        public KryptonContextMenu KryptonContextMenu { get; set; }
        public KryptonCommand KryptonCommand { get; set; }
        public object Owner { get; set; }
        public event EventHandler Click;

        /// <summary>Clicks the button spec: raises Click, runs its command and opens its menu.</summary>
        public void PerformClick()
        {
            if (Enabled == ButtonEnabled.False) return;
            Click?.Invoke(this, EventArgs.Empty);
            KryptonCommand?.PerformExecute();
            if (KryptonContextMenu != null) KryptonContextMenu.Show(Owner as Control ?? Form.ActiveForm);
            else if (ContextMenuStrip != null) ContextMenuStrip.Show(Control.MousePosition);
        }
    }

    public class ButtonSpecAny : ButtonSpec
    {
    }

    public class ButtonSpecHeaderGroup : ButtonSpec
    {
    }

    /// <summary>The button specs of a control; its Strip shows them as buttons.</summary>
    public class ButtonSpecCollection : TypedCollection<ButtonSpec>
    {
        private FlowLayoutPanel mStrip;

        /// <summary>A strip with a button for each visible spec; a click clicks the spec.</summary>
        public Control Strip
        {
            get
            {
                if (mStrip == null)
                {
                    mStrip = new FlowLayoutPanel { AutoSize = true, WrapContents = false, Dock = DockStyle.Right, Margin = new Padding(0) };
                    ShowButtons();
                }
                return mStrip;
            }
        }

        protected override void OnInserted(TypedCollectionEventArgs<ButtonSpec> e) { base.OnInserted(e); e.Item.VisibleChanged += SpecVisibleChanged; ShowButtons(); }
        protected override void OnRemoved(TypedCollectionEventArgs<ButtonSpec> e) { base.OnRemoved(e); e.Item.VisibleChanged -= SpecVisibleChanged; ShowButtons(); }
        protected override void OnClearing(EventArgs e) { foreach (ButtonSpec spec in this) spec.VisibleChanged -= SpecVisibleChanged; base.OnClearing(e); }
        private void SpecVisibleChanged(object sender, EventArgs e) { ShowButtons(); }
        protected override void OnCleared(EventArgs e) { base.OnCleared(e); ShowButtons(); }

        private void ShowButtons()
        {
            if (mStrip == null) return;
            mStrip.Controls.Clear();
            foreach (ButtonSpec spec in this)
            {
                if (!spec.Visible) continue;
                ButtonSpec s = spec;
                if (s.Owner == null) s.Owner = mStrip;
                Button b = new Button { Size = new Size(24, 22), Margin = new Padding(1), Image = s.Image, Text = s.Image != null ? "" : s.Text ?? Glyph(s.Type), Enabled = s.Enabled != ButtonEnabled.False };
                // In a number box a button takes the box's height and leaves the value its room beside the arrows;
                // the padding gives back the 4 px Mono cuts off each side of a button's text, so the glyph shows.
                if (mStrip.Parent is UpDownBase) { b.Size = new Size(14, mStrip.Parent.ClientSize.Height); b.Margin = new Padding(0); b.Padding = new Padding(-4); }
                b.Click += delegate { s.PerformClick(); ShowButtons(); };
                mStrip.Controls.Add(b);
            }
            mStrip.Visible = mStrip.Controls.Count > 0;
        }

        private static string Glyph(PaletteButtonSpecStyle type)
        {
            switch (type)
            {
                case PaletteButtonSpecStyle.ArrowUp: return "\u25B2";
                case PaletteButtonSpecStyle.ArrowDown: return "\u25BC";
                case PaletteButtonSpecStyle.ArrowLeft: return "\u25C0";
                case PaletteButtonSpecStyle.ArrowRight: return "\u25B6";
                case PaletteButtonSpecStyle.Close: return "\u00D7";
                default: return "\u25BE";
            }
        }
    }

    /// <summary>A list of images: Images reads them, ImageSize and ColorDepth set their format.</summary>
    public interface IImageList
    {
        KryptonImageCollection Images { get; }
        Size ImageSize { get; set; }
        ColorDepth ColorDepth { get; set; }
        event EventHandler FormatChanged;
    }

    /// <summary>The images of an image list, read by index.</summary>
    public class KryptonImageCollection
    {
        private readonly KryptonBaseImageList mList;
        internal KryptonImageCollection(KryptonBaseImageList list) { mList = list; }
        public int Count { get { return mList.ImageCount; } }
        public Image this[int index] { get { return mList.ImageAt(index); } }
    }

    /// <summary>An image list whose images a derived class makes on request.</summary>
    public abstract class KryptonBaseImageList : Component, IImageList
    {
        private KryptonImageCollection mImages;

        public event EventHandler FormatChanged;

        public KryptonImageCollection Images { get { return mImages ?? (mImages = new KryptonImageCollection(this)); } }
        public Size ImageSize { get { return GetCoreImageSize(); } set { SetCoreImageSize(value); } }
        public ColorDepth ColorDepth { get { return GetCoreColorDepth(); } set { SetCoreColorDepth(value); } }
        /// <summary>The time (seconds) of the animation frame the images show.</summary>
        public decimal Time { get; set; }

        /// <summary>Whether the images are animation frames (taken at Time).</summary>
        public bool Animated { get; set; }
        public virtual bool CanAnimate { get { return false; } }
        public virtual decimal PreferedFrameRate { get { return 25m; } }
        public virtual decimal PreferedDuration { get { return 0m; } }

        internal int ImageCount { get { return Count; } }
        internal Image ImageAt(int index) { return this[index]; }

        protected abstract int Count { get; }
        protected abstract Image this[int index] { get; set; }
        protected abstract ColorDepth GetCoreColorDepth();
        protected abstract void SetCoreColorDepth(ColorDepth colorDepth);
        protected abstract Size GetCoreImageSize();
        protected abstract void SetCoreImageSize(Size size);

        /// <summary>Raised when the images change.</summary>
        public event EventHandler ImageChanged;

        protected virtual void OnFormatChanged(EventArgs e) { FormatChanged?.Invoke(this, e); }
        protected virtual void OnImageChanged(EventArgs e) { ImageChanged?.Invoke(this, e); }
    }

    /// <summary>
    /// Brackets a tracking (a live preview while the user moves over choices): opened on the
    /// first tracked choice, closed when the choice is taken or abandoned.
    /// </summary>
    public class KryptonTrackingController : Component
    {
        private static KryptonTrackingController mActive;

        public KryptonTrackingController() { }
        public KryptonTrackingController(IContainer container) { container.Add(this); }

        /// <summary>Opens the tracking of this controller, closing any other one first.</summary>
        public void OpenTracking()
        {
            if (mActive == this) return;
            CancelTracking();
            mActive = this;
            OnOpeningTracking(EventArgs.Empty);
        }

        /// <summary>Closes the tracking of this controller.</summary>
        public void AbortTracking()
        {
            if (mActive != this) return;
            mActive = null;
            OnClosingTracking(EventArgs.Empty);
        }

        /// <summary>Closes whatever tracking is open.</summary>
        public static void CancelTracking()
        {
            if (mActive != null) mActive.AbortTracking();
        }

        protected virtual void OnOpeningTracking(EventArgs e) { }
        protected virtual void OnClosingTracking(EventArgs e) { }
    }

    /// <summary>A borderless popup window.</summary>
    public class VisualPopup : Form
    {
        public VisualPopup()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
        }

        /// <summary>Lays the popup out again after its content changed.</summary>
        public void ReLayout() { PerformLayout(); Invalidate(); }

        /// <summary>Shows the popup over the given screen rectangle.</summary>
        public void Show(Rectangle screenRect)
        {
            Bounds = screenRect;
            Show();
        }
    }

    /// <summary>The texts and image a view shows.</summary>
    public interface IContentValues
    {
        Image GetImage(PaletteState state);
        Color GetImageTransparentColor(PaletteState state);
        string GetShortText();
        string GetLongText();
    }

    /// <summary>Fixed texts and one image of an image list.</summary>
    public class FixedContentValue : IContentValues
    {
        public FixedContentValue(string shortText, string longText, IImageList imageList, int imageIndex)
        {
            ShortText = shortText; LongText = longText; KryptonImageList = imageList; ImageIndex = imageIndex;
        }

        public string ShortText { get; set; }
        public string LongText { get; set; }
        public IImageList KryptonImageList { get; set; }
        public int ImageIndex { get; set; }

        public Image GetImage(PaletteState state)
        {
            return KryptonImageList != null && ImageIndex >= 0 && ImageIndex < KryptonImageList.Images.Count ? KryptonImageList.Images[ImageIndex] : null;
        }

        public Color GetImageTransparentColor(PaletteState state) { return Color.Empty; }
        public string GetShortText() { return ShortText; }
        public string GetLongText() { return LongText; }
    }

    /// <summary>Passes on the values of whichever content is set on it.</summary>
    public class PassContentValue : IContentValues
    {
        public IContentValues ContentValue { get; set; }
        public Image GetImage(PaletteState state) { return ContentValue?.GetImage(state); }
        public Color GetImageTransparentColor(PaletteState state) { return ContentValue == null ? Color.Empty : ContentValue.GetImageTransparentColor(state); }
        public string GetShortText() { return ContentValue?.GetShortText(); }
        public string GetLongText() { return ContentValue?.GetLongText(); }
    }

    /// <summary>A popup that shows a content (its image and texts) as a large tool tip.</summary>
    public partial class VisualPopupBetterToolTip : VisualPopup
    {
        public enum CloseReasonMode { None, CloseOnAny, PopupLost }

        private readonly PaletteRedirect mRedirector;
        private readonly IContentValues mContent;

        protected VisualPopupBetterToolTip(PaletteRedirect redirector, IRenderer renderer, IContentValues content)
        {
            mRedirector = redirector;
            mContent = content;
        }

        public CloseReasonMode CloseReason { get; set; }

        public static VisualPopupBetterToolTip CreateToolTip(PaletteRedirect redirector, IRenderer renderer, IContentValues content)
        {
            return new VisualPopupBetterToolTip(redirector, renderer, content);
        }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (CloseReason != CloseReasonMode.None) Close();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.Clear(mRedirector.GetBackColor1(PaletteBackStyle.ControlToolTip, PaletteState.Normal));
            Rectangle r = new Rectangle(Padding.Left, Padding.Top, ClientSize.Width - Padding.Horizontal, ClientSize.Height - Padding.Vertical);
            Image image = mContent?.GetImage(PaletteState.Normal);
            if (image != null) e.Graphics.DrawImage(image, r);
            string text = mContent?.GetShortText();
            if (!string.IsNullOrEmpty(text))
                TextRenderer.DrawText(e.Graphics, text, Font, r, mRedirector.GetContentShortTextColor1(PaletteContentStyle.LabelToolTip, PaletteState.Normal), TextFormatFlags.Bottom | TextFormatFlags.HorizontalCenter);
        }
    }
}
