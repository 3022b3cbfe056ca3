using System;
using System.ComponentModel;

using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
   /// <summary>
   /// Enables the block align and justify commands as the engine's block align status allows them.
   /// Each command is optional.
   /// </summary>
   public class BlockAlignStatusComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;

      public BlockAlignStatusComponent()
      {
      }

      public BlockAlignStatusComponent(IContainer container)
      {
         container.Add(this);
      }

      public KryptonCommand BlockLeftCommand { get; set; }
      public KryptonCommand BlockRightCommand { get; set; }
      public KryptonCommand BlockTopCommand { get; set; }
      public KryptonCommand BlockBottomCommand { get; set; }
      public KryptonCommand BlockHrzCenterCommand { get; set; }
      public KryptonCommand BlockVrtCenterCommand { get; set; }
      public KryptonCommand BlockJustifyWidthCommand { get; set; }
      public KryptonCommand BlockJustifyHeightCommand { get; set; }
      public KryptonCommand BlockJustifySizeCommand { get; set; }

      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            // The old manager is unhooked first, so only the current one drives the commands.
            // There is no equality check: setting the same manager unhooks it and hooks it once
            // again.
            if (mWindowManager != null)
               mWindowManager.BlockAlignStatusChanged -= mWindowManager_BlockAlignStatusChanged;
            mWindowManager = value;
            if (mWindowManager != null)
               mWindowManager.BlockAlignStatusChanged += mWindowManager_BlockAlignStatusChanged;
         }
      }

      public WindowManagerComponent WindowManagerComponent
      {
         get { return mWindowManagerComponent; }
         set
         {
            // This leaves the old component before joining the new one, so it is registered with
            // one component at most.
            if (mWindowManagerComponent != null)
               mWindowManagerComponent.Remove(this);
            mWindowManagerComponent = value;
            if (mWindowManagerComponent != null)
               mWindowManagerComponent.Add(this);
         }
      }

      /// <summary>
      /// Every command is optional; a null one is skipped.
      /// </summary>
      static void Enable(KryptonCommand command, bool enabled)
      {
         if (command != null)
            command.Enabled = enabled;
      }

      private void mWindowManager_BlockAlignStatusChanged(object sender, NotifyArgs e)
      {
         // The status is read afresh on each change. A command set later keeps its state until the
         // next status change.
         BlockAlignStatus status = BlockAlignStatus.Current(this.WindowManager);
         Enable(BlockLeftCommand, status.LeftEnabled);
         Enable(BlockRightCommand, status.RightEnabled);
         Enable(BlockTopCommand, status.TopEnabled);
         Enable(BlockBottomCommand, status.BottomEnabled);
         Enable(BlockHrzCenterCommand, status.HrzCenterEnabled);
         Enable(BlockVrtCenterCommand, status.VrtCenterEnabled);
         Enable(BlockJustifyWidthCommand, status.JustifyWidthEnabled);
         Enable(BlockJustifyHeightCommand, status.JustifyHeightEnabled);
         Enable(BlockJustifySizeCommand, status.JustifySizeEnabled);
      }
   }
}
