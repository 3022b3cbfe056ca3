using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// The video view of the calibration programs: a frame view of the linked media that shows
    /// the frame again whenever the camera intrinsic or the split-screen mode changes, since the
    /// frame the engine delivers depends on both.
    /// </summary>
    public class VideoFrameViewControl : UserControl, ISupportInitialize
    {
        private readonly FrameViewControl frameView;
        private CameraIntrinsicComponent mCameraIntrinsic;
        private SplitscreenControlComponent mSplitscreenControl;

        public VideoFrameViewControl()
        {
            frameView = new FrameViewControl();
            frameView.Dock = DockStyle.Fill;
            Controls.Add(frameView);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Clearing the links through their setters unhooks Linked_Changed, so the
                // intrinsic and split-screen components no longer hold this disposed control.
                CameraIntrinsic = null;
                SplitscreenControl = null;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialisation is passed on to the inner frame view, so its designer set-up is batched
        /// with this control's.
        /// </summary>
        public void BeginInit()
        {
            ((ISupportInitialize)frameView).BeginInit();
        }

        public void EndInit()
        {
            ((ISupportInitialize)frameView).EndInit();
        }

        /// <summary>
        /// The inner view, for settings not forwarded here; it is kept out of the property grid.
        /// </summary>
        [Browsable(false)]
        public FrameViewControl FrameViewControl
        {
            [DebuggerStepThrough]
            get { return frameView; }
        }

        [Category("Appearance")]
        public Color BackgroundColor
        {
            get { return frameView.EmptyBackgroundColor; }
            set { frameView.EmptyBackgroundColor = value; }
        }

        [Category("Appearance")]
        public int BorderSize
        {
            get { return frameView.BorderSize; }
            set { frameView.BorderSize = value; }
        }

        [Category("Appearance")]
        public Color ControlBorderColor
        {
            get { return frameView.BorderColor; }
            set { frameView.BorderColor = value; }
        }

        [Category("Linking")]
        public MediaServiceComponent MediaService
        {
            get { return frameView.MediaService; }
            set { frameView.MediaService = value; }
        }

        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            get { return frameView.MediaProperty; }
            set { frameView.MediaProperty = value; }
        }

        [Category("Linking")]
        public CameraIntrinsicComponent CameraIntrinsic
        {
            [DebuggerStepThrough]
            get { return mCameraIntrinsic; }
            set
            {
                if (mCameraIntrinsic != value)
                {
                    // Unhook from the old component first, so a component no longer linked stops
                    // repainting this view and each component carries at most one handler.
                    if (mCameraIntrinsic != null) mCameraIntrinsic.CameraChanged -= Linked_Changed;
                    mCameraIntrinsic = value;
                    if (mCameraIntrinsic != null) mCameraIntrinsic.CameraChanged += Linked_Changed;
                }
            }
        }

        [Category("Linking")]
        public SplitscreenControlComponent SplitscreenControl
        {
            [DebuggerStepThrough]
            get { return mSplitscreenControl; }
            set
            {
                if (mSplitscreenControl != value)
                {
                    // Same rule as for the intrinsic: the old component is unhooked before the new
                    // one is hooked.
                    if (mSplitscreenControl != null) mSplitscreenControl.ModeChanged -= Linked_Changed;
                    mSplitscreenControl = value;
                    if (mSplitscreenControl != null) mSplitscreenControl.ModeChanged += Linked_Changed;
                }
            }
        }

        public void DisplayExtraText(string text)
        {
            frameView.DisplayExtraText(text);
        }

        public void ClearDisplayExtraText()
        {
            frameView.DisplayExtraText(null);
        }

        private void Linked_Changed(object sender, EventArgs e)
        {
            // Nothing is shown in the designer, so the view is invalidated only at run time; the
            // repaint then shows the frame for the new intrinsic or mode.
            if (!DesignMode) frameView.Invalidate();
        }
    }
}
