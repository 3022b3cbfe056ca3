/*
 * Carries a MediaClip and the name of its changed property, which is an empty string when the
 * one-argument constructor is used.
 */
using System;

namespace melveLia.MedullaClr.MediaClr.Service{
  public class MediaClipEventArgs : EventArgs {
    public MediaClipEventArgs(MediaClip clip, string propertyName) {
      Clip         = clip;
      PropertyName = propertyName;
    }
    public MediaClipEventArgs(MediaClip clip) : this(clip, "") {
    }
    public MediaClip Clip         { get; private set; }
    public string    PropertyName { get; private set; }
  }
}
