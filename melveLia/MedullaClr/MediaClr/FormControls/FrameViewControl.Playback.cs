/*
 * Runs video playback for a frame viewer, along with its keyboard, MIDI, settings and timer
 * handlers. StartPlayThread anchors a playback clock with UpdatePlaybackTime and starts a render
 * thread. That thread decodes frames ahead of the clock into PlayFrames, and a trigger thread is
 * started once the first frame is buffered or about a second has passed. Both threads share
 * PlayFrames, DelPlayFrames and the clock fields, and every list access is guarded by the CS lock.
 * GetCurrentPlaybackTimeCode extrapolates the current timecode from the anchor, and StopPlayThread
 * reverses the start: it clears Playing, joins both threads, releases the media and frees every
 * buffered frame.
 */
#pragma warning disable CS0108
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pSystemClr.ContainerClr;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    #region FrameViewControl
    /// <summary>
    /// FrameControl darts einen Bildschirm-Viewer für ein vidMedia dar.
    /// Darunter können die Editoren (Edities of ManipulateEditor) platziert werden, welche überlagert dargestellt werden.
    /// Inerhalb der Editoren (Edities of ManipulateEditor) kann dann in das vidMedia manipuliert werden.
    /// </summary>
    public partial class FrameViewControl : UserControl, ISupportInitialize, IAppKeyCodeHandler
    {
        #region Playback (Render) Thread

        /// <summary>
        /// Keeps a predicted timecode, CalcPtc, that runs ahead of the real-time clock. Each pass
        /// it resyncs when the prediction drifts, decodes a frame for CalcPtc unless a close one is
        /// already buffered, and appends it to PlayFrames. It then advances CalcPtc by the integer
        /// part of mPlaybackFrameStep, disposes frames queued in DelPlayFrames, and retunes the
        /// step about every 0.1 s.
        /// </summary>
        private void PlaybackRenderThreadFunc() // PlayThread Worker
        {
            // The decoder is created once per thread run from ThreadMedia and is released after
            // the loop ends.
            ComObject DecoderCOM = MedullaMedia.GetVidCpuFrameDecoderFromMedia(ThreadMedia);

            // Frames are moved here under the lock so that disposing them happens outside the
            // lock.
            System.Collections.Generic.List<PlayFrame> FToDelFrames = new System.Collections.Generic.List<PlayFrame>();

            // StatFrameCount counts decoded frames so that the first one can seed the render-time
            // average.
            int StatFrameCount = 0;
            int NoNewIFrameEventCount = 0;
            // GcCol is a countdown decremented per decode pass. A forced collection runs when it
            // drops below 0 (first after 11 decodes), or at 2 or less while the buffer is full,
            // and it is then reset to 20.
            int GcCol = 10;
            // TCollectF is the system time of the last frame-step recalculation.
            double TCollectF = SystemTime;

            // LastGoodTc is the last timecode handled, so the same timecode is not rendered twice
            // in a row. Disabled means none has been handled yet.
            TimeCode LastGoodTc = TimeCode.Disabled;

            TimeCode CalcPtc = GetCurrentPlaybackTimeCode();

            // Seconds per frame at the reduced rate, captured once when the thread starts.
            double IFrameTime = PlaybackFrameTime;

            while (Playing)
            {
                TimeCode StartTC = PlaybackStartTimeCode;
                TimeCode EndTC = PlaybackLastTimeCode;

                // The tolerance below is at least 1 second and grows with faster speeds; at speed
                // 4 the prediction may lag by up to 4 s.
                double PbSpeedFactor = MediaPlayback == null ? 1.0 : MediaPlayback.PlaybackSpeed;
                double MaxSpeedFactor = Math.Max(1.0, PbSpeedFactor);

                TimeCode CurrTC = GetCurrentPlaybackTimeCode(); // Real-Time

                // Both timecodes go through the same rounding so that they are compared on equal
                // terms.
                RoundPlaybackTC(ref CurrTC);
                RoundPlaybackTC(ref CalcPtc);

                if (IFrameTime < 1)
                {

                    // IXX is how far the real clock is ahead of the prediction, in seconds. For
                    // example, real 10.0 s and predicted 8.5 s at speed 1 give 1.5 > 1, which
                    // forces a resync. A resync also happens when the prediction leads by
                    // MaxForecastTime or more, or runs past EndTC.
                    double IXX = CurrTC.Time - CalcPtc.Time;
                    if (
                          IXX > 1 * MaxSpeedFactor ||
                             IXX <= -MaxForecastTime || CalcPtc > EndTC
                             )
                    {
                        if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.SyncRender) == VerboseFlagsType.SyncRender)
                            Medulla.VerboseWriteLine(@"PlaybackRenderThreadFunc: Sync with Playtimer PlayTC:" + MedullaMedia.SmpteTimeCodeTextFrom(CalcPtc) + " RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(CurrTC));

                        // Re-anchors the clock on the media's current timecode, then jumps the
                        // prediction to the real-time position.
                        UpdatePlaybackTime();
                        CurrTC = GetCurrentPlaybackTimeCode();

                        CalcPtc = CurrTC;
                        RoundPlaybackTC(ref CalcPtc);
                    }

                }

                // This check runs even when IFrameTime is 1 s or more, so a prediction past the
                // end is always re-anchored.
                if (CalcPtc > EndTC)
                {
                    // Wenn der aktuelle Frame größer als der letzte ist -> neu synchronisieren
                    // (Sich selber synchronisieren)
                    UpdatePlaybackTime();
                    CalcPtc = GetCurrentPlaybackTimeCode();

                }
                int PLFCNT = PlayFrames.Count;
                // An empty buffer forgets LastGoodTc, so the frame at the current time is decoded
                // even if it matches the last one. The prediction then restarts at real time.
                if (PLFCNT == 0)
                {
                    LastGoodTc = TimeCode.Disabled;
                    CalcPtc = GetCurrentPlaybackTimeCode();
                    if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.SyncRender) == VerboseFlagsType.SyncRender)
                        Medulla.VerboseWriteLine(@"PlaybackRenderThreadFunc Empty-List sync at:" + MedullaMedia.SmpteTimeCodeTextFrom(CalcPtc));

                }
                // Clamped so the decoder is never asked for a time beyond the last timecode.
                if (CalcPtc > EndTC)
                    CalcPtc = EndTC;
                RoundPlaybackTC(ref CalcPtc);
                if (PLFCNT < 2)
                    NoNewIFrameEventCount = 0;
                else
                    NoNewIFrameEventCount++;
                // Buffer full: nothing is decoded and CalcPtc is not advanced this pass. The
                // thread collects garbage or sleeps 10 ms and retries.
                if (PLFCNT > MaxPlayFrameCount)
                {
                    if (GcCol <= 2)
                    {
                        GC.Collect();
                        GcCol = 20;
                    }
                    else
                    {
                        Thread.Sleep(10);
                    }

                }
                else
                {
                    // When CalcPtc stays clamped at EndTC it equals LastGoodTc, so it is not
                    // decoded again.
                    if (TimeCode.IsDisabledOrInvalid(LastGoodTc) || LastGoodTc != CalcPtc)
                    {
                        // Target position in seconds, passed to the decoder.
                        double fFmsng = CalcPtc.Time;

                        // Despite its name, true means a buffered frame already lies near the
                        // target and no decode is needed.
                        bool NewPlayFrameRequired = false;
                        // CS is copied to a local so that Enter and Exit use the same object. The
                        // ref flag ensures Exit runs only if the lock was actually taken.
                        object CSLocal = CS; // pro render_thead
                        bool CSLbool = false;
                        try
                        {
                            Monitor.Enter(CSLocal, ref CSLbool);
                            int i = PlayFrames.Count;
                            // Searches from the newest frame backwards.
                            for (--i; i >= 0; i--)
                            {
                                // The window is half a frame interval scaled by speed. At 1/30 s
                                // and speed 1 that is about ±0.0167 s.
                                if (Math.Abs(PlayFrames[i].Time - fFmsng) < IFrameTime * PbSpeedFactor / 2)
                                {
                                    NewPlayFrameRequired = true;
                                    break;
                                }
                            }
                        }
                        finally
                        {
                            if (CSLbool) Monitor.Exit(CSLocal);
                        }

                        if (!NewPlayFrameRequired)
                        {
                            // Neue ermitteln:
                            double TimeStart = SystemTime;
                            ComObject IVidFrame = null;
                            // BGR by default. BGRA is requested only when there is no MediaDisplay
                            // and field-1 deinterlacing is selected.
                            Guid SuitedPixelFormat = MediaParam.MediaFormat_BGR_UNIT8;
                            if (MediaDisplay == null && DisplayFieldType == MedullaMedia.DeinterlaceModeType.Field1)
                            {
                                SuitedPixelFormat = MediaParam.MediaFormat_BGRA_UNIT8;
                            }
                            try
                            {
                                // Decodes at a size fitted to the display instead of full size.
                                if (UseDisplaySizeAtPlaybackEnabled)
                                {
                                    // Check if half frame size is required:
                                    bool HalfFrame = true;
                                    double ExtraScale0 = 1;
                                    double ExtraScale1 = 1;
                                    if (ReducePlaybackFrameSizeAtLowSpeedEnabled)
                                    {
                                        // The value here is the frame step, the number of frames
                                        // advanced per pass.
                                        double fps = mPlaybackFrameStep;

                                        // The slower of the average display time and the average
                                        // render time (normalised by the previous ExtraScale1),
                                        // capped at 0.5 s.
                                        double PdRt2 = Math.Min(0.5, Math.Max(PlaybackAvgDisplayFrameTime, PlaybackAvgRenderFrameTime / PlaybackExtraScale1));
                                        // d is how many frame intervals one frame takes, with a
                                        // minimum of 1. For example, 0.05 s at 1/30 s gives 0.1 +
                                        // 1.5 = 1.6.
                                        double d = Math.Max(1, 0.1 + PdRt2 / PlaybackFrameTime);

                                        if (PbSpeedFactor < 1)
                                        {
                                            d *= PbSpeedFactor;
                                        }

                                        ExtraScale0 /= d;

                                        // With d 1.6 and step 2, the scale is 1/1.6/√2 ≈ 0.442,
                                        // which is then clamped to [0.2, 1].
                                        ExtraScale0 /= Math.Sqrt(fps);
                                        ExtraScale0 = Math.Min(1.0, ExtraScale0);
                                        ExtraScale0 = Math.Max(0.2, ExtraScale0);

                                        double MixPrz = 0.1;
                                        // Blends the new scale with the previous one in log space,
                                        // weighting the old value 90%. From 1.0 and 0.442 this
                                        // gives exp(0.1·ln 0.442) ≈ 0.922, so the size drifts
                                        // slowly instead of jumping.
                                        ExtraScale0 = Math.Exp(Math.Log(PlaybackExtraScale0) * (1.0 - MixPrz) + Math.Log(ExtraScale0) * MixPrz);

                                        // Änderung der Größe minimieren um Bounce zu mindern
                                        ExtraScale1 = PlaybackExtraScale0;
                                        // Rounds up to a multiple of 1/16. For example, 0.922
                                        // becomes 15/16 = 0.9375, so small changes do not alter
                                        // the decode size.
                                        ExtraScale1 = Math.Ceiling(ExtraScale1 * 16) / 16.0;
                                        ExtraScale1 = Math.Max(0.1, ExtraScale1);

                                        PlaybackExtraScale0 = ExtraScale0;
                                        PlaybackExtraScale1 = ExtraScale1;
                                    }
                                    if (DisplayFieldType == MedullaMedia.DeinterlaceModeType.None && PlaybackVideoInfo.Interlaced) HalfFrame = false;

                                    // Neuer an Max-Display angepasster SuperFrame
                                    System.Drawing.Size DRSize = GetOptimalDisplayFrameSize(PlaybackVideoInfo, ExtraScale1, HalfFrame);
                                    IVidFrame = MedullaMedia.GetVideoFrameFormDecoder(DecoderCOM, fFmsng, SuitedPixelFormat, MediaParam.MediaPurpose_Playback, DRSize, S3DEyeMask);
                                    // Records the size actually decoded at.
                                    PlaybackRenderSize = DRSize;
                                }
                                else
                                {
                                    IVidFrame = MedullaMedia.GetVideoFrameFormDecoder(DecoderCOM, fFmsng, SuitedPixelFormat, MediaParam.MediaPurpose_Playback, S3DEyeMask);
                                }

                                MedullaMedia.TryLockUnlockFrame(IVidFrame);

                                // Multi-Mode Editor-Paint
                                if (PaintEditorsOnPlayback)
                                {
                                    // Editors are given the frame's own timecode before they paint
                                    // onto it.
                                    if (MediaRenderTimeProperty != null)
                                        MediaRenderTimeProperty.MediaTimeCode = CalcPtc;

                                    // The frame is wrapped, turned into a bitmap and painted by
                                    // the editors. The bitmap and graphics are disposed as soon as
                                    // EditorPaint returns.
                                    using (SuperDisplayVidFrame PaintedSuperVidFrame = new SuperDisplayVidFrame(IVidFrame))
                                        using (Bitmap PaintedBitmap = ((ISuperVidFrame)PaintedSuperVidFrame).CreateBitmap(MedullaMedia.DeinterlaceModeType.None))
                                            using (Graphics Gfx = Graphics.FromImage(PaintedBitmap))
                                                EditorPaint(new SmartGraphics(Gfx));
                                }

                                // Only reached when decoding and painting did not throw.
                                GcCol--;
                            }
                            catch (Exception e)
                            {
                                // Decode errors are only logged. If the frame was obtained before
                                // the error it is still buffered below; otherwise nothing is
                                // added. Either way, LastGoodTc marks this timecode as handled.
                                Medulla.VerboseException(e);
                            }



                            if (IVidFrame != null)
                            {
                                // TimeStart is reused as the elapsed decode time in seconds.
                                TimeStart = SystemTime - TimeStart;
                                if (StatFrameCount == 0) PlaybackAvgRenderFrameTime = TimeStart;
                                else
                                    PlaybackAvgRenderFrameTime = (PlaybackAvgRenderFrameTime * 15 + TimeStart) / 16;
                                StatFrameCount++;

                                if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.FrameRendered) == VerboseFlagsType.FrameRendered)
                                    Medulla.VerboseWriteLine(@"PlaybackRenderThreadFunc New Rendered Frame:" + MedullaMedia.SmpteTimeCodeTextFrom(CalcPtc) + @" ElapsedTime:" + Math.Round(TimeStart, 5).ToString() + " RealTC:" + MedullaMedia.SmpteTimeCodeTextFrom(CurrTC));

                                // From here the PlayFrame holds the decoded frame, and disposing
                                // the PlayFrame releases it.
                                PlayFrame NewStore = new PlayFrame(CalcPtc, IVidFrame);
                                CSLocal = CS; // pro render_thead
                                CSLbool = false;
                                try
                                {
                                    Monitor.Enter(CSLocal, ref CSLbool);
                                    PlayFrames.Add(NewStore);
                                }
                                finally
                                {
                                    if (CSLbool) Monitor.Exit(CSLocal);
                                }
                            }
                        }
                        // Set even when no decode was needed or the decode failed.
                        LastGoodTc = CalcPtc;
                    }

                    // Advances by the integer part of the step, so a step of 2.7 moves 2 frames.
                    // The step is at least 1.01, so this is at least one frame.
                    CalcPtc.Value += CalcPtc.Step * (int)mPlaybackFrameStep;
                    if (PbSpeedFactor > 1)
                    {
                        // Above speed 1, the remainder of Value modulo Step×speed is added. For
                        // example, with Step 1000, speed 2 and Value 5000, this adds 1000 and
                        // gives 6000.
                        CalcPtc.Value += CalcPtc.Value % (long)(CalcPtc.Step * PbSpeedFactor);
                    }
                }
                // Verwaiste Frames zu löschen, löschen
                if (DelPlayFrames.Count > 0)
                {
                    // Takes every pending frame under the lock and records how many there were.
                    object CSLocal = CS; // pro render_thead
                    bool CSLbool = false;
                    try
                    {
                        Monitor.Enter(CSLocal, ref CSLbool);
                        PlaybackDeleteUnusedFrameCount = DelPlayFrames.Count;
                        FToDelFrames.AddRange(DelPlayFrames);

                        DelPlayFrames.Clear();
                    }
                    finally
                    {
                        if (CSLbool) Monitor.Exit(CSLocal);
                    }
                }
                // Disposal happens outside the lock so the other thread is not held up.
                foreach (PlayFrame Frm in FToDelFrames)
                {
                    Frm.Dispose();
                }

                FToDelFrames.Clear();
                if (GcCol < 0)
                {
                    GC.Collect();
                    GcCol = 20;
                }

                // FPS Zeitberechnung
                if (SystemTime - TCollectF > 0.1 && StatFrameCount > 0)
                {
                    int PLC = PlayFrames.Count;
                    // Half the buffer cap: 4 for a cap of 8, 1 for a cap of 2.
                    int PMaxPC = MaxPlayFrameCount / 2;

                    float PfPn = mPlaybackFrameStep;
                    // Tatsächliche Render-Zeiten als Entscheidungsgrundlage
                    double AvgRenderTime = Math.Min(0.5, Math.Max(PlaybackAvgDisplayFrameTime, PlaybackAvgRenderFrameTime));

                    // Frame intervals needed per frame times speed, plus 0.1. For example, 0.05 s
                    // at 1/30 s and speed 1 gives 1.6.
                    double newPfPn = 0.1 + AvgRenderTime / PlaybackFrameTime * PbSpeedFactor;

                    // spezial: erhöhung des bildabstandes bei Pufferung aus 0
                    if (PMaxPC > 3 && PLC <= 3)
                        newPfPn += 0.85;

                    // Smooths with 3/4 weight on the old step. For example, old 1.01 and new 2.45
                    // give (3.03 + 2.45)/4 = 1.37.
                    mPlaybackFrameStep = (3 * PfPn + (float)newPfPn) / 4;

                    // Clamped to [1.01, 16].
                    mPlaybackFrameStep = Math.Max(1.01f, mPlaybackFrameStep);
                    mPlaybackFrameStep = Math.Min(16, mPlaybackFrameStep);

                    if (Medulla.Verbose && (VerboseFlags & VerboseFlagsType.PlaybackFrameStep) == VerboseFlagsType.PlaybackFrameStep)
                        Medulla.VerboseWriteLine(string.Format("PlaybackRenderThreadFunc ReCalc PlaybackFrameStep {0:0.0} -> {1:0.0} ({2:0.000}) AvgDisplay:{3:0.000}s AvgRender:{4:0.000}s F:{5}", PfPn, mPlaybackFrameStep, newPfPn, PlaybackAvgDisplayFrameTime, PlaybackAvgRenderFrameTime, PLC));

                    TCollectF = SystemTime;
                }
            }

            if (DecoderCOM != null)
                DecoderCOM.Release();
        }

        #endregion

        #region Playback (Trigger) Thread
        /// <summary>
        /// An exception in the trigger thread clears Playing, which also ends the render loop.
        /// </summary>
        private void PlaybackTriggerThreadCallFunc()
        {
            try
            {
                PlaybackTriggerThreadFunc();
            }
            catch (Exception e)
            {
                Playing = false;
                Medulla.VerboseException(e);
            }
        }
        #endregion

        #region Playback (Render) Thread
        /// <summary>
        /// An exception in the render thread is only logged; Playing is left unchanged.
        /// </summary>
        private void PlaybackRenderThreadCallFunc()
        {
            try
            {
                PlaybackRenderThreadFunc();
            }
            catch (Exception e)
            {
                Medulla.VerboseException(e);

            }
        }
        /// <summary>
        /// Puts the frame step and both time averages back to their starting values.
        /// </summary>
        private void ResetPlaybackParams()
        {
            mPlaybackFrameStep = 1;
            PlaybackAvgRenderFrameTime = 0;
            PlaybackAvgDisplayFrameTime = 0;
        }

        /// <summary>
        /// Playing is cleared first so both loops exit. Each join waits at most 1 s, and the thread
        /// reference is dropped even if the thread is still running. ThreadMedia is released only
        /// after the joins.
        /// </summary>
        private void StopPlayThread()
        {
            Playing = false;
            if (PlaybackTriggerThread != null)
            {
                if (PlaybackTriggerThread.IsAlive)
                    PlaybackTriggerThread.Join(1000);
                PlaybackTriggerThread = null;
            }


            if (PlaybackThread != null)
            {
                if (PlaybackThread.IsAlive)
                    PlaybackThread.Join(1000);
                PlaybackThread = null;
            }

            if (ThreadMedia != null)
            {
                ThreadMedia.Release();
                ThreadMedia = null;
            }

            if (PlaybackDisplayPFrame != null)
            {
                PlaybackDisplayPFrame.Dispose();
                PlaybackDisplayPFrame = null;
            }


            // Frees all buffered and pending frames under the lock.
            ClearPlayFrames();

            // Periodic refresh resumes once playback has stopped.
            refreshTimer.Start();  // normal wieder einschalten

        }
        /// <summary>
        /// A pass stops the normal refresh and creates any missing threads. It starts them only
        /// when neither thread is running: the render thread first, then the trigger thread once a
        /// frame is buffered.
        /// </summary>
        private void StartPlayThread()
        {
            refreshTimer.Stop();  // während DirectPlay, normalen Refresh stoppen
            ResetPlayingDisplayFrameState();


            Playing = true;

            PlaybackPredDisplayFrameTime = SystemTime;
            PlaybackCurrDisplayFrameTime = SystemTime;
            PlaybackExtraScale0 = 1;
            PlaybackExtraScale1 = 1;


            // Finished threads cannot be restarted, so their references are dropped and new
            // threads are created.
            if (PlaybackTriggerThread != null && !PlaybackTriggerThread.IsAlive) PlaybackTriggerThread = null;
            if (PlaybackThread != null && !PlaybackThread.IsAlive) PlaybackThread = null;
            if (PlaybackTriggerThread == null)
            {
                PlaybackTriggerThread = new Thread(PlaybackTriggerThreadCallFunc);
                PlaybackTriggerThread.IsBackground = true;
                PlaybackTriggerThread.Priority = ThreadPriority.Highest;
            }

            if (PlaybackThread == null)
            {
                PlaybackThread = new Thread(PlaybackRenderThreadCallFunc);
                PlaybackThread.IsBackground = true;
                PlaybackThread.Priority = ThreadPriority.AboveNormal;

                // A media reference for the render thread is taken only when a new render thread
                // is created, and StopPlayThread releases it.
                ThreadMedia = ComObject.FromIUnknown(Media.Media, typeof(IMedia).GUID);
            }


            if (PlaybackThread != null)
            {
                PlaybackVideoInfo = Media.VideoStreamInf;
                PlaybackIsRealtime = true;

                // The still-frame bitmaps are dropped while playing.
                FrameBitmap = null;
                DisplayFrame = null;   // high-CPU-cost

                if (!PlaybackThread.IsAlive && !PlaybackTriggerThread.IsAlive)
                {
                    // Anchors the clock before the first decode.
                    UpdatePlaybackTime();
                    PlaybackThread.Start();

                    // Waits up to 20 × 50 ms ≈ 1 s for the first buffered frame, checking the list
                    // under CS.
                    int i = 20;
                    while (--i >= 0)
                    {
                        lock (CS)
                        {
                            if (PlayFrames.Count > 0) break;
                        }
                        Thread.Sleep(50);
                    }
                    // Re-anchors after the wait so the clock starts from the moment the trigger
                    // thread starts.
                    UpdatePlaybackTime();


                    PlaybackTriggerThread.Start();
                }
            }

        }



        /// <summary>
        /// Starts playback only when media is loaded, FrameToBitmap, DrawBitmap and GetFrame are
        /// all null, and there is more than one processor.
        /// </summary>
        private void StartPlayThreadIfGood()
        {
            if (Media != null && Media.Media != null && FrameToBitmap == null && DrawBitmap == null && GetFrame == null && Environment.ProcessorCount > 1)
            {
                VideoStreamInfo viStI = Media.VideoStreamInf;
                // At least three 4-byte-per-pixel frames must fit in 256 MiB. For example,
                // 1920×1080×4 = 8,294,400 bytes fits 32 times.
                long MutiDisplayCacheBytes = 256 * 1024 * 1024;
                long SingleFrameBytes = viStI.Size.Width * viStI.Size.Height * 4;
                if ((int)(MutiDisplayCacheBytes / SingleFrameBytes) > 2) StartPlayThread();
            }
        }

        #endregion

        #region Playback Help-Functions
        /// <summary>
        /// Both lists are disposed and emptied under CS.
        /// </summary>
        private void ClearPlayFrames()
        {
            lock (CS)
            {
                foreach (PlayFrame p in PlayFrames) p.Dispose();
                PlayFrames.Clear();
                foreach (PlayFrame p in DelPlayFrames) p.Dispose();
                DelPlayFrames.Clear();
            }
        }


        /// <summary>
        /// Anchors the clock on the media's current timecode and system time. It lowers the frame
        /// rate to the target rate or below by multiplying its denominator, and sets the frame time
        /// and buffer cap. All of this runs under CS.
        /// </summary>
        private void UpdatePlaybackTime()
        {
            lock (CS)
            {
                // Nehme für fFms kompatible Abspielrate:

                double OptTargetFps = UseHighPlaybackRateEnabled ? 60 : 30;
                double PlaybackSpeed = (MediaPlayback == null) ? 1 : MediaPlayback.PlaybackSpeed;

                PlaybackTimeCode = MediaProperty.MediaTimeCode;
                PlaybackSysTime = SystemTime;
                PlaybackRate = MediaProperty.FrameRate;

                // Slower speeds raise the target. For example, speed 0.5 with a target of 30 gives
                // 60.
                if (PlaybackSpeed < 1)
                {
                    OptTargetFps /= PlaybackSpeed;
                }

                // The first multiplier is ceil(rate/target), and it grows by one each iteration.
                // For example, 59.94 with target 30 gives x = 2 and a rate of 29.97; 100 with
                // target 30 gives x = 4 and a rate of 25.
                int x = (int)Math.Ceiling(PlaybackRate.Rate / OptTargetFps);
                while (PlaybackRate.Rate > OptTargetFps)
                {
                    PlaybackTimeCode = MediaProperty.MediaTimeCode;

                    PlaybackRate.Den = PlaybackRate.Den * (x++);
                };
                // The anchor is floored to a frame of the reduced rate.
                PlaybackTimeCode = TimeCode.FloorFrame(PlaybackTimeCode, PlaybackRate);
                // Moving the anchor back by IRate seconds makes extrapolated times run that much
                // ahead.
                PlaybackSysTime -= PlaybackRate.IRate;// die Hälfte reicht hier nicht ganz... fFms+1

                PlaybackRateTime = PlaybackRate.Rate;
                PlaybackFrameTime = (double)1 / PlaybackRateTime;

                // Caps the buffer at 2 frames for low latency, otherwise at 8.
                MaxPlayFrameCount = UseNonePlaybackLatency ? 2 : 8;
            }
        }

        /// <summary>
        /// Sets the anchor directly, without rate reduction or locking.
        /// </summary>
        private void UpdatePlaybackTimeTo(TimeCode tc)
        {
            PlaybackTimeCode = tc;
            PlaybackSysTime = SystemTime;
        }


        /// <summary>
        /// Elapsed seconds × rate × speed, truncated, gives the frames since the anchor. Above
        /// speed 1 the count is rounded down to a multiple of the integer speed. For example, 1.0 s
        /// at 29.97 and speed 4 gives 119, then 116.
        /// </summary>
        private TimeCode GetCurrentPlaybackTimeCode()
        {
            double Zeitdiffernz = SystemTime - PlaybackSysTime;
            double PbSpeedFactor = MediaPlayback == null ? 1 : MediaPlayback.PlaybackSpeed;
            long AddiCount = (long)((Zeitdiffernz * PlaybackRateTime) * PbSpeedFactor);

            if (PbSpeedFactor > 1)
            {
                AddiCount -= AddiCount % (int)PbSpeedFactor;
            }

            // Adds the frame count in Step units to the anchor value, keeping its step and scale.
            return new TimeCode((AddiCount * PlaybackTimeCode.Step) + PlaybackTimeCode.Value, PlaybackTimeCode.Step, PlaybackTimeCode.Scale);
        }

        private string PlaybackSmpteTimeCodeTextFromTime(double tm)
        {
            // Builds a timecode from seconds. For example, 2.5 s at 30000/1001 gives value 75000,
            // step 1001 and scale 30000.
            return MedullaMedia.SmpteTimeCodeTextFrom(new TimeCode((long)(tm * PlaybackRate.Num), PlaybackRate.Den, PlaybackRate.Num));
        }

        private string PlaybackSmpteTimeCodeTextFromTime(TimeCode tm)
        {
            return MedullaMedia.SmpteTimeCodeTextFrom(tm);
        }
        #endregion


        #region IKeyCodeMessageFilter Member

        /// <summary>
        /// Acts only on keys in the C super group. Only the listed keys are marked handled; other
        /// keys pass through unhandled.
        /// </summary>
        public void OnKeyCode(AppKeyCodeEventArgs args)
        {
            if (args.SuperGroup == (Keys.C))
            {
                Medulla.VerboseEvent("OnKeyCode C + \"" + args.Code.ToString() + "\"");
                switch (args.Code)
                {
                    // Verwende Page-Up / Page-Down für den Zoom, wegen + - am Nummernblock ist.
                    case Keys.PageUp: AddDisplayZoom(); args.Handled = true; break;
                    case Keys.PageDown: SubDisplayZoom(); args.Handled = true; break;
                    case Keys.Left: ScrollLeft(); args.Handled = true; break;
                    case Keys.Right: ScrollRight(); args.Handled = true; break;
                    case Keys.Up: ScrollUp(); args.Handled = true; break;
                    case Keys.Down: ScrollDown(); args.Handled = true; break;
                    case Keys.L: DisplayType = MediaParam.MediaDisplayType_OnlyLeftEye; args.Handled = true; break;
                    case Keys.R: DisplayType = MediaParam.MediaDisplayType_OnlyRightEye; args.Handled = true; break;
                    case Keys.A: DisplayType = MediaParam.MediaDisplayType_AnaglpyhRC; args.Handled = true; break;
                    case Keys.D: DisplayType = MediaParam.MediaDisplayType_AnaglpyhContrast; args.Handled = true; break;
                    case Keys.N: AddZeroParallaxDepth(); args.Handled = true; break;
                    case Keys.M: SubZeroParallaxDepth(); args.Handled = true; break;
                }
            }

        }

        #endregion

        #region MIDI
        /// <summary>
        /// Each item is removed and its field nulled, so a second call does nothing.
        /// </summary>
        private void CleanupMIDI()
        {
            if (MidiInputDevice != null)
            {
                if (MidiHrzScroll != null)
                {
                    MidiInputDevice.RemoveEventItem(MidiHrzScroll);
                    MidiHrzScroll = null;
                }
                if (MidiVrtScroll != null)
                {
                    MidiInputDevice.RemoveEventItem(MidiVrtScroll);
                    MidiVrtScroll = null;
                }
                if (MidiZoom != null)
                {
                    MidiInputDevice.RemoveEventItem(MidiZoom);
                    MidiZoom = null;
                }
                if (MidiZeroParallaxDepth != null)
                {
                    MidiInputDevice.RemoveEventItem(MidiZeroParallaxDepth);
                    MidiZeroParallaxDepth = null;
                }
            }
        }

        /// <summary>
        /// Creates, names and subscribes the four MIDI event items that CleanupMIDI removes.
        /// </summary>
        private void SetupMIDI()
        {
            if (MidiInputDevice != null)
            {
                MidiHrzScroll = MidiInputDevice.CreateEventItem(MIDI_HrzScroll_ID);
                MidiVrtScroll = MidiInputDevice.CreateEventItem(MIDI_VrtScroll_ID);
                MidiZoom = MidiInputDevice.CreateEventItem(MIDI_Zoom_ID);
                MidiZeroParallaxDepth = MidiInputDevice.CreateEventItem(MIDI_ZeroParallaxDepth_ID);

                MidiHrzScroll.Name = Localize.Txt_ListOption_DisplayHorizontalScroll_EAD3C3ED59584E5F8AFC33321A8A863C;
                MidiVrtScroll.Name = Localize.Txt_ListOption_DisplayVerticalScroll_D2D277B32A714B19A2C016005D263EC9;
                MidiZoom.Name = Localize.Txt_ListOption_DisplayZoom_F65F104D50AF4254AD3FFEE06F8ADDF2;
                MidiZeroParallaxDepth.Name = Localize.Txt_ListOption_Display3DZeroDepth_B3B48A1EA13749978EAF0F5072CF0733;

                MidiHrzScroll.Changed += MidiHrzScroll_Changed;
                MidiVrtScroll.Changed += MidiVrtScroll_Changed;
                MidiZoom.Changed += MidiZoom_Changed;
                MidiZeroParallaxDepth.Changed += MidiZeroParallaxDepth_Changed;
            }
        }

        private void MidiHrzScroll_Changed(object sender, EventArgs e)
        {
            MediaInputDeviceEventItem item = (MediaInputDeviceEventItem)sender;
            // The controller delta is multiplied by 8 before scrolling.
            ScrollView(item.Delta * 8, 0);
        }

        private void MidiVrtScroll_Changed(object sender, EventArgs e)
        {
            MediaInputDeviceEventItem item = (MediaInputDeviceEventItem)sender;
            ScrollView(0, item.Delta * 8);
        }

        private void MidiZoom_Changed(object sender, EventArgs e)
        {
            MediaInputDeviceEventItem item = (MediaInputDeviceEventItem)sender;
            // The zoom factor is 1 + Delta × 0.01; a delta of 5 gives 1.05.
            AddDisplayZoom(item.Delta * 0.01f + 1);
        }

        private void MidiZeroParallaxDepth_Changed(object sender, EventArgs e)
        {
            MediaInputDeviceEventItem item = (MediaInputDeviceEventItem)sender;
            // The step grows with |Delta|^1.5 and keeps its sign. For example, a delta of 4 gives
            // 4 × 2 × 0.005 = 0.04.
            float Scl = (float)Math.Sqrt(Math.Abs(item.Delta));
            AddZeroParallaxDepth(item.Delta * Scl * 0.005f, true);
        }
        #endregion
        #region Load/Save Configuration

        /// <summary>
        /// Writes the settings under the ID_FrameViewSettings entry of the writer, then commits.
        /// </summary>
        public void Serialize(MedullaSerialization writer) //throws System.Exception
        {
            MedullaSerialization seri = new MedullaSerialization();
            seri.CreateEnum(writer, ID_FrameViewSettings);
            Serialize(writer.ObtainElements());
            seri.CommitFinished();
        }

        /// <summary>
        /// Writes the six persisted view settings.
        /// </summary>
        public void Serialize(ValueSet Elements) //throws System.Exception
        {
            Elements.SetFLOAT32(ID_MaximumPauseRenderScale, MaximumPauseRenderScale);
            Elements.SetFLOAT32(ID_MaximumPlaybackRenderScale, MaximumPlaybackRenderScale);
            Elements.SetBool(ID_PlayDetailsViewVisible, PlayDetailsViewVisible);
            Elements.SetBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled, ReducePlaybackFrameSizeAtLowSpeedEnabled);
            Elements.SetBool(ID_UseHighPlaybackRateEnabled, UseHighPlaybackRateEnabled);
            Elements.SetBool(ID_ShowSphereOverlayGrid, ShowSphereOverlayGrid);
        }
        public void Deserialize(MedullaSerialization reader) //throws System.Exception
        {
            try
            {
                // Raising DisableNotifyCount stops scroll notifications while settings load, and
                // finally lowers it again even on error. A missing settings section leaves every
                // value unchanged.
                ++DisableNotifyCount;
                MedullaSerialization seri = new MedullaSerialization();
                if (seri.OpenIfExist(reader, ID_FrameViewSettings))
                    Deserialize(reader.ObtainElements());
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
            finally
            {
                --DisableNotifyCount;
            }
        }
        /// <summary>
        /// Each setting is applied only if present with the expected type; absent keys keep their
        /// current values.
        /// </summary>
        public void Deserialize(ValueSet Elements) //throws System.Exception
        {
            if (Elements.ContainsFLOAT32(ID_MaximumPauseRenderScale))
            { MaximumPauseRenderScale = Elements.GetFLOAT32(ID_MaximumPauseRenderScale); }
            if (Elements.ContainsFLOAT32(ID_MaximumPlaybackRenderScale))
            { MaximumPlaybackRenderScale = Elements.GetFLOAT32(ID_MaximumPlaybackRenderScale); }
            if (Elements.ContainsBool(ID_PlayDetailsViewVisible))
            { PlayDetailsViewVisible = Elements.GetBool(ID_PlayDetailsViewVisible); }
            if (Elements.ContainsBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled))
            { ReducePlaybackFrameSizeAtLowSpeedEnabled = Elements.GetBool(ID_ReducePlaybackFrameSizeAtLowSpeedEnabled); }
            if (Elements.ContainsBool(ID_UseHighPlaybackRateEnabled))
            { UseHighPlaybackRateEnabled = Elements.GetBool(ID_UseHighPlaybackRateEnabled); }
            if (Elements.ContainsBool(ID_ShowSphereOverlayGrid))
            { ShowSphereOverlayGrid = Elements.GetBool(ID_ShowSphereOverlayGrid); }
        }

        /// <summary>
        /// Saves to the ApplicationCore persistent store only when it is writable, and reports
        /// errors without rethrowing.
        /// </summary>
        public void SaveSettings()
        {
            try
            {
                if (Medulla.Envwriteable)
                {
                    using (ValueSet writer = Medulla.PersistentEnvarc(Envarc_Location.ApplicationCore))
                    {
                        Serialize(writer);
                    }
                }
            }
            catch (System.Exception e)
            {
                Medulla.DebugException(e);
            }
        }

        /// <summary>
        /// Loads from the ApplicationCore persistent store only when it is readable, and reports
        /// errors without rethrowing.
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                if (Medulla.EnvReadable)
                {
                    using (ValueSet reader = Medulla.PersistentEnvarc(Envarc_Location.ApplicationCore))
                    {
                        Deserialize(reader);
                    }
                }
            }
            catch (System.Exception e)
            {
                Medulla.DebugException(e);
            }
        }
        #endregion

        private void FrameViewControl_Load(object sender, EventArgs e)
        {
            // CtrlLoaded is set only for an initialized control outside the designer.
            if (Initialized && !DesignMode)
            {
                CtrlLoaded = true;
            }
        }

        /// <summary>
        /// Runs deferred slider and status updates when the application goes idle. The direct
        /// message is shown only while the control has focus, and its flag is cleared first.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            RefreshAfterTimeSlideEnableCount = RefreshAfterTimeSlideEnableCountDefault;

            if (NeedUpdateSliders) ExtraUpdateSliders();
            if (NeedUpdateDisplayFrameStatus) UpdateDisplayFrameStatus();

            if (NeedShowDirectMsg && Focused)
            {
                NeedShowDirectMsg = false;
                ShowDirectMsg();
            }
        }

        private void refreshTimer_Tick(object sender, EventArgs e)
        {
            // DisableTimerEvent is shared with the progress timer, so a tick is skipped while
            // either handler runs.
            if (DesignMode || !AsynRefresh || DisableTimerEvent != 0) return;
            try
            {
                ++DisableTimerEvent;

                // Missing media or service clears the displayed frame.
                if (MediaService == null || Media == null || Media.Media == null || MediaProperty == null) DisplayFrame = null;

                else if (Visible)
                {
                    double FullFrameSekunden = MediaProperty.FrameRate.IRate * 0.5;
                    // Reloads when there is no frame or the current time is more than half of
                    // IRate away from the shown frame.
                    if (DisplayFrame == null || Math.Abs(DisplayFrameTimeCode - CurrentTimeCode) > FullFrameSekunden)
                    {
                        RedrawRequired = true;

                        DisplayFrameTimeCode = CurrentTimeCode;

                        InternalErrorText = null;
                        DisplayFrame = GetNormalFrame(DisplayFrameTimeCode, CurrentTC);
                        // A failed read clears the bitmap and shows the error text instead.
                        if (DisplayFrame == null)
                        {
                            FrameBitmap = null;
                            InternalErrorText = Localize.Txt_Dialog_VidFrameCouldNotRead_EB9A074B15C9463EAFDF151FF027E776;
                        }
                        else
                        {
                            UpdateBitmapFromDisplayFrame();
                        }

                        // Collects garbage after each new still frame.
                        GC.Collect();
                    }
                }
                // The repaint is requested once per tick at most.
                if (RedrawRequired)
                {
                    RedrawRequired = false;
                    Invalidate();
                }
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
            finally
            {
                --DisableTimerEvent;
            }
        }

        private void AsyncFrameProgressTimer_Tick(object sender, EventArgs e)
        {
            if (DesignMode || DisableTimerEvent != 0) return;
            try
            {
                ++DisableTimerEvent;
                UpdateDisplayFrameStatus();
            }
            catch (Exception ex)
            {
                Medulla.VerboseException(ex);
            }
            finally
            {
                --DisableTimerEvent;
            }
        }

        private void FrameViewControl_Scroll(object sender, ScrollEventArgs e)
        {
            // Scrolling is forwarded only after initialization and while notifications are not
            // suppressed.
            if (Initialized && DisableNotifyCount == 0)
            {
                Metric.OnScrollSliders(e);
                OnDisplayPropertyChanged();
            }
        }

        private void Editors_Modified(object sender, EventArgs e)
        {
            Invalidate();
        }

        private void Editors_ItemRemoved(object sender, ContainerCollectionItemEventArgs<EditorBase> e)
        {
            // A removed editor must no longer be the focused one.
            if (e.Item == FocusedEditor)
            {
                FocusedEditor = null;
            }
        }

        /// <summary>
        /// PrvDispose runs before the designer components are disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                PrvDispose();
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.AsyncFrameProgessTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // refreshTimer
            // 
            this.refreshTimer.Enabled = true;
            this.refreshTimer.Interval = 50;
            this.refreshTimer.Tick += new System.EventHandler(this.refreshTimer_Tick);
            // 
            // AsyncFrameProgessTimer
            // 
            this.AsyncFrameProgessTimer.Tick += new System.EventHandler(this.AsyncFrameProgressTimer_Tick);
            // 
            // FrameViewControl
            // 
            this.AllowDrop = true;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Black;
            this.ForeColor = System.Drawing.Color.White;
            this.Name = "FrameViewControl";
            this.Load += new System.EventHandler(this.FrameViewControl_Load);
            this.Scroll += new System.Windows.Forms.ScrollEventHandler(this.FrameViewControl_Scroll);
            this.ResumeLayout(false);

        }
        #endregion
    }
    #endregion
}
