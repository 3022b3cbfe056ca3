using ComponentFactory.Krypton.Toolkit;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace melveLia.Heroglyph.UI.Components
{

	/// <summary>
	/// <see cref="ToolTipPreviewComponent"/>.
	/// </summary>
	public class ToolTipPreviewComponent
		: System.ComponentModel.Component, IWindowManagerRef
	{
		#region Variables
		private System.ComponentModel.IContainer components;
		private PassContentValue PreviewPassContentValue = new PassContentValue();
		private bool InnerDisposing;
		private bool mEnabled = true;
		private KryptonContextMenuPositionH mHorizontalPosition = KryptonContextMenuPositionH.After;
		private KryptonContextMenuPositionV mVerticalPosition = KryptonContextMenuPositionV.Top;
		private ToolTipImageAnimator PreviewImageAnimator;
		private ComponentFactory.Krypton.Toolkit.VisualPopupBetterToolTip PreviewVisualPopup;
		private ComponentFactory.Krypton.Toolkit.PaletteRedirect PreviewRedirector;
		private ComponentFactory.Krypton.Toolkit.IRenderer mRenderer;
		private Rectangle mScreenRectangle;
		private WindowManager mWindowManager;
		private WindowManagerComponent mWindowManagerComponent;
		#endregion

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the ToolTipPreviewComponent class.
		/// </summary>
		public ToolTipPreviewComponent()
		{
			InitializeComponent();
			Disposed += ToolTipPreviewComponent_Disposed;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ToolTipPreviewComponent"/> class.
		/// </summary>
		/// <param name="container"><see cref="IContainer" />. </param>
		public ToolTipPreviewComponent(System.ComponentModel.IContainer container)
		{
			container.Add(this);
			InitializeComponent();
			Disposed += ToolTipPreviewComponent_Disposed;
		}
		void ToolTipPreviewComponent_Disposed(object sender, EventArgs e)
		{
			// This flag stops UpdatePreview from opening a new popup from inside the dispose path.
			InnerDisposing = true;
			// The handler unhooks itself so it runs only once for this component.
			Disposed -= ToolTipPreviewComponent_Disposed;
			ClosePreview();
			// Setting this through the property removes the component from the linked
			// WindowManagerComponent.
			this.WindowManagerComponent = null;
		}
		#endregion

		#region Override
		/// <summary>
		/// Initializes the component.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Releases the unmanaged resources used by the <see cref="T:System.ComponentModel.Component" /> and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing">If true, releases both managed and unmanaged resources; otherwise,
		/// releases only unmanaged resources.</param>
		protected override void Dispose(bool disposing)
		{
			if ((disposing) && (this.components != null))
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Public
		/// <summary>
		/// Gets or sets the enabled.
		/// </summary>
		/// <value>The enabled.</value>
		[Browsable(true),
		DefaultValue(typeof(bool), "true"),
		Category("Behavior")]
		public bool Enabled {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mEnabled; }
			set { this.mEnabled = value; }
		}

		/// <summary>
		/// Gets the renderer.
		/// </summary>
		/// <value>The renderer.</value>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ComponentFactory.Krypton.Toolkit.IRenderer Renderer {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mRenderer; }
			private set { this.mRenderer = value; }
		}

		/// <summary>
		/// Gets or sets the horizontal position.
		/// </summary>
		/// <value>The horizontal position.</value>
		[Browsable(true),
		DefaultValue(typeof(KryptonContextMenuPositionH), "After"),
		Category("Behavior")]
		public KryptonContextMenuPositionH HorizontalPosition {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mHorizontalPosition; }
			set { this.mHorizontalPosition = value; }
		}

		/// <summary>
		/// Gets or sets the vertical position.
		/// </summary>
		/// <value>The vertical position.</value>
		[Browsable(true),
		DefaultValue(typeof(KryptonContextMenuPositionV), "Top"),
		Category("Behavior")]
		public KryptonContextMenuPositionV VerticalPosition {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mVerticalPosition; }
			set { this.mVerticalPosition = value; }
		}

		/// <summary>
		/// Gets the screen rectangle.
		/// </summary>
		/// <value>The screen rectangle.</value>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Rectangle ScreenRectangle {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mScreenRectangle; }
			private set { this.mScreenRectangle = value; }
		}

		/// <summary>
		/// Gets or sets the window manager.
		/// </summary>
		/// <value>The window manager.</value>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public WindowManager WindowManager {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mWindowManager; }
			set {
				this.mWindowManager = value;
			}
		}

		/// <summary>
		/// Gets or sets the linked <see cref="WindowManagerComponent"/>.
		/// </summary>
		[Category("Linking")]
		public WindowManagerComponent WindowManagerComponent {
			[System.Diagnostics.DebuggerStepThrough()]
			get { return this.mWindowManagerComponent; }
			set {
				// Unlinks from the old owner before linking to the new one, so the component is
				// never held in two owners; setting null just unlinks.
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Remove(this);
				this.mWindowManagerComponent = value;
				if (this.mWindowManagerComponent != null)
					this.mWindowManagerComponent.Add(this);
			}

		}
		#endregion
		/// <summary>
		/// Updates the preview.
		/// </summary>
		public void UpdatePreview(FixedContentValue content)
		{
			// Every update starts from a closed preview, so the popup, the image animator and the
			// palette redirect are rebuilt each call and the popup is never reused from an earlier
			// call.
			ClosePreview();

			// Nothing is shown while disabled, while the Disposed handler runs, or before
			// OpenPreview has supplied a renderer; ClosePreview above still runs in each case.
			if (Enabled && !this.InnerDisposing && Renderer != null)
			{

				PreviewPassContentValue.ContentValue = content;
				if (PreviewRedirector == null)
				{
					PreviewRedirector = new PaletteRedirect();
					// The redirect points at the global palette as it is now; it is made again on
					// each open, so a later palette change shows up the next time the preview
					// opens.
					this.PreviewRedirector.Target = KryptonManager.CurrentGlobalPalette;
				}

				if (this.PreviewVisualPopup == null)
				{
					// The popup reads the shared PassContentValue, which is why the content is set
					// on it before the popup is made.
					this.PreviewVisualPopup = VisualPopupBetterToolTip.CreateToolTip(this.PreviewRedirector, this.Renderer, this.PreviewPassContentValue);
					PreviewVisualPopup.Padding = new System.Windows.Forms.Padding(10);
					PreviewVisualPopup.CloseReason = VisualPopupBetterToolTip.CloseReasonMode.CloseOnAny;
					this.PreviewVisualPopup.Closed += PreviewVisualPopup_Closed;
					((ComponentFactory.Krypton.Toolkit.VisualPopup)this.PreviewVisualPopup).Show(PreviewDisplayRectangle());

					//need to create the image animator once
					if (this.PreviewImageAnimator == null)
					{
						// The animator wraps the popup, so it must be made after the popup exists;
						// ClosePreview disposes both together.
						this.PreviewImageAnimator = new ToolTipImageAnimator(PreviewVisualPopup);
					}
				}
				else
				{
					((ComponentFactory.Krypton.Toolkit.VisualPopup)this.PreviewVisualPopup).ReLayout();
				}

				//ImageAnimator.ImageList has changed to reCreate
				if (this.PreviewImageAnimator != null && (content != null))
					this.PreviewImageAnimator.ImageList = content.KryptonImageList;

				// Bounds are set again once the image list is set, because the popup was first
				// shown before the animator had its images.
				UpdatePreviewPosition();

				// Starting is the last step, so animation only runs once the popup holds its
				// images and final bounds.
				if (this.PreviewImageAnimator != null)
					PreviewImageAnimator.Start();
			}

		}

		/// <summary>
		/// Updates the preview position.
		/// </summary>
		public void UpdatePreviewPosition()
		{
			if (PreviewVisualPopup != null)
				PreviewVisualPopup.Bounds = PreviewDisplayRectangle();
		}

		/// <summary>
		/// Opens the preview.
		/// </summary>
		public void OpenPreview(IRenderer renderer, Rectangle screen, IImageList imageList, int imageIndex)
		{
			Renderer = renderer;
			ScreenRectangle = screen;

			// Title and description are empty, so the tooltip shows only the chosen image from the
			// list.
			UpdatePreview(new FixedContentValue(string.Empty, string.Empty, imageList, imageIndex));
		}

		/// <summary>
		/// Closes the preview.
		/// </summary>
		public void ClosePreview()
		{
			if (PreviewVisualPopup != null)
			{
				this.PreviewVisualPopup.Closed -= PreviewVisualPopup_Closed;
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
				// Clearing the target drops the reference to the global palette held by the
				// redirect.
				this.PreviewRedirector.Target = null;
				this.PreviewRedirector = null;
			}

			// Clears the shared content holder so the closed preview no longer references the last
			// image list.
			PreviewPassContentValue.ContentValue = null;
		}
		#region Event

		/// <summary>
		/// Previews the visual popup_ closed.
		/// </summary>
		private void PreviewVisualPopup_Closed(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Previews the display rectangle.
		/// </summary>
		/// <returns>a <see cref="Rectangle" /> object.</returns>
		private Rectangle PreviewDisplayRectangle()
		{
			// The popup works out where it goes from the screen area and the chosen side; this
			// call needs a live popup, and both callers only reach it when one exists.
			return this.PreviewVisualPopup.DisplayRectangle(this.ScreenRectangle, this.HorizontalPosition, this.VerticalPosition, true, true);
		}
		#endregion

	}
}
