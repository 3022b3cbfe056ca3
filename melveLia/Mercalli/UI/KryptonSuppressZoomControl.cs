/*
 * A panel that edits two settings of a linked ProfileComponent: a checkbox drives Suppress and a
 * slider shows ViewScale as a percentage. UpdateStat copies profile values into the controls while
 * DisableNotifyCount is raised, and the control handlers write user changes back only when that
 * count is zero. Assigning Profile subscribes to SettingsChanged, so changes made elsewhere are
 * shown here too. Setting Warning starts a timer whose ticks advance WarningCount, which blinks
 * the border and the slider button.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.Mercalli.DShow;
using melveLia.UI.Controls;

namespace melveLia.Mercalli.UI
{
  public class KryptonSuppressZoomControl : GlossControl
  {
    /// <summary>
    /// The components container owns warnTimer, because the timer was created with it, so disposing
    /// the container also releases the timer.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// The slider handler and the checkbox handler are hooked here. Both check Profile != null, so
    /// nothing is written back while the constructor runs and no profile is linked yet.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      melveLia.UI.Controls.ValueSliderShape valueSliderShape1 = new melveLia.UI.Controls.ValueSliderShape();
      melveLia.UI.Controls.ValueSliderShape valueSliderShape2 = new melveLia.UI.Controls.ValueSliderShape();
      this.valueSliderControl = new melveLia.UI.Controls.ValueSliderControl();
      this.suppressCheckBox = new System.Windows.Forms.CheckBox();
      this.warnImageLabel = new System.Windows.Forms.Label();
      this.okImageLabel = new System.Windows.Forms.Label();
      this.warnTimer = new System.Windows.Forms.Timer(this.components);
      this.bestStableLabel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // valueSliderControl
      // 
      this.valueSliderControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
      this.valueSliderControl.Animated = false;
      this.valueSliderControl.AnimationSize = 0.2F;
      this.valueSliderControl.AnimationSpeed = melveLia.UI.Controls.ValueSliderControl.AnimateSpeed.Medium;
      this.valueSliderControl.BackColor = System.Drawing.Color.Transparent;
      this.valueSliderControl.BackGroundImage = null;
      this.valueSliderControl.ButtonAccentColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.valueSliderControl.ButtonBorderColor = System.Drawing.Color.Black;
      this.valueSliderControl.ButtonColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
      this.valueSliderControl.ButtonCornerRadius = ((uint)(6u));
      this.valueSliderControl.ButtonSize = new System.Drawing.Size(20, 12);
      this.valueSliderControl.ButtonStyle = melveLia.UI.Controls.ValueSliderControl.ButtonType.Position;
      this.valueSliderControl.FlyOutFont = new System.Drawing.Font("Microsoft Sans Serif", 7F);
      this.valueSliderControl.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F);
      this.valueSliderControl.LabelText = null;
      this.valueSliderControl.LabelTextLocation = new System.Drawing.Point(4, 0);
      this.valueSliderControl.LargeChange = new decimal(new int[] {
            2,
            0,
            0,
            0});
      this.valueSliderControl.Location = new System.Drawing.Point(10, 16);
      this.valueSliderControl.Maximum = new decimal(new int[] {
            95,
            0,
            0,
            0});
      this.valueSliderControl.Minimum = new decimal(new int[] {
            0,
            0,
            0,
            0});
      this.valueSliderControl.Name = "valueSliderControl";
      this.valueSliderControl.Orientation = System.Windows.Forms.Orientation.Horizontal;
      valueSliderShape1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)));
      valueSliderShape1.Control = this.valueSliderControl;
      valueSliderShape1.ForeColor = System.Drawing.Color.DimGray;
      valueSliderShape1.Location = new System.Drawing.Point(0, 12);
      valueSliderShape1.Margin = new System.Windows.Forms.Padding(2);
      valueSliderShape1.Text1 = "less zoom";
      valueSliderShape2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      valueSliderShape2.Control = this.valueSliderControl;
      valueSliderShape2.ForeColor = System.Drawing.Color.DimGray;
      valueSliderShape2.Location = new System.Drawing.Point(0, 12);
      valueSliderShape2.Margin = new System.Windows.Forms.Padding(2);
      valueSliderShape2.Text1 = "more steady";
      this.valueSliderControl.Shapes.AddRange(new melveLia.UI.Controls.ValueSliderShape[] {
            valueSliderShape1,
            valueSliderShape2});
      this.valueSliderControl.ShowButtonOnHover = false;
      this.valueSliderControl.Size = new System.Drawing.Size(283, 44);
      this.valueSliderControl.SliderFlyOut = melveLia.UI.Controls.ValueSliderControl.FlyOutStyle.Value;
      this.valueSliderControl.SmallChange = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.valueSliderControl.SmoothScrolling = true;
      this.valueSliderControl.TabIndex = 1;
      this.valueSliderControl.TickColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
      this.valueSliderControl.TickStyle = System.Windows.Forms.TickStyle.TopLeft;
      this.valueSliderControl.TickType = melveLia.UI.Controls.ValueSliderControl.TickMode.Both;
      this.valueSliderControl.TrackBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(160)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.valueSliderControl.TrackDepth = 5;
      this.valueSliderControl.TrackFillColor = System.Drawing.Color.Transparent;
      this.valueSliderControl.TrackProgressColor = System.Drawing.Color.FromArgb(((int)(((byte)(5)))), ((int)(((byte)(101)))), ((int)(((byte)(188)))));
      this.valueSliderControl.TrackShadow = true;
      this.valueSliderControl.TrackShadowColor = System.Drawing.Color.DarkGray;
      this.valueSliderControl.TrackStyle = melveLia.UI.Controls.ValueSliderControl.TrackType.Standard;
      this.valueSliderControl.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
      this.valueSliderControl.ValueChanged += new melveLia.UI.Controls.ValueSliderControl.ValueChangedDelegate(this.valueSliderControl_ValueChanged);
      // 
      // suppressCheckBox
      // 
      this.suppressCheckBox.AutoSize = true;
      this.suppressCheckBox.BackColor = System.Drawing.Color.Black;
      this.suppressCheckBox.ForeColor = System.Drawing.Color.Gainsboro;
      this.suppressCheckBox.Location = new System.Drawing.Point(20, 3);
      this.suppressCheckBox.Name = "suppressCheckBox";
      this.suppressCheckBox.Size = new System.Drawing.Size(100, 17);
      this.suppressCheckBox.TabIndex = 3;
      this.suppressCheckBox.Text = "Quality Balance";
      this.suppressCheckBox.UseVisualStyleBackColor = false;
      this.suppressCheckBox.CheckedChanged += new System.EventHandler(this.suppressCheckBox_CheckedChanged);
      // 
      // warnImageLabel
      // 
      this.warnImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.warnImageLabel.AutoSize = true;
      this.warnImageLabel.Image = global::melveLia.Mercalli.UI.Properties.Resources.WarnSmall16;
      this.warnImageLabel.Location = new System.Drawing.Point(4, 43);
      this.warnImageLabel.MinimumSize = new System.Drawing.Size(8, 16);
      this.warnImageLabel.Name = "warnImageLabel";
      this.warnImageLabel.Size = new System.Drawing.Size(8, 16);
      this.warnImageLabel.TabIndex = 6;
      // 
      // okImageLabel
      // 
      this.okImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.okImageLabel.AutoSize = true;
      this.okImageLabel.Image = global::melveLia.Mercalli.UI.Properties.Resources.OkSmall16;
      this.okImageLabel.Location = new System.Drawing.Point(290, 43);
      this.okImageLabel.MinimumSize = new System.Drawing.Size(8, 16);
      this.okImageLabel.Name = "okImageLabel";
      this.okImageLabel.Size = new System.Drawing.Size(8, 16);
      this.okImageLabel.TabIndex = 7;
      // 
      // warnTimer
      // 
      this.warnTimer.Interval = 200;
      this.warnTimer.Tick += new System.EventHandler(this.warnTimer_Tick);
      // 
      // bestStableLabel
      // 
      this.bestStableLabel.BackColor = System.Drawing.Color.Transparent;
      this.bestStableLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
      this.bestStableLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Italic);
      this.bestStableLabel.ForeColor = System.Drawing.Color.Khaki;
      this.bestStableLabel.Location = new System.Drawing.Point(2, 46);
      this.bestStableLabel.Name = "bestStableLabel";
      this.bestStableLabel.Size = new System.Drawing.Size(298, 16);
      this.bestStableLabel.TabIndex = 8;
      this.bestStableLabel.Text = "Best Stabilization";
      this.bestStableLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
      // 
      // KryptonSuppressZoomControl
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
      this.BorderRadius = 8;
      this.Controls.Add(this.bestStableLabel);
      this.Controls.Add(this.okImageLabel);
      this.Controls.Add(this.warnImageLabel);
      this.Controls.Add(this.suppressCheckBox);
      this.Controls.Add(this.valueSliderControl);
      this.Gloss = false;
      this.Name = "KryptonSuppressZoomControl";
      this.Padding = new System.Windows.Forms.Padding(2);
      this.Size = new System.Drawing.Size(302, 64);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    private System.ComponentModel.IContainer components;
    private melveLia.UI.Controls.ValueSliderControl valueSliderControl;
    private System.Windows.Forms.CheckBox suppressCheckBox;
    private System.Windows.Forms.Label warnImageLabel;
    private System.Windows.Forms.Label okImageLabel;
    /// <summary>
    /// Ticks every 200 ms once Warning starts it; each tick advances WarningCount.
    /// </summary>
    private System.Windows.Forms.Timer warnTimer;
    private System.Windows.Forms.Label bestStableLabel;

    private Color mWarnColor = Color.Red;
    private Color mBorderColor = Color.Black;

    public KryptonSuppressZoomControl()
    {
      InitializeComponent();

      // Text from the resources always replaces the designer captions set just above.
      suppressCheckBox.Text = Properties.Resources.QualityBalanceCheckbox;
      bestStableLabel.Text = Properties.Resources.BorderModeDynCrop;
      // Shapes are indexed as less-zoom then more-steady, as added in InitializeComponent; the
      // count check avoids an index error if fewer exist.
      if (valueSliderControl.Shapes.Count >= 2)
      {
        valueSliderControl.Shapes[0].Text1 = Properties.Resources.LabelLessZoom;
        valueSliderControl.Shapes[1].Text1 = Properties.Resources.LabelMoreSteady;
      }
      // Overrides the designer maximum of 95 after InitializeComponent, so the designer value
      // never applies.
      valueSliderControl.Maximum = 80;
      // Profile is still null here, so this shows the empty state: the slider is disabled, the
      // checkbox is unchecked and the note is hidden.
      UpdateStat();
    }

    [Category("Linking")]
    public ProfileComponent Profile
    {
      get
      {
        return mProfile;
      }
      set
      {
        // Unhooks the old profile before switching so a replaced profile no longer refreshes this
        // panel.
        if (mProfile != value)
        {
          if (mProfile != null)
            mProfile.SettingsChanged -= mProfile_SettingsChanged;
          mProfile = value;
          if (mProfile != null)
            mProfile.SettingsChanged += mProfile_SettingsChanged;
          // Refreshes at once, so the panel shows the new profile's values, or the empty state
          // when the value is null.
          UpdateStat();
        }
      }
    }

    /// <summary>
    /// Also runs when this panel's own handlers change the profile. UpdateStat then reloads the
    /// values with notifications suppressed, so they are not written back again.
    /// </summary>
    void mProfile_SettingsChanged(object sender, EventArgs e)
    {
      UpdateStat();
    }

    // if a warning which a channel problem should be displayed then enable this
    [Browsable(true)]
    [DefaultValue(typeof(bool), "false")]
    [Category("Behavior")]
    public bool Warning
    {
      get
      {
        return mWarning;
      }
      set
      {
        // Timer only starts on a real change; stopping also resets the count so the normal border
        // returns.
        if (mWarning != value)
        {
          mWarning = value;
          if (mWarning)
            StartWarning();
          else
            StopWarning();
        }
      }
    }

    // this color is used for the border when there is a warning to display
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Red")]
    [Category("Behavior")]
    public Color WarnColor
    {
      get
      {
        return mWarnColor;
      }
      set
      {
        mWarnColor = value;
      }
    }

    // usual border color that is being used
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Black")]
    [Category("Behavior")]
    public Color BorderColor
    {
      get
      {
        return mBorderColor;
      }
      set
      {
        if (mBorderColor != value)
        {
          // If a warning is blinking, the base border shows this color only until the next tick
          // reapplies the blink phase.
          mBorderColor = value;
          // The base border is set directly here so a new color shows without waiting for a
          // warning cycle.
          base.BorderColor = BorderColor;
        }
      }
    }

    // normal back color
    [Browsable(true)]
    [DefaultValue(typeof(Color), "Black")]
    [Category("Behavior")]
    public new Color NewBackColor
    {
      get
      {
        return base.NewBackColor;
      }
      set
      {
        // The slider and checkbox get the same background so they blend into the panel; the labels
        // keep their own colors.
        base.NewBackColor = value;
        valueSliderControl.BackColor = value;
        suppressCheckBox.BackColor = value;
      }
    }

    /// <summary>
    /// Forwards to the slider; the DefaultValue matches the tick color the designer sets.
    /// </summary>
    [Browsable(true)]
    [DefaultValue(typeof(Color), "64; 64; 64")]
    [Category("Behavior")]
    public Color TickColor
    {
      get
      {
        return valueSliderControl.TickColor;
      }
      set
      {
        valueSliderControl.TickColor = value;
      }
    }

    [Browsable(true)]
    [Category("Behavior")]
    public Color CheckboxText
    {
      get
      {
        return suppressCheckBox.ForeColor;
      }
      set
      {
        suppressCheckBox.ForeColor = value;
      }
    }

    /// <summary>
    /// Fixed scale factor between the profile fraction and the slider percentage. It is not the
    /// slider's Maximum, which is 80.
    /// </summary>
    decimal ValueSliderMaximum
    {
      get
      {
        return 100;
      }
    }

    protected override void OnEnabledChanged(EventArgs e)
    {
      base.OnEnabledChanged(e);
      // A disabled parent makes valueSliderControl.Enabled read false, so disabling the whole
      // panel also gives the slider its disabled look.
      UpdateSliderEnable();
    }

    private int DisableNotifyCount = 0;
    private ProfileComponent mProfile = null;
    private int WarningCount = 0;
    private bool mWarning = false;

    bool InternalWarningStat
    {
      get
      {
        // Bits 0-1 of WarningCount make a 4-tick cycle: with the 200 ms timer the warn look shows
        // on counts 1-3 and clears on 0 (mod 4), so the border blinks about every 800 ms.
        return (WarningCount & 0x3) != 0;
      }
      set
      {
        // Setting true restarts the cycle at 1 so the warn look appears at once; false resets to 0
        // and the normal look.
        if (value)
          WarningCount = 1;
        else
          WarningCount = 0;
        UpdateWarningEffect();
      }
    }

    /// <summary>
    /// Applies the current blink phase to the border and the slider button. The black with alpha
    /// 160 matches the designer ButtonColor.
    /// </summary>
    void UpdateWarningEffect()
    {
      if (InternalWarningStat)
        base.BorderColor = WarnColor;
      else
        base.BorderColor = BorderColor;

      // The slider button turns red only while the slider lacks focus, keeping it readable while
      // the user drags it.
      if (InternalWarningStat && !valueSliderControl.Focused)
        valueSliderControl.ButtonColor = Color.FromArgb(160, System.Drawing.Color.Red);
      else
        valueSliderControl.ButtonColor = Color.FromArgb(160, 0, 0, 0);
    }

    /// <summary>
    /// Stops the ticks, then resets the count to 0 through InternalWarningStat, which restores the
    /// normal border and the black button.
    /// </summary>
    void StopWarning()
    {
      warnTimer.Stop();
      InternalWarningStat = false;
    }

    /// <summary>
    /// Only starts the timer. WarningCount is 0 at this point, so the first tick sets it to 1 and
    /// the warn look appears after about 200 ms.
    /// </summary>
    void StartWarning()
    {
      warnTimer.Start();
    }

    void SetSliderEnable(bool enable)
    {
      // Restyling is done only on an actual change; OnEnabledChanged covers the panel's own
      // Enabled flipping.
      if (valueSliderControl.Enabled != enable)
      {
        valueSliderControl.Enabled = enable;
        UpdateSliderEnable();
      }
    }

    /// <summary>
    /// Shows the note and hides both end labels, or the reverse. It uses the same count check as
    /// the constructor.
    /// </summary>
    void VisibleBestStabiText(bool visible)
    {
      bestStableLabel.Visible = visible;
      if (valueSliderControl.Shapes.Count >= 2)
      {
        valueSliderControl.Shapes[0].Visible = !visible;
        valueSliderControl.Shapes[1].Visible = !visible;
      }
    }

    /// <summary>
    /// Disabled look hides the button and flyout and flattens the track, so a disabled slider still
    /// shows the track but not a value.
    /// </summary>
    void UpdateSliderEnable()
    {
      if (valueSliderControl.Enabled)
      {
        // These five values are the same ones the designer sets, so re-enabling returns the slider
        // to its initial look.
        valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.Value;
        valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Standard;
        valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Position;
        valueSliderControl.ShowButtonOnHover = false;
        valueSliderControl.TrackShadow = true;
      }
      else
      {
        valueSliderControl.SliderFlyOut = ValueSliderControl.FlyOutStyle.None;
        valueSliderControl.TrackStyle = ValueSliderControl.TrackType.Fader;
        valueSliderControl.ButtonStyle = ValueSliderControl.ButtonType.Invisible;
        valueSliderControl.ShowButtonOnHover = true;
        valueSliderControl.TrackShadow = false;
      }
    }

    void UpdateStat()
    {
      // Counter rather than flag so nested calls stay suppressed; the slider and checkbox handlers
      // skip writing back to the profile while it is above zero, so loading values from the
      // profile does not echo them back.
      DisableNotifyCount++;
      if (Profile != null && Profile.ActiveProfile != null)
      {
        // ViewScale is stored as a fraction and shown as a percentage, e.g. 0.35 becomes 35. The
        // slider maximum is set to 80, so scales above 0.8 exceed the slider range.
        valueSliderControl.Value = ValueSliderMaximum * (decimal)Profile.ViewScale;

        // If this raises CheckedChanged, the handler skips because the count is above zero.
        suppressCheckBox.Checked = Profile.Suppress;
        // The slider can be used only while balance mode is on.
        SetSliderEnable(Profile.Suppress);
        suppressCheckBox.Enabled = true;
        // The "best stabilization" note replaces the slider end labels only while balance mode is
        // off.
        VisibleBestStabiText(!suppressCheckBox.Checked);
      }
      else
      {
        // With no profile or no active profile everything is shown off and the note is hidden too.
        SetSliderEnable(false);
        VisibleBestStabiText(false);
        suppressCheckBox.Checked = false;
      }
      DisableNotifyCount--;
    }

    /// <summary>
    /// Converts the slider percentage back to a fraction, e.g. a slider value of 35 gives 35 / 100
    /// = 0.35f.
    /// </summary>
    private void valueSliderControl_ValueChanged(object sender, EventArgs e)
    {
      if (DisableNotifyCount == 0 && Profile != null)
        Profile.ViewScale = (float)(valueSliderControl.Value / ValueSliderMaximum);
    }

    private void suppressCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      if (DisableNotifyCount == 0 && Profile != null)
      {
        // ViewScale is written before Suppress, so any SettingsChanged raised by the first write
        // sees the old Suppress value.
        if (suppressCheckBox.Checked)
          Profile.ViewScale = Profile.DefaultViewScale;
        else
          Profile.ViewScale = 0.0f;
        Profile.Suppress = suppressCheckBox.Checked;
      }
    }

    /// <summary>
    /// Counts 1, 2 and 3 show the warn look and 4 shows the normal look. Then 5 starts the cycle
    /// again.
    /// </summary>
    private void warnTimer_Tick(object sender, EventArgs e)
    {
      WarningCount++;
      UpdateWarningEffect();
    }
    
  }
}
