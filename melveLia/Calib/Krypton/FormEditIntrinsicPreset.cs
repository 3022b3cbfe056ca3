using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.SDK.CameraCalibrationClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// The dialog to rename, remove, load and save the camera presets.
    /// </summary>
    public class FormEditIntrinsicPreset : KryptonForm
    {
        private IntrinsicPresetEditControl presetEditControl;
        private KryptonButton okButton;

        public FormEditIntrinsicPreset()
        {
            presetEditControl = new IntrinsicPresetEditControl();
            presetEditControl.Dock = DockStyle.Fill;
            okButton = new KryptonButton();
            okButton.Dock = DockStyle.Bottom;
            okButton.DialogResult = DialogResult.OK;
            // The first Localize read builds the text table for the whole process.
            okButton.Values.Text = Localize.Txt_Button_OK_86600CEF9A984B30BC1B0126BE826387;
            Controls.Add(presetEditControl);
            // Docking is laid out from the last-added control backwards. The button therefore
            // takes the bottom strip first and the fill control gets the rest. Swapping the two
            // Add calls would let the editor cover the button.
            Controls.Add(okButton);
            // Enter triggers OK, and the button's DialogResult closes the form with OK.
            AcceptButton = okButton;
            ClientSize = new System.Drawing.Size(480, 360);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Localize.Txt_Title_EditCameraIntrinsicPresets_40AED301F1F74DC99CC211CE9EC4AE06;
        }

        /// <summary>
        /// These properties only pass through to the inner control, which must already exist, so
        /// the constructor has to run before any of them is used.
        /// </summary>
        [Category("Linking")]
        public CameraIntrinsicPresetsComponent IntrinsicPresetService
        {
            get { return presetEditControl.IntrinsicPresetService; }
            set { presetEditControl.IntrinsicPresetService = value; }
        }

        [Category("Linking")]
        public CameraIntrinsicComponent IntrinsicService
        {
            get { return presetEditControl.Intrinsic; }
            set { presetEditControl.Intrinsic = value; }
        }

        public bool AddButtonVisible
        {
            get { return presetEditControl.AddButtonVisible; }
            set { presetEditControl.AddButtonVisible = value; }
        }
    }
}
