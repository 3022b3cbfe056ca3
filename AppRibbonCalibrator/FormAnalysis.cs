/*
 * Runs a camera calibration over a time range of the linked media and offers the result as a new
 * intrinsic preset. After the form loads, a one-shot timer calls Start, which first steps frame by
 * frame through the range and feeds each frame to the calibrator (PerformFrameAnalysis), then
 * computes, optimizes and grades the intrinsic (PerformIntrinsic). The steps share form fields:
 * the Cancled and Analysing flags, LatestStatus, LatestGoodFrameCount, TotalAvgError and
 * NewIntrinsic. MediaService and the time range must be set before the timer fires. Stop only
 * raises a flag, which the scan loop polls. OK hands NewIntrinsic to IntrinsicPresets.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using melveLia.Calib.Krypton;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr;
using melveLia.SDK.CameraCalibrationClr.Service;
using System.Windows.Forms;


namespace AppRibbonCalibrator
{
    public partial class FormAnalysis : KryptonForm
    {
        #region Private Fields

        /// <summary>
        /// Picks a label text color through GetLabelTextColor: Normal is black, Warn dark orange,
        /// Error red, Good green.
        /// </summary>
        enum CtrlStyle { Normal, Warn, Error, Good }

        /// <summary>
        /// The sign of each value carries meaning, because the code tests LatestStatus &gt; 0. None
        /// is 0, and Scanning to Finished run 1 to 4. Error is -100, so InsufficientData is -99 and
        /// Cancled -98. BadCameraIntrinsic is -20 and BadVideo -19, while ModeratelyIntrinsic is 20
        /// and GoodIntrinsic 21.
        /// </summary>
        enum StatusType
        {
            None,
            Scanning,
            Calculating,
            Optimizing,
            Finished,
            Error = -100,
            InsufficientData,
            Cancled,
            BadCameraIntrinsic = -20,
            BadVideo,
            ModeratelyIntrinsic = 20,
            GoodIntrinsic
        }

        /// <summary>
        /// A single calibrator serves the whole form; Start clears it and configures it before each
        /// run.
        /// </summary>
        ICalibrator mCalib = new Calibrator();
        /// <summary>
        /// Stays Zero unless GetIntrinsic succeeds in PerformIntrinsic. Its Text is still
        /// overwritten with a generated default name either way.
        /// </summary>
        CameraIntrinsic NewIntrinsic = CameraIntrinsic.Zero;
        /// <summary>
        /// -1 means no count has been shown yet. DisplayGoodFrameCount redraws only on change, so
        /// this lets a first real count of 0 appear.
        /// </summary>
        int LatestGoodFrameCount = -1;
        /// <summary>
        /// Guards Start against re-entry while Application.DoEvents pumps messages inside the scan
        /// loop.
        /// </summary>
        bool Analysing;
        /// <summary>
        /// Set only by Stop and never cleared in this class, so after a cancel Start skips the
        /// analysis and just shows the cancelled status.
        /// </summary>
        bool Cancled;
        double TotalAvgError;
        /// <summary>
        /// The last status passed to DisplayStatus. Start, PerformIntrinsic and okButton_Click
        /// branch on it.
        /// </summary>
        StatusType LatestStatus;

        MediaServiceComponent mMediaService = null;
        CameraIntrinsicPresetsComponent mCameraIntrinsicPresets = null;
        FrameCharacterComponent mFrameCharacter = null;

        #endregion Private Fields

        #region ..structor

        /// <summary>
        /// The profile name controls and the error value stay hidden until an analysis produces a
        /// result.
        /// </summary>
        public FormAnalysis()
        {
            InitializeComponent();

            profileNameLabel.Visible = false;
            profileNameTextBox.Visible = false;
            infoLabel.Visible = false;
            errorText.Visible = false;

            // Localization //


            cancelButton.Text = Localize.Txt_Button_Cancel_689B830B3168400789A26FCD30F786E5;
            this.Text = Localize.Txt_Title_VideoAnalyzing_D1BED152E77346258E0FC087AED9B72A;
            okButton.Values.Text = Localize.Txt_Button_OK_86600CEF9A984B30BC1B0126BE826387;
            statusLabel.Values.Text = Localize.Txt_Status_Status_6B29EB411B064F87938E548717DC72D4 + ":";
            goodFramesLabel.Values.Text = Localize.Txt_Status_DetectedFrames_77A24EF7119746C5B0032C14DE322C48 + ":";
            errorLabel.Values.Text = Localize.Txt_Status_QualityIndex_8EF448213EF945E2AA02DE7DF5D1E225 + ":";
            profileNameLabel.Values.Text = Localize.Txt_Status_ProfileName_5CED6F0CA85347FA826211AEA61800CB + ":";
            infoLabel.Values.Text = Localize.Txt_Info_NameCameraProfile_07AE4E17874D4218AA2581EC2B38D9F9;


        }

        #endregion ..structor

        #region publik

        /// <summary>
        /// Gets and sets the current used MediaService.
        /// </summary>
        [Category("Linking")]
        public MediaServiceComponent MediaService
        {
            [DebuggerStepThrough]
            get { return mMediaService; }
            set
            {
                // Passes the service on to the MediaProperty component as well. Stream info and
                // frame times come from that component, while frames are fetched through
                // MediaService.Media.
                if (mMediaService != value)
                {
                    mMediaService = value;

                    MediaProperty.MediaService = value;

                }
            }
        }

        /// <summary>
        /// Gets and sets the current used Camera Intrinisc Preset Collection
        /// </summary>
        [Category("Linking")]
        public CameraIntrinsicPresetsComponent IntrinsicPresets
        {
            [DebuggerStepThrough]
            get { return mCameraIntrinsicPresets; }
            set
            {
                if (mCameraIntrinsicPresets != value)
                {
                    mCameraIntrinsicPresets = value;

                }
            }
        }

        /// <summary>
        /// Gets and sets the frame characteristic Object used in the property grid
        /// </summary>
        [Category("Linking")]
        public FrameCharacterComponent FrameCharacter
        {
            [DebuggerStepThrough]
            get { return mFrameCharacter; }
            set { mFrameCharacter = value; }
        }

        /// <summary>
        /// PerformFrameAnalysis later walks from the component's MediaCutInTime to its
        /// MediaCutOutTime.
        /// </summary>
        public void SetTimeRange(TimeCode cutIn, TimeCode cutOut)
        {
            MediaProperty.MediaCutInTimeCode = cutIn;
            MediaProperty.MediaCutOutTimeCode = cutOut;
        }
        #endregion publik


        #region Methods

        Color GetLabelTextColor(CtrlStyle s)
        {
            switch (s)
            {
                // Any unlisted style falls through to Normal and gives black.
                default:
                case CtrlStyle.Normal:
                    return Color.Black;
                case CtrlStyle.Warn:
                    return Color.DarkOrange;
                case CtrlStyle.Error:
                    return Color.Red;
                case CtrlStyle.Good:
                    return Color.Green;
            }
        }

        void DisplayStatus(StatusType stat)
        {
            string text;
            CtrlStyle sty = CtrlStyle.Normal;

            // Stored before the text is chosen, so None and any other unmatched value are recorded
            // as well, though they show "-".
            LatestStatus = stat;

            switch (stat)
            {
                case StatusType.Scanning:
                    text = Localize.Txt_Status_ScanningVideo_BCF8870D661343DB9EB0920EB10FE721;
                    break;
                case StatusType.Calculating:
                    text = Localize.Txt_Status_CalculatingIntrinsic_49A5F95AB6BA4E4E85B8C64CE29BC764;
                    break;
                case StatusType.Optimizing:
                    text = Localize.Txt_Status_Optimizing_B964FA1098C3458CA80BC7D3BE3764DD;
                    break;
                case StatusType.Finished:
                    text = Localize.Txt_Status_Finished_CC77A7E9D6E544358C16DEB484A3FF7A;
                    break;
                case StatusType.Error:
                    text = Localize.Txt_Status_Error_5510A324DF7D423E90115A50F43A92C7;
                    break;
                case StatusType.InsufficientData:
                    text = Localize.Txt_Status_InsufficientFrames_9B6C4706EF4C4A89A82335C943965F39;
                    sty = CtrlStyle.Error;
                    break;
                case StatusType.BadCameraIntrinsic:
                    text = Localize.Txt_Status_BadIntrinsic_945E6FAEABEA4A79B775CC4F1705E9CE;
                    sty = CtrlStyle.Error;
                    break;
                case StatusType.BadVideo:
                    text = Localize.Txt_Status_BadCalibVideo_8FD7C5F9BDE54A28AC5D65B0AC53B9AE;
                    sty = CtrlStyle.Error;
                    break;
                case StatusType.ModeratelyIntrinsic:
                    text = Localize.Txt_Status_ModeratelyCalibVideo_B6747FB850EE4DD5B0B599BF73FCCA09;
                    sty = CtrlStyle.Warn;
                    break;
                case StatusType.GoodIntrinsic:
                    text = Localize.Txt_Status_GoodIntrinsic_37440C45D21C4ECA89BAC5479E4AE365;
                    sty = CtrlStyle.Good;
                    break;
                case StatusType.Cancled:
                    text = Localize.Txt_Status_Cancled_287BF6ABAAEE4AC9AB28E2C931E88D12;
                    break;
                default:
                    text = "-";
                    break;
            }

            statusText.Text = text;
            statusText.StateCommon.ShortText.Color1 = GetLabelTextColor(sty);

            // The analysis runs on the UI thread and pumps messages only through DoEvents, so an
            // explicit Refresh makes the new status paint at once.
            tableLayoutPanel.Refresh();
            statusText.Refresh();
        }

        void DisplayGoodFrameCount(int count)
        {
            // Skips the repaint when the count is unchanged, since this is called for every
            // scanned frame.
            if (LatestGoodFrameCount != count)
            {
                CtrlStyle sty = CtrlStyle.Normal;
                LatestGoodFrameCount = count;

                goodFramesText.Text = count.ToString();
                // Below 10 shows red, 10 to 19 orange, 20 and more green; a count of 15 shows
                // orange.
                if (count < 10)
                {
                    sty = CtrlStyle.Error;
                }
                else if (count < 20)
                {
                    sty = CtrlStyle.Warn;
                }
                else
                {
                    sty = CtrlStyle.Good;
                }
                goodFramesText.StateCommon.ShortText.Color1 = GetLabelTextColor(sty);

                goodFramesText.Refresh();
            }
        }



        void DisplayTotalAvgError(double err)
        {
            double percent = 0.0;
            CtrlStyle sty = CtrlStyle.Normal;

            // Puts the raw error into the window title with three decimals, e.g. 0.25 becomes
            // "0.250".
            this.Text = Localize.Txt_Title_VideoAnalyzing_D1BED152E77346258E0FC087AED9B72A + "  (Avg. " + err.ToString("0.000") + ")";

            // Maps the error to a 0–10 score. Below 0.1 it scores 10. For 0.1 ≤ err < 1 the score
            // is 10·(1 − 2(√err − 0.29)): 0.25 gives √0.25 = 0.5 and 10·(1 − 0.42) = 5.8. An error
            // of 1 or more keeps 0.
            if (err < 0.1)
            {
                percent = 1.0;
            }
            else if (err < 1.0)
            {
                percent = 1.0 - 2.0 * (Math.Sqrt(err) - 0.29);
            }

            // Clamps to [0, 1]. Errors near 1 make the formula negative: 0.9 gives about −0.32,
            // which becomes 0.
            percent = Math.Max(0.0, percent);
            percent = Math.Min(1.0, percent);
            errorText.Text = string.Format("{0:0.0} {1} 10", 10.0 * percent, Localize.Txt_Standard_RangeOf_FDD45983E1F341958D45893CDE5F7E1D);
            // The color uses the raw error: above 0.5 red, above 0.4 orange, below 0.21 green.
            // Errors from 0.21 to 0.4 stay black.
            if (err > 0.5)
            {
                sty = CtrlStyle.Error;
            }
            else if (err > 0.4)
            {
                sty = CtrlStyle.Warn;
            }
            else if (err < 0.21)
            {
                sty = CtrlStyle.Good;
            }
            errorText.StateCommon.ShortText.Color1 = GetLabelTextColor(sty);
            errorText.Visible = true;
            errorLabel.Visible = true;

            errorLabel.Refresh();
            errorText.Refresh();
        }

        void Stop()
        {
            // Only sets the flag. The scan loop exits at its next check, and Start then shows the
            // cancelled status.
            Cancled = true;
        }

        /// <summary>
        /// Drives one whole analysis. Any failure or cancel still reaches the tail, which
        /// re-enables Cancel and clears Analysing.
        /// </summary>
        void Start()
        {
            if (!Analysing && !Cancled && MediaProperty != null && MediaProperty.Online)
            {
                VideoStreamInfo inf = MediaProperty.VideoStreamInf;
                Analysing = true;

                mCalib.Clear();
                // The stream frame rate is passed as a float, together with the fixed settings.
                mCalib.Config(100, 12, 6, true, (float)inf.FrameRate.Rate);		// 100, 12, 6

                goodFramesText.Text = "-";
                errorText.Text = "    ";
                errorLabel.Visible = false;

                if (!Cancled)
                {
                    DisplayStatus(StatusType.Scanning);
                    PerformFrameAnalysis();
                }

                // Checked again because PerformFrameAnalysis can set Cancled, either through Stop
                // on an unsupported pixel aspect or through a Cancel click or form close handled
                // during DoEvents.
                if (!Cancled)
                {
                    progressBar.Style = ProgressBarStyle.Marquee;
                    DisplayStatus(StatusType.Calculating);

                    // The intrinsic computation never pumps messages, so Cancel is disabled for
                    // that stretch; a click could not be handled anyway.
                    cancelButton.Enabled = false;
                    PerformIntrinsic();

                    progressBar.Visible = false;
                }
            }

            // Also reached when the guard above was false, e.g. after an earlier cancel, so the
            // status ends up as cancelled.
            if (Cancled)
            {
                DisplayStatus(StatusType.Cancled);
            }
            else if (LatestStatus == StatusType.BadCameraIntrinsic || LatestStatus == StatusType.BadVideo)
            {
                // Runs only when PerformIntrinsic left OK hidden and more than 2 good frames
                // exist. It shows a failure dialog with the instruction video path. For BadVideo
                // it then shows OK again, which PerformIntrinsic had hidden.
                if (!okButton.Visible && LatestGoodFrameCount > 2)
                {
                    FormDialog.Show(Localize.Txt_Dialog_Calibrationfailed_DB6C10161C5F4030875923168CC87A3B, Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK,
                                     Program.InstructionVideoPath);
                    if (LatestStatus == StatusType.BadVideo)
                    {
                        okButton.Visible = true;
                    }
                }
            }

            // Shows naming only when a saveable result exists, and fills it with the default name
            // that PerformIntrinsic built.
            if (!Cancled && okButton.Visible)
            {
                progressBar.Visible = false;

                profileNameLabel.Visible = true;
                profileNameTextBox.Visible = true;
                infoLabel.Visible = true;
                profileNameTextBox.Text = NewIntrinsic.Text;
            }

            cancelButton.Enabled = true;
            Analysing = false;
        }

        #endregion Methods

        #region Events

        /// <summary>
        /// The progress scale is range length × frame rate; a 10 s range at 25 fps gives a maximum
        /// of 250.
        /// </summary>
        void PerformFrameAnalysis()
        {
            VideoStreamInfo inf = MediaProperty.VideoStreamInf;
            double sec = inf.FrameRate.IRate;
            double cutIn = MediaProperty.MediaCutInTime;
            double cutOut = MediaProperty.MediaCutOutTime;
            double len = cutOut - cutIn;
            progressBar.Maximum = (int)(len * inf.FrameRate.Rate);

            // Any pixel aspect ratio more than 0.001 away from 1 warns and stops, so the intrinsic
            // step is skipped.
            if (Math.Abs(inf.PixelAspectRatio.Rate - 1) > 0.001)
            {
                MessageBox.Show(Localize.Txt_Dialog_NotSupportedAnamorphS3DInterlace_3D9B183500284149A8E988E8AD3F9584, Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Stop();
                return;
            }

            MediaProperty.MediaTime = cutIn;
            while (MediaProperty.MediaTime < cutOut)
            {
                if (Cancled)
                {
                    break;
                }

                ISuperVidFrame frame = MediaService.Media.GetVideoFrame(MediaProperty.MediaTime);
                // Time still advances when no frame is returned; that position is just skipped.
                if (frame != null)
                {
                    mCalib.Analysis(frame);
                    DisplayGoodFrameCount(mCalib.GoodFrameCount);
                    frame.Close();
                }

                progressBar.Value = (int)((MediaProperty.MediaTime - cutIn) * inf.FrameRate.Rate);
                // Lets the form repaint and handle Cancel or closing during the long scan.
                Application.DoEvents();

                // Stops scanning early once 70 good frames are collected, even before the cut-out.
                if (mCalib.GoodFrameCount >= 70)
                {
                    break;
                }

                // Steps by inf.FrameRate.IRate each pass, and the loop ends once the time reaches
                // the cut-out.
                MediaProperty.MediaTime += sec;
            }
        }

        /// <summary>
        /// Both failure paths force TotalAvgError to 1.0. That makes the OK check below hide the
        /// button, and the status stays negative, so no grade is applied.
        /// </summary>
        void PerformIntrinsic()
        {
            VideoStreamInfo inf = MediaService.Media.VideoStreamInf;
            CameraIntrinsic intrinsic;

            if (LatestGoodFrameCount <= 0 || !mCalib.PerformIntrinsic(false))
            {
                TotalAvgError = 1.0;
                DisplayStatus(StatusType.InsufficientData);
            }
            else
            {
                DisplayGoodFrameCount(mCalib.GoodFrameCount);

                intrinsic = new CameraIntrinsic();
                if (mCalib.GetIntrinsic(out intrinsic, out TotalAvgError))
                {
                    DisplayTotalAvgError(TotalAvgError);

                    DisplayStatus(StatusType.Optimizing);
                    // Optimizes the good frames, then recomputes with PerformIntrinsic(true). On
                    // failure the status becomes Error, but the first-pass intrinsic is still
                    // stored below.
                    if (!mCalib.OptimizeGoodFrames() || !mCalib.PerformIntrinsic(true))
                    {
                        TotalAvgError = 1.0;
                        DisplayStatus(StatusType.Error);
                    }
                    else
                    {
                        // The return value is not checked; the error shown afterwards is whatever
                        // this call yields.
                        mCalib.GetIntrinsic(out intrinsic, out TotalAvgError);
                        DisplayTotalAvgError(TotalAvgError);
                        DisplayStatus(StatusType.Finished);
                    }

                    // The resolution comes from the stream size, not from the calibrator.
                    intrinsic.Resolution = inf.Size;
                    NewIntrinsic = intrinsic;
                }
                else
                {
                    TotalAvgError = 1.0;
                    DisplayStatus(StatusType.InsufficientData);
                }
            }


            // Grades only after a positive status, in practice Finished. Error 0.75 or fewer than
            // 10 frames is bad. Error 0.5, or 15 frames, is moderate. Error 0.3 with 25 frames is
            // good.
            if (LatestStatus > 0)
            {
                if (TotalAvgError > 0.7 || LatestGoodFrameCount < 10)
                {
                    DisplayStatus(StatusType.BadCameraIntrinsic);
                }
                else if (TotalAvgError > 0.4 || LatestGoodFrameCount < 20)
                {
                    DisplayStatus(StatusType.ModeratelyIntrinsic);
                }
                else
                {
                    DisplayStatus(StatusType.GoodIntrinsic);
                }
            }

            // This check is separate from the grade. Error 0.75 with 12 frames is graded bad, yet
            // still keeps OK visible here.
            if (TotalAvgError > 0.8 || LatestGoodFrameCount < 8)
            {
                okButton.Visible = false;
            }
            else
            {
                okButton.Visible = true;
            }

            // Replaces the frame characteristics with the calibrator's per-frame results. A
            // warning from them overrides the grade with BadVideo and hides OK.
            if (FrameCharacter != null)
            {
                FrameCharacter.ClearCurrentMediaFrames();
                CalibratorFrameCharacteristics[] frameChars;
                mCalib.GetAnalysisFrameCharacteristics(out frameChars);
                if (frameChars != null)
                    FrameCharacter.AddFrameCharacteristics(frameChars);

                FrameCharacterComponent.WarnInfo wInfo = FrameCharacter.GetWarnInfo();
                if (wInfo.Warn)
                {
                    DisplayStatus(StatusType.BadVideo);
                    okButton.Visible = false;
                }
            }




            // Builds the default preset name from a Cam or BAD tag (by status sign), the current
            // date and time, and the error score text. If no error was ever displayed, the score
            // part is the blank text set in Start.
            NewIntrinsic.Text = string.Format("<{0}> [{3} {4}] {2}",
                                              (LatestStatus > 0 ? Localize.Txt_Status_Cam_0CCAB11D1E3E47F0AA86CB87A79EED30 : Localize.Txt_Status_BAD_063FB4A716E44895A8ECE831222F0269),
                                              Math.Ceiling(NewIntrinsic.AngularAperture * 180.0f / 3.1415),
                                              errorText.Text, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString());

        }

        void ApplyIntrinsic()
        {
            // Does nothing without a preset collection. An empty name box keeps the generated
            // default name.
            if (IntrinsicPresets != null)
            {
                if (!string.IsNullOrEmpty(profileNameTextBox.Text))
                    NewIntrinsic.Text = profileNameTextBox.Text;
                IntrinsicPresets.AddAndSelect(NewIntrinsic);
            }
        }


        /// <summary>
        /// Start runs from the timer tick after Load, so the form is shown before the blocking scan
        /// begins. No Interval is set, so the WinForms default applies.
        /// </summary>
        void FormAnalysis_Load(object sender, System.EventArgs e)
        {
            if (!DesignMode)
            {
                okButton.Visible = false;
                cancelButton.Enabled = false;
                startDelayTimer.Start();
            }
        }

        private void FormAnalysis_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Makes a running scan loop exit when the form closes.
            if (!DesignMode)
                Stop();
        }

        private void cancelButton_Click(object sender, System.EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Stop();
        }

        private void startDelayTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first, so Start runs only once per form.
            startDelayTimer.Stop();
            cancelButton.Enabled = true;
            Start();
        }

        #endregion Events

        private void okButton_Click(object sender, EventArgs e)
        {
            // A negative status such as BadVideo sets the result to Cancel. If the user confirms,
            // the preset is still added.
            DialogResult = (LatestStatus > 0 ? DialogResult.OK : DialogResult.Cancel);
            // Any result other than GoodIntrinsic asks for confirmation. Declining closes with
            // Cancel and saves nothing.
            if ((LatestStatus != StatusType.GoodIntrinsic))
            {
                if (MessageBox.Show(Localize.Txt_Dialog_WarnBadProfileSave_716444C42FEF461A99B9BE75ACE3F1B8, Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OKCancel,
                                    MessageBoxIcon.Warning) != DialogResult.OK)
                {
                    DialogResult = DialogResult.Cancel;
                    Close();
                    return;
                }
            }

            ApplyIntrinsic();
            Close();
        }
    }
}
