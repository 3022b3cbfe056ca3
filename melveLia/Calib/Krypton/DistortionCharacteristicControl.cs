/*
 * Wraps a CameraSettingsControl, set up in the designer to show only the distortion
 * characteristic, and feeds it the camera from a linked CameraIntrinsicComponent. The service
 * setter moves the CameraChanged subscription to the new service. Each change event, and at
 * runtime each assignment of a non-null service, copies the service's Camera into the inner
 * control through UpdateValues. The System and Status properties forward straight to the inner
 * control and store nothing here.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using melveLia.SDK.CameraCalibrationClr.Service;
namespace melveLia.Calib.Krypton {
    public partial class DistortionCharacteristicControl : UserControl {
        private CameraIntrinsicComponent mCameraIntrinsicService = null;
        public DistortionCharacteristicControl() {
            InitializeComponent();
        }
        [Category("Linking")]
        public CameraIntrinsicComponent CameraIntrinsicService {
            [DebuggerStepThrough()]
            get {
                return mCameraIntrinsicService;
            }
            set {
                // Assigning null unhooks the old service but leaves its last camera shown.
                if (mCameraIntrinsicService != value) {
                    if (mCameraIntrinsicService != null) {
                        mCameraIntrinsicService.CameraChanged -= mCameraIntrinsicService_CameraChanged;
                    }
                    mCameraIntrinsicService = value;
                    if (mCameraIntrinsicService != null) {
                        mCameraIntrinsicService.CameraChanged += mCameraIntrinsicService_CameraChanged;
                    }
                    // At runtime the shown camera follows a new non-null service at once.
                    if (this.DesignMode == false && mCameraIntrinsicService != null) {
                        this.UpdateValues();
                    }
                }
            }
        }
        private void mCameraIntrinsicService_CameraChanged(object sender, System.EventArgs e) {
            this.UpdateValues();
        }
        [Category("System")]
        [DefaultValue(typeof(Point), "80,30")]
        [TypeConverter(typeof(PointConverter))]
        public Point SystemOrigin {
            [DebuggerStepThrough()]
            get {
                return cameraSettingsControl.SystemOrigin;
            }
            set {
                // Stored only in the inner control, so the value read back is always the inner
                // control's current value.
                cameraSettingsControl.SystemOrigin = value;
            }
        }
        [Category("System")]
        [DefaultValue(typeof(float), "16")]
        public float SystemScale {
            [DebuggerStepThrough()]
            get {
                return cameraSettingsControl.SystemScale;
            }
            set {
                cameraSettingsControl.SystemScale = value;
            }
        }
        [Category("Status")]
        public bool DistortionCharcVisible {
            [DebuggerStepThrough()]
            get {
                return cameraSettingsControl.DistortionCharcVisible;
            }
            set {
                cameraSettingsControl.DistortionCharcVisible = value;
            }
        }
        [Category("Status")]
        public bool DistortionGridVisible {
            [DebuggerStepThrough()]
            get {
                return cameraSettingsControl.DistortionGridVisible;
            }
            set {
                cameraSettingsControl.DistortionGridVisible = value;
            }
        }
        private void UpdateValues() {
            // Replaces the inner control's camera on each call. Both callers run only with a
            // non-null service: the setter checks for null, and the handler is attached only to a
            // non-null service.
            this.cameraSettingsControl.Camera = this.CameraIntrinsicService.Camera;
        }
    }
}
