/*
 * Shows and edits the export settings of a linked ExportComponent: format, file name and folder,
 * plus Start and Cancel. Setting ExportComponent subscribes this control to the component's change
 * events. Those events refill the format list, the path boxes and the enable state, while the
 * user's edits in the boxes and the format list are written back to the component. A shared
 * counter, DisableNotifyCount, marks refreshes made by code, so the handlers that write back skip
 * them. IsInitializing quiets most refreshes between BeginInit and EndInit. Start and Cancel go to
 * a linked WorkflowComponent when one is set, and otherwise straight to the ExportComponent.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DirectShowLib;
using DirectShowLib.Conversion.Export;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Util;

using melveLia.Mercalli.DShow;
using melveLia.Mercalli.UI.Properties;

#endregion

namespace melveLia.Mercalli.UI {
    /// <summary>
    /// A rounded GlossControl panel. ISupportInitialize lets a container set several properties in
    /// a batch, with one repaint at EndInit.
    /// </summary>
    public class KryptonExportMediaFileControl : GlossControl, ISupportInitialize {
        /// <summary>
        /// Name with no folder and no extension. The browse dialog uses it when no export name is
        /// set yet, and the file-name box falls back to it when emptied.
        /// </summary>
        private static string DefaultFileName = "Mercalli-Output";
        /// <summary>
        /// Pairs a DirectShow device with the text to show for it.
        /// </summary>
        private class CodecItem {
            public CodecItem(DsDevice dev, string txt) {
                this.Device = dev;
                this.Text = txt;
            }

            public string Text { get; set; }
            public DsDevice Device { get; set; }
        }


        /// <summary>
        /// Read by the export event handlers, the combo box handler and both Validating handlers.
        /// Any of them that would feed a value back into ExportComponent acts only while this is
        /// zero.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// True only between ISupportInitialize.BeginInit and EndInit. The export handlers that
        /// check it and the SplitscreenOptionVisible setter skip their refresh while it is set.
        /// </summary>
        private bool IsInitializing = false;

        private WorkflowComponent mWorkflow = null;
        private ExportComponent mExport = null;
        private TransformComponent mTransform = null;
        
        /// <summary>
        /// The builder last taken from ExportComponent. The setter compares by reference, so
        /// handing over the same builder again does not refresh the exporter control or the path
        /// boxes.
        /// </summary>
        private ExportGraphBuilder mExportGraphBuilder = null;

        /// <summary>
        /// Starts true, matching the DefaultValue attribute on SplitscreenOptionVisible.
        /// </summary>
        private bool mSplitscreenOptionVisible = true;

        /// <summary>
        /// The texts from Resources overwrite the literal texts set in InitializeComponent, so
        /// these assignments must come after it creates the controls.
        /// </summary>
        public KryptonExportMediaFileControl() {
            InitializeComponent();

            splitscreenLabel.Text = Resources.LabelCompare;
            exportFormatLabel.Text = Resources.LabelFormat;
            exportFileNameLabel.Text = Resources.LabelFileName;
            exportFolderLabel.Text = Resources.LabelFolder;

            browseExportMediaButton.Text = Resources.BrowseButton;
            startExportButton.Text = Resources.SaveMediaButton;
            cancelExportButton.Text = Resources.CancelButton;

            saveMediaFileDialog.Title = Resources.SaveMediaFileDialogTitel;
        }

        void ISupportInitialize.BeginInit() {
            IsInitializing = true;
        }

        /// <summary>
        /// Repaints once initialisation ends, because property changes made during it skipped their
        /// own refresh.
        /// </summary>
        void ISupportInitialize.EndInit() {
            IsInitializing = false;
            this.Invalidate();
        }

        [Category("Linking")]
        public WorkflowComponent Workflow {
            get {
                return mWorkflow;
            }
            set {
                if (mWorkflow != value) {
                    mWorkflow = value;
                }
            }
        }

        [Category("Linking")]
        public ExportComponent ExportComponent {
            get {
                return mExport;
            }
            // Unsubscribes from the old component before subscribing to the new one, so no handler
            // stays attached to a component this control no longer shows. Update is also called
            // when the value becomes null; UpdateState then leaves the controls as they are.
            set {
                if (mExport != value) {
                    if (mExport != null) {
                        mExport.ExportDscChanged -= new EventHandler(mExport_ExportDscChanged);
                        mExport.RunningChanged -= new EventHandler(mExport_RunningChanged);
                        mExport.SourceFileNameChanged -= new EventHandler(mExport_SourceFileNameChanged);
                        mExport.ExportAbleChanged -= new EventHandler(mExport_ExportAbleChanged);
                        mExport.AvailableExportersChanged -= new EventHandler(mExport_AvailableExportersChanged);
                        mExport.SelectedExporterChanged -= new EventHandler(mExport_SelectedExporterChanged);
                        mExport.GraphChanged -= new EventHandler(mExport_GraphChanged);
                    }
                    mExport = value;
                    if (mExport != null) {
                        mExport.ExportDscChanged += new EventHandler(mExport_ExportDscChanged);
                        mExport.RunningChanged += new EventHandler(mExport_RunningChanged);
                        mExport.SourceFileNameChanged += new EventHandler(mExport_SourceFileNameChanged);
                        mExport.ExportAbleChanged += new EventHandler(mExport_ExportAbleChanged);
                        mExport.AvailableExportersChanged += new EventHandler(mExport_AvailableExportersChanged);
                        mExport.SelectedExporterChanged += new EventHandler(mExport_SelectedExporterChanged);
                        mExport.GraphChanged += new EventHandler(mExport_GraphChanged);
                    }
                    // On null the format list keeps its old binding, and Update returns at once
                    // from both of its steps.
                    if (mExport != null) {
                        BuildContainerItems();
                    }
                    Update();
                }
            }
        }

        /// <summary>
        /// A graph change can leave the combo box out of step with SelectedExporter, so the
        /// selection is synced again once a graph exists.
        /// </summary>
        void mExport_GraphChanged(object sender, EventArgs e) {
            if (!IsInitializing && DisableNotifyCount == 0) {
                if (ExportComponent.Graph != null)
                    OnSelectedExporterChanged();
            }
        }

        void mExport_SelectedExporterChanged(object sender, EventArgs e) {
            if (!IsInitializing && DisableNotifyCount == 0) {
                OnSelectedExporterChanged();
            }
        }

        /// <summary>
        /// Rebinds the format list when the set of exporters changes. BuildContainerItems then
        /// selects the component's current exporter again.
        /// </summary>
        void mExport_AvailableExportersChanged(object sender, EventArgs e) {
            if (!IsInitializing && DisableNotifyCount == 0) {
                BuildContainerItems();
            }
        }

        /// <summary>
        /// Enable-state handlers like this one ignore IsInitializing and DisableNotifyCount,
        /// because they never write back into ExportComponent.
        /// </summary>
        void mExport_ExportAbleChanged(object sender, EventArgs e) {
            UpdateState();
        }

        /// <summary>
        /// A new source file gets a derived export name. Update runs after SetFileName so the boxes
        /// show the new path.
        /// </summary>
        void mExport_SourceFileNameChanged(object sender, EventArgs e) {
            SetFileName(ExportComponent.GetExportFileName(ExportComponent.SourceFileName));
            Update();
        }

        /// <summary>
        /// Running switches the lock on the edit controls and which of Start and Cancel is enabled.
        /// </summary>
        void mExport_RunningChanged(object sender, EventArgs e) {
            UpdateState();
        }

        /// <summary>
        /// A new export descriptor carries a new graph builder. See OnExportDscChanged for the
        /// refresh that follows.
        /// </summary>
        void mExport_ExportDscChanged(object sender, EventArgs e) {
            if (!IsInitializing && DisableNotifyCount == 0) {
                OnExportDscChanged();
            }
        }

        [Category("Linking")]
        public TransformComponent Transform {
            get {
                return mTransform;
            }
            // The split-screen option control gets the new Transform before the events are
            // rewired, so it is already linked when UpdateState runs.
            set {
                if (mTransform != value) {
                    if (mTransform != null) {
                        mTransform.SplitscreenChanged -= new EventHandler(mTransform_SplitscreenChanged);
                        mTransform.ConnectedChanged -= new EventHandler(mTransform_ConnectedChanged);
                    }
                    splitscreenOptionControl.Transform = value;
                    mTransform = value;
                    if (mTransform != null) {
                        mTransform.SplitscreenChanged += new EventHandler(mTransform_SplitscreenChanged);
                        mTransform.ConnectedChanged += new EventHandler(mTransform_ConnectedChanged);
                    }
                    UpdateState();
                }
            }
        }

        /// <summary>
        /// Connection and split-screen changes only re-run UpdateState, which locks the option
        /// control while an export runs.
        /// </summary>
        void mTransform_ConnectedChanged(object sender, EventArgs e) {
            UpdateState();
        }

        void mTransform_SplitscreenChanged(object sender, EventArgs e) {
            UpdateState();
        }

        /// <summary>
        /// Kept in a field rather than read from the child controls, because UpdateState copies it
        /// onto the split-screen label and control on every call.
        /// </summary>
        [Category("Visible"), DefaultValue(typeof(bool), "true"), Description("Show the splitscreen-buttons"), Browsable(true)]
        public bool SplitscreenOptionVisible {
            get {
                return mSplitscreenOptionVisible;
            }
            set {
                // While initialising, only the flag is stored. Visibility is applied by a later
                // UpdateState.
                if (mSplitscreenOptionVisible != value) {
                    mSplitscreenOptionVisible = value;
                    if (!IsInitializing) {
                        UpdateState();
                    }
                }
            }
        }

        [Category("Visible"), Browsable(true), DefaultValue(typeof(bool), "true"), Description("Show Buttons for Start/Cancel export")]
        public bool ShowControlButtons {
            get {
                return startExportButton.Visible;
            }
            set {
                startExportButton.Visible = value;
                cancelExportButton.Visible = value;
            }
        }

        [Category("Visible"), Browsable(true), DefaultValue(typeof(bool), "true"), Description("Show Controls to choose the container-format and the codec")]
        public bool ShowFormatChooser {
            get {
                return containerComboBox.Visible;
            }
            set {
                exportFormatLabel.Visible = value;
                containerComboBox.Visible = value;
            }
        }


        /// <summary>
        /// Setting a different builder forwards it to the exporter control and refreshes the path
        /// boxes. Setting the same builder does nothing.
        /// </summary>
        private ExportGraphBuilder ExportGraphBuilder {
            get {
                return mExportGraphBuilder;
            }
            set {
                if (mExportGraphBuilder != value) {
                    mExportGraphBuilder = value;
                    exporterControl.ExportGraphBuilder  = value;
                    MediaPathFromExport();
                }
            }
        }

        /// <summary>
        /// False while unlinked, so PerformExport, PerformCancel and UpdateState can test it before
        /// reading ExportComponent.Running.
        /// </summary>
        internal bool ExportAble {
            get {
                return ExportComponent != null && ExportComponent.ExportGraphAvailable;
            }
        }
        /// <summary>
        /// The user's documents folder (SpecialFolder.Personal), read anew on each access.
        /// </summary>
        private string DefaultFolderName {
            get {
                return Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
        }

        #region Functions
        /// <summary>
        /// Fills the path boxes first and then sets enable state and visibility. It is called by
        /// the ExportComponent setter, the source-file handler and OnExportDscChanged.
        /// </summary>
        public void Update() {
            UpdateValues();
            UpdateState();
        }

        /// <summary>
        /// Locks the path, format, browse, split-screen and exporter controls while
        /// ExportComponent.Running is true. Without an ExportComponent (unlinked, or not yet
        /// linked when the Transform setter or the transform events reach here) it does nothing.
        /// </summary>
        private void UpdateState() {
            if (ExportComponent == null) {
                return;
            }
            // Raising DisableNotifyCount makes the event handlers that check it return early. A
            // control change made during this refresh is then not taken as a user edit. The count
            // is a nesting counter, not a flag, so every increment needs a matching decrement.
            ++DisableNotifyCount;
            exportFileNameTextBox.Enabled = !ExportComponent.Running;
            exportFolderTextBox.Enabled = !ExportComponent.Running;
            containerComboBox.Enabled = !ExportComponent.Running;
            browseExportMediaButton.Enabled = !ExportComponent.Running;
            splitscreenOptionControl.Enabled = !ExportComponent.Running;
            exporterControl.Enabled = !ExportComponent.Running;

            // Start and Cancel stay disabled together until a graph is available. After that,
            // exactly one of them is enabled, depending on Running.
            if (!ExportAble) {
                startExportButton.Enabled = false;
                cancelExportButton.Enabled = false;
            } else {
                startExportButton.Enabled = !ExportComponent.Running;
                cancelExportButton.Enabled = ExportComponent.Running;
            }

            splitscreenLabel.Visible = SplitscreenOptionVisible;
            splitscreenOptionControl.Visible = SplitscreenOptionVisible;

            --DisableNotifyCount;
        }

        /// <summary>
        /// Refreshes only the path boxes, for example after the browse dialog wrote a new name,
        /// without touching enable state.
        /// </summary>
        private void UpdateValues() {
            ++DisableNotifyCount;
            MediaPathFromExport();
            --DisableNotifyCount;
        }

        /// <summary>
        /// Splits ExportFileName into the two boxes under DisableNotifyCount, so their Validating
        /// handlers do not write the split value back. For "C:\Videos\clip.avi" the name box gets
        /// "clip.avi" and the folder box gets "C:\Videos".
        /// </summary>
        private void MediaPathFromExport() {
            if (ExportComponent == null) {
                return;
            }
            string fileName = ExportComponent.ExportFileName;
            ++DisableNotifyCount;
            exportFileNameTextBox.Text = Path.GetFileName(fileName);
            // A bare name such as "clip.avi" has no directory part, so the folder box is cleared.
            exportFolderTextBox.Text = Path.GetDirectoryName(fileName);
            --DisableNotifyCount;
        }

        /// <summary>
        /// Joins the two boxes with Path.Combine. For example, folder "C:\Videos" and name
        /// "clip.avi" give "C:\Videos\clip.avi". A rooted name in the file box replaces the folder
        /// entirely.
        /// </summary>
        private void ExportPathFromControls() {
            ExportComponent.ExportFileName = Path.Combine(exportFolderTextBox.Text, exportFileNameTextBox.Text);
        }

        /// <summary>
        /// Copies the component's selected exporter into the combo box. The try/finally keeps the
        /// counter balanced even if setting SelectedItem throws.
        /// </summary>
        private void OnSelectedExporterChanged() {
            if (ExportComponent == null) {
                return;
            }
            try {
                ++DisableNotifyCount;
                containerComboBox.SelectedItem = ExportComponent.SelectedExporter;
            } finally {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Runs only when the export descriptor changes. It hands the new graph builder to the
        /// exporter control, which also refreshes the path boxes, and then refreshes the whole
        /// panel.
        /// </summary>
        private void OnExportDscChanged() {
            if (ExportComponent == null) {
                return;
            }
            try {
                // While the count is raised, any GraphChanged, SelectedExporterChanged,
                // AvailableExportersChanged or ExportDscChanged raised during this refresh is
                // ignored, so this refresh does not start itself again.
                ++DisableNotifyCount;
                ExportGraphBuilder = ExportComponent.ExportGraphBuilder;

                Update();
            } finally {
                --DisableNotifyCount;
            }
        }

        /// <summary>
        /// Rebinds the format list to the available exporters, then re-selects the current
        /// exporter. Rebinding can change the selected item, so the re-selection has to come after
        /// it.
        /// </summary>
        private void BuildContainerItems() {
            if (ExportComponent != null) {
                ++DisableNotifyCount;
                // Binding replaces the placeholder "Text" item that InitializeComponent put into
                // the list. The raised count covers any selection change the rebinding fires.
                containerComboBox.DataSource = ExportComponent.AvailableExporters;
                containerComboBox.DisplayMember = "name";
                --DisableNotifyCount;
            }
            // Runs even while unlinked. OnSelectedExporterChanged then returns at once.
            OnSelectedExporterChanged();
        }

        /// <summary>
        /// Does nothing when no graph is available or an export is already running. When a workflow
        /// is linked, it starts the export. Otherwise this control asks CheckOverwrite itself,
        /// because the save dialog has OverwritePrompt turned off.
        /// </summary>
        public void PerformExport() {
            if (!ExportAble) {
                return;
            }
            if (ExportComponent.Running) {
                return;
            }
            if (Workflow != null) {
                Workflow.PerformAndStartExport();
            } else {
                if (ExportComponent.CheckOverwrite())
                    ExportComponent.Start();
            }
        }

        /// <summary>
        /// Cancels only an export that is running. The workflow handles cancelling when one is
        /// linked.
        /// </summary>
        public void PerformCancel() {
            if (!ExportAble) {
                return;
            }
            if (!ExportComponent.Running) {
                return;
            }
            if (Workflow != null) {
                Workflow.Cancel();
            } else {
                ExportComponent.Stop();
            }
        }

        /// <summary>
        /// Ignored while unlinked. The path boxes are not refreshed here, so a caller that needs
        /// them current follows with Update, as mExport_SourceFileNameChanged does.
        /// </summary>
        public void SetFileName(string fileName) {
            if (ExportComponent != null) {
                ExportComponent.ExportFileName = fileName;
            }
        }
        #endregion

        #region Gui Events
        private void cancelExportButton_Click(object sender, EventArgs e) {
            PerformCancel();
        }

        private void startExportButton_Click(object sender, EventArgs e) {
            PerformExport();
        }

        /// <summary>
        /// With no export name set yet, the dialog opens in the Personal folder with
        /// DefaultFileName. Otherwise it opens at the current path. Cancelling the dialog leaves
        /// the path unchanged.
        /// </summary>
        private void browseExportMediaButton_Click(object sender, EventArgs e) {
            if (string.IsNullOrEmpty(ExportComponent.ExportFileName)) {
                saveMediaFileDialog.InitialDirectory = DefaultFolderName;
                saveMediaFileDialog.FileName = DefaultFileName;
            } else {
                // For a bare name such as "clip.avi" the directory part is empty, and the dialog
                // then chooses its own start folder.
                saveMediaFileDialog.InitialDirectory = System.IO.Path.GetDirectoryName(ExportComponent.ExportFileName);
                saveMediaFileDialog.FileName = System.IO.Path.GetFileName(ExportComponent.ExportFileName);
            }
            if (saveMediaFileDialog.ShowDialog() == DialogResult.OK) {
                // SaveFileDialog.FileName is a full path, so it replaces both folder and name.
                // UpdateValues then splits it back into the two boxes.
                ExportComponent.ExportFileName = saveMediaFileDialog.FileName;
                UpdateValues();
            }
        }

        /// <summary>
        /// A non-zero DisableNotifyCount means the selection was set by code, in
        /// OnSelectedExporterChanged or when the data source was rebound. Skipping the write then
        /// keeps the combo box from feeding the same exporter back into ExportComponent and
        /// looping.
        /// </summary>
        private void containerComboBox_SelectedIndexChanged(object sender, EventArgs e) {
            if (DisableNotifyCount == 0) {
                // With a DataSource binding, SelectedItem is the bound exporter object itself, not
                // its display text.
                ExportComponent.SelectedExporter = (Exporter)containerComboBox.SelectedItem;
            }
        }
        #endregion

        /// <summary>
        /// Skipped while fields are being filled from ExportComponent, so a programmatic text
        /// change never rewrites ExportFileName. An emptied name falls back to DefaultFileName
        /// before the path is rebuilt.
        /// </summary>
        private void exportFileNameTextBox_Validating(object sender, CancelEventArgs e) {
            if (DisableNotifyCount != 0) {
                return;
            }

            // For example, folder "C:\Videos" with an emptied name gives C:\Videos joined with
            // DefaultFileName, with no extension added.
            if (string.IsNullOrEmpty(exportFileNameTextBox.Text)) {
                exportFileNameTextBox.Text = DefaultFileName;
            }

            ExportPathFromControls();
        }

        /// <summary>
        /// Same rule as the file-name box. An emptied folder falls back to the Personal special
        /// folder.
        /// </summary>
        private void exportFolderTextBox_Validating(object sender, CancelEventArgs e) {
            if (DisableNotifyCount != 0) {
                return;
            }

            // For example, an emptied folder with name "clip.avi" gives the documents folder
            // joined with clip.avi.
            if (string.IsNullOrEmpty(exportFolderTextBox.Text)) {
                exportFolderTextBox.Text = DefaultFolderName;
            }

            ExportPathFromControls();
        }

        private void mainPanel_Paint(object sender, PaintEventArgs e) {

        }

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Only the components container is disposed here. base.Dispose disposes the child
            // controls through the Controls collection.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Krypton Designer Template
        #region Components
        private IContainer components = null;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox exportFolderTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox exportFileNameTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton browseExportMediaButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelExportButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton startExportButton;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel mainPanel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel exportFolderLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel exportFileNameLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel exportFormatLabel;
        private System.Windows.Forms.SaveFileDialog saveMediaFileDialog;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel splitscreenLabel;
        private KryptonSplitscreenOptionControl splitscreenOptionControl;
        private ComponentFactory.Krypton.Toolkit.KryptonComboBox containerComboBox;
        private KryptonExporterControl exporterControl;
        #endregion

        /// <summary>
        /// Builds a docked panel holding a two-column table, with labels on the left and inputs on
        /// the right, and Start and Cancel anchored bottom right. The exporter control spans both
        /// columns in the row that takes the spare height, and the last row is a fixed spacer. The
        /// format list allows picking only. The save dialog's own overwrite prompt is off, and the
        /// Validating, Click and SelectedIndexChanged handlers are wired here.
        /// </summary>
        private void InitializeComponent() {
            this.exportFolderTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.exportFileNameTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.browseExportMediaButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cancelExportButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.startExportButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.mainPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.containerComboBox = new ComponentFactory.Krypton.Toolkit.KryptonComboBox();
            this.splitscreenLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.exportFormatLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.exportFolderLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.exportFileNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.splitscreenOptionControl = new melveLia.Mercalli.UI.KryptonSplitscreenOptionControl();
            this.exporterControl = new melveLia.Mercalli.UI.KryptonExporterControl();
            this.saveMediaFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerComboBox)).BeginInit();
            this.SuspendLayout();
            // 
            // exportFolderTextBox
            // 
            this.exportFolderTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFolderTextBox.Location = new System.Drawing.Point(86, 222);
            this.exportFolderTextBox.Name = "exportFolderTextBox";
            this.exportFolderTextBox.Size = new System.Drawing.Size(442, 20);
            this.exportFolderTextBox.TabIndex = 15;
            this.exportFolderTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.exportFolderTextBox_Validating);
            // 
            // exportFileNameTextBox
            // 
            this.exportFileNameTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFileNameTextBox.Location = new System.Drawing.Point(86, 196);
            this.exportFileNameTextBox.Name = "exportFileNameTextBox";
            this.exportFileNameTextBox.Size = new System.Drawing.Size(442, 20);
            this.exportFileNameTextBox.TabIndex = 14;
            this.exportFileNameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.exportFileNameTextBox_Validating);
            // 
            // browseExportMediaButton
            // 
            this.browseExportMediaButton.AutoSize = true;
            this.browseExportMediaButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.browseExportMediaButton.Location = new System.Drawing.Point(459, 248);
            this.browseExportMediaButton.Name = "browseExportMediaButton";
            this.browseExportMediaButton.Size = new System.Drawing.Size(69, 23);
            this.browseExportMediaButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(8, -1, 8, -1);
            this.browseExportMediaButton.TabIndex = 13;
            this.browseExportMediaButton.Values.Text = "Browse...";
            this.browseExportMediaButton.Click += new System.EventHandler(this.browseExportMediaButton_Click);
            // 
            // cancelExportButton
            // 
            this.cancelExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.cancelExportButton.Location = new System.Drawing.Point(420, 337);
            this.cancelExportButton.Name = "cancelExportButton";
            this.cancelExportButton.Size = new System.Drawing.Size(120, 28);
            this.cancelExportButton.TabIndex = 12;
            this.cancelExportButton.Values.Text = "Cancel";
            this.cancelExportButton.Click += new System.EventHandler(this.cancelExportButton_Click);
            // 
            // startExportButton
            // 
            this.startExportButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.startExportButton.Location = new System.Drawing.Point(285, 337);
            this.startExportButton.Name = "startExportButton";
            this.startExportButton.Size = new System.Drawing.Size(120, 28);
            this.startExportButton.TabIndex = 11;
            this.startExportButton.Values.Text = "Save Media";
            this.startExportButton.Click += new System.EventHandler(this.startExportButton_Click);
            // 
            // mainPanel
            // 
            this.mainPanel.Controls.Add(this.tableLayoutPanel);
            this.mainPanel.Controls.Add(this.cancelExportButton);
            this.mainPanel.Controls.Add(this.startExportButton);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(2, 2);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(6);
            this.mainPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.GroupWorkspace;
            this.mainPanel.Size = new System.Drawing.Size(549, 374);
            this.mainPanel.TabIndex = 16;
            this.mainPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.mainPanel_Paint);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.tableLayoutPanel.ColumnCount = 2;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.containerComboBox, 1, 0);
            this.tableLayoutPanel.Controls.Add(this.splitscreenLabel, 0, 5);
            this.tableLayoutPanel.Controls.Add(this.exportFormatLabel, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.exportFolderLabel, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.browseExportMediaButton, 1, 4);
            this.tableLayoutPanel.Controls.Add(this.exportFileNameLabel, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.exportFolderTextBox, 1, 3);
            this.tableLayoutPanel.Controls.Add(this.exportFileNameTextBox, 1, 2);
            this.tableLayoutPanel.Controls.Add(this.splitscreenOptionControl, 1, 5);
            this.tableLayoutPanel.Controls.Add(this.exporterControl, 0, 1);
            this.tableLayoutPanel.Location = new System.Drawing.Point(9, 9);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 7;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(531, 322);
            this.tableLayoutPanel.TabIndex = 18;
            // 
            // containerComboBox
            // 
            this.containerComboBox.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.containerComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.containerComboBox.DropDownWidth = 80;
            this.containerComboBox.Items.AddRange(new object[] {
            "Text"});
            this.containerComboBox.Location = new System.Drawing.Point(86, 4);
            this.containerComboBox.MinimumSize = new System.Drawing.Size(70, 0);
            this.containerComboBox.Name = "containerComboBox";
            this.containerComboBox.Size = new System.Drawing.Size(442, 27);
            this.containerComboBox.StateCommon.ComboBox.Back.Color1 = System.Drawing.Color.Black;
            this.containerComboBox.StateCommon.ComboBox.Border.DrawBorders = ((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders)((((ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Top | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Bottom)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Left)
            | ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.Right)));
            this.containerComboBox.StateCommon.ComboBox.Border.Rounding = 4;
            this.containerComboBox.StateCommon.ComboBox.Border.Width = 1;
            this.containerComboBox.StateCommon.ComboBox.Content.Color1 = System.Drawing.Color.White;
            this.containerComboBox.StateCommon.ComboBox.Content.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.containerComboBox.StateCommon.Item.Content.Padding = new System.Windows.Forms.Padding(2);
            this.containerComboBox.TabIndex = 20;
            this.containerComboBox.Text = "Text";
            this.containerComboBox.SelectedIndexChanged += new System.EventHandler(this.containerComboBox_SelectedIndexChanged);
            // 
            // splitscreenLabel
            // 
            this.splitscreenLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitscreenLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.splitscreenLabel.Location = new System.Drawing.Point(3, 277);
            this.splitscreenLabel.Name = "splitscreenLabel";
            this.splitscreenLabel.Size = new System.Drawing.Size(77, 22);
            this.splitscreenLabel.TabIndex = 20;
            this.splitscreenLabel.Values.Text = "Compare:";
            // 
            // exportFormatLabel
            // 
            this.exportFormatLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFormatLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalControl;
            this.exportFormatLabel.Location = new System.Drawing.Point(3, 3);
            this.exportFormatLabel.Name = "exportFormatLabel";
            this.exportFormatLabel.Size = new System.Drawing.Size(77, 28);
            this.exportFormatLabel.TabIndex = 18;
            this.exportFormatLabel.Values.Text = "Format:";
            // 
            // exportFolderLabel
            // 
            this.exportFolderLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFolderLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.exportFolderLabel.Location = new System.Drawing.Point(3, 222);
            this.exportFolderLabel.Name = "exportFolderLabel";
            this.exportFolderLabel.Size = new System.Drawing.Size(77, 20);
            this.exportFolderLabel.TabIndex = 17;
            this.exportFolderLabel.Values.Text = "Folder:";
            // 
            // exportFileNameLabel
            // 
            this.exportFileNameLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exportFileNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.NormalPanel;
            this.exportFileNameLabel.Location = new System.Drawing.Point(3, 196);
            this.exportFileNameLabel.Name = "exportFileNameLabel";
            this.exportFileNameLabel.Size = new System.Drawing.Size(77, 20);
            this.exportFileNameLabel.TabIndex = 16;
            this.exportFileNameLabel.Values.Text = "Filename:";
            // 
            // splitscreenOptionControl
            // 
            this.splitscreenOptionControl.BackColor = System.Drawing.Color.Transparent;
            this.splitscreenOptionControl.HorizontalButtonText = "";
            this.splitscreenOptionControl.Location = new System.Drawing.Point(86, 277);
            this.splitscreenOptionControl.Name = "splitscreenOptionControl";
            this.splitscreenOptionControl.ShowLabel = false;
            this.splitscreenOptionControl.Size = new System.Drawing.Size(68, 22);
            this.splitscreenOptionControl.TabIndex = 21;
            this.splitscreenOptionControl.Transform = null;
            this.splitscreenOptionControl.VerticalButtonText = "";
            // 
            // exporterControl
            // 
            this.exporterControl.BackColor = System.Drawing.Color.Transparent;
            this.exporterControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel.SetColumnSpan(this.exporterControl, 2);
            this.exporterControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.exporterControl.Location = new System.Drawing.Point(3, 37);
            this.exporterControl.Name = "exporterControl";
            this.exporterControl.Size = new System.Drawing.Size(525, 153);
            this.exporterControl.TabIndex = 23;
            // 
            // saveMediaFileDialog
            // 
            this.saveMediaFileDialog.OverwritePrompt = false;
            this.saveMediaFileDialog.Title = "Save Media";
            // 
            // KryptonExportMediaFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderRadius = 12;
            this.Controls.Add(this.mainPanel);
            this.Gloss = false;
            this.Name = "KryptonExportMediaFileControl";
            this.Padding = new System.Windows.Forms.Padding(2);
            this.Size = new System.Drawing.Size(553, 378);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.containerComboBox)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
