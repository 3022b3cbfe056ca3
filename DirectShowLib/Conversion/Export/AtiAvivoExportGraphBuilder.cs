/*
 * Builds and keeps up to date an encoding filter graph for one of four encoder kinds, from the
 * user's chosen video and audio presets. Selections live in one static Settings object per kind,
 * so every instance of the same kind shares them and later exports start from the last choice. The
 * constructor binds Current to its kind's settings, fills in missing codec lists and default
 * selections, then applies any codec names it was given with notifications suppressed. Selection
 * changes only set Modified. UpdateGraph rebuilds the graph lazily, and the property-page queries,
 * page display and BuildGraph call it first. After a property page is accepted, the filter's
 * stored settings are read back and matched to a preset, or kept as a raw custom stream.
 */
using System;
using System.Diagnostics;
using melveLia.Util;

namespace DirectShowLib.Conversion.Export
{
    public class AtiAvivoExportGraphBuilder : ExportGraphBuilder
    {
        #region Definitions

        // Current saved settings
        private static Settings Mpg2Settings = new Settings();
        /// <summary>
        /// One Settings object per kind lives for the whole process. The constructor only fills
        /// members that are still null, so selections made through one instance carry over to the
        /// next instance of that kind.
        /// </summary>
        private static Settings Mpg4Settings = new Settings();
        private static Settings H264Settings = new Settings();
        private static Settings SonyPSPSettings = new Settings();

        #endregion

        #region Member

        /// <summary>
        /// Description passed to BuildAtiAvivo2Graph; UpdateGraph rewrites its multiplexer, audio
        /// and video members on every rebuild rather than creating a new one.
        /// </summary>
        private EncodeGraphBuilder.AtiAvivoDescription AtiAvivoDsc =
            new EncodeGraphBuilder.AtiAvivoDescription();

        /// <summary>
        /// Chooses both the shared settings object and the multiplexer preset; a value not listed
        /// in either switch takes the Mpeg2 path.
        /// </summary>
        private EncoderKind Kind;
        /// <summary>
        /// Points at one of the static Settings objects; every codec getter, setter and rebuild
        /// reads and writes through it.
        /// </summary>
        private Settings Current;
        /// <summary>
        /// Set by any selection change and cleared only by UpdateGraph after a build attempt; the
        /// constructor starts it true so the first query builds the graph.
        /// </summary>
        private bool Modified;
        private string FileName;

        #endregion

        #region Codec Definitions

        /// <summary>
        /// Maps the three known quality levels to display texts; any other value falls back to the
        /// enum member's name.
        /// </summary>
        private static string QualityText(Ati.AtiAvivoVideoQuality q)
        {
            switch (q)
            {
                case Ati.AtiAvivoVideoQuality.Low:
                    return ExportConfiguration.TextLow;
                case Ati.AtiAvivoVideoQuality.Med:
                    return ExportConfiguration.TextGood;
                case Ati.AtiAvivoVideoQuality.High:
                    return ExportConfiguration.TextHigh;
                default:
                    return q.ToString();
            }
        }

        /// <summary>
        /// Base name plus quality wording: for base "MPEG-2" and a Med preset the text is "MPEG-2
        /// ", then TextWithXQuality formatted with TextGood. The preset object becomes the entry's
        /// Tag, which lookups and UpdateGraph use.
        /// </summary>
        private static Codec MakeVideoCodecItem(string text, Ati.AtiAvivoVideoEncoderConfig conf)
        {
            text = String.Concat(text, " ", String.Format(ExportConfiguration.TextWithXQuality, QualityText(conf.Quality)));
            return new Codec(text, conf);
        }

        /// <summary>
        /// Index 0 of each list is the custom entry with a null Tag. GetApplyedCodec falls back to
        /// that index, and a null Tag makes UpdateGraph use the stored raw stream instead of a
        /// preset.
        /// </summary>
        private static Codec[] MakeMpg4VideoCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           MakeVideoCodecItem("MPEG-4", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_Low),
                           MakeVideoCodecItem("MPEG-4", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_Med),
                           MakeVideoCodecItem("MPEG-4", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_High),
                           MakeVideoCodecItem("MPEG-4 DivX", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_Low),
                           MakeVideoCodecItem("MPEG-4 DivX", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_Med),
                           MakeVideoCodecItem("MPEG-4 DivX", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_DivX_High),
                       };
        }

        /// <summary>
        /// Same layout: the custom entry first, then three quality levels for each of the plain,
        /// SVCD and DVD variants.
        /// </summary>
        private static Codec[] MakeMpg2VideoCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           MakeVideoCodecItem("MPEG-2", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_Low),
                           MakeVideoCodecItem("MPEG-2", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_Med),
                           MakeVideoCodecItem("MPEG-2", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_High),
                           MakeVideoCodecItem("MPEG-2 SVCD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_Low),
                           MakeVideoCodecItem("MPEG-2 SVCD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_Med),
                           MakeVideoCodecItem("MPEG-2 SVCD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_SVCD_High),
                           MakeVideoCodecItem("MPEG-2 DVD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_Low),
                           MakeVideoCodecItem("MPEG-2 DVD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_Med),
                           MakeVideoCodecItem("MPEG-2 DVD", Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_DVD_High),
                       };
        }

        /// <summary>
        /// Custom entry plus the three quality levels of the H264 preset.
        /// </summary>
        private static Codec[] MakeH264VideoCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           MakeVideoCodecItem("AVC/H264", Ati.AtiAvivoVideoEncoderConfig.PresetH264_Low),
                           MakeVideoCodecItem("AVC/H264", Ati.AtiAvivoVideoEncoderConfig.PresetH264_Med),
                           MakeVideoCodecItem("AVC/H264", Ati.AtiAvivoVideoEncoderConfig.PresetH264_High),
                       };
        }

        /// <summary>
        /// Custom entry plus three quality levels of the H264 variant used only by the SonyPSP
        /// kind.
        /// </summary>
        private static Codec[] MakeSonyPSPVideoCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           MakeVideoCodecItem("H264 Sony PSP", Ati.AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_Low),
                           MakeVideoCodecItem("H264 Sony PSP", Ati.AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_Med),
                           MakeVideoCodecItem("H264 Sony PSP", Ati.AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_High),
                       };
        }

        /// <summary>
        /// Audio list shared by the Mpeg2, Mpeg4 and H264 kinds; index 0 is again the custom entry.
        /// </summary>
        private static Codec[] MakeAudioCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           new Codec("Mpeg-1", Ati.AtiAvivoAudioEncoderConfig.PresetMpeg1),
                           new Codec("Mpeg-1 Layer3", Ati.AtiAvivoAudioEncoderConfig.PresetMpeg1_Layer3),
                           new Codec("Mpeg-4 AAC", Ati.AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC),
                           new Codec("DVD", Ati.AtiAvivoAudioEncoderConfig.PresetDVD),
                           new Codec("DVD-LPCM", Ati.AtiAvivoAudioEncoderConfig.PresetDVD_LPCM),
                           new Codec("SVCD", Ati.AtiAvivoAudioEncoderConfig.PresetSVCD),
                           new Codec("Video CD", Ati.AtiAvivoAudioEncoderConfig.PresetVideoCD),
                       };
        }

        /// <summary>
        /// Reduced audio list for the SonyPSP kind: only the custom entry and AAC.
        /// </summary>
        private static Codec[] MakeSonyPSPAudioCodecs()
        {
            return new Codec[]
                       {
                           new Codec(ExportConfiguration.TextCustom, null), // dummy
                           new Codec("Mpeg-4 AAC", Ati.AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC),
                       };
        }

        /// <summary>
        /// Fills only members that are still null, so a selection kept in the shared settings
        /// survives a new instance. Defaults are the Med video preset and the Mpeg1 audio preset,
        /// both of which are in the lists built here.
        /// </summary>
        private void ValidateMpg2Settings(Settings s)
        {
            if (s.AudCodecs == null)
            {
                s.AudCodecs = MakeAudioCodecs();
            }

            if (s.VidCodecs == null)
            {
                s.VidCodecs = MakeMpg2VideoCodecs();
            }

            int index;
            if (null == s.SelectedVidCodec)
            {
                index = IndexOfCodec(s.VidCodecs, Ati.AtiAvivoVideoEncoderConfig.PresetMpeg2_Med);
                s.SelectedVidCodec = s.VidCodecs[index];
            }

            if (null == s.SelectedAudCodec)
            {
                index = IndexOfCodec(s.AudCodecs, Ati.AtiAvivoAudioEncoderConfig.PresetMpeg1);
                s.SelectedAudCodec = s.AudCodecs[index];
            }
        }

        /// <summary>
        /// Same pattern for Mpeg4, defaulting to Med video quality and AAC audio.
        /// </summary>
        private void ValidateMpg4Settings(Settings s)
        {
            if (s.AudCodecs == null)
            {
                s.AudCodecs = MakeAudioCodecs();
            }

            if (s.VidCodecs == null)
            {
                s.VidCodecs = MakeMpg4VideoCodecs();
            }

            int index;
            if (null == s.SelectedVidCodec)
            {
                index = IndexOfCodec(s.VidCodecs, Ati.AtiAvivoVideoEncoderConfig.PresetMpeg4_Med);
                s.SelectedVidCodec = s.VidCodecs[index];
            }

            if (null == s.SelectedAudCodec)
            {
                index = IndexOfCodec(s.AudCodecs, Ati.AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC);
                s.SelectedAudCodec = s.AudCodecs[index];
            }
        }

        /// <summary>
        /// Same pattern for H264, defaulting to Med video quality and AAC audio.
        /// </summary>
        private void ValidateH264Settings(Settings s)
        {
            if (s.AudCodecs == null)
            {
                s.AudCodecs = MakeAudioCodecs();
            }

            if (s.VidCodecs == null)
            {
                s.VidCodecs = MakeH264VideoCodecs();
            }

            int index;
            if (null == s.SelectedVidCodec)
            {
                index = IndexOfCodec(s.VidCodecs, Ati.AtiAvivoVideoEncoderConfig.PresetH264_Med);
                s.SelectedVidCodec = s.VidCodecs[index];
            }

            if (null == s.SelectedAudCodec)
            {
                index = IndexOfCodec(s.AudCodecs, Ati.AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC);
                s.SelectedAudCodec = s.AudCodecs[index];
            }
        }

        /// <summary>
        /// Same pattern with the reduced SonyPSP lists; the AAC default is the only non-custom
        /// audio entry.
        /// </summary>
        private void ValidateSonyPSPSettings(Settings s)
        {
            if (s.AudCodecs == null)
            {
                s.AudCodecs = MakeSonyPSPAudioCodecs();
            }

            if (s.VidCodecs == null)
            {
                s.VidCodecs = MakeSonyPSPVideoCodecs();
            }

            int index;
            if (null == s.SelectedVidCodec)
            {
                index = IndexOfCodec(s.VidCodecs, Ati.AtiAvivoVideoEncoderConfig.PresetH264_SonyPSP_Med);
                s.SelectedVidCodec = s.VidCodecs[index];
            }

            if (null == s.SelectedAudCodec)
            {
                index = IndexOfCodec(s.AudCodecs, Ati.AtiAvivoAudioEncoderConfig.PresetMpeg4_AAC);
                s.SelectedAudCodec = s.AudCodecs[index];
            }
        }

        /// <summary>
        /// Scans from the end, so with duplicates the highest index wins. With four entries and a
        /// match at 2, i goes 3 then 2 and 2 is returned; with no match it runs 3, 2, 1, 0 and
        /// returns -1.
        /// </summary>
        private static int IndexOfCodec(Codec[] codecs, Ati.AtiAvivoConfig conf)
        {
            int i = codecs.Length;
            while (--i >= 0)
            {
                if (codecs[i].Tag == conf)
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Case-insensitive comparison under the current culture against the full display name,
        /// which for video entries includes the quality wording; returns -1 when nothing matches.
        /// </summary>
        private static int IndexOfCodec(Codec[] codecs, string name)
        {
            int i = codecs.Length;
            while (--i >= 0)
            {
                if (codecs[i].Name.Equals(name, StringComparison.CurrentCultureIgnoreCase))
                {
                    break;
                }
            }
            return i;
        }

        /// <summary>
        /// Matches a stream read from a filter against each preset's resource stream for the
        /// installed generation. Entries with a null Tag or a Tag of another type are skipped, and
        /// a null on either side never matches, so a null stream always yields -1.
        /// </summary>
        private static int IndexOfCodec(Codec[] codecs, MemoryIStream stream)
        {
            int i = codecs.Length;
            while (--i >= 0)
            {
                if (codecs[i].Tag != null)
                {
                    if (codecs[i].Tag is Ati.AtiAvivoAudioEncoderConfig)
                    {
                        Ati.AtiAvivoAudioEncoderConfig config = (Ati.AtiAvivoAudioEncoderConfig)codecs[i].Tag;
                        MemoryIStream resstream = config.GetPresetResourceStream(Ati.AtiAvivoConfig.InstalledGeneration);
                        if (resstream != null && stream != null && resstream.Equals(stream))
                        {
                            break;
                        }
                    }
                    else if (codecs[i].Tag is Ati.AtiAvivoVideoEncoderConfig)
                    {
                        Ati.AtiAvivoVideoEncoderConfig config = (Ati.AtiAvivoVideoEncoderConfig)codecs[i].Tag;
                        MemoryIStream resstream = config.GetPresetResourceStream(Ati.AtiAvivoConfig.InstalledGeneration);
                        if (resstream != null && stream != null && resstream.Equals(stream))
                        {
                            break;
                        }
                    }
                }
            }
            return i;
        }

        // From current applyed Video
        private static Codec GetApplyedCodec(IBaseFilter filter, Codec[] codecs)
        {
            MemoryIStream stream;
            // Reads the settings currently stored in the filter; a failing HRESULT is raised as an
            // exception before any matching.
            int hr = Ati.AtiAvivoConfig.ReadSettings(filter, out stream);
            DsError.ThrowExceptionForHR(hr, "AtiAvivoConfig.ReadSettings failed");
            int index = IndexOfCodec(codecs, stream);
            // Settings that match no preset fall back to index 0, the custom entry, whose null Tag
            // tells callers the raw stream has to be kept.
            if (index < 0)
            {
                index = 0;
            }
            return codecs[index];
        }

        /// <summary>
        /// Reads from the video filter of the graph as last built, so the result reflects the last
        /// UpdateGraph, not a pending selection.
        /// </summary>
        private Codec GetAppliedVideoCodec()
        {
            return GetApplyedCodec(EncodeGraphBuilder.VideoCodecFilter, Current.VidCodecs);
        }

        private Codec GetAppliedAudioCodec()
        {
            return GetApplyedCodec(EncodeGraphBuilder.AudioCodecFilter, Current.AudCodecs);
        }

        #endregion

        /// <summary>
        /// The base name is built from the prefix, the kind and the output file name, separated by
        /// spaces.
        /// </summary>
        public AtiAvivoExportGraphBuilder(EncodeGraphBuilder graphBuilder,
                                          EncoderKind kind,
                                          EncoderTarget target,
                                          string outputFileName,
                                          string videoCodecName,
                                          string audioCodecName
                                          )
            : base(graphBuilder, String.Concat("AtiAvivo", " ",
                     kind, " ",
                     outputFileName
                     ), target)
        {
            Kind = kind;
            FileName = outputFileName;

            // Initial
            Modified = true;
            // Unlisted kinds share the Mpeg2 settings, matching the default branch in UpdateGraph.
            switch (Kind)
            {
                default:
                case EncoderKind.Mpeg2:
                    Current = Mpg2Settings;
                    ValidateMpg2Settings(Current);
                    break;
                case EncoderKind.Mpeg4:
                    Current = Mpg4Settings;
                    ValidateMpg4Settings(Current);
                    break;
                case EncoderKind.H264:
                    Current = H264Settings;
                    ValidateH264Settings(Current);
                    break;
                case EncoderKind.SonyPSP:
                    Current = SonyPSPSettings;
                    ValidateSonyPSPSettings(Current);
                    break;
            }

            // With notifications off, applying the given names raises no change events. A name
            // that is null, empty or not found keeps the saved selection.
            DisableNotifies();
            SelectVideoCodec(videoCodecName);
            SelectAudioCodec(audioCodecName);
            EnableNotifies();
        }

        // ExportGraphBuilder
        public override string TargetFilename
        {
            get { return FileName; }
        }

        /// <summary>
        /// Brings the graph up to date first, so the answer is about the filter built for the
        /// current selection; this getter may rebuild the graph.
        /// </summary>
        public override bool HasVideoPropertyPage
        {
            get
            {
                UpdateGraph(false);
                if (HasVideo && null != EncodeGraphBuilder.VideoCodecFilter)
                {
                    return DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.VideoCodecFilter);
                }
                return false;
            }
        }

        public override bool HasAudioPropertyPage
        {
            get
            {
                UpdateGraph(false);
                if (HasAudio && null != EncodeGraphBuilder.AudioCodecFilter)
                {
                    return DsPropertyPage.HasPropertyPages(EncodeGraphBuilder.AudioCodecFilter);
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the shared list itself, so changes made through it are seen by every instance of
        /// this kind.
        /// </summary>
        public override Codec[] VideoCodecs
        {
            [DebuggerStepThrough]
            get { return Current.VidCodecs; }
        }

        public override Codec[] AudioCodecs
        {
            [DebuggerStepThrough]
            get { return Current.AudCodecs; }
        }

        public override Codec SelectedVideoCodec
        {
            [DebuggerStepThrough]
            get { return Current.SelectedVidCodec; }
            set
            {
                // The custom entry cannot be chosen directly. A null value or an entry with a null
                // Tag is replaced by the preset the filter currently holds, or by the custom entry
                // again when nothing matches.
                if (value == null || value.Tag == null)
                {
                    // Get applyed
                    value = GetAppliedVideoCodec();
                }

                // An unchanged selection neither marks the graph for rebuild nor raises an event.
                if (Current.SelectedVidCodec != value)
                {
                    Current.SelectedVidCodec = value;
                    Modified = true;
                    if (NotifyEnabled)
                    {
                        OnSelectedVideoCodecChanged(EventArgs.Empty);
                    }
                }
            }
        }

        public override Codec SelectedAudioCodec
        {
            [DebuggerStepThrough]
            get { return Current.SelectedAudCodec; }
            set
            {
                if (value == null || value.Tag == null)
                {
                    // Get applyed
                    value = GetAppliedAudioCodec();
                }

                if (Current.SelectedAudCodec != value)
                {
                    Current.SelectedAudCodec = value;
                    Modified = true;
                    if (NotifyEnabled)
                    {
                        OnSelectedAudioCodecChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Fixed answers for this builder, independent of kind or selection.
        /// </summary>
        public override bool MaintenanceInterlace
        {
            [DebuggerStepThrough]
            get { return true; }
        }

        public override bool MaintenancePixelAspectRatio
        {
            [DebuggerStepThrough]
            get { return false; }
        }

        public Ati.AtiAvivoVideoEncoderConfig VideoEncoderConfig
        {
            get
            {
                // Yields null both when nothing is selected and when the custom entry, whose Tag
                // is null, is selected.
                if (SelectedVideoCodec != null)
                {
                    return SelectedVideoCodec.Tag as Ati.AtiAvivoVideoEncoderConfig;
                }
                return null;
            }
            set
            {
                // Assigning the preset already selected, or null, changes nothing.
                if (SelectedVideoCodec.Tag != value)
                {
                    if (value != null)
                    {
                        // A listed preset goes through the SelectedVideoCodec setter so the usual
                        // change check and notification apply.
                        int index = IndexOfCodec(Current.VidCodecs, value);
                        if (index >= 0)
                        {
                            SelectedVideoCodec = Current.VidCodecs[index];
                        }
                        else
                        {
                            // A config that matches no list entry is stored as a custom stream and
                            // the custom entry is selected. The field is set directly, because the
                            // setter replaces that entry with the codec read back from the filter.
                            Current.VideoStream = value.GetPresetResourceStream(Ati.AtiAvivoConfig.InstalledGeneration);
                            Current.SelectedVidCodec = Current.VidCodecs[0];
                            Modified = true;
                            if (NotifyEnabled)
                            {
                                OnSelectedVideoCodecChanged(EventArgs.Empty);
                            }
                        }
                    }
                }
            }
        }

        public Ati.AtiAvivoAudioEncoderConfig AudioEncoderConfig
        {
            get
            {
                if (SelectedAudioCodec != null)
                {
                    return SelectedAudioCodec.Tag as Ati.AtiAvivoAudioEncoderConfig;
                }
                return null;
            }
            set
            {
                if (SelectedAudioCodec.Tag != value)
                {
                    if (value != null)
                    {
                        // A listed preset goes through the SelectedAudioCodec setter, like the
                        // video case.
                        int index = IndexOfCodec(Current.AudCodecs, value);
                        if (index >= 0)
                        {
                            SelectedAudioCodec = Current.AudCodecs[index];
                        }
                        else
                        {
                            // Unlisted configs follow the video path: the stream is stored and the
                            // custom entry set directly, because the setter would replace it with
                            // the filter's current preset.
                            Current.AudioStream = value.GetPresetResourceStream(Ati.AtiAvivoConfig.InstalledGeneration);
                            Current.SelectedAudCodec = Current.AudCodecs[0];
                            Modified = true;
                            if (NotifyEnabled)
                            {
                                OnSelectedAudioCodecChanged(EventArgs.Empty);
                            }
                        }
                    }
                }
            }
        }

        public override void ShowVideoPropertyPage(nint hwndParent)
        {
            ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter AtiAvivoExportGraphBuilder.ShowVideoPropertyPage");
            // The graph is rebuilt first if needed, so the page edits the filter built for the
            // current selection.
            UpdateGraph(false);
            if (null != EncodeGraphBuilder.VideoCodecFilter)
            {
                int hr;
                bool rc = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.VideoCodecFilter, hwndParent, out hr);
                ObserverWriteEvent(ObserverInterest.All, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
                // Only an accepted page changes state; the filter's settings are then read back
                // and matched against the list.
                if (rc)
                {
                    Current.SelectedVidCodec = GetAppliedVideoCodec();
                    // No preset matched, so the filter's raw settings are kept and UpdateGraph
                    // passes this stream to the encoder on the next rebuild.
                    if (null == Current.SelectedVidCodec.Tag)
                    {
                        // Preset from config not found
                        MemoryIStream stream;
                        hr = Ati.AtiAvivoConfig.ReadSettings(EncodeGraphBuilder.VideoCodecFilter, out stream);
                        DsError.ThrowExceptionForHR(hr, "AtiAvivoConfig.ReadSettings failed");
                        Current.VideoStream = stream;
                    }
                    // Marked modified and notified even if the matched entry equals the previous
                    // one and regardless of NotifyEnabled, so edits made in the page trigger a
                    // rebuild.
                    Modified = true;
                    OnSelectedVideoCodecChanged(EventArgs.Empty);
                }
            }
            ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave AtiAvivoExportGraphBuilder.ShowVideoPropertyPage");
        }

        public override void ShowAudioPropertyPage(nint hwndParent)
        {
            ObserverWriteEvent(ObserverInterest.SuperDetail, "Enter AtiAvivoExportGraphBuilder.ShowAudioPropertyPage");
            UpdateGraph(false);
            if (null != EncodeGraphBuilder.AudioCodecFilter)
            {
                int hr;
                bool rc = DsPropertyPage.ShowFilterPropertyPage(EncodeGraphBuilder.AudioCodecFilter, hwndParent, out hr);
                ObserverWriteEvent(ObserverInterest.All, "ShowFilterPropertyPage hr={0} {1}", hr, DsError.GetErrorText(hr));
                if (rc)
                {
                    // Same read-back as for video: match a preset, otherwise keep the raw audio
                    // settings as the custom stream.
                    Current.SelectedAudCodec = GetAppliedAudioCodec();
                    if (null == Current.SelectedAudCodec.Tag)
                    {
                        // Preset from config not found
                        MemoryIStream stream;
                        hr = Ati.AtiAvivoConfig.ReadSettings(EncodeGraphBuilder.AudioCodecFilter, out stream);
                        DsError.ThrowExceptionForHR(hr, "AtiAvivoConfig.ReadSettings failed");

                        Current.AudioStream = stream;
                    }
                    Modified = true;
                    OnSelectedAudioCodecChanged(EventArgs.Empty);
                }
            }
            ObserverWriteEvent(ObserverInterest.SuperDetail, "Leave AtiAvivoExportGraphBuilder.ShowAudioPropertyPage");
        }

        /// <summary>
        /// With force true the graph is rebuilt even when nothing changed; otherwise this does
        /// nothing unless a selection is pending.
        /// </summary>
        public override void BuildGraph(bool force)
        {
            UpdateGraph(force);
        }

        // Select video codec by name if exists
        public void SelectVideoCodec(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Unknown names leave the selection alone. A match goes through the setter, so naming
            // the custom entry re-reads the filter's current preset.
            int index = IndexOfCodec(Current.VidCodecs, name);
            if (index >= 0)
            {
                SelectedVideoCodec = Current.VidCodecs[index];
            }
        }

        // Select audio codec by name if exists
        public void SelectAudioCodec(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            int index = IndexOfCodec(Current.AudCodecs, name);
            if (index >= 0)
            {
                SelectedAudioCodec = Current.AudCodecs[index];
            }
        }

        /// <summary>
        /// One kind's codec lists, selections and the raw streams for the custom entries;
        /// UpdateGraph reads a stream only while the matching selection has a null Tag.
        /// </summary>
        private class Settings
        {
            public MemoryIStream VideoStream;
            public MemoryIStream AudioStream;
            public Codec[] VidCodecs;
            public Codec[] AudCodecs;
            public Codec SelectedVidCodec;
            public Codec SelectedAudCodec;
        }

        /// <summary>
        /// Does nothing unless something changed or force is set. Otherwise it refills the
        /// description from Kind and the current selections, clears and rebuilds the graph, and
        /// records any failure as this builder's error rather than throwing.
        /// </summary>
        private void UpdateGraph(bool force)
        {
            if (Modified || force)
            {
                // Mpeg4 and H264 share the same MP4 multiplexer preset; unlisted kinds get the
                // Mpeg2 multiplexer.
                switch (Kind)
                {
                    default:
                    case EncoderKind.Mpeg2:
                        AtiAvivoDsc.MultiplexerConfig = Ati.AtiAvivoMultiplexerConfig.PresetMpeg2_HD;
                        break;
                    case EncoderKind.Mpeg4:
                        AtiAvivoDsc.MultiplexerConfig = Ati.AtiAvivoMultiplexerConfig.PresetMP4;
                        break;
                    case EncoderKind.H264:
                        AtiAvivoDsc.MultiplexerConfig = Ati.AtiAvivoMultiplexerConfig.PresetMP4;
                        break;
                    case EncoderKind.SonyPSP:
                        AtiAvivoDsc.MultiplexerConfig = Ati.AtiAvivoMultiplexerConfig.PresetMP4_SonyPSP;
                        break;
                }

                // Both members of each pair are cleared first, so switching from a preset to the
                // custom entry leaves no stale preset config beside the stream, and vice versa.
                AtiAvivoDsc.AudioEncoderConfig = null;
                AtiAvivoDsc.AudioEncoderStream = null;
                if (Current.SelectedAudCodec.Tag == null)
                {
                    // Custom
                    AtiAvivoDsc.AudioEncoderStream = Current.AudioStream;
                }
                else
                {
                    // The audio lists built here hold only audio configs apart from the custom
                    // entry, so this cast matches what the validators put in.
                    AtiAvivoDsc.AudioEncoderConfig = (Ati.AtiAvivoAudioEncoderConfig)Current.SelectedAudCodec.Tag;
                }

                AtiAvivoDsc.VideoEncoderConfig = null;
                AtiAvivoDsc.VideoEncoderStream = null;
                if (Current.SelectedVidCodec.Tag == null)
                {
                    // Custom
                    AtiAvivoDsc.VideoEncoderStream = Current.VideoStream;
                }
                else
                {
                    AtiAvivoDsc.VideoEncoderConfig = (Ati.AtiAvivoVideoEncoderConfig)Current.SelectedVidCodec.Tag;
                }

                // The old error is cleared first so a successful rebuild reports none; afterwards
                // errors the graph builder recorded without throwing are copied in.
                ClearError();
                try
                {
                    EncodeGraphBuilder.Clear();
                    EncodeGraphBuilder.BuildAtiAvivo2Graph(FileName, AtiAvivoDsc);
                    SetErrorFromEncodeGraphBuilder();
                }
                catch (Exception ex)
                {
                    // After an exception the partly built graph is cleared so no half-connected
                    // filters remain.
                    EncodeGraphBuilder.Clear();
                    SetError(ex);
                }

                // Cleared even after a failed build, so it is not retried until a selection
                // changes or force is passed; listeners are told in both cases.
                Modified = false;
                OnGraphUpdated(EventArgs.Empty);
            }
        }
    }
}
