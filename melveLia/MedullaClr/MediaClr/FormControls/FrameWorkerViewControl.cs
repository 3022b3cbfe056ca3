/*
 * Shows frames that a media frame worker has processed in an inner frame view. Frames come in
 * through PushFrame, either from a linked trigger view's DisplayFrameChanged event or from
 * UpdateDisplayFrame when the inner view is resized or becomes visible again. PushFrame starts the
 * worker, writes the inner view's size into the worker settings, raises UpdateSettings and
 * BeginFrameProcessing, and then queues the frame. When the worker's finish command fires, the
 * last processed frame is popped, FinishFrameProcessing is raised, and the frame is shown. All
 * processing is gated by the Initialized flag, which is cleared between BeginInit and EndInit, and
 * by DesignMode, while a timer polls visibility.
 */
using melveLia.MedullaClr.MediaClr.MediaCommands;
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
  /// <summary>
  /// This control encapsulate the common code for an FrameViewControl
  /// which is trigger either by a video manipulation or a UI.
  /// It starts a mediaFrameWorker to process the frames and init the
  /// relevant properties.
  /// </summary>
  public partial class FrameWorkerViewControl : UserControl, ISupportInitialize
  {
    #region Events
    [Category("Actions")]
    [Description("Called for each Frame before processing.")]
    public event EventHandler UpdateSettings;
    [Category("Actions")]
    [Description("The frame processing is to be started.")]
    public event EventHandler BeginFrameProcessing;
    [Category("Actions")]
    [Description("After a frame has been processed.")]
    public event EventHandler FinishFrameProcessing;
    #endregion
    #region Vars
    /// <summary>
    /// Set while the inner view is not really visible. Frames are still pushed while it is set, but
    /// leaving this state forces one redraw from the trigger view.
    /// </summary>
    bool UnvisibleState;
    /// <summary>
    /// Backing field for TriggerFrameView. The property setter keeps the DisplayFrameChanged
    /// subscription on only the current view.
    /// </summary>
    private FrameViewControl mTriggerFrameView;
    #endregion
    #region Controls
    #endregion
    #region Constructor
    public FrameWorkerViewControl()
    {
      InitializeComponent();
    }
    #endregion
    #region Functions
    /// <summary>
    /// Called from Dispose(true) before the components are disposed. It stops the worker, detaches
    /// from the trigger view and drops every subscriber of the three events, so nothing keeps this
    /// control alive.
    /// </summary>
    private void PrvDispose()
    {
      if (mediaFrameWorker != null)
      {
        mediaFrameWorker.Stop();
      }
      // Assigning through the property rather than the field also removes the DisplayFrameChanged
      // handler from the old trigger view.
      TriggerFrameView = null;
      // Reset EventHandler 
      UpdateSettings = null;
      BeginFrameProcessing = null;
      FinishFrameProcessing = null;
    }

    /// <summary>
    /// In designer mode component isn't activated automatically.
    /// Will be set true by EndInit() - a method of ISupportInitialize interface.
    /// </summary>
    bool Initialized = true;
    /// <summary>
    /// Initialized starts as true, so a control created without BeginInit processes frames at once.
    /// Between BeginInit and EndInit, the handlers and PushFrame do nothing.
    /// </summary>
    void ISupportInitialize.BeginInit()
    {
      //prepare
      Initialized = false;
    }

    void ISupportInitialize.EndInit()
    {
      //run
      Initialized = true;
    }
    #endregion
    #region Event Functions
    public void OnUpdateSettings(EventArgs e)
    {
      if (UpdateSettings != null)
        UpdateSettings(this, e);
    }
    public void OnBeginFrameProcessing(EventArgs e)
    {
      if (BeginFrameProcessing != null)
        BeginFrameProcessing(this, e);
    }
    public void OnFinishFrameProcessing(EventArgs e)
    {
      if (FinishFrameProcessing != null)
        FinishFrameProcessing(this, e);
    }
    #endregion
    #region Properties
    [Category("Linking")]
    [DefaultValue(typeof(FrameViewControl), "null")]
    public FrameViewControl TriggerFrameView 
    {
      get { return mTriggerFrameView; }
      set 
      {      
        // Assigning the view that is already set is a no-op, so the handler is never subscribed
        // twice.
        if (mTriggerFrameView != value)
        {
          if (TriggerFrameView!=null)
          {
            TriggerFrameView.DisplayFrameChanged -= TriggerFrameView_DisplayFrameChanged;
          }
          mTriggerFrameView = value;
          if (TriggerFrameView != null)
          {
            TriggerFrameView.DisplayFrameChanged += TriggerFrameView_DisplayFrameChanged;
          }
        }
      }
    }

    void TriggerFrameView_DisplayFrameChanged(object sender, FrameViewControl.DisplayFrameEventArgs e)
    {
      if (Initialized && DesignMode == false)
      {
        PushFrame(e.Frame, e.TC);
      }
    }

    [Browsable(false)]
    public FrameViewControl InnerFrameView
    {
      get { return frameView; }
    }

    [Category("Config")]
    [DefaultValue(typeof(Guid), "476088FA-9E63-4627-A60B-93426AAC4B95")]
    public Guid PerformerClsid
    {
      // With no worker the getter returns Guid.Empty and the setter ignores the value.
      get 
      {
        if (mediaFrameWorker != null)
          return mediaFrameWorker.PerformerClsid;
        return Guid.Empty;
      }
      set
      {
        if (mediaFrameWorker != null)
          mediaFrameWorker.PerformerClsid = value;
      }
    }
    [Category("Config")]
    [DefaultValue(0)]
    public int MaxPendings
    {
      get 
      { 
        if (mediaFrameWorker != null)
          return mediaFrameWorker.MaxPendings;
        // A value of -1 means there is no worker. The designer sets the worker's value to 0.
        return -1;
      }
      set
      {
        if (mediaFrameWorker != null)
          mediaFrameWorker.MaxPendings = value;
      }
    }

    [Browsable(false)]
    public ComObject Settings
    {
      get { return mediaFrameWorker?.Settings; }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public bool IsControlReallyVisible
    {
      // Returns false while frameView is null, so the timer treats a control that has no view as
      // hidden.
      get { return (frameView != null) && frameView.IsControlReallyVisible; }
    }

    #region FrameView's Properties
    /// <summary>
    /// These style properties forward to the inner frameView and throw if it is null.
    /// </summary>
    [Category("Style")]
    [Browsable(true)]
    [DefaultValue(typeof(Color), "64;64;64")]
    public Color BackColor
    {
      get { return frameView.BackColor; }
      set { frameView.BackColor = value; }
    }

    [Category("Style")]
    [DefaultValue(typeof(Color), "Gray")]
    public Color EmptyBackgroundForeColor
    {
      get { return frameView.EmptyBackgroundForeColor; }
      set { frameView.EmptyBackgroundForeColor = value; }
    }

    [Category("Style")]
    [DefaultValue(typeof(Color), "Black")]
    public Color EmptyBackgroundColor
    {
      get { return frameView.EmptyBackgroundColor; }
      set { frameView.EmptyBackgroundColor = value; }
    }

    [Category("Style")]
    [Browsable(true)]
    [DefaultValue(typeof(BorderStyle), "None")]
    public BorderStyle BorderStyle
    {
      get { return frameView.BorderStyle; }
      set { frameView.BorderStyle = value;}
    }  
    #endregion
    #endregion
    #region Functions
    /// <summary>
    /// Re-pushes the trigger view's current display frame and time code. Without a trigger view
    /// nothing happens, so a resize or a return to visibility only redraws when a view is linked.
    /// </summary>
    public void UpdateDisplayFrame()
    {
      if (TriggerFrameView != null)
      {
        PushFrame(TriggerFrameView.DisplayFrame, TriggerFrameView.CurrentTC);
      }
    }

    public void DisplayText(String text)
    {
      frameView.DisplayExtraText(text);
    }

    public void ClearDisplayText()
    {
      frameView.ClearDisplayText();
    }

    /// <summary>
    /// A null frame clears the inner view directly, without starting the worker or raising any
    /// event.
    /// </summary>
    private void PushFrame(ISuperVidFrame frame, TimeCode a)
    {
      if (Initialized && DesignMode == false)
      {
        if (frame == null)
        {
          frameView.DisplayFrame = null;
        }
        else
        {
          // First make sure that the medialFrameWorker is running, otherwise the queued source frame would block this thread
          mediaFrameWorker.Start();
          // Prepare
          InternalUpdateSettings();

          // Raised after the size and UpdateSettings handlers have written the settings, so
          // handlers see the settings that will be used for this frame.
          OnBeginFrameProcessing(EventArgs.Empty);

          // The result is not shown here. It arrives later through finishCommand and is displayed
          // in FinishCommand_Command.
          mediaFrameWorker.PushSource(frame);
        }
      }
    }

    private void InternalUpdateSettings()
    {
      // Throws ArgumentNullException when the worker has no settings object. The size written is
      // the inner view's current size, for example 150x150 with the designer defaults.
      MedullaMedia.WriteVideoFrameSizeProperty( mediaFrameWorker.Settings ?? throw new ArgumentNullException("WorkerSettings"), frameView.Size);
      OnUpdateSettings(EventArgs.Empty);
    }

    private void EnterUnvisibleState()
    {
      if (! UnvisibleState)
      {
        UnvisibleState = true;
      }
    }

    /// <summary>
    /// needRedraw only matters on the switch from hidden to visible. The timer passes true, so a
    /// control that becomes visible again redraws once.
    /// </summary>
    private void LeaveUnvisibleState(Boolean needRedraw)
    {
      if (UnvisibleState)
      {
        UnvisibleState = false;
        // check updating frame view
        if (needRedraw)
          UpdateDisplayFrame();
      }
    }
    #endregion
    #region Event Handler
    /// <summary>
    /// The visibility timer runs only at run time outside the designer, and checks about every 0.8
    /// s with the 800 ms interval set in the designer. If the control starts hidden, the flag is
    /// set here so that the first visible tick forces a redraw.
    /// </summary>
    private void FrameWorkerViewControl_Load(object sender, EventArgs e)
    {
      if (DesignMode == false && Medulla.IsInDesigner == false)
      {
        visibleCheckTimer.Start();
        if (IsControlReallyVisible == false)
        {
          EnterUnvisibleState();
        }
      }
    }

    private void FinishCommand_Command(object sender, MedullaCommandComponentClr.CommandEventArgs e)
    {
      if (Initialized)
      {
        // Returns null when there is no finished frame. In that case no event is raised and the
        // view keeps its current frame.
        ISuperVidFrame f = mediaFrameWorker.TryPopLastSuperVidFrame();
        if ( f != null)
        {
          // Raised before the new frame is assigned, so handlers run while the previous frame is
          // still on screen.
          OnFinishFrameProcessing(EventArgs.Empty);
          frameView.DisplayFrame = f;
        }
      }
    }

    private void VisibleCheckTimer_Tick(object sender, EventArgs e)
    {
      if (IsControlReallyVisible)
      {
        LeaveUnvisibleState(true);
      }
      else
      {
        EnterUnvisibleState();
      }
    }
    #endregion

    /// <summary>
    /// A resize re-pushes the frame so that the worker renders at the new size that
    /// InternalUpdateSettings writes.
    /// </summary>
    private void FrameView_SizeChanged(object sender, EventArgs e)
    {
      if (Initialized && DesignMode == false && Medulla.IsInDesigner == false)
      {
        UpdateDisplayFrame();
      }
    }
  }
}
