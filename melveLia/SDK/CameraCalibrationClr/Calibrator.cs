using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using melveLia.Medulla.SDK;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.SDK.CameraCalibrationClr
{
   /// <summary>
   /// What the calibrator found in one frame: the grid's corners, row by row, and the outline
   /// that FrameCharacterComponent derives from them.
   /// </summary>
   public class CalibratorFrameCharacteristics
   {
      public TimeCode TC;
      public PointF[] Corners;
      public PointF[] ProjectionBoundPoints;
      /// <summary>
      /// The whole grid was found, so the frame counts for the calibration.
      /// </summary>
      public bool Ready;

      /// <summary>
      /// The rectangle around the corners; empty without corners.
      /// </summary>
      public RectangleF GridBounds
      {
         get
         {
            if (Corners == null || Corners.Length == 0)
            {
               return RectangleF.Empty;
            }
            float left = Corners.Min(p => p.X), top = Corners.Min(p => p.Y);
            return RectangleF.FromLTRB(left, top, Corners.Max(p => p.X), Corners.Max(p => p.Y));
         }
      }
   }

   public interface ICalibrator
   {
      void Config(int maxFrames, int columns, int rows, bool cornersRequired, float frameRate);
      void Clear();
      bool Analysis(ISuperVidFrame frame);
      int GoodFrameCount { get; }
      bool PerformIntrinsic(bool optimized);
      bool OptimizeGoodFrames();
      bool GetIntrinsic(out CameraIntrinsic intrinsic, out double totalAvgError);
      void GetAnalysisFrameCharacteristics(out CalibratorFrameCharacteristics[] frameChars);
      CalibratorFrameCharacteristics GetFrameCharacteristics(ISuperVidFrame frame);
   }

   /// <summary>
   /// Collects the frames in which the engine finds the calibration grid, then has the engine
   /// compute the camera intrinsic from their corners.
   /// </summary>
   public class Calibrator : ICalibrator
   {
      private readonly CameraCalibratorStandIn mNative = new CameraCalibratorStandIn();
      private readonly List<CalibratorFrameCharacteristics> mGoodFrames = new List<CalibratorFrameCharacteristics>();
      private int mMaxFrames = 100;
      private int mColumns = 12;
      private int mRows = 6;
      private bool mCornersRequired = true;
      private Size mSize;
      private double[] mViewErrors;
      private bool mHasIntrinsic;
      private CameraIntrinsic mIntrinsic = CameraIntrinsic.Zero;
      private double mTotalAvgError = 1.0;

      /// <summary>
      /// At most maxFrames good frames are kept, of a grid of columns x rows inner corners.
      /// </summary>
      public void Config(int maxFrames, int columns, int rows, bool cornersRequired, float frameRate)
      {
         mMaxFrames = maxFrames;
         mColumns = columns;
         mRows = rows;
         mCornersRequired = cornersRequired;
      }

      public void Clear()
      {
         mGoodFrames.Clear();
         mViewErrors = null;
         mHasIntrinsic = false;
      }

      public int GoodFrameCount
      {
         get { return mGoodFrames.Count; }
      }

      /// <summary>
      /// Keeps the frame's corners when the whole grid is found there; true if it was kept.
      /// </summary>
      public bool Analysis(ISuperVidFrame frame)
      {
         if (mGoodFrames.Count >= mMaxFrames)
         {
            return false;
         }
         CalibratorFrameCharacteristics fc = GetFrameCharacteristics(frame);
         if (fc == null || !fc.Ready)
         {
            return false;
         }
         mGoodFrames.Add(fc);
         mSize = frame.VideoFrameInf.Size;
         return true;
      }

      /// <summary>
      /// What the engine finds in the frame, or null when it finds no grid.
      /// </summary>
      public CalibratorFrameCharacteristics GetFrameCharacteristics(ISuperVidFrame frame)
      {
         PointF[] corners;
         using (Bitmap bitmap = frame.CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
         {
            corners = mNative.FindGridCorners(bitmap, mColumns, mRows);
         }
         if (corners == null)
         {
            return null;
         }
         CalibratorFrameCharacteristics fc = new CalibratorFrameCharacteristics();
         fc.TC = frame.VideoFrameInf.TimeCode;
         fc.Corners = corners;
         fc.Ready = !mCornersRequired || corners.Length == mColumns * mRows;
         return fc;
      }

      /// <summary>
      /// Computes the intrinsic from the good frames; optimized tells a second pass over the
      /// frames OptimizeGoodFrames kept.
      /// </summary>
      public bool PerformIntrinsic(bool optimized)
      {
         double[] camera, distortion;
         mHasIntrinsic = false;
         if (mGoodFrames.Count == 0
            || !mNative.Calibrate(mGoodFrames.Select(f => f.Corners).ToList(), mColumns, mRows, mSize, out camera, out distortion, out mViewErrors))
         {
            return false;
         }
         mIntrinsic = CameraIntrinsic.Zero;
         mIntrinsic.F1 = camera[0];
         mIntrinsic.F2 = camera[1];
         mIntrinsic.PX = camera[2];
         mIntrinsic.PY = camera[3];
         mIntrinsic.K1 = distortion[0];
         mIntrinsic.K2 = distortion[1];
         mIntrinsic.K3 = distortion[2];
         mIntrinsic.K4 = distortion[3];
         mIntrinsic.K5 = distortion[4];
         mIntrinsic.Resolution = mSize;
         mTotalAvgError = mViewErrors.Average();
         mHasIntrinsic = true;
         return true;
      }

      /// <summary>
      /// Drops the frames whose error is above the average of the last computation; false when
      /// there is none or no frame is left.
      /// </summary>
      public bool OptimizeGoodFrames()
      {
         if (mViewErrors == null || mViewErrors.Length != mGoodFrames.Count)
         {
            return false;
         }
         double avg = mViewErrors.Average();
         for (int i = mGoodFrames.Count; --i >= 0; )
         {
            if (mViewErrors[i] > avg)
            {
               mGoodFrames.RemoveAt(i);
            }
         }
         mViewErrors = null;
         return mGoodFrames.Count > 0;
      }

      public bool GetIntrinsic(out CameraIntrinsic intrinsic, out double totalAvgError)
      {
         intrinsic = mHasIntrinsic ? mIntrinsic : CameraIntrinsic.Zero;
         totalAvgError = mHasIntrinsic ? mTotalAvgError : 1.0;
         return mHasIntrinsic;
      }

      public void GetAnalysisFrameCharacteristics(out CalibratorFrameCharacteristics[] frameChars)
      {
         frameChars = mGoodFrames.ToArray();
      }
   }

   public static class Undistoration
   {
      /// <summary>
      /// The undistorted positions of the distorted pixel positions src, in pixels of the same
      /// camera.
      /// </summary>
      public static void UndistortPoints(CameraIntrinsic cam, PointF[] src, PointF[] dst)
      {
         CameraCalibratorStandIn.UndistortPoints(new double[] { cam.F1, cam.F2, cam.PX, cam.PY },
            new double[] { cam.K1, cam.K2, cam.K3, cam.K4, cam.K5 }, src, dst);
      }
   }

   /// <summary>
   /// The product's licence: held when the store has a valid one, or when the host program
   /// carries the licence for it (AlwaysLicensed).
   /// </summary>
   public static class CalibPA
   {
      public static bool AlwaysLicensed;
      public static bool LizBlocked;

      public static bool CheckLiz()
      {
         return AlwaysLicensed || (!LizBlocked && CalibLicenceStandIn.CheckLicence());
      }

      public static bool AddSerial(string serial)
      {
         return CalibLicenceStandIn.AddSerial(serial);
      }

      /// <summary>
      /// Registers this program with the licence store before a serial is set again.
      /// </summary>
      public static void AddCaller()
      {
      }
   }
}
