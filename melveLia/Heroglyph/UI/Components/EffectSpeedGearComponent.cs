/*
 * Keeps a ribbon button and label showing the effect time of the current timeline object, and ties
 * the faster and slower commands to whether a project exists. Assigning WindowManager moves four
 * event subscriptions from the old manager to the new one. Three of those events rebuild the
 * displayed text through UpdateEffectSpeed, and ProjectStatusChanged toggles enablement. Assigning
 * WindowManagerComponent removes this component from the old registry and adds it to the new one
 * in the same way. Clicking the button asks the window manager to open the timing command.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Components
{
  public class EffectSpeedGearComponent : System.ComponentModel.Component, IWindowManagerRef
  {
    public EffectSpeedGearComponent()
      : base()
    {
      InitializeComponent();
    }

    public EffectSpeedGearComponent(System.ComponentModel.IContainer container)
    {
      container.Add(this);
      InitializeComponent();
    }

    protected override void Dispose(bool disposing)
    {
      // The properties are cleared through their setters, not the fields, so the button's Click
      // handler, the four window manager handlers and the registry entry are all detached before
      // the base disposes.
      if (disposing)
      {
        EffectSpeedButton = null;
        WindowManager = null;
        WindowManagerComponent = null;
      }

      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
    }

    private WindowManagerComponent mWindowManagerComponent;

    private WindowManager mWindowManager;

    private KryptonCommand mFasterEffectSpeedCommand;

    private KryptonCommand mSlowerEffectSpeedCommand;

    private KryptonRibbonGroupButton mEffectSpeedButton;

    private KryptonRibbonGroupLabel mEffectSpeedLabel;

    public KryptonCommand SlowerEffectSpeedCommand
    {
      get { return this.mSlowerEffectSpeedCommand; }
      set { this.mSlowerEffectSpeedCommand = value; }
    }

    public KryptonCommand FasterEffectSpeedCommand
    {
      get { return this.mFasterEffectSpeedCommand; }
      set { this.mFasterEffectSpeedCommand = value; }
    }

    public KryptonRibbonGroupButton EffectSpeedButton
    {
      get { return this.mEffectSpeedButton; }
      set
      {
        // The old button is unhooked first, so a replaced or cleared button keeps no stale Click
        // handler and assigning the same button twice still leaves exactly one handler.
        if (this.mEffectSpeedButton != null)
        {
          this.mEffectSpeedButton.Click -= EffectSpeedButton_Click;
        }

        this.mEffectSpeedButton = value;

        if (this.mEffectSpeedButton != null)
        {        
          this.mEffectSpeedButton.Click += EffectSpeedButton_Click;
        }
      }
    }

    public KryptonRibbonGroupLabel EffectSpeedLabel
    {
      get { return this.mEffectSpeedLabel; }
      set { this.mEffectSpeedLabel = value; }
    }

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public WindowManager WindowManager
    {
      get { return this.mWindowManager; }
      set
      {
        // Handlers come off the previous manager before the field changes. Assigning null is
        // allowed and leaves the component unsubscribed.
        if (this.mWindowManager != null)
        {
          this.mWindowManager.ProjectStatusChanged -= this.mWindowManager_ProjectStatusChanged;
          this.mWindowManager.EffectLevelChanged -= this.mWindowManager_EffectLevelChanged;
          this.mWindowManager.EffectLevelStatusChanged -= this.mWindowManager_EffectLevelStatusChanged;
          this.mWindowManager.TimelineObjectStatusChanged -= this.mWindowManager_TimelineObjectStatusChanged;
        }

        this.mWindowManager = value;

        if (this.mWindowManager != null)
        {
          this.mWindowManager.ProjectStatusChanged += this.mWindowManager_ProjectStatusChanged;
          this.mWindowManager.EffectLevelChanged += this.mWindowManager_EffectLevelChanged;
          this.mWindowManager.EffectLevelStatusChanged += this.mWindowManager_EffectLevelStatusChanged;
          this.mWindowManager.TimelineObjectStatusChanged += this.mWindowManager_TimelineObjectStatusChanged;
        }
      }
    }

    public WindowManagerComponent WindowManagerComponent
    {
      get { return this.mWindowManagerComponent; }
      set
      {
        if (this.mWindowManagerComponent != null)
        {
          // Registration follows the property, so through this setter the component sits in at
          // most one WindowManagerComponent at a time.
          this.mWindowManagerComponent.Remove(this);
        }

        this.mWindowManagerComponent = value;

        if (this.mWindowManagerComponent != null)
        {
          this.mWindowManagerComponent.Add(this);
        }
      }
    }

    private void UpdateEffectSpeed()
    {
      // Nothing happens when neither display target is assigned. Otherwise the effect level and
      // the timeline status are both read fresh from the window manager.
      if ((this.EffectSpeedButton != null) || (this.EffectSpeedLabel != null))
      {
        string text = "---";

        var el = EffectLevel.Current(WindowManager);
        var tl = TimelineObjectStatus.Current(WindowManager);
        // The level picks which time is shown: In shows InTime, Out shows OutTime, and Total or
        // any other level falls through to DurationTime.
        switch(el.Level)
        {
          case FxLevel.Total:
          default:
            text = VideoTimeConverter.ToString(tl.DurationTime);
            break;
          case FxLevel.In:
            text = VideoTimeConverter.ToString(tl.InTime);
            break;
          case FxLevel.Out:
            text = VideoTimeConverter.ToString(tl.OutTime);
            break;
        }

        if (this.EffectSpeedButton != null)
          this.EffectSpeedButton.TextLine1 = text;

        // The label pads the text with six spaces and appends "s". A converted time T therefore
        // shows on the button as T and on the label as "      Ts".
        if (this.EffectSpeedLabel != null)
          this.EffectSpeedLabel.TextLine1 = "      " + text + "s";
      }
    }

    private void mWindowManager_ProjectStatusChanged(object sender, NotifyArgs e)
    {
      // Only the two commands and the button follow the project's Created flag, and the label is
      // left unchanged.
      bool created = this.WindowManager.ProjectStatus.Created;

      if (this.FasterEffectSpeedCommand != null)
      {
        this.FasterEffectSpeedCommand.Enabled = created;
      }

      if (this.SlowerEffectSpeedCommand != null)
      {
        this.SlowerEffectSpeedCommand.Enabled = created;
      }

      if (this.EffectSpeedButton != null)
      {
        this.EffectSpeedButton.Enabled = created;
      }
    }

    private void mWindowManager_EffectLevelStatusChanged(object sender, NotifyArgs e)
    {
      this.UpdateEffectSpeed();
    }

    private void mWindowManager_EffectLevelChanged(object sender, NotifyArgs e)
    {
      this.UpdateEffectSpeed();
    }

    private void mWindowManager_TimelineObjectStatusChanged(object sender, NotifyArgs e)
    {
      this.UpdateEffectSpeed();
    }

    private void EffectSpeedButton_Click(object sender, EventArgs e)
    {
      // Clicking opens the same timing command that several of the form's ribbon and status
      // handlers also issue.
      WindowManager.ExecuteCommand(EnumValues.OpenTiming);
    }
  }
}
