/*
 * Connects this user control to an ExportGraphBuilder. It lists the builder's video codecs, audio
 * codecs and profiles in combo boxes and mirrors the builder's current selections into them. It
 * writes the user's choices back to the builder, opens the builder's property pages, and fills an
 * info box with warnings or errors after rebuilding the graph. Assigning ExportGraphBuilder
 * subscribes to the builder's selection events and refreshes the lists, the selection and the info
 * text, in that order. DisableNotifyCount is shared by all the handlers and breaks the loop
 * between combo box events and builder events.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DirectShowLib.Conversion;
using DirectShowLib.Conversion.Export;

using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;

using melveLia.Mercalli.UI.Properties;
using melveLia.Mercalli.UI;

namespace melveLia.Mercalli.UI
{
    public partial class KryptonExporterControl : UserControl
    {
        /// <summary>
        /// Zero means no explicit owner window was set, so SetupParentHwnd falls back to this
        /// control's own Handle.
        /// </summary>
        private IntPtr mSetupParentHwnd = IntPtr.Zero;

        public KryptonExporterControl()
        {
            InitializeComponent();

            // Stays disabled until UpdateUIFromExpoter runs with a non-null builder.
            navigator.Enabled = false;

            // Clearing the builder on disposal runs the setter, which unsubscribes this control
            // from the builder's three selection events.
            this.Disposed += new EventHandler(KryptonExporterControl_Disposed);

            // No builder is assigned yet, so this shows the information-style "configure export"
            // message.
            UpdateInfoTextFromExpoter();
        }


        /// <summary>
        /// The setter refreshes the UI only when the control is neither disposed nor disposing;
        /// otherwise it just unsubscribes.
        /// </summary>
        void KryptonExporterControl_Disposed(object sender, EventArgs e)
        {
            ExportGraphBuilder = null;
        }

        private ExportGraphBuilder mExportGraphBuilder = null;
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ExportGraphBuilder ExportGraphBuilder
        {
            get { return mExportGraphBuilder; }
            set
            {
                // Assigning the same instance again does nothing, so its handlers are never
                // attached twice.
                if (mExportGraphBuilder != value)
                {
                    if (mExportGraphBuilder != null)
                    {
                        // Removing with fresh delegate instances works because delegates compare
                        // equal by target and method.
                        mExportGraphBuilder.SelectedAudioCodecChanged -= new EventHandler(mExportGraphBuilder_SelectedAudioCodecChanged);
                        mExportGraphBuilder.SelectedVideoCodecChanged -= new EventHandler(mExportGraphBuilder_SelectedVideoCodecChanged);
                        mExportGraphBuilder.SelectedProfileChanged -= new EventHandler(mExportGraphBuilder_SelectedProfileChanged);
                    }

                    mExportGraphBuilder = value;

                    if (mExportGraphBuilder != null)
                    {
                        mExportGraphBuilder.SelectedAudioCodecChanged += new EventHandler(mExportGraphBuilder_SelectedAudioCodecChanged);
                        mExportGraphBuilder.SelectedVideoCodecChanged += new EventHandler(mExportGraphBuilder_SelectedVideoCodecChanged);
                        mExportGraphBuilder.SelectedProfileChanged += new EventHandler(mExportGraphBuilder_SelectedProfileChanged);
                    }

                    // The order matters. UpdateUIFromExpoter binds the lists and picks the page,
                    // UpdateSelectionFromExpoter then switches on that page, and the info text
                    // comes last because it rebuilds the graph.
                    if ((!IsDisposed) && (!Disposing))
                    {
                        UpdateUIFromExpoter();
                        UpdateSelectionFromExpoter();
                        UpdateInfoTextFromExpoter();
                    }
                }
            }
        }

        /// <summary>
        /// Ignored while this control is itself pushing values into the combo boxes
        /// (DisableNotifyCount above zero).
        /// </summary>
        void mExportGraphBuilder_SelectedProfileChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
                UpdateSelectionFromExpoter();
        }

        void mExportGraphBuilder_SelectedVideoCodecChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
                UpdateSelectionFromExpoter();
        }

        void mExportGraphBuilder_SelectedAudioCodecChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
                UpdateSelectionFromExpoter();
        }        

        /// <summary>
        /// The values follow the navigator's page order, codecPage then profilePage.
        /// </summary>
        private enum PageCategory
        {
            Codec = 0,
            Profile = 1,
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private PageCategory ExportPage
        {
            get
            {
                // Any selection other than codecPage, including none, reads as Profile.
                if (navigator.SelectedPage == codecPage)
                    return PageCategory.Codec;
                else
                    return PageCategory.Profile;
            }
            set
            {
                switch (value)
                {
                    case PageCategory.Codec:
                        navigator.SelectedPage = codecPage;
                        break;
                    case PageCategory.Profile:
                        navigator.SelectedPage = profilePage;
                        break;
                }
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]        
        public IntPtr SetupParentHwnd
        {
            // Reading Handle creates the control's window handle if it does not exist yet.
            get 
            {
                if (mSetupParentHwnd != IntPtr.Zero)
                    return mSetupParentHwnd;
                else
                    return Handle; 
            }
            set { mSetupParentHwnd = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool InfoVisible
        {
            // The getter reads only the group, while the setter shows or hides the group and the
            // icon together.
            get { return infoGroup.Visible; }
            set
            {
                infoGroup.Visible = value;
                errorSymbolLabel.Visible = value;
            }
        }

        /// <summary>
        /// Runs on Load and replaces the designer's texts with resource strings.
        /// </summary>
        void Localize()
        {
            profileLabel.Text = Resources.LabelProfile;
            profileSetupButton.Text = Resources.SetupButton;

            videoCodecLabel.Text = Resources.LabelVideoCodec;
            audioCodecLabel.Text = Resources.LabelAudioCodec;
            videoCodecSetupButton.Text = Resources.SetupButton;
            audioCodecSetupButton.Text = Resources.SetupButton;
        }

        /// <summary>
        /// Above zero while code in this control sets combo box DataSource or SelectedItem, so the
        /// SelectedIndexChanged handlers do not write back to the builder. A counter, not a flag,
        /// keeps the guard correct if such updates ever nest.
        /// </summary>
        private int DisableNotifyCount = 0;

        /// <summary>
        /// Binding DataSource raises SelectedIndexChanged, which the counter suppresses. The page
        /// rule: any codecs give Codec, else any profiles give Profile, else any property page
        /// gives Codec, else Profile. For example, with no video or audio codecs but with profiles,
        /// the Profile page is shown.
        /// </summary>
        void UpdateUIFromExpoter()
        {
            try
            {
                DisableNotifyCount++;

                if (ExportGraphBuilder == null)
                {
                    // A null builder only disables the navigator; the combo boxes keep whatever
                    // data they had.
                    navigator.Enabled = false;
                }
                else 
                {
                    // A codec row is usable only when codecs exist and the source actually has
                    // that stream.
                    videoCodecComboBox.Enabled = (ExportGraphBuilder.HasVideoCodecs) && (ExportGraphBuilder.HasVideo);
                    videoCodecSetupButton.Enabled = (ExportGraphBuilder.HasVideoCodecs) && (ExportGraphBuilder.HasVideo);

                    audioCodecComboBox.Enabled = (ExportGraphBuilder.HasAudioCodecs) && (ExportGraphBuilder.HasAudio);
                    audioCodecSetupButton.Enabled = (ExportGraphBuilder.HasAudioCodecs) && (ExportGraphBuilder.HasAudio);
                    profileComboBox.Enabled = ExportGraphBuilder.HasProfiles;
                    profileSetupButton.Enabled = ExportGraphBuilder.HasProfiles;

                    videoCodecComboBox.DataSource = ExportGraphBuilder.VideoCodecs;
                    videoCodecComboBox.DisplayMember = "Name";
                    audioCodecComboBox.DataSource = ExportGraphBuilder.AudioCodecs;
                    audioCodecComboBox.DisplayMember = "Name";
                    profileComboBox.DataSource = ExportGraphBuilder.Profiles;
                    profileComboBox.DisplayMember = "Name";  
                    
                    if (ExportGraphBuilder.HasVideoCodecs || ExportGraphBuilder.HasAudioCodecs)
                    {
                        ExportPage = PageCategory.Codec;
                    }
                    else if (ExportGraphBuilder.HasProfiles)
                    {
                        ExportPage = PageCategory.Profile;
                    }
                    else if (ExportGraphBuilder.HasAudioPropertyPage || ExportGraphBuilder.HasVideoPropertyPage)
                    {
                        ExportPage = PageCategory.Codec;
                    }
                    else
                    {
                        ExportPage = PageCategory.Profile;
                    }

                    navigator.Enabled = true;
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        /// <summary>
        /// Only the controls on the current page are updated, so the other page's combo keeps its
        /// old selection until this runs with that page selected.
        /// </summary>
        void UpdateSelectionFromExpoter()
        {
            if (ExportGraphBuilder == null)
                return;

            try
            {
                DisableNotifyCount++;

                switch (ExportPage)
                {
                    case PageCategory.Codec:
                        audioCodecComboBox.SelectedItem = ExportGraphBuilder.SelectedAudioCodec;
                        videoCodecComboBox.SelectedItem = ExportGraphBuilder.SelectedVideoCodec;                        
                        // This replaces the enable rule set in UpdateUIFromExpoter: a setup link
                        // now depends on the stream being present and a property page existing.
                        videoCodecSetupButton.Enabled = (ExportGraphBuilder.HasVideo) && (ExportGraphBuilder.HasVideoPropertyPage);
                        audioCodecSetupButton.Enabled = (ExportGraphBuilder.HasAudio) && (ExportGraphBuilder.HasAudioPropertyPage);
                        break;
                    case PageCategory.Profile:
                        profileComboBox.SelectedItem = ExportGraphBuilder.SelectedProfile;
                        // Enabled if either property page exists, which matches ShowProfileSetup
                        // falling back from video to audio.
                        profileSetupButton.Enabled = (ExportGraphBuilder.HasVideoPropertyPage) || (ExportGraphBuilder.HasAudioPropertyPage);
                        break;                        
                }
            }
            finally
            {
                DisableNotifyCount--;
            }
        }

        enum InfoType
        {
            Warning = 0,
            Error = 1,
            Information = 2,
        }

        /// <summary>
        /// Warning uses the help icon on tan and Error uses the error icon on red. Information
        /// takes its colours from the current Krypton global palette so it follows the theme.
        /// </summary>
        void InfoTextType(InfoType it)
        {
            switch (it)
            {
                case InfoType.Warning:
                    errorSymbolLabel.Image = Resources.help32;
                    infoRichTextBox.StateCommon.Back.Color1 = Color.Tan;
                    infoRichTextBox.StateCommon.Content.Color1 = Color.Black;
                    break;
                case InfoType.Error:
                    errorSymbolLabel.Image = Resources.error32;
                    infoRichTextBox.StateCommon.Back.Color1 = Color.IndianRed;
                    infoRichTextBox.StateCommon.Content.Color1 = Color.Black;
                    break;
                case InfoType.Information:
                    errorSymbolLabel.Image = Resources.info32;
                    infoRichTextBox.StateCommon.Back.Color1 = KryptonManager.CurrentGlobalPalette.GetBackColor1(PaletteBackStyle.PanelAlternate, PaletteState.Normal);
                    infoRichTextBox.StateCommon.Content.Color1 = KryptonManager.CurrentGlobalPalette.GetContentShortTextColor1(PaletteContentStyle.PanelAlternate, PaletteState.Normal);
                    break;
            }
        }

        void UpdateInfoTextFromExpoter()
        {
            if (ExportGraphBuilder == null)
            {
                InfoTextType(InfoType.Information);
                infoRichTextBox.Text = Resources.MsgConfigureExport;
                InfoVisible = true;
            }
            else
            {
                // The graph is rebuilt first so that GraphStatus and LastErrorText reflect the
                // current selections.
                ExportGraphBuilder.BuildGraph(false);

                String ExportWarnings = "";
                String Suggestions = "";
                string ErrorCaption = Resources.DialogCaptionWarning;
                String Hint = Resources.MsgExportCouldBeWrong;
                Boolean ExportError = false;

                Boolean LicenseAnamorph = ExportGraphBuilder.EncodeGraphBuilder.Settings.AspectRatioSignificantUsed;
                Boolean LicenseInterlace = ExportGraphBuilder.EncodeGraphBuilder.Settings.Interlaced;

                // Each item is prefixed "- ", and "\n" is inserted only between items. Example:
                // anamorphic and interlace both used, with neither maintenance flag set, gives "-
                // anamorph msg\n- interlace msg".
                if ((LicenseAnamorph) && (!ExportGraphBuilder.MaintenancePixelAspectRatio))
                {
                    if (ExportWarnings.Length > 0)
                        ExportWarnings += "\n";
                    ExportWarnings += "- " + Resources.MsgAnamorphNotSupported;
                }

                if ((LicenseInterlace) && (!ExportGraphBuilder.MaintenanceInterlace))
                {
                    if (ExportWarnings.Length > 0)
                        ExportWarnings += "\n";
                    ExportWarnings += "- " + Resources.MsgInterlaceNotSupported;
                }

                if (ExportGraphBuilder.Deinterlace)
                {
                    if (Suggestions.Length > 0)
                        Suggestions += "\n";
                    Suggestions += "- " + Resources.MsgProgressiveExportInfo;
                }

                // The hint is appended once, after all warning items, and only when there is at
                // least one.
                if (ExportWarnings.Length > 0)
                    ExportWarnings += "\n" + Hint;

                InfoType it = InfoType.Information;
                String MessageText = "";

                switch (ExportGraphBuilder.GraphStatus)
                {
                    case ProductionStatus.OK:
                        // With status OK, the box is a warning only if local warnings exist, shown
                        // as "caption:\n" followed by the warning list.
                        if (ExportWarnings.Length > 0)
                        {
                            it = InfoType.Warning;
                            MessageText = ErrorCaption + ":\n" + ExportWarnings;
                        }
                        break;

                    case ProductionStatus.Warning:
                        it = InfoType.Warning;
                        // For builder warnings, suggestions are dropped; the builder's text comes
                        // first, then any local warnings.
                        Suggestions = "";    // Not Needed anymore!
                        MessageText = ExportGraphBuilder.LastErrorText;
                        if (ExportWarnings.Length > 0)
                            MessageText += "\n" + ExportWarnings;
                        break;

                    case ProductionStatus.Error:
                        it = InfoType.Error;
                        Suggestions = "";    // Not Needed anymore!
                        // For errors, only the builder's text is shown; the local warnings and
                        // suggestions are discarded.
                        MessageText = ExportGraphBuilder.LastErrorText;
                        ExportError = true;
                        break;

                    case ProductionStatus.Unknown:
                    default:
                        it = InfoType.Error;
                        // Unknown and any unexpected status fall back to a generic export-settings
                        // error text.
                        MessageText = Exceptions.GetErrorText(ConversionError.CouldNotSetExportSettings);
                        ExportError = true;
                        break;
                }

                // Suggestions survive only for OK and Unknown. For example, OK with no warnings
                // and Deinterlace set gives just the progressive-export suggestion on an
                // information background.
                if (!String.IsNullOrEmpty(Suggestions))
                {
                    if (!String.IsNullOrEmpty(MessageText))
                        MessageText += "\n";
                    MessageText += Suggestions;
                }

                if (ExportError)
                {
                    // Spaces become underscores so the whole "mailto:" phrase is one link token in
                    // the rich text box. Clicking it is handled by infoRichTextBox_LinkClicked.
                    MessageText += "\n\nmailto:" + Resources.DialogButtonGetHelp.Replace(' ', '_') ;
                }

                InfoTextType(it);
                infoRichTextBox.Text = MessageText;
                // An empty message hides the box, for example status OK with no warnings and
                // Deinterlace false.
                InfoVisible = !String.IsNullOrEmpty(MessageText);
            }
        }

        /// <summary>
        /// The info text is refreshed after the property page closes, and also when there is no
        /// builder, in which case it shows the configure message.
        /// </summary>
        public void ShowVideoCodecSetup()
        {
            if (ExportGraphBuilder != null)
            {
                ExportGraphBuilder.ShowVideoPropertyPage(SetupParentHwnd);
            }

            UpdateInfoTextFromExpoter();
        }

        public void ShowAudioCodecSetup()
        {
            if (ExportGraphBuilder != null)
            {
                ExportGraphBuilder.ShowAudioPropertyPage(SetupParentHwnd);
            }

            UpdateInfoTextFromExpoter();
        }

        /// <summary>
        /// The video property page is preferred; the audio page opens only when there is no video
        /// page.
        /// </summary>
        public void ShowProfileSetup()
        {
            if (ExportGraphBuilder != null)
            {
                if (ExportGraphBuilder.HasVideoPropertyPage)
                {
                    ExportGraphBuilder.ShowVideoPropertyPage(SetupParentHwnd);
                }
                else
                {
                    ExportGraphBuilder.ShowAudioPropertyPage(SetupParentHwnd);
                }

            }

            UpdateInfoTextFromExpoter();
        }

        private void KryptonExporterControl_Load(object sender, EventArgs e)
        {
            Localize();
        }

        private void videoCodecSetupButton_LinkClicked(object sender, EventArgs e)
        {
            ShowVideoCodecSetup();
        }

        private void audioCodecSetupButton_LinkClicked(object sender, EventArgs e)
        {
            ShowAudioCodecSetup();
        }

        /// <summary>
        /// A user change when the counter is zero: it is pushed to the builder and the info is
        /// rebuilt. The builder's resulting change event runs UpdateSelectionFromExpoter, which
        /// raises the counter so setting SelectedItem does not re-enter here. The selected item is
        /// cast to Codec.
        /// </summary>
        private void videoCodecComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                ExportGraphBuilder.SelectedVideoCodec = (Codec)videoCodecComboBox.SelectedItem;
                UpdateInfoTextFromExpoter();
            }
        }

        private void audioCodecComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                ExportGraphBuilder.SelectedAudioCodec = (Codec)audioCodecComboBox.SelectedItem;
                UpdateInfoTextFromExpoter();
            }
        }

        private void profileSetupButton_LinkClicked(object sender, EventArgs e)
        {
            ShowProfileSetup();
        }

        private void profileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DisableNotifyCount == 0)
            {
                // The selected item is cast to Profile.
                ExportGraphBuilder.SelectedProfile = (Profile)profileComboBox.SelectedItem;
                UpdateInfoTextFromExpoter();
            }
        }

        /// <summary>
        /// The link text is not inspected; any link click opens the error report dialog.
        /// </summary>
        private void infoRichTextBox_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            ErrorReportComponent.ShowObserverDialog(null);
        }
    }
}
