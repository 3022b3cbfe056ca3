/*
 * Wizard page where the user picks a diashow effect preset through a drop-button gear component.
 * Each selection is written to Wizard.Env.Effect and the wizard preview is refreshed. On
 * activation the wizard's WindowManager is passed to windowManagerComponent, and the current
 * Env.Effect is loaded into the gear with notifications suppressed. On deactivation both the
 * manager and the navigation are cleared. Apply always returns true and Undo does nothing, so a
 * change takes effect as soon as it is selected.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.UI.KryptonWizard;
using melveLia.Heroglyph.UI.Components;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Wizard
{
  public partial class DiashowPageEffect : UserControl, IPage
  {
    DiashowWizard mWizard;
    PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
    INavigation Navigation;

    int DisableNotifyCount = 0;


    public DiashowPageEffect()
    {
      InitializeComponent();
      // Places the image tooltips of the preset drop button relative to the window.
      effectPresetDropButton.ImageSelect.HorizontalTooltipPosition = KryptonContextMenuPositionH.Window;
    }

    ComponentFactory.Krypton.Navigator.KryptonPage KryptonPage
    {
      // Null unless the page is hosted directly inside a KryptonPage. In that case PageTitle
      // returns an empty string and ignores assignments.
      get { return (this.Parent as ComponentFactory.Krypton.Navigator.KryptonPage); }
    }
    
    [Category("Wizard")]
    public DiashowWizard Wizard
    {
      [global::System.Diagnostics.DebuggerStepThrough()]
      get { return mWizard; }
      set { mWizard = value; }
    }

    [Category("Wizard")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public PageNavigationStatus PageNavigationStatus
    {
      get { return this.mNavigationStatus; }
    }

    [Category("Wizard")]
    public string PageTitle
    {
      [global::System.Diagnostics.DebuggerStepThrough()]
      get { var kp = KryptonPage;
      return kp != null ? kp.TextTitle : "";
      }
      set {
        var kp = KryptonPage;
        if (kp != null) kp.TextTitle = value; }
    }

    public void OnActivated(INavigation navi)
    {
      Navigation = navi;
      // Without a Wizard the manager stays unassigned, and UpdateWizPageValues does nothing
      // either.
      if (Wizard != null)
        windowManagerComponent.WindowManager = Wizard.WindowManager;
      UpdateWizPageValues();
    }
    //
    //############################################################################
    //
    public void OnDeactivated(INavigation navi)
    {
      windowManagerComponent.WindowManager = null;
      Navigation = null;
    }


    public bool Apply()
    {
      return true;
    }
    //
    //############################################################################
    //
    public void Undo()
    {
    }

    //
    //############################################################################
    //
    private void UpdateWizPageValues()
    {
      if (Wizard != null)
      {
        // Assigning SelectedPreset raises SelectedPresetChanged. The counter keeps that event from
        // writing the value straight back and refreshing the preview.
        DisableNotifyCount++;

        effectPresetDropButtonGear.SelectedPreset = Wizard.Env.Effect;

        DisableNotifyCount--;
      }
    }

    private void ApplyValues()
    {
      // Reads Wizard without checking it, so Wizard must be set whenever a selection handler
      // passes its guard.
      Wizard.Env.Effect = effectPresetDropButtonGear.SelectedPreset;
    }

    /// <summary>
    /// Handles the Load event of the page.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
    private void DiashowPageEffect_Load(object sender, EventArgs e)
    {
      DisableNotifyCount++;

      WindowManager windowManger = Wizard != null ? Wizard.WindowManager : null;

      DisableNotifyCount--;
    }

    private void ComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (DisableNotifyCount == 0)
      {
        ApplyValues();
        Wizard.UpdateDiashowPreview(true);
      }
    }


    private void effectPresetDropButtonGear_SelectedPresetChanged(object sender, EventArgs e)
    {
      // Only a user selection reaches this point; programmatic loads are filtered out by
      // DisableNotifyCount.
      if (DisableNotifyCount == 0)
      {
        ApplyValues();
        Wizard.UpdateDiashowPreview(true);
      }
    }
    bool IPage.Visible
    {
      get
      {
        // Explicit IPage implementation that forwards to the control's own Visible property.
        return Visible;
      }
      set
      {
        Visible = value;
      }
    }
  }
}
