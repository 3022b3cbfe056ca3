/*
 * Edits a two-component float vector held by a keyframe value editor, showing each component in a
 * numeric up-down scaled by its own display factor. Update pulls the vector from the editor
 * service when its ModifyCount has moved, and the shared ValueChanged handler pushes user edits
 * back through ApplyCurrentV2D. A DisableNotifyCount counter keeps programmatic writes to the
 * up-downs from looping back into the editor. BeginInit blocks event handling until EndInit, which
 * loads the neutral value and fixes the control's height. The media property's time and playing
 * events trigger refreshes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.KryptonEx;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr;

namespace melveLia.VidInpaintUI
{
	using Medulla = melveLia.MedullaClr.Medulla;

  /// <summary>
  /// Designer-hosted control that implements the instant keyframe interfaces, so an IInstantManager
  /// can register it and be told when its neutral state changes.
  /// </summary>
  public class Fx2DControl : UserControl, ISupportInitialize, IInstantKeyframeControl, IInstantKeyframeElement
  {

    /// <summary>
    /// A counter rather than a flag, so nested suppressions each undo only their own increment;
    /// ValueChanged is ignored while it is above zero.
    /// </summary>
    private int DisableNotifyCount;
    private IInstantManager RegisteredManager;
    private bool Initialized = true;
    /// <summary>
    /// Starts at uint.MaxValue so the first Update sees a change for any ModifyCount below that
    /// value and reads the vector.
    /// </summary>
    private uint LastModifyCount = 0xffffffffu;
    /// <summary>
    /// Index 0 holds the X control and index 1 the Y control; the Element0/Element1 properties read
    /// and write through these arrays.
    /// </summary>
    private KryptonNumericUpDown[] NumericUpDownCtrls;
    private KryptonLabel[] LabelCtrls;

    private Vector2D32f mNeutralValue = Vector2D32f.Null;
    /// <summary>
    /// The stored component is multiplied by this factor for display and divided by it when the
    /// user edits, e.g. X 0.25 with scale 100 shows 25.
    /// </summary>
    private float mDisplayScale_X = 1;
    private float mDisplayScale_Y = 1;
    private bool NeutralState = false;
    /// <summary>
    /// The current vector in editor units, before display scaling.
    /// </summary>
    private Vector2D32f V2D;
    /// <summary>
    /// When true, editing either up-down writes the same number to both X and Y; EndInit sets it at
    /// runtime.
    /// </summary>
    private bool LinkedValues;

    public Fx2DControl()
    {
      InitializeComponent();
      this.V2D = Vector2D32f.Null;
      NumericUpDownCtrls = new KryptonNumericUpDown[] { e0NumericUpDown, e1NumericUpDown };
      LabelCtrls = new KryptonLabel[] { e0Label, e1Label };
    }

    private void PrvDispose()
    {
      NumericUpDownCtrls = null;
      LabelCtrls = null;
      InstantEditorService = null;
      MediaProperty = null;
    }

    public void BeginInit()
    {
      Initialized = false;
    }

    /// <summary>
    /// At runtime, loads the neutral value into the up-downs with notifications suppressed, so the
    /// ValueChanged handler does not write it into the editor. Initialized is set last, so the
    /// handler stays inactive for that whole sequence.
    /// </summary>
    public void EndInit()
    {
      if(!DesignMode && !Medulla.IsInDesigner)
      {
        LinkedValues = true;
        ReplaceAutoSize();
        SetCurrentV2D(NeutralValue);
        ++DisableNotifyCount;
        UpdateValueCtrls();
        --DisableNotifyCount;
        UpdateValueCtrlState();
      }
      Initialized = true;
    }

    [DefaultValue(typeof(IMediaKeyframeInstantEditorService), "null"), Category("Linking")]
    public IMediaKeyframeInstantEditorService InstantEditorService
    {
      [DebuggerStepThrough]
      get
      {
        return mInstantEditorService;
      }
      set
      {
        // Also handed to the embedded keyframe gadget so both work against the same editor.
        mInstantEditorService = value;
        instantKeyframeGadget.InstantEditorService = value;
      }
    }
    private IMediaKeyframeInstantEditorService mInstantEditorService;

    [DefaultValue(typeof(MediaPropertyComponent), "null"), Category("Linking")]
    public MediaPropertyComponent MediaProperty
    {
      [DebuggerStepThrough]
      get
      {
        return mMediaProperty;
      }
      set
      {
        // Moves the event subscriptions from the old media property to the new one; assigning null
        // only unsubscribes, which PrvDispose relies on.
        if(mMediaProperty != value)
        {
          if(mMediaProperty != null)
          {
            mMediaProperty.MediaTimeChanged -= mMediaProperty_MediaTimeChanged;
            mMediaProperty.PlayingChanged -= mMediaProperty_PlayingChanged;
          }
          mMediaProperty = value;
          instantKeyframeGadget.MediaProperty = value;
          if(mMediaProperty != null)
          {
            mMediaProperty.MediaTimeChanged += mMediaProperty_MediaTimeChanged;
            mMediaProperty.PlayingChanged += mMediaProperty_PlayingChanged;
          }
        }
      }
    }
    private MediaPropertyComponent mMediaProperty;

    private void mMediaProperty_PlayingChanged(object sender, EventArgs e)
    {
      if(Initialized)
      {
        Update();
      }
    }

    private void mMediaProperty_MediaTimeChanged(object sender, EventArgs e)
    {
      // Time changes refresh only while paused and online; during playback only PlayingChanged
      // triggers an Update.
      if(Initialized && (!MediaProperty.Playing && MediaProperty.Online))
      {
        Update();
      }
    }

    [DefaultValue("Text"), Category("Conf")]
    public string LabelText
    {
      [DebuggerStepThrough]
      get
      {
        return titleLabel.Text;
      }
      set
      {
        titleLabel.Text = value;
      }
    }

    [DefaultValue(typeof(Image), "null"), Category("Conf")]
    public Image LabelImage
    {
      [DebuggerStepThrough]
      get
      {
        return titleLabel.Values.Image;
      }
      set
      {
        titleLabel.Values.Image = value;
      }
    }

    [Category("Conf"), DefaultValue(typeof(Vector2D32f), "Null")]
    public Vector2D32f NeutralValue
    {
      [DebuggerStepThrough]
      get
      {
        return mNeutralValue;
      }
      set
      {
        mNeutralValue = value;
      }
    }

    [Category("Conf"), DefaultValue(1.0f)]
    public float DisplayScale_X
    {
      [DebuggerStepThrough]
      get
      {
        return mDisplayScale_X;
      }
      set
      {
        mDisplayScale_X = value;
      }
    }

    [Category("Conf"), DefaultValue(1.0f)]
    public float DisplayScale_Y
    {
      [DebuggerStepThrough]
      get
      {
        return mDisplayScale_Y;
      }
      set
      {
        mDisplayScale_Y = value;
      }
    }

    [Category("Conf Element 0"), DefaultValue(0)]
    public int Element0_NumericMinimum
    {
      [DebuggerStepThrough]
      get
      {
        return (int)NumericUpDownCtrls[0].Minimum;
      }
      set
      {
        NumericUpDownCtrls[0].Minimum = value;
      }
    }

    [Category("Conf Element 0"), DefaultValue(100)]
    public int Element0_NumericMaximum
    {
      [DebuggerStepThrough]
      get
      {
        return (int)NumericUpDownCtrls[0].Maximum;
      }
      set
      {
        NumericUpDownCtrls[0].Maximum = value;
      }
    }

    [Category("Conf Element 0")]
    public string Element0_Label
    {
      [DebuggerStepThrough]
      get
      {
        return LabelCtrls[0].Text;
      }
      set
      {
        LabelCtrls[0].Text = value;
      }
    }

    /// <summary>
    /// Reset and ShouldSerialize pair for the designer; "e0" matches the text InitializeComponent
    /// assigns, so only a changed label is serialized.
    /// </summary>
    public void ResetElement0_Label()
    {
      LabelCtrls[0].Text = "e0";
    }

    public bool ShouldSerializeElement0_Label()
    {
      return LabelCtrls[0].Text != "e0";
    }

    [Category("Conf Element 1"), DefaultValue(0)]
    public int Element1_NumericMinimum
    {
      [DebuggerStepThrough]
      get
      {
        return (int)NumericUpDownCtrls[1].Minimum;
      }
      set
      {
        NumericUpDownCtrls[1].Minimum = value;
      }
    }

    [Category("Conf Element 1"), DefaultValue(100)]
    public int Element1_NumericMaximum
    {
      [DebuggerStepThrough]
      get
      {
        return (int)NumericUpDownCtrls[1].Maximum;
      }
      set
      {
        NumericUpDownCtrls[1].Maximum = value;
      }
    }

    [Category("Conf Element 1")]
    public string Element1_Label
    {
      [DebuggerStepThrough]
      get
      {
        return LabelCtrls[1].Text;
      }
      set
      {
        LabelCtrls[1].Text = value;
      }
    }

    public void ResetElement1_Label()
    {
      LabelCtrls[1].Text = "e1";
    }

    public bool ShouldSerializeElement1_Label()
    {
      return LabelCtrls[1].Text != "e1";
    }

    /// <summary>
    /// Redeclared only to give the designer defaults that match what InitializeComponent sets.
    /// </summary>
    [DefaultValue(typeof(Padding), "0,0,0,1"), Browsable(true)]
    public new Padding Margin
    {
      get
      {
        return base.Margin;
      }
      set
      {
        base.Margin = value;
      }
    }

    [DefaultValue(typeof(Color), "DimGray"), Browsable(true)]
    public new Color BackColor
    {
      get
      {
        return base.BackColor;
      }
      set
      {
        base.BackColor = value;
      }
    }

    /// <summary>
    /// Hidden from serialization because ReplaceAutoSize computes these at runtime.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public new Size MinimumSize
    {
      get
      {
        return base.MinimumSize;
      }
      set
      {
        base.MinimumSize = value;
      }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
    public new Size MaximumSize
    {
      get
      {
        return base.MaximumSize;
      }
      set
      {
        base.MaximumSize = value;
      }
    }

    [Browsable(false)]
    public TripleBoolean Neutralized
    {
      [DebuggerStepThrough]
      get
      {
        return mNeutralized;
      }
      // Notifies the registered manager only when the value actually changes.
      private set
      {
        if(mNeutralized != value)
        {
          mNeutralized = value;
          if(RegisteredManager != null)
          {
            RegisteredManager.TouchState();
          }
        }
      }
    }
    private TripleBoolean mNeutralized;

    public void Register(IInstantManager manager)
    {
      RegisteredManager = manager;
    }

    /// <summary>
    /// Clears the registration whatever manager is passed.
    /// </summary>
    public void Unregister(IInstantManager manager)
    {
      RegisteredManager = null;
    }

    /// <summary>
    /// Refreshes the keyframe gadget first, then reloads the vector without forcing.
    /// </summary>
    public void Update()
    {
      instantKeyframeGadget.Update();
      Update(false);
    }

    /// <summary>
    /// Returns early unless the service is a ValueEditor. Rereads only when ModifyCount differs
    /// from the last one seen or force is set, and then touches the up-downs only when the read
    /// vector differs from V2D or force is set.
    /// </summary>
    public void Update(bool force)
    {
      if(InstantEditorService == null)
      {
        return;
      }
      ValueEditor mValueEditor = InstantEditorService as ValueEditor;
      if(mValueEditor == null)
      {
        return;
      }
      uint num = (InstantEditorService == null) ? 0U : InstantEditorService.ModifyCount;
      if(LastModifyCount != num || force)
      {
        LastModifyCount = num;
        try
        {
          ++DisableNotifyCount;
          Vector2D32f v = Vector2D32f.Null;
          // If the editor holds no vector, v stays Null and the up-downs are filled from Null.
          if(Vector2D32f.Contains(mValueEditor))
          {
            v.ReadFrom(mValueEditor);
          }
          if(V2D != v || force)
          {
            SetCurrentV2D(v);
            UpdateValueCtrls();
            UpdateValueCtrlState();
          }
        }
        finally
        {
          --DisableNotifyCount;
        }
      }
    }

    private void SetCurrentV2D(Vector2D32f v)
    {
      V2D = v;
    }

    private void UpdateValueCtrlState()
    {
      Neutralized = NeutralState ? TripleBoolean.True : TripleBoolean.False;
      titleLabel.StateNormal.Image.Effect = !NeutralState ? PaletteImageEffect.Inherit : PaletteImageEffect.GrayScaleBlue;
      titleLabel.StateNormal.ShortText.Color1 = !NeutralState ? Color.White : Color.Silver;
      foreach(KryptonLabel kryptonLabel in LabelCtrls)
      {
        kryptonLabel.StateNormal.Image.Effect = !NeutralState ? PaletteImageEffect.Inherit : PaletteImageEffect.GrayScaleBlue;
        kryptonLabel.StateNormal.ShortText.Color1 = !NeutralState ? Color.White : Color.Silver;
      }
      foreach(KryptonNumericUpDown kryptonNumericUpDown in NumericUpDownCtrls)
      {
        kryptonNumericUpDown.StateCommon.Back.Color1 = NeutralState ? Color.DimGray : Color.DarkGray;
        kryptonNumericUpDown.StateCommon.Border.Draw = !NeutralState ? InheritBool.True : InheritBool.False;
      }
    }

    /// <summary>
    /// Skips the control passed in, so the up-down the user is typing into is not overwritten; the
    /// cast goes through float before decimal.
    /// </summary>
    private void UpdateValueCtrls(Control excludeCtrl)
    {
      if(excludeCtrl != e0NumericUpDown)
      {
        e0NumericUpDown.Value = (decimal)(float)(V2D.X * DisplayScale_X);
      }
      if(excludeCtrl != e1NumericUpDown)
      {
        e1NumericUpDown.Value = (decimal)(float)(V2D.Y * DisplayScale_Y);
      }
    }

    private void UpdateValueCtrls()
    {
      UpdateValueCtrls(null);
    }

    private void ApplyCurrentV2D()
    {
      // Recording ModifyCount after the write makes the next Update treat this control's own
      // change as already seen instead of reloading it.
      ValueEditor mValueEditor = InstantEditorService as ValueEditor;
      if(mValueEditor != null)
      {
        if(Vector2D32f.Contains(mValueEditor))
        {
          V2D.WriteTo(mValueEditor);
        }
        LastModifyCount = InstantEditorService.ModifyCount;
      }
    }

    /// <summary>
    /// Converts a displayed number back to editor units, e.g. 40 with scale 100 stores 0.4.
    /// </summary>
    private void EditXValue(float value)
    {
      V2D.X = value / DisplayScale_X;
    }

    private void EditYValue(float value)
    {
      V2D.Y = value / DisplayScale_Y;
    }


    /// <summary>
    /// TimeInvariant is set on the service before ApplyCurrentV2D writes the neutral vector into
    /// the editor.
    /// </summary>
    public void Reset()
    {
      SetCurrentV2D(NeutralValue);
      if(InstantEditorService != null)
      {
        InstantEditorService.TimeInvariant = true;
      }
      UpdateValueCtrls();
      ApplyCurrentV2D();
      UpdateValueCtrlState();
    }

    /// <summary>
    /// Freezes the height at the preferred height while a zero width leaves the width
    /// unconstrained, then turns AutoSize off.
    /// </summary>
    private void ReplaceAutoSize()
    {
      if(AutoSize)
      {
        Size preferredSize = PreferredSize;
        MinimumSize = MaximumSize = new Size(0, preferredSize.Height);
        AutoSize = false;
      }
    }

    private void valueNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
      // Acts only on user edits after initialization and outside the designer; programmatic writes
      // arrive with DisableNotifyCount above zero.
      if(Initialized && DisableNotifyCount == 0 && !DesignMode && !Medulla.IsInDesigner)
      {
        KryptonNumericUpDown kryptonNumericUpDown = (KryptonNumericUpDown)sender;
        float v = (float)kryptonNumericUpDown.Value;
        try
        {
          ++DisableNotifyCount;
          // Example with both scales 100: typing 40 in e0 stores (0.4, 0.4), and the refresh below
          // then shows 40 in e1 as well.
          if(LinkedValues)
          {
            EditXValue(v);
            EditYValue(v);
          }
          else if(e0NumericUpDown == kryptonNumericUpDown)
          {
            EditXValue(v);
          }
          else if(e1NumericUpDown == kryptonNumericUpDown)
          {
            EditYValue(v);
          }
          ApplyCurrentV2D();
          UpdateValueCtrlState();
          // Refreshes the other up-down from the new V2D while leaving the sender untouched.
          UpdateValueCtrls(kryptonNumericUpDown);
        }
        finally
        {
          --DisableNotifyCount;
        }
      }
    }

    protected override void Dispose(bool disposing)
    {
      // PrvDispose runs whenever disposing. It drops the editor links, which also
      // unsubscribes from the media property.
      if(disposing)
      {
        PrvDispose();
      }
      if(disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private IContainer components;
    private TableLayoutPanel titleTableLayoutPanel;
    private KryptonLabel titleLabel;
    private InstantKeyframeGadgetControl instantKeyframeGadget;
    private TableLayoutPanel valueTableLayoutPanel;
    private KryptonLabel e0Label;
    private KryptonNumericUpDown e0NumericUpDown;
    private KryptonLabel e1Label;
    private KryptonNumericUpDown e1NumericUpDown;

    /// <summary>
    /// Builds a title row docked at the top with the label and the keyframe gadget, and a value
    /// grid filling the rest with a label and up-down per component. The second row starts hidden,
    /// and both up-downs share one ValueChanged handler. Layout stays suspended until all settings
    /// are applied.
    /// </summary>
    private void InitializeComponent()
    {
      titleTableLayoutPanel = new TableLayoutPanel();
      titleLabel = new KryptonLabel();
      instantKeyframeGadget = new InstantKeyframeGadgetControl();
      valueTableLayoutPanel = new TableLayoutPanel();
      e0Label = new KryptonLabel();
      e0NumericUpDown = new KryptonNumericUpDown();
      e1Label = new KryptonLabel();
      e1NumericUpDown = new KryptonNumericUpDown();
      titleTableLayoutPanel.SuspendLayout();
      instantKeyframeGadget.BeginInit();
      valueTableLayoutPanel.SuspendLayout();
      SuspendLayout();
      titleTableLayoutPanel.AutoSize = true;
      titleTableLayoutPanel.ColumnCount = 3;
      titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
      titleTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20f));
      titleTableLayoutPanel.Controls.Add(titleLabel, 1, 0);
      titleTableLayoutPanel.Controls.Add(instantKeyframeGadget, 2, 0);
      titleTableLayoutPanel.Dock = DockStyle.Top;
      titleTableLayoutPanel.Location = new Point(0, 0);
      titleTableLayoutPanel.Name = "titleTableLayoutPanel";
      titleTableLayoutPanel.Padding = new Padding(1);
      titleTableLayoutPanel.RowCount = 1;
      titleTableLayoutPanel.RowStyles.Add(new RowStyle());
      titleTableLayoutPanel.Size = new Size(190, 36);
      titleTableLayoutPanel.TabIndex = 2;
      titleLabel.Anchor = AnchorStyles.Left;
      titleLabel.LabelStyle = LabelStyle.BoldControl;
      titleLabel.Location = new Point(4, 8);
      titleLabel.Name = "titleLabel";
      titleLabel.Size = new Size(32, 19);
      titleLabel.TabIndex = 1;
      titleLabel.Values.Text = "Text";
      instantKeyframeGadget.AutoSize = true;
      instantKeyframeGadget.Dock = DockStyle.Top;
      instantKeyframeGadget.InstantEditorService = null;
      instantKeyframeGadget.Location = new Point(111, 4);
      instantKeyframeGadget.Margin = new Padding(0, 3, 3, 3);
      instantKeyframeGadget.MediaProperty = null;
      instantKeyframeGadget.Name = "instantKeyframeGadget";
      instantKeyframeGadget.Size = new Size(75, 28);
      instantKeyframeGadget.TabIndex = 0;
      valueTableLayoutPanel.AutoSize = true;
      valueTableLayoutPanel.ColumnCount = 2;
      valueTableLayoutPanel.ColumnStyles.Add(new ColumnStyle());
      valueTableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
      valueTableLayoutPanel.Controls.Add(e0Label, 0, 0);
      valueTableLayoutPanel.Controls.Add(e0NumericUpDown, 1, 0);
      valueTableLayoutPanel.Controls.Add(e1Label, 0, 1);
      valueTableLayoutPanel.Controls.Add(e1NumericUpDown, 1, 1);
      valueTableLayoutPanel.Dock = DockStyle.Fill;
      valueTableLayoutPanel.Location = new Point(0, 36);
      valueTableLayoutPanel.Name = "valueTableLayoutPanel";
      valueTableLayoutPanel.RowCount = 3;
      valueTableLayoutPanel.RowStyles.Add(new RowStyle());
      valueTableLayoutPanel.RowStyles.Add(new RowStyle());
      valueTableLayoutPanel.RowStyles.Add(new RowStyle());
      valueTableLayoutPanel.Size = new Size(190, 66);
      valueTableLayoutPanel.TabIndex = 5;
      e0Label.Anchor = AnchorStyles.Right;
      e0Label.LabelStyle = LabelStyle.BoldControl;
      e0Label.Location = new Point(3, 5);
      e0Label.Name = "e0Label";
      e0Label.Size = new Size(23, 19);
      e0Label.TabIndex = 5;
      e0Label.Values.Text = "e0";
      e0NumericUpDown.AlwaysActive = false;
      e0NumericUpDown.Dock = DockStyle.Right;
      e0NumericUpDown.InputControlStyle = InputControlStyle.Ribbon;
      e0NumericUpDown.Location = new Point(127, 3);
      e0NumericUpDown.Name = "e0NumericUpDown";
      e0NumericUpDown.Size = new Size(60, 24);
      e0NumericUpDown.StateActive.Back.Color1 = Color.WhiteSmoke;
      e0NumericUpDown.StateActive.Border.Draw = InheritBool.True;
      e0NumericUpDown.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
      e0NumericUpDown.StateCommon.Back.Color1 = Color.DarkGray;
      e0NumericUpDown.StateCommon.Border.Draw = InheritBool.False;
      e0NumericUpDown.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      e0NumericUpDown.StateCommon.Border.Rounding = 3;
      e0NumericUpDown.StateCommon.Content.Color1 = Color.Black;
      e0NumericUpDown.StateDisabled.Back.Color1 = Color.DimGray;
      e0NumericUpDown.StateDisabled.Border.Draw = InheritBool.False;
      e0NumericUpDown.StateDisabled.Border.DrawBorders = PaletteDrawBorders.All;
      e0NumericUpDown.StateDisabled.Content.Color1 = Color.Silver;
      e0NumericUpDown.TabIndex = 2;
      e0NumericUpDown.TextAlign = HorizontalAlignment.Right;
      e0NumericUpDown.ValueChanged += valueNumericUpDown_ValueChanged;
      e1Label.Anchor = AnchorStyles.Right;
      e1Label.LabelStyle = LabelStyle.BoldControl;
      e1Label.Location = new Point(3, 35);
      e1Label.Name = "e1Label";
      e1Label.Size = new Size(23, 19);
      e1Label.TabIndex = 6;
      e1Label.Values.Text = "e1";
      e1Label.Visible = false;
      e1NumericUpDown.AlwaysActive = false;
      e1NumericUpDown.Dock = DockStyle.Right;
      e1NumericUpDown.InputControlStyle = InputControlStyle.Ribbon;
      e1NumericUpDown.Location = new Point(127, 33);
      e1NumericUpDown.Name = "e1NumericUpDown";
      e1NumericUpDown.Size = new Size(60, 24);
      e1NumericUpDown.StateActive.Back.Color1 = Color.WhiteSmoke;
      e1NumericUpDown.StateActive.Border.Draw = InheritBool.True;
      e1NumericUpDown.StateActive.Border.DrawBorders = PaletteDrawBorders.All;
      e1NumericUpDown.StateCommon.Back.Color1 = Color.DarkGray;
      e1NumericUpDown.StateCommon.Border.Draw = InheritBool.False;
      e1NumericUpDown.StateCommon.Border.DrawBorders = PaletteDrawBorders.All;
      e1NumericUpDown.StateCommon.Border.Rounding = 3;
      e1NumericUpDown.StateCommon.Content.Color1 = Color.Black;
      e1NumericUpDown.StateDisabled.Back.Color1 = Color.DimGray;
      e1NumericUpDown.StateDisabled.Border.Draw = InheritBool.False;
      e1NumericUpDown.StateDisabled.Border.DrawBorders = PaletteDrawBorders.All;
      e1NumericUpDown.StateDisabled.Content.Color1 = Color.Silver;
      e1NumericUpDown.TabIndex = 8;
      e1NumericUpDown.TextAlign = HorizontalAlignment.Right;
      e1NumericUpDown.Visible = false;
      e1NumericUpDown.ValueChanged += valueNumericUpDown_ValueChanged;
      AutoScaleMode = AutoScaleMode.None;
      AutoSize = true;
      BackColor = Color.DimGray;
      Controls.Add(valueTableLayoutPanel);
      Controls.Add(titleTableLayoutPanel);
      Margin = new Padding(0, 0, 0, 1);
      Name = "Fx2DControl";
      Size = new Size(190, 102);
      titleTableLayoutPanel.ResumeLayout(false);
      titleTableLayoutPanel.PerformLayout();
      instantKeyframeGadget.EndInit();
      valueTableLayoutPanel.ResumeLayout(false);
      valueTableLayoutPanel.PerformLayout();
      ResumeLayout(false);
      PerformLayout();
    }

    /// <summary>
    /// Explicit interface member that forwards to the control's own Enabled property.
    /// </summary>
    bool IInstantKeyframeControl.Enabled
    {
      get
      {
        return Enabled;
      }
      set
      {
        Enabled = value;
      }
    }
  }
}
