using System;
using System.ComponentModel;

namespace melveLia.Heroglyph.UI.Components
{
   /// <summary>
   /// Keeps a project open: the new-project action runs on request, at start when no project is
   /// open, and, once NewProjectEnabled is set, whenever the project is closed.
   /// </summary>
   public class GuardianComponent : System.ComponentModel.Component, IWindowManagerRef
   {
      private WindowManagerComponent mWindowManagerComponent;
      private WindowManager mWindowManager;

      public GuardianComponent()
      {
      }

      public GuardianComponent(IContainer container)
      {
         container.Add(this);
      }

      [DefaultValue(false)]
      public bool NewProjectEnabled { get; set; }

      [Browsable(false)]
      public WindowManager WindowManager
      {
         get { return mWindowManager; }
         set
         {
            if (mWindowManager != null)
               mWindowManager.ProjectStatusChanged -= mWindowManager_ProjectStatusChanged;
            mWindowManager = value;
            if (mWindowManager != null)
               mWindowManager.ProjectStatusChanged += mWindowManager_ProjectStatusChanged;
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
      /// Starts a new project; at start the welcome form, the program's first window, offers the
      /// ways to begin one.
      /// </summary>
      public void PerformNewProjectAction(bool startup)
      {
         if (this.WindowManager == null)
            return;
         if (startup)
            Wizard.WelcomePresentForm.ModalDialog(this.WindowManager.MainWindow, this.WindowManager);
         else
            this.WindowManager.PerformNewProject(startup);
      }

      public void PerformNewProjectActionIfClosed(bool startup)
      {
         if (this.WindowManager != null && !this.WindowManager.ProjectCreated)
            PerformNewProjectAction(startup);
      }

      private void mWindowManager_ProjectStatusChanged(object sender, NotifyArgs e)
      {
         if (NewProjectEnabled)
            PerformNewProjectActionIfClosed(false);
      }
   }
}
