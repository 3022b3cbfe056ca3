/*
 * Shows an informational upgrade prompt built on CustomDialogForm, using the caption and message
 * properties set before Perform. It has only a Cancel button. When OptionUrlText is non-empty, a
 * button opens that URL from the form's Tag. No result is returned to the caller.
 */
using System;
using melveLia.Mercalli.Core;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
  public class UpgradeDialog
  {
    public UpgradeDialog()
      : base()
    {
      OptionButtonText = "Jetzt upgraden";
      OptionUrlText = "http://www.vendor.example";
    }

    public String CaptionText { get; set; }
    public String MessageText { get; set; }
    public String OptionButtonText { get; set; }
    public String OptionUrlText { get; set; }

    private void ShowDialog(String message, String optionText, String optionUrl)
    {
      CustomDialogResult dialogResult = CustomDialogResult.Cancel;
      using (CustomDialogForm d = new CustomDialogForm())
      {
        d.Tag = optionUrl;
        d.ShowInTaskbar = true;
        d.DialogType = CustomDialogType.Information;
        d.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;

        if (!String.IsNullOrEmpty(optionUrl))
        {
          d.OptionAEventType = CustomDialogEventType.Event;
          d.OptionAType = CustomDialogOptionType.Important;
          d.OptionAText = optionText;
          d.OptionAClicked += new EventHandler<CustomDialogForm.DialogEventArgs>(LicenseDialog_OptionAClicked);
        }

        // With OK hidden, Cancel and the optional upgrade button are the only actions.
        d.OkButtonVisible = false;
        d.CancelButtonVisible = true;
        d.SetBodyText(message);

        if (!String.IsNullOrEmpty(CaptionText))
        {
          d.Title = CaptionText;
          d.Headline = CaptionText;
        }

        dialogResult = d.ShowDialog();
      }
    }


    void LicenseDialog_OptionAClicked(object sender, CustomDialogForm.DialogEventArgs e)
    {
      // The URL comes from the form's Tag, set in ShowDialog before this handler is attached.
      e.Dialog.OpenObject((String)e.Dialog.Tag);
    }

    public void Perform()
    {
      ShowDialog(this.MessageText, this.OptionButtonText, this.OptionUrlText);
    }

  }
}
