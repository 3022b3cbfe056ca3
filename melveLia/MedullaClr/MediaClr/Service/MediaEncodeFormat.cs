/*
 * Describes encodable output formats as a display text plus container, video-codec and audio-codec
 * GUIDs, where Guid.Empty means the part is left unspecified. Video presets carry a container and
 * a video codec, while audio presets carry only an audio codec, so ComposeFrom can merge one of
 * each through AssignIf. Some list builders filter their entries by the availability flags of a
 * fresh MediaExportSpecification. The per-container lists are fixed and, together with the IndexOf
 * lookups, are what MediaEncodeSettings uses to check codecs against containers and to correct
 * them.
 */
using System;
using System.Collections.Generic;

namespace melveLia.MedullaClr.MediaClr.Service {
 public class MediaEncodeFormat {
  public string Text{ get; set; }
  /// <summary>
  /// Each of these three GUIDs may be Guid.Empty, meaning the entry does not constrain that part.
  /// </summary>
  public Guid VideoCodec;
  public Guid AudioCodec;
  public Guid Container;

  public MediaEncodeFormat() {
   Text="";
   Container=Guid.Empty;
   VideoCodec=Guid.Empty;
   AudioCodec=Guid.Empty;
  }
  public MediaEncodeFormat(string text, Guid container, Guid videoCodec, Guid audioCodec) {
   Text=text;
   Container=container;
   VideoCodec=videoCodec;
   AudioCodec=audioCodec;
  }
  /// <summary>
  /// Copies only the non-empty GUIDs, so a partial format overlays this one without clearing
  /// anything; Text is never copied, and a null argument is ignored.
  /// </summary>
  public void AssignIf(MediaEncodeFormat v) {
   if (v==null) return;
   if (v.Container!=Guid.Empty) Container=v.Container;
   if (v.VideoCodec!=Guid.Empty) VideoCodec=v.VideoCodec;
   if (v.AudioCodec!=Guid.Empty) AudioCodec=v.AudioCodec;
  }
  /// <summary>
  /// The result starts all-empty; the video format is applied first, then the audio one, so audio's
  /// non-empty values win on conflict. For example, Mp4VideoH264 plus AudioAAC gives MP4/H264/AAC
  /// with an empty Text.
  /// </summary>
  public static MediaEncodeFormat ComposeFrom(MediaEncodeFormat vid, MediaEncodeFormat aud) {
   MediaEncodeFormat r=new MediaEncodeFormat();
   if (vid!=null) r.AssignIf(vid);
   if (aud!=null) r.AssignIf(aud);
   return r;
  }

  /// <summary>
  /// Video presets leave the audio codec empty so that combining them with an audio preset keeps
  /// both codecs.
  /// </summary>
  public static readonly MediaEncodeFormat Mp4VideoH264 = new MediaEncodeFormat("AVC/H264 (mp4)",
   MediaParam.MediaContainerType_MP4, MediaParam.MediaCodec_H264, Guid.Empty);
  public static readonly MediaEncodeFormat MovVideoH264 = new MediaEncodeFormat("AVC/H264 (mov)",
   MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_H264, Guid.Empty);

  public static readonly MediaEncodeFormat Mp4VideoH265 = new MediaEncodeFormat("HEVC/H265 (mp4)",
   MediaParam.MediaContainerType_MP4, MediaParam.MediaCodec_H265, Guid.Empty);
  public static readonly MediaEncodeFormat MovVideoH265 = new MediaEncodeFormat("HEVC/H265 (mov)",
   MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_H265, Guid.Empty);

  public static readonly MediaEncodeFormat MovVideoProRes = new MediaEncodeFormat("ProRes (mov)",
   MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_PRORES, Guid.Empty);
  public static readonly MediaEncodeFormat MovVideoMJpeg = new MediaEncodeFormat("MJpeg (mov)",
   MediaParam.MediaContainerType_MOV, MediaParam.MediaCodec_MJPEG, Guid.Empty);

  public static readonly MediaEncodeFormat AviIntel420 = new MediaEncodeFormat("Intel420 (avi)",
   MediaParam.MediaContainerType_AVI, MediaParam.MediaCodec_Intel420, Guid.Empty);
  public static readonly MediaEncodeFormat AviCanopusHQ = new MediaEncodeFormat("CanopusHQ (avi)",
   MediaParam.MediaContainerType_AVI, MediaParam.MediaCodec_CanopusHQ, Guid.Empty);
  public static readonly MediaEncodeFormat AviCanopusHQX = new MediaEncodeFormat("CanopusHQX (avi)",
   MediaParam.MediaContainerType_AVI, MediaParam.MediaCodec_CanopusHQX, Guid.Empty);

  /// <summary>
  /// Audio presets leave the container empty, so they can overlay any container.
  /// </summary>
  public static readonly MediaEncodeFormat AudioAAC = new MediaEncodeFormat("AAC",
   Guid.Empty, Guid.Empty, MediaParam.MediaCodec_AAC);
  public static readonly MediaEncodeFormat AudioPCM16 = new MediaEncodeFormat("PCM 16bit",
   Guid.Empty, Guid.Empty, MediaParam.MediaCodec_PCM16LE);
  public static readonly MediaEncodeFormat AudioAC3 = new MediaEncodeFormat("AC-3",
   Guid.Empty, Guid.Empty, MediaParam.MediaCodec_AC3);
  public static readonly MediaEncodeFormat AudioALAC = new MediaEncodeFormat("Lossless (ALAC)",
   Guid.Empty, Guid.Empty, MediaParam.MediaCodec_ALAC);

  /// <summary>
  /// H.264 in MP4 and MOV and MJPEG are always listed; H.265, ProRes, CanopusHQ, CanopusHQX and
  /// Intel420 appear only when their availability flag is set. List order is insertion order.
  /// </summary>
  public static MediaEncodeFormat[] GetVideoFormats() {
   List<MediaEncodeFormat> h264=new List<MediaEncodeFormat>();
   MediaExportSpecification spec=new MediaExportSpecification();
   h264.Add(Mp4VideoH264);
   h264.Add(MovVideoH264);
   if (spec.EncCodecH265_Availabale) {
    h264.Add(Mp4VideoH265);
    h264.Add(MovVideoH265);
   }
   h264.Add(MovVideoMJpeg);
   if (spec.EncCodecAppleProRes_Availabale)
    h264.Add(MovVideoProRes);
   if (spec.EncCodecCanopusHQ_Availabale)
    h264.Add(AviCanopusHQ);
   if (spec.EncCodecCanopusHQX_Availabale)
    h264.Add(AviCanopusHQX);
   if (spec.EncCodecIntel420_Availabale)
    h264.Add(AviIntel420);
   return h264.ToArray();
  }
  /// <summary>
  /// Same H.264 entries and flag-gated H.265 entries as GetVideoFormats, without the other codecs.
  /// </summary>
  public static MediaEncodeFormat[] GetHxVideoFormats() {
   List<MediaEncodeFormat> h264=new List<MediaEncodeFormat>();
   MediaExportSpecification spec=new MediaExportSpecification();
   h264.Add(Mp4VideoH264);
   h264.Add(MovVideoH264);
   if (spec.EncCodecH265_Availabale) {
    h264.Add(Mp4VideoH265);
    h264.Add(MovVideoH265);
   }
   return h264.ToArray();
  }

  /// <summary>
  /// AAC and PCM16 are always present; ALAC and then AC-3 are added only when flagged available.
  /// </summary>
  public static MediaEncodeFormat[] GetAudioFormats() {
   List<MediaEncodeFormat> h264=new List<MediaEncodeFormat>();
   MediaExportSpecification spec=new MediaExportSpecification();
   h264.Add(AudioAAC);
   h264.Add(AudioPCM16);
   if (spec.EncCodecAppleALAC_Availabale) h264.Add(AudioALAC);
   if (spec.EncCodecAC3_Availabale) h264.Add(AudioAC3);
   return h264.ToArray();
  }
  /// <summary>
  /// Fixed list with no availability check.
  /// </summary>
  public static MediaEncodeFormat[] GetHxAudioFormats() {
   return new MediaEncodeFormat[] { AudioAAC, AudioPCM16 };
  }
  public static MediaEncodeFormat[] GetAviAudioFormats() {
   return new MediaEncodeFormat[] { AudioPCM16 };
  }

  /// <summary>
  /// The per-container lists are not filtered by availability, and their first element matters
  /// because CorrectForAudio and CorrectForVideo fall back to element [0].
  /// </summary>
  public static MediaEncodeFormat[] GetAviVideoFormats() {
   return new MediaEncodeFormat[] { 
    AviIntel420,
    AviCanopusHQ,
    AviCanopusHQX,
   };
  }
  public static MediaEncodeFormat[] GetMovAudioFormats() {
   return new MediaEncodeFormat[] { 
    AudioPCM16,
    AudioAAC,
    AudioAC3,
    AudioALAC,
   };
  }
  public static MediaEncodeFormat[] GetMovVideoFormats() {
   return new MediaEncodeFormat[] { 
    MovVideoH264,
    MovVideoH265,
    MovVideoProRes,
    MovVideoMJpeg,
   };
  }
  public static MediaEncodeFormat[] GetMp4AudioFormats() {
   return new MediaEncodeFormat[] { 
    AudioAAC,
    AudioAC3,
   };
  }
  public static MediaEncodeFormat[] GetMp4VideoFormats() {
   return new MediaEncodeFormat[] {
    Mp4VideoH264,
    Mp4VideoH265,
   };
  }
  /// <summary>
  /// This order is the search order used when a codec forces a container change: MP4 is tried
  /// first, then MOV, then AVI.
  /// </summary>
  public static Guid[] GetContainers() {
   return new Guid[] {
    MediaParam.MediaContainerType_MP4,
    MediaParam.MediaContainerType_MOV,
    MediaParam.MediaContainerType_AVI,
   };
  }
  /// <summary>
  /// Any other GUID, Guid.Empty included, gives an empty array rather than null.
  /// </summary>
  public static MediaEncodeFormat[] GetVideoContainerFormats(Guid container) {
   if (container==MediaParam.MediaContainerType_MP4) return GetMp4VideoFormats();
   else if (container==MediaParam.MediaContainerType_MOV) return GetMovVideoFormats();
   else if (container==MediaParam.MediaContainerType_AVI) return GetAviVideoFormats();
   else return new MediaEncodeFormat[0];
  }
  public static MediaEncodeFormat[] GetAudioContainerFormats(Guid container) {
   if (container==MediaParam.MediaContainerType_MP4) return GetMp4AudioFormats();
   else if (container==MediaParam.MediaContainerType_MOV) return GetMovAudioFormats();
   else if (container==MediaParam.MediaContainerType_AVI) return GetAviAudioFormats();
   else return new MediaEncodeFormat[0];
  }
  /// <summary>
  /// Scans backward and returns the index of the last match, or -1 when nothing matches or the
  /// array is empty; formats must not be null. For example, searching GetMp4VideoFormats for H265
  /// returns 1.
  /// </summary>
  public static int IndexOfVideoCodec(MediaEncodeFormat[] formats, Guid codec) {
   int i=formats.Length; while (--i>=0) { if (formats[i].VideoCodec==codec) break; } return i;
  }
  public static int IndexOfAudioCodec(MediaEncodeFormat[] formats, Guid codec) {
   int i=formats.Length; while (--i>=0) { if (formats[i].AudioCodec==codec) break; } return i;
  }
 }
}
