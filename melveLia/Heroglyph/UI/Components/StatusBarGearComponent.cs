/*
 * Shows the project's video format, locator range and foil timing in three status bar labels,
 * keeping them current through events raised by an attached WindowManager. The change handlers
 * only set the FormatChanged and TimelineChanged flags. The Idel handler then rebuilds the text of
 * whichever label group is flagged, so a burst of changes costs one rebuild per idle event. The
 * caption words are looked up again on attach and on every LocalizeChanged event. The component
 * joins a WindowManagerComponent through its Add and Remove calls; that component is meant to set
 * WindowManager.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// Shows the video format, the locator range and the foil extension
    /// of the current project in status bar labels.
    /// </summary>
    public class StatusBarGearComponent : Component, IWindowManagerRef
    {
        /// <summary>
        /// Owner that this component registers with; the WindowManagerComponent setter keeps this
        /// field and that registration in step.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent;
        /// <summary>
        /// Event source for all label updates; while it is null no handler is subscribed and no
        /// label is rebuilt.
        /// </summary>
        private WindowManager mWindowManager;  
        /// <summary>
        /// Dirty flags set by event handlers and cleared at the start of the matching update
        /// method, so an event raised during an update marks the labels for the next idle pass.
        /// </summary>
        private bool FormatChanged;
        private bool TimelineChanged;
        private ToolStripStatusLabel mFormatLabel;
        private ToolStripStatusLabel mLocatorLabel;
        private ToolStripStatusLabel mFoilLabel;
        /// <summary>
        /// Holds no designer children here, but Dispose still releases it.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Caption defaults, used until Localize replaces them with text from the WindowManager.
        /// </summary>
        private string TextVideo = "Video";
        private string TextRange = "Range";
        private string TextFoil = "Foil";
        private string TextDuration = "Duration";

        /// <summary>
        /// Constructor
        /// </summary>
        public StatusBarGearComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public StatusBarGearComponent(IContainer container)
        {
            // The container takes ownership and disposes this component along with itself.
            container.Add(this);
            InitializeComponent();
        }

        /// <summary>
        /// Gets or sets the WindowManager from the component.
        /// Should be initialized by the WindowManagerComponent.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)] 
        public WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get   {            
                return mWindowManager;   
            }
            set{
                // detach from WindowManager events
                if (mWindowManager != null) {             
                    // Handlers are removed from the old manager before the field is replaced, so a
                    // detached manager can no longer raise events into this component or set its
                    // flags.
                    mWindowManager.Idel -= new EventHandler<NotifyArgs>(
                        mWindowManager_Idel);
                    mWindowManager.ProjectStatusChanged -= new EventHandler<NotifyArgs>(
                        mWindowManager_ProjectStatusChanged);
                    mWindowManager.VideoFormatChanged -= new EventHandler<NotifyArgs>(
                        mWindowManager_VideoFormatChanged);
                    mWindowManager.TimelineObjectStatusChanged -= new EventHandler<NotifyArgs>(
                        mWindowManager_TimelineObjectStatusChanged);
                    mWindowManager.TimeLocatorChanged -= new EventHandler<NotifyArgs>(
                        mWindowManager_TimeLocatorChanged);
                    mWindowManager.LocalizeChanged -= new EventHandler<NotifyArgs>(
                        mWindowManager_LocalizeChanged);
                }
  
                // Assigning null only detaches; the labels keep whatever text they last showed.
                mWindowManager = value;
                
                // attach to WindowManager events
                if (mWindowManager != null) {             
                    // Captions are loaded before subscribing, so the first idle update already
                    // uses localized words. Localize reads WindowManager and therefore must run
                    // after the assignment above.
                    Localize();  

                    mWindowManager.Idel += new EventHandler<NotifyArgs>(
                        mWindowManager_Idel);
                    mWindowManager.ProjectStatusChanged += new EventHandler<NotifyArgs>(
                        mWindowManager_ProjectStatusChanged);
                    mWindowManager.VideoFormatChanged += new EventHandler<NotifyArgs>(
                        mWindowManager_VideoFormatChanged);
                    mWindowManager.TimelineObjectStatusChanged += new EventHandler<NotifyArgs>(
                        mWindowManager_TimelineObjectStatusChanged);
                    mWindowManager.TimeLocatorChanged += new EventHandler<NotifyArgs>(
                        mWindowManager_TimeLocatorChanged);
                    mWindowManager.LocalizeChanged += new EventHandler<NotifyArgs>(
                        mWindowManager_LocalizeChanged);
                }
            }
        }

        private void mWindowManager_LocalizeChanged(object sender, NotifyArgs e)
        {
            Localize();
        }
        
        private void mWindowManager_TimeLocatorChanged(object sender, NotifyArgs e)
        {
            TimelineChanged = true;
        }

        private void mWindowManager_TimelineObjectStatusChanged(object sender, NotifyArgs e)
        {
            TimelineChanged = true;
        }

        private void mWindowManager_Idel(object sender, NotifyArgs e)
        {
            // This is the only place labels are rebuilt. It runs only while a manager is attached,
            // because the handler is subscribed only then.
            UpdateLables();
        }

        private void mWindowManager_VideoFormatChanged(object sender, NotifyArgs e)
        {
            FormatChanged = true;
        }

        private void mWindowManager_ProjectStatusChanged(object sender, NotifyArgs e)
        {
            FormatChanged = true;
            // A project status change can alter both the format and the timeline, so both groups
            // are marked for rebuild.
            TimelineChanged = true;
        }

        private void Localize()
        {
            // Only the cached words change here; the labels show them at the next rebuild
            // triggered by a flag.
            TextDuration = WindowManager.LocalizedText(EnumTxt.Duration);
            TextFoil = WindowManager.LocalizedText(EnumTxt.Foil);
            TextVideo = WindowManager.LocalizedText(EnumTxt.Video);
            TextRange = WindowManager.LocalizedText(EnumTxt.Range);
        }
    
        /// <summary>
        /// Gets or sets the attached WindowManagerComponent or null.
        /// </summary>
        public WindowManagerComponent WindowManagerComponent {
            get {
                return mWindowManagerComponent;
            }
            // Removes this component from the previous owner first, so it is never registered with
            // two owners at once; null detaches it.
            set {
                // remove from wmc
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);

                mWindowManagerComponent = value;

                // add into wmc
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

        /// <summary>
        /// Gets or sets the ToolStripStatusLabel for the current Video format.
        /// </summary>
        [Category("StatusBar-Elements")]
        public ToolStripStatusLabel FormatLabel
        {
            [DebuggerStepThrough]
            get{
                return mFormatLabel;
            }
            set{
                // Outside the designer, a newly assigned label is reset to "-" until the first
                // flagged update fills it.
                mFormatLabel = value;

                // set default
                if (mFormatLabel != null && !DesignMode)
                    mFormatLabel.Text = "-";
            }
        }

        /// <summary>
        /// Gets or sets the ToolStripStatusLabel for the current locator range.
        /// </summary>
        [Category("StatusBar-Elements")]
        public ToolStripStatusLabel LocatorLabel
        {
            [DebuggerStepThrough]
            get
            {
                return mLocatorLabel;
            }
            set
            {
                mLocatorLabel = value;

                // set default
                if (mLocatorLabel != null && !DesignMode)
                    mLocatorLabel.Text = "-";
            }
        }

        /// <summary>
        /// Gets or sets the ToolStripStatusLabel for the current foil extension.
        /// </summary>
        [Category("StatusBar-Elements")]
        public ToolStripStatusLabel FoilLabel
        {
            [DebuggerStepThrough]
            get
            {
                return mFoilLabel;
            }
            set
            {
                mFoilLabel = value;

                // set default
                if (mFoilLabel != null && !DesignMode)
                    mFoilLabel.Text = "-";
            }
        }

        /// <summary>
        /// Clears its flag before reading the format. It is reached only when FormatLabel is set,
        /// so the label is not null-checked here.
        /// </summary>
        private void UpdateFormatLabel()
        {
            // handled
            FormatChanged = false;

            // get project output video format
            VideoFormat vfo = VideoFormatInfo.Current(WindowManager).VideoFormat;

            // With no output format the label falls back to "-".
            if (vfo == null) {
                FormatLabel.Text = "-";
                return;
            }

            // Argument 4, the pixel aspect, comes before argument 3, the frame rate. For example,
            // width 1920, height 1080, aspect 1 and 25 fps give "Video: 1920x1080:1.000
            // 25.000f/s".
            FormatLabel.Text = string.Format("{0}: {1}x{2}:{4:0.000}  {3:0.000}f/s",
                TextVideo, vfo.Resolution.Width, vfo.Resolution.Height, 
                vfo.FramesPerSecond, vfo.PixelRatioAspect);
        }

        /// <summary>
        /// Rebuilds both the range label and the foil label from one locator and timeline status
        /// snapshot. Each label is null-checked on its own, so either may be left unassigned.
        /// </summary>
        private void UpdateTimelineLabel()
        {   
            // handled
            TimelineChanged = false;
                            
            // get locater and timelines
            TimeLocator tim = null;
            TimelineObjectStatus tos = null;

            // can get now?            
            if (WindowManager.ProjectCreated) {                
                // get current locator
                tim =  WindowManager.TimeLocator;
                // Both values are read only after the project exists; before that they stay null
                // and the labels show "-".
                tos = TimelineObjectStatus.Current(WindowManager);
            }
          
            // If either value is missing, both labels are blanked together, so they never show
            // data from different moments.
            if (tim == null || tos == null)
            {
                if (LocatorLabel != null)
                    LocatorLabel.Text = "-";

                if (FoilLabel != null)
                    FoilLabel.Text = "-";

                return;
            }

            // The end of the range is start plus duration. A start of 2 and a duration of 5.5
            // display "Range: 2.00s ... 7.50s".
            if (LocatorLabel != null)
                LocatorLabel.Text = string.Format("{0}: {1:0.00}s ... {2:0.00}s",
                    TextRange, tim.StartTime, (tim.StartTime + tim.DurationTime));
            
            // Shows the timeline status start and duration, each with two decimals and its own
            // localized caption.
            if (FoilLabel != null)
                FoilLabel.Text = string.Format("{0}: {1:0.00}s  {2}: {3:0.00}s", 
                TextFoil, tos.StartTime, TextDuration, tos.DurationTime);
        }

        /// <summary>
        /// A set FormatChanged flag stays set while FormatLabel is null, so the format is shown as
        /// soon as a label is assigned and the next idle event arrives.
        /// </summary>
        private void UpdateLables()
        {
            // changes occurred?
            if (FormatChanged && FormatLabel != null)
                UpdateFormatLabel();

            // get status of current timebased timelines
            if (TimelineChanged)
                UpdateTimelineLabel();
        }

        /// <summary>
        /// Releases the resources that are used by the component.
        /// </summary>
        /// <param name="disposing">	<b>True</b> if managed resources should be disposed; 
        /// otherwise, <b>false</b>.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed children are released, and only on an explicit dispose.
            if (disposing && components != null)
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the components container; both constructors call this.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
