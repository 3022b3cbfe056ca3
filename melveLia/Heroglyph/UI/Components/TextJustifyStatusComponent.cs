/*
 * Drives five Krypton text justification commands, for left, right, center, block and words, from
 * a window manager's justification state. Assigning WindowManager subscribes to
 * TextJustifyChanged. On each raise the handler reads one TextJustifyStatus snapshot and copies
 * both its enabled and checked flags onto every command that is set. WindowManagerComponent
 * registers this component through Add and unregisters it through Remove.
 */
using System;
using System.ComponentModel;

using melveLia.UI;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
   public class TextJustifyStatusComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private IContainer components = null;
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;
      private KryptonCommand mTextJustifyLeftCommand = null;
      private KryptonCommand mTextJustifyRightCommand = null;
      private KryptonCommand mTextJustifyCenterCommand = null;
      private KryptonCommand mTextJustifyBlockCommand = null;
      private KryptonCommand mTextJustifyWordsCommand = null;

      /// <summary>
      /// The owned container is released only on an explicit Dispose, when disposing is true, never
      /// from the finalizer path.
      /// </summary>
      protected override void Dispose( bool disposing )
      {
         if( disposing && components != null) 
         {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      private void InitializeComponent()
      {
         components = new System.ComponentModel.Container();
      }

      public TextJustifyStatusComponent()
      {
         // This call is required by the Windows.Forms Component Designer.
         InitializeComponent();
      }

      /// <summary>
      /// The component is added to the designer's container before initializing, so disposing that
      /// container disposes it too; a null container throws NullReferenceException.
      /// </summary>
      public TextJustifyStatusComponent(IContainer container)
      {
          container.Add( this );
         InitializeComponent();
      }

      /// <summary>
      /// The justify commands are plain settable slots that may be left null. Changing one has no
      /// immediate effect, and it picks up state at the next TextJustifyChanged event.
      /// </summary>
      public KryptonCommand TextJustifyLeftCommand
      {
          get { return mTextJustifyLeftCommand; }
          set { mTextJustifyLeftCommand = value; }
      }
      public KryptonCommand TextJustifyRightCommand
      {
          get { return mTextJustifyRightCommand; }
          set { mTextJustifyRightCommand = value; }
      }
      public KryptonCommand TextJustifyCenterCommand
      {
          get { return mTextJustifyCenterCommand; }
          set { mTextJustifyCenterCommand = value; }
      }
      public KryptonCommand TextJustifyBlockCommand
      {
          get { return mTextJustifyBlockCommand; }
          set { mTextJustifyBlockCommand = value; }
      }
      public KryptonCommand TextJustifyWordsCommand
      {
          get { return mTextJustifyWordsCommand; }
          set { mTextJustifyWordsCommand = value; }
      }

      /// <summary>
      /// Not shown in the designer. The old manager loses the handler before the field changes, so
      /// only the current manager updates these commands. Setting the same manager twice still
      /// leaves a single subscription, because removal matches on target and method.
      /// </summary>
      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            if (mWindowManager != null)
            {
               mWindowManager.TextJustifyChanged -= new EventHandler<NotifyArgs>(mWindowManager_TextJustifyChanged);
            }
            mWindowManager = value;
            if (mWindowManager != null)
            {
               mWindowManager.TextJustifyChanged += new EventHandler<NotifyArgs>(mWindowManager_TextJustifyChanged);
            }
         }
      }

      /// <summary>
      /// The previous WindowManagerComponent gets Remove(this) before the new one gets Add(this),
      /// so this component is registered with at most one of them through this property; null just
      /// unregisters.
      /// </summary>
      public WindowManagerComponent WindowManagerComponent
      {
         get { return mWindowManagerComponent; }
         set
         {
            if (mWindowManagerComponent != null)
            {
               mWindowManagerComponent.Remove(this);
            }
            mWindowManagerComponent = value;
            if (mWindowManagerComponent != null)
            {
               mWindowManagerComponent.Add(this);
            }
         }
      }

      #region Event handlers

      /// <summary>
      /// One snapshot is taken per event, so all five commands reflect the same moment of state.
      /// </summary>
      private void mWindowManager_TextJustifyChanged(object sender, NotifyArgs e)
      {
          TextJustifyStatus status = TextJustifyStatus.Current(this.WindowManager);

          if(mTextJustifyLeftCommand != null)
          {
              // Checked is copied straight from the status, so whether only one justify command
              // shows as checked depends entirely on what TextJustifyStatus reports; this handler
              // enforces no exclusivity.
              mTextJustifyLeftCommand.Enabled = status.LeftEnabled;
              mTextJustifyLeftCommand.Checked = status.LeftChecked;
          }
          if(mTextJustifyRightCommand != null)
          {
              mTextJustifyRightCommand.Enabled = status.RightEnabled;
              mTextJustifyRightCommand.Checked = status.RightChecked;
          }
          if(mTextJustifyCenterCommand != null)
          {
              mTextJustifyCenterCommand.Enabled = status.CenterEnabled;
              mTextJustifyCenterCommand.Checked = status.CenterChecked;
          }
          if(mTextJustifyBlockCommand != null)
          {
              mTextJustifyBlockCommand.Enabled = status.BlockEnabled;
              mTextJustifyBlockCommand.Checked = status.BlockChecked;
          }
          if(mTextJustifyWordsCommand != null)
          {
              mTextJustifyWordsCommand.Enabled = status.WordsEnabled;
              mTextJustifyWordsCommand.Checked = status.WordsChecked;
          }
      }

      #endregion
   }
}
