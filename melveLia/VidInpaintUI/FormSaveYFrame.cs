/*
 * A dialog that takes a file name and a frame-to-frame duration and passes both to the service's
 * SaveYFrame, with a callback that moves a progress bar. The duration is read from a persistent
 * local setting on Load and written back when a save starts. The Start button's click handler
 * calls Start, which runs SaveYFrame inside a try. The Aborted and Running flags are shared by
 * Start, UpdateProgress and FormClosing, so a close request during the save is deferred until
 * SaveYFrame returns. Service must be assigned before Start is pressed.
 */
namespace melveLia.VidInpaintUI
{
    public class FormSaveYFrame : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// Set by FormClosing or by a failed save, and never cleared, so once a dialog is aborted
        /// it stays aborted; UpdateProgress and Start read it.
        /// </summary>
        private bool Aborted;

        /// <summary>
        /// True only while SaveYFrame is executing inside Start's try block; FormClosing cancels
        /// any close while it is set.
        /// </summary>
        private bool Running;

        private melveLia.VidInpaintServive.VidInpaintMediaServiceComponent mService;

        private global::System.ComponentModel.IContainer components;

        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel;

        private global::System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;

        private global::System.Windows.Forms.TableLayoutPanel optionTableLayoutPanel;

        private global::System.Windows.Forms.ProgressBar progressBar;

        private ComponentFactory.Krypton.Toolkit.KryptonButton startButton;

        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;

        private ComponentFactory.Krypton.Toolkit.KryptonLabel f2fDurationLabel;

        private ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown f2fDurationNumericUpDown;

        private ComponentFactory.Krypton.Toolkit.KryptonLabel fileNameLabel;

        private ComponentFactory.Krypton.Toolkit.KryptonTextBox fileNameTextBox;

        /// <summary>
        /// The dialog does not create a service; the caller must assign one, or Start throws
        /// ArgumentNullException.
        /// </summary>
        public global::melveLia.VidInpaintServive.VidInpaintMediaServiceComponent Service
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.mService;
            }
            set
            {
                this.mService = value;
            }
        }

        /// <summary>
        /// Reads and writes the text box directly, so the value is whatever text the user typed at
        /// that moment.
        /// </summary>
        public string FileName
        {
            [global::System.Diagnostics.DebuggerStepThrough]
            get
            {
                return this.fileNameTextBox.Text;
            }
            set
            {
                this.fileNameTextBox.Text = value;
            }
        }

        public FormSaveYFrame()
        {
            this.InitializeComponent();
        }

        private void Start()
        {
            if (string.IsNullOrEmpty(this.FileName))
            {
                throw new global::System.Exception("FileName");
            }
            if (this.Service == null)
            {
                throw new global::System.ArgumentNullException("Service");
            }
            // Stored before the save starts, so the chosen duration is remembered even when the
            // save fails.
            global::melveLia.MedullaClr.Medulla.PersistentEnvarcSetFLOAT32(global::melveLia.MedullaClr.Envarc_Location.Envarc_Location_Local, global::melveLia.VidInpaintServive.VidInpaintParam.VidInpaintEnv_FrameToFrameDuration, (float)this.f2fDurationNumericUpDown.Value);
            try
            {
                // Set inside the try, so the finally that clears it covers every way out of the
                // call, including a thrown exception.
                this.Running = true;
                // The control's value is a decimal with one decimal place, cast to float here; for
                // example, 2.5 in the box is passed as 2.5f.
                this.Service.SaveYFrame(this.FileName, (float)this.f2fDurationNumericUpDown.Value, new global::melveLia.VidInpaintServive.UpdateProgress(this.UpdateProgress));
            }
            catch (global::System.Exception ex)
            {
                // A failed save is treated like a cancel, so the dialog closes after the exception
                // is reported.
                this.Aborted = true;
                // The exception is reported and not rethrown, so the click handler returns
                // normally after a failure.
                global::melveLia.MedullaClr.Medulla.VerboseException(ex);
            }
            finally
            {
                // Cleared in finally so FormClosing can never stay blocked after an exception.
                this.Running = false;
            }
            // After a successful save the dialog stays open and only the caption changes; the
            // button still closes the dialog with DialogResult.Cancel.
            this.cancelButton.Text = "Close";
            if (this.Aborted)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Progress callback: p is clamped to 0..1 and scaled to the bar's Maximum of 1000, so
        /// 0.4375 shows as 437. It returns false once closing has been requested.
        /// </summary>
        private bool UpdateProgress(float p)
        {
            p = global::System.Math.Max(0f, p);
            p = global::System.Math.Min(1f, p);
            this.progressBar.Value = (int)(p * (float)this.progressBar.Maximum);
            return !this.Aborted;
        }

        private void FormSaveYFrame_Load(object sender, global::System.EventArgs e)
        {
            // Skipped in the designer, so opening the form there does not read the persistent
            // setting.
            if (!base.DesignMode)
            {
                // Falls back to 0 when no duration has been stored yet.
                global::melveLia.MedullaClr.Medulla.PersistentEnvarcGetFLOAT32(global::melveLia.MedullaClr.Envarc_Location.Envarc_Location_Local, global::melveLia.VidInpaintServive.VidInpaintParam.VidInpaintEnv_FrameToFrameDuration, out var value, 0f);
                this.f2fDurationNumericUpDown.Value = (decimal)value;
            }
        }

        private void startButton_Click(object sender, global::System.EventArgs e)
        {
            if (string.IsNullOrEmpty(this.FileName))
            {
                return;
            }
            // Disabled first and never re-enabled, so each dialog runs at most one save.
            this.startButton.Enabled = false;
            this.Start();
        }

        private void FormSaveYFrame_FormClosing(object sender, global::System.Windows.Forms.FormClosingEventArgs e)
        {
            this.Aborted = true;
            // Closing sets Aborted so the next UpdateProgress call returns false, and is refused
            // while SaveYFrame is still running; once Start sees Aborted it calls Close again,
            // which then goes through because Running is false.
            e.Cancel = this.Running;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The main table has three columns. The options table and the progress bar span all three,
        /// and Start and Cancel sit in columns 1 and 2 of the bottom row. The progress bar's
        /// Maximum of 1000 is the scale that UpdateProgress multiplies by.
        /// </summary>
        private void InitializeComponent()
        {
            this.kryptonPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.mainTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.optionTableLayoutPanel = new global::System.Windows.Forms.TableLayoutPanel();
            this.f2fDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.f2fDurationNumericUpDown = new ComponentFactory.Krypton.Toolkit.KryptonNumericUpDown();
            this.fileNameLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.fileNameTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.progressBar = new global::System.Windows.Forms.ProgressBar();
            this.startButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            ((global::System.ComponentModel.ISupportInitialize)this.kryptonPanel).BeginInit();
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.optionTableLayoutPanel.SuspendLayout();
            base.SuspendLayout();
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).Controls.Add(this.mainTableLayoutPanel);
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).Dock = global::System.Windows.Forms.DockStyle.Fill;
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).Location = new global::System.Drawing.Point(0, 0);
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).Name = "kryptonPanel";
            this.kryptonPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.ControlClient;
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).Size = new global::System.Drawing.Size(436, 190);
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).TabIndex = 0;
            this.mainTableLayoutPanel.BackColor = global::System.Drawing.Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 3;
            this.mainTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
            this.mainTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.mainTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.mainTableLayoutPanel.Controls.Add(this.optionTableLayoutPanel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.progressBar, 0, 1);
            this.mainTableLayoutPanel.Controls.Add(this.startButton, 1, 2);
            this.mainTableLayoutPanel.Controls.Add(this.cancelButton, 2, 2);
            this.mainTableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new global::System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.RowCount = 3;
            this.mainTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
            this.mainTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.mainTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Absolute, 20f));
            this.mainTableLayoutPanel.Size = new global::System.Drawing.Size(436, 190);
            this.mainTableLayoutPanel.TabIndex = 0;
            this.optionTableLayoutPanel.BackColor = global::System.Drawing.Color.DimGray;
            this.optionTableLayoutPanel.ColumnCount = 2;
            this.mainTableLayoutPanel.SetColumnSpan(this.optionTableLayoutPanel, 3);
            this.optionTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle());
            this.optionTableLayoutPanel.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100f));
            this.optionTableLayoutPanel.Controls.Add(this.f2fDurationLabel, 0, 0);
            this.optionTableLayoutPanel.Controls.Add(this.f2fDurationNumericUpDown, 1, 0);
            this.optionTableLayoutPanel.Controls.Add(this.fileNameLabel, 0, 1);
            this.optionTableLayoutPanel.Controls.Add(this.fileNameTextBox, 1, 1);
            this.optionTableLayoutPanel.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.optionTableLayoutPanel.Location = new global::System.Drawing.Point(3, 3);
            this.optionTableLayoutPanel.Name = "optionTableLayoutPanel";
            this.optionTableLayoutPanel.Padding = new global::System.Windows.Forms.Padding(6);
            this.optionTableLayoutPanel.RowCount = 2;
            this.optionTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.optionTableLayoutPanel.Size = new global::System.Drawing.Size(430, 139);
            this.optionTableLayoutPanel.TabIndex = 0;
            this.f2fDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationLabel).Location = new global::System.Drawing.Point(9, 9);
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationLabel).Name = "f2fDurationLabel";
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationLabel).Size = new global::System.Drawing.Size(144, 19);
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationLabel).TabIndex = 0;
            this.f2fDurationLabel.Values.Text = "Frame To Frame Duration:";
            this.f2fDurationNumericUpDown.AlwaysActive = false;
            this.f2fDurationNumericUpDown.DecimalPlaces = 1;
            this.f2fDurationNumericUpDown.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationNumericUpDown).Location = new global::System.Drawing.Point(159, 9);
            this.f2fDurationNumericUpDown.Maximum = new decimal(new int[4] { 1000000, 0, 0, 0 });
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationNumericUpDown).Name = "f2fDurationNumericUpDown";
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationNumericUpDown).Size = new global::System.Drawing.Size(120, 22);
            ((global::System.Windows.Forms.Control)(object)this.f2fDurationNumericUpDown).TabIndex = 1;
            this.f2fDurationNumericUpDown.TextAlign = global::System.Windows.Forms.HorizontalAlignment.Right;
            this.fileNameLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.BoldControl;
            ((global::System.Windows.Forms.Control)(object)this.fileNameLabel).Location = new global::System.Drawing.Point(9, 37);
            ((global::System.Windows.Forms.Control)(object)this.fileNameLabel).Name = "fileNameLabel";
            ((global::System.Windows.Forms.Control)(object)this.fileNameLabel).Size = new global::System.Drawing.Size(59, 19);
            ((global::System.Windows.Forms.Control)(object)this.fileNameLabel).TabIndex = 2;
            this.fileNameLabel.Values.Text = "Filename:";
            this.fileNameTextBox.AlwaysActive = false;
            ((global::System.Windows.Forms.Control)(object)this.fileNameTextBox).Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.fileNameTextBox.InputControlStyle = ComponentFactory.Krypton.Toolkit.InputControlStyle.Ribbon;
            ((global::System.Windows.Forms.Control)(object)this.fileNameTextBox).Location = new global::System.Drawing.Point(159, 37);
            ((global::System.Windows.Forms.Control)(object)this.fileNameTextBox).Name = "fileNameTextBox";
            ((global::System.Windows.Forms.Control)(object)this.fileNameTextBox).Size = new global::System.Drawing.Size(262, 20);
            ((global::System.Windows.Forms.Control)(object)this.fileNameTextBox).TabIndex = 3;
            this.mainTableLayoutPanel.SetColumnSpan(this.progressBar, 3);
            this.progressBar.Dock = global::System.Windows.Forms.DockStyle.Top;
            this.progressBar.Location = new global::System.Drawing.Point(3, 148);
            this.progressBar.Maximum = 1000;
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new global::System.Drawing.Size(430, 8);
            this.progressBar.TabIndex = 1;
            ((global::System.Windows.Forms.Control)(object)this.startButton).Location = new global::System.Drawing.Point(247, 162);
            ((global::System.Windows.Forms.Control)(object)this.startButton).Name = "startButton";
            ((global::System.Windows.Forms.Control)(object)this.startButton).Size = new global::System.Drawing.Size(90, 25);
            ((global::System.Windows.Forms.Control)(object)this.startButton).TabIndex = 2;
            this.startButton.Values.Text = "Start";
            ((global::System.Windows.Forms.Control)(object)this.startButton).Click += new global::System.EventHandler(startButton_Click);
            this.cancelButton.DialogResult = global::System.Windows.Forms.DialogResult.Cancel;
            ((global::System.Windows.Forms.Control)(object)this.cancelButton).Location = new global::System.Drawing.Point(343, 162);
            ((global::System.Windows.Forms.Control)(object)this.cancelButton).Name = "cancelButton";
            ((global::System.Windows.Forms.Control)(object)this.cancelButton).Size = new global::System.Drawing.Size(90, 25);
            ((global::System.Windows.Forms.Control)(object)this.cancelButton).TabIndex = 3;
            this.cancelButton.Values.Text = "Cancel";
            base.AutoScaleDimensions = new global::System.Drawing.SizeF(6f, 13f);
            base.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            base.CancelButton = this.cancelButton;
            base.ClientSize = new global::System.Drawing.Size(436, 190);
            base.Controls.Add(this.kryptonPanel);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormSaveYFrame";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.StartPosition = global::System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Save Y Frame";
            base.Load += new global::System.EventHandler(FormSaveYFrame_Load);
            base.FormClosing += new global::System.Windows.Forms.FormClosingEventHandler(FormSaveYFrame_FormClosing);
            ((global::System.ComponentModel.ISupportInitialize)this.kryptonPanel).EndInit();
            ((global::System.Windows.Forms.Control)(object)this.kryptonPanel).ResumeLayout(false);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.optionTableLayoutPanel.ResumeLayout(false);
            this.optionTableLayoutPanel.PerformLayout();
            base.ResumeLayout(false);
        }
    }
}
