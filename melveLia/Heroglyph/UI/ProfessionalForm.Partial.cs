/*
 * Ribbon, status-bar and timer handlers for the main form. Many handlers first log the user action
 * through Protocol.PrintUser under one source tag, then hand a command or request to the window
 * manager. Four separate entry points, two ribbon launchers or buttons, a drop-down and a status
 * label, all lead to OpenTiming. Two timers act as one-shot delays by stopping themselves on their
 * first tick.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Workspace;
using melveLia.UI.Controls;
using melveLia.UI.FacileCanvas;
using melveLia.UI.KryptonWizard;
using melveLia.Heroglyph.UI.Controls;
using CanvasPageControl = melveLia.Heroglyph.UI.Controls.CanvasPageControl;
using Control = System.Windows.Forms.Control;
using Timer = System.Windows.Forms.Timer;

namespace melveLia.Heroglyph.UI
{
  public partial class ProfessionalForm : KryptonForm, IWindowManagerRef
    {
        /// <summary>
        /// This source tag is passed with every PrintUser call in these handlers, so logged actions
        /// are attributed to this form.
        /// </summary>
        private static readonly string UserActionSource = "ProfessionalForm";

        private void imageTextureRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource,"Image Texture DialogBox Launcher clicked");
      WindowManager.ExecuteCommand(EnumValues.OpenDesignTexture);
    }

    private void imageMaskRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Image Mask DialogBox Launcher clicked");
      WindowManager.ExecuteCommand(EnumValues.OpenDesignForm);
    }

    private void layoutMetricRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Layout-Metric DialogBox Launcher clicked");
      WindowManager.ExecuteCommand(EnumValues.OpenBlockMetrics);
    }

    private void effectTimingRibbonGroup_DialogBoxLauncherClick(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Timing DialogBox Launcher clicked");
      WindowManager.ExecuteCommand(EnumValues.OpenTiming);
    }

    private void startPlayCommand_Execute(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Start Playback clicked");
      // Starting playback here only logs and moves focus to the timeline; this handler issues no
      // play command.
      this.FocusToTimeline();
    }

    private void textEditModeCommand_Execute(object sender, EventArgs e)
    {
      // Text, kerning and path modes move focus to the canvas before auto-selecting a graphic
      // object, while generic mode auto-selects without changing focus.
      FocusToCanvas();
      WindowManager.ExecuteCommand(EnumValues.AutoSelectGfxObject);
    }

    private void kerningEditModeCommand_Execute(object sender, EventArgs e)
    {
      FocusToCanvas();
      WindowManager.ExecuteCommand(EnumValues.AutoSelectGfxObject);
    }

    private void genericEditModeCommand_Execute(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(EnumValues.AutoSelectGfxObject);
    }

    private void pathEditModeCommand_Execute(object sender, EventArgs e)
    {
      FocusToCanvas();
      WindowManager.ExecuteCommand(EnumValues.AutoSelectGfxObject);
    }


    private void newEmptyProjectCommand_Execute(object sender, EventArgs e)
    {
      // This raises the window manager's new-empty-project notification with this form as sender
      // and a NotifyArgs built from null.
      WindowManager.OnNewEmptyProject(this, new NotifyArgs(null));
    }

    private void newProjectWizardCommand_Execute(object sender, EventArgs e)
    {
      AppGuardian.PerformNewProjectAction(false);
    }


    private void ribbonControl_AppButtonMenuOpening(object sender, CancelEventArgs e)
    {
      // Recent documents are rebuilt each time the application menu opens and cleared when it
      // closes, so the list lasts for a single opening.
      UpdateRecentDocuments();
    }

    private void ribbonControl_AppButtonMenuClosed(object sender, ToolStripDropDownClosedEventArgs e)
    {
      ribbonControl.RibbonAppButton.AppButtonRecentDocs.Clear();
    }

    private void ribbonControl_SelectedTabChanged(object sender, EventArgs e)
    {
      // Logging happens only when both the ribbon and a selected tab exist, and the message is the
      // tab caption followed by " Ribbon Tab selected".
      if ((ribbonControl != null) && ribbonControl.SelectedTab != null)
      {
        melveLia.UI.Protocol.PrintUser(UserActionSource, ribbonControl.SelectedTab.Text + " Ribbon Tab selected");
      }
    }

    private void openAppButtonMenuDelayTimer_Tick(object sender, EventArgs e)
    {
      // Stopping first makes the timer fire once. The menu then opens only if a window manager
      // exists and no project has been created yet.
      openAppButtonMenuDelayTimer.Stop();

        if ((WindowManager != null) && !WindowManager.ProjectCreated)
        {
            // after splash screen button menu should open to enforce loading a project
            ribbonControl.PerformOpenAppButtonMenu();
        }
    }

    private void routeTimeRibbonGroupButton_Click(object sender, EventArgs e)
    {
      WindowManager.ExecuteCommand(EnumValues.OpenTiming);
    }

    private void newDiashowProjectContextMenuItem_Click(object sender, EventArgs e)
    {
      WindowManager.PerformNewDiashowProject();
    }

    private void formatStatusLabel_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Status Format clicked");
      WindowManager.PerformChangeProjectFormat();
    }

    private void foilStatusLabel_Click(object sender, EventArgs e)
    {
      melveLia.UI.Protocol.PrintUser(UserActionSource, "Status Foil clicked");
      WindowManager.ExecuteCommand(EnumValues.OpenTiming);
    }

    private void routeTimeRibbonGroupButton_DropDown(object sender, ContextMenuArgs e)
    {
        // Opening the drop-down does the same as clicking the button.
        WindowManager.ExecuteCommand(EnumValues.OpenTiming);
    }

    private void refreshCtrlTimer_Tick(object sender, EventArgs e)
    {
      // The timer fires once: it redraws, then gives the canvas page focus if one exists.
      refreshCtrlTimer.Stop();
      RgvsRedraw();
      if (this.CanvasPageControl != null)
      {
        CanvasPageControl.Focus();
      }
    }
  }
}
