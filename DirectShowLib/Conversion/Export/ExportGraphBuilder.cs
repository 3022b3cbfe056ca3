/*
 * Base for export graph builders: it binds a name and an encoder target to a shared
 * EncodeGraphBuilder and keeps the state every concrete builder reports. That state is an error
 * record of three parts (text, error code and graph status), set together by ClearError, SetError
 * and SetErrorFromEncodeGraphBuilder, plus four change events raised through the On methods.
 * Codec, profile and maintenance properties default to empty arrays, null or false and are meant
 * to be overridden; rebuilding, property pages and BuildGraph are abstract. Dispose only drops
 * event subscribers and does not release the encode graph builder.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DirectShowLib.Conversion.Export
{
  /// <summary>
  /// Contain DirectShow-Graph for creating Export-Destination (e.g. VfW, Matroska).
  /// </summary>
  [DebuggerDisplay ("Name={Name} HasVideo={HasVideo} HasAudio={HasAudio} Target={Target}")]
  public abstract class ExportGraphBuilder: IDisposable
  {
    private EncodeGraphBuilder mEncGraphBuilder;
    private string mName;

    /// <summary>
    /// Clearing the events detaches all listeners so this object no longer references them; nothing
    /// else is released.
    /// </summary>
    public virtual void Dispose()
    {
        SelectedVideoCodecChanged = null;
        SelectedAudioCodecChanged = null;
        SelectedProfileChanged = null;
        GraphUpdated = null;
    }

    #region --- events ---
    public event EventHandler SelectedVideoCodecChanged;
    public event EventHandler SelectedAudioCodecChanged;
    public event EventHandler GraphUpdated;
    public event EventHandler SelectedProfileChanged;

    /// <summary>
    /// Raises nothing when no handler is attached; the other On methods follow the same rule.
    /// </summary>
    public virtual void OnSelectedProfileChanged (EventArgs e)
    {
      if (SelectedProfileChanged != null) {
        SelectedProfileChanged (this, e);
      }
    }

    public virtual void OnGraphUpdated (EventArgs e)
    {
      if (GraphUpdated != null) {
        GraphUpdated (this, e);
      }
    }

    public virtual void OnSelectedAudioCodecChanged (EventArgs e)
    {
      if (SelectedAudioCodecChanged != null) {
        SelectedAudioCodecChanged (this, e);
      }
    }

    public virtual void OnSelectedVideoCodecChanged (EventArgs e)
    {
      if (SelectedVideoCodecChanged != null) {
        SelectedVideoCodecChanged (this, e);
      }
    }
    #endregion

    [Category ("Common")]
    public string Name {
      [DebuggerStepThrough]
      get { return mName; }
    }
    private EncoderTarget mTarget;

    [Category ("Codec")]
    public abstract bool HasVideoPropertyPage { get; }

    [Category ("Codec")]
    public abstract bool HasAudioPropertyPage { get; }

    [Category ("Common")]
    public EncoderTarget Target {
      [DebuggerStepThrough]
      get { return mTarget; }
      protected set { mTarget = value; }
    }

    [Category ("Common")]
    public string LastErrorText {
      [DebuggerStepThrough]
      get { return mLastErrorText; }
      private set { mLastErrorText = value; }
    }

    [Category ("Common")]
    public ConversionError LastError {
      get;
      private set;
    }

    [Category ("Common")]
    public ProductionStatus GraphStatus {
      get;
      private set;
    }

    /// <summary>
    /// Underlaying Encodegraphbuilder
    /// </summary>
    [Category ("Common")]
    [TypeConverter (typeof (ExpandableObjectConverter))]
    public EncodeGraphBuilder EncodeGraphBuilder {
      [DebuggerStepThrough]
      get { return mEncGraphBuilder; }
    }
    /// <summary>
    /// Starts as an empty string, so LastErrorText is never null before the first error.
    /// </summary>
    private string mLastErrorText = "";

    [Category ("Common")]
    public virtual bool HasVideo {
      get { return EncodeGraphBuilder.HasVideoSource; }
    }

    [Category ("Common")]
    public virtual bool HasAudio {
      get { return EncodeGraphBuilder.HasAudioSource; }
    }

    [Category ("Common")]
    public virtual string TargetFilename {
      get { return null; }
    }

    [Category ("Codec")]
    public virtual bool HasVideoCodecs {
      // False whenever there is no video source, even if codecs are listed; with the base
      // VideoCodecs below it is always false.
      get { return HasVideo && VideoCodecs != null && VideoCodecs.Length > 0; }
    }

    [Category ("Codec")]
    public virtual bool HasAudioCodecs {
      get { return HasAudio && AudioCodecs != null && AudioCodecs.Length > 0; }
    }

    [Category ("Codec")]
    public virtual Codec[] VideoCodecs {
      // Returns a new empty array on each read, so a derived class that offers codecs must
      // override this.
      get { return new Codec[0]; }
    }

    [Category ("Codec")]
    public virtual Codec[] AudioCodecs {
      get { return new Codec[0]; }
    }

    [Category ("Codec")]
    [TypeConverter (typeof (ExpandableObjectConverter))]
    public virtual Profile SelectedProfile {
      // The empty setter silently ignores assignments in builders without profiles.
      get { return null; }
      set { }
    }

    [Category ("Codec")]
    [TypeConverter (typeof (ExpandableObjectConverter))]
    public virtual Codec SelectedVideoCodec {
      get { return null; }
      set { }
    }

    [Category ("Profile")]
    public virtual bool HasProfiles {
      get { return Profiles != null && Profiles.Length>0; }
    }

    [Category ("Profile")]
    public virtual Profile[] Profiles {
      get { return new Profile[0]; }
    }

    [Category ("Profile")]
    [TypeConverter (typeof (ExpandableObjectConverter))]
    public virtual Codec SelectedAudioCodec {
      get { return null; }
      set { }
    }

    [Category ("Maintenance")]
    public virtual bool MaintenanceInterlace {
      get { return false; }
    }

    [Category ("Maintenance")]
    public virtual bool MaintenancePixelAspectRatio {
      get { return false; }
    }

    [Category ("Maintenance")]
    public virtual bool MaintenanceDeinterlace {
      get { return false; }
    }

    [Category("Features")]
    public virtual bool Deinterlace { 
      get; 
      set; 
    }

    /// <summary>
    /// Resets all three error fields together; the status goes back to Unknown, not to a success
    /// value.
    /// </summary>
    protected void ClearError ()
    {
      LastErrorText = "";
      LastError = ConversionError.None;
      GraphStatus = ProductionStatus.Unknown;
    }

    /// <summary>
    /// Each write runs inside a re-entered observer sequence, which is leveled again in finally
    /// even if the write throws.
    /// </summary>
    protected void ObserverWriteEvent (ObserverInterest interest, string format, params object[] args)
    {
      try {
        Observer.Default.ReEnterSequence ();
        Observer.Default.WriteEvent (interest, null, format, args);
      }
      finally {
        Observer.Default.LevelSequence ();
      }
    }

    /// <summary>
    /// Sets the graph status to Error for any code passed, None included, and logs the text under
    /// an event titled with the code.
    /// </summary>
    protected void SetError (string txt, ConversionError error)
    {
      LastErrorText = txt;
      LastError = error;
      GraphStatus = ProductionStatus.Error;
      try {
        Observer.Default.ReEnterSequence ();
        ObserverEvent evt = Observer.Default.CreateEvent (ObserverInterest.Error, "Export Error: " + error.ToString ());
        if (evt != null) {
          evt.Write (null, txt);
        }
      }
      finally {
        Observer.Default.LevelSequence ();
      }
    }

    /// <summary>
    /// Takes text and code from the innermost exception. If it is a ConversionException, the outer
    /// message is kept with the inner error code. If it is another exception with a message, that
    /// inner message is used with Unknown. Otherwise the outer message is used with Unknown.
    /// </summary>
    protected void SetError (Exception e)
    {
      Exception b = e.GetBaseException ();
      if (b is Exceptions.ConversionException) {
        Exceptions.ConversionException ce = (Exceptions.ConversionException)b;
        SetError (e.Message, ce.Error);
      }
      else if (b != null && !string.IsNullOrEmpty (b.Message)) {
        // Example: an outer message A wrapping a plain exception with message B gives text B and
        // code Unknown.
        SetError (b.Message, ConversionError.Unknown);
      }
      else {
        SetError (e.Message, ConversionError.Unknown);
      }
    }

    /// <summary>
    /// Starts from a cleared record, then copies the encode graph builder's status. Only Warning
    /// and Error also copy its error code and the text looked up for that code; any other status
    /// leaves the code None and the text empty.
    /// </summary>
    protected void SetErrorFromEncodeGraphBuilder ()
    {
      ClearError ();
      GraphStatus = EncodeGraphBuilder.GraphStatus;
      switch (GraphStatus) {
        case ProductionStatus.Warning:
          LastError = EncodeGraphBuilder.LastError;
          LastErrorText = Exceptions.GetErrorText (LastError);
          break;
        case ProductionStatus.Error:
          LastError = EncodeGraphBuilder.LastError;
          LastErrorText = Exceptions.GetErrorText (LastError);
          break;
      }
    }

    /// <summary>
    /// Calls nest: after two DisableNotifies calls, two EnableNotifies calls are needed before
    /// NotifyEnabled is true again.
    /// </summary>
    protected void DisableNotifies ()
    {
      DisableNotifyCount++;
    }

    protected void EnableNotifies ()
    {
      DisableNotifyCount--;
    }

    protected bool NotifyEnabled {
      [DebuggerStepThrough]
      get { return (DisableNotifyCount == 0); }
    }

    public abstract void ShowVideoPropertyPage (IntPtr hwndParent);

    public abstract void ShowAudioPropertyPage (IntPtr hwndParent);

    /// <summary>
    /// BuildGraph, optionally "force"
    /// </summary>
    public abstract void BuildGraph (bool force);
    /// <summary>
    /// Starts at zero, so notifications are enabled by default.
    /// </summary>
    int DisableNotifyCount;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="encGraphBuilder">underlaying Encodegraphbuilder</param>
    /// <param name="name">name of Avi.ExportGraphBuilder</param>
    /// <param name="target">Export-Target</param>
    public ExportGraphBuilder (EncodeGraphBuilder encGraphBuilder, string name, EncoderTarget target)
    {
      // No graph is built here; derived constructors decide when the first build happens.
      mEncGraphBuilder = encGraphBuilder;
      mName = name;
      mTarget = target;
    }
  }
}
