/*
 * Shows an image from an IImageValueProvider in a Krypton tooltip-style popup placed beside a
 * bounds control, or beside the active form when no bounds control is set. OpenPreview hands the
 * provider to the single-value image list. It then either restarts the delay timer or, when one
 * provider replaces another, opens at once. The timer tick and that immediate path both reach
 * UpdatePreview, which builds the palette redirect, popup and animator on demand. The form hosting
 * BoundsControl is watched, so moving or resizing it repositions the popup. ClosePreview tears all
 * of that down, and the Disposed handler closes the preview and releases the image list.
 */
namespace melveLia.Heroglyph.UI.Components
{
    using ComponentFactory.Krypton.Toolkit;
    using melveLia.UI.Picture;
    using melveLiaIntuiUiV1;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class PreviewComponent : System.ComponentModel.Component, IWindowManagerRef
    {
        /// <summary>
        /// Created together with the popup in UpdatePreview and disposed in ClosePreview; it
        /// animates the image list shown in the popup.
        /// </summary>
        private ToolTipImageAnimator PreviewImageAnimator;
        private VisualPopupBetterToolTip PreviewVisualPopup;
        /// <summary>
        /// Points at the global Krypton palette while a popup exists; ClosePreview clears its
        /// target.
        /// </summary>
        private PaletteRedirect PreviewRedirector;
        /// <summary>
        /// One content holder is handed to every popup this component creates; UpdatePreview swaps
        /// its value and ClosePreview resets it to null, so the holder object lives as long as the
        /// component.
        /// </summary>
        private PassContentValue PreviewPassContentValue = new PassContentValue();
        /// <summary>
        /// Set by the Disposed handler; from then on UpdatePreview builds nothing, so a later timer
        /// tick or call cannot create a popup for a disposed component.
        /// </summary>
        private bool InnerDisposing;
        private WindowManager mWindowManager;
        private WindowManagerComponent mWindowManagerComponent;
        private Control mBoundsControl;
        private KryptonContextMenuPositionH mHorizontalPreviewPosition = KryptonContextMenuPositionH.After;
        private KryptonContextMenuPositionV mVerticalPreviewPosition = KryptonContextMenuPositionV.Top;
        /// <summary>
        /// Form found by UpdateSpyForm whose LocationChanged and SizeChanged events keep the popup
        /// in place; assign it through SpyForm so the handlers move with it.
        /// </summary>
        private Form mSpyForm;
        private System.ComponentModel.IContainer components;
        private KryptonSingleValueImageList previewImageList;
        /// <summary>
        /// Delays the first opening; its Tick handler opens the preview at image index 0.
        /// </summary>
        private Timer openDelayTimer;

        public PreviewComponent()
        {
            this.InitializeComponent();
            this.Init();
            this.Disposed += new EventHandler(this.PreviewComponent_Disposed);
        }

        public PreviewComponent(System.ComponentModel.IContainer container)
        {
            // Registers with the container before the designer-created parts exist, so disposing
            // the container also disposes this component.
            container.Add(this);
            this.InitializeComponent();
            this.Init();
            this.Disposed += new EventHandler(this.PreviewComponent_Disposed);
        }

        private void Init()
        {
            this.Previewing = false;
        }

        /// <summary>
        /// InnerDisposing is set before ClosePreview so that no later UpdatePreview can rebuild a
        /// popup. The bounds control and spy form are cleared so no form event handlers keep
        /// pointing at this component.
        /// </summary>
        private void PreviewComponent_Disposed(object sender, EventArgs e)
        {
            this.InnerDisposing = true;
            this.ClosePreview();
            this.ImageList.Provider = null;
            this.BoundsControl = null;
            this.SpyForm = null;
            this.ImageList.Dispose();
        }

        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mWindowManager; }
            set { this.mWindowManager = value; }
        }

        public WindowManagerComponent WindowManagerComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mWindowManagerComponent; }
            // Unregisters from the previous component before registering with the new one, so only
            // the currently referenced component lists this one; assigning null just unregisters.
            set
            {
                if (this.mWindowManagerComponent != null)
                {
                    this.mWindowManagerComponent.Remove(this);
                }
                this.mWindowManagerComponent = value;
                if (this.mWindowManagerComponent != null)
                {
                    this.mWindowManagerComponent.Add(this);
                }
            }
        }

        [Category("Layout"), Description("Horizontal Preview Position"), DefaultValue(typeof(KryptonContextMenuPositionH), "After")]
        public KryptonContextMenuPositionH HorizontalPreviewPosition
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mHorizontalPreviewPosition; }
            set { this.mHorizontalPreviewPosition = value; }
        }

        [Category("Layout"), DefaultValue(typeof(Control), "null"), Browsable(true)]
        public Control BoundsControl
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mBoundsControl; }
            // Unhooks the old spy form first, then UpdateSpyForm watches the form of the new
            // control; assigning the same control again does nothing.
            set
            {
                if (!object.ReferenceEquals(this.mBoundsControl, value))
                {
                    this.SpyForm = null;
                    this.mBoundsControl = value;
                    this.UpdateSpyForm();
                }
            }
        }

        [Category("Layout"), Description("Vertival Preview Position"), DefaultValue(typeof(KryptonContextMenuPositionV), "Top")]
        public KryptonContextMenuPositionV VerticalPreviewPosition
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mVerticalPreviewPosition; }
            set { this.mVerticalPreviewPosition = value; }
        }

        [Category("Layout"), Browsable(true), DefaultValue(typeof(Size), "160;100")]
        public Size ImageSize
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.ImageList.MaximalImageSize; }
            // Writes straight into the image list's maximal size, which the designer also sets to
            // 160 by 100 at creation.
            set { this.ImageList.MaximalImageSize = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ImageDecoraterCollection Decoraters
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.ImageList.Decoraters; }
        }

        /// <summary>
        /// Set by OpenProjectPreview before each project preview is opened.
        /// </summary>
        private bool Animated
        {
            get { return this.ImageList.Animated; }
            set { this.ImageList.Animated = value; }
        }

        private Form SpyForm
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mSpyForm; }
            // Moves the location and size handlers from the old form to the new one; assigning
            // null only unhooks them.
            set
            {
                if (!object.ReferenceEquals(this.mSpyForm, value))
                {
                    if (this.mSpyForm != null)
                    {
                        this.mSpyForm.LocationChanged -= new EventHandler(this.mSpyForm_LocationChanged);
                        this.mSpyForm.SizeChanged -= new EventHandler(this.mSpyForm_SizeChanged);
                    }
                    this.mSpyForm = value;
                    if (this.mSpyForm != null)
                    {
                        this.mSpyForm.LocationChanged += new EventHandler(this.mSpyForm_LocationChanged);
                        this.mSpyForm.SizeChanged += new EventHandler(this.mSpyForm_SizeChanged);
                    }
                }
            }
        }

        private void mSpyForm_SizeChanged(object sender, EventArgs e)
        {
            this.UpdatePreviewPosition();
        }

        private void mSpyForm_LocationChanged(object sender, EventArgs e)
        {
            this.UpdatePreviewPosition();
        }

        [Category("Draw"), Browsable(true), DefaultValue(typeof(IRenderer), "null"), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IRenderer Renderer
        {
            // Read from the current global palette on each access, so a palette change applies to
            // the next popup; UpdatePreview builds nothing while this is null.
            [System.Diagnostics.DebuggerStepThrough]
            get { return KryptonManager.CurrentGlobalPalette.GetRenderer(); }
        }

        /// <summary>
        /// UpdatePreview treats false as the signal to throw away any old popup and build a new
        /// one.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Previewing { get; set; }

        private KryptonSingleValueImageList ImageList
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.previewImageList; }
        }

        /// <summary>
        /// Does nothing without a popup; otherwise it recomputes the bounds from the current bounds
        /// control or active form.
        /// </summary>
        public void UpdatePreviewPosition()
        {
            if (this.PreviewVisualPopup != null)
            {
                this.PreviewVisualPopup.Bounds = this.PreviewDisplayRectangle();
            }
        }

        /// <summary>
        /// Steps run in this order. First, any pending delayed open is stopped so it cannot reopen
        /// the preview. Next, Closed is unhooked before the popup is disposed so that handler
        /// doesn't run for this disposal. Then the animator and redirect are dropped. The image
        /// list and its provider are kept for a later open.
        /// </summary>
        public void ClosePreview()
        {
            this.StopDelayOpenPreview();
            this.Previewing = false;
            if (this.PreviewVisualPopup != null)
            {
                this.PreviewVisualPopup.Closed -= new EventHandler(this.PreviewVisualPopup_Closed);
                this.PreviewVisualPopup.Dispose();
                this.PreviewVisualPopup = null;
            }
            if (this.PreviewImageAnimator != null)
            {
                this.PreviewImageAnimator.Dispose();
                this.PreviewImageAnimator = null;
            }
            if (this.PreviewRedirector != null)
            {
                this.PreviewRedirector.Target = null;
                this.PreviewRedirector = null;
            }
            this.PreviewPassContentValue.ContentValue = null;
        }

        /// <summary>
        /// With no previous provider, or the same provider again, the delay timer is restarted.
        /// When a different provider replaces an existing one, the preview opens immediately at
        /// index 0. A null provider clears the image list's provider and closes the preview. In
        /// every case the spy form is refreshed afterwards, since the bounds control's parent chain
        /// may have changed.
        /// </summary>
        public void OpenPreview(IImageValueProvider provider, bool disposeProvider)
        {
            bool waitToOpen = true;
            if (!object.ReferenceEquals(this.ImageList.Provider, provider) && this.ImageList.Provider != null)
            {
                waitToOpen = false;
            }
            this.ImageList.Provider = provider;
            this.ImageList.DisposeProvider = disposeProvider;
            if (provider != null)
            {
                if (waitToOpen)
                {
                    this.StartDelayOpenPreview();
                }
                else
                {
                    this.OpenPreview(0);
                }
            }
            else
            {
                this.ClosePreview();
            }
            this.UpdateSpyForm();
        }

        /// <summary>
        /// With no window manager or an empty name, the preview closes. The value provider is
        /// passed with disposeProvider true so the image list owns it, while the project image
        /// provider used to create it is disposed in the finally block even if creation throws. If
        /// ProjectImageProvider returns null, the current preview is left as it is.
        /// </summary>
        public void OpenProjectPreview(string projectFileName, bool animated)
        {
            this.Animated = animated;
            if (this.WindowManager != null && !string.IsNullOrEmpty(projectFileName)) //file name is not empty
            {
                IImageProvider provider = this.WindowManager.ProjectImageProvider();
                if (provider != null)
                {
                    try
                    {
                        IImageValueProvider value_Provider = provider.ImageValueProviderFromName(projectFileName);
                        this.OpenPreview(value_Provider, true);
                    }
                    finally
                    {
                        provider.Dispose();
                    }
                }
            }
            else
            {
                this.ClosePreview();
            }
        }

        /// <summary>
        /// Climbs to the topmost ancestor of BoundsControl and asks it for its form; if that
        /// ancestor isn't a form, FindForm gives null and no form is watched.
        /// </summary>
        public void UpdateSpyForm()
        {
            if (this.mBoundsControl != null)
            {
                Control control = this.mBoundsControl;
                while (control.Parent != null)
                {
                    control = control.Parent;
                }
                this.SpyForm = control.FindForm();
            }
            else
            {
                this.SpyForm = null;
            }
        }

        /// <summary>
        /// Starts from the client area of BoundsControl in screen coordinates, falling back to the
        /// active form; with neither, the area is empty. When a popup exists, it turns that area
        /// into its own bounds using the horizontal and vertical positions.
        /// </summary>
        private Rectangle PreviewDisplayRectangle()
        {
            Rectangle rect = Rectangle.Empty;
            Control parent = this.BoundsControl;
            if ((this.BoundsControl == null) && (Form.ActiveForm != null))
            {
                parent = Form.ActiveForm;
            }
            if (parent != null)
            {
                rect = parent.RectangleToScreen(parent.ClientRectangle);
            }
            if (this.PreviewVisualPopup != null)
            {
                rect = this.PreviewVisualPopup.DisplayRectangle(rect, this.HorizontalPreviewPosition, this.VerticalPreviewPosition, true, true);
            }
            return rect;
        }

        /// <summary>
        /// When Previewing is false, any popup left behind, such as one that closed by itself, is
        /// disposed first so a fresh one is built; while previewing, the existing popup is relaid
        /// out with the new content. The redirect, popup and animator are created in that order
        /// because the popup needs the redirect and the animator needs the popup.
        /// </summary>
        private void UpdatePreview(FixedContentValue content)
        {
            if (!this.Previewing)
            {
                this.ClosePreview();
            }
            if (!this.InnerDisposing)
            {
                if (this.Renderer != null)
                {
                    this.PreviewPassContentValue.ContentValue = content;
                    if (this.PreviewRedirector == null)
                    {
                        this.PreviewRedirector = new PaletteRedirect();
                        this.PreviewRedirector.Target = KryptonManager.CurrentGlobalPalette;
                    }
                    if (this.PreviewVisualPopup == null)
                    {
                        this.PreviewVisualPopup = VisualPopupBetterToolTip.CreateToolTip(this.PreviewRedirector, this.Renderer, this.PreviewPassContentValue);
                        this.PreviewVisualPopup.Padding = new Padding(10);
                        this.PreviewVisualPopup.CloseReason = VisualPopupBetterToolTip.CloseReasonMode.None;
                        this.PreviewVisualPopup.Closed += new EventHandler(this.PreviewVisualPopup_Closed);
                        this.PreviewVisualPopup.Show(this.PreviewDisplayRectangle());
                        if (this.PreviewImageAnimator == null)
                        {
                            this.PreviewImageAnimator = new ToolTipImageAnimator(this.PreviewVisualPopup);
                        }
                    }
                    else
                    {
                        this.PreviewVisualPopup.ReLayout();
                    }
                    // The animator is pointed at the new content's image list on each update and
                    // started only after the popup has been positioned.
                    if ((this.PreviewImageAnimator != null) && (content != null))
                    {
                        this.PreviewImageAnimator.ImageList = content.KryptonImageList;
                    }
                    this.UpdatePreviewPosition();
                    this.Previewing = true;
                    if (this.PreviewImageAnimator != null)
                    {
                        this.PreviewImageAnimator.Start();
                    }
                }
            }
        }

        private void OpenPreview(int imageIndex)
        {
            // Wraps the shared image list with empty texts at the given index; both opening paths
            // pass 0.
            this.UpdatePreview(new FixedContentValue(string.Empty, string.Empty, this.ImageList, imageIndex));
        }

        private void StopDelayOpenPreview()
        {
            this.openDelayTimer.Stop();
        }

        private void StartDelayOpenPreview()
        {
            // Stopping before starting restarts the countdown, so repeated calls push the opening
            // back rather than letting an earlier start fire.
            this.openDelayTimer.Stop();
            this.openDelayTimer.Start();
        }

        /// <summary>
        /// Raised when the popup closes by itself; clearing Previewing makes the next UpdatePreview
        /// dispose this popup and build a new one.
        /// </summary>
        private void PreviewVisualPopup_Closed(object sender, EventArgs e)
        {
            if (this.Previewing)
            {
                this.Previewing = false;
            }
        }

        /// <summary>
        /// The timer is stopped here so the delay fires once; the next StartDelayOpenPreview
        /// restarts it.
        /// </summary>
        private void openDelayTimer_Tick(object sender, EventArgs e)
        {
            this.StopDelayOpenPreview();
            this.OpenPreview(0);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.previewImageList = new melveLia.UI.Picture.KryptonSingleValueImageList(this.components);
            this.openDelayTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // previewImageList
            // 
            this.previewImageList.Animated = true;
            this.previewImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.previewImageList.ImageSize = new System.Drawing.Size(160, 100);
            this.previewImageList.MaximalImageSize = new System.Drawing.Size(160, 100);
            this.previewImageList.Provider = null;
            this.previewImageList.Time = new decimal(new int[] {
                0,
                0,
                0,
                0});
            // 
            // openDelayTimer
            // 
            this.openDelayTimer.Tick += new System.EventHandler(this.openDelayTimer_Tick);

        }

        #endregion

    }


}
