using System;
using System.ComponentModel;
using System.Drawing.Design;

using melveLia.MedullaClr.MediaClr;

namespace melveLia.SDK.CameraCalibrationClr.Service
{
   /// <summary>
   /// Steuerung der Splitscreen-Anzeige der MDA-Komponente.
   /// </summary>
   public class SplitscreenControlComponent : System.ComponentModel.Component, ISupportInitialize
   {
      /// <summary>
      /// Starts true, so changes made at runtime raise ModeChanged. BeginInit clears it while the
      /// designer restores SelectedMode.
      /// </summary>
      private bool Initialized = true;
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      #region "Initialization and Cleanup"
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing) 
         {
            PrvDispose();
         }
         if (disposing && components != null) 
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="SplitscreenControlComponent"/> class.
      /// </summary>
      public SplitscreenControlComponent()
      {
         // Unlike the container constructor, this one does not call PrvInit. Since PrvInit is
         // empty, both constructors currently produce the same state.
         InitializeComponent();
      }
      /// <summary>
      /// Initializes a new instance of the <see cref="SplitscreenControlComponent"/> class.
      /// </summary>
      public SplitscreenControlComponent(System.ComponentModel.IContainer container)
      {
         container.Add(this);
         InitializeComponent();
         PrvInit();
      }
      private void PrvInit()
      {
      }
      private void PrvDispose()
      {
         ModeChanged = null;
      }
      /// <summary>
      ///   See <see cref="ISupportInitialize.BeginInit"/> for more information.
      /// </summary>
      public void BeginInit()
      {
         this.Initialized = false;
      }
      /// <summary>
      /// See <see cref="ISupportInitialize.EndInit"/> for more information.
      /// </summary>
      public void EndInit()
      {
         this.Initialized = true;
      }
      #endregion

      #region "Events"
      public event EventHandler ModeChanged;
      /// <summary>
      /// Triggers the <see cref="ModeChanged"/> event.
      /// </summary>
      public virtual void OnModeChanged( EventArgs e)
      {
         if (ModeChanged != null)
         {
            ModeChanged( this, e );
         }
      }
      #endregion

      #region "Mode"
      /// <summary>
      /// The default field value is 0, which is OnlyTarget and matches the DefaultValue given for
      /// the designer.
      /// </summary>
      private SplitscreenMode mMode;
      /// <summary>
      /// Aktuelle Split-Einstellung
      /// </summary>
      [Category( "Mode" )]
      [DefaultValue( typeof(SplitscreenMode),"OnlyTarget")]
      public SplitscreenMode SelectedMode
      {
         get
         {
            return this.mMode;
         }
         set
         {
            if (mMode != value)
            {
               mMode = value;
               // Changes made in the designer or during initialization are stored silently.
               // Subscribers that need the restored mode have to read SelectedMode after EndInit.
               if (!DesignMode && Initialized)
               {
                  OnModeChanged( EventArgs.Empty );
               }
            }
         }
      }
      #endregion
      /// <summary>
      /// Aktueller Wert der Media-Splittscreen-Option.
      /// </summary>
      [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
      [Browsable( false )]
      public Guid SelectedMediaSplitscreen
      {
         get
         {
            // Maps the enum onto the media parameter Guids. Any value outside the named members,
            // for example a cast integer, falls back to OnlyTarget.
            switch (this.SelectedMode)
            {
               case SplitscreenMode.OnlyTarget:
                  return MediaParam.MediaSplitscreenValue_OnlyTarget;
               case SplitscreenMode.OnlySource:
                  return MediaParam.MediaSplitscreenValue_OnlySource;
               case SplitscreenMode.LeftToRight:
                  return MediaParam.MediaSplitscreenValue_LeftToRight;
               default:
                  return MediaParam.MediaSplitscreenValue_OnlyTarget;
            }
         }
      }
      /// <summary>
      /// Splitscreenkonfiguaration der MDA-Komponente
      /// </summary>
      public enum SplitscreenMode
      {
         /// <summary>
         /// Target-Video im Preview anzeigen
         /// </summary>
         OnlyTarget = 0,
         /// <summary>
         /// Source-Video im Preview anzeigen
         /// </summary>
         OnlySource = 1,
         /// <summary>
         /// Splitscreen Anzeige links/rechts
         /// </summary>
         LeftToRight = 2,
         // The names the calibrator program uses.
         TargetOnly = OnlyTarget,
         SourceOnly = OnlySource,
         LeftToRoght = LeftToRight,
      }
   }
}
