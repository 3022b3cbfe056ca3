/*
 * Exports one calibration clip through a CalibExportTranscoder built from the transcode profile,
 * camera intrinsics and split-screen mode. BeginExport copies the clip's file name, target name
 * and cut range onto the transcoder, shortens the range in tryout mode, prepares the target folder
 * and starts the transcoder. NextFrame, GetProgress and FinishExport then simply pass through to
 * it, so they rely on BeginExport having succeeded first.
 */
using System;
using System.IO;

using melveLia;
using melveLia.SDK;
using melveLia.Calib;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.SDKClr;
using melveLia.MedullaClr.MediaClr.SDKClr.CameraCalibrationClr;
using melveLia.MedullaClr.MediaClr.SDKClr.MotionStabilizerClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace AppRibbonUndistort
{
    public class UndistortExportClipItem : melveLia.Calib.ExportClipItem
    {
        private CalibExportTranscoder mTranscoder = null;

        public UndistortExportClipItem(melveLia.MedullaClr.MediaClr.Service.MediaTranscodeProfile profile, melveLia.SDK.CameraCalibrationClr.CameraIntrinsic cam, Guid splitscreenMode, bool tryoutMode)
        {
            mTranscoder = new CalibExportTranscoder(cam, splitscreenMode, profile);
            TryoutMode = tryoutMode;
        }

        /// <summary>
        /// When set, BeginExport caps the exported range at two Time units after the cut-in.
        /// </summary>
        bool TryoutMode;

        public override void Dispose()
        {
            if (mTranscoder != null)
            {
                mTranscoder.Dispose();
            }
        }

        public override void BeginExport()
        {

            mTranscoder.SourceFileName = Clip.FileName;
            mTranscoder.TargetFileName = TargetFileName;
            mTranscoder.CutIn = Clip.CutInTimeCode;
            mTranscoder.CutOut = Clip.CutOutTimeCode;

            if (TryoutMode)
            {
                // Only ranges longer than 2.0 are trimmed; CutOut becomes CutIn plus 2 × Scale
                // ticks, e.g. Scale 25 and a CutIn value of 100 give a CutOut value of 150.
                if (mTranscoder.CutOut.Time - mTranscoder.CutIn.Time > 2.0)
                {
                    TimeCode at = mTranscoder.CutIn;
                    at.Value = at.Value + (at.Scale * 2);
                    mTranscoder.CutOut = at;
                }
            }


            // The target folder is created if it is missing so the transcoder can write the file.
            string dir = Path.GetDirectoryName(mTranscoder.TargetFileName);
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }

            // falls file schon vorhanden ist, muss diese gelöscht werden
            // sonst kann es passieren, dass am Ende des Exports die vorhandene kürzere Datei noch 
            // mit den langen, neuen Daten überballert wird. 
            File.Delete(mTranscoder.TargetFileName);
            bool bBegin = mTranscoder.Begin();
            // A failed start is reported as an exception whose localized message ends with the
            // target path on its own line.
            if (!bBegin)
            {
                string strErrorMessage = Localize.Txt_Dialog_ExportFailed_55777839211C4A6F97ACF309B46699F2;
                strErrorMessage += "\n" + TargetFileName;
                throw new Exception(strErrorMessage);
            }
        }

        public override void FinishExport()
        {
            mTranscoder.Finish();
        }

        public override bool NextFrame()
        {
            return mTranscoder.NextFrame();
        }

        public override float GetProgress()
        {
            return mTranscoder.GetProgress();
        }
    }
}
