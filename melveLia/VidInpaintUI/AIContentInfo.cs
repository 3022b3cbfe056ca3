/*
 * Shows, for the media service's currently selected content record, the share of AI duration in
 * the combined AI and manual duration, plus both durations as readable text. BeginInit hooks
 * Application.Idle outside design mode and disposing unhooks it. On every 32nd idle pass, while
 * the table is really visible, UpdateInfos refreshes the labels, but only after the service's
 * LayerModifiedCounter has moved. VidInpaintMediaService must be assigned before the control is
 * shown, because UpdateInfos reads it directly.
 */
using melveLia.MedullaClr.MediaClr;
using melveLia.VidInpaintServive;
using System;
using System.Windows.Forms;

namespace melveLia.VidInpaintUI
{
    /// <summary>
    /// Control to display ´INformation about AI MaskComputation.
    /// </summary>
    public class AIContentInfo : UserControl, System.ComponentModel.ISupportInitialize
    {
        /// <summary>
        /// ctor
        /// </summary>
        public AIContentInfo()
        {
            InitializeComponent();

            // Runs after InitializeComponent so the localized captions, each with a trailing
            // colon, replace the designer's English defaults.
            aiProzLabel.Values.Text = Localize.Title_AIRatio_C8C191E0EC2C4E38A457EB5EFA1C541F + ":";
            aiDurationLabel.Values.Text = Localize.Title_AIDuration_B2DF0437CA7F428181AABE270686818C + ":";
            manualDurationLabel.Values.Text = Localize.Title_MadeByHumans_2AD3263B749E4B8CA693B3106066A6CB + ":";
        }//AIContentInfo

        /// <summary>
        /// Application.Idle is a static event that holds a reference to this control, so it must be
        /// unhooked here or the handler keeps firing after disposal.
        /// </summary>
        private void PrvDispose()
        {
            System.Windows.Forms.Application.Idle -= Application_Idle;
            VidInpaintMediaService = null;
        }//PrvDispose

        public void BeginInit()
        {
            // The DesignMode test keeps the idle refresh from being hooked while the control is
            // hosted in a designer.
            if (DesignMode == false)
            {//generic
                System.Windows.Forms.Application.Idle += Application_Idle;
            }//generic
        }//BeginInit

        public void EndInit()
        {
        }//EndInit

        /// <summary>
        /// Getset - MediaService
        /// </summary>
        [System.ComponentModel.Category("Linking")]
        public VidInpaintMediaServiceComponent VidInpaintMediaService
        {
            get
            {
                return mVidInpaintMediaService;
            }

            set
            {
                // Only stores the reference and attaches no events, since changes are found by
                // polling LayerModifiedCounter from the idle handler.
                if (mVidInpaintMediaService != value)
                {
                    mVidInpaintMediaService = value;
                }//if (MediaService != value)
            }//set
        }//VidInpaintMediaService

        /// <summary>
        /// Returns a/(a+b), or 0 when the sum is below 1, which also covers two zero durations;
        /// e.g. a=30, b=90 gives 0.25, shown as "25.0%", while a=0.4, b=0.3 (sum 0.7) gives 0.
        /// </summary>
        static double RatioOf(double a, double b)
        {
            var x = a + b;
            if (x < 1) return 0;
            return a / x;
        }//RatioOf

        /// <summary>
        /// Formats a duration through MedullaMedia with the localized singular and plural words for
        /// second, minute and hour.
        /// </summary>
        static string HumanDurationTimeText(double tm)
        {
           return MedullaMedia.HumanDurationTimeText(tm, Localize.Standard_Second_0FD6A1EF14D848938C71667E9B701285, Localize.Standard_Seconds_C718CD2A854F43A689D0C847F44950FF, Localize.Standard_Minute_CA0DD9D14A924840B9B872D500E64A23, Localize.Standard_Minutes_C09C9A72463E4725A42FA55CE5E27C67, Localize.Standard_Hour_171C1EEEFB464B29B1B7E23B2E71FB0B, Localize.Standard_Hours_721F3497ADE44A7AB3523B88CE4054CD);
        }//HumanDurationTimeText

        private void UpdateInfos(bool force)
        {
            // The counter serves as a change stamp; LastLayerModifiedCounter starts at 0, so while
            // the service still reports 0 and force is false the designer's "-" placeholders stay.
            var layerstate = VidInpaintMediaService.LayerModifiedCounter;

            if ((layerstate != LastLayerModifiedCounter) || force)
            {
                LastLayerModifiedCounter = layerstate;
                ContentRecord record = default;

                // Without loaded media the record stays null and all three values fall back to
                // "-".
                if (VidInpaintMediaService.Loaded)
                {
                    record = VidInpaintMediaService.CurrentSelectedContentRecord();
                }//VidInpaintMediaService.Loaded

                if (record == null)
                {
                    aiProzText.Text = "-";
                    aiDurationText.Text = "-";
                    manualDurationText.Text = "-";
                }
                else
                {//record valid
                    // The ratio is scaled to percent and shown with one decimal place.
                    aiProzText.Text = string.Format("{0:0.0}%", 100 * RatioOf(record.AI.TotalDuration, record.Manual.TotalDuration));
                    aiDurationText.Text = HumanDurationTimeText(record.AI.TotalDuration);
                    manualDurationText.Text = HumanDurationTimeText(record.Manual.TotalDuration);
                }//record valid
            }//if ((layerstate != LastLayerModifiedCounter) || force)
        }//UpdateInfos

        private void Application_Idle(object sender, System.EventArgs e)
        {
            if (DesignMode == false)
            {//generic
                // Reentrancy guard: if Idle fires again while a refresh is running, the nested
                // call does nothing, and the finally block always restores the count.
                if (DisableNotifyCount == 0)
                {
                    try
                    {
                        DisableNotifyCount += 1;
                        Tick += 1;

                        // Throttles refreshes to every 32nd idle event; after Tick wraps past
                        // int.MaxValue the mask still matches every 32nd value.
                        if ((Tick & 31) == 0)
                        {//unimportant UI
                            // Skips the work when the table is not actually on screen.
                            if (melveLia.MedullaClr.Medulla.IsControlReallyVisible(this.tableLayoutPanel1))
                            {
                                UpdateInfos(false);
                            }//IsControlReallyVisible
                        }//unimportant UI
                    }
                    catch (Exception ex)
                    {
                        // Exceptions from the refresh, including one from an unassigned service,
                        // are reported and swallowed so the idle loop keeps running.
                        melveLia.MedullaClr.Medulla.DebugException(ex);
                    }
                    finally
                    {
                        DisableNotifyCount -= 1;
                    }

                }//if (DisableNotifyCount == 0)
            }//if (DesignMode == false)
        }//Application_Idle

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrvDispose();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }//if (disposing && (components != null))
            base.Dispose(disposing);
        }//Dispose
             //Globals
        int DisableNotifyCount;
        /// <summary>
        /// Counts idle events for the 32-step throttle.
        /// </summary>
        int Tick;
        /// <summary>
        /// Last LayerModifiedCounter seen by UpdateInfos, used to skip refreshes when nothing has
        /// changed.
        /// </summary>
        uint LastLayerModifiedCounter;
        VidInpaintMediaServiceComponent
                                mVidInpaintMediaService = default;

        /// <summary>
        /// Designer layout: a two-column table with captions on the left and values on the right;
        /// row 1 is a fixed 10-pixel spacer, so the duration rows sit at rows 2 and 3.
        /// </summary>
        private void InitializeComponent()
        {
            tableLayoutPanel1 = new TableLayoutPanel();
            aiProzLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            aiProzText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            aiDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            aiDurationText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            manualDurationLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            manualDurationText = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            tableLayoutPanel1.SuspendLayout();
            SuspendLayout();
            tableLayoutPanel1.AutoSize = true;
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.ColumnCount = 2;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle());
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.Controls.Add(aiProzLabel, 0, 0);
            tableLayoutPanel1.Controls.Add(aiProzText, 1, 0);
            tableLayoutPanel1.Controls.Add(aiDurationLabel, 0, 2);
            tableLayoutPanel1.Controls.Add(aiDurationText, 1, 2);
            tableLayoutPanel1.Controls.Add(manualDurationLabel, 0, 3);
            tableLayoutPanel1.Controls.Add(manualDurationText, 1, 3);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.RowStyles.Add(new RowStyle());
            tableLayoutPanel1.Size = new System.Drawing.Size(218, 164);
            tableLayoutPanel1.TabIndex = 0;
            // 
            // aiProzLabel
            // 
            aiProzLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            aiProzLabel.Location = new System.Drawing.Point(3, 3);
            aiProzLabel.Name = "aiProzLabel";
            aiProzLabel.Size = new System.Drawing.Size(23, 19);
            aiProzLabel.TabIndex = 0;
            aiProzLabel.Values.Text = "AI:";
            // 
            // aiProzText
            // 
            aiProzText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            aiProzText.Location = new System.Drawing.Point(108, 3);
            aiProzText.Name = "aiProzText";
            aiProzText.Size = new System.Drawing.Size(15, 19);
            aiProzText.TabIndex = 1;
            aiProzText.Values.Text = "-";
            // 
            // aiDurationLabel
            // 
            aiDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            aiDurationLabel.Location = new System.Drawing.Point(3, 48);
            aiDurationLabel.Name = "aiDurationLabel";
            aiDurationLabel.Size = new System.Drawing.Size(72, 19);
            aiDurationLabel.TabIndex = 2;
            aiDurationLabel.Values.Text = "AI Duration:";
            // 
            // aiDurationText
            // 
            aiDurationText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            aiDurationText.Location = new System.Drawing.Point(108, 48);
            aiDurationText.Name = "aiDurationText";
            aiDurationText.Size = new System.Drawing.Size(15, 19);
            aiDurationText.TabIndex = 3;
            aiDurationText.Values.Text = "-";
            // 
            // manualDurationLabel
            // 
            manualDurationLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            manualDurationLabel.Location = new System.Drawing.Point(3, 73);
            manualDurationLabel.Name = "manualDurationLabel";
            manualDurationLabel.Size = new System.Drawing.Size(99, 19);
            manualDurationLabel.TabIndex = 4;
            manualDurationLabel.Values.Text = "Manual Duration:";
            // 
            // manualDurationText
            // 
            manualDurationText.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.ShortText;
            manualDurationText.Location = new System.Drawing.Point(108, 73);
            manualDurationText.Name = "manualDurationText";
            manualDurationText.Size = new System.Drawing.Size(15, 19);
            manualDurationText.TabIndex = 5;
            manualDurationText.Values.Text = "-";
            // 
            // AIContentInfo
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tableLayoutPanel1);
            Name = "AIContentInfo";
            Size = new System.Drawing.Size(218, 164);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        private System.ComponentModel.IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel aiProzLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel aiProzText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel aiDurationLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel aiDurationText;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel manualDurationLabel;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel manualDurationText;
    }//AIContentInfo
}//melveLia
