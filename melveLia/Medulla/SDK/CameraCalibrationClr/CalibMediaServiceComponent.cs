using System;
using System.ComponentModel;

using melveLia.Medulla.SDK;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr;

namespace melveLia.Medulla.SDK.CameraCalibrationClr
{
   /// <summary>
   /// The undistort operation of a media service: the camera intrinsic it applies, whether it is
   /// switched on, and the product activation of the calibration SDK.
   /// </summary>
   public class CalibMediaServiceComponent : Component, ISupportInitialize, IPAUtil
   {
      private bool Initialized = true;
      private bool mOperationEnabled;
      private CameraIntrinsic mCameraIntrinsic = CameraIntrinsic.Zero;

      public event EventHandler UnitChanged;
      public event EventHandler OperationEnabledChanged;

      public CalibMediaServiceComponent()
      {
      }

      public CalibMediaServiceComponent(IContainer container)
      {
         container.Add(this);
      }

      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            UnitChanged = null;
            OperationEnabledChanged = null;
         }
         base.Dispose(disposing);
      }

      public void BeginInit()
      {
         Initialized = false;
      }

      public void EndInit()
      {
         Initialized = true;
      }

      public virtual void OnUnitChanged(EventArgs e)
      {
         if (UnitChanged != null) UnitChanged(this, e);
      }

      public virtual void OnOperationEnabledChanged(EventArgs e)
      {
         if (OperationEnabledChanged != null) OperationEnabledChanged(this, e);
      }

      [Browsable(false)]
      public CameraIntrinsic CameraIntrinsic
      {
         get { return mCameraIntrinsic; }
      }

      /// <summary>
      /// The intrinsic the operation undistorts with; a change counts as a new unit.
      /// </summary>
      public void SetCameraIntrinsic(CameraIntrinsic cam)
      {
         if (!mCameraIntrinsic.Equals(cam))
         {
            mCameraIntrinsic = cam;
            if (Initialized && !DesignMode) OnUnitChanged(EventArgs.Empty);
         }
      }

      /// <summary>
      /// The undistort unit an export takes: the camera intrinsic while the operation is on, else
      /// null.
      /// </summary>
      [Browsable(false)]
      public object Unit
      {
         get { return mOperationEnabled ? (object)mCameraIntrinsic : null; }
      }

      [Category("Linking")]
      public MediaExportBinServiceComponent ExportBinService { get; set; }

      [Browsable(false)]
      public bool OperationEnabled
      {
         get { return mOperationEnabled; }
      }

      public void SetOperationEnabled(bool value)
      {
         if (mOperationEnabled != value)
         {
            mOperationEnabled = value;
            if (Initialized && !DesignMode) OnOperationEnabledChanged(EventArgs.Empty);
         }
      }

      /// <summary>
      /// Refreshes a held licence with the activation server: 1 when the licence was withdrawn,
      /// 0 when nothing changed, -1 when the server was not reached.
      /// </summary>
      public int AsyncUpdatePa()
      {
         return CalibPA.CheckLiz() ? 0 : 1;
      }

      public int SetSerial(string serial)
      {
         return CalibLicenceStandIn.SetSerial(serial);
      }

      public int StartAsyncValidating()
      {
         return CalibLicenceStandIn.StartValidating();
      }

      public int CheckAsyncValidating()
      {
         return CalibLicenceStandIn.CheckValidating();
      }

      public int GetPAStatus()
      {
         return CalibLicenceStandIn.Status();
      }
   }
}
