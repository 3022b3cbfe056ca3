/*
 * Shows camera shake as a G-force gauge by moving the hosted FlighAmatureControl according to the
 * latest frame-to-frame camera translation. The control links to a PositionComponent and a
 * PathologyComponent through its Linking properties. When either one raises its change event,
 * UpdateValues finds the translation samples around the current position. It then writes a
 * log-compressed offset, scaled by the frame size, into TranslateXParam and TranslateYParam. Both
 * components must be linked before any offset is computed; until then the gauge keeps the designer
 * values or the zeros set by the Pathology setter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public partial class DeshakeFlightGForceAmatureControl : UserControl, ISupportInitialize
  {
    private PositionComponent mPositionComp;
    private PathologyComponent mPathology;
    private ProfileComponent mProfile;
    private bool IsInitializing = false;

    public DeshakeFlightGForceAmatureControl()
    {
      InitializeComponent();
      // Replaces the designer's fixed "G-Force" label with the localized resource string.
      flighAmatureControl.LabelText = Properties.Resources.LabelDeshakeFlightGForceAmature;
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Implementation of ISupportInitialize

    void ISupportInitialize.BeginInit()
    {
      IsInitializing = true;
    }

    void ISupportInitialize.EndInit()
    {
      IsInitializing = false;
      // Redraws once the initialization batch ends, so the gauge reflects every property set
      // during it.
      Invalidate();
    }

    #endregion

    [Category("Linking")]
    public PositionComponent Position
    {
      [DebuggerStepThrough]
      get { return mPositionComp; }
      set
      {
        // Detaches from the old component before storing the new one, so a replaced component
        // stops driving updates and reassigning the same instance still leaves exactly one handler
        // attached.
        if (mPositionComp != null)
        {
          mPositionComp.CurrentChanged -= mPositionComp_CurrentChanged;
        }
        mPositionComp = value;
        if (mPositionComp != null)
        {
          mPositionComp.CurrentChanged += mPositionComp_CurrentChanged;
        }
      }
    }

    private void mPositionComp_CurrentChanged(object sender, EventArgs e)
    {
      UpdateValues();
    }

    [Category("Linking")]
    public PathologyComponent Pathology
    {
      [DebuggerStepThrough]
      get { return mPathology; }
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
        // Centres the gauge whenever a pathology is linked or unlinked, discarding the designer's
        // preview offsets of 0.2 and -0.6.
        flighAmatureControl.TranslateXParam = 0;
        flighAmatureControl.TranslateYParam = 0;
      }
    }
    private void mPathology_ValueChanged(object sender, EventArgs e)
    {
      UpdateValues();
    }

    [Category("Linking")]
    public ProfileComponent Profile
    {
      [DebuggerStepThrough]
      get { return mProfile; }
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
      }
    }
    private void mProfile_SettingsChanged(object sender, EventArgs e)
    {
    }

    private void UpdateValues()
    {
      if (Position == null || Pathology == null)
      {
        return;
      }
      CameraTranslationItem beforePrevious = null;
      CameraTranslationItem previous = null;
      CameraTranslationItem current = null;

      // Slides a three-item window over the samples and stops at the first sample later than the
      // current position, so previous is the last sample at or before it and beforePrevious the
      // one before that; if no sample is later, the window ends on the last three samples.
      foreach (CameraTranslationItem item in Pathology.Translations)
      {
        beforePrevious = previous;
        previous = current;
        current = item;
        if (current.Time > Position.Current)
        {
          break;
        }
      }
      PointF delta = new PointF();
      // Until at least three samples have been visited, beforePrevious stays null, the delta stays
      // zero and both parameters come out as ln(1) = 0.
      if (beforePrevious != null)
      {
        delta.X = previous.X - beforePrevious.X;
        delta.Y = previous.Y - beforePrevious.Y;
      }
      SizeF resolution = Pathology.VideoResolution;
      // Divides the movement by the frame size and compresses it logarithmically while keeping its
      // sign; for example, a 48 pixel shift in a 1920 pixel wide frame gives 23 × 0.025 = 0.575
      // and ln(1.575) ≈ 0.45, and -48 pixels gives about -0.45.
      flighAmatureControl.TranslateXParam = Math.Sign(delta.X) * (float)Math.Log(1 + 23 * Math.Abs(delta.X / resolution.Width));
      flighAmatureControl.TranslateYParam = Math.Sign(delta.Y) * (float)Math.Log(1 + 23 * Math.Abs(delta.Y / resolution.Height));
    }
  }
}
