/*
 * Holds one export's encode choices as a value type: container, codecs, profile, stream-enabled
 * flags, pixel depth and size. ReplaceEmptyFields fills blanks from Default, and CorrectForAudio
 * and CorrectForVideo reconcile codecs with the container using MediaEncodeFormat's per-container
 * lists and search order. Save, Load and DeleteValue persist the settings as named registry
 * values. Equality compares every field.
 */
using System;
using System.Drawing;
using Microsoft.Win32;

namespace melveLia.MedullaClr.MediaClr.Service {
 public struct MediaEncodeSettings {
  public enum DepthFormat {
   Undefined=0,
   Int8=1,
   Int16=2,
  }
  public Guid VideoCodec;
  public Guid AudioCodec;
  public Guid Container;
  public Guid EncodeProfile;
  public bool VideoEnabled;
  public bool AudioEnabled;
  public DepthFormat PixelDepth;
  public Size PixelSize;
  /// <summary>
  /// Sets all GUIDs empty, disables both streams and sets Int8 depth, unlike
  /// default(MediaEncodeSettings), whose PixelDepth is Undefined.
  /// </summary>
  public MediaEncodeSettings(int v) {
   VideoCodec=Guid.Empty;
   AudioCodec=Guid.Empty;
   Container=Guid.Empty;
   EncodeProfile=Guid.Empty;
   VideoEnabled=false;
   AudioEnabled=false;
   PixelDepth=DepthFormat.Int8;
   PixelSize=Size.Empty;
  }
  public MediaEncodeSettings(Guid container,
   Guid vidCodec, Guid audCodec, Guid encProfile,
   bool vidEnabled, bool audEnabled,
   DepthFormat pixelDepth, Size pixelSize) {
   VideoCodec=vidCodec;
   AudioCodec=audCodec;
   Container=container;
   EncodeProfile=encProfile;
   VideoEnabled=vidEnabled;
   AudioEnabled=audEnabled;
   PixelDepth=pixelDepth;
   PixelSize=pixelSize;
  }

  /// <summary>
  /// Uses the same overlay rule as MediaEncodeFormat.AssignIf: only non-empty GUIDs overwrite, and
  /// null is ignored.
  /// </summary>
  public void AssignIf(MediaEncodeFormat v) {
   if (v==null) return;
   if (v.Container!=Guid.Empty) Container=v.Container;
   if (v.VideoCodec!=Guid.Empty) VideoCodec=v.VideoCodec;
   if (v.AudioCodec!=Guid.Empty) AudioCodec=v.AudioCodec;
  }
  /// <summary>
  /// Empty fields in v act as wildcards, so AudioAAC matches any settings whose AudioCodec is AAC,
  /// whatever the container. v must not be null.
  /// </summary>
  public bool EqualIf(MediaEncodeFormat v) {
   if (v.Container!=Guid.Empty && Container!=v.Container) return false;
   if (v.VideoCodec!=Guid.Empty && VideoCodec!=v.VideoCodec) return false;
   if (v.AudioCodec!=Guid.Empty && AudioCodec!=v.AudioCodec) return false;
   return true;
  }

  /// <summary>
  /// Only the four GUIDs are filled in from Default; flags, depth and size are left unchanged.
  /// </summary>
  public void ReplaceEmptyFields() {
   if (EncodeProfile==Guid.Empty) EncodeProfile=MediaEncodeSettings.Default.EncodeProfile;
   if (Container==Guid.Empty) Container=MediaEncodeSettings.Default.Container;
   if (VideoCodec==Guid.Empty) VideoCodec=MediaEncodeSettings.Default.VideoCodec;
   if (AudioCodec==Guid.Empty) AudioCodec=MediaEncodeSettings.Default.AudioCodec;
  }
  /// <summary>
  /// If the audio codec is not listed for the current container, the first container in
  /// GetContainers order that lists it is chosen, and with no match the container stays the same.
  /// For example, MP4 with PCM16 moves to MOV, where H264 is still valid. The container must then
  /// be a known one, because vidFmts[0] needs a non-empty list.
  /// </summary>
  public void CorrectForAudio() {
   if (MediaEncodeFormat.IndexOfAudioCodec(
    MediaEncodeFormat.GetAudioContainerFormats(Container), AudioCodec)<0) {
    foreach (var v in MediaEncodeFormat.GetContainers())
     if (MediaEncodeFormat.IndexOfAudioCodec(
      MediaEncodeFormat.GetAudioContainerFormats(v), AudioCodec)>=0) {
      Container=v;
      break;
     }
   }
   MediaEncodeFormat[] vidFmts=MediaEncodeFormat.GetVideoContainerFormats(Container);
   if (MediaEncodeFormat.IndexOfVideoCodec(vidFmts, VideoCodec) < 0) VideoCodec=vidFmts[0].VideoCodec;
  }
  /// <summary>
  /// Mirror of CorrectForAudio with video driving the choice. For example, AVI with H264 moves to
  /// MP4, and PCM16 is not in MP4's audio list, so AudioCodec becomes AAC, the first entry.
  /// </summary>
  public void CorrectForVideo() {
   if (MediaEncodeFormat.IndexOfVideoCodec(
    MediaEncodeFormat.GetVideoContainerFormats(Container), VideoCodec)<0) {
    foreach (var v in MediaEncodeFormat.GetContainers())
     if (MediaEncodeFormat.IndexOfVideoCodec(
      MediaEncodeFormat.GetVideoContainerFormats(v), VideoCodec)>=0) {
      Container=v;
      break;
     }
   }
   MediaEncodeFormat[] audFmts=MediaEncodeFormat.GetAudioContainerFormats(Container);
   if (MediaEncodeFormat.IndexOfAudioCodec(audFmts, AudioCodec) < 0) AudioCodec=audFmts[0].AudioCodec;
  }
  /// <summary>
  /// PixelSize is not stored; the flags are written as 1 or 0 integers, the GUIDs as strings and
  /// the depth as its integer value.
  /// </summary>
  public void Save(RegistryKey key) {
   key.SetValue("VideoEnabled", VideoEnabled? 1: 0);
   key.SetValue("AudioEnabled", AudioEnabled? 1: 0);
   key.SetValue("Container", Container.ToString());
   key.SetValue("VideoCodec", VideoCodec.ToString());
   key.SetValue("AudioCodec", AudioCodec.ToString());
   key.SetValue("EncodeProfile", EncodeProfile.ToString());
   key.SetValue("PixelDepth", (int)PixelDepth);
  }
  /// <summary>
  /// Passing false makes a missing value a no-op instead of an error.
  /// </summary>
  public static void DeleteValue(RegistryKey key) {
   key.DeleteValue("VideoEnabled", false);
   key.DeleteValue("AudioEnabled", false);
   key.DeleteValue("Container", false);
   key.DeleteValue("VideoCodec", false);
   key.DeleteValue("AudioCodec", false);
   key.DeleteValue("EncodeProfile", false);
   key.DeleteValue("PixelDepth", false);
  }
  /// <summary>
  /// Settings arrives as a copy, and the updated copy is returned; any absent value keeps the
  /// passed-in field. The casts expect the kinds Save writes, and a malformed GUID string throws
  /// FormatException.
  /// </summary>
  public static MediaEncodeSettings Load(RegistryKey key, MediaEncodeSettings Settings) {
   object v=key.GetValue("VideoEnabled", null);
   if (v!=null) Settings.VideoEnabled=(int)v!=0;
   v=key.GetValue("AudioEnabled", null);
   if (v!=null) Settings.AudioEnabled=(int)v!=0;

   v=key.GetValue("Container", null);
   if (v!=null) Settings.Container=new Guid((string)v);
   v=key.GetValue("VideoCodec", null);
   if (v!=null) Settings.VideoCodec=new Guid((string)v);
   v=key.GetValue("AudioCodec", null);
   if (v!=null) Settings.AudioCodec=new Guid((string)v);
   v=key.GetValue("EncodeProfile", null);
   if (v!=null) Settings.EncodeProfile=new Guid((string)v);

   v=key.GetValue("PixelDepth", null);
   if (v!=null) Settings.PixelDepth=(DepthFormat)((int)v);

   return Settings;
  }
  /// <summary>
  /// Only enabled streams are checked, so with both disabled the result is true for any container;
  /// an unknown container with an enabled stream gives false because its lists are empty.
  /// </summary>
  public static bool Encodeable(MediaEncodeSettings v) {
   MediaEncodeFormat[] vids=MediaEncodeFormat.GetVideoContainerFormats(v.Container);
   MediaEncodeFormat[] auds=MediaEncodeFormat.GetAudioContainerFormats(v.Container);

   if (v.AudioEnabled && MediaEncodeFormat.IndexOfAudioCodec(auds, v.AudioCodec) < 0) return false;
   if (v.VideoEnabled && MediaEncodeFormat.IndexOfVideoCodec(vids, v.VideoCodec) < 0) return false;
   return true;
  }
  public override string ToString() {
   // Joined without separators, and PixelSize is left out.
   return VideoEnabled.ToString() +AudioEnabled.ToString() +VideoCodec.ToString() +AudioCodec.ToString() + Container.ToString() + EncodeProfile.ToString() + PixelDepth.ToString();
  }
  public override bool Equals(object obj) {
   if (obj==null) return false;
   if (!(obj is MediaEncodeSettings)) return false;
   return IsEquals(this, (MediaEncodeSettings)obj);
  }
  public override int GetHashCode() {
   // Every instance returns the same hash, which keeps equal values hashing alike.
   return 0;
  }
  /// <summary>
  /// Compares all eight fields, including PixelSize, which ToString and Save leave out.
  /// </summary>
  public static bool IsEquals(MediaEncodeSettings a, MediaEncodeSettings b) {
   return
    a.VideoCodec==b.VideoCodec &&
    a.AudioCodec==b.AudioCodec &&
    a.Container==b.Container &&
    a.EncodeProfile==b.EncodeProfile &&
    a.VideoEnabled==b.VideoEnabled &&
    a.AudioEnabled==b.AudioEnabled &&
    a.PixelDepth==b.PixelDepth &&
    a.PixelSize==b.PixelSize;
  }
  public static bool operator ==(MediaEncodeSettings a, MediaEncodeSettings b) {
   return IsEquals(a, b);
  }
  public static bool operator !=(MediaEncodeSettings a, MediaEncodeSettings b) {
   return !IsEquals(a, b);
  }
  /// <summary>
  /// Fallback source for ReplaceEmptyFields: MP4 with H264 and AAC, both streams enabled, Int8
  /// depth and an empty size.
  /// </summary>
  public static readonly MediaEncodeSettings Default =  new MediaEncodeSettings(
   MediaParam.MediaContainerType_MP4,
   MediaParam.MediaCodec_H264,
   MediaParam.MediaCodec_AAC,
   MediaParam.MediaObjectValue_EncodeProfile_NormalMedium,
   true, true, MediaEncodeSettings.DepthFormat.Int8, Size.Empty);
 }
}
