/*
 * Keeps an effect-preset gallery in step with the window manager's domain status. When a window
 * manager is attached, it subscribes to domain-change and piece-selection events. It then looks up
 * the preset value for DomainAttribute, passing the current value and DefaultPreset, and pushes
 * the result through CachedDataValue. Domain changes repeat that lookup, and selecting a piece
 * clears the gallery's highlighted item.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using melveLia.Heroglyph.UI.Components;

namespace melveLia.Heroglyph.UI.Components
{
	public class EffectPresetGearComponent : PresetGalleryGearComponent
	{
		DomainAttribute mDomainAttribute = DomainAttribute.EffectPreset;
		EnumValues mDefaultPreset = EnumValues.PresetTitelTotalEffect;

        public EffectPresetGearComponent()
		{
			Init();
        }

        public EffectPresetGearComponent(IContainer container)
            : base(container)
		{
			Init();
        }

		/// <summary>
		/// Both constructors run this, so hover previews send the effect-data locator and cursor
		/// messages unless ParenthesisMode is changed afterwards.
		/// </summary>
		private void Init()
		{
			ParenthesisMode = ParenthesisModifyMode.Effectdatas;
		}

		[DefaultValue(DomainAttribute.EffectPreset)]
		public DomainAttribute DomainAttribute
		{
			[DebuggerStepThrough]
			get { return mDomainAttribute; }
			set { mDomainAttribute = value; }
		}

		[DefaultValue(EnumValues.PresetTitelTotalEffect)]
		public EnumValues DefaultPreset
		{
			[DebuggerStepThrough]
			get { return mDefaultPreset; }
			set { mDefaultPreset = value; }
		}


		/// <summary>
		/// Forwards to the base property and hides it only inside this class.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		private new ParenthesisModifyMode ParenthesisMode
		{
			get { return base.ParenthesisMode; }
			set { base.ParenthesisMode = value; }
		}

		/// <summary>
		/// Assigning CachedDataValue saves the current gallery under the old value and then
		/// restores or rebuilds for the new one. An unchanged value does nothing.
		/// </summary>
		private void ActivatePresets()
		{
			this.CachedDataValue = WindowManager.DomainStatus.GetPresetValue(DomainAttribute, CachedDataValue, DefaultPreset);
		}

		protected override void OnWindowManagerUninstall(WindowManager wm)
		{
			wm.DomainChanged -= new EventHandler<NotifyArgs>(OnDomainChanged);
			wm.PieceSelected -= new EventHandler<NotifyArgs>(OnPieceSelected);
		}

		protected override void OnWindowManagerInstall(WindowManager wm)
		{
			wm.DomainChanged += new EventHandler<NotifyArgs>(OnDomainChanged);
			wm.PieceSelected += new EventHandler<NotifyArgs>(OnPieceSelected);
			ActivatePresets();
		}

		private void OnDomainChanged(object sender, NotifyArgs e)
		{
			ActivatePresets();
		}

		/// <summary>
		/// The highlight is cleared with notifications muted, so deselecting sends no preset value.
		/// </summary>
		private void OnPieceSelected(object sender, NotifyArgs e)
		{
			DeselectGalleryItem();
		}


	}
}
