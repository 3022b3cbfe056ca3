/*
 * Provides a toolbar that drives object tracking through a VidInpaint media service: the record
 * button starts or stops tracking, the step buttons track one frame per press and then repeat
 * while held, and the run buttons track automatically until the edge of the range. UpdateControls
 * enables the buttons and the tick timer from the service's TrackingActivated and TrackingEnabled,
 * and runs again on every TrackingStateChanged. The tick timer makes the record button blink and
 * advances any pending track. DisableNotifyCount is shared state: while the control itself moves
 * the media time, the MediaTimeChanged it causes does not end the track. BeginInit and EndInit
 * hold back UpdateControls until designer setup is done.
 */
using System;
using System.Media;
using System.Drawing;
using System.Drawing.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;

using melveLia;
using melveLia.MedullaClr;

using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service; 
using melveLia.MedullaClr.MediaClr.Krypton;


namespace melveLia.VidInpaintUI
{
    using Medulla = melveLia.MedullaClr.Medulla;
    /// <summary>
    /// Toolbar control that starts, stops, steps and runs object tracking on the linked media
    /// service.
    /// </summary>
    public class TrackRecordCtrlControl : UserControl, ISupportInitialize
    {                                               
        /// <summary>
        /// Nesting counter; while it is above zero, UpdateControls and the MediaTimeChanged handler
        /// do nothing. It is raised inside UpdateControls and around TrackTo.
        /// </summary>
        int DisableNotifyCount;
        /// <summary>
        /// Counts timer ticks; it is used only to work out the blink phase of the record button.
        /// </summary>
        int TickCount;
        /// <summary>
        /// Signed step in frames for each increment, and 0 while idle. A single step is ±1, auto
        /// tracking starts at ±5, and a held step button triples ±1 to ±3.
        /// </summary>
        int TrackingDirection;
        /// <summary>
        /// Sign of the last started track, read by autoButton_Click; ToggleRecordMode resets it to
        /// +1.
        /// </summary>
        int LastTrackingDirection = +1;
        /// <summary>
        /// SystemTime when BeginTrack ran; the tick handler measures the 0.50 hold delay from it.
        /// </summary>
        double IncrementTrackingTime;
        /// <summary>
        /// False while a held step waits for its hold delay; once true, every timer tick advances
        /// the track.
        /// </summary>
        bool IncrementTrackingRepead;
        double StartTime;

        /// <summary>
        /// Starts true so that a control built in code works without BeginInit; the designer's
        /// BeginInit clears it.
        /// </summary>
        bool Initialized=true;
        
        /// <summary>
        /// Initializes a new instance.
        /// </summary>
        public TrackRecordCtrlControl()
        {            
            // InitializeComponent must run first, because UpdateTooltips uses the buttons and the
            // tooltip it creates.
            InitializeComponent();
            PrvInit();
        }
        
        void PrvInit()
        {
            UpdateTooltips(); 
        }

        /// <summary>
        /// Setting the service to null goes through its setter, which unhooks TrackingStateChanged.
        /// </summary>
        void PrvDispose()
        {
            VidInpaintMediaService = null;
            ButtonLeaved = null;
        }       
        
        public void BeginInit()
        {
            Initialized=false;
        }
        
        /// <summary>
        /// Runs the UpdateControls calls that were skipped while Initialized was false.
        /// </summary>
        public void EndInit()
        {
            Initialized=true;
            UpdateControls();
        }
        
        /// <summary>
        /// Raised on mouse-up of every button except the settings button, which has no MouseUp
        /// handler.
        /// </summary>
        public event EventHandler ButtonLeaved;
        public virtual void OnButtonLeaved(EventArgs e)
        {
            if (ButtonLeaved!=null) ButtonLeaved(this,e);
        }
	

        /// <summary>
        /// Gets/sets the related media service.
        /// </summary>
        /// <value>The related media service or null.</value>
        [Category("Linking")]
        public melveLia.VidInpaintServive.VidInpaintMediaServiceComponent VidInpaintMediaService
        {
            [DebuggerStepThrough()]
            get {
                return mVidInpaintMediaService;
            }
            set {
                // Assigning the same instance again does nothing, so the handler is never
                // subscribed twice. The old service is unhooked before the field changes, and the
                // new one is hooked after.
                if (mVidInpaintMediaService!=value)
                {
                    if (mVidInpaintMediaService!=null)
                        mVidInpaintMediaService.TrackingStateChanged-=new EventHandler(mVidInpaintMediaService_TrackingStateChanged);

                    mVidInpaintMediaService=value;
                    
                   

                    if (mVidInpaintMediaService!=null)
                        mVidInpaintMediaService.TrackingStateChanged+=new EventHandler(mVidInpaintMediaService_TrackingStateChanged);

                    UpdateControls();

                }
                
            }
        }

        /// <summary>
        /// Any change in the service's tracking state refreshes the enabled state of the buttons
        /// and the timer.
        /// </summary>
        void mVidInpaintMediaService_TrackingStateChanged(object sender, EventArgs e)
        {
            UpdateControls();
        }

        /// <summary>
        /// Gets/sets the related Mediaproperty.
        /// </summary>
        /// <value>The related Mediaproperty or null.</value>
        [Category("Linking")]
        public MediaPropertyComponent MediaProperty
        {
            [DebuggerStepThrough()]
            get {
                return mMediaProperty;
            }
            set {
                 // Unlike the service setter, this setter does not call UpdateControls.
                 if (mMediaProperty!=value)
                 {
                    if (mMediaProperty!=null)
                        mMediaProperty.MediaTimeChanged-=new EventHandler(mMediaProperty_MediaTimeChanged);

                    mMediaProperty=value;

                    if (mMediaProperty!=null)
                        mMediaProperty.MediaTimeChanged+=new EventHandler(mMediaProperty_MediaTimeChanged);
                 }
            }
        }

        /// <summary>
        /// A media time change from elsewhere stops any step or auto track. Changes that come from
        /// this control's own TrackTo arrive while DisableNotifyCount is above zero and are
        /// ignored.
        /// </summary>
        void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
        {
            if (!DesignMode && Initialized && DisableNotifyCount==0)
            {
                EndTrack();
            }
        }


        /// <summary>
        /// Clock read by BeginTrack and compared against the 0.50 hold delay in tickTimer_Tick.
        /// </summary>
        double SystemTime {
            [DebuggerStepThrough()]
            get {
                return pSystemClr.Performence.PerformanceTime();
            }
        }

        bool AutoTrackEnabled {
            [DebuggerStepThrough()]
            get {
                return mAutoTrackEnabled;
            }
            set {
                mAutoTrackEnabled=value;
            }
        }

        void UpdateTooltips()
        {            
            // Clears the old tips first, so that calling this again does not stack entries.
            toolTip.RemoveAll();
            toolTip.SetToolTip(recordButton.TooltipControl,Localize.Standard_StartOrStopObjectTracking_49A4B345C78144AEB05EC17739030610);
            toolTip.SetToolTip(stepLeftButton.TooltipControl,Localize.Standard_BackwardTracking_10C1910521AC47F0A2ADA1451C7D8171);
            toolTip.SetToolTip(stepRightButton.TooltipControl,Localize.Standard_ForwardTracking_D7C97AD5A92C457EA7084B4D21804A30);
            toolTip.SetToolTip(reloadButton.TooltipControl,Localize.Standard_RefocusObject_40467446FCA34843AD85F701677CF0CC);
            toolTip.SetToolTip(runLeftButton.TooltipControl,Localize.Standard_BackwardTrackingUntilMark_86F38E1E0B994CE89C1A67E2542EB7E6);
            toolTip.SetToolTip(runRightButton.TooltipControl,Localize.Standard_ForwardTrackingUntilMark_98AD016A0E72455CA37E86EE7FD11A46);
        }

        void PlayWarnBeep()
        {
            SystemSounds.Beep.Play();
        }

        void PlayFinishedBeep()
        {
            SystemSounds.Asterisk.Play();
        }

        void UpdateControls()
        {           
            // Skipped in the designer, before EndInit, and while an update or one of this
            // control's own TrackTo calls is in progress.
            if (Initialized && DisableNotifyCount==0 && !DesignMode)
            {
                try {
                    // Raised for the whole update, so notifications that its changes set off do
                    // not re-enter it.
                    DisableNotifyCount++;

                    bool mediaValid = VidInpaintMediaService!=null;

                    bool trackingActivated=false;
                    bool trackingEnabled=false;
                    if (mediaValid)
                    {
                        trackingActivated=VidInpaintMediaService.TrackingActivated;
                        trackingEnabled=VidInpaintMediaService.TrackingEnabled;

                        // Default frame duration when the service has no MediaProperty.
                        double duration=0.05;
                        if (VidInpaintMediaService.MediaProperty!=null)
                            duration=VidInpaintMediaService.MediaProperty.FrameDuration.ToDouble();

                        // The interval is 500 times the frame duration, with a floor of 10. For
                        // example, 0.04 gives 20, the default 0.05 gives 25, and 0.01 gives 5,
                        // which is raised to 10.
                        this.tickTimer.Interval=(int)Math.Max(10, 500*duration);
                    }

                    // Recording is governed by TrackingEnabled, but stepping, running and the
                    // timer need TrackingActivated. With no service, everything is disabled.
                    this.recordButton.Enabled=trackingEnabled;

                    this.stepLeftButton.Enabled=trackingActivated;
                    this.stepRightButton.Enabled=trackingActivated;
                    this.reloadButton.Enabled=trackingActivated;

                    this.runLeftButton.Enabled=trackingActivated;
                    this.runRightButton.Enabled=trackingActivated;
                    this.tickTimer.Enabled=trackingActivated;

                    if (this.tickTimer.Enabled)
                        StartTime=SystemTime;

                    // When tracking goes inactive, the auto and step state is dropped and the
                    // blink style is reset, because the timer may have left the button as
                    // NavigatorMini.
                    if (!trackingActivated)
                    {
                        this.AutoTrackEnabled=false;
                        this.TrackingDirection=0;

                        recordButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;
                    }                
                
                } finally {
                    DisableNotifyCount--;
                }                
            }
        }

        /// <summary>
        /// Starts a new tracking.
        /// </summary>
        void StartTracking()
        {
            // Clears any leftover direction before the service starts a new tracking.
            this.TrackingDirection=0;
            this.VidInpaintMediaService.StartTracking();
        }

        /// <summary>
        /// Stops the tracking.
        /// </summary>
        void StopTracking()
        {
            // Ends the track and stops the timer before stopping the service, so that no tick can
            // call TrackTo afterwards.
            EndTrack();

            this.tickTimer.Stop();

            VidInpaintMediaService.StopTracking(true);            
        }

        /// <summary>
        /// Records the direction and start time of a track. Repeating stays off until the tick
        /// handler sees the hold delay pass.
        /// </summary>
        void BeginTrack(int direction)
        {
            TrackingDirection=direction;
            LastTrackingDirection=TrackingDirection;
            IncrementTrackingTime=SystemTime;
            IncrementTrackingRepead=false;
        }

        /// <summary>
        /// Clears both auto mode and the direction, which makes the tick handler stop advancing,
        /// then refreshes the controls.
        /// </summary>
        void EndTrack()
        {
            AutoTrackEnabled=false;
            TrackingDirection=0;
            UpdateControls();
        }


        void Reload()
        {
            // Stops any running track before the service recaptures its tracker.
            EndTrack();

            VidInpaintMediaService.RecaptureTracker();
        }

        /// <summary>
        /// Works as a toggle: if auto tracking is on, it stops, even when called with the other
        /// direction. Otherwise it starts at five frames per tick and repeats at once, without the
        /// hold delay.
        /// </summary>
        void BeginAutoTrack(int direction)
        {
            if (AutoTrackEnabled)
            {
                EndTrack();
            }
            else
            {
                AutoTrackEnabled=true;
            }

            if (AutoTrackEnabled)
            {
               BeginTrack(direction*5);
               IncrementTrackingRepead=true;
            }
        }


        /// <summary>
        /// Returns the next frame time, tc plus Step times direction, kept within the tracking
        /// range. If onlyInnerRange is set and the range would be left, it returns tc unchanged,
        /// which callers read as no movement.
        /// </summary>
        TimeCode ClipTrackingTime(TimeCode tc, int direction, bool onlyInnerRange)
        {
            MediaPropertyComponent mediaProperty=VidInpaintMediaService.MediaProperty;
            if (mediaProperty==null) throw new ArgumentNullException("VidInpaintMediaService.MediaProperty");


            TimeCode value = tc;

            MediaPropertyComponent.TimeLevel level=mediaProperty.ClippedLevel;

            // The range uses the cut points when trimming and the marks otherwise; the out point
            // is moved back one frame by PredTimeCode.
            TimeCode mediaInTC=(mediaProperty.Trimming ? level.CutInTimeCode : level.MarkInTimeCode);
            TimeCode mediaOutTC=(mediaProperty.Trimming ? level.CutOutTimeCode : level.MarkOutTimeCode);
            mediaOutTC=mediaProperty.PredTimeCode(mediaOutTC);

            // Verkleinere Bereich abhängig von Layerbereich
            Guid layerID=VidInpaintMediaService.TrackingLayerID;
            value.Value+=value.Step*direction;
            // With a tracking layer, the range is narrowed to the layer's start and end.
            if (layerID!=Guid.Empty)
            {
                VidInpaintServive.LayerDesciption layerDesc=VidInpaintMediaService.GetLayerDesciptionFor(layerID);

                if (mediaInTC<layerDesc.LayerRange.Start)
                    mediaInTC=layerDesc.LayerRange.Start;

                if (mediaOutTC>layerDesc.LayerRange.End)
                    mediaOutTC=layerDesc.LayerRange.End;
            }

            bool innerMediaRange=false;
            // Prüfe auf Bereichsgrenze (außen)
            if (value<mediaInTC)
            {                
                innerMediaRange=onlyInnerRange;
            } 
            else if (value>mediaOutTC) 
            {
                innerMediaRange=onlyInnerRange;
            }

            // If a multi-frame step would leave the range, a single step in the same direction is
            // tried. For example, with step 1, out 100, tc 98 and direction 5: 103 is out, so 99
            // is used. At tc 100, 105 and 101 are both out, so tc is returned.
            if (innerMediaRange)
            {
                innerMediaRange=false;
                value=tc;
                value.Value=value.Value+(direction>0 ? value.Step : -value.Step);

                if (value<mediaInTC)
                {                
                    innerMediaRange=onlyInnerRange;
                } 
                else if (value>mediaOutTC) 
                {
                    innerMediaRange=onlyInnerRange;
                }
            }

            // Returning tc unchanged tells IncrementTracking that there is nothing to track.
            if (innerMediaRange)
                return tc;

            // Clippe value im Bereich vom Media
            if (value<level.MediaStartTimeCode)
                value=level.MediaStartTimeCode;
            else if (value>level.MediaEndTimeCode)
                value=level.MediaEndTimeCode;

            // bilde auf Framerate ab
            value=TimeCode.ChangeTimebase(value, mediaProperty.FrameDuration, TimeCode.TimeCodeRound.hmfs);            

            return value;
        }

        /// <summary>
        /// Snaps the current media time to the frame grid and gets the next time from
        /// ClipTrackingTime. It calls TrackTo only when that time differs. It returns false when
        /// there was no move or when TrackTo returned false.
        /// </summary>
        bool IncrementTracking(bool onlyInnerRange)
        {
            MediaPropertyComponent mediaProperty=VidInpaintMediaService.MediaProperty;
            if (mediaProperty==null) throw new ArgumentNullException("VidInpaintMediaService.MediaProperty");
            
            bool newTracked=false;

            TimeCode oldValue = TimeCode.ChangeTimebase(mediaProperty.MediaTimeCode, mediaProperty.FrameDuration, TimeCode.TimeCodeRound.hmfs);
            TimeCode value = oldValue;

            value=ClipTrackingTime(value, TrackingDirection, onlyInnerRange);                              

            if (value!=oldValue)
            {
                try {
                    // Keeps the MediaTimeChanged raised by this seek from calling EndTrack.
                    DisableNotifyCount++;
                    newTracked=VidInpaintMediaService.TrackTo(value, false);
                   
                } finally {
                    DisableNotifyCount--;
                }
            }
                                    
            return newTracked;
        }
        
        /// <summary>
        /// Shows the tracker settings page in a modal dialog; the Apply button appears only while
        /// tracking is active. The page and the form are both disposed when the dialog closes.
        /// </summary>
        void PerformSettings()
        {
            using (PropPageTrackerSettings page=new PropPageTrackerSettings()) 
            {
                page.VidInpaintMediaService=VidInpaintMediaService;

                page.EditGridSize=true;

                using (melveLia.MedullaClr.MediaClr.Krypton.FormTabProperties form=new melveLia.MedullaClr.MediaClr.Krypton.FormTabProperties()) 
                {
                    form.Text=page.Text;
                    form.StartPosition=FormStartPosition.Manual;
                    form.ShowApplyButton=VidInpaintMediaService.TrackingActivated;
                    form.Pages.Add(page);
                    form.ShowDialog(this);
                }                
            }
        }

        public void ToggleRecordMode()
        {
            // Beeps instead of toggling when the record button is disabled.
            if (!this.recordButton.Enabled)
            {
                PlayWarnBeep();
                return;
            }

            if (this.VidInpaintMediaService.TrackingActivated)
                this.StopTracking();
            else                
                this.StartTracking();

            this.LastTrackingDirection=+1;
        }

        /// <summary>
        /// Does in code what a step button press and release do: one frame, a warning beep if it
        /// did not move, then EndTrack. Does nothing while tracking is inactive.
        /// </summary>
        public void TrackOneFrame(bool forward)
        {
            if (this.VidInpaintMediaService.TrackingActivated)
            {              
                this.AutoTrackEnabled=false;
                this.BeginTrack(forward ? +1 : -1);
                if (!this.IncrementTracking(false))
                    PlayWarnBeep();
                this.EndTrack();
            }
        }

        /// <summary>
        /// Does in code what the run buttons do; a second call turns auto tracking off again.
        /// </summary>
        public void TrackAllFrames(bool forward)
        {
            if (this.VidInpaintMediaService.TrackingActivated)
            {
                this.BeginAutoTrack(forward ? +1 : -1);

            }
        }

        #region EventHandler Methods

        void recordButton_Click(object sender, EventArgs e)
        {
            ToggleRecordMode();                          
        }

        void autoButton_Click(object sender, EventArgs e)
        {
            if (AutoTrackEnabled)
            {
                EndTrack();
            }
            else
            {
                AutoTrackEnabled=true;
            }

            if (AutoTrackEnabled)
            {
               // Math.Sign is needed because LastTrackingDirection holds ±5 after an auto track.
               // The new run goes the way the last track went, at five frames per tick.
               BeginTrack(Math.Sign(LastTrackingDirection)*5);
               IncrementTrackingRepead=true;
            }
        }

        void reloadButton_Click(object sender, EventArgs e)
        {
            Reload();
        }

        /// <summary>
        /// Steps once at once on press. While the button stays down, the tick handler starts
        /// repeating after the hold delay, and MouseUp ends it through EndTrack.
        /// </summary>
        void StepButton_MouseDown(object sender, MouseEventArgs e)
        {
            this.AutoTrackEnabled=false;
            this.BeginTrack(sender==stepRightButton ? +1 : -1);
            if (!IncrementTracking(false))
                PlayWarnBeep();
        }

        void StepButton_MouseUp(object sender, MouseEventArgs e)
        {
            EndTrack();
            OnButtonLeaved(EventArgs.Empty);
        }

        void DefaultButton_MouseUp(object sender, MouseEventArgs e)
        {
            OnButtonLeaved(EventArgs.Empty);
        }

        void runRightButton_Click(object sender, EventArgs e)
        {
            BeginAutoTrack(+1);
        }

        void runLeftButton_Click(object sender, EventArgs e)
        {
            BeginAutoTrack(-1);
        }

        void stopButton_Click(object sender, EventArgs e)
        {
            this.StopTracking();
        }

        void tickTimer_Tick(object sender, EventArgs e)
        {
            int interval=this.tickTimer.Interval;

            // The blink phase is TickCount times interval times 7 divided by 1000. With interval
            // 20, seq rises by one about every 7 ticks, and p cycles through 0 to 3, so the button
            // shows LowProfile in one phase out of four.
            int seq=TickCount*interval*7/1000;

            TickCount++;
            int p=(seq&3);
            
            recordButton.ButtonStyle = p!=0 ? ComponentFactory.Krypton.Toolkit.ButtonStyle.NavigatorMini : ComponentFactory.Krypton.Toolkit.ButtonStyle.LowProfile;

            if (TrackingDirection!=0) 
            {
                // During repeats, each tick advances one increment. onlyInnerRange is true, so
                // reaching the edge of the range ends the track with the finished beep.
                if (IncrementTrackingRepead)
                {
                    if (!IncrementTracking(true))
                    {
                        EndTrack();
                        PlayFinishedBeep();
                    }
                }
                else 
                {
                    // After the 0.50 hold delay, a held step starts repeating and its step
                    // triples, so ±1 becomes ±3 frames per tick.
                    if (SystemTime-IncrementTrackingTime>=0.50)
                    {
                        IncrementTrackingRepead=true;

                        if (IncrementTracking(true))
                        {
                            TrackingDirection*=3;
                        } else {                        
                            EndTrack();                        
                            PlayFinishedBeep();
                        }
                    }
                }
            }
        }

        void settingsButton_Click(object sender, EventArgs e)
        {
            PerformSettings();
        }

        #endregion

        /// <summary>
        /// Releases all resources used by this component.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is created in InitializeComponent, so a disposing call also runs
            // PrvDispose.
            if (disposing && (components != null))
            {
                components.Dispose();
                PrvDispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private MedullaClr.MediaClr.Krypton.SymbolButtonControl recordButton;
        private MedullaClr.MediaClr.Krypton.SymbolButtonControl stepLeftButton;
        private MedullaClr.MediaClr.Krypton.SymbolButtonControl stepRightButton;
        private Timer tickTimer;
        private MedullaClr.MediaClr.Krypton.SymbolButtonControl reloadButton;
        private ToolTip toolTip;
        private MedullaClr.MediaClr.Krypton.SymbolButtonControl runLeftButton;
        private MedullaClr.MediaClr.Krypton.SymbolButtonControl runRightButton;

        /// <summary>
        /// Backing field; change it only through VidInpaintMediaService, so the event subscription
        /// stays matched.
        /// </summary>
        private melveLia.VidInpaintServive.VidInpaintMediaServiceComponent mVidInpaintMediaService;
        private MedullaClr.MediaClr.Service.MediaPropertyComponent mMediaProperty;
        /// <summary>
        /// Backing field of AutoTrackEnabled.
        /// </summary>
        private bool mAutoTrackEnabled;
        private ComponentFactory.Krypton.Toolkit.KryptonButton settingsButton;
        private TableLayoutPanel tableLayoutPanel1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
		private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            this.tickTimer = new System.Windows.Forms.Timer(this.components);
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.reloadButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.runRightButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.runLeftButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.stepRightButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.stepLeftButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.recordButton = new MedullaClr.MediaClr.Krypton.SymbolButtonControl();
            this.settingsButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.reloadButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runRightButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLeftButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepRightButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLeftButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordButton)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tickTimer
            // 
            this.tickTimer.Tick += new System.EventHandler(this.tickTimer_Tick);
            // 
            // reloadButton
            // 
            this.reloadButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.reloadButton.BackColor = System.Drawing.Color.Transparent;
            this.reloadButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.Repeat16;
            this.reloadButton.Location = new System.Drawing.Point(134, 9);
            this.reloadButton.Margin = new System.Windows.Forms.Padding(0);
            this.reloadButton.Name = "reloadButton";
            this.reloadButton.Size = new System.Drawing.Size(22, 24);
            this.reloadButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Reload;
            this.reloadButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.reloadButton.TabIndex = 4;
            this.reloadButton.Click += new System.EventHandler(this.reloadButton_Click);
            this.reloadButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DefaultButton_MouseUp);
            // 
            // runRightButton
            // 
            this.runRightButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.runRightButton.BackColor = System.Drawing.Color.Transparent;
            this.runRightButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.SkipForward16;
            this.runRightButton.Location = new System.Drawing.Point(110, 9);
            this.runRightButton.Margin = new System.Windows.Forms.Padding(0);
            this.runRightButton.Name = "runRightButton";
            this.runRightButton.Size = new System.Drawing.Size(24, 24);
            this.runRightButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Next;
            this.runRightButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.runRightButton.TabIndex = 6;
            this.runRightButton.Click += new System.EventHandler(this.runRightButton_Click);
            this.runRightButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DefaultButton_MouseUp);
            // 
            // runLeftButton
            // 
            this.runLeftButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.runLeftButton.BackColor = System.Drawing.Color.Transparent;
            this.runLeftButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.SkipBackward16;
            this.runLeftButton.Location = new System.Drawing.Point(0, 9);
            this.runLeftButton.Margin = new System.Windows.Forms.Padding(0);
            this.runLeftButton.Name = "runLeftButton";
            this.runLeftButton.Size = new System.Drawing.Size(24, 24);
            this.runLeftButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Next;
            this.runLeftButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.runLeftButton.TabIndex = 5;
            this.runLeftButton.Click += new System.EventHandler(this.runLeftButton_Click);
            this.runLeftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DefaultButton_MouseUp);
            // 
            // stepRightButton
            // 
            this.stepRightButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.stepRightButton.BackColor = System.Drawing.Color.Transparent;
            this.stepRightButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.Forward16;
            this.stepRightButton.Location = new System.Drawing.Point(86, 9);
            this.stepRightButton.Margin = new System.Windows.Forms.Padding(0);
            this.stepRightButton.Name = "stepRightButton";
            this.stepRightButton.Size = new System.Drawing.Size(24, 24);
            this.stepRightButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Next;
            this.stepRightButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.stepRightButton.TabIndex = 2;
            this.stepRightButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseDown);
            this.stepRightButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseUp);
            // 
            // stepLeftButton
            // 
            this.stepLeftButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.stepLeftButton.BackColor = System.Drawing.Color.Transparent;
            this.stepLeftButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.Backward16;
            this.stepLeftButton.Location = new System.Drawing.Point(24, 9);
            this.stepLeftButton.Margin = new System.Windows.Forms.Padding(0);
            this.stepLeftButton.Name = "stepLeftButton";
            this.stepLeftButton.Size = new System.Drawing.Size(24, 24);
            this.stepLeftButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Next;
            this.stepLeftButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.stepLeftButton.TabIndex = 1;
            this.stepLeftButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseDown);
            this.stepLeftButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.StepButton_MouseUp);
            // 
            // recordButton
            // 
            this.recordButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.recordButton.BackColor = System.Drawing.Color.Transparent;
            this.recordButton.Image = global::melveLia.VidInpaintUI.Properties.Resources.Tracker24;
            this.recordButton.Location = new System.Drawing.Point(48, 2);
            this.recordButton.Margin = new System.Windows.Forms.Padding(0);
            this.recordButton.Name = "recordButton";
            this.recordButton.Size = new System.Drawing.Size(38, 38);
            this.recordButton.Symbol = MedullaClr.MediaClr.Krypton.GraphicsStock.Symbol.Next;
            this.recordButton.SymbolMargin = new System.Windows.Forms.Padding(0);
            this.recordButton.TabIndex = 0;
            this.recordButton.Click += new System.EventHandler(this.recordButton_Click);
            this.recordButton.MouseUp += new System.Windows.Forms.MouseEventHandler(this.DefaultButton_MouseUp);
            // 
            // settingsButton
            // 
            this.settingsButton.AutoSize = true;
            this.settingsButton.ButtonStyle = ComponentFactory.Krypton.Toolkit.ButtonStyle.InputControl;
            this.settingsButton.CanFocus = false;
            this.settingsButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.settingsButton.Location = new System.Drawing.Point(161, 3);
            this.settingsButton.Name = "settingsButton";
            this.settingsButton.Size = new System.Drawing.Size(10, 36);
            this.settingsButton.StateCommon.Content.Image.ImageV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.settingsButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-4);
            this.settingsButton.StateCommon.Content.ShortText.Color1 = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.settingsButton.StateCommon.Content.ShortText.TextV = ComponentFactory.Krypton.Toolkit.PaletteRelativeAlign.Far;
            this.settingsButton.TabIndex = 7;
            this.settingsButton.Values.Image = global::melveLia.VidInpaintUI.Properties.Resources.gear_small16;
            this.settingsButton.Values.Text = "";
            this.settingsButton.Click += new System.EventHandler(this.settingsButton_Click);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 7;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.runLeftButton, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.stepLeftButton, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.recordButton, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.stepRightButton, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.runRightButton, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.reloadButton, 5, 0);
            this.tableLayoutPanel1.Controls.Add(this.settingsButton, 6, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(174, 42);
            this.tableLayoutPanel1.TabIndex = 8;
            // 
            // TrackRecordCtrlControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "TrackRecordCtrlControl";
            this.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.Size = new System.Drawing.Size(177, 42);
            ((System.ComponentModel.ISupportInitialize)(this.reloadButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runRightButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.runLeftButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepRightButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.stepLeftButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.recordButton)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}

   
        #endregion

    }
}
