/*
 * Shows an activation dialog where the user types a serial number, checks its format locally, and
 * then has the `PAUtil` object validate it asynchronously. Typing resets the error flag and
 * recolours the text box. `okButton_Click` stores the text in `ProcessSerial` and calls
 * `StartValidating`, which registers the serial, starts the async check and switches to the
 * progress page. `validateCheckTimer` then polls until `FinishValidating` reads the final status,
 * reports it and returns to the edit page. `PAUtil` must be assigned before the OK button is used,
 * because every validation step calls it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

namespace melveLia.Calib.Krypton
{
    public class FormUnlock
        : ComponentFactory.Krypton.Toolkit.KryptonForm
    {
        /// <summary>
        /// When true, a successful validation also passes the serial to `CalibPA.AddSerial`, and
        /// that call's result decides between success and an error.
        /// </summary>
        private bool mModifyPA = true;
        /// <summary>
        /// Set after a serial fails validation so that a well-formed text box still shows the error
        /// colour. Cleared as soon as the text changes.
        /// </summary>
        private bool InvalidKey;
        /// <summary>
        /// Snapshot of `Serial` taken on the OK click. `StartValidating` and `FinishValidating` use
        /// this copy, not the live text box.
        /// </summary>
        private string ProcessSerial;

        /// <summary>
        /// If `SetSerial` returns this code, `StartValidating` calls `CalibPA.AddCaller` and
        /// retries `SetSerial` once.
        /// </summary>
        private const int PAResultHWBindingError = unchecked((int)0x80004004);
        /// <summary>
        /// `CheckAsyncValidating` returns this while validation is still running, so the timer
        /// keeps polling.
        /// </summary>
        private const int PAResultExecPending = unchecked((int)0x8000000A);

        private static readonly string HelpUrl_InvalidActivationCode =
            "http://www.vendor.example";

        private static readonly string HelpUrl_NotAccepted =
            "http://www.vendor.example";

        private static readonly string HelpUrl_Error =
            "http://www.vendor.example";


        /// <summary>
        /// Address opened by the shop button. The constructor sets a default, and `SetUnlock` can
        /// replace it.
        /// </summary>
        private string mPurchaseLink;

        private System.ComponentModel.IContainer components;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel bottomPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonGroupBox serialGroupBox;
        private ComponentFactory.Krypton.Toolkit.KryptonTextBox serialTextBox;
        private System.Windows.Forms.TableLayoutPanel bottomTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonButton okButton;
        private ComponentFactory.Krypton.Toolkit.KryptonButton cancelButton;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel shopTitleLabel;
        private System.Windows.Forms.TableLayoutPanel contentTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonWrapLabel shopTextBox;
        private ComponentFactory.Krypton.Toolkit.KryptonButton shopLinkButton;
        private System.Windows.Forms.TableLayoutPanel innerTableLayoutPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel contentPanel;
        private ComponentFactory.Krypton.Navigator.KryptonNavigator navigator;
        private ComponentFactory.Krypton.Navigator.KryptonPage editPage;
        private ComponentFactory.Krypton.Navigator.KryptonPage validatePage;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel kryptonPanel1;
        private System.Windows.Forms.ProgressBar validatingProgressBar;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel validatingLabel;
        private System.Windows.Forms.Timer validateCheckTimer;
        private ComponentFactory.Krypton.Toolkit.KryptonLabel validateInfoLabel;
        private ComponentFactory.Krypton.Navigator.KryptonPage blankPage;
        private ComponentFactory.Krypton.Toolkit.KryptonPanel blankPanel;
        private ComponentFactory.Krypton.Toolkit.KryptonLinkLabel helpLinkLabel;
        private System.Windows.Forms.Timer focusTimer;

        /// <summary>
        /// These properties read and write the controls directly, so they only work after
        /// `InitializeComponent` has run. `Hidden` keeps the designer from serializing them.
        /// </summary>
        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        public string PurchaseInfoText
        {
            get { return shopTextBox.Text; }
            set { shopTextBox.Text = value; }
        }

        [Category("Behavior")]
        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        public string PurchaseLinkText
        {
            get { return shopLinkButton.Text; }
            set { shopLinkButton.Text = value; }
        }

        [Category("Behavior")]
        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        public string PurchaseTitle
        {
            get { return shopTitleLabel.Text; }
            set { shopTitleLabel.Text = value; }
        }

        [Category("Behavior")]
        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        public string PurchaseLink
        {
            get { return mPurchaseLink; }
            set { mPurchaseLink = value; }
        }

        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        public string Serial
        {
            get { return serialTextBox.Text.Trim(); }
            set { serialTextBox.Text = value; }
        }

        [DesignerSerializationVisibility(
             DesignerSerializationVisibility.Hidden)]
        [Category("Behavior")]
        public bool ModifyPA
        {
            get { return mModifyPA; }
            set { mModifyPA = value; }
        }

        private melveLia.MedullaClr.IPAUtil mPAUtil;
        [Category("Linking")]
        public melveLia.MedullaClr.IPAUtil PAUtil
        {
            get { return mPAUtil; }
            set { mPAUtil = value; }
        }

        public FormUnlock()
        {
            // Must run first because it creates every control that the lines below configure.
            InitializeComponent();

            PurchaseLink = "http://www.vendor.example";

            // Localized texts replace the designer's default captions.
            serialGroupBox.Values.Heading = Localize.Txt_Info_EnterActivationCode_C2EED205FE8D47149DC06347A47B59F5;
            helpLinkLabel.Values.Text = Localize.Txt_Button_Help_8E65DFE59D674F8C8062FD024C3407D7;
            validatingLabel.Values.Text = Localize.Txt_Status_Activate_01178768D56A4820BB46DCB93A8512A0 + "...";
            validateInfoLabel.Values.Text = Localize.Txt_Status_OnlineActivationInfo_18695C537A914A77B1A9C0BC2FB68C03;

            // Sets the initial state: the serial is empty, so the box is white and OK is disabled.
            UpdateSerialControlState();
            UpdateOkButtonState();
        }

        /// <summary>
        /// Copies the purchase texts and link from a loaded configuration into the shop controls.
        /// </summary>
        private void SetUnlock(Unlock ul)
        {
            PurchaseInfoText = ul.PurchaseInfoText;
            PurchaseLinkText = ul.PurchaseLinkText;
            PurchaseTitle = ul.PurchaseTitle;
            PurchaseLink = ul.PurchaseLink;
        }

        /// <summary>
        /// Accepts exactly seven groups of four characters joined by six dashes (7×4+6 = 34), with
        /// the last group ending in "P0". Example: "XXXX-XXXX-XXXX-XXXX-XXXX-XXXX-XXP0" passes. The
        /// same string with six groups of five fails the length or group count. The text is
        /// uppercased before the check, so a lowercase "p0" is also accepted. Null or empty text
        /// returns false.
        /// </summary>
        private bool ValidSerial(string txt)
        {
            if (string.IsNullOrEmpty(txt))
            {
                return false;
            }
            if (txt.Length != 34)
            {
                return false;
            }
            string[] ar = txt.ToUpper().Split(new char[] { '-' });
            if (ar == null || ar.Length != 7)
            {
                return false;
            }
            foreach (string s in ar)
            {
                if (s.Length != 4) return false;
            }
            // `Substring(2)` takes characters 3–4 of the last four-character group.
            if (ar[ar.Length - 1].Substring(2) != "P0") { return false; }
            return true;
        }

        private void UpdateSerialControlState()
        {
            // `StateCommon` sets the resting colour: green only when the text is well formed and
            // not flagged invalid. `StateActive` sets the focused colour: white for empty text,
            // otherwise green or coral.
            bool valid = !InvalidKey && ValidSerial(Serial);
            serialTextBox.StateCommon.Back.Color1 =
                valid ? Color.LightGreen : Color.White;
            if (string.IsNullOrEmpty(Serial))
            {
                serialTextBox.StateActive.Back.Color1 = Color.White;
            }
            else
            {
                serialTextBox.StateActive.Back.Color1 =
                    valid ? Color.LightGreen : Color.LightCoral;
            }
        }

        private void UpdateOkButtonState()
        {
            // Only the format check matters here; `InvalidKey` does not disable OK, so a rejected
            // serial can be submitted again.
            okButton.Enabled = ValidSerial(Serial);
        }

        /// <summary>
        /// Reports a malformed serial without throwing. Otherwise it strips the dashes, leaving 28
        /// uppercase characters, and passes them to `SetSerial`. A negative result from `SetSerial`
        /// or `StartAsyncValidating` throws, and `okButton_Click` catches it, so the edit page
        /// stays shown and the timer never starts. On success the poll timer runs and the progress
        /// page is shown.
        /// </summary>
        private void StartValidating()
        {
            bool valid = ValidSerial(ProcessSerial);
            if (!valid)
            {
                InvalidKey = true;
                UpdateSerialControlState();
                MessageBox.Show("[1] " +
                    Localize.Txt_Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916 + "\n" +
                    Localize.Txt_Dialog_InvalidActivationCode_965C3C7F63F64B7BBE794268D1B34DCB + "\n\n" +
                    Localize.Txt_Dialog_SendEmailInCaseOfProblems_4836E70D8FC445D09641213C8B119392,
                    Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK, MessageBoxIcon.Error);
                SetHelpUrl(HelpUrl_InvalidActivationCode);
                return;
            }
            string sn = ProcessSerial.ToUpper();
            string[] ar = sn.Split(new char[] { '-' });
            string cleanSerial = string.Join("", ar).ToUpper();

            // On the hardware-binding code, `AddCaller` runs before a single retry. The retry's
            // result is then checked like any other.
            int result = PAUtil.SetSerial(cleanSerial);
            if (result == PAResultHWBindingError)
            {
                melveLia.SDK.CameraCalibrationClr.CalibPA.AddCaller();

                result = PAUtil.SetSerial(cleanSerial);
            }
            if (result < 0)
            {
                throw new Exception("PA Error #1");
            }
            if (PAUtil.StartAsyncValidating() < 0)
            {
                throw new Exception("PA Error #2");
            }

            validateCheckTimer.Start();
            navigator.SelectedPage = validatePage;
        }

        /// <summary>
        /// Stops polling, then branches on `GetPAStatus`. 0 is accepted: it clears `LizBlocked`
        /// and, if `ModifyPA` is set, requires `AddSerial` to succeed. 1 is not accepted. Any other
        /// value is reported as a connection failure. Each failure sets `InvalidKey` and points the
        /// help link at a matching page. The blank page's image shows an OK or warning icon while
        /// the message box is open, and the edit page is selected at the end.
        /// </summary>
        private void FinishValidating()
        {
            validateCheckTimer.Stop();
            blankPanel.StateCommon.Image = null;
            navigator.SelectedPage = blankPage;

            int status = PAUtil.GetPAStatus();

            if (status == 0)
            {
                bool mas_no_error = true;

                melveLia.SDK.CameraCalibrationClr.CalibPA.LizBlocked = false;
                if (ModifyPA)
                {
                    mas_no_error = melveLia.SDK.CameraCalibrationClr.CalibPA.AddSerial(ProcessSerial.ToUpper());
                }

                if (mas_no_error)
                {
                    //  it succeeded
                    blankPanel.StateCommon.Image = Properties.Resources.OkSmall16;

                    MessageBox.Show(Localize.Txt_Dialog_SuccessfullyUnlocked_EE6F2DFA6A1E437796AC7077BE201254,
                        Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Closes the dialog after a successful activation. The final page selection
                    // below still runs.
                    Close();
                }
                else
                {
                    InvalidKey = true;
                    UpdateSerialControlState();

                    blankPanel.StateCommon.Image = Properties.Resources.WarnSmall16;
                    MessageBox.Show("[2] " +
                        Localize.Txt_Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916 + "\n" +
                        Localize.Txt_Dialog_InvalidActivationCode_965C3C7F63F64B7BBE794268D1B34DCB,
                        Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                    SetHelpUrl(HelpUrl_InvalidActivationCode);
                }
            }
            else if (status == 1)
            {
                InvalidKey = true;
                UpdateSerialControlState();

                blankPanel.StateCommon.Image = Properties.Resources.WarnSmall16;

                MessageBox.Show("[3] " +
                    Localize.Txt_Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916 + "\n" +
                    Localize.Txt_Dialog_InvalidActivationCode_965C3C7F63F64B7BBE794268D1B34DCB + "\n\n" +
                    Localize.Txt_Dialog_SendEmailInCaseOfProblems_4836E70D8FC445D09641213C8B119392,
                    Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                SetHelpUrl(HelpUrl_NotAccepted);
            }
            else
            {
                InvalidKey = true;
                UpdateSerialControlState();

                navigator.SelectedPage = blankPage;
                blankPanel.StateCommon.Image = Properties.Resources.WarnSmall16;

                MessageBox.Show("[4] " +
                    Localize.Txt_Dialog_CouldNotActivate_8FE728B1713F42688C210526E42DA916 + "\n" +
                    Localize.Txt_Dialog_CouldNotConnectMelveLia_251017119EBD4A2189717EB737D49667 + "\n\n" +
                    Localize.Txt_Dialog_SendEmailInCaseOfProblems_4836E70D8FC445D09641213C8B119392,
                    Localize.Txt_Title_Information_58C9BE9A8F304891AFA16494DC05C8D8, MessageBoxButtons.OK, MessageBoxIcon.Error);

                SetHelpUrl(HelpUrl_Error);
            }

            navigator.SelectedPage = editPage;
        }

        /// <summary>
        /// Shows the help link and stores its target in `Tag`, which `helpLinkLabel_LinkClicked`
        /// reads.
        /// </summary>
        private void SetHelpUrl(string url)
        {
            helpLinkLabel.Visible = true;
            helpLinkLabel.Tag = url;
        }

        /// <summary>
        /// A missing file is skipped silently. Load or parse errors are written to `Trace` and
        /// swallowed, so the current texts stay in place. `AutoComplete` runs on the loaded data
        /// before it is applied.
        /// </summary>
        public void LoadConfigFrom(string fileName)
        {
            if (File.Exists(fileName))
            {
                try
                {
                    Unlock unlock = Unlock.LoadFromFile(fileName);
                    unlock.AutoComplete();
                    SetUnlock(unlock);
                }
                catch (Exception exc)
                {
                    Trace.WriteLine(exc.Message);
                }
            }
        }

        /// <summary>
        /// Applies the texts of a newly constructed `Unlock` after `AutoComplete`, without reading
        /// any file.
        /// </summary>
        public void LoadDefaultConfigFrom()
        {
            Unlock unlock = new Unlock();
            unlock.AutoComplete();
            SetUnlock(unlock);
        }

        private void FormUnlock_Load(object sender, EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("FormUnlock::FormUnlock_Load");
            
            // Skipped at design time so that the designer keeps showing the configured page
            // layout.
            if (!DesignMode)
            {
                navigator.SelectedPage = editPage;
                // `Panel` mode hides the navigator's tab headers; pages change only through
                // `SelectedPage` in code.
                navigator.NavigatorMode =
                    ComponentFactory.Krypton.Navigator.NavigatorMode.Panel;

                this.CancelButton = cancelButton;

                // Hidden until a failed validation calls `SetHelpUrl`.
                helpLinkLabel.Visible = false;

                // Focus is moved on the first timer tick instead of during `Load`.
                focusTimer.Start();
            }
        }

        private void shopLinkLabel_LinkClicked(object sender, EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("FormUnlock::shopLinkLabel_LinkClicked");
            
            try
            {
                // Opens `PurchaseLink` with the shell, then blocks the UI thread for one second.
                // Failures, such as an empty link, are shown in an error box.
                Process.Start(PurchaseLink);
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message,
                    Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void serialTextBox_TextChanged(object sender, EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("FormUnlock::serialTextBox_TextChanged");
            // Any edit clears the earlier rejection, so colours again follow the format check
            // only.
            InvalidKey = false;
            UpdateSerialControlState();
            UpdateOkButtonState();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("FormUnlock::okButton_Click: " + this.Serial);
            
            try
            {
                // Copies the text before validating, so edits made while polling do not change the
                // serial being processed.
                ProcessSerial = this.Serial;
                StartValidating();
            }
            catch (Exception exc)
            {
                melveLia.MedullaClr.Medulla.VerboseException(exc);
                MessageBox.Show(exc.Message);
            }
        }

        /// <summary>
        /// `CheckAsyncValidating` returning 0 or 1 ends the wait. The pending code leaves the timer
        /// running. Any other value throws, and the catch logs it, shows the message and closes the
        /// form.
        /// </summary>
        private void validateCheckTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                int res = PAUtil.CheckAsyncValidating();
                if (res == 0 || res == 1)
                {
                    FinishValidating();
                }
                else if (res != PAResultExecPending)
                {
                    throw new Exception("PA Error #4");
                }
            }
            catch (Exception exc)
            {
                melveLia.MedullaClr.Medulla.VerboseException(exc);
                MessageBox.Show(exc.Message);
                this.Close();
            }
        }

        private void helpLinkLabel_LinkClicked(object sender, EventArgs e)
        {
            melveLia.MedullaClr.Medulla.VerboseEvent("helpLinkLabel_LinkClicked");
            
            try
            {
                // Uses the URL stored by `SetHelpUrl`. Errors are shown in an error box instead of
                // propagating.
                Process.Start(helpLinkLabel.Tag as string);
                System.Threading.Thread.Sleep(1000);
            }
            catch (Exception exc)
            {
                MessageBox.Show(exc.Message,
                    Localize.Txt_Title_Error_7866AE3950D24762939DF1163877635E, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Stops itself on the first tick, so focus is set only once per `Load`.
        /// </summary>
        private void focusTimer_Tick(object sender, EventArgs e)
        {
            focusTimer.Stop();
            serialTextBox.Focus();
        }

        /// <summary>
        /// `components` owns the two timers, so disposing it releases them with the form.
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
        /// Builds a navigator with three pages. The edit page holds the shop title, shop button,
        /// serial box, OK button and help link. The validate page holds a marquee progress bar and
        /// labels. The blank page holds a panel whose image shows the result icon. Handlers for
        /// typing, clicks, timers and `Load` are attached here. `cancelButton` returns
        /// `DialogResult.Cancel` and is also the form's `CancelButton`.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bottomPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.bottomTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.cancelButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.okButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.serialGroupBox = new ComponentFactory.Krypton.Toolkit.KryptonGroupBox();
            this.serialTextBox = new ComponentFactory.Krypton.Toolkit.KryptonTextBox();
            this.shopTitleLabel = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.contentTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.shopLinkButton = new ComponentFactory.Krypton.Toolkit.KryptonButton();
            this.innerTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.shopTextBox = new ComponentFactory.Krypton.Toolkit.KryptonWrapLabel();
            this.helpLinkLabel = new ComponentFactory.Krypton.Toolkit.KryptonLinkLabel();
            this.contentPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.navigator = new ComponentFactory.Krypton.Navigator.KryptonNavigator();
            this.editPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.validatePage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.kryptonPanel1 = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.validateInfoLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.validatingProgressBar = new System.Windows.Forms.ProgressBar();
            this.validatingLabel = new ComponentFactory.Krypton.Toolkit.KryptonLabel();
            this.blankPage = new ComponentFactory.Krypton.Navigator.KryptonPage();
            this.blankPanel = new ComponentFactory.Krypton.Toolkit.KryptonPanel();
            this.validateCheckTimer = new System.Windows.Forms.Timer(this.components);
            this.focusTimer = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.bottomTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialGroupBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.serialGroupBox.Panel)).BeginInit();
            this.serialGroupBox.Panel.SuspendLayout();
            this.serialGroupBox.SuspendLayout();
            this.contentTableLayoutPanel.SuspendLayout();
            this.innerTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).BeginInit();
            this.contentPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).BeginInit();
            this.navigator.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.editPage)).BeginInit();
            this.editPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.validatePage)).BeginInit();
            this.validatePage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).BeginInit();
            this.kryptonPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blankPage)).BeginInit();
            this.blankPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blankPanel)).BeginInit();
            this.SuspendLayout();
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.bottomTableLayoutPanel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 242);
            this.bottomPanel.MinimumSize = new System.Drawing.Size(0, 20);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.bottomPanel.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.bottomPanel.Size = new System.Drawing.Size(510, 51);
            this.bottomPanel.TabIndex = 0;
            // 
            // bottomTableLayoutPanel
            // 
            this.bottomTableLayoutPanel.AutoSize = true;
            this.bottomTableLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.bottomTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.bottomTableLayoutPanel.ColumnCount = 2;
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.bottomTableLayoutPanel.Controls.Add(this.cancelButton, 1, 0);
            this.bottomTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.bottomTableLayoutPanel.Location = new System.Drawing.Point(14, 4);
            this.bottomTableLayoutPanel.Name = "bottomTableLayoutPanel";
            this.bottomTableLayoutPanel.Padding = new System.Windows.Forms.Padding(8, 2, 8, 2);
            this.bottomTableLayoutPanel.RowCount = 1;
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.bottomTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 39F));
            this.bottomTableLayoutPanel.Size = new System.Drawing.Size(186, 43);
            this.bottomTableLayoutPanel.TabIndex = 1;
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.cancelButton.AutoSize = true;
            this.cancelButton.CanFocus = false;
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(11, 7);
            this.cancelButton.MinimumSize = new System.Drawing.Size(90, 0);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(164, 29);
            this.cancelButton.StateCommon.Back.Color1 = System.Drawing.Color.FromArgb(255, 128, 0);
            this.cancelButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(4);
            this.cancelButton.TabIndex = 1;
            this.cancelButton.Values.Text = "Continue with Demo Version";
            // 
            // okButton
            // 
            this.okButton.AutoSize = true;
            this.okButton.CanFocus = false;
            this.okButton.Dock = System.Windows.Forms.DockStyle.Top;
            this.okButton.Location = new System.Drawing.Point(358, 3);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.okButton.MinimumSize = new System.Drawing.Size(110, 0);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(110, 26);
            this.okButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.okButton.StateCommon.Content.ShortText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.StateDisabled.Back.Color1 = System.Drawing.Color.DimGray;
            this.okButton.StateDisabled.Border.Color1 = System.Drawing.Color.Gray;
            this.okButton.StateDisabled.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.okButton.StateDisabled.Content.ShortText.Color1 = System.Drawing.Color.FromArgb(224, 224, 224);
            this.okButton.StateNormal.Back.Color1 = System.Drawing.Color.Lime;
            this.okButton.TabIndex = 0;
            this.okButton.Values.Text = "Unlock";
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // serialGroupBox
            // 
            this.serialGroupBox.CaptionStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.serialGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialGroupBox.Location = new System.Drawing.Point(8, 107);
            this.serialGroupBox.Margin = new System.Windows.Forms.Padding(8, 8, 8, 4);
            this.serialGroupBox.MinimumSize = new System.Drawing.Size(300, 20);
            this.serialGroupBox.Name = "serialGroupBox";
            this.serialGroupBox.Panel.Controls.Add(this.serialTextBox);
            this.serialGroupBox.Panel.Padding = new System.Windows.Forms.Padding(1);
            this.serialGroupBox.Size = new System.Drawing.Size(466, 60);
            this.serialGroupBox.TabIndex = 0;
            this.serialGroupBox.Values.Heading = "Enter Serial Number";
            // 
            // serialTextBox
            // 
            this.serialTextBox.AlwaysActive = false;
            this.serialTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.serialTextBox.Location = new System.Drawing.Point(1, 1);
            this.serialTextBox.MinimumSize = new System.Drawing.Size(200, 0);
            this.serialTextBox.Name = "serialTextBox";
            this.serialTextBox.Size = new System.Drawing.Size(460, 28);
            this.serialTextBox.StateActive.Border.Color1 = System.Drawing.SystemColors.HotTrack;
            this.serialTextBox.StateActive.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.serialTextBox.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.serialTextBox.StateCommon.Border.Rounding = 2;
            this.serialTextBox.StateCommon.Border.Width = 2;
            this.serialTextBox.StateCommon.Content.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.serialTextBox.TabIndex = 0;
            this.serialTextBox.WordWrap = false;
            this.serialTextBox.TextChanged += new System.EventHandler(this.serialTextBox_TextChanged);
            // 
            // shopTitleLabel
            // 
            this.shopTitleLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shopTitleLabel.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold);
            this.shopTitleLabel.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.shopTitleLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitlePanel;
            this.shopTitleLabel.Location = new System.Drawing.Point(8, 2);
            this.shopTitleLabel.Margin = new System.Windows.Forms.Padding(8, 2, 8, 2);
            this.shopTitleLabel.Name = "shopTitleLabel";
            this.shopTitleLabel.Padding = new System.Windows.Forms.Padding(0, 2, 0, 8);
            this.shopTitleLabel.Size = new System.Drawing.Size(466, 35);
            this.shopTitleLabel.Text = "Purchase the full version";
            this.shopTitleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // contentTableLayoutPanel
            // 
            this.contentTableLayoutPanel.AutoSize = true;
            this.contentTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.contentTableLayoutPanel.ColumnCount = 1;
            this.contentTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTableLayoutPanel.Controls.Add(this.shopTitleLabel, 0, 0);
            this.contentTableLayoutPanel.Controls.Add(this.shopLinkButton, 0, 1);
            this.contentTableLayoutPanel.Controls.Add(this.serialGroupBox, 0, 2);
            this.contentTableLayoutPanel.Controls.Add(this.innerTableLayoutPanel, 0, 3);
            this.contentTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentTableLayoutPanel.Location = new System.Drawing.Point(14, 4);
            this.contentTableLayoutPanel.Name = "contentTableLayoutPanel";
            this.contentTableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
            this.contentTableLayoutPanel.RowCount = 4;
            this.contentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.contentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.contentTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.contentTableLayoutPanel.Size = new System.Drawing.Size(482, 234);
            this.contentTableLayoutPanel.TabIndex = 2;
            // 
            // shopLinkButton
            // 
            this.shopLinkButton.AutoSize = true;
            this.shopLinkButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shopLinkButton.Location = new System.Drawing.Point(12, 41);
            this.shopLinkButton.Margin = new System.Windows.Forms.Padding(12, 2, 12, 12);
            this.shopLinkButton.Name = "shopLinkButton";
            this.shopLinkButton.Size = new System.Drawing.Size(458, 46);
            this.shopLinkButton.StateCommon.Border.Color1 = System.Drawing.Color.FromArgb(0, 192, 0);
            this.shopLinkButton.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.shopLinkButton.StateCommon.Border.Rounding = 4;
            this.shopLinkButton.StateCommon.Border.Width = 2;
            this.shopLinkButton.StateCommon.Content.Padding = new System.Windows.Forms.Padding(-1, 2, -1, 4);
            this.shopLinkButton.StateNormal.Back.Color1 = System.Drawing.Color.FromArgb(128, 255, 128);
            this.shopLinkButton.TabIndex = 2;
            this.shopLinkButton.Values.Image = Properties.Resources.GoShop32;
            this.shopLinkButton.Values.Text = "Click here to Enter the Online-Shop...";
            this.shopLinkButton.Click += new System.EventHandler(this.shopLinkLabel_LinkClicked);
            // 
            // innerTableLayoutPanel
            // 
            this.innerTableLayoutPanel.ColumnCount = 2;
            this.innerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.innerTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.innerTableLayoutPanel.Controls.Add(this.shopTextBox, 0, 0);
            this.innerTableLayoutPanel.Controls.Add(this.okButton, 1, 0);
            this.innerTableLayoutPanel.Controls.Add(this.helpLinkLabel, 1, 1);
            this.innerTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.innerTableLayoutPanel.Location = new System.Drawing.Point(3, 174);
            this.innerTableLayoutPanel.Name = "innerTableLayoutPanel";
            this.innerTableLayoutPanel.RowCount = 2;
            this.innerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.innerTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.innerTableLayoutPanel.Size = new System.Drawing.Size(476, 52);
            this.innerTableLayoutPanel.TabIndex = 3;
            // 
            // shopTextBox
            // 
            this.shopTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shopTextBox.Font = new System.Drawing.Font("Segoe UI", 8.5F);
            this.shopTextBox.ForeColor = System.Drawing.Color.FromArgb(30, 57, 91);
            this.shopTextBox.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.shopTextBox.Location = new System.Drawing.Point(8, 8);
            this.shopTextBox.Margin = new System.Windows.Forms.Padding(8);
            this.shopTextBox.Name = "shopTextBox";
            this.innerTableLayoutPanel.SetRowSpan(this.shopTextBox, 2);
            this.shopTextBox.Size = new System.Drawing.Size(339, 36);
            this.shopTextBox.Text = "Serial number activates demo\r\nversion to full version.\r\n";
            // 
            // helpLinkLabel
            // 
            this.helpLinkLabel.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.helpLinkLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.helpLinkLabel.Location = new System.Drawing.Point(401, 32);
            this.helpLinkLabel.Margin = new System.Windows.Forms.Padding(0);
            this.helpLinkLabel.Name = "helpLinkLabel";
            this.helpLinkLabel.Size = new System.Drawing.Size(28, 17);
            this.helpLinkLabel.StateCommon.Padding = new System.Windows.Forms.Padding(0);
            this.helpLinkLabel.TabIndex = 1;
            this.helpLinkLabel.Values.Text = "Help";
            this.helpLinkLabel.LinkClicked += new System.EventHandler(this.helpLinkLabel_LinkClicked);
            // 
            // contentPanel
            // 
            this.contentPanel.Controls.Add(this.contentTableLayoutPanel);
            this.contentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentPanel.Location = new System.Drawing.Point(0, 0);
            this.contentPanel.Name = "contentPanel";
            this.contentPanel.Padding = new System.Windows.Forms.Padding(14, 4, 14, 4);
            this.contentPanel.Size = new System.Drawing.Size(510, 242);
            this.contentPanel.TabIndex = 5;
            // 
            // navigator
            // 
            this.navigator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navigator.Location = new System.Drawing.Point(3, 3);
            this.navigator.Name = "navigator";
            this.navigator.Pages.AddRange(new ComponentFactory.Krypton.Navigator.KryptonPage[] {
            this.editPage,
            this.validatePage,
            this.blankPage});
            this.navigator.SelectedIndex = 0;
            this.navigator.Size = new System.Drawing.Size(512, 319);
            this.navigator.TabIndex = 6;
            this.navigator.Text = "kryptonNavigator1";
            // 
            // editPage
            // 
            this.editPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.editPage.Controls.Add(this.contentPanel);
            this.editPage.Controls.Add(this.bottomPanel);
            this.editPage.Flags = 65534;
            this.editPage.LastVisibleSet = true;
            this.editPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.editPage.Name = "editPage";
            this.editPage.Size = new System.Drawing.Size(510, 293);
            this.editPage.Text = "Edit";
            this.editPage.ToolTipTitle = "Page ToolTip";
            this.editPage.UniqueName = "78C0933E98404BB98385310714BC6870";
            // 
            // validatePage
            // 
            this.validatePage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.validatePage.Controls.Add(this.kryptonPanel1);
            this.validatePage.Flags = 65534;
            this.validatePage.LastVisibleSet = true;
            this.validatePage.MinimumSize = new System.Drawing.Size(50, 50);
            this.validatePage.Name = "validatePage";
            this.validatePage.Size = new System.Drawing.Size(510, 270);
            this.validatePage.Text = "Validate";
            this.validatePage.ToolTipTitle = "Page ToolTip";
            this.validatePage.UniqueName = "AA76656B3D98468E7E85C3D43B489CED";
            // 
            // kryptonPanel1
            // 
            this.kryptonPanel1.Controls.Add(this.validateInfoLabel);
            this.kryptonPanel1.Controls.Add(this.validatingProgressBar);
            this.kryptonPanel1.Controls.Add(this.validatingLabel);
            this.kryptonPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.kryptonPanel1.Location = new System.Drawing.Point(0, 0);
            this.kryptonPanel1.Name = "kryptonPanel1";
            this.kryptonPanel1.PanelBackStyle = ComponentFactory.Krypton.Toolkit.PaletteBackStyle.PanelAlternate;
            this.kryptonPanel1.Size = new System.Drawing.Size(510, 270);
            this.kryptonPanel1.TabIndex = 0;
            // 
            // validateInfoLabel
            // 
            this.validateInfoLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validateInfoLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitleControl;
            this.validateInfoLabel.Location = new System.Drawing.Point(26, 173);
            this.validateInfoLabel.Name = "validateInfoLabel";
            this.validateInfoLabel.Size = new System.Drawing.Size(30, 19);
            this.validateInfoLabel.TabIndex = 2;
            this.validateInfoLabel.Values.Text = "Info";
            // 
            // validatingProgressBar
            // 
            this.validatingProgressBar.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.validatingProgressBar.Location = new System.Drawing.Point(24, 112);
            this.validatingProgressBar.Name = "validatingProgressBar";
            this.validatingProgressBar.Size = new System.Drawing.Size(459, 38);
            this.validatingProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.validatingProgressBar.TabIndex = 1;
            // 
            // validatingLabel
            // 
            this.validatingLabel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.validatingLabel.LabelStyle = ComponentFactory.Krypton.Toolkit.LabelStyle.TitlePanel;
            this.validatingLabel.Location = new System.Drawing.Point(22, 78);
            this.validatingLabel.Name = "validatingLabel";
            this.validatingLabel.Size = new System.Drawing.Size(113, 28);
            this.validatingLabel.TabIndex = 0;
            this.validatingLabel.Values.Text = "Validating...";
            // 
            // blankPage
            // 
            this.blankPage.AutoHiddenSlideSize = new System.Drawing.Size(200, 200);
            this.blankPage.Controls.Add(this.blankPanel);
            this.blankPage.Flags = 65534;
            this.blankPage.LastVisibleSet = true;
            this.blankPage.MinimumSize = new System.Drawing.Size(50, 50);
            this.blankPage.Name = "blankPage";
            this.blankPage.Size = new System.Drawing.Size(510, 270);
            this.blankPage.Text = "Blank";
            this.blankPage.ToolTipTitle = "Page ToolTip";
            this.blankPage.UniqueName = "5AF1DFE8B4E04090BE812FAA362F7983";
            // 
            // blankPanel
            // 
            this.blankPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.blankPanel.Location = new System.Drawing.Point(0, 0);
            this.blankPanel.Name = "blankPanel";
            this.blankPanel.Size = new System.Drawing.Size(510, 270);
            this.blankPanel.StateCommon.ImageStyle = ComponentFactory.Krypton.Toolkit.PaletteImageStyle.TileFlipXY;
            this.blankPanel.TabIndex = 0;
            // 
            // validateCheckTimer
            // 
            this.validateCheckTimer.Tick += new System.EventHandler(this.validateCheckTimer_Tick);
            // 
            // focusTimer
            // 
            this.focusTimer.Tick += new System.EventHandler(this.focusTimer_Tick);
            // 
            // FormUnlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gold;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(518, 325);
            this.ControlBox = false;
            this.Controls.Add(this.navigator);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormUnlock";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.StateCommon.Border.Draw = ComponentFactory.Krypton.Toolkit.InheritBool.False;
            this.StateCommon.Border.DrawBorders = ComponentFactory.Krypton.Toolkit.PaletteDrawBorders.All;
            this.Load += new System.EventHandler(this.FormUnlock_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.bottomPanel.PerformLayout();
            this.bottomTableLayoutPanel.ResumeLayout(false);
            this.bottomTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialGroupBox.Panel)).EndInit();
            this.serialGroupBox.Panel.ResumeLayout(false);
            this.serialGroupBox.Panel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.serialGroupBox)).EndInit();
            this.serialGroupBox.ResumeLayout(false);
            this.contentTableLayoutPanel.ResumeLayout(false);
            this.contentTableLayoutPanel.PerformLayout();
            this.innerTableLayoutPanel.ResumeLayout(false);
            this.innerTableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contentPanel)).EndInit();
            this.contentPanel.ResumeLayout(false);
            this.contentPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navigator)).EndInit();
            this.navigator.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.editPage)).EndInit();
            this.editPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.validatePage)).EndInit();
            this.validatePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.kryptonPanel1)).EndInit();
            this.kryptonPanel1.ResumeLayout(false);
            this.kryptonPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.blankPage)).EndInit();
            this.blankPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.blankPanel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
