/*
 * Lets the user switch a work-area restriction on and off, and shows its IN and OUT marks as SMPTE
 * timecodes. The on/off state lives in a static flag, so all instances share it. TimeRange reads
 * that flag and returns either TimeBounds.Disabled or the MediaProperty's mark range.
 * MediaProperty is set directly or taken from VidInpaintMediaService, and its TrimmingChanged
 * event drives UpdateState and UpdateTC, which Load also runs once. Disposing clears both links,
 * and clearing MediaProperty unhooks the event.
 */
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;
using System;
using System.Windows.Forms;

namespace melveLia.VidInpaintUI
{
    /// <summary>
    /// Just add control to any backgrround or dockpanel
    /// </summary>
    public class ActivateWorkAreaControl : UserControl
    {
        static ActivateWorkAreaControl()
        {
            // Defaults the shared flag to on before any instance exists.
            TimeRangeActivated = true;
        }

        /// <summary>
        /// ctor
        /// </summary>
        public ActivateWorkAreaControl()
        {
            InitializeComponent();

            startLabel.Values.Text = Localize.Standard_CutIn_72C5D6BB49A244BD9E2F575EAF4D7376 + ":";
            endLabel.Values.Text = Localize.Standard_CutOut_32923490FF014936B6805372BAD108E5 + ":";
            this.activateCheckButton.Values.Text = Localize.Standard_InnerWorkArea_A4AB43C8385E4914A6A1C443A1ACAADC;
        }

        /// <summary>
        /// called in dispose
        /// </summary>
        void PrivDispose()
        {
            VidInpaintMediaService = null;
            MediaProperty = null;
        }

        /// <summary>
        /// Getset - MediaService
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        public VidInpaintMediaServiceComponent VidInpaintMediaService
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mVidInpaintMediaService;
            }

            set
            {
                if (mVidInpaintMediaService != value)
                {
                    mVidInpaintMediaService = value;

                    // Adopts the service's MediaProperty only when none has been assigned, so an
                    // explicitly set MediaProperty is kept; clearing the service does not clear
                    // MediaProperty.
                    if ((mVidInpaintMediaService != null) && (MediaProperty == null))
                    {
                        MediaProperty = mVidInpaintMediaService.MediaProperty;
                    }//if (mVidInpaintMediaService != null) && (MediaProperty == null))
                }//if (mVidInpaintMediaService != value)
            }//set
        }


        /// <summary>
        /// Getset - MediaProperty
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get
            {
                return mMediaProperty;
            }

            set
            {
                if (mMediaProperty != value)
                {
                    // Moves the TrimmingChanged subscription from the old component to the new one
                    // so no handler stays attached to a replaced component; assigning null
                    // therefore just unhooks.
                    if (mMediaProperty != null)
                    {
                        mMediaProperty.TrimmingChanged -= mMediaProperty_TrimmingChanged;
                    }

                    mMediaProperty = value;

                    if (mMediaProperty != null)
                    {
                        mMediaProperty.TrimmingChanged += mMediaProperty_TrimmingChanged;
                    }
                }//if (MediaProperty != value)
            }
        }

        private void mMediaProperty_TrimmingChanged(object sender, EventArgs e)
        {
            UpdateState();
            UpdateTC();
        }

        /// <summary>
        /// Static, so the checkbox of whichever instance last ran UpdateState decides TimeRange for
        /// all instances.
        /// </summary>
        static private bool TimeRangeActivated { get; set; }

        /// <summary>
        /// Get timerange from control
        /// </summary>
        public TimeBounds TimeRange
        {
            get
            {
                // Returning Disabled here comes before MediaProperty is read, so MediaProperty may
                // be null only while the flag is off.
                if (!TimeRangeActivated)
                {
                    return TimeBounds.Disabled;
                }

                var tb = MediaProperty.ClippedLevel.MarkRange;
                return tb;
            }
        }

        private void UpdateState()
        {
            // The checkbox is the source of truth; the IN/OUT rows start hidden in the designer
            // and appear only while it is checked.
            TimeRangeActivated = activateCheckButton.Checked;
            startLabel.Visible = TimeRangeActivated;
            startText.Visible = TimeRangeActivated;
            endLabel.Visible = TimeRangeActivated;
            endText.Visible = TimeRangeActivated;
        }

        private void UpdateTC()
        {
            if (MediaProperty != null)
            {
                var tl = MediaProperty.ClippedLevel;
                // A valid media offset is added to both marks so the labels include the media's
                // offset timecode; a disabled or invalid offset leaves the marks as they are.
                if (!TimeCode.IsDisabledOrInvalid(MediaProperty.MediaOffsetTimeCode))
                {
                    tl.MarkInTimeCode += MediaProperty.MediaOffsetTimeCode;
                    tl.MarkOutTimeCode += MediaProperty.MediaOffsetTimeCode;
                }

                var inTx = MedullaMedia.SmpteTimeCodeTextFrom(tl.MarkInTimeCode);
                // The out mark is passed through MediaProperty.PredTimeCode before formatting,
                // while the in mark is formatted unchanged.
                var outTx = MedullaMedia.SmpteTimeCodeTextFrom(MediaProperty.PredTimeCode(tl.MarkOutTimeCode));
                startText.Text = inTx;
                endText.Text = outTx;
            }//if (MediaProperty != null)
        }


        private void activateButton_Click(object sender, EventArgs e)
        {
            if (MediaProperty != null)
            {
                // ActivateWorkArea is called on every click, checked or unchecked, and UpdateState
                // then copies the checkbox into the shared flag.
                MediaProperty.ActivateWorkArea();
            }

            UpdateState();
        }

        private void ActivateWorkAreaControl_Load(object sender, EventArgs e)
        {
            // If the media is already trimming when the control loads, the shared flag is switched
            // off.
            if ((MediaProperty != null) && MediaProperty.Trimming)
            {//disable if already activated
                TimeRangeActivated = false;
            }

            // The checkbox must be set from the flag before UpdateState, which copies the checkbox
            // back into the flag; in reverse order the designer's unchecked default would
            // overwrite it.
            activateCheckButton.Checked = TimeRangeActivated;

            UpdateState();
            UpdateTC();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Setting both links to null runs the MediaProperty setter, which removes the
                // TrimmingChanged handler from the component.
                PrivDispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }//Dispose

        /// <summary>
        /// Designer layout: a status icon and the checkbox fill the first row, with the IN and OUT
        /// caption/value pairs below; the value labels hold placeholder text until UpdateTC fills
        /// them.
        /// </summary>
        private void InitializeComponent()
        {
            kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            tableLayoutPanel1 = new TableLayoutPanel();
            kryptonLabel1 = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            activateCheckButton = new ComponentFactory.Krypton.Toolkit.KryptonCheckButton();
            startLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            startText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            endLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            endText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).BeginInit();
            kryptonPanel1.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            // 
            // kryptonPanel1
            // 
            kryptonPanel1.Controls.Add(tableLayoutPanel1);
            kryptonPanel1.Dock = DockStyle.Fill;
            kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            kryptonPanel1.Name = "kryptonPanel1";
            kryptonPanel1.Size = new System.Drawing.Size(204, 78);
            kryptonPanel1.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(kryptonLabel1, 0, 0);
            tableLayoutPanel1.Controls.Add(activateCheckButton, 1, 0);
            tableLayoutPanel1.Controls.Add(startLabel, 0, 1);
            tableLayoutPanel1.Controls.Add(startText, 1, 1);
            tableLayoutPanel1.Controls.Add(endLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(endText, 1, 2);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 3;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(204, 78);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // kryptonLabel1
            // 
            kryptonLabel1.Anchor = AnchorStyles.None;
            kryptonLabel1.Location = new System.Drawing.Point(10, 5);
            kryptonLabel1.Name = "kryptonLabel1";
            kryptonLabel1.Size = new System.Drawing.Size(22, 18);
            kryptonLabel1.TabIndex = 6;
            kryptonLabel1.Values.Image = Properties.Resources.tl_brak_green16;
            kryptonLabel1.Values.Text = "";
            // 
            // activateCheckButton
            // 
            activateCheckButton.Anchor = AnchorStyles.Left;
            activateCheckButton.AutoSize = true;
            activateCheckButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
            activateCheckButton.Location = new System.Drawing.Point(45, 3);
            activateCheckButton.Name = "activateCheckButton";
            activateCheckButton.Size = new System.Drawing.Size(105, 23);
            activateCheckButton.TabIndex = 5;
            activateCheckButton.Values.ImageStates.ImageCheckedNormal = Properties.Resources.ui_check_box16;
            activateCheckButton.Values.ImageStates.ImageCheckedPressed = Properties.Resources.ui_check_box16;
            activateCheckButton.Values.ImageStates.ImageCheckedTracking = Properties.Resources.ui_check_box16;
            activateCheckButton.Values.ImageStates.ImageNormal = Properties.Resources.ui_check_box_uncheck16;
            activateCheckButton.Values.ImageStates.ImagePressed = Properties.Resources.ui_check_box_uncheck16;
            activateCheckButton.Values.ImageStates.ImageTracking = Properties.Resources.ui_check_box_uncheck16;
            activateCheckButton.Values.Text = "Use Work-Area";
            activateCheckButton.Click += activateButton_Click;
            // 
            // startLabel
            // 
            startLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            startLabel.Location = new System.Drawing.Point(3, 32);
            startLabel.Name = "startLabel";
            startLabel.Size = new System.Drawing.Size(25, 17);
            startLabel.StateNormal.Padding = new System.Windows.Forms.Padding(-1, 0, -1, 0);
            startLabel.TabIndex = 1;
            startLabel.Values.Text = "IN:";
            startLabel.Visible = false;
            // 
            // startText
            // 
            startText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            startText.Location = new System.Drawing.Point(45, 32);
            startText.Name = "startText";
            startText.Size = new System.Drawing.Size(84, 17);
            startText.StateNormal.Padding = new System.Windows.Forms.Padding(-1, 0, -1, 0);
            startText.TabIndex = 2;
            startText.Values.Text = "kryptonLabel2";
            startText.Visible = false;
            // 
            // endLabel
            // 
            endLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            endLabel.Location = new System.Drawing.Point(3, 55);
            endLabel.Name = "endLabel";
            endLabel.Size = new System.Drawing.Size(36, 17);
            endLabel.StateNormal.Padding = new System.Windows.Forms.Padding(-1, 0, -1, 0);
            endLabel.TabIndex = 3;
            endLabel.Values.Text = "OUT:";
            endLabel.Visible = false;
            // 
            // endText
            // 
            endText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            endText.Location = new System.Drawing.Point(45, 55);
            endText.Name = "endText";
            endText.Size = new System.Drawing.Size(84, 17);
            endText.StateNormal.Padding = new System.Windows.Forms.Padding(-1, 0, -1, 0);
            endText.TabIndex = 4;
            endText.Values.Text = "kryptonLabel4";
            endText.Visible = false;
            // 
            // ActivateWorkAreaControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(kryptonPanel1);
            Name = "ActivateWorkAreaControl";
            Size = new System.Drawing.Size(204, 78);
            Load += ActivateWorkAreaControl_Load;
            ((System.ComponentModel.ISupportInitialize)kryptonPanel1).EndInit();
            kryptonPanel1.ResumeLayout(false);
            kryptonPanel1.PerformLayout();
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
        }

        private VidInpaintServive.VidInpaintMediaServiceComponent mVidInpaintMediaService = default;
        private MediaPropertyComponent mMediaProperty = default;
        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel startLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel startText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel endLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel endText;
        private ComponentFactory.Krypton.Toolkit.KryptonCheckButton activateCheckButton;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel kryptonLabel1;
    }//ActivateWorkAreaControl
}//melveLia
