using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// The program's message dialog: a headline with the icon of its type, a body text, an optional
    /// license code field, link and option button, and OK/Cancel buttons. ShowDialog tells which
    /// of them closed it.
    /// </summary>
    public class CustomDialogForm : KryptonForm
    {
        public static readonly string DefaultIgnoreButtonText = "Ignore";
        public static readonly string DefaultExitButtonText = "Exit";

        /// <summary>Hands a handler the dialog; Cancel keeps it open (license code) or closed.</summary>
        public class DialogEventArgs : CancelEventArgs
        {
            public DialogEventArgs(CustomDialogForm dialog) { Dialog = dialog; }
            public CustomDialogForm Dialog { get; private set; }
        }

        private readonly PictureBox iconBox = new PictureBox();
        private readonly KryptonLabel headlineLabel = new KryptonLabel();
        private readonly KryptonRichTextBox bodyTextBox = new KryptonRichTextBox();
        private readonly KryptonTextBox licenseCodeTextBox = new KryptonTextBox();
        private readonly KryptonLinkLabel linkLabel = new KryptonLinkLabel();
        private readonly KryptonButton optionAButton = new KryptonButton();
        private readonly KryptonButton okButton = new KryptonButton();
        private readonly KryptonButton cancelButton = new KryptonButton();
        private CustomDialogType mDialogType;
        private CustomDialogOptionType mOptionAType;
        /// <summary>
        /// Stays Cancel when the form is closed by the title bar or by code rather than by a
        /// button.
        /// </summary>
        private CustomDialogResult mCustomResult = CustomDialogResult.Cancel;

        public CustomDialogForm()
        {
            Text = "";
            ClientSize = new Size(420, 240);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            // Fixed pixel layout in the 420x240 client area. Example: OK spans 248 to 324, an 8 px
            // gap, then Cancel spans 332 to 408, leaving a 12 px margin.
            iconBox.SetBounds(12, 12, 32, 32);
            headlineLabel.SetBounds(52, 12, 356, 32);
            bodyTextBox.SetBounds(12, 52, 396, 100);
            bodyTextBox.ReadOnly = true;
            licenseCodeTextBox.SetBounds(12, 158, 396, 24);
            // License code field, link and option button stay hidden until their Visible or Type
            // property turns them on.
            licenseCodeTextBox.Visible = false;
            linkLabel.SetBounds(12, 186, 396, 20);
            linkLabel.Visible = false;
            optionAButton.SetBounds(12, 208, 160, 26);
            optionAButton.Visible = false;
            okButton.SetBounds(248, 208, 76, 26);
            okButton.Text = "OK";
            cancelButton.SetBounds(332, 208, 76, 26);
            cancelButton.Text = "Cancel";
            okButton.Click += new EventHandler(okButton_Click);
            cancelButton.Click += new EventHandler(cancelButton_Click);
            optionAButton.Click += new EventHandler(optionAButton_Click);
            linkLabel.LinkClicked += new EventHandler(linkLabel_LinkClicked);
            Controls.AddRange(new Control[] { iconBox, headlineLabel, bodyTextBox, licenseCodeTextBox, linkLabel, optionAButton, okButton, cancelButton });
            // Same reasoning as mCustomResult: a close that bypasses the buttons reports Cancel.
            Result = DialogResult.Cancel;
        }

        #region Events
        public event EventHandler<DialogEventArgs> OptionAClicked;
        public event EventHandler<DialogEventArgs> LicenseCodeValidate;
        #endregion

        #region Properties
        public CustomDialogType DialogType
        {
            get { return mDialogType; }
            set
            {
                mDialogType = value;
                // Any type other than Error or Information shows no icon.
                iconBox.Image = value == CustomDialogType.Error ? Properties.Resources.error32
                    : value == CustomDialogType.Information ? Properties.Resources.info32 : null;
            }
        }

        public string Title { get { return Text; } set { Text = value; } }
        public string Headline { get { return headlineLabel.Text; } set { headlineLabel.Text = value; } }

        public bool OkButtonVisible { get { return okButton.Visible; } set { okButton.Visible = value; } }
        public string OkButtonText { get { return okButton.Text; } set { okButton.Text = value; } }
        public bool CancelButtonVisible { get { return cancelButton.Visible; } set { cancelButton.Visible = value; } }
        public string CancelButtonText { get { return cancelButton.Text; } set { cancelButton.Text = value; } }

        public bool LicenseCodeVisible { get { return licenseCodeTextBox.Visible; } set { licenseCodeTextBox.Visible = value; } }
        /// <summary>
        /// Null is stored as empty text.
        /// </summary>
        public string LicenseCode { get { return licenseCodeTextBox.Text; } set { licenseCodeTextBox.Text = value ?? ""; } }

        public bool LinkVisible { get { return linkLabel.Visible; } set { linkLabel.Visible = value; } }
        public string LinkLabelText { get { return linkLabel.Text; } set { linkLabel.Text = value; } }
        public string LinkTarget { get; set; }
        /// <summary>What a click on the link does: Close opens the target and closes (Link), None nothing, else the target is opened.</summary>
        public CustomDialogEventType LinkEventType { get; set; }

        public string OptionAText { get { return optionAButton.Text; } set { optionAButton.Text = value; } }
        /// <summary>Hidden keeps the option button away; Important shows it.</summary>
        public CustomDialogOptionType OptionAType
        {
            get { return mOptionAType; }
            // Any value other than Hidden shows the button.
            set { mOptionAType = value; optionAButton.Visible = value != CustomDialogOptionType.Hidden; }
        }
        /// <summary>What a click on the option does: Event raises OptionAClicked, Close closes (OptionA), Auto the event if handled else closes, None nothing.</summary>
        public CustomDialogEventType OptionAEventType { get; set; }

        /// <summary>OK after the OK button, None after the Cancel button, else Cancel.</summary>
        public DialogResult Result { get; private set; }
        #endregion

        #region Methods
        public void SetBodyText(string text)
        {
            bodyTextBox.Text = text;
        }

        /// <summary>Opens a web page or file with the program the system has for it.</summary>
        public void OpenObject(string target)
        {
            // Null or empty targets are ignored. Otherwise Process.Start opens the target through
            // the shell, and its exceptions (for example, no program registered) reach the caller.
            if (!string.IsNullOrEmpty(target))
                Process.Start(target);
        }

        /// <summary>
        /// This hides Form.ShowDialog. A caller holding the form as a Form gets the base
        /// DialogResult instead of this result. The reset makes a reused dialog not report the
        /// previous close.
        /// </summary>
        public new CustomDialogResult ShowDialog()
        {
            mCustomResult = CustomDialogResult.Cancel;
            // The base return value is not used; the answer comes from CloseWith, or stays Cancel.
            base.ShowDialog();
            return mCustomResult;
        }

        /// <summary>Asks whether to try again: OK for the retry button, Cancel else.</summary>
        public static CustomDialogResult ShowRetryCancelDialog(string text)
        {
            // ShowDialog does not dispose a modal form, so using does it once the dialog has
            // closed.
            using (CustomDialogForm d = new CustomDialogForm())
            {
                d.DialogType = CustomDialogType.Information;
                d.StartPosition = FormStartPosition.CenterScreen;
                d.Headline = text;
                d.OkButtonText = "Retry";
                return d.ShowDialog();
            }
        }

        /// <summary>Asks whether an existing file may be overwritten: OK for yes, Cancel for no.</summary>
        public static CustomDialogResult FileOverwrite(string fileName)
        {
            using (CustomDialogForm d = new CustomDialogForm())
            {
                d.DialogType = CustomDialogType.Information;
                d.StartPosition = FormStartPosition.CenterScreen;
                d.Headline = "Overwrite the existing file?";
                d.SetBodyText(fileName);
                d.OkButtonText = "Overwrite";
                return d.ShowDialog();
            }
        }

        /// <summary>
        /// Both results are set before Close, because ShowDialog returns and reads mCustomResult as
        /// soon as the form closes.
        /// </summary>
        private void CloseWith(CustomDialogResult result, DialogResult dialogResult)
        {
            mCustomResult = result;
            Result = dialogResult;
            Close();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Validation runs only when the field is shown and a handler is attached. A handler
            // setting Cancel keeps the dialog open so the code can be corrected.
            if (LicenseCodeVisible && LicenseCodeValidate != null)
            {
                DialogEventArgs ea = new DialogEventArgs(this);
                LicenseCodeValidate(this, ea);
                if (ea.Cancel)
                    return;
            }
            CloseWith(CustomDialogResult.OK, DialogResult.OK);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            // Maps to DialogResult.None, as the Result summary states, not to DialogResult.Cancel.
            CloseWith(CustomDialogResult.Cancel, DialogResult.None);
        }

        private void optionAButton_Click(object sender, EventArgs e)
        {
            CustomDialogEventType type = OptionAEventType;
            // Auto resolves now, so a handler attached after setup still counts.
            if (type == CustomDialogEventType.Auto)
                type = OptionAClicked != null ? CustomDialogEventType.Event : CustomDialogEventType.Close;
            // Event with no handler, and None, do nothing. Raising the event never closes the
            // dialog; closing is left to the handler.
            if (type == CustomDialogEventType.Event && OptionAClicked != null)
                OptionAClicked(this, new DialogEventArgs(this));
            else if (type == CustomDialogEventType.Close)
                CloseWith(CustomDialogResult.OptionA, DialogResult.Cancel);
        }

        private void linkLabel_LinkClicked(object sender, EventArgs e)
        {
            if (LinkEventType == CustomDialogEventType.None)
                return;
            // The target opens for every type but None. Only Close also ends the dialog, and it
            // opens the target before closing.
            OpenObject(LinkTarget);
            if (LinkEventType == CustomDialogEventType.Close)
                CloseWith(CustomDialogResult.Link, DialogResult.Cancel);
        }
        #endregion
    }
}
