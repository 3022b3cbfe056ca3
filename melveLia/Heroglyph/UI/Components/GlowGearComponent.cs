/*
 * Links a numeric gear tool to the WindowManager's glow design settings. On install it listens for
 * GlowDesignInfoChanged, and on each change it reads the current glow info to set whether the tool
 * is marked and enabled. Presets load from EnumValues.GlowPresetList. Reset and preset selection
 * both build an empty glow info, set its ID and send it through the WindowManager, which is what
 * later raises the change event that refreshes this tool.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Navigator;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// Tool
    /// </summary>
    public class GlowGearComponent : CustomNumericGearComponent
    {
        #region Construction

        /// <summary>
        /// Constructor
        /// </summary>
        public GlowGearComponent()
            : base()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public GlowGearComponent(IContainer container)
            : base(container)
        {
        }

        #endregion

        #region Terminating

        #endregion

        #region Properties

        #endregion

        #region Overrides
        /// <summary>
        /// If installed in a WindowManager
        /// </summary>
        /// <param name="wm"></param>
        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            // Pairs with the removal in OnWindowManagerUninstall; both build a delegate to the
            // same instance method, and such delegates compare equal, so the later -= detaches
            // this subscription.
            this.WindowManager.GlowDesignInfoChanged += new EventHandler<NotifyArgs>(WindowManager_GlowDesignInfoChanged);
        }

        /// <summary>
        /// If uninstalled from a WindowManager
        /// </summary>
        /// <param name="wm"></param>
        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            this.WindowManager.GlowDesignInfoChanged -= new EventHandler<NotifyArgs>(WindowManager_GlowDesignInfoChanged);
        }

        /// <summary>
        /// Called when Update() called
        /// </summary>
        protected override void OnLoad()
        {
            ParenthesisMode = ParenthesisModifyMode.Designdatas;
        }

        /// <summary>
        /// Called when LoadPresets() called
        /// </summary>
        protected override void OnLoadPresets()
        {
            LoadPresetsFrom(EnumValues.GlowPresetList);
        }

        /// <summary>
        /// Called on Reset()
        /// </summary>
        protected override void OnReset()
        {
            GlowDesignInfo g = GlowDesignInfo.Empty(this.WindowManager);
            // Reset differs from OnSelectPreset only in this fixed ID "%".
            g.ID = "%";
            // Sending and disposing happen in one call, so g must not be touched after this line.
            g.SendAndDispose(this.WindowManager);
        }

        /// <summary>
        /// Called on SelectPreset()
        /// </summary>
        protected override void OnSelectPreset(string id)
        {
            GlowDesignInfo g = GlowDesignInfo.Empty(this.WindowManager);
            g.ID = id;
            g.SendAndDispose(this.WindowManager);
            // Runs only after the chosen preset has been sent to the WindowManager.
            SetUndefined();
        }

        #endregion

        #region Internal implementation

        void WindowManager_GlowDesignInfoChanged(object sender, NotifyArgs e)
        {
            // State is read fresh from the WindowManager rather than from e, so the tool reflects
            // whatever glow info is current when the event fires.
            GlowDesignInfo i = GlowDesignInfo.Current(this.WindowManager);
            ToolMarked = i.Used;
            Enabled = i.Enabled;
        }
        #endregion
    }
}
