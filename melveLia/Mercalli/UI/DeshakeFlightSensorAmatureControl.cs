/*
 * Wraps a single sensor-style armature display and drives it from three linked components: a
 * position source, a pathology source that gives rolling-shutter data by time, and a profile that
 * holds the compensation switch. When the position's current value or the pathology data changes,
 * UpdateValues looks up the rolling-shutter item at that position. It maps the item's translation,
 * error and speed onto the display on a logarithmic scale, then sets a status that raises Warning
 * only when the warning state flips. Profile changes refresh the enabled state and cursor, and
 * clicks toggle the profile's compensation flag.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;

using System.Windows.Forms;
using System.ComponentModel;

using System.Diagnostics;

using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public class DeshakeFlightSensorAmatureControl : UserControl, ISupportInitialize
  {
    private System.ComponentModel.IContainer components;
    // ---------------------------------------------------------------------------
    private FlighAmatureControl flighAmatureControl;

    // ---------------------------------------------------------------------------

    private bool IsInitializing = false;

    /// <summary>
    /// Holds the last Cancel value seen by OnWarning; starting at true means a first non-warning
    /// status raises no event.
    /// </summary>
    private bool LastWarning = true;

    // ---------------------------------------------------------------------------
    public DeshakeFlightSensorAmatureControl()
    {
      InitializeComponent();
      // Must follow InitializeComponent, which creates the child; it replaces the designer's fixed
      // label with a resource string.
      flighAmatureControl.LabelText = Properties.Resources.LabelDeshakeFlightSensorAmature;
    }

    // ---------------------------------------------------------------------------
    /// <summary>Disposes of resources</summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
        components.Dispose();
      base.Dispose(disposing);
    }

    #region Component Designer generated code
    // --------------------------------------------------------------------------
    /// <summary>Sets up component</summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeshakeFlightSensorAmatureControl));
        this.flighAmatureControl = new melveLia.Mercalli.UI.FlighAmatureControl();
        this.SuspendLayout();
        // 
        // flighAmatureControl
        // 
        this.flighAmatureControl.AmatureType = melveLia.Mercalli.UI.FlighAmatureType.Sensor;
        this.flighAmatureControl.BackColor = System.Drawing.Color.Transparent;
        this.flighAmatureControl.DigitHeight = 0.125F;
        this.flighAmatureControl.Dock = System.Windows.Forms.DockStyle.Fill;
        this.flighAmatureControl.GlassGlossBounds = new System.Drawing.Rectangle(0, -90, 900, 800);
        this.flighAmatureControl.LabelText = "CMOS-Sensor";
        this.flighAmatureControl.Location = new System.Drawing.Point(0, 0);
        this.flighAmatureControl.Name = "flighAmatureControl";
        this.flighAmatureControl.Param1D = new float[] {
        0F,
        0F,
        0F,
        0F,
        0F};
        this.flighAmatureControl.Param2D = new System.Drawing.PointF[] {
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D1"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D2"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D3"))),
        ((System.Drawing.PointF)(resources.GetObject("flighAmatureControl.Param2D4")))};
        this.flighAmatureControl.Size = new System.Drawing.Size(150, 150);
        this.flighAmatureControl.Status = melveLia.Mercalli.UI.FlighAmatureStatus.Active;
        this.flighAmatureControl.SymbolFillColor = System.Drawing.Color.RoyalBlue;
        this.flighAmatureControl.SymbolHairLineColor = System.Drawing.Color.LightSteelBlue;
        this.flighAmatureControl.Symmetric = false;
        this.flighAmatureControl.TabIndex = 0;
        this.flighAmatureControl.Click += new System.EventHandler(this.flighAmatureControl_Click);
        // 
        // DeshakeFlightSensorAmatureControl
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.BackColor = System.Drawing.Color.Transparent;
        this.Controls.Add(this.flighAmatureControl);
        this.Name = "DeshakeFlightSensorAmatureControl";
        this.ResumeLayout(false);

    }
    #endregion Component Designer generated code

    #region Support Initialize Interface
    // ---------------------------------------------------------------------------
    void ISupportInitialize.BeginInit()
    {
      IsInitializing = true;
    }

    // ---------------------------------------------------------------------------
    void ISupportInitialize.EndInit()
    {
      IsInitializing = false;
      // Repaints once after all initialization-time property sets have been applied.
      Invalidate();
    }
    #endregion Support Initialize Interface

    #region Events
    [Description("Shows the Warning-Status")]
    public event CancelEventHandler Warning;
    // ---------------------------------------------------------------------------
    public virtual void OnWarning(CancelEventArgs e)
    {
      // Only a change fires the event: two Active statuses in a row both pass Cancel true, so the
      // second returns here.
      if (LastWarning == e.Cancel)
        return;
      LastWarning = e.Cancel;

      if (Warning != null)
      {
        Warning(this, e);
      }
    }
    #endregion Events

    #region Linking
    private PositionComponent mPositionComp;
    // ---------------------------------------------------------------------------
    [Category("Linking")]
    public PositionComponent Position
    {
      [DebuggerStepThrough]
      get
      {
        return mPositionComp;
      }
      set
      {
        // Unhooks the old component before replacing it, so it no longer calls UpdateValues here;
        // setting the same instance again still leaves one subscription.
        if (mPositionComp != null)
        {
          mPositionComp.CurrentChanged -= new EventHandler(mPositionComp_CurrentChanged);
        }
        mPositionComp = value;
        if (mPositionComp != null)
        {
          mPositionComp.CurrentChanged += new EventHandler(mPositionComp_CurrentChanged);
        }
      }
    }
    private void mPositionComp_CurrentChanged(object sender, EventArgs e)
    {
      UpdateValues();
    }
    // -------------------------------------------------------------------------
    private PathologyComponent mPathology;
    [Category("Linking")]
    public PathologyComponent Pathology
    {
      [DebuggerStepThrough]
      get
      {
        return mPathology;
      }
      set
      {
        if (mPathology != null)
        {
          mPathology.ValueChanged -= new EventHandler(mPathology_ValueChanged);
        }
        mPathology = value;
        if (mPathology != null)
        {
          mPathology.ValueChanged += new EventHandler(mPathology_ValueChanged);
        }

        // Clears the shown values on any relink, including to null, so data from the previous
        // source does not linger; the status is left as it was.
        flighAmatureControl.TranslateXParam = 0;
        flighAmatureControl.TranslateYParam = 0;
        flighAmatureControl.ErrorParam = 0;
        flighAmatureControl.ParamA = 0;
      }
    }
    private void mPathology_ValueChanged(object sender, EventArgs e)
    {
      UpdateValues();
    }
    // -------------------------------------------------------------------------

    private ProfileComponent mProfile;
    [Category("Linking")]
    public ProfileComponent Profile
    {
      [DebuggerStepThrough]
      get
      {
        return mProfile;
      }
      set
      {
        if (mProfile != null)
        {
          mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);
        }
        mProfile = value;
        if (mProfile != null)
        {
          mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
        }
        // Applies the new profile, or its absence, to the enabled state and cursor right away.
        UpdateStatus();
      }
    }
    private void mProfile_SettingsChanged(object sender, EventArgs e)
    {
      UpdateStatus();
    }
    // -------------------------------------------------------------------------
    protected override void OnClick(EventArgs e)
    {
      // Toggles compensation; the fill-docked child's own click handler below does the same, and
      // the resulting SettingsChanged drives UpdateStatus.
      if (Profile != null)
      {
        Profile.RollershutterCompensation = !Profile.RollershutterCompensation;
      }
    }

    #endregion Linking

    #region Methods
    // ---------------------------------------------------------------------------
    private void SetStatus(FlighAmatureStatus status)
    {
      flighAmatureControl.Status = status;
      // Cancel is true for every status except Warn, so listeners see Cancel false only while
      // warning.
      OnWarning(new CancelEventArgs(status != FlighAmatureStatus.Warn));
    }
    // -------------------------------------------------------------------------
    private void UpdateStatus()
    {
      // The armature is shown enabled only when a profile exists and its compensation is switched
      // on.
      flighAmatureControl.Enabled = (Profile != null) &&
        Profile.RollershutterCompensation;

      // The hand cursor marks the control as clickable only when there is a profile to toggle; the
      // outer control copies it.
      flighAmatureControl.Cursor = Profile == null ? Cursors.Default : Cursors.Hand;
      Cursor = flighAmatureControl.Cursor;
    }
    // -------------------------------------------------------------------------
    private void UpdateValues()
    {
      // Without both links there is nothing to look up, and the display keeps its current values.
      if ((Position == null) || (Pathology == null))
        return;

      CameraRollershutterItem ri = Pathology.GetCameraRollershutterAtTime(Position.Current);
      // No data at this time: zero every parameter and fall back to Normal status.
      if (ri == null)
      {
        flighAmatureControl.TranslateXParam = 0;
        flighAmatureControl.TranslateYParam = 0;
        flighAmatureControl.ErrorParam = 0;
        flighAmatureControl.ParamA = 0;
        SetStatus(FlighAmatureStatus.Normal);
        return;
      }

      SizeF tVR = Pathology.VideoResolution;
      // Scales the shift by frame size; for example TX 96 on a width of 1920 gives ln(1 + 17 ×
      // 0.05) = ln 1.85 ≈ 0.615, and the sign keeps direction, so zero shift maps to 0.
      flighAmatureControl.TranslateXParam = Math.Sign(ri.TX) *
        (float)Math.Log((1f + 17f * Math.Abs(ri.TX / tVR.Width)));
      flighAmatureControl.TranslateYParam = Math.Sign(ri.TY) *
        (float)Math.Log((1f + 17f * Math.Abs(ri.TY / tVR.Height)));
      // Error 0 maps to 0; error 3000 maps to 0.075 × ln 3001 ≈ 0.60.
      flighAmatureControl.ErrorParam = 0.075f * (float)Math.Log((1f + ri.Error));
      // Uses speed relative to frame height, so a ratio of 1 gives 0 and smaller ratios give
      // negative values.
      flighAmatureControl.ParamA = 0.4f * (float)Math.Log(ri.Speed / tVR.Height);
      // Only an error strictly above 3000 warns; exactly 3000 stays Active.
      SetStatus((ri.Error > 3000f) ? FlighAmatureStatus.Warn : FlighAmatureStatus.Active);
    }
    // -------------------------------------------------------------------------
    private void flighAmatureControl_Click(object sender, EventArgs e)
    {
        if (Profile != null)
        {
            Profile.RollershutterCompensation = !Profile.RollershutterCompensation;
        }
    }
    #endregion Methods
  }
}
