/*
 * Shows a license-entry dialog built on CustomDialogForm, set up from public properties before
 * Perform is called. While the dialog is open, the CodeValidate handler checks the typed code with
 * MercalliBaseFilterComponent.CheckLicenseCode and flags a rejected code through e.Cancel. After
 * the user presses OK, the code is stored with ApplyLicenseCode, and a MessageBox reports if that
 * fails. A non-empty OptionUrlText adds a button that opens that URL.
 */
using System;
using System.Windows.Forms;
using melveLia.Mercalli.UI;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public class LicenseDialog
  {
    public LicenseDialog()
      : base()
    {
      // Defaults that a caller may override before Perform. Setting OptionUrlText to null or empty
      // removes the option button.
      OptionButtonText = "Jetzt registrieren";
      OptionUrlText = "http://www.vendor.example";
      LicenseCodeVisible = true;
    }

    public String CaptionText { get; set; }
    public String MessageText { get; set; }
    public String OptionButtonText { get; set; }
    public String OptionUrlText { get; set; }
    public String ClickBlockerMessageText { get; set; }

    public Boolean LicenseCodeVisible { get; set; }

    private void ShowDialog(String message, String optionText, String optionUrl)
    {
      String licenseCode = "";
      CustomDialogResult dialogResult = CustomDialogResult.Cancel;
      using (CustomDialogForm d = new CustomDialogForm())
      {
        // The URL is kept in the form's Tag so the option-button handler can read it back from the
        // event's Dialog.
        d.Tag = optionUrl;
        d.ShowInTaskbar = true;
        d.DialogType = CustomDialogType.Information;
        d.StartPosition = FormStartPosition.CenterScreen;

        d.LicenseCodeVisible = this.LicenseCodeVisible;
        d.LicenseCodeValidate += new EventHandler<CustomDialogForm.DialogEventArgs>(LicenseDialog_CodeValidate);

        if (!String.IsNullOrEmpty(optionUrl))
        {
          d.OptionAEventType = CustomDialogEventType.Event;
          d.OptionAType = CustomDialogOptionType.Important;
          d.OptionAText = optionText;
          d.OptionAClicked += new EventHandler<CustomDialogForm.DialogEventArgs>(LicenseDialog_OptionAClicked);
        }

        d.OkButtonVisible = true;
        d.CancelButtonVisible = true;
        d.SetBodyText(message);

        // The caption is used for both the window title and the headline only when it is
        // non-empty.
        if (!String.IsNullOrEmpty(CaptionText))
        {
          d.Title = CaptionText;
          d.Headline = CaptionText;
        }

        dialogResult = d.ShowDialog();

        if (dialogResult == CustomDialogResult.OK)
        {
          licenseCode = d.LicenseCode;
          if (MercalliBaseFilterComponent.ApplyLicenseCode(licenseCode) == false)
          {
            MessageBox.Show("Cannot store code");
          }
        }
      }
    }

    void LicenseDialog_OptionAClicked(object sender, CustomDialogForm.DialogEventArgs e)
    {
      // Tag always holds a string here, because this handler is attached only when the URL is
      // non-empty.
      e.Dialog.OpenObject((String)e.Dialog.Tag);
    }

    void LicenseDialog_CodeValidate(object sender, CustomDialogForm.DialogEventArgs e)
    {
      String code = e.Dialog.LicenseCode;
      e.Cancel = MercalliBaseFilterComponent.CheckLicenseCode(code) == false;
    }

    public void Perform()
    {
      ShowDialog(this.MessageText, this.OptionButtonText, this.OptionUrlText);
    }

  }
}
