using System;
using System.ComponentModel;

using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
   /// <summary>
   /// Follows the effect level the engine edits (in, total or out): the ribbon button of that
   /// level is checked, and the delete command is enabled while that level holds an effect.
   /// The select commands send their level themselves.
   /// </summary>
   public class EffectLevelGearComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;

      public EffectLevelGearComponent()
      {
      }

      public EffectLevelGearComponent(IContainer container)
      {
         container.Add(this);
      }

      public KryptonCommand SelectInEffectCommand { get; set; }
      public KryptonCommand SelectTotalEffectCommand { get; set; }
      public KryptonCommand SelectOutEffectCommand { get; set; }
      public KryptonCommand DeleteEffectCommand { get; set; }
      public KryptonRibbonGroupButton SelectInEffectRibbonButton { get; set; }
      public KryptonRibbonGroupButton SelectTotalEffectRibbonButton { get; set; }
      public KryptonRibbonGroupButton SelectOutEffectRibbonButton { get; set; }

      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            if (mWindowManager != null) {
               mWindowManager.EffectLevelChanged -= mWindowManager_EffectLevelChanged;
               // A change of level and a change of its status both go to one handler, since the
               // delete command depends on both.
               mWindowManager.EffectLevelStatusChanged -= mWindowManager_EffectLevelChanged;
            }
            mWindowManager = value;
            if (mWindowManager != null) {
               mWindowManager.EffectLevelChanged += mWindowManager_EffectLevelChanged;
               mWindowManager.EffectLevelStatusChanged += mWindowManager_EffectLevelChanged;
            }
         }
      }

      public WindowManagerComponent WindowManagerComponent
      {
         get { return mWindowManagerComponent; }
         set
         {
            if (mWindowManagerComponent != null)
               mWindowManagerComponent.Remove(this);
            mWindowManagerComponent = value;
            if (mWindowManagerComponent != null)
               mWindowManagerComponent.Add(this);
         }
      }

      /// <summary>
      /// The buttons are optional; a null one is skipped.
      /// </summary>
      static void Check(KryptonRibbonGroupButton button, bool isChecked)
      {
         if (button != null)
            button.Checked = isChecked;
      }

      private void mWindowManager_EffectLevelChanged(object sender, NotifyArgs e)
      {
         FxLevel level = EffectLevel.Current(this.WindowManager).Level;
         // At most one button is checked; with FxLevel.None none is checked.
         Check(SelectInEffectRibbonButton, level == FxLevel.In);
         Check(SelectTotalEffectRibbonButton, level == FxLevel.Total);
         Check(SelectOutEffectRibbonButton, level == FxLevel.Out);
         // Delete is enabled only while a level is chosen and that level holds an effect. For
         // FxLevel.None the status is never asked.
         if (DeleteEffectCommand != null)
            DeleteEffectCommand.Enabled = level != FxLevel.None &&
               EffectLevelStatus.Current(this.WindowManager).GetApplyStatus(level);
      }
   }
}
