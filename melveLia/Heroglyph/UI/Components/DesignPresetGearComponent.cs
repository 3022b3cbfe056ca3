/*
 * Gallery gear component that keeps its cached preset value in step with the window manager's
 * domain status. When a window manager is installed it subscribes to domain changes and
 * graphics-box selection, then looks up the preset once. Each later domain change repeats the
 * lookup, and selecting a graphics box clears the gallery's selection. Both constructors set the
 * inherited parenthesis mode to design data.
 */
using System.ComponentModel;
using HeroglyphUIControl;

namespace melveLia.Heroglyph.UI.Components
{
    public class DesignPresetGearComponent : PresetGalleryGearComponent
    {
        private DomainAttribute mDomainAttribute;
        private EnumValues mDefaultPreset = EnumValues.PresetTitelGlyphDesign;


        public DesignPresetGearComponent()
        {
            Init();
        }

        public DesignPresetGearComponent(System.ComponentModel.IContainer container)
            : base(container)
        {
            Init();
        }

        private void Init()
        {
            // Goes through the private hiding property below, which forwards the value to the base
            // property.
            ParenthesisMode = ParenthesisModifyMode.Designdatas;
        }

        [DefaultValue(DomainAttribute.DesignPreset)]
        public DomainAttribute DomainAttribute
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDomainAttribute; }
            set { mDomainAttribute = value; }
        }

        [DefaultValue(EnumValues.PresetTitelGlyphDesign)]
        public EnumValues DefaultPreset
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDefaultPreset; }
            set { mDefaultPreset = value; }
        }

        /// <summary>
        /// Hides the inherited property on this type and from the designer's generated code, so the
        /// mode set in Init is not exposed or serialized here.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private new ParenthesisModifyMode ParenthesisMode
        {
            get { return base.ParenthesisMode; }
            set { base.ParenthesisMode = value; }

        }

        private void ActivatePresets()
        {
            // Passes the current cached value and DefaultPreset to the domain status and stores
            // the value it returns for DomainAttribute.
            CachedDataValue = WindowManager.DomainStatus.GetPresetValue(DomainAttribute, CachedDataValue, DefaultPreset);
        }

        #region PresetGalleryGearComponent Members

        protected override void OnWindowManagerUninstall(WindowManager wm)
        {
            // Detaches the same two handlers that OnWindowManagerInstall attached, so the outgoing
            // manager keeps no reference to this component.
            wm.DomainChanged -= OnDomainChanged;
            wm.GfxBoxSelected -= OnGfxBoxSelected;
        }

        protected override void OnWindowManagerInstall(WindowManager wm)
        {
            wm.DomainChanged += OnDomainChanged;
            wm.GfxBoxSelected += OnGfxBoxSelected;

            ActivatePresets();
        }

        private void OnDomainChanged(object sender, NotifyArgs e)
        {
            ActivatePresets();
        }

        private void OnGfxBoxSelected(object sender, NotifyArgs e)
        {
            DeselectGalleryItem();
        }

        #endregion
    }
}
