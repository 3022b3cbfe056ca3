using System;
using System.Drawing;
using System.Xml.Serialization;

namespace melveLia.SDK.CameraCalibrationClr
{
   /// <summary>
   /// Camera intrinsic of a lens: focal lengths (F1, F2) and principal point (PX, PY) in pixels of
   /// Resolution, the distortion coefficients K1..K5 (k1, k2, p1, p2, k3 of the lens model), and
   /// the undistort settings that the editor adds. A value type: an assignment copies it.
   /// </summary>
   [Serializable]
   public struct CameraIntrinsic
   {
      public string Text { get; set; }
      public double F1;
      public double F2;
      public double PX;
      public double PY;
      public double K1;
      public double K2;
      public double K3;
      public double K4;
      public double K5;
      public Size Resolution;
      public float UndistortZoom;
      public float FocalDistanceFactor;
      public float TiltAngle;
      public float RollAngle;
      public float PanAngle;
      public float OffsetX;
      public float OffsetY;

      /// <summary>
      /// No lens: no focal length and no distortion, a resolution of 100x100 (100% of the
      /// original), zoom and focal distance factor 1.
      /// </summary>
      public static CameraIntrinsic Zero
      {
         get
         {
            CameraIntrinsic r = new CameraIntrinsic();
            r.Text = "";
            r.Resolution = new Size(100, 100);
            r.UndistortZoom = 1f;
            r.FocalDistanceFactor = 1f;
            return r;
         }
      }

      /// <summary>
      /// Horizontal angle of view in radians, 2·atan(width / 2 / focal length); 0 without a focal
      /// length.
      /// </summary>
      [XmlIgnore]
      public double AngularAperture
      {
         get { return Aperture(F1 * FocalDistanceFactor); }
      }

      /// <summary>
      /// Horizontal angle of view of the undistorted image, which UndistortZoom narrows.
      /// </summary>
      [XmlIgnore]
      public double AngularApertureUndistort
      {
         get { return Aperture(F1 * FocalDistanceFactor * UndistortZoom); }
      }

      private double Aperture(double focal)
      {
         if (focal <= 0 || Resolution.Width <= 0)
         {
            return 0;
         }
         return 2.0 * Math.Atan(Resolution.Width / 2.0 / focal);
      }

      // The built-in lens profiles. Their measured values belong to the engine's data and are not
      // to be had here: each carries its name over the values of Zero.
      public static CameraIntrinsic GoProHero { get { return Preset("GoPro HD Hero"); } }
      public static CameraIntrinsic GoProHero2nc720 { get { return Preset("GoPro HD Hero2 720"); } }
      public static CameraIntrinsic GoProHero2nc960w { get { return Preset("GoPro HD Hero2 960 wide"); } }
      public static CameraIntrinsic GoProHero2nc1080w { get { return Preset("GoPro HD Hero2 1080 wide"); } }
      public static CameraIntrinsic GoProHero3ic720 { get { return Preset("GoPro Hero3 720"); } }
      public static CameraIntrinsic GoProHero3ic960 { get { return Preset("GoPro Hero3 960"); } }
      public static CameraIntrinsic GoProHero3ic1080 { get { return Preset("GoPro Hero3 1080"); } }
      public static CameraIntrinsic GoProHero3ic1440 { get { return Preset("GoPro Hero3 1440"); } }
      public static CameraIntrinsic GoProHero3ic27K { get { return Preset("GoPro Hero3 2.7K"); } }
      public static CameraIntrinsic GoProHero3ic27KCin { get { return Preset("GoPro Hero3 2.7K Cinema"); } }
      public static CameraIntrinsic GoProHero3ic4K { get { return Preset("GoPro Hero3 4K"); } }
      public static CameraIntrinsic GoProHero3ic4KCin { get { return Preset("GoPro Hero3 4K Cinema"); } }
      public static CameraIntrinsic GoProHero3nc960w { get { return Preset("GoPro Hero3 960 wide"); } }
      public static CameraIntrinsic GoProHero3nc1080w { get { return Preset("GoPro Hero3 1080 wide"); } }
      public static CameraIntrinsic CamOne { get { return Preset("CamOne"); } }
      public static CameraIntrinsic CanonXHA1 { get { return Preset("Canon XH A1"); } }
      public static CameraIntrinsic PanasonicLumixDMCT27 { get { return Preset("Panasonic Lumix DMC-T27"); } }
      public static CameraIntrinsic SamsungGalaxyS2 { get { return Preset("Samsung Galaxy S2"); } }
      public static CameraIntrinsic SamsungGalaxyS3 { get { return Preset("Samsung Galaxy S3"); } }
      public static CameraIntrinsic ContourHDMod1300 { get { return Preset("Contour HD 1300"); } }
      public static CameraIntrinsic OlympusEPL3 { get { return Preset("Olympus E-PL3"); } }
      public static CameraIntrinsic RolleiBulletHD { get { return Preset("Rollei Bullet HD"); } }

      private static CameraIntrinsic Preset(string text)
      {
         CameraIntrinsic r = Zero;
         r.Text = text;
         return r;
      }
   }
}
