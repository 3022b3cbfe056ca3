/*
 * A Krypton drop button that shows the profile chosen in a linked ProfileComponent and lets the
 * user pick another from its context menu. Assigning Profile moves three event subscriptions to
 * the new component: settings changes re-check enabled state and caption, ID changes refresh the
 * caption, and item changes rebuild the menu. The menu is also rebuilt every time it opens.
 * Clicking an entry writes that profile back as both the selected item and the default profile ID.
 * The caption and the button's background tint both derive from the last selected item.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using ComponentFactory.Krypton.Toolkit;
using melveLia.Mercalli.DShow;

namespace melveLia.Mercalli.UI
{
    public class KryptonProfileComboboxControl : UserControl
    {
        private IContainer components;
        private KryptonDropButton profileDropButton;
        private KryptonContextMenu profileContextMenu;
        /// <summary>
        /// Raised before and lowered after menu rebuilds and state updates, so it is nonzero only
        /// while one of those is running.
        /// </summary>
        private int DisableNotifyCount = 0;
        private ProfileComponent mProfile;
        /// <summary>
        /// Font for the menu entry matching the last selected profile; when null, MakeItem falls
        /// back to the button's bold long-text font.
        /// </summary>
        private Font mMenuItemModifyFont;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.profileDropButton = new ComponentFactory.Krypton.Toolkit.KryptonDropButton();
            this.profileContextMenu = new ComponentFactory.Krypton.Toolkit.KryptonContextMenu();
            this.SuspendLayout();
            // 
            // profileDropButton
            // 
            this.profileDropButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.profileDropButton.AutoSize = true;
            this.profileDropButton.KryptonContextMenu = this.profileContextMenu;
            this.profileDropButton.Location = new System.Drawing.Point(0, 0);
            this.profileDropButton.Name = "profileDropButton";
            this.profileDropButton.Size = new System.Drawing.Size(250, 23);
            this.profileDropButton.Splitter = false;
            this.profileDropButton.StateCommon.Content.LongText.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.profileDropButton.TabIndex = 0;
            this.profileDropButton.Values.ExtraText = "name";
            this.profileDropButton.Values.Text = "Profile:";
            // 
            // profileContextMenu
            // 
            this.profileContextMenu.Opening += new System.ComponentModel.CancelEventHandler(this.profileContextMenu_Opening);
            // 
            // KryptonProfileComboboxControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.profileDropButton);
            this.Name = "KryptonProfileComboboxControl";
            this.Size = new System.Drawing.Size(250, 29);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private bool mShowPrefixText = true;

        public KryptonProfileComboboxControl()
        {
            InitializeComponent();
            
            // Profile is still null here, so UpdateStat disables the button and the caption shows
            // the "?" placeholder.
            UpdateStat();

            UpdateButtonText();
        }

        [Category("Linking")]
        public ProfileComponent Profile
        {
            get { return mProfile; }
            set
            {
                // Handlers are removed from the previous component first, so its events no longer
                // update this control after it is replaced.
                if (mProfile != value)
                {
                    if(mProfile !=null)
                    {
                        mProfile.SettingsChanged -= mProfile_SettingsChanged;
                        mProfile.ItemsChanged -= mProfile_ItemsChanged;
                        mProfile.ProfileIDChanged -= mProfile_ProfileIDChanged;
                    }

                    mProfile = value;

                    if(mProfile != null)
                    {
                        mProfile.SettingsChanged += mProfile_SettingsChanged;
                        mProfile.ItemsChanged += mProfile_ItemsChanged;
                        mProfile.ProfileIDChanged += mProfile_ProfileIDChanged;
                    }

                    // Only enablement and caption are refreshed here; menu entries are built when
                    // the menu opens or the items change.
                    UpdateStat();
                    
                }
            }
        }

        void mProfile_ProfileIDChanged(object sender, System.EventArgs e)
        {
            UpdateButtonText();
        }

        void mProfile_ItemsChanged(object sender, System.EventArgs e)
        {
            BuildItems();
        }

        void mProfile_SettingsChanged(object sender, System.EventArgs e)
        {
            UpdateStat();
        }

        [Category("Behavior")]
        public Font MenuItemModifyFont
        {
            get { return mMenuItemModifyFont; }
            set { mMenuItemModifyFont = value; }
        }

        [Browsable(true)]
        [DefaultValue(typeof(bool), "true")]
        public bool ShowPrefixText
        {
            get { return mShowPrefixText; }
            set
            {
                if (mShowPrefixText != value)
                {
                    mShowPrefixText = value;
                    UpdateButtonText();
                }
            }
        }

        /// <summary>
        /// Without a linked component this returns a placeholder with ID 0 and name "?", which
        /// gives a transparent background and a "?" caption.
        /// </summary>
        private ProfileItem SelectedProfileItem
        {
            get
            {
                if(Profile == null)
                {
                    return new ProfileItem(0, "?");
                }

                return Profile.LastSelectedItem;
            }
        }

        private ProfileItem DefaultProfileItem
        {
            get
            {
                if (Profile == null)
                {
                    return new ProfileItem(0, "?");
                }

                return Profile.DefaultItem;
            }
        }

        /// <summary>
        /// Does nothing if no component is linked or the item is null.
        /// </summary>
        private void SetDefaultProfil(ProfileItem profile)
        {
            if (Profile != null && profile != null)
            {
                Profile.DefaultProfileID = profile.ID;
            }
        }

        private void SelectProfile(ProfileItem profile)
        {
            if (Profile != null)
            {
                Profile.SelectedItem = profile;
            }
        }

        /// <summary>
        /// Requires Profile to be non-null. The Tag holds the ProfileItem so Item_Click can recover
        /// it from the clicked entry.
        /// </summary>
        private KryptonContextMenuItem MakeItem(ProfileItem profile)
        {
            var item = new KryptonContextMenuItem(profile.Name);
            item.Tag = profile;
            // Matched by ID against the last selected profile, while the check mark below compares
            // the item itself with SelectedItem.
            if (Profile.LastSelectedProfileID == profile.ID)
            {
                Font modifyFont = MenuItemModifyFont;
                if (modifyFont == null)
                {
                    modifyFont = profileDropButton.StateCommon.Content.LongText.Font;
                }

                if (modifyFont != null)
                {
                    item.StateNormal.ItemTextStandard.ShortText.Font = modifyFont;
                }
            }

            if (Profile.SelectedItem == profile)
            {
                item.Checked = true;
            }
            item.Click += Item_Click;
            return item;
        }

        void Item_Click(object sender, EventArgs e)
        {
            // The entry is selected first and then stored as the default profile ID.
            var item = (KryptonContextMenuItem)sender;
            var profile = (ProfileItem)item.Tag;
            SelectProfile(profile);
            SetDefaultProfil(profile);
        }

        private KryptonContextMenuItems MakeItems(ProfileItem[] profiles)
        {
            var items = new KryptonContextMenuItems();

            foreach (var profile in profiles)
            {
                items.Items.Add(MakeItem(profile));
            }

            return items;
        }

        private void UpdateButtonText()
        {
            String text = SelectedProfileItem.Name;
            if (ShowPrefixText)
            {
                profileDropButton.Values.Text = Properties.Resources.LabelProfile;
            }
            else
            {
                profileDropButton.Values.Text = "";
            }

            // A negative ProfileID marks the caption: if the last selected name starts with '?',
            // the default item's name is shown instead; otherwise a star is appended, so "Studio"
            // becomes "Studio*".
            if (Profile != null && Profile.Items != null)
            {
                if (Profile.ProfileID < 0 && text[0] == '?')
                {
                    text = DefaultProfileItem.Name;
                }
                else if (Profile.ProfileID < 0)
                {
                    text = text + "*";
                }
            }

            Color bgColor = Color.Transparent;
            // IDs 35, 40 and 38 get fixed tints at alpha 160, IDs -1 and 0 stay transparent, and
            // any other ID gets Orchid at alpha 100.
            switch (SelectedProfileItem.ID)
            {
                case 35:
                    bgColor = Color.FromArgb(160, Color.LightSeaGreen);
                    break;
                case 40:
                    bgColor = Color.FromArgb(160, Color.OrangeRed);
                    break;

                case 38:
                    bgColor = Color.FromArgb(160, 255, 255, 100);
                    break;

                case -1:
                case 0:
                    break;

                default:
                    bgColor = Color.FromArgb(100, Color.Orchid);
                    break;
            }

            SetBgColor(bgColor);

            profileDropButton.Values.ExtraText = text;
        }

        /// <summary>
        /// Transparent leaves background drawing to the palette; any other colour forces it on, for
        /// both the normal and the hover state.
        /// </summary>
        private void SetBgColor(Color bgColor)
        {
            this.profileDropButton.StateNormal.Back.Color1 = bgColor;
            this.profileDropButton.StateNormal.Back.Draw = (bgColor == Color.Transparent) ? InheritBool.Inherit : InheritBool.True;

            this.profileDropButton.StateTracking.Back.Color1 = bgColor;
            this.profileDropButton.StateTracking.Back.Draw = (bgColor == Color.Transparent) ? InheritBool.Inherit : InheritBool.True;
        }
        
        /// <summary>
        /// The old entries are cleared and replaced by one group holding an entry for each of
        /// Profile.Items, so Profile must be non-null here.
        /// </summary>
        private void BuildItems()
        {
            DisableNotifyCount++;

            profileContextMenu.Items.Clear();
            profileContextMenu.Items.Add(MakeItems(Profile.Items));

            DisableNotifyCount--;
        }

        private void UpdateStat()
        {
            // A missing or unconnected component leaves the button disabled, but the caption is
            // still refreshed.
            if (Profile == null || !Profile.Connected)
            {
                profileDropButton.Enabled = false;
                UpdateButtonText();
                return;
            }

            DisableNotifyCount++;

            profileDropButton.Enabled = true;
            UpdateButtonText();

            DisableNotifyCount--;
        }

        /// <summary>
        /// Rebuilding on every opening keeps the check mark and highlight font in step with the
        /// current selection.
        /// </summary>
        private void profileContextMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            BuildItems();
        }
    }
}
