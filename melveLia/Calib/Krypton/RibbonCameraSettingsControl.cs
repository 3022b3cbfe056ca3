/*
 * Connects a row of numeric spinners and a camera preview symbol to a camera intrinsic service,
 * converting values both ways between the service's units and the display units. User edits go
 * from NumericUpDown_ValueChanged into EditValuesToCameraIntrinsic, and then into the preview and
 * the reset-button state. Changes on the service side arrive through CameraChanged and refresh the
 * spinners and the preview. A shared counter, DisableNotifyCount, stops each direction from
 * feeding back into the other. A 200 ms timer polls focus and mouse position to highlight parts of
 * the preview. On Load the control freezes its auto-sized layout and applies the selected preset.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using melveLia.SDK.CameraCalibrationClr.Service;
using melveLia.MedullaClr;

namespace melveLia.Calib.Krypton {
    using Medulla = melveLia.MedullaClr.Medulla;

    public partial class RibbonCameraSettingsControl : UserControl {

        #region management of linked components

        /// <summary>
        /// Re-entrancy guard. It is raised while this control writes values itself, so that
        /// ValueChanged and CameraChanged handlers firing during that write do nothing. It must be
        /// zero for any handler to act.
        /// </summary>
        private int DisableNotifyCount;

        CameraIntrinsicComponent mCameraIntrinsicService = null;
        [Category("Linking")]
        public CameraIntrinsicComponent CameraIntrinsicService {
            [DebuggerStepThrough]
            get { return this.mCameraIntrinsicService; }
            // Moves the CameraChanged subscription from the old service to the new one, so that
            // only one service is listened to at a time. After a real change it refreshes the
            // reset button and the spinners, but not the preview symbol.
            set {
                if (this.mCameraIntrinsicService != value) {
                    if (this.mCameraIntrinsicService != null)
                        this.mCameraIntrinsicService.CameraChanged -= new EventHandler(this.mCameraIntrinsicService_CameraChanged);
                    this.mCameraIntrinsicService = value;
                    if (this.mCameraIntrinsicService != null)
                        this.mCameraIntrinsicService.CameraChanged += new EventHandler(this.mCameraIntrinsicService_CameraChanged);
                    if (!DesignMode && this.DisableNotifyCount == 0) {
                        UpdateEnabledStatus();
                        UpdateEditValues();
                    }
                }
            }
        }

        /// <summary>
        /// Runs when the service's camera changes outside this control. It pulls the new values
        /// into the spinners and the preview, unless this control is the one currently writing.
        /// </summary>
        private void mCameraIntrinsicService_CameraChanged(object sender, EventArgs e) {
            if (!DesignMode && this.DisableNotifyCount == 0) {
                UpdateEnabledStatus();
                UpdateEditValues();
                UpdatePreviewValues();
            }
        }

        CameraIntrinsicPresetsComponent mCameraIntrinsicPresets = null;
        [Category("Linking")]
        public CameraIntrinsicPresetsComponent CameraIntrinsicPresets {
            [DebuggerStepThrough]
            get { return this.mCameraIntrinsicPresets; }
            // Stores the presets only; nothing is refreshed here. Reset and the enabled status
            // read it lazily.
            set { this.mCameraIntrinsicPresets = value; }
        }

        #endregion

        #region management of storage properties

        [Category("Customize")]
        [DefaultValue(typeof(bool), "true")]
        public bool CameraSymbolVisible {
            [DebuggerStepThrough]
            get { return this.cameraSettingsControl.Visible; }
            // Shows or hides the preview symbol that sits docked to the left of the spinner table.
            set { this.cameraSettingsControl.Visible = value; }
        }

        [Category("Customize")]
        [DefaultValue(typeof(bool), "true")]
        public bool LensEditVisible {
            // Reports the label's visibility only; the setter keeps the label and its spinner in
            // step.
            [DebuggerStepThrough]
            get { return this.lensLabel.Visible; }
            set {
                this.lensLabel.Visible = value;
                this.lensNumericUpDown.Visible = value;
            }
        }

        [Category("Customize")]
        [DefaultValue(typeof(bool), "true")]
        public bool ZoomEditVisible {
            [DebuggerStepThrough]
            get { return this.zoomLabel.Visible; }
            set {
                this.zoomLabel.Visible = value;
                this.zoomNumericUpDown.Visible = value;
            }
        }

        [Category("Customize")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShiftXEditVisible {
            [DebuggerStepThrough]
            get { return this.shiftXLabel.Visible; }
            set {
                this.shiftXLabel.Visible = value;
                this.shiftXNumericUpDown.Visible = value;
            }
        }

        [Category("Customize")]
        [DefaultValue(typeof(bool), "true")]
        public bool ShiftYEditVisible {
            [DebuggerStepThrough]
            get { return this.shiftYLabel.Visible; }
            set {
                this.shiftYLabel.Visible = value;
                this.shiftYNumericUpDown.Visible = value;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize {
            // Getter-only override, hidden from the property grid and from serialization, so the
            // designer does not persist a minimum size.
            get { return base.MinimumSize; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new Size Size {
            get { return base.Size; }
            set { base.Size= value; }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AutoSize {
            get { return base.AutoSize; }
            set { base.AutoSize= value; }
        }

        #endregion

        #region update routines

        /// <summary>
        /// Enables Reset only while the current camera differs from the selected preset. If either
        /// the service or the presets is null, the button's state is left as it was.
        /// </summary>
        private void UpdateEnabledStatus() {
            if (this.CameraIntrinsicService != null && this.CameraIntrinsicPresets != null) {
                this.resetButton.Enabled = !this.CameraIntrinsicService.Camera.Equals(this.CameraIntrinsicPresets.SelectedIntrinsic);
            }
        }

        /// <summary>
        /// Recomputes the preview symbol from the service's current values, and disables the symbol
        /// when no service is linked.
        /// </summary>
        private void UpdatePreviewValues() {
            ++DisableNotifyCount;

            this.cameraSettingsControl.Enabled = (this.CameraIntrinsicService != null);

            if (CameraIntrinsicService != null) {
                // Lens radius grows with the square of (factor + 1). For example, factor 1.0 gives
                // 1.10 + 2² × 0.05 = 1.30.
                cameraSettingsControl.LensRadius =
                    1.10f + (float)Math.Pow(CameraIntrinsicService.FocalDistanceFactor + 1.0f, 2.0) * 0.05f;
                // Converts radians to degrees using 3.1415 as pi, the same constant used in the
                // reverse conversion. For example, 0.1 rad becomes about 5.73°.
                cameraSettingsControl.CanvasTilt =
                    CameraIntrinsicService.TiltAngle * 180.0f / 3.1415f;
                // The spinner shows OffsetY unscaled, but the preview receives it divided by 100.
                // For example, 25 becomes 0.25.
                cameraSettingsControl.CanvasShiftY =
                     CameraIntrinsicService.OffsetY / 100.0f;
            }

            --DisableNotifyCount;
        }

        /// <summary>
        /// Copies the service values into the spinners with the guard raised, so the resulting
        /// ValueChanged events do not write straight back to the service. Each value must fall
        /// within that spinner's designer Minimum..Maximum, because the spinner rejects values
        /// outside that range.
        /// </summary>
        private void UpdateEditValues() {
            ++DisableNotifyCount;

            if (CameraIntrinsicService != null) {
                // Lens display is (factor − 1) × 30. For example, factor 1.5 shows 15.0, and
                // factor 1.0 shows 0.
                lensNumericUpDown.Value =
                    (decimal)(CameraIntrinsicService.FocalDistanceFactor - 1.0f) * 30.0m;
                tiltNumericUpDown.Value =
                    (decimal)(CameraIntrinsicService.TiltAngle * 180.0f / 3.1415f);
                panNumericUpDown.Value =
                    (decimal)(CameraIntrinsicService.PanAngle * 180.0f / 3.1415f);
                rollNumericUpDown.Value =
                    (decimal)(CameraIntrinsicService.RollAngle * 180.0f / 3.1415f);
                // Zoom is shown as a percentage. For example, 1.0 shows 100, and the designer
                // range of 30–300 covers zoom factors 0.3 to 3.0.
                zoomNumericUpDown.Value =
                    (decimal)(CameraIntrinsicService.UndistortZoom * 100.0f);
                shiftYNumericUpDown.Value =
                    (decimal)CameraIntrinsicService.OffsetY;
                shiftXNumericUpDown.Value =
                    (decimal)CameraIntrinsicService.OffsetX;
            }

            --DisableNotifyCount;
        }

        /// <summary>
        /// Inverse of UpdateEditValues: it writes every spinner into the service in one pass, not
        /// just the one that changed. The guard is raised, so any CameraChanged event this triggers
        /// is ignored here.
        /// </summary>
        private void EditValuesToCameraIntrinsic() {
            ++DisableNotifyCount;

            if (CameraIntrinsicService != null) {
                // When verbose mode is on, dumps all seven spinner values before they are
                // converted.
                if (Medulla.Verbose) {
                    Medulla.VerboseWriteLine(
                        String.Format(
                            "  lensNumericUpDown:   {0}\n" +
                            "  tiltNumericUpDown:   {1}\n" +
                            "  panNumericUpDown:    {2}\n" +
                            "  rollNumericUpDown:   {3}\n" +
                            "  zoomNumericUpDown:   {4}\n" +
                            "  shiftXNumericUpDown: {5}\n" +
                            "  shiftYNumericUpDown: {6}\n",
                            lensNumericUpDown.Value,
                            tiltNumericUpDown.Value,
                            panNumericUpDown.Value,
                            rollNumericUpDown.Value,
                            zoomNumericUpDown.Value,
                            shiftXNumericUpDown.Value,
                            shiftYNumericUpDown.Value
                        )
                    );
                }

                // Inverts the lens display formula. For example, 15.0 / 30 + 1 gives a factor of
                // 1.5.
                CameraIntrinsicService.FocalDistanceFactor =
                    (float)lensNumericUpDown.Value / 30.0f + 1.0f;
                CameraIntrinsicService.TiltAngle =
                    (float)tiltNumericUpDown.Value * 3.1415f / 180.0f;
                CameraIntrinsicService.PanAngle =
                    (float)panNumericUpDown.Value * 3.1415f / 180.0f;
                CameraIntrinsicService.RollAngle =
                    (float)rollNumericUpDown.Value * 3.1415f / 180.0f;
                CameraIntrinsicService.UndistortZoom =
                    (float)zoomNumericUpDown.Value / 100.0f;
                CameraIntrinsicService.OffsetY =
                    (float)shiftYNumericUpDown.Value;
                CameraIntrinsicService.OffsetX =
                    (float)shiftXNumericUpDown.Value;
            }

            --DisableNotifyCount;
        }

        /// <summary>
        /// Identifies which edited quantity is focused or hovered, for choosing preview highlights.
        /// </summary>
        private enum HighlightObject {
            None, Lens, Zoom, Tilt, ShiftY, ShiftX, Roll, Pan
        }

        /// <summary>
        /// Decides highlights from five of the spinners: Lens, Zoom, Tilt, Shift X and Shift Y. A
        /// focused spinner wins over mouse hover, and hover is only tested while the mouse is
        /// inside this control's screen bounds. Lens lights the lens, Tilt and Shift Y light the
        /// canvas, and Zoom or Shift X clear both highlights.
        /// </summary>
        private void UpdateHoverStatus() {
            HighlightObject lastHover = HighlightObject.None;
            HighlightObject lastFocus = HighlightObject.None;

            // Checks the inner NumericUpDown, because the Krypton wrapper itself is not what
            // receives keyboard focus.
            if (lensNumericUpDown.NumericUpDown.Focused)
                lastFocus = HighlightObject.Lens;
            else if (zoomNumericUpDown.NumericUpDown.Focused)
                lastFocus = HighlightObject.Zoom;
            else if (tiltNumericUpDown.NumericUpDown.Focused)
                lastFocus = HighlightObject.Tilt;
            else if (shiftXNumericUpDown.NumericUpDown.Focused)
                lastFocus = HighlightObject.ShiftX;
            else if (shiftYNumericUpDown.NumericUpDown.Focused)
                lastFocus = HighlightObject.ShiftY;

            else {
                // Converts client rectangles to screen coordinates, so they can be compared with
                // Control.MousePosition, which is in screen coordinates.
                Rectangle bounds = RectangleToScreen(ClientRectangle);
                if (bounds.Contains(Control.MousePosition)) {
                    bounds = lensNumericUpDown.RectangleToScreen(lensNumericUpDown.ClientRectangle);
                    if (bounds.Contains(Control.MousePosition))
                        lastHover = HighlightObject.Lens;
                    else {
                        bounds = zoomNumericUpDown.RectangleToScreen(zoomNumericUpDown.ClientRectangle);
                        if (bounds.Contains(Control.MousePosition))
                            lastHover = HighlightObject.Zoom;
                        else {
                            bounds = tiltNumericUpDown.RectangleToScreen(tiltNumericUpDown.ClientRectangle);
                            if (bounds.Contains(Control.MousePosition))
                                lastHover = HighlightObject.Tilt;
                            else {
                                bounds = shiftXNumericUpDown.RectangleToScreen(shiftXNumericUpDown.ClientRectangle);
                                if (bounds.Contains(Control.MousePosition))
                                    lastHover = HighlightObject.ShiftX;
                                else {
                                    bounds = shiftYNumericUpDown.RectangleToScreen(shiftYNumericUpDown.ClientRectangle);
                                    if (bounds.Contains(Control.MousePosition))
                                        lastHover = HighlightObject.ShiftY;
                                }
                            }
                        }
                    }
                }
            }

            // A focused spinner gives Focus-mode highlights. Otherwise the hover result gives
            // Hover-mode highlights, or None when nothing matched.
            if (lastFocus != HighlightObject.None) {
                cameraSettingsControl.LensHiglight =
                    (lastFocus == HighlightObject.Lens) ? CameraSettingsControl.HiglightMode.Focus : CameraSettingsControl.HiglightMode.None;
                cameraSettingsControl.CanvasHiglight =
                    (lastFocus == HighlightObject.Tilt || lastFocus == HighlightObject.ShiftY) ? CameraSettingsControl.HiglightMode.Focus : CameraSettingsControl.HiglightMode.None;
            } else {
                cameraSettingsControl.LensHiglight =
                    (lastHover == HighlightObject.Lens) ? CameraSettingsControl.HiglightMode.Hover : CameraSettingsControl.HiglightMode.None;
                cameraSettingsControl.CanvasHiglight =
                    (lastHover == HighlightObject.Tilt || lastHover == HighlightObject.ShiftY) ? CameraSettingsControl.HiglightMode.Hover : CameraSettingsControl.HiglightMode.None;
            }
        }

        #endregion

        #region control callbacks

        public RibbonCameraSettingsControl() {
            InitializeComponent();
            // Replaces the designer's fixed texts with localized ones after InitializeComponent
            // has set them, adding a colon to every label except the Reset button.
            lensLabel.Values.Text = Localize.Txt_Standard_Lens_916860EC15F84BE9854CE22CFA694E22 + ":";
            shiftXLabel.Values.Text = Localize.Txt_Title_ShiftX_FDA754279B4A4B019E2E26750772BBFD + ":";
            tiltLabel.Values.Text = Localize.Txt_Standard_Tilt_99AA70B9DE884EB3B0E91E1C273ECCC2 + ":";
            zoomLabel.Values.Text = Localize.Txt_Standard_Zoom_3B9D2A22A61D4718ACC361C78BC8B6F0 + ":";
            shiftYLabel.Values.Text = Localize.Txt_Title_ShiftY_CF49B82E32C44EC8AE31101E4E18D8B4 + ":";
            resetButton.Values.Text = Localize.Txt_Standard_Reset_83D71C9C2DB84826A215D37A87233CF7;
            panLabel.Values.Text = Localize.Txt_Standard_Pan_7F6C2B2D7466427FAFBE1F2AB3BCB9A7 + ":";
            rollLabel.Values.Text = Localize.Txt_Standard_Roll_8C7247C32FBC4F5FB6C258C06E1535A0 + ":";
        }

        /// <summary>
        /// Applies the selected preset to the service, then refreshes spinners, preview and button,
        /// in that order. UpdateEditValues raises the guard, so loading the spinners does not push
        /// values back. Nothing happens unless both the service and the presets are linked.
        /// </summary>
        private void PerformReset() {
            if (CameraIntrinsicService != null && CameraIntrinsicPresets != null) {
                CameraIntrinsicService.Camera = CameraIntrinsicPresets.SelectedIntrinsic;

                UpdateEditValues();
                UpdatePreviewValues();
                UpdateEnabledStatus();
            }
        }

        /// <summary>
        /// Reads PreferredSize before turning AutoSize off, then pins both Size and MinimumSize to
        /// it, so the control keeps its measured size from then on.
        /// </summary>
        private void DeactivateAutoSize(Control ctrl) {
            Size size = ctrl.PreferredSize;
            ctrl.AutoSize = false;
            ctrl.Size = size;
            ctrl.MinimumSize = size;
        }

        /// <summary>
        /// Freezes the current auto-sized layout of this control, its table and every auto-sized
        /// child, with table layout suspended so the changes are applied together. It has no effect
        /// once AutoSize is already off.
        /// </summary>
        public void FixAutoSizeWorkaround() {
            if (this.AutoSize) {
                this.tableLayoutPanel.SuspendLayout();
                DeactivateAutoSize(this);
                DeactivateAutoSize(this.tableLayoutPanel);
                foreach (Control ctl in this.tableLayoutPanel.Controls) {
                    if (ctl.AutoSize)
                        DeactivateAutoSize(ctl);
                }
                this.tableLayoutPanel.ResumeLayout();
            }
        }

        /// <summary>
        /// The guard is held during load, and try/finally guarantees it is lowered even if the
        /// reset throws. Without that, a stuck count would make every later handler skip.
        /// </summary>
        private void RibbonCameraSettingsControl_Load(object sender, EventArgs e) {
            try {
                ++DisableNotifyCount;

                if (!DesignMode) {
                    // workaround for AutoSize bug
                    FixAutoSizeWorkaround();

                    // reset to the selected preset
                    PerformReset();
                }
            } finally {
                --DisableNotifyCount;
            }

        }

        #endregion

        #region event callbacks

        /// <summary>
        /// Runs every 200 ms. Polling is skipped in the designer and while the control is hidden or
        /// disabled.
        /// </summary>
        private void hoverTimer_Tick(object sender, EventArgs e) {
            if (!DesignMode && Visible && Enabled)
                UpdateHoverStatus();
        }

        private void resetButton_Click(object sender, EventArgs e) {
            PerformReset();
        }

        /// <summary>
        /// Shared handler for all seven spinners. It acts only for user edits, because programmatic
        /// writes raise the guard. It pushes the values to the service, then refreshes the preview
        /// and the Reset button's state.
        /// </summary>
        private void NumericUpDown_ValueChanged(object sender, EventArgs e) {
            if (!DesignMode && DisableNotifyCount == 0) {
                Medulla.VerboseEvent("RibbonCameraSettingsControl::NumericUpDown_ValueChanged");
                EditValuesToCameraIntrinsic();
                UpdatePreviewValues();
                UpdateEnabledStatus();
            }
        }

        #endregion
    }
}
