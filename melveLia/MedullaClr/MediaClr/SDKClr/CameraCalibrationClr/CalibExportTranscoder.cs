using System;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.SDK.CameraCalibrationClr;

namespace melveLia.MedullaClr.MediaClr.SDKClr.CameraCalibrationClr
{
   /// <summary>
   /// Exports a clip: the engine's transcode process runs the source from CutIn to CutOut into
   /// the target at the quality of the profile. The camera and splitscreen mode are not used:
   /// the stand-in engine has no undistort operation. Begin, then NextFrame until it gives false, then Finish.
   /// </summary>
   public class CalibExportTranscoder : IDisposable
   {
      private readonly MediaSimpleTranscoderClr mTranscoder = new MediaSimpleTranscoderClr();
      private bool mFinished;

      public CalibExportTranscoder(CameraIntrinsic cam, Guid splitscreenMode, MediaTranscodeProfile profile)
      {
         mTranscoder.EncodeProfile = MediaTranscodeServiceComponent.EncodeProfileFrom(profile);
      }

      public string SourceFileName
      {
         get { return mTranscoder.SourceFileName; }
         set { mTranscoder.SourceFileName = value; }
      }

      public string TargetFileName
      {
         get { return mTranscoder.TargetFileName; }
         set { mTranscoder.TargetFileName = value; }
      }

      public TimeCode CutIn
      {
         get { return mTranscoder.CutIn; }
         set { mTranscoder.CutIn = value; }
      }

      public TimeCode CutOut
      {
         get { return mTranscoder.CutOut; }
         set { mTranscoder.CutOut = value; }
      }

      public bool Begin()
      {
         mFinished = false;
         return mTranscoder.Create() >= 0 && mTranscoder.Begin() >= 0;
      }

      /// <summary>
      /// False once the target is written (or the process failed).
      /// </summary>
      public bool NextFrame()
      {
         if (mFinished) return false;
         mFinished = mTranscoder.NextFrame() != 0;
         return !mFinished;
      }

      public float GetProgress()
      {
         long done, total;
         if (mTranscoder.GetProgress(out done, out total) < 0 || total <= 0) return 0f;
         return (float)done / total;
      }

      public void Finish()
      {
         mTranscoder.Finish();
      }

      public void Dispose()
      {
         mTranscoder.Dispose();
      }
   }
}
