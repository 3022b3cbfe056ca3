using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;
using melveLia.SDK.CameraCalibrationClr.Service;

namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Edits the lens parameters of the linked camera intrinsic (its "Camera" properties) in a
    /// property grid, and shows them again whenever the intrinsic or the selected preset changes.
    /// </summary>
    public class IntrinsicParameterEditControl : UserControl
    {
        private CameraIntrinsicComponent mCameraIntrinsicService;
        private CameraIntrinsicPresetsComponent mCameraIntrinsicPresets;
        private PropertyGrid propertyGrid;

        public IntrinsicParameterEditControl()
        {
            propertyGrid = new PropertyGrid();
            propertyGrid.Dock = DockStyle.Fill;
            propertyGrid.ToolbarVisible = false;
            propertyGrid.PropertySort = PropertySort.Alphabetical;
            // Only properties marked Category("Camera") are listed. Every other property of the
            // component stays hidden.
            propertyGrid.BrowsableAttributes = new AttributeCollection(new CategoryAttribute("Camera"));
            Controls.Add(propertyGrid);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting both links to null unhooks this control from components that may outlive
                // it, so their events stop refreshing a disposed grid.
                CameraIntrinsicService = null;
                CameraIntrinsicPresets = null;
            }
            base.Dispose(disposing);
        }

        [Category("Linking")]
        public CameraIntrinsicComponent CameraIntrinsicService
        {
            [DebuggerStepThrough]
            get { return mCameraIntrinsicService; }
            set
            {
                // Assigning the same component again is ignored, so its handler is never added
                // twice.
                if (mCameraIntrinsicService != value)
                {
                    if (mCameraIntrinsicService != null) mCameraIntrinsicService.CameraChanged -= Linked_Changed;
                    mCameraIntrinsicService = value;
                    if (mCameraIntrinsicService != null) mCameraIntrinsicService.CameraChanged += Linked_Changed;
                    // At design time the grid is left empty rather than showing the linked
                    // component.
                    if (!DesignMode) propertyGrid.SelectedObject = value;
                }
            }
        }

        [Category("Linking")]
        public CameraIntrinsicPresetsComponent CameraIntrinsicPresets
        {
            [DebuggerStepThrough]
            get { return mCameraIntrinsicPresets; }
            set
            {
                if (mCameraIntrinsicPresets != value)
                {
                    if (mCameraIntrinsicPresets != null) mCameraIntrinsicPresets.SelectedIndexChanged -= Linked_Changed;
                    mCameraIntrinsicPresets = value;
                    // The presets never become the grid's object. A selection change only redraws
                    // the values of the intrinsic shown.
                    if (mCameraIntrinsicPresets != null) mCameraIntrinsicPresets.SelectedIndexChanged += Linked_Changed;
                }
            }
        }

        private void Linked_Changed(object sender, EventArgs e)
        {
            // Refresh re-reads the values of the object already selected. It does not select a new
            // one.
            if (!DesignMode) propertyGrid.Refresh();
        }
    }
}
