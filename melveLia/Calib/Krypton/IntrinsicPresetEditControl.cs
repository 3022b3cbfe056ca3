/*
 * Lets the user edit a list of camera intrinsic presets. The embedded list view shows the presets
 * of the linked CameraIntrinsicPresetsComponent, and the side buttons do four things: add the
 * camera from the linked CameraIntrinsicComponent, remove the selected presets, load presets from
 * a file, or write presets to a file. Both links are set through properties, and setting the
 * preset service hands it to the list view and subscribes to its Modified event.
 * UpdateControlStatus recomputes the button states at construction, when either link changes, on
 * the list view's SelectionChanged and on the service's Modified event. Dispose clears the service
 * link so that the handler is removed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;


namespace melveLia.Calib.Krypton
{
    /// <summary>
    /// Panel that edits the presets held by IntrinsicPresetService, adding from the camera in
    /// Intrinsic.
    /// </summary>
    public class IntrinsicPresetEditControl : UserControl
    {
        /// <summary>
        /// Set to true in PrvDispose just before the service link is cleared; the link setters test
        /// it.
        /// </summary>
        private bool Disposing;


        /// <summary>
        /// The preset store that the list view and all buttons act on; while it is null, all four
        /// buttons are disabled.
        /// </summary>
        private CameraIntrinsicPresetsComponent mIntrinsicPresetService;

        /// <summary>
        /// Source of the camera that Add inserts; while it is null, the Add button stays disabled.
        /// </summary>
        private CameraIntrinsicComponent mIntrinsic;

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;
        private IntrinsicPresetListViewControl intrinsicPresetListView;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton addButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton removeButton;

        private ComponentFactory.Krypton.Toolkit.KryptonButton loadButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton saveButton;

        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;

        public IntrinsicPresetEditControl()
        {
            // Must run first, because the lines below set text on controls it creates and
            // UpdateControlStatus reads the list view's selection.
            InitializeComponent();

            //  localize
            addButton.Values.Text = Localize.Txt_Button_Add_BEE54634A36D465A80F5B2D9C795CAD4;
            // Load and Save get a trailing "..." because they open a file dialog first.
            removeButton.Values.Text = Localize.Txt_Button_Remove_6F2D16F80F5F420CB35B0BDFA5141B78;

            loadButton.Values.Text = Localize.Txt_Button_Load_88580706BCA44F20B3615BC8B5CE21B5 + "...";
            saveButton.Values.Text = Localize.Txt_Button_Save_67F953D850B04A04A1E695635DE0A0BC + "...";

            // Replaces the titles set in InitializeComponent with localized ones.
            openFileDialog.Title = Localize.Txt_Title_LoadCameraPreset_540ED48503F6427FAB1605B0427F5E82;
            saveFileDialog.Title = Localize.Txt_Title_SaveCameraPreset_A4CAA96640BE4EB09CE860B5B1D65C0F;

            //  status
            UpdateControlStatus();
        }

        /// <summary>
        /// Called from Dispose(true); assigning null through the property runs its setter, which
        /// passes null to the list view and unsubscribes from Modified.
        /// </summary>
        private void PrvDispose()
        {
            Disposing = true;

            IntrinsicPresetService = null;
        }

        [Category("Linking")]
        public CameraIntrinsicPresetsComponent IntrinsicPresetService
        {
            [DebuggerStepThrough()]
            get { return mIntrinsicPresetService; }
            set
            {
                // Assigning the same instance again is ignored, so Modified is never subscribed
                // twice for one service.
                if (mIntrinsicPresetService != value)
                {
                    //  set service to listview before destroying !! otherwise the listview would already have no service
                    //  and dispatch events
                    intrinsicPresetListView.IntrinsicPresetService = value;

                    // Unhook the old service before switching so its Modified events stop
                    // refreshing this panel.
                    if (mIntrinsicPresetService != null)
                        mIntrinsicPresetService.Modified -= mIntrinsicPresetService_Modified;

                    mIntrinsicPresetService = value;

                    if (mIntrinsicPresetService != null)
                        mIntrinsicPresetService.Modified += mIntrinsicPresetService_Modified;

                    // The buttons are refreshed right away to match the new service, or disabled
                    // when it is null.
                    if (this.DesignMode == false || Disposing == false)
                        UpdateControlStatus();
                }
            }
        }

        /// <summary>
        /// Any change in the preset list can alter which buttons apply, such as Save needing at
        /// least one preset.
        /// </summary>
        private void mIntrinsicPresetService_Modified(object sender, EventArgs e)
        {
            if (DesignMode == false)
                UpdateControlStatus();
        }        

        /// <summary>
        /// Only Add depends on this link, but the setter still refreshes every button through
        /// UpdateControlStatus.
        /// </summary>
        [Category("Linking")]
        public CameraIntrinsicComponent Intrinsic
        {
            [DebuggerStepThrough()]
            get { return mIntrinsic; }
            set
            {
                if (mIntrinsic != value)
                {
                    mIntrinsic = value;
                    if (this.DesignMode == false || Disposing == false)
                        UpdateControlStatus();
                }
            }
        }

        /// <summary>
        /// Stores nothing itself: it reads and writes addButton.Visible, and the designer leaves it
        /// out of generated code while it is true.
        /// </summary>
        [Category("Style"), DefaultValue(typeof(bool), "true")]
        public bool AddButtonVisible
        {
            [DebuggerStepThrough]get { return addButton.Visible; }
            set { addButton.Visible = value; }
        }

        /// <summary>
        /// Example: a camera named "Cam" gives "Cam-new"; PerformAdd appends " 1", " 2" and so on
        /// when that name is taken.
        /// </summary>
        private string GetNewName(string master)
        {
            return string.Format("{0}-new", master);
        }

        /// <summary>
        /// True if any selected index names a preset listed in ProtectedNames; one such preset
        /// blocks Remove.
        /// </summary>
        private bool IncludesProtectedItems(IList<int> indicies)
        {
            // Each index is looked up in IntrinsicPresetService.Intrinsics, so the service must be
            // non-null; UpdateControlStatus calls this only after checking that.
            foreach (int index in indicies)
                if (IntrinsicPresetService.ProtectedNames.Contains(IntrinsicPresetService.Intrinsics[index].Text))
                    return true;
            return false;
        }

        /// <summary>
        /// Recomputes all four Enabled flags from scratch; no other code in this control enables or
        /// disables the buttons.
        /// </summary>
        private void UpdateControlStatus()
        {
            if (IntrinsicPresetService == null)
            {
                addButton.Enabled = false;
                removeButton.Enabled = false;
                loadButton.Enabled = false;
                saveButton.Enabled = false;
            }
            else
            {
                // Read once and used for both of Remove's checks.
                IList<int> selection = intrinsicPresetListView.SelectedIndices;

                addButton.Enabled = (Intrinsic != null);
                loadButton.Enabled = true;
                // Remove is enabled only when something is selected and none of it is protected.
                removeButton.Enabled = (selection.Count > 0) && (IncludesProtectedItems(selection) == false);
                // Save needs no selection, because SavePrests then writes every preset.
                saveButton.Enabled = (IntrinsicPresetService.Intrinsics.Count > 0);
            }
        }

        /// <summary>
        /// Removes all selected presets by name in a single call. It needs a linked service; an
        /// empty selection passes an empty list.
        /// </summary>
        public void PerformRemove()
        {
            // Names are collected before removing, because removal shifts the indices of later
            // items.
            IList<int> indicies = intrinsicPresetListView.SelectedIndices;
            List<string> names = new List<string>();
            foreach (int index in indicies)
                names.Add(IntrinsicPresetService.Intrinsics[index].Text);
            IntrinsicPresetService.Remove(names);
        }

        /// <summary>
        /// Requires a service and Intrinsic; the button state guards this, direct callers must
        /// check themselves.
        /// </summary>
        public void PerformAdd()
        {
            // The name list is read once before the loop. Example: if "Cam-new" and "Cam-new 1"
            // exist, the loop ends with "Cam-new 2".
            IList<string> names = IntrinsicPresetService.Names;
            CameraIntrinsic camera = Intrinsic.Camera;
            string newName = GetNewName(camera.Text);
            // Tries "X-new", then "X-new 1", "X-new 2" up to "X-new 99"; if all are taken the last
            // candidate is inserted anyway.
            for (int index = 1; index < 100; index++)
            {
                if (names.Contains(newName) == false)
                    break;
                newName = string.Format("{0} {1}", GetNewName(camera.Text), index);
            }
            // This renames the camera object taken from Intrinsic before it is inserted.
            camera.Text = newName;
            // An index of -1 is passed as the insert position.
            IntrinsicPresetService.Insert(-1, camera);
        }

        /// <summary>
        /// Returns nothing: the exception ends in the message box, so the caller cannot tell a
        /// failed load from a successful one.
        /// </summary>
        public void LoadPrests(string fileName)
        {
            try
            {
                // Load errors are shown to the user in a message box, not raised to the caller.
                IntrinsicPresetService.LoadPersistent(fileName);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
        }

        public void SavePrests(string fileName)
        {
            IList<int> indicies = intrinsicPresetListView.SelectedIndices;
            IList<CameraIntrinsic> intrinsics = new List<CameraIntrinsic>();
            // With no selection every preset is written; otherwise only the selected ones, in
            // selection order.
            if (indicies.Count == 0)
                intrinsics = IntrinsicPresetService.Intrinsics;
            else
            {
                foreach (int index in indicies)
                    intrinsics.Add(IntrinsicPresetService.Intrinsics[index]);
            }
            try
            {
                // Called on the type rather than on the linked service, so the service only
                // supplies the list; write errors are shown the same way as load errors.
                CameraIntrinsicPresetsComponent.WritePersistentToFile(fileName, intrinsics);
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error");
            }
        }

        /// <summary>
        /// The button handlers only delegate to the public methods, which other code can also call.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            PerformAdd();
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            PerformRemove();
        }

        /// <summary>
        /// The selection decides whether Remove applies, so every change reruns the button check.
        /// </summary>
        private void intrinsicPresetListView_SelectionChanged(object sender, EventArgs e)
        {
            UpdateControlStatus();
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            // Loads only when the user confirms the dialog; Cancel leaves the presets as they are.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
                LoadPrests(openFileDialog.FileName);
        }

        private void saveButton_Click(object sender, EventArgs e)
        {
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
                SavePrests(saveFileDialog.FileName);
        }

        protected override void Dispose(bool disposing)
        {
            // PrvDispose runs whenever disposing, so the service is unhooked even without a
            // components container.
            if (disposing)
            {
                if (components != null)
                    components.Dispose();
                PrvDispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The list view fills the panel, and a one-column table docked on the
        /// right holds the buttons. Row 2 is a fixed 20-pixel gap between Remove and Load, and the
        /// last row takes the remaining height. The button and dialog texts set here are replaced
        /// by the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.intrinsicPresetListView = new melveLia.Calib.Krypton.IntrinsicPresetListViewControl();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.addButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.removeButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.loadButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.saveButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).BeginInit();
            this.kryptonPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intrinsicPresetListView)).BeginInit();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // kryptonPanel
            // 
            this.kryptonPanel.Controls.Add(this.intrinsicPresetListView);
            this.kryptonPanel.Controls.Add(this.tableLayoutPanel);
            this.kryptonPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel.Name = "kryptonPanel";
            this.kryptonPanel.Size = new System.Drawing.Size(329, 331);
            this.kryptonPanel.TabIndex = 0;
            // 
            // intrinsicPresetListView
            // 
            this.intrinsicPresetListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.intrinsicPresetListView.IntrinsicPresetService = null;
            this.intrinsicPresetListView.Location = new System.Drawing.Point(0, 0);
            this.intrinsicPresetListView.Name = "intrinsicPresetListView";
            this.intrinsicPresetListView.Size = new System.Drawing.Size(257, 331);
            this.intrinsicPresetListView.TabIndex = 1;
            this.intrinsicPresetListView.SelectionChanged += new System.EventHandler(this.intrinsicPresetListView_SelectionChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.AutoSize = true;
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.addButton, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.removeButton, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.loadButton, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.saveButton, 0, 4);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.tableLayoutPanel.Location = new System.Drawing.Point(257, 0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(2);
            this.tableLayoutPanel.RowCount = 6;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(72, 331);
            this.tableLayoutPanel.TabIndex = 0;
            // 
            // addButton
            // 
            this.addButton.AutoSize = true;
            this.addButton.CanFocus = false;
            this.addButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.addButton.Location = new System.Drawing.Point(5, 5);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(62, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Values.Text = "Add";
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.AutoSize = true;
            this.removeButton.CanFocus = false;
            this.removeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.removeButton.Location = new System.Drawing.Point(5, 34);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(62, 23);
            this.removeButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(6, -1, 6, -1);
            this.removeButton.TabIndex = 1;
            this.removeButton.Values.Text = "Remove";
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // loadButton
            // 
            this.loadButton.AutoSize = true;
            this.loadButton.CanFocus = false;
            this.loadButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.loadButton.Location = new System.Drawing.Point(5, 83);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(62, 23);
            this.loadButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(6, -1, 6, -1);
            this.loadButton.TabIndex = 2;
            this.loadButton.Values.Text = "Load...";
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // saveButton
            // 
            this.saveButton.AutoSize = true;
            this.saveButton.CanFocus = false;
            this.saveButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.saveButton.Location = new System.Drawing.Point(5, 112);
            this.saveButton.Name = "saveButton";
            this.saveButton.Size = new System.Drawing.Size(62, 23);
            this.saveButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(6, -1, 6, -1);
            this.saveButton.TabIndex = 3;
            this.saveButton.Values.Text = "Save...";
            this.saveButton.Click += new System.EventHandler(this.saveButton_Click);
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Intrinsic|*.intrinsic|All|*.*";
            this.openFileDialog.Title = "Load Camera Preset";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Intrinsic|*.intrinsic|All|*.*";
            this.saveFileDialog.Title = "Save Camera Preset";
            // 
            // IntrinsicPresetEditControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.kryptonPanel);
            this.Name = "IntrinsicPresetEditControl";
            this.Size = new System.Drawing.Size(329, 331);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel)).EndInit();
            this.kryptonPanel.ResumeLayout(false);
            this.kryptonPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.intrinsicPresetListView)).EndInit();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
