/*
 * Holds one set of camera intrinsic values as a designer component and, when MasterIntrinsic is
 * linked, reads and writes all of them through that master instead of its own field. Each value
 * setter that really changes something raises CameraChanged through OnCameraChanged. That method
 * notifies subscribers and then pushes the current Camera to the linked CalibMediaService. A
 * linked component subscribes to its master's CameraChanged and raises it again, so edits made
 * through either side reach the subscribers of both. Notifications are held back in design mode
 * and between BeginInit and EndInit. CameraIntrinsicFor rescales the current values to another
 * image size.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using melveLia.Medulla.SDK.CameraCalibrationClr;

namespace melveLia.SDK.CameraCalibrationClr.Service
{
   /// <summary>
   ///   Komponente zur verbindung des Camera-Intrinsic Objekt der Komponente 'Lade melveLia-Kalibrierung' (MDA) 
   ///   um das Camera-Intrinsic an die BuddyFilter weiterzureichen.
   /// </summary>
   [Description("Camera-Intrinsic bereitstellen")]
   [DefaultProperty("Camera")]
   [ToolboxItem(true)]
   [DefaultEvent("CameraChanged")]
   public class CameraIntrinsicComponent : System.ComponentModel.Component, ISupportInitialize
   {
      /// <summary>
      ///   Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components;
      /// <summary>
      /// Starts true, so a component created in code notifies at once. While false, setters still
      /// store values but raise nothing. EndInit raises no event itself, so values assigned during
      /// initialization reach subscribers and CalibMediaService only with a later change.
      /// </summary>
      private bool Initialized = true;

      #region "Initialization and Cleanup"
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing) 
         {
            // Links and handlers are released only on explicit disposal (disposing true). The
            // finalizer path must not touch other managed objects.
            PrvDispose();
         }
         if (disposing && components != null) 
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }
      /// <summary>
      ///   Required method for Designer support - do not modify
      ///   the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
      }
      /// <summary>
      ///  Initializes a new instance of the <see cref="CameraIntrinsicComponent"/> class. 
      /// </summary>
      public CameraIntrinsicComponent()
      {
         InitializeComponent();
         // Starts the stored values at CameraIntrinsic.Zero. Getters return these until values are
         // set or a master is linked.
         Init();
      }
      /// <summary>
      ///  Initializes a new instance of the <see cref="CameraIntrinsicComponent"/> class. 
      /// </summary>
      public CameraIntrinsicComponent(System.ComponentModel.IContainer container)
      {
         // container must not be null. Adding sites this component in the container, which
         // disposes it together with its other components.
         container.Add(this);
         InitializeComponent();
         Init();
      }
      private void PrvDispose()
      {
         // Clearing CameraChanged first means any OnCameraChanged raised by the MasterIntrinsic
         // setter below reaches no subscribers. That setter also unhooks this component from the
         // master's event, so the master no longer holds a reference to it.
         CameraChanged = null;
         MasterIntrinsic = null;
         CalibMediaService = null;
      }
      private void Init()
      {
         mCamera = CameraIntrinsic.Zero;
      }
	  /// <summary>
      ///   See <see cref="ISupportInitialize.BeginInit"/> for more information.
      /// </summary>
      public void BeginInit()
      {
         // No nesting count is kept, so a single EndInit turns notifications back on even after
         // several BeginInit calls.
         this.Initialized = false;
      }
      /// <summary>
      ///  See <see cref="ISupportInitialize.EndInit"/> for more information.
      /// </summary>
      public void EndInit()
      {
         this.Initialized = true;
      }
      #endregion 

      #region "Events"
      /// <summary>
      ///  Property 'Camera' modified.
      /// </summary>
      [Description("Property 'Camera' modified")]
      public event EventHandler CameraChanged;
      /// <summary>
      /// Triggers the <see cref="CameraChanged"/> event.
      /// </summary>
      public virtual void OnCameraChanged(EventArgs e)
      {
         // Subscribers run before the media service is updated. Camera resolves to the master's
         // values when one is linked, so the service gets the values this component currently
         // reports.
         if (CameraChanged != null)
         {
            CameraChanged( this, e );
         }
         if (CalibMediaService != null)
         {
            CalibMediaService.SetCameraIntrinsic(this.Camera);
         }
      }
      #endregion

      #region "for Editor"
      /// <summary>
      /// While set, every value property getter and setter goes to this master instead of mCamera,
      /// and this component listens to the master's CameraChanged.
      /// </summary>
      private CameraIntrinsicComponent mMasterIntrinsic;
      private Medulla.SDK.CameraCalibrationClr.CalibMediaServiceComponent mCalibMediaService;
      /// <summary>
      /// Zugeordnetes MasterIntrinsic.
      /// </summary>
      [Category("Linking")]
      [DefaultValue(typeof(CameraIntrinsicComponent),"null")]
      public CameraIntrinsicComponent MasterIntrinsic
      {
         get
         {
            return mMasterIntrinsic;
         }
         set
         {
            // Assigning the same reference is ignored, so the handler is never added twice for one
            // master.
            if (mMasterIntrinsic != value )
            {
               if (mMasterIntrinsic != null)
               {
                  // Unhooks from the old master before switching. A new EventHandler for the same
                  // method and target compares equal, so this removes the one added earlier.
                  mMasterIntrinsic.CameraChanged -= new EventHandler( mMasterIntrinsic_CameraChanged );
               }
               mMasterIntrinsic = value;
               if (mMasterIntrinsic != null)
               {
                  mMasterIntrinsic.CameraChanged += new EventHandler( mMasterIntrinsic_CameraChanged );
               }
               if (Initialized && !DesignMode)
               {  // MasterIntrinsic korrigiert
                  // The effective values switch between the master's values and mCamera, so
                  // subscribers and the media service are notified even if both happen to hold
                  // equal values.
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Relays the master's change as this component's own, so each component in a chain of linked
      /// components notifies its own subscribers and media service. It is suppressed while this
      /// component is initializing or in design mode.
      /// </summary>
      private void mMasterIntrinsic_CameraChanged( object sender, EventArgs e )
      {
         if (Initialized && !DesignMode)
         {  // MasterIntrinsic wurde geändert
            OnCameraChanged( EventArgs.Empty );
         }
      }
      /// <summary>
      /// Zugeordneter CalibMediaService.
      /// </summary>
      [Category("Linking")]
      [DefaultValue(typeof(Medulla.SDK.CameraCalibrationClr.CalibMediaServiceComponent),"null")]
      public CalibMediaServiceComponent CalibMediaService
      {
         get
         {
            return mCalibMediaService;
         }
         set
         {
            // Assigning a service pushes nothing to it; it first receives values on the next
            // OnCameraChanged.
            if (mCalibMediaService != value)
            {
               mCalibMediaService = value;
            }
         }
      }
      /// <summary>
      /// This component's own values. Getters ignore them while a master is linked, and setters
      /// leave them untouched then.
      /// </summary>
      private CameraIntrinsic mCamera;
      [Browsable( false )]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public CameraIntrinsic Camera
      {
         get
         {
            // With masters linked in a chain, this recurses until it reaches a component without a
            // master.
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.Camera;
            }
            return this.mCamera;
         }
         set
         {
            // The write goes to the master, whose CameraChanged then reaches this component
            // through mMasterIntrinsic_CameraChanged. Returning here avoids a second notification
            // from this setter.
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.Camera = value;
               return;
            }
            // Equals decides whether anything changed, so assigning equal values raises no event.
            if (this.mCamera.Equals(value) == false)
            {
               this.mCamera = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Einstellungen des Camera-Intrinsic als Text.
      /// </summary>
      [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
      [System.ComponentModel.Category( "Camera" )]
      public string Text
      {
         get
         {
            // Reads through Camera, so the text shows the master's values when one is linked.
            return this.Camera.Text;
         }
      }
      #endregion

      #region "Undistort (Editor)"
      /// <summary>
      /// Zoom.
      /// </summary>
      /// <remarks>
      ///   Zoom = 1: Ausschnitt aus dem Bild, welches theoretischer Weise angezeigt werden würde, wenn das Bild entzerrt wird.<br/>
      ///   Zoom > 1: Kleinerer Ausschnitt, also vergrößertes Bild.<br/>
      ///   Zoom < 1: Größerer Bild-Ausschnitt, also Bild verkleinert. Ergibt unschöne Artefakte am Bildrand, weil Bild dort praktisch gestreckt wird.
      /// </remarks>
      [DefaultValue(typeof(float),"1.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float UndistortZoom
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.UndistortZoom;
            }
            // Reads the field directly rather than through Camera. The master check above gives
            // the same result either way.
            return this.mCamera.UndistortZoom;
         }
         set
         {
            // This is the pattern of every value property below: forward to the master when
            // linked, otherwise compare with the stored field and raise CameraChanged only on a
            // real change.
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.UndistortZoom = value;
               return;
            }
            if (this.mCamera.UndistortZoom != value)
            {
               this.mCamera.UndistortZoom = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      ///  Korrigiert den Brennweiten-Wert, der im rmv2d Format gibt, reale Brennweite = rmv2d-Wert * Faktor.
      /// </summary>
      [DefaultValue(typeof(float),"1.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float FocalDistanceFactor
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.FocalDistanceFactor;
            }
            return this.mCamera.FocalDistanceFactor;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.FocalDistanceFactor = value;
               return;
            }
            if (this.mCamera.FocalDistanceFactor != value)
            {
               this.mCamera.FocalDistanceFactor = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Neigungswinkel.
      /// </summary>
      [DefaultValue(typeof(float),"0.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float TiltAngle
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.TiltAngle;
            }
            return this.mCamera.TiltAngle;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.TiltAngle = value;
               return;
            }
            if (this.mCamera.TiltAngle != value)
            {
               this.mCamera.TiltAngle = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Rotations-Winkel aus Crossrotation entspricht Winkel -RollAngle.
      /// </summary>
      [DefaultValue(typeof(float),"0.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float RollAngle
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.RollAngle;
            }
            return this.mCamera.RollAngle;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.RollAngle = value;
               return;
            }
            // Angles of 2π or more are stepped down by 2π until they fall below it. For example,
            // 7.0 becomes about 0.717 and 13.0 about 0.434.
            while (value >= 2.0 * Math.PI && !float.IsInfinity(value))
            {
               float lReduced = value - (float)(2.0 * Math.PI);
               value = (lReduced == value) ? (float)(value % (2.0 * Math.PI)) : lReduced;
            }
            // Negative angles are brought into range here: for example -0.5 becomes about 5.783.
            // A value too large for a step of 2π to change is reduced by the remainder; an
            // infinite or NaN value is stored unchanged.
            while (value < 0.0 && !float.IsInfinity(value))
            {
               float lRaised = value + (float)(2.0 * Math.PI);
               value = (lRaised == value) ? (float)(value % (2.0 * Math.PI)) : lRaised;
            }
            // The comparison is against the normalized angle. So setting 7.0 while about 0.717 is
            // stored raises no event.
            if (this.mCamera.RollAngle != value)
            {
               this.mCamera.RollAngle = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Schwenkwinkel.
      /// </summary>
      [DefaultValue(typeof(float),"0.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float PanAngle
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.PanAngle;
            }
            return this.mCamera.PanAngle;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.PanAngle = value;
               return;
            }
            if (this.mCamera.PanAngle != value)
            {
               this.mCamera.PanAngle = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Horizontaler zusätzlicher Versatz.
      /// </summary>
      [DefaultValue(typeof(float),"0.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float OffsetX
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.OffsetX;
            }
            return this.mCamera.OffsetX;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.OffsetX = value;
               return;
            }
            if (this.mCamera.OffsetX != value)
            {
               this.mCamera.OffsetX = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Vertikaler zusätzlicher Versatz.
      /// </summary>
      [DefaultValue(typeof(float),"0.0")]
      [System.ComponentModel.Category("Undistort")]
      [System.ComponentModel.Browsable(true)]
      public float OffsetY
      {
         get
         {
            if (MasterIntrinsic != null)
            {
               return MasterIntrinsic.OffsetY;
            }
            return this.mCamera.OffsetY;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.OffsetY = value;
               return;
            }
            if (this.mCamera.OffsetY != value)
            {
               this.mCamera.OffsetY = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      #endregion

      #region "IntirinsicEigenschaften (Editor)"
      /// <summary>
      /// Brennweite horizontal.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double F1
      {
         get
         {
            return this.Camera.F1;
         }
         set
         {
            // Unlike the Undistort properties, the getter reads through Camera. The setter follows
            // the same forward-or-compare pattern.
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.F1 = value;
               return;
            }
            if (this.mCamera.F1 != value)
            {
               this.mCamera.F1 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Brennweite vertikal.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double F2
      {
         get
         {
            return this.Camera.F2;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.F2 = value;
               return;
            }
            if (this.mCamera.F2 != value)
            {
               this.mCamera.F2 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Bildmittelpunkt horizontal.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double PX
      {
         get
         {
            return this.Camera.PX;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.PX = value;
               return;
            }
            if (this.mCamera.PX != value)
            {
               this.mCamera.PX = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Bildmittelpunkt vertikal.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double PY
      {
         get
         {
            return this.Camera.PY;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.PY = value;
               return;
            }
            if (this.mCamera.PY != value)
            {
               this.mCamera.PY = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Verzerrungsfaktor 1. Ordnung.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double K1
      {
         get
         {
            return this.Camera.K1;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.K1 = value;
               return;
            }
            if (this.mCamera.K1 != value)
            {
               this.mCamera.K1 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Verzerrungsfaktor 2. Ordnung.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double K2
      {
         get
         {
            return this.Camera.K2;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.K2 = value;
               return;
            }
            if (this.mCamera.K2 != value)
            {
               this.mCamera.K2 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Verzerrungsfaktor 3. Ordnung.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double K3
      {
         get
         {
            return this.Camera.K3;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.K3 = value;
               return;
            }
            if (this.mCamera.K3 != value)
            {
               this.mCamera.K3 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Verzerrungsfaktor 4. Ordnung.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double K4
      {
         get
         {
            return this.Camera.K4;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.K4 = value;
               return;
            }
            if (this.mCamera.K4 != value)
            {
               this.mCamera.K4 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Verzerrungsfaktor 5. Ordnung.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public double K5
      {
         get
         {
            return this.Camera.K5;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.K5 = value;
               return;
            }
            if (this.mCamera.K5 != value)
            {
               this.mCamera.K5 = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      /// <summary>
      /// Definierte Auflösung. Ist im Intrinsic-Format nicht vorhanden, daher 100 -> 100% des Originals.
      /// </summary>
      [Category("Camera")]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      [Browsable( true )]
      public Size Resolution
      {
         get
         {
            return this.Camera.Resolution;
         }
         set
         {
            if (MasterIntrinsic != null)
            {
               MasterIntrinsic.Resolution = value;
               return;
            }
            // Size equality compares Width and Height, so the event fires only when either one
            // differs.
            if (this.mCamera.Resolution != value)
            {
               this.mCamera.Resolution = value;
               if (Initialized && !DesignMode)
               {  // Camera wurde geändert
                  OnCameraChanged( EventArgs.Empty );
               }
            }
         }
      }
      #endregion
      
      #region "Helfer"
      /// <summary>
      /// Returns the current values rescaled to resolution. PX and PY scale by the width and height
      /// ratios, and F1 and F2 by FocalDistanceFactor times the ratio of image diagonals. For
      /// example, going from 1920x1080 with PX 960, PY 540, F1 1000 and factor 1 to 960x540 gives
      /// PX 480, PY 270 and F1 500. A current resolution of zero width or height gives infinite or
      /// NaN results.
      /// </summary>
      public CameraIntrinsic CameraIntrinsicFor(Size resolution)
      {
         CameraIntrinsic r = this.Camera;
         // Auflösung von IntrinsicOriginal korrigieren
         r.PX *= (resolution.Width / (double)r.Resolution.Width);
         // Height scales on its own, so a change of aspect ratio moves PX and PY by different
         // factors.
         r.PY *= (resolution.Height / (double)r.Resolution.Height);
         // Brennweite auf die Original-CamIntrinsic beziehen.
         // Im rmv2d-Format gibt Wert *FocalDistanceFactor die reale Brennweite durch
         double lFocalDistanceFactor = this.FocalDistanceFactor;
         // Korrektur da Brennweite vom Bild mit der Auflösung abhängt
         lFocalDistanceFactor *= System.Math.Sqrt((resolution.Width * resolution.Width + resolution.Height * resolution.Height) / (double)(r.Resolution.Width * r.Resolution.Width + r.Resolution.Height * r.Resolution.Height));

         // F1 and F2 get the same factor even when width and height scale differently. Going from
         // 1920x1080 to 1920x540 scales both by about 0.905.
         r.F1 *= lFocalDistanceFactor;
         r.F2 *= lFocalDistanceFactor;
         // Set last because the scaling above reads the old Resolution.
         r.Resolution = resolution;
         return r;
      }
      #endregion
   }
}
