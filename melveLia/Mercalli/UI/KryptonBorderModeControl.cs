/*
 * Binds three inputs to the border settings of a profile component: a combo box for the border
 * mode, a zoom slider for the view scale and a checkbox for border filling. UpdateStat reads the
 * profile into the inputs whenever a profile is assigned or raises SettingsChanged, and the three
 * change handlers write user edits back. The shared DisableNotifyCount counter is raised around
 * each programmatic update. While it is raised, the handlers ignore the change events that the
 * update itself triggers, which would otherwise write the values straight back to the profile.
 */
using melveLia.Mercalli.UI.Properties;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace melveLia.Mercalli.UI
{
    /// <summary>
    /// Provides a combobox for the selection of the MotionCrop Mode.
    /// </summary>
    public partial class KryptonBorderModeControl : UserControl
    {
        public KryptonBorderModeControl()
        {
            InitializeComponent();

            blackBorderCheckBox.Text = Resources.VideoColorsFilling;
            zoomLabel.Text = Resources.ZoomSlider;

            // Runs before UpdateStat, which searches ModeItems; with no profile assigned yet,
            // UpdateStat only disables the three inputs.
            InitModeCombobox();
            UpdateStat();
        }

        /// <summary>
        /// Pairs a border mode with its localized caption; the combo box displays Text through
        /// DisplayMember, and the handler reads Border from the selected item.
        /// </summary>
        internal class ModeItem
        {
            public ModeItem(Core.BorderMode m, string txt)
            {
                this.Border = m;
                this.Text = txt;
            }

            public string Text { get; set; }
            public Core.BorderMode Border { get; set; }
        }

        ModeItem[] ModeItems;

        private void InitModeCombobox()
        {
            ModeItems = new ModeItem[] { 
                    new ModeItem(Core.BorderMode.DynCrop, Resources.BorderModeDynCrop),
                    new ModeItem(Core.BorderMode.StaticExpand, Resources.BorderModeSuppress),
                    new ModeItem(Core.BorderMode.Crop, Resources.BorderModeCrop)
                    /* Border::Suppress is reserved for supressing by implicit high framerate */
                };
            // Binding the data source and selecting an item raise SelectedIndexChanged; the raised
            // counter makes the handler ignore them.
            DisableNotifyCount++;
            modeComboBox.DataSource = ModeItems;
            modeComboBox.DisplayMember = "Text";
            modeComboBox.SelectedItem = ModeItems[0];
            DisableNotifyCount--;
        }


        /// <summary>
        /// Linear search of ModeItems; returns null for a mode with no entry, such as Raw, which
        /// the list omits.
        /// </summary>
        private ModeItem FindModeItem(Core.BorderMode m)
        {
            foreach (ModeItem item in ModeItems)
            {
                if (item.Border == m)
                {
                    return item;
                }
            }
            return null;
        }



        private DShow.ProfileComponent mProfile;

        [Category("Linking")]
        public DShow.ProfileComponent Profile
        {
            get { return this.mProfile; }
            // Unhooks the old profile before hooking the new one, so the handler is attached only
            // once; assigning the same profile does nothing. The inputs refresh on assignment
            // and whenever SettingsChanged is raised.
            set
            {
                if (this.mProfile != value)
                {
                    if (this.mProfile != null)
                    {
                        this.mProfile.SettingsChanged -= new EventHandler(mProfile_SettingsChanged);
                    }
                    this.mProfile = value;
                    if (this.mProfile != null)
                    {
                        this.mProfile.SettingsChanged += new EventHandler(mProfile_SettingsChanged);
                    }
                    UpdateStat();
                }
            }
        }


        void mProfile_SettingsChanged(object sender, EventArgs e)
        {
            UpdateStat();
        }

        /// <summary>
        /// Counts nested programmatic updates; the change handlers act only while it is zero.
        /// </summary>
        int DisableNotifyCount = 0;

        private void UpdateStat()
        {
            if ((Profile == null) || (Profile.ActiveProfile == null))
            {
                this.modeComboBox.Enabled = false;
                this.zoomSliderControl.Enabled = false;
                this.blackBorderCheckBox.Enabled = false;
                return;
            }

            DisableNotifyCount++;
            this.modeComboBox.Enabled = true;
            // Raw enables neither the slider nor the checkbox, StaticExpand enables only the
            // slider, and every other mode enables both.
            switch (Profile.Border)
            {
                case Core.BorderMode.Raw:
                    this.zoomSliderControl.Enabled = false;
                    this.blackBorderCheckBox.Enabled = false;
                    break;
                case Core.BorderMode.StaticExpand:
                    this.zoomSliderControl.Enabled = true;
                    this.blackBorderCheckBox.Enabled = false;
                    break;
                default:
                    this.zoomSliderControl.Enabled = true;
                    this.blackBorderCheckBox.Enabled = true;
                    break;
            }

            ModeItem item = FindModeItem(Profile.Border);
            // A mode missing from the list is displayed as the first entry; the profile keeps its
            // own mode because the combo box handler is muted here.
            if (item == null)
            {
                item = ModeItems[0];
                /* Border::Suppress is reserved for supressing by implicit high framerate */
            }
            this.modeComboBox.SelectedItem = item;
            // The slider spans 0 to Maximum while ViewScale is a fraction of it: with the
            // designer's Maximum of 100, a ViewScale of 0.25 puts the slider at 25.
            this.zoomSliderControl.Value = zoomSliderControl.Maximum * (decimal)Profile.ViewScale;
            // The checkbox is inverted against the flag: checked means BlackBorder is false, and
            // blackBorderCheckBox_CheckedChanged inverts it back.
            this.blackBorderCheckBox.Checked = !Profile.BlackBorder;

            DisableNotifyCount--;
        }

        private void modeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (Profile != null))
            {
                Profile.Border = ((ModeItem)this.modeComboBox.SelectedItem).Border;
            }
        }

        private void blackBorderCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (Profile != null))
            {
                Profile.BlackBorder = !blackBorderCheckBox.Checked;
            }
        }

        private void zoomSliderControl_ValueChanged(object sender, EventArgs e)
        {
            if ((DisableNotifyCount == 0) && (Profile != null))
            {
                // Inverse of the mapping in UpdateStat: a slider value of 40 with a Maximum of 100
                // stores a ViewScale of 0.4.
                Profile.ViewScale = (float)(this.zoomSliderControl.Value / this.zoomSliderControl.Maximum);
            }
        }
    }
}
