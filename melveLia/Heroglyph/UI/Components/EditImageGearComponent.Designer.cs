#region usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

#endregion

namespace melveLia.Heroglyph.UI.Components
{
  public class EditImageGearComponent : Component, IWindowManagerRef
  {
    System.ComponentModel.IContainer components;
    WindowManagerComponent mWindowManagerComponent;
    OpenFileDialog openImageFileDialog;
    WindowManager mWindowManager;

    #region constructors

    public EditImageGearComponent()
    {
      InitializeComponent();
      Init();
    }

    public EditImageGearComponent( IContainer container )
    {
      container.Add( this );
      InitializeComponent();
      Init();
    }

    void Init()
    {
      openImageFileDialog.Filter = melveLia.UI.Definition.DialogFilter_Images;
    }

    #endregion

    #region Component Designer generated code

    private void InitializeComponent()
    {
      openImageFileDialog = new System.Windows.Forms.OpenFileDialog();
 
      openImageFileDialog.RestoreDirectory = true;
    }
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if( openImageFileDialog != null )
        {
          openImageFileDialog.Dispose();
        }
        WindowManagerComponent = null;
        WindowManager          = null;
      }
      if( disposing && components != null )
      {
        components.Dispose();
      }
      base.Dispose( disposing );
    }
    #endregion
    #region properties

    [Browsable( false )]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public WindowManager WindowManager
    {
      [DebuggerStepThrough]
      get { return mWindowManager; }
      set
      {
        if( mWindowManager != null )
        {
          mWindowManager.Execute -= new EventHandler<ExecuteArgs>( mWindowManager_Execute );
        }

        mWindowManager = value;

        if( mWindowManager != null )
        {
          mWindowManager.Execute += new EventHandler<ExecuteArgs>( mWindowManager_Execute );
        }
      }
    }

    /// <summary>
    ///   The WindowManagerComponent that is responsible for this component.
    /// </summary>
    [DefaultValue( (string)null )]
    [Category( "Definition" )]
    public WindowManagerComponent WindowManagerComponent
    {
      [DebuggerStepThrough]
      get { return mWindowManagerComponent; }
      set
      {
        if( mWindowManagerComponent != null )
        {
          mWindowManagerComponent.Remove( this );
        }

        mWindowManagerComponent = value;

        if( mWindowManagerComponent != null )
        {
          mWindowManagerComponent.Add( this );
        }
      }
    }

    #endregion

    #region private methods

    void mWindowManager_Execute( object sender, ExecuteArgs e )
    {
      switch( (EnumValues)e.Command )
      {
        case EnumValues.InsertImageFileBox:
        case EnumValues.InsertImageFile:
        case EnumValues.InsertMaskFile:
          if( !e.Handled )
          {
            //Loaded a gfx file from open dialog
            e.Handled = true;
            openImageFileDialog.Title = WindowManager.LocalizedText( EnumTxt.LoadImage );
            if( openImageFileDialog.ShowDialog() == DialogResult.OK )
            {
              if( LoadableImage.IsFileLoadable( WindowManager, openImageFileDialog.FileName ) )
              {
                InsertImage qry = InsertImage.Empty( WindowManager );
                qry.Filename = openImageFileDialog.FileName;
                if( (EnumValues)e.Command == EnumValues.InsertMaskFile )
                  qry.AsMask = true;
                //Is New Box Requested
                if( (EnumValues)e.Command == EnumValues.InsertImageFileBox )
                  qry.NewBox = true;
                else
                  qry.NewBox = WindowManager.GetBoolOption( EnumOptions.CreateNewGfxBox );
                qry.SendAndDispose( WindowManager );
              }
            }
          }
          break;
        case EnumValues.TextureLoadFile:
          if( !e.Handled )
          {
            //Loaded a gfx file from open dialog
            e.Handled = true;
            openImageFileDialog.Title = WindowManager.LocalizedText( EnumTxt.LoadImage );
            if( openImageFileDialog.ShowDialog() == DialogResult.OK )
            {
              if( LoadableImage.IsFileLoadable( WindowManager, openImageFileDialog.FileName ) )
              {
                FrontDesignInfo qry = FrontDesignInfo.Empty( WindowManager );
                qry.Type = TextureCategory.Image;
                qry.ImagePath = openImageFileDialog.FileName;
                qry.SendAndDispose( WindowManager );
              }
            }
          }
          break;
      }
    }

    #endregion

  }
}
