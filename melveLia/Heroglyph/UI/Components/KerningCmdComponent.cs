using System;
using System.ComponentModel;

using ComponentFactory.Krypton.Ribbon;

namespace melveLia.Heroglyph.UI.Components
{
   /// <summary>
   /// Shows the engine's kerning (letter spacing and baseline) in two ribbon numeric fields and
   /// sends what the user types there.
   /// </summary>
   public class KerningCmdComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;
      private KryptonRibbonGroupNumericUpDown mSpacing;
      private KryptonRibbonGroupNumericUpDown mBaseline;
      /// <summary>
      /// Nonzero while the engine's values are copied into the fields, so the ValueChanged events
      /// that copying raises are not sent back to the engine.
      /// </summary>
      private int mUpdating;

      public KerningCmdComponent()
      {
      }

      public KerningCmdComponent(IContainer container)
      {
         container.Add(this);
      }

      public KryptonRibbonGroupNumericUpDown SpacingRibbonNumericControl
      {
         get { return mSpacing; }
         set { Hook(ref mSpacing, value); }
      }

      public KryptonRibbonGroupNumericUpDown BaselineRibbonNumericControl
      {
         get { return mBaseline; }
         set { Hook(ref mBaseline, value); }
      }

      /// <summary>
      /// Unhooks the old field before storing the new one, so a replaced control stops sending.
      /// Both fields share one handler and are told apart by sender.
      /// </summary>
      void Hook(ref KryptonRibbonGroupNumericUpDown field, KryptonRibbonGroupNumericUpDown value)
      {
         if (field != null)
            field.ValueChanged -= Numeric_ValueChanged;
         field = value;
         if (field != null)
            field.ValueChanged += Numeric_ValueChanged;
      }

      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            if (mWindowManager != null)
               mWindowManager.KerningChanged -= mWindowManager_KerningChanged;
            mWindowManager = value;
            if (mWindowManager != null)
               mWindowManager.KerningChanged += mWindowManager_KerningChanged;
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

      private void mWindowManager_KerningChanged(object sender, NotifyArgs e)
      {
         Kerning k = Kerning.Current(this.WindowManager);
         mUpdating++;
         try {
            if (mSpacing != null) {
               mSpacing.Enabled = k.SpacingEnabled;
               // Clamped into the field's range so an out-of-range engine value still shows. With
               // a maximum of 1000, a spacing of 1500 shows as 1000.
               mSpacing.Value = Math.Max(mSpacing.Minimum, Math.Min(mSpacing.Maximum, (decimal)k.Spacing));
            }
            if (mBaseline != null) {
               mBaseline.Enabled = k.BaselineEnabled;
               mBaseline.Value = Math.Max(mBaseline.Minimum, Math.Min(mBaseline.Maximum, (decimal)k.Baseline));
            }
         } finally {
            // In finally so the counter returns to zero even if a setter throws; otherwise the
            // fields would never send again.
            mUpdating--;
         }
      }

      /// <summary>Sends only the field the user changed.</summary>
      private void Numeric_ValueChanged(object sender, EventArgs e)
      {
         // The engine is needed to send, so edits made with no window manager are dropped.
         if (mUpdating != 0 || this.WindowManager == null)
            return;
         Kerning k = Kerning.Empty(this.WindowManager);
         // Any sender other than the spacing field counts as the baseline field.
         if (sender == mSpacing)
            k.Spacing = (float)mSpacing.Value;
         else
            k.Baseline = (float)mBaseline.Value;
         k.SendAndDispose(this.WindowManager);
      }
   }
}
