/*
 * Shows the end-of-export message with a link that opens the exported file and an optional OK
 * button that raises ForwardClick. Two text properties each keep an optional override and
 * otherwise fall back to a resource string, and UpdateControlText copies both onto the labels. The
 * link calls PerformPreview, which launches ExportFileName of the linked ExportComponent with the
 * shell. Launch failures are logged and then given to the linked ErrorReportComponent, or rethrown
 * when none is set.
 */
#region

using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using DirectShowLib.Conversion;
using melveLia.Mercalli.DShow;

#endregion

namespace melveLia.Mercalli.UI
{
    public class KryptonExportFinishedControl : GlossControl
    {
        private EventHandler mForwardClick;
        private ExportComponent mExport;

        private ErrorReportComponent mErrorReport;

        private string mPreviewMediaText;

        private string mExportFinishedText;

        private IContainer components;
        private KryptonPanel rootPanel;
        private TableLayoutPanel tableLayoutPanel;
        private KryptonLabel exportFinishLabel;
        private KryptonLinkLabel openMedialinkLabel;
        private KryptonButton okButton;

        public KryptonExportFinishedControl()
        {
            // Must run before UpdateControlText, which writes to the labels created here; it also
            // replaces the placeholder texts set in InitializeComponent.
            InitializeComponent();
            UpdateControlText();
        }

        public event EventHandler ForwardClick
        {
            add { mForwardClick += value; }
            remove { mForwardClick -= value; }
        }

        public virtual void OnForwardClick(EventArgs e)
        {
            // The local copy means a handler removed after the null check cannot leave a null
            // delegate to invoke.
            var handler = mForwardClick;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        [Category("Linking")]
        public ExportComponent Export
        {
            get { return mExport; }
            set
            {
                if (!ReferenceEquals(mExport, value))
                {
                    mExport = value;
                }
            }
        }

        [Category("Linking")]
        public ErrorReportComponent ErrorReport
        {
            get { return mErrorReport; }
            set { mErrorReport = value; }
        }


        [Category("Settings")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool PreviewButtonVisible
        {
            get { return openMedialinkLabel.Visible; }
            set { openMedialinkLabel.Visible = value; }
        }

        [Category("Settings")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool ForwardButtonVisible
        {
            // Starts hidden (set in InitializeComponent), matching DefaultValue(false), so
            // ForwardClick only fires once a host shows the button.
            get { return okButton.Visible; }
            set { okButton.Visible = value; }
        }

        private string DefaultPreviewMediaText
        {
            get { return Properties.Resources.LabelPreviewMedia; }
        }

        [Category("Text")]
        [Browsable(true)]
        [AmbientValue("")]
        public string PreviewMediaText
        {
            get
            {
                // An empty stored value counts as unset, so setting "" still shows the resource
                // text.
                if (!String.IsNullOrEmpty(mPreviewMediaText))
                {
                    return mPreviewMediaText;
                }

                return DefaultPreviewMediaText;
            }
            set
            {
                // A value equal to the resource text is stored as null, so the property keeps
                // following the resource and is not serialized; e.g. assigning the current default
                // leaves mPreviewMediaText null and skips the label update.
                if (Equals(value, DefaultPreviewMediaText)) { value = null; }

                if (!Equals(mPreviewMediaText, value))
                {
                    mPreviewMediaText = value;
                    UpdateControlText();
                }
            }
        }

        /// <summary>
        /// Clears only the override; the label is not refreshed here. The Reset and ShouldSerialize
        /// names follow the designer's naming pattern for this property.
        /// </summary>
        public void ResetPreviewMediaText()
        {
            mPreviewMediaText = null;
        }

        private bool ShouldSerializePreviewMediaText()
        {
            return !String.IsNullOrEmpty(mPreviewMediaText);
        }

        private string DefaultExportFinishedText
        {
            get { return Properties.Resources.MsgExportFinished; }
        }

        [Category("Text")]
        [Browsable(true)]
        [AmbientValue("")]
        public string ExportFinishedText
        {
            get
            {
                if (!String.IsNullOrEmpty(mExportFinishedText))
                {
                    return mExportFinishedText;
                }

                return DefaultExportFinishedText;
            }
            set
            {
                // Same default-to-null rule as PreviewMediaText.
                if (Equals(value, DefaultExportFinishedText)) { value = null; }

                if (!Equals(mExportFinishedText, value))
                {
                    mExportFinishedText = value;
                    UpdateControlText();
                }
            }
        }

        public void ResetExportFinishedText()
        {
            mExportFinishedText = null;
        }

        private bool ShouldSerializeExportFinishedText()
        {
            return !String.IsNullOrEmpty(mExportFinishedText);
        }

        private void UpdateControlText()
        {
            exportFinishLabel.Text = ExportFinishedText;
            openMedialinkLabel.Text = PreviewMediaText;
        }

        /// <summary>
        /// Does nothing while Export is null.
        /// </summary>
        public void PerformPreview()
        {
            if (Export != null)
            {
                try
                {
                    Process.Start(Export.ExportFileName);
                }
                catch (Exception ex)
                {
                    // The exception is always logged first; without an ErrorReport the result of
                    // Exceptions.Forward is thrown to the caller, otherwise the report handles it
                    // and the call returns normally.
                    Observer.Default.WriteException(ex);
                    if (ErrorReport == null) throw Exceptions.Forward(ex);
                    ErrorReport.HandleException(ex);
                }
            }
        }

        #region .NET / Form Functions

        private void openMedialinkLabel_LinkClicked(object sender, EventArgs e)
        {
            PerformPreview();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            OnForwardClick(EventArgs.Empty);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The three-column table gives the outer columns 50% each, so the labels in the auto-sized
        /// middle column stay centred; the third row takes the remaining height. The OK button sits
        /// outside the table, anchored bottom-right.
        /// </summary>
        private void InitializeComponent()
        {
            rootPanel = new KryptonPanel();
            okButton = new KryptonButton();
            tableLayoutPanel = new TableLayoutPanel();
            exportFinishLabel = new KryptonLabel();
            openMedialinkLabel = new KryptonLinkLabel();
            ((ISupportInitialize)rootPanel).BeginInit();
            rootPanel.SuspendLayout();
            tableLayoutPanel.SuspendLayout();
            SuspendLayout();
            //
            // rootPanel
            //
            rootPanel.Controls.Add(okButton);
            rootPanel.Controls.Add(tableLayoutPanel);
            rootPanel.Dock = DockStyle.Fill;
            rootPanel.Location = new Point(4, 4);
            rootPanel.Name = "rootPanel";
            rootPanel.PanelBackStyle = (PaletteBackStyle)57;
            rootPanel.Size = new Size(287, 135);
            rootPanel.TabIndex = 0;
            //
            // okButton
            //
            okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            okButton.Location = new Point(166, 103);
            okButton.Name = "okButton";
            okButton.Size = new Size(118, 29);
            okButton.TabIndex = 1;
            okButton.Values.Text = "OK";
            okButton.Visible = false;
            okButton.Click += okButton_Click;
            //
            // tableLayoutPanel
            //
            tableLayoutPanel.ColumnCount = 3;
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tableLayoutPanel.Controls.Add(exportFinishLabel, 1, 0);
            tableLayoutPanel.Controls.Add(openMedialinkLabel, 1, 1);
            tableLayoutPanel.Dock = DockStyle.Top;
            tableLayoutPanel.Location = new Point(0, 0);
            tableLayoutPanel.Name = "tableLayoutPanel";
            tableLayoutPanel.RowCount = 3;
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle());
            tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel.Size = new Size(287, 73);
            tableLayoutPanel.TabIndex = 0;
            //
            // exportFinishLabel
            //
            exportFinishLabel.Dock = DockStyle.Fill;
            exportFinishLabel.LabelStyle = LabelStyle.TitleControl;
            exportFinishLabel.Location = new Point(48, 3);
            exportFinishLabel.Name = "exportFinishLabel";
            exportFinishLabel.Size = new Size(190, 35);
            exportFinishLabel.StateCommon.ShortText.TextH = PaletteRelativeAlign.Center;
            exportFinishLabel.StateCommon.ShortText.TextV = PaletteRelativeAlign.Center;
            exportFinishLabel.TabIndex = 1;
            exportFinishLabel.Values.Text = "Export Finished!";
            //
            // openMedialinkLabel
            //
            openMedialinkLabel.Dock = DockStyle.Fill;
            openMedialinkLabel.LabelStyle = LabelStyle.ItalicControl;
            openMedialinkLabel.Location = new Point(48, 44);
            openMedialinkLabel.Name = "openMedialinkLabel";
            openMedialinkLabel.Size = new Size(190, 24);
            openMedialinkLabel.TabIndex = 2;
            openMedialinkLabel.Values.Text = "Preview...";
            openMedialinkLabel.LinkClicked += openMedialinkLabel_LinkClicked;
            //
            // KryptonExportFinishedControl
            //
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(rootPanel);
            Gloss = false;
            Name = "KryptonExportFinishedControl";
            Padding = new Padding(4);
            Size = new Size(295, 143);
            ((ISupportInitialize)rootPanel).EndInit();
            rootPanel.ResumeLayout(false);
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ResumeLayout(false);
        }
        #endregion

    }
}
