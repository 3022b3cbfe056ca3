/*
 * Keeps up to four Krypton commands for cut, copy, paste and delete in step with a window
 * manager's clipboard state. Assigning WindowManager subscribes to its ClipboardStatusChanged
 * event, and each raise takes a fresh ClipboardStatus snapshot and copies its enabled flags onto
 * whichever commands are set. WindowManagerComponent only registers or unregisters this component
 * with that object through Add and Remove.
 */
using System;
using System.ComponentModel;

using melveLia.UI;
using System.Collections.Generic;
using ComponentFactory.Krypton.Toolkit;

namespace melveLia.Heroglyph.UI.Components
{
   public class ClipboardStatusComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private IContainer components = null;
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;
      private KryptonCommand mDeleteCommand = null;
      private KryptonCommand mCutCommand = null;
      private KryptonCommand mCopyCommand = null;
      private KryptonCommand mPasteCommand = null;

      /// <summary>
      /// Owned components are disposed only when disposing is true, that is on an explicit Dispose
      /// call; on the finalizer path only the base cleanup runs.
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

      public ClipboardStatusComponent()
      {
         // This call is required by the Windows.Forms Component Designer.
         InitializeComponent();
      }

      /// <summary>
      /// The component joins the container before initializing, so it is disposed when that
      /// container is disposed; a null container throws NullReferenceException here.
      /// </summary>
      public ClipboardStatusComponent(IContainer container)
      {
          container.Add( this );
         InitializeComponent();
      }

      /// <summary>
      /// Any command may stay null, because the status handler skips unset ones, so any subset of
      /// the four can be wired.
      /// </summary>
      public KryptonCommand CutCommand
      {
          get { return mCutCommand; }
          set { mCutCommand = value; }
      }
      public KryptonCommand CopyCommand
      {
          get { return mCopyCommand; }
          set { mCopyCommand = value; }
      }
      public KryptonCommand PasteCommand
      {
          get { return mPasteCommand; }
          set { mPasteCommand = value; }
      }
      public KryptonCommand DeleteCommand
      {
          get { return mDeleteCommand; }
          set { mDeleteCommand = value; }
      }

      /// <summary>
      /// Hidden from the designer. The handler is detached from the old manager before the switch,
      /// so a replaced manager no longer drives these commands, and reassigning the same manager
      /// removes and re-adds it, leaving one subscription.
      /// </summary>
      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            if (mWindowManager != null)
            {
               mWindowManager.ClipboardStatusChanged -= new EventHandler<NotifyArgs>(mWindowManager_ClipboardStatusChanged);
            }
            mWindowManager = value;
            if (mWindowManager != null)
            {
               mWindowManager.ClipboardStatusChanged += new EventHandler<NotifyArgs>(mWindowManager_ClipboardStatusChanged);
            }
         }
      }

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
      /// Commands keep their previous Enabled state until the first event arrives after a manager
      /// is assigned.
      /// </summary>
      private void mWindowManager_ClipboardStatusChanged(object sender, NotifyArgs e)
      {
          ClipboardStatus status = ClipboardStatus.Current(this.WindowManager);

          if(this.CutCommand!=null)
          {
              this.CutCommand.Enabled = status.CutEnabled;
          }
          if(this.CopyCommand!=null)
          {
              this.CopyCommand.Enabled = status.CopyEnabled;
          }
          if(this.PasteCommand!=null)
          {
              this.PasteCommand.Enabled = status.PasteEnabled;
          }
          if(this.DeleteCommand!=null)
          {
              this.DeleteCommand.Enabled = status.DeleteEnabled;
          }
      }

      #endregion
   }
}
