/*
 * Watches a running stabilization analysis and flags a likely wrong interlaced field order. When
 * the linked AnalysisComponent starts, Connect takes the Mercalli filter from its Deshaker,
 * fetches the analysis-details COM object and starts a one-second timer. Each tick copies newly
 * available per-frame translation and rotation values into Frames and reruns a jitter heuristic on
 * them. Completion, stop or relinking call Disconnect, which stops the timer, drops the frames and
 * releases the details object. A change of PossibleWrongFieldOrder raises its event and refreshes
 * the linked preview overlay, whose link click raises CorrectFieldOrder with a suggested field
 * order.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Mercalli.Core;
using DirectShowLib.Conversion;

namespace melveLia.Mercalli.DShow {

/// <summary>
/// Component for automatic evaluation of analysis phase
/// 
/// This component checks the results of analysis phase for plausibility.
/// On error, event's might be fired, there's support of some automatic overlay 
/// features (e.g. by AnalysisPreview property)
/// 
/// The preferred way of use for this component might be in a 'TransformEvaluationControl-like' composite control,
/// ... not solely alone as an isolated control
/// 
/// </summary>
public class AnalysisEvaluationComponent : Component {

    /// <summary>
    /// Args waiting for the next overlay link click; AutoUpdateAnalysisPreview sets them to the
    /// suggested field order and PerformOverlayClick consumes them once.
    /// </summary>
    private EventArgs ClickPassEventArgs = null;

    /// <summary>
    /// ObserverSequence (dshowconvert) for logging, optional
    /// </summary>
    private ObserverSequence OSeq = null;

    #region 'Property PossibleWrongFieldOrder changed' Event
    /// <summary>
    /// 'Property PossibleWrongFieldOrder changed' Event
    /// <summary>
    [Description("Property 'PossibleWrongFieldOrder' changed")]
    public event EventHandler PossibleWrongFieldOrderChanged;
    #endregion
    #region 'user has clicked 'Correct field order', Overlay visible' Event
    /// <summary>
    /// 'user has clicked 'Correct field order', Overlay visible' Event
    /// <summary>
    public class CorrectFieldOrderEventArgs : EventArgs {
        /// <summary>
        /// Field order the handler is asked to switch to, chosen in AutoUpdateAnalysisPreview from
        /// the filter's last processed order.
        /// </summary>
        public FieldOrderMode FieldOrder;
        public CorrectFieldOrderEventArgs(FieldOrderMode fieldOrder) : base() {
            this.FieldOrder = fieldOrder;
        }
    }
    [Description("user has clicked 'Correct field order' ")]
    public event EventHandler<CorrectFieldOrderEventArgs> CorrectFieldOrder;
    #endregion

    #region Evaluation methodes
    /// <summary>
    /// Raises CorrectFieldOrder, then clears the warning flag; clearing it fires
    /// PossibleWrongFieldOrderChanged and hides the overlay, so a handler sees the flag still set
    /// while it runs.
    /// </summary>
    public virtual void OnCorrectFieldOrder(CorrectFieldOrderEventArgs e) {
        if (CorrectFieldOrder != null) {
            CorrectFieldOrder(this, e);
        }

        this.PossibleWrongFieldOrder = false;
    }
    /// <summary>
    /// Raises the change event before refreshing the overlay, so subscribers run with the overlay
    /// still in its old state.
    /// </summary>
    public virtual void OnPossibleWrongFieldOrderChanged(EventArgs e) {
        if (PossibleWrongFieldOrderChanged != null) {
            PossibleWrongFieldOrderChanged(this, e);
        }

        AutoUpdateAnalysisPreview();
    }
    #endregion

    #region Analysis
    /// <summary>
    /// Linked melveLia.Mercalli.DShow.AnalysisComponent
    /// </summary>
    [Category("Linking")]
    public AnalysisComponent Analysis {
        [DebuggerStepThrough]
        get{
            return this.mAnalysis;
        }
        set{
            // The old analysis is disconnected before its handlers are removed, so evaluation of
            // its run stops and its details object is released; assigning the same instance again
            // does nothing.
            if(!object.ReferenceEquals(this.mAnalysis,value)){
                if(this.mAnalysis != null) {
                    Disconnect();
                    this.mAnalysis.Started -= mAnalysis_Started;
                    this.mAnalysis.Completed -= mAnalysis_Completed;
                    this.mAnalysis.Stoped -= mAnalysis_Stoped;
                }

                this.mAnalysis = value;

                // Started begins evaluation; Completed and Stoped end it.
                if(this.mAnalysis != null) {
                    this.mAnalysis.Started += mAnalysis_Started;
                    this.mAnalysis.Completed += mAnalysis_Completed;
                    this.mAnalysis.Stoped += mAnalysis_Stoped;
                }
            }
        }
    }

    private void mAnalysis_Stoped(object sender, EventArgs e)
    {
        Disconnect();
    }

    void mAnalysis_Completed(object sender, EventArgs e)
    {
        Disconnect();
    }

    void mAnalysis_Started(object sender, EventArgs e)
    {
        Connect();
    }
    #endregion

    #region AnalysisPreview
    /// <summary>
    /// Linked melveLia.Mercalli.DShow.AnalysisPreviewControl
    /// </summary>
    [Category("Linking")]
    public AnalysisPreviewControl AnalysisPreview {
        [DebuggerStepThrough]
        get{
            return this.mAnalysisPreview;
        }
        set{
            // Only the overlay link click is wired here; overlay text and visibility are pushed
            // from AutoUpdateAnalysisPreview.
            if(!object.ReferenceEquals(this.mAnalysisPreview,value)){
                if( this.mAnalysisPreview != null ) {
                    this.mAnalysisPreview.OverlayLinkClicked -= mAnalysisPreview_OverlayLinkClicked;
                }

                this.mAnalysisPreview = value;

                if( this.mAnalysisPreview != null ) {
                    this.mAnalysisPreview.OverlayLinkClicked += mAnalysisPreview_OverlayLinkClicked;
                }

            }
        }
    }
    private void mAnalysisPreview_OverlayLinkClicked(object sender, EventArgs e)
    {
        PerformOverlayClick();
    }
    #endregion

    #region Mercalli
    /// <summary>
    /// melveLia.Mercalli.Core.IMercalliBaseFilter
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMercalliBaseFilter Mercalli {
        [DebuggerStepThrough]
        get{
            return this.mMercalli;
        }
        set {
            // Whenever the filter changes, including to null, the old details object is released
            // through AnalysisDetails before a new one is queried.
            if (!object.ReferenceEquals(value, this.mMercalli)){
                this.mMercalli = value;

                this.AnalysisDetails = null;

                if(this.mMercalli != null){
                    object ip = null;
                    // The out parameter is untyped; the cast throws InvalidCastException if the
                    // returned object does not implement IMercalliAnalysisDetails.
                    this.mMercalli.get_AnalysisDetails(out ip);
                    this.AnalysisDetails = (IMercalliAnalysisDetails)ip;
                }
            }
        }
    }
    /// <summary>
    /// melveLia.Mercalli.Core.IMercalliAnalysisDetails
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IMercalliAnalysisDetails AnalysisDetails {
        [DebuggerStepThrough]
        get{
            return this.mAnalysisDetails;
        }
        set {
            // The component owns the reference it holds: replacing it calls
            // Marshal.ReleaseComObject on the old one, so other code must not keep using a
            // replaced instance.
            if (!object.ReferenceEquals(value, this.mAnalysisDetails)){
                if(this.mAnalysisDetails!=null){
                    Marshal.ReleaseComObject(this.mAnalysisDetails);
                }

                this.mAnalysisDetails = value;
            }
        }
    }
    #endregion

    #region FrameData,FrameDataList
    /// <summary>
    /// analysis frame data
    /// </summary>
    internal class FrameData
    {
        /// <summary>
        /// Per-frame translation along X, Y, Z and rotation about X, Y, Z, filled straight from the
        /// details object's out parameters.
        /// </summary>
        public float TX=0, TY=0, TZ=0;
        public float RX=0, RY=0, RZ=0;
    }
    /// <summary>
    /// (simple)List<FrameData>
    /// </summary>
    internal class FrameDataList : List<FrameData>
    {
    }

    /// <summary>
    /// Analysis frame data
    /// </summary>
    [Browsable(false)]
    [DefaultValue(typeof(FrameDataList), "")]
    internal FrameDataList Frames {
        [DebuggerStepThrough]
        get{
            return this.mFrames;
        }
        private set {
            this.mFrames = value;
        }
    }
    #endregion

    #region Evaluation properties
    private bool mPossibleWrongFieldOrder = false;

    /// <summary>
    /// For interlaced/weaved material, if field order (Odd/Even) is set wrongly
    /// You might evaluate this property, it indicates a possible error
    /// 
    /// Attached events: PossibleWrongFieldOrderChanged
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [Browsable(false)]
    public bool PossibleWrongFieldOrder {
        [DebuggerStepThrough]
        get{
            return this.mPossibleWrongFieldOrder;
        }
        set{
            // Setting the same value is a no-op, so the event and overlay refresh fire only on
            // real transitions.
            if(this.mPossibleWrongFieldOrder != value){
                this.mPossibleWrongFieldOrder = value;

                OnPossibleWrongFieldOrderChanged(EventArgs.Empty);
            }
        }
    }
    #endregion

    #region AutoUpdateAnalysisPreview support
    /// <summary>
    /// Value of this property will be used for overlay display (if AnalysisPreview is set properly)
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    [Category("Display")]
    public bool DisplayFieldOrderWarn {
        [DebuggerStepThrough]
        get{
            return this.mDisplayFieldOrderWarn;
        }
        // Read only when the warning flag changes, so toggling it does not update an overlay
        // already shown.
        set {
            this.mDisplayFieldOrderWarn = value;
        }
    }
    private bool mDisplayFieldOrderWarn = true;
    #endregion

    #region Source
    /// <summary>
    /// Falls back to Auto with no filter linked; Auto matches no case in AutoUpdateAnalysisPreview,
    /// so no correction link is offered.
    /// </summary>
    private FieldOrderMode FieldOrder {
        get{
            if(this.Mercalli == null) {
                return FieldOrderMode.Auto;
            }

            FieldOrderMode fm;
            this.Mercalli.get_LastProcessedFieldOrder(out fm);

            return fm;
        }
    }
    #endregion

    #region ctor
    public AnalysisEvaluationComponent() : base() {

        InitializeComponent();
    }

    /// <summary>
    /// Adding to the container makes it dispose this component with the container; a null container
    /// throws before the timer exists.
    /// </summary>
    public AnalysisEvaluationComponent(IContainer container) : base() {
        container.Add(this);
        InitializeComponent();
    }
    #endregion
    #region Component methodes
    /// <summary>
    /// May be called directly or due to event's
    /// </summary>
    private void Connect() {
        // In the designer nothing is connected, so the timer never runs there.
        if(this.DesignMode) {
            return;
        }

        if( this.Analysis == null
        ||  this.Analysis.Deshaker == null ) {
            return;
        }

        // Assigning Mercalli also fetches AnalysisDetails, which UpdateFrames needs on each tick.
        this.Mercalli = this.Analysis.Deshaker.Mercalli;

        if( this.Mercalli == null) {
            return;
        }

        // A fresh list makes UpdateFrames read from frame 0 of this run.
        this.Frames = new FrameDataList();

        if(this.AnalysisPreview != null){
            this.AnalysisPreview.OverlayVisible = false;
        }

        this.PossibleWrongFieldOrder = false;

        // The sequence receives only the flag transitions logged in EvaluationFieldOrder; a null
        // result just disables that logging.
        this.OSeq = Observer.Default.NewSequence("Analysis Evaluation");
        if(this.OSeq!=null)
        {
            this.OSeq.Fixed = true;
        }

        // Started last, after Frames and AnalysisDetails exist, since each tick dereferences both.
        this.evaluationTimer.Start();

    }
    /// <summary>
    /// May be called directly or due to event's
    /// </summary>
    private void Disconnect() {
        this.OSeq = null;
        // Stopping the timer first keeps a later tick from reading the released details object.
        this.evaluationTimer.Stop();

        this.Frames = new FrameDataList();

        // Setting Mercalli to null also sets AnalysisDetails to null, releasing the COM reference.
        this.Mercalli = null;

        if(this.AnalysisPreview != null){
            this.AnalysisPreview.OverlayVisible = false;
        }

    }
    #endregion

    #region Evaluation
    /// <summary>
    /// get new analysis frames
    /// </summary>
    private void UpdateFrames() {
        // Starting at the current list length skips frames already copied, so each tick reads only
        // frames added since the last one; e.g. 40 stored and 52 reported reads indices 40 to 51.
        int hf = this.Frames.Count;
        int fc;
        this.AnalysisDetails.get_FrameCount(out fc);

        for(; hf < fc; hf++) {
            FrameData fd = new FrameData();

            this.AnalysisDetails.TranslationXYZ(hf, out fd.TX, out fd.TY, out fd.TZ);
            this.AnalysisDetails.Rotation(hf, out fd.RX, out fd.RY, out fd.RZ);

            Frames.Add(fd);
        }
    }
    /// <summary>
    /// Check if overall verical translation >> horizontal translation.
    /// this might indicate a wrong field order
    /// </summary>
    private void EvaluationFieldOrder() {
        // Compares one-step jitter with motion over two frames. TXv is the summed |x[i]-x[i-1]|
        // divided by the frame count; TXh is the summed |x[i+1]-x[i-1]| divided by twice the
        // count, so for steady motion both match and their ratio is about 1. Frames that jump back
        // and forth inflate the one-step change but not the two-step change.
        int fc;
        float TXh = 0.0F,TYh=0.0F;
        float TXv = 0.0F,TYv=0.0F;

        fc = this.Frames.Count;
        // Below 20 frames the heuristic is not run and the flag keeps its value.
        if(fc < 20) {
            return; // leider gibt es 1 TXY(fc-1) nicht
        }

        for(int hf = 1; hf < (fc-1); hf++) {
            FrameData prev = this.Frames[hf-1];
            FrameData post = this.Frames[hf+1];
            FrameData fd   = this.Frames[hf];

            TXv += Math.Abs(fd.TX - prev.TX);
            TYv += Math.Abs(fd.TY - prev.TY);

            TXh += Math.Abs(post.TX - prev.TX);
            TYh += Math.Abs(post.TY - prev.TY);
        }
        if(fc>0){
            TXh = TXh / (fc*2);
            TYh = TYh / (fc*2);

            TXv = TXv / fc;
            TYv = TYv / fc;
        }

        // An axis counts only with some two-step motion and a mean one-step change above 0.3; if
        // no axis counts, plu stays 0 and the result is false.
        float    plu = 0.0F;
        uint     num = 0;
        if(TXh > 0.0001F && TXv > 0.3F)
        {
            plu += TXv / TXh;
            num++;
        }
        if(TYh > 0.0001F && TYv > 0.3F)
        {
            plu += TYv / TYh;
            num++;
        }
        if( num > 0)
        {
            plu = plu / num;
        }

        // A mean ratio above 7 sets the flag. Steady drift of 1 per frame over 20 frames gives TXv
        // = 18/20 = 0.9, TXh = 36/40 = 0.9, ratio 1, not flagged; alternating jumps of 2 with
        // two-step change 0.1 give TXv = 1.8, TXh = 0.045, ratio 40, flagged.
        plu = plu - 7.0F;

        bool bn = plu > 0.0F ? true : false;
        // Logs only transitions, and does so before the property is set, so the comparison still
        // sees the old value.
        if(this.PossibleWrongFieldOrder != bn && this.OSeq != null)
        {
            this.OSeq.WriteEvent(ObserverInterest.None,
                null,
                "{0}: Possible Wrong Field Order",
                bn);
        }

        this.PossibleWrongFieldOrder = bn;
    }
    #endregion

    /// <summary>
    /// Perform click on overlay
    /// </summary>
    public void PerformOverlayClick() {
        // A second click without a new warning does nothing, since the args are cleared after one
        // use.
        if( this.ClickPassEventArgs == null) {
            return;
        }

        if (this.ClickPassEventArgs is CorrectFieldOrderEventArgs) {
             OnCorrectFieldOrder(this.ClickPassEventArgs as CorrectFieldOrderEventArgs);
        }

        this.ClickPassEventArgs = null;
    }

    private void AutoUpdateAnalysisPreview() {
        if(this.AnalysisPreview == null) {
            return;
        }

        bool  ov = false;

        // For progressive material even-field-first is proposed; for a weaved order, the opposite
        // weaved order.
        if(this.DisplayFieldOrderWarn
        && this.PossibleWrongFieldOrder) {
            FieldOrderMode fo = this.FieldOrder;

            ov = true; // Overlay displayed

            this.AnalysisPreview.OverlayTopText        = Properties.Resources.WrongFieldOrderDetected;
            this.AnalysisPreview.OverlayTopTextVisible = true;
            // The link starts hidden and is shown only for the three modes the correction switch
            // handles.
            this.AnalysisPreview.OverlayLinkVisible    = false;

            switch(fo){
                case FieldOrderMode.Progessive:
                    this.ClickPassEventArgs = new CorrectFieldOrderEventArgs(FieldOrderMode.WeavedEvenFieldFirst);
                    break;
                case FieldOrderMode.WeavedOddFieldFirst:
                case FieldOrderMode.WeavedEvenFieldFirst:
                    this.ClickPassEventArgs = new CorrectFieldOrderEventArgs(fo==FieldOrderMode.WeavedEvenFieldFirst? FieldOrderMode.WeavedOddFieldFirst : FieldOrderMode.WeavedEvenFieldFirst);
                    break;
            }

            switch(fo){
                case FieldOrderMode.Progessive:
                case FieldOrderMode.WeavedOddFieldFirst:
                case FieldOrderMode.WeavedEvenFieldFirst:
                    this.AnalysisPreview.OverlayLinkVisible    = true;
                    this.AnalysisPreview.OverlayLinkText       = Properties.Resources.ClickHereToTryCorrect;
                    break;
            }
        }

        // With the flag off or DisplayFieldOrderWarn false, ov stays false and the overlay hides.
        this.AnalysisPreview.OverlayVisible = ov;
    }

    /// <summary>
    /// Runs on the UI thread as a Windows Forms timer tick, so frames are read before the heuristic
    /// uses them and event handlers can touch controls directly.
    /// </summary>
    private void evaluationTimer_Tick(object sender, EventArgs e)
    {
        this.UpdateFrames();
        this.EvaluationFieldOrder();
    }



    #region UI
    protected override void Dispose(bool disposing)
    {
        // Disposing the container also disposes the timer, which was created inside it.
        if (disposing && (this.components != null))
        {
            this.components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// The 1000 ms interval makes frame reading and evaluation run once per second while connected.
    /// </summary>
    private void InitializeComponent()
    {
        this.components = new System.ComponentModel.Container();
        this.evaluationTimer = new Timer(this.components);
        // 
        // evaluationTimer
        // 
        this.evaluationTimer.Interval = 1000;
        this.evaluationTimer.Tick += new System.EventHandler(this.evaluationTimer_Tick);
    }
    private System.ComponentModel.IContainer components = null;
    #endregion
    #region UI Elements
    private Timer evaluationTimer;
    #endregion
    #region Member variables
    private AnalysisComponent mAnalysis = null;
    private AnalysisPreviewControl mAnalysisPreview = null;

    private IMercalliBaseFilter mMercalli = null;
    private IMercalliAnalysisDetails mAnalysisDetails = null;

    private FrameDataList mFrames = null;
    #endregion
}
}
