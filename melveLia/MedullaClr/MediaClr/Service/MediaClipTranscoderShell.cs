/*
 * Adapts an IMediaTranscoderClr to the MediaClipTranscoder base class. Create, Begin, NextFrame,
 * Finish and Abort each forward to the transcoder, and any negative integer status becomes an
 * ExportException that carries the source and target file names and the step name. Progress is a
 * ratio built from the transcoder's counters. Disposal aborts the transcoder and then disposes it.
 */
using System;
using melveLia.MedullaClr.MediaClr.TranscodeClr;

namespace melveLia.MedullaClr.MediaClr.Service {
 public class MediaClipTranscoderShell:
  MediaClipTranscoder {
   private IMediaTranscoderClr Transcoder;
   public MediaClipTranscoderShell(MediaClip sourceClip, MediaClip targetClip, IMediaTranscoderClr transcoder): base(sourceClip, targetClip) {
    if (transcoder==null) throw new ArgumentNullException("transcoder");
    Transcoder=transcoder;

    // Only a MediaBaseTranscoderClr gets a MediaServiceDirectOpenMedia over the source clip as its
    // SourceOpenable; any other implementation is used exactly as passed in.
    if (transcoder is MediaBaseTranscoderClr) ((MediaBaseTranscoderClr)transcoder).SourceOpenable=
    	new MediaServiceDirectOpenMedia(sourceClip, true);
   }
   public MediaClipTranscoderShell(MediaTranscoderConfigClr config, IMediaTranscoderClr transcoder):
    this(config.SourceClip, config.TargetClip, transcoder) {
   }
   /// <summary>
   /// Builds a MediaBaseTranscoderClr from the config, so the type check in the main constructor
   /// matches and the source opener is attached.
   /// </summary>
   public MediaClipTranscoderShell(MediaTranscoderConfigClr config):
    this(config, new MediaBaseTranscoderClr(config)) {
   }
   public override float Progress {
    get {
    if (Transcoder==null) return 0;
    long p, t;
    // A negative status, or a total below 1, yields 0, which also avoids dividing by zero; for
    // example p=250 and t=1000 give 0.25.
    if (Transcoder.GetProgress(out p, out t)<0) return 0;
    if (t<1) return 0;
    return (float)p / (float)t; }
   }
   public override void PrvDispose() {
    // Abort runs before Dispose so that a transcode in progress is stopped first. Its status is
    // ignored here, whereas the Abort override throws on a negative status.
    if(Transcoder!=null) { Transcoder.Abort(); Transcoder.Dispose(); }
   }

   public override void Create() {
    int result=Transcoder.Create();
    if (result < 0) {
     throw new MediaTranscodeServiceComponent.ExportException(
      SourceFileName, TargetFileName, result, "Transcoder::Create"); } }
   public override void Begin() {
    int result=Transcoder.Begin();
    if (result < 0) {
     throw new MediaTranscodeServiceComponent.ExportException(
      SourceFileName, TargetFileName, result, "Transcoder::Begin"); } }
   public override void Finish() {
    int result=Transcoder.Finish();
    if (result < 0) {
     throw new MediaTranscodeServiceComponent.ExportException(
      SourceFileName, TargetFileName, result, "Transcoder::Finish"); } }
   public override void Abort() {
    int result=Transcoder.Abort();
    if (result < 0) {
     throw new MediaTranscodeServiceComponent.ExportException(
      SourceFileName, TargetFileName, result, "Transcoder::Abort"); } }
   public override bool NextFrame() {
    int result=Transcoder.NextFrame();
    if (result < 0) {
     throw new MediaTranscodeServiceComponent.ExportException(
      SourceFileName, TargetFileName, result, "Transcoder::NextFrame"); }
    // Returns true only when the status is exactly 0; a positive status returns false without
    // throwing.
    return (result==0); }
  }
}
