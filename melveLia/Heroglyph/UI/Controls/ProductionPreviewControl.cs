/*
 * Shows a playable image preview through an inner image view that is overlaid with a large
 * checkerboard, a time cursor and a translucent overlay. The view gets its images from a provider
 * that StartService obtains from the assigned WindowManager and StopService disposes. When
 * PlayAtHover is set, hovering starts playback and leaving stops it. After each play or Loading
 * change, UpdateImageDeco re-syncs the image style and overlay visibility. Assigning a
 * WindowManagerComponent registers the control with it.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;

using melveLia.UI.Controls;
using melveLia.UI.Picture;
using melveLia.Heroglyph.UI.Components;


namespace melveLia.Heroglyph.UI.Controls
{
    public class ProductionPreviewControl : UserControl, IWindowManagerRef
    {

        ImageTimeCursorDecor TimeCursorDecor = new ImageTimeCursorDecor();

        /// <summary>
        /// Overlay that UpdateImageDeco hides during playback; PlayImage and PlayImageAlpha pass
        /// straight through to its image and alpha.
        /// </summary>
        ImageOverlayTextDecor OverToPlayInfoDecor = new ImageOverlayTextDecor();

        bool mPlayAtHover = true;

        public ProductionPreviewControl()
        {
            InitializeComponent();

            this.Disposed += new EventHandler(ProductionPreviewControl_Disposed);

            // An alpha of 100 out of 255 gives a see-through black background.
            OverToPlayInfoDecor.BgColor = Color.FromArgb(100, Color.Black);
            // Adds 80 pixels of padding on the left and right of the overlay background only.
            OverToPlayInfoDecor.BgPadding = new Padding(80, 0, 80, 0);

            imageView.Decoraters.Add(ImageHatchBackgroundDecor.MakeLargeCheckerBoard());
            imageView.Decoraters.Add(TimeCursorDecor);

            imageView.Decoraters.Add(OverToPlayInfoDecor);
        }

        /// <summary>
        /// Only drops the provider reference, without disposing it; StopService is the path that
        /// disposes.
        /// </summary>
        private void ProductionPreviewControl_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= ProductionPreviewControl_Disposed;
            imageView.Provider = null;
        }

        #region WindowManager

        WindowManager mWindowManager = null;

        [System.ComponentModel.Browsable(false)]
        public WindowManager WindowManager
        {
            get
            {
                return mWindowManager;
            }
            set
            {
                // Clears the provider only when a different manager replaces an existing one,
                // because that provider came from the old manager. Call StartService again
                // afterwards. Setting the first manager, or the same one again, leaves the
                // provider in place.
                if (mWindowManager != null && mWindowManager != value) imageView.Provider = null;
                mWindowManager = value;
            }
        }

        public WindowManagerComponent WindowManagerComponent
        {
            get
            {
                return mWindowManagerComponent;
            }
            set
            {
                // Unregisters from the old component before switching, so the control is never in
                // two components. Reassigning the same component removes it and then adds it
                // again.
                if (mWindowManagerComponent != null)
                {
                    mWindowManagerComponent.Remove(this);
                }

                mWindowManagerComponent = value;

                if (mWindowManagerComponent != null)
                {
                    mWindowManagerComponent.Add(this);
                }
            }
        }

        #endregion


        #region Prop

        bool mLoading = false;


        [System.ComponentModel.DefaultValue(typeof(Boolean), "false")]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        public bool Loading
        {
            get
            {
                return mLoading;
            }
            set
            {
                // Skips UpdateImageDeco when the value has not changed.
                if (mLoading != value)
                {
                    mLoading = value;
                    UpdateImageDeco();
                }
            }
        }


        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.DefaultValue(typeof(Boolean), "true")]
        public bool PlayAtHover
        {
            get { return mPlayAtHover; }
            set
            {
                // Read only by the hover handlers, so turning it off during playback does not stop
                // playback.
                mPlayAtHover = value;
            }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Boolean), "true")]
        public bool RenderImage
        {
            get { return imageView.RenderImage; }
            set { imageView.RenderImage = value; }
        }


        [System.ComponentModel.Category("Behavior")]
        public Image PlayImage
        {
            get { return OverToPlayInfoDecor.Image; }
            set { OverToPlayInfoDecor.Image = value; }
        }

        [System.ComponentModel.Category("Behavior")]
        [System.ComponentModel.Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(float), "1")]
        public float PlayImageAlpha
        {
            get { return OverToPlayInfoDecor.ImageAlpha; }
            set { OverToPlayInfoDecor.ImageAlpha = value; }
        }

        #endregion

        #region Public


        void UpdateImageDeco()
        {
            // The overlay follows only the playing state, not Loading, so it can appear over the
            // loading style.
            imageView.ImageStyle = Loading ? ImageViewControl.ImageStyles.Loading : ImageViewControl.ImageStyles.Normal;
            OverToPlayInfoDecor.Visible = !imageView.Playing;
        }

        public void ClearRangeTime()
        {
            imageView.ClearRangeTime();
        }

        public void SetRangeTime(Decimal start, Decimal end)
        {
            imageView.SetRangeTime(start, end);
        }


        public void PlayStop()
        {
            imageView.PlayStop();
            UpdateImageDeco();
        }


        public void PlayStart()
        {
            // A disabled control ignores start requests, but PlayStop still works, so playback can
            // always be halted.
            if (!this.Enabled) return;
            imageView.PlayStart();
            UpdateImageDeco();
        }


        public void StartService()
        {
            // With no manager, the provider is set to null instead of keeping an earlier one.
            if (WindowManager == null)
            {
                imageView.Provider = null;
                return;
            }

            // Each call gets a new provider from the manager and replaces the current one without
            // disposing it. Call StopService first if a provider is already set.
            imageView.Provider = WindowManager.ProjectLocatorImageValueProvider();
        }

        public void StopService()
        {
            // The null check means a second call, or a call before StartService, does nothing.
            if (imageView.Provider != null)
            {
                imageView.Provider.Dispose();
                imageView.Provider = null;
            }
        }

        #endregion


        #region Events

        /// <summary>
        /// Wired to imageView, which fills the control, so hovering anywhere on the preview
        /// triggers it.
        /// </summary>
        private void PreviewControl_MouseEnter(object sender, EventArgs e)
        {
            if (PlayAtHover) PlayStart();
        }

        private void PreviewControl_MouseLeave(object sender, EventArgs e)
        {
            if (PlayAtHover) PlayStop();
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Only the designer container is disposed here; imageView is a child control, so
                // base disposal handles it.
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.imageView = new melveLia.UI.Controls.ImageViewControl();
            this.SuspendLayout();
            // 
            // imageView
            // 
            this.imageView.BackColor = System.Drawing.Color.Black;
            this.imageView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.imageView.ForeColor = System.Drawing.Color.White;
            this.imageView.Location = new System.Drawing.Point(0, 0);
            this.imageView.Name = "imageView";
            this.imageView.Padding = new System.Windows.Forms.Padding(6);
            this.imageView.Provider = null;
            this.imageView.Size = new System.Drawing.Size(150, 150);
            this.imageView.TabIndex = 0;
            this.imageView.MouseLeave += new System.EventHandler(this.PreviewControl_MouseLeave);
            this.imageView.MouseEnter += new System.EventHandler(this.PreviewControl_MouseEnter);
            // 
            // ProductionPreviewControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.imageView);
            this.Name = "ProductionPreviewControl";
            this.ResumeLayout(false);

        }

        private melveLia.UI.Controls.ImageViewControl imageView;
        private melveLia.Heroglyph.UI.Components.WindowManagerComponent mWindowManagerComponent;
    }
}
