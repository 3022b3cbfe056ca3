/*
 * A user control that puts a two-page video wall wizard (presets, then configuration) inside a
 * wizard navigator. It passes on the wizard's Start, Canceled, Finished and UnhandledNextPage
 * events to its own subscribers, with itself as the sender. The constructor hooks the wizard the
 * navigator already holds. WizardChanged moves those hooks to any VideoWallWizard that replaces
 * it, and disposal removes them. Setting WindowManager passes the manager on to the wizard and
 * localizes the Reset button. Perform opens a new project from the stored video format. The
 * preview gets an image provider from the wizard when it opens and disposes it when it closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using melveLia.UI.KryptonWizard;
using melveLia.UI.KryptonWizard.ButtonSpec;
using melveLia.UI.Video;
using melveLia.UI.Picture;
using melveLia.Heroglyph.UI.Components;
using melveLia.Heroglyph.UI.Controls;

namespace melveLia.Heroglyph.UI.Wizard 
{ 
  public partial class VideoWallWizardNavigator : UserControl, IWindowManagerRef, IWizardWizardNavigatorRef, IPerformObject
  {
    public VideoWallWizardNavigator()
    {
      // InitializeComponent must run first, because every later line reads the navigator, image
      // list and button specs that it creates.
      InitializeComponent();

      Disposed += NavigatorControl_Disposed;
      //---------------------------------------------------
      wizardNavigator.WizardChanged += wizardNavigator_WizardChanged;
        
      // The cast gives null when the navigator has no wizard or one that is not a VideoWallWizard;
      // no events are passed on until WizardChanged supplies a matching one.
      mWizard = wizardNavigator.Wizard as VideoWallWizard;
      if(mWizard != null)
      {
        InstallWizardEvents(mWizard);  
      }

      previewImageList.Decoraters.Add(new ImageTimeCursorDecor());
      
      // The designer leaves Navigation null on both button specs, so they are tied to the
      // navigator here.
      resetNavigatorButtonSpec.Navigation = wizardNavigator;
      previewNavigatorButtonSpec.Navigation = wizardNavigator;
    }

		#region Dispose
		/// <summary>
		/// Unhooking from the wizard means it no longer holds this control through its event lists.
		/// Nulling the backing delegates drops every outside subscriber.
		/// </summary>
		private void NavigatorControl_Disposed(object sender, EventArgs e)
    {
      //---------------------------------------------------
      wizardNavigator.WizardChanged -= wizardNavigator_WizardChanged;
      if(mWizard != null)
      {
        UninstallWizardEvents(mWizard);
      } 
      mWizard = null;
      //---------------------------------------------------
      Canceled_ = null;
      Finished_ = null;
      Start_ = null;
      UnhandledNextPage_ = null;
    }
		#endregion

    #region Events
    /// <summary>
    /// Backing delegates for the public events below; the Wizard_* handlers invoke them.
    /// </summary>
    private EventHandler Canceled_;
    private EventHandler Finished_;
    private EventHandler Start_;
    private EventHandler UnhandledNextPage_;

    /// <summary>
    /// Install and Uninstall must cover the same four events, or a replaced wizard would go on
    /// calling into this control.
    /// </summary>
    void InstallWizardEvents(WizardComponent wizard)
    {
      wizard.Start += Wizard_Start;
      wizard.Canceled += Wizard_Canceled;
      wizard.Finished += Wizard_Finished;
      wizard.UnhandledNextPage += Wizard_UnhandledNextPage; 
    }

    void UninstallWizardEvents(WizardComponent wizard)
    {
      wizard.Start -= Wizard_Start;
      wizard.Canceled -= Wizard_Canceled; 
      wizard.Finished -= Wizard_Finished;
      wizard.UnhandledNextPage -= Wizard_UnhandledNextPage ; 
    }

    [global::System.ComponentModel.Category("Wizard")]
    public event EventHandler Canceled
    {
      // Synchronized locks on the instance, so concurrent adds and removes cannot lose each
      // other's handlers.
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        Canceled_ += value;
      }
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        Canceled_ -= value;
      }
    }

    [global::System.ComponentModel.Category("Wizard")]
    public event EventHandler Finished
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        Finished_ += value;
      }
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        Finished_ -= value;
      }
    }

    [global::System.ComponentModel.Category("Wizard")]
    public event EventHandler Start
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        Start_ += value;
      }
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        Start_ -= value;
      }
    }

    [global::System.ComponentModel.Category("Wizard")]
    public event EventHandler UnhandledNextPage
    {
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add
      {
        UnhandledNextPage_ += value;
      }
      [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove
      {
        UnhandledNextPage_ -= value;
      }
    }

    /// <summary>
    /// The old wizard is unhooked before the field is overwritten, so no handlers are left behind
    /// on it.
    /// </summary>
    private void wizardNavigator_WizardChanged(object sender, EventArgs e)
    {
      if(mWizard != null)
      {
        UninstallWizardEvents(mWizard);
      }
      mWizard = wizardNavigator.Wizard as VideoWallWizard;
      if(mWizard != null)
      {
        InstallWizardEvents(mWizard); 
      }
    }

    private void Wizard_Finished(object sender, EventArgs e)
    {
      // Copying to a local means that a handler removed between the null check and the call cannot
      // cause a null invocation.
      EventHandler tmp = Finished_;
      if(tmp != null)
      {
        tmp(this, e);
      }
    }
    private void Wizard_Canceled(object sender, EventArgs e)
    {
      EventHandler tmp = Canceled_;
      if(tmp != null)
      {
        tmp(this, e);
      }
    }

    private void Wizard_Start(object sender, EventArgs e)
    {
      EventHandler tmp = Start_;
      if(tmp != null)
      {
        tmp(this, e);
      }
    }

    private void Wizard_UnhandledNextPage(object sender, EventArgs e)
    {
      EventHandler tmp = UnhandledNextPage_;
      if(tmp != null)
      {
        tmp(this, e);
      }
    }
    #endregion

    #region Attribute
    /// <summary>
    /// Needs a non-null WindowManager; the setter calls it only after checking that.
    /// </summary>
    void Localize()
    {
      //---------------------------------------------------
      resetNavigatorButtonSpec.Text = WindowManager.LocalizedText(EnumTxt.Reset);
    }

    [global::System.ComponentModel.Browsable(false)]
    public WindowManager WindowManager
    {
      get
      {
        return mWindowManager;
      }
      set
      {
        // The wizard is given the value even when it is null, so clearing the manager here clears
        // the wizard's manager too.
        if (mWizard != null)
        {
          mWizard.WindowManager = value;
        }

        mWindowManager = value;

        if (mWindowManager != null)
        {
          Localize(); 
        }
      }
    }

    [global::System.ComponentModel.DefaultValue((String)null)]
    [global::System.ComponentModel.Category("Definition")]
    public WindowManagerComponent WindowManagerComponent
    {
      get
      {
        return mWindowManagerComponent;
      }
      set
      {
        // The control leaves the old component before joining the new one; assigning the same
        // component removes it and then adds it again.
        if(mWindowManagerComponent != null)
        {
          mWindowManagerComponent.Remove(this);
        }
        mWindowManagerComponent = value;
        if(mWindowManagerComponent != null)
        {
          mWindowManagerComponent.Add(this); 
        }
      }
    }

    public WizardNavigator WizardNavigator
    {
      get
      {
        return wizardNavigator;
      }
    }
    #endregion

    #region IPerform
    /// <summary>
    /// The setter ignores its value.
    /// </summary>
    public object PerformObjectParam
    {
        set
        {}
    }

    public VideoFormat VideoFormat
    {   
        get
        {
          return mVideoFormat;
        }
        set
        {
          mVideoFormat = value;
        }
    }

    /// <summary>
    /// Does nothing while VideoFormat is null. Otherwise WindowManager must be set, since it is
    /// dereferenced without a check.
    /// </summary>
    public void Perform()
    {
      if(mVideoFormat != null)
      {
        WindowManager.NewProject(mVideoFormat);
      }
    }
    #endregion

    #region Preview
    /// <summary>
    /// Cancelling when the wizard returns no provider stops the preview from opening with no
    /// images.
    /// </summary>
    private void wizardPreview_Opening(object sender, System.ComponentModel.CancelEventArgs e)
    {
        previewImageList.Provider = videoWallWizard.MakeLocatorPreviewImageProvider();
        e.Cancel = previewImageList.Provider == null;
    }

    /// <summary>
    /// Disposes the provider created on opening, so each opening builds a new one.
    /// </summary>
    private void wizardPreview_Closed(object sender, EventArgs e)
    {
        if (previewImageList.Provider != null)
        {
            previewImageList.Provider.Dispose();
            previewImageList.Provider = null;
        }
    }
    #endregion

    /// <summary>
    /// Reads mWizard without a null check, so the navigator must hold a VideoWallWizard. After the
    /// environment is reset, the navigator's ReactivatePage is called.
    /// </summary>
    private void resetNavigatorButtonSpec_Click(object sender, EventArgs e)
		{
			mWizard.ResetEnv();
			wizardNavigator.ReactivatePage();
		}
  }
}
