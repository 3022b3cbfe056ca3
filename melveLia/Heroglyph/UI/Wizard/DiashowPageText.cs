/*
 * A wizard page for editing a slideshow's headline and photo-text settings, which live in
 * Wizard.Env. OnActivated copies the Env values into the controls and enables or disables the
 * groups. After that, every user change runs ApplyValues, which writes every control back to Env,
 * and then asks the wizard to redraw the preview. DisableNotifyCount mutes those change handlers
 * while the page fills its own controls. Sizes are shown as percentages and stored as fractions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using melveLia.UI.Win32;
using melveLia.UI.KryptonWizard;

namespace melveLia.Heroglyph.UI.Wizard {
  public partial class DiashowPageText : System.Windows.Forms.UserControl, IPage {
    /// <summary>
    /// OnActivated and the Load handler skip their work when this is null, but the change handlers
    /// and ApplyValues use it directly.
    /// </summary>
    private DiashowWizard mWizard = null;
    [Category("Wizard")]
    public DiashowWizard Wizard {
      get {
        return mWizard;
      }
      set {
        mWizard = value;
      }
    }

    /// <summary>
    /// Created once and never replaced; the property exposes only this instance, and its contents
    /// are serialized.
    /// </summary>
    private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();
    [Category("Wizard")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    [TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public PageNavigationStatus PageNavigationStatus {
      get {
        return mNavigationStatus;
      }
    }


    /// <summary>
    /// Null when the page is not hosted directly in a KryptonPage; PageTitle then reads "" and
    /// ignores writes.
    /// </summary>
    private ComponentFactory.Krypton.Navigator.KryptonPage KryptonPage {
      get {
        return this.Parent as ComponentFactory.Krypton.Navigator.KryptonPage;
      }
    }

    [Category("Wizard")]
    public string PageTitle {
      get {
        if (KryptonPage != null) {
          return KryptonPage.TextTitle;
        }

        return "";
      }
      set {
        if (KryptonPage != null) {
          KryptonPage.TextTitle = value;
        }
      }
    }

    /// <summary>
    /// Explicit IPage member that forwards to the control's own Visible property.
    /// </summary>
    bool IPage.Visible {
      get {
        return this.Visible;
      }
      set {
        this.Visible = value;
      }
    }

    /// <summary>
    /// Holds the navigation only between OnActivated and OnDeactivated, and is cleared on dispose.
    /// </summary>
    private INavigation Navigation = null;

    public DiashowPageText() {
      this.InitializeComponent();

      // Drops the wizard and navigation references once the control is disposed.
      this.Disposed += new EventHandler(DiashowPageText_Disposed);
    }

    void DiashowPageText_Disposed(object sender, EventArgs e) {
      this.Wizard = null;
      this.Navigation = null;
    }

    public void OnActivated(INavigation navi) {
      this.Navigation = navi;

      if (Wizard != null) {
        // Every preset gear is linked to this one component, so it must get the window manager
        // before the gears are filled below.
        windowManagerComponent.WindowManager = Wizard.WindowManager;
      }

      UpdateWizPageValues();
    }

    public void OnDeactivated(INavigation navi) {
      // Undoes the hookup made in OnActivated.
      windowManagerComponent.WindowManager = null;

      this.Navigation = null;
    }

    public bool Apply() {
      // Changes are written to Env as they happen, so there is nothing left to commit here.
      return true;
    }

    public void Undo() {
    }

    /// <summary>
    /// A counter rather than a flag; handlers act only when it is zero. For example, setting
    /// headlineTextBox.Text below raises TextChanged while the count is 1, so ApplyValues does not
    /// overwrite Env with half-filled controls.
    /// </summary>
    private int DisableNotifyCount = 0;
    private void UpdateWizPageValues() {
      if (Wizard != null) {
        DisableNotifyCount++;

        headlineTextBox.Text = this.Wizard.Env.HeadlineText;
        headlineTextStyleDropButtonGear.SelectedPreset = this.Wizard.Env.HeadlineTextStyle;
        fotoTextStyleDropButtonGear.SelectedPreset = this.Wizard.Env.FotoTextStyle;
        fotoTextFXDropButtonGear.SelectedPreset = this.Wizard.Env.FotoTextFX;
        // Env stores a fraction; 1.2 becomes 120 in a control limited to 10–500.
        this.headlineSizeNumeric.Value = (decimal)this.Wizard.Env.HeadlineTextSize * 100;
        this.fotoTextSizeNumeric.Value = (decimal)this.Wizard.Env.FotoTextSize * 100;
        this.fotoTextFxDurationNumeric.Value = (decimal)this.Wizard.Env.FotoTextFxDuration;
        headlineCheckBox.Checked = this.Wizard.Env.HeadlineEnabled;
        fotoTextCheckBox.Checked = this.Wizard.Env.FotoTextEnabled;
        textFoileCheckBox.Checked = this.Wizard.Env.FotoTextFoiles;

        UpdateControlStat();

        DisableNotifyCount--;
      }
    }

    /// <summary>
    /// Copies every control, not only the one that changed, and turns percentages back into
    /// fractions (120 → 1.2).
    /// </summary>
    private void ApplyValues() {
      this.Wizard.Env.HeadlineText = headlineTextBox.Text;
      this.Wizard.Env.HeadlineTextStyle = headlineTextStyleDropButtonGear.SelectedPreset;
      this.Wizard.Env.FotoTextStyle = fotoTextStyleDropButtonGear.SelectedPreset;
      this.Wizard.Env.HeadlineTextSize = (double)this.headlineSizeNumeric.Value / 100.0;
      this.Wizard.Env.FotoTextSize = (double)this.fotoTextSizeNumeric.Value / 100.0;
      this.Wizard.Env.HeadlineEnabled = headlineCheckBox.Checked;
      this.Wizard.Env.FotoTextEnabled = fotoTextCheckBox.Checked;
      this.Wizard.Env.FotoTextFoiles = textFoileCheckBox.Checked;
      this.Wizard.Env.FotoTextFxDuration = (double)this.fotoTextFxDurationNumeric.Value;
      this.Wizard.Env.FotoTextFX = fotoTextFXDropButtonGear.SelectedPreset; 

      UpdateControlStat();
    }

    private void UpdateControlStat() {
      headlineGroup.Enabled = headlineCheckBox.Checked;
      fotoTextGroup.Enabled = fotoTextCheckBox.Checked;

      // The effect picker and its duration are usable only while text foils are on.
      fotoTextFXDropButton.Enabled = textFoileCheckBox.Checked;
      fotoTextFxDurationNumeric.Enabled = textFoileCheckBox.Checked;
    }

    /// <summary>
    /// Reads through Wizard.WindowManager without checking it; the Load handler checks it first.
    /// </summary>
    private void Localize() {
      string att = this.Wizard.WindowManager.LocalizedText(EnumTxt.Style);
      string att2 = this.Wizard.WindowManager.LocalizedText(EnumTxt.Size);

      this.PageTitle = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_TextPageTitle);
      fotoTextCheckBox.Values.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FotoText);
      this.fotoTextFxDurationLabel.Values.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Duration);
      this.fotoTextFXLabel.Values.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Effect);

      // The size labels share the localized word and gain a percent suffix.
      fotoTextSizeLabel.Values.Text = att2 + " (%)";
      headlineSizeLabel.Values.Text = att2 + " (%)";
      textFoileCheckBox.Values.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_FoilPerFoto); ;
      fotoTextStyleLabel.Values.Text = att;
      headlineStyleLabel.Values.Text = att;
      headlineCheckBox.Values.Text = this.Wizard.WindowManager.LocalizedText(EnumTxt.Diashow_Headline);
    }

    #region *** EVENTS ***
    private void DiashowPageEffect_Load(object sender, EventArgs e) {
      DisableNotifyCount++;

      // Localization runs only once both the wizard and its window manager are present.
      if ((Wizard != null) && (Wizard.WindowManager != null)) {
        this.Localize();
      }

      DisableNotifyCount--;
    }

    /// <summary>
    /// Every value handler follows this pattern: push all values to Env, then refresh the preview.
    /// </summary>
    private void headlineTextBox_TextChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void dropButton_DropDown(object sender, ComponentFactory.Krypton.Toolkit.ContextPositionMenuArgs e) {
      // Closes the preview before a preset menu opens.
      this.Wizard.CloseDiashowPreview();
    }

    /// <summary>
    /// Shared by all three preset gears.
    /// </summary>
    private void styleDropButtonGear_SelectedPresetChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void headlineCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void fotoTextCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void headlineSizeNumeric_ValueChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void fotoTextSizeNumeric_ValueChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    private void textFoileCheckBox_CheckedChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }

    /// <summary>
    /// The duration goes to Env unscaled, unlike the two sizes.
    /// </summary>
    private void fotoTextFxDurationNumeric_ValueChanged(object sender, EventArgs e) {
      if (DisableNotifyCount == 0) {
        ApplyValues();
        this.Wizard.UpdateDiashowPreview(true);
      }
    }


    #endregion
  }
}
