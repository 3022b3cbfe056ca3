/*
 * Describes how to recognize a filter, by class id or by one or more names, and scores a candidate
 * against that description. Match returns 1000 for an equal non-empty CLSID, 900 for a whole-name
 * hit, the candidate name's length for a substring hit, and 0 otherwise. A set of static readonly
 * weights gives ready-made descriptions, and GetDefinedWeights collects them by reflection. A
 * second group of static methods keeps per-user CLSIDs of potentially bad filters as subkeys under
 * one path in HKEY_CURRENT_USER, reads them back as CLSID-only weights and reports them as warning
 * events through Observer.Default.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DirectShowLib.Diagnostics;
using Microsoft.Win32;

namespace DirectShowLib.Conversion
{
    [DebuggerDisplay("Text={Text} Names={NameString}")]
    public class Weight
    {
        #region creator
        /// <summary>
        /// Leaves Clsid as Guid.Empty and Names null, so Match returns 0 until the properties are
        /// set.
        /// </summary>
        public Weight()
        {
        }

          /// <summary>
          /// A CLSID-only weight: Names stays null, so Match can succeed only through an equal,
          /// non-empty CLSID, which scores 1000.
          /// </summary>
          public Weight(string text, Guid clsid)
        {
            Text = text;
            Clsid = clsid;
           }

        /// <summary>
        /// A name-based weight with an explicit mode; Clsid stays Guid.Empty, so the CLSID test in
        /// Match never passes and only the names count.
        /// </summary>
        public Weight(string text, WeightMatchMode mode, params string[] names)
        {
            Text = text;
            Names = names;
            NameMatchMode = mode;
        }

        /// <summary>
        /// Same as the mode overload with Full, so a name must equal the candidate name as a whole,
        /// ignoring case; for example new Weight("A", "x", "y") matches a candidate named "X" or
        /// "Y" with 900.
        /// </summary>
        public Weight(string text, params string[] names)
        {
            Text = text;
            Names = names;
            NameMatchMode = WeightMatchMode.Full;
        }
        #endregion

        #region properties
        /// <summary>
        /// Guid.Empty means no CLSID; Match skips the CLSID test when either side is empty, so two
        /// unset CLSIDs never count as a match.
        /// </summary>
        public Guid Clsid { get; set; }

        public string Text { get; set; }

        /// <summary>
        /// Match acts on Full and Substring; for any other value no name can hit.
        /// </summary>
        public WeightMatchMode NameMatchMode { get; set; }

        /// <summary>
        /// Match returns on the first name that hits; null or an empty array disables name
        /// matching.
        /// </summary>
        public string[] Names { get; set; }


        // in debugging this helps to see the weights in thier compact string representation
        internal string NameString
        {
            [DebuggerStepThrough]
            get
            {
                // Null Names gives an empty string, so ToString shows only the text for CLSID-only
                // weights.
                if (Names == null)
                {
                    return "";
                }
                else
                {
                    return string.Join(";", Names);
                }
            }
        }
        #endregion

        #region match code

        /// <summary>
        /// Match. Returns the match quality. Zero indicates
        /// NO match. 1000 is a CLSID match, 900 a full name match.
        /// </summary>
        public int Match(WeightCompareInfo inf)
        {
            // Both sides must carry a real CLSID; without the Guid.Empty checks, two weights with
            // no CLSID would compare equal and score 1000.
            if (Clsid != Guid.Empty
                && inf.Clsid != Guid.Empty
                && Clsid == inf.Clsid)
            {
                return 1000;
            }
             // Name matching is tried only when the CLSID test fails, the candidate has a
             // non-empty name, and this weight has at least one name.
             if (!string.IsNullOrEmpty(inf.Name) && Names != null && Names.Length > 0)
            {
                foreach(string name in Names)
                {
                    switch (NameMatchMode)
                    {
                        case WeightMatchMode.Full:
                            // Whole-name comparison, case-insensitive under the current culture; a
                            // hit returns 900 at once even if later names would also match.
                            if (string.Equals(name, inf.Name, StringComparison.CurrentCultureIgnoreCase))
                            {
                                return 900;
                            }
                            break;
                        case WeightMatchMode.Substring:
                            // The configured name may occur anywhere in the candidate name; for
                            // example, pattern "abc" is found in candidate "xABCdef" at index 1.
                            if (inf.Name.IndexOf(name, StringComparison.CurrentCultureIgnoreCase) >= 0)
                            {
                                // The score is the candidate name's length, not the pattern's, so
                                // for candidate "xABCdef" every substring weight that hits scores
                                // 7. Equal scores matter because WeightConfiguration.MatchFilter
                                // replaces a result only on a strictly higher score.
                                return inf.Name.Length;
                            }
                            break;
                    }
                }
            }
            // Reached on a CLSID mismatch with no usable names, or when no name hits.
            return 0;
        }
        #endregion

        #region these weights are predefined and are available for code usage

        /// <summary>
        /// Each predefined weight below is either CLSID-only, scoring 1000 on a hit, or name-based:
        /// Substring weights score the candidate name's length and Full weights score 900.
        /// WeightConfiguration.MakeSafeConfiguration sorts many of them into its lists, and
        /// GetDefinedWeights returns all of them.
        /// </summary>
        public static readonly Weight MicrosoftDTVDVDAudioDecoder = new Weight("Microsoft DTV-DVD Audio Decoder", new Guid("E1F1A0B8-BEEE-490D-BA7C-066C40B5E2B9"));
        public static readonly Weight MicrosoftDTVDVDVideoDecoder = new Weight("Microsoft DTV-DVD Video Decoder", new Guid("212690FB-83E5-4526-8FD7-74478B7939CD"));
        /// <summary>
        /// Several names in one Full-mode weight: a candidate whose name equals any of them,
        /// ignoring case, scores 900.
        /// </summary>
        public static readonly Weight MicrosoftDecoderDMO = new Weight("Microsoft Decoder DMO", "Mpeg4 Decoder DMO", "Mpeg43 Decoder DMO", "Mpeg4s Decoder DMO", "WMAudio Decoder DMO", "WMSpeech Decoder DMO", "WMV Screen decoder DMO", "WMVideo Decoder DMO");
        public static readonly Weight MicrosoftMPEG2Demultiplexer = new Weight("Microsoft MPEG-2 Demultiplexer", new Guid("afb6c280-2c41-11d3-8a60-0000f81e0e4a"));
        public static readonly Weight MicrosoftMPEG2Splitter = new Weight("Microsoft MPEG-2 Splitter", new Guid("3ae86b20-7be8-11d1-abe6-00a0c905f375"));
        public static readonly Weight MicrosoftMJPEGDecompressor = new Weight("Microsoft MJPEG Decompressor", new Guid("301056d0-6dff-11d2-9eeb-006008039e37"));
        public static readonly Weight ACMWrapper = new Weight("ACM Wrapper", new Guid("6A08CF80-0E18-11CF-A24D-0020AFD79767"));
        public static readonly Weight DVVideoDecoder = new Weight("DV Video Decoder", new Guid("b1b77c00-c3e4-11cf-af79-00aa00b67a42"));
        public static readonly Weight HaaliMediaSplitter = new Weight("Haali Media Splitter", new Guid("55DA30FC-F16B-49FC-BAA5-AE59FC65F82D"));
        public static readonly Weight HaaliMediaSplitterAR = new Weight("Haali Media Splitter (AR)", new Guid("564FD788-86C9-4444-971E-CC4A243DA150"));
        public static readonly Weight MPCMP4Splitter = new Weight("MPC - MP4 Splitter", new Guid("61F47056-E400-43D3-AF1E-AB7DFFD4C4AD"));
        /// <summary>
        /// Substring weights match any candidate whose name contains the pattern, ignoring case, so
        /// one entry covers every filter whose name carries that text.
        /// </summary>
        public static readonly Weight MainConceptName = new Weight("MainConcept", WeightMatchMode.Substring, "MainConcept");
        public static readonly Weight DivXName = new Weight("DivX", WeightMatchMode.Substring, "DivX");
        public static readonly Weight FFDhowName = new Weight("ffdshow", WeightMatchMode.Substring, "ffdshow");
        public static readonly Weight CreativeMP4Splitter = new Weight("Creative MP4 Splitter", new Guid("379a2b67-3ce2-42f9-ba63-e8ddb096161a"));
        public static readonly Weight ArcSoftName = new Weight("ArcSoft", WeightMatchMode.Substring, "ArcSoft");
        public static readonly Weight CyberLinkName = new Weight("CyberLink", WeightMatchMode.Substring, "CyberLink");
        public static readonly Weight CorelName = new Weight("Corel", WeightMatchMode.Substring, "Corel");
        public static readonly Weight UleadName = new Weight("Ulead", WeightMatchMode.Substring, "Ulead");
        public static readonly Weight CanonName = new Weight("Canon", WeightMatchMode.Substring, "Canon");
        public static readonly Weight PinnacleName = new Weight("Pinnacle", WeightMatchMode.Substring, "Pinnacle");
        public static readonly Weight NeroName = new Weight("Nero", WeightMatchMode.Substring, "Nero");
        public static readonly Weight SonyName = new Weight("Sony", WeightMatchMode.Substring, "Sony");
        public static readonly Weight PanasonicName = new Weight("Panasonic", WeightMatchMode.Substring, "Panasonic");
        public static readonly Weight TechSmithName = new Weight("TechSmith", WeightMatchMode.Substring, "TechSmith");
        public static readonly Weight MediaLooksName = new Weight("MediaLooks", WeightMatchMode.Substring, "MediaLooks");
        public static readonly Weight CineFormName = new Weight("CineForm", WeightMatchMode.Substring, "CineForm");
        public static readonly Weight MonogramAACDecoder = new Weight("MONOGRAM AAC Decoder", WeightMatchMode.Substring, "MONOGRAM AAC Decoder");
        public static readonly Weight DivXAACDecoder = new Weight("DivX AAC Decoder", new Guid("2ccc9657-58a9-41ac-aa39-451202b98faf"));
        public static readonly Weight DivX661YV12DecoderName = new Weight("DivX 6.6.1 YV12", WeightMatchMode.Substring, "DivX 6.6.1 YV12");
        public static readonly Weight DivXDemuxFileReader = new Weight("DivX Demux FileReader", new Guid("71cd54bb-d103-43dc-a560-6b856d576bb9"));
        /// <summary>
        /// Explicit Full mode gives the same result as the two-argument constructor.
        /// </summary>
        public static readonly Weight PinnacleAviPassName = new Weight("AVI_PASS", WeightMatchMode.Full, "AVI_PASS");
        public static readonly Weight MediaLooksQTSource = new Weight("MediaLooks QT Source", new Guid(@"7CE55CCC-403E-4A29-8281-BF8542A0C37D"));
        public static readonly Weight CyberLinkMPEG4Splitter = new Weight("CyberLink MPEG-4 Splitter (PDVD7)", new Guid(@"b67f9a0c-e4d1-4693-b329-e09c3337d952"));
        public static readonly Weight CyberLinkVideoSPDecoder = new Weight("CyberLink Video/SP Decoder (PDVD7)", new Guid(@"8acd52ed-9c2d-4008-9129-dce955d86065"));
        public static readonly Weight PinnacleDCxxMJPEGDecompressor = new Weight("Pinnacle DCxx MJPEG Decompressor", new Guid("cd22797e-d6c0-4140-965b-0132f60c405b"));
        public static readonly Weight PinnacleVOBMPEG2VideoCodec = new Weight("VOB MPEG2 Video Codec (Pinnacle)", new Guid("d5ce92ff-ec96-4a7b-8a17-92d81ee22011"));
        public static readonly Weight DivXWMAAudio = new Weight("DivX WMA Audio", WeightMatchMode.Substring, "DivX WMA Audio");
        /// <summary>
        /// These use the two-argument form, whose strings are compared whole. The name given to
        /// Match must equal one of these strings apart from case, and a weight with two strings
        /// hits on either.
        /// </summary>
        public static readonly Weight VfWMSScreen9encoderDMO = new Weight("MSScreen 9 encoder DMO", "@device:dmo:{F7FFE0A0-A4F5-44B5-949E-15ED2BC66F9D}{33D9A760-90C8-11D0-BD43-00A0C911CE86}");
        public static readonly Weight VfWWMVideo8EncoderDMO = new Weight("WMVideo8 Encoder DMO", "@device:dmo:{7E320092-596A-41B2-BBEB-175D10504EB6}{33D9A760-90C8-11D0-BD43-00A0C911CE86}");
        public static readonly Weight VfWWMVideo9EncoderDMO = new Weight("WMVideo9 Encoder DMO", "@device:dmo:{D23B90D0-144F-46BD-841D-59E4EB19DC59}{33D9A760-90C8-11D0-BD43-00A0C911CE86}");
        public static readonly Weight VfWWMSpeechEncoderDMO = new Weight("WM Speech Encoder DMO", "@device:dmo:{1F1F4E1A-2252-4063-84BB-EEE75F8856D5}{33D9A761-90C8-11D0-BD43-00A0C911CE86}", "@device:dmo:{67841B03-C689-4188-AD3F-4C9EBEEC710B}{33D9A761-90C8-11D0-BD43-00A0C911CE86}");
        public static readonly Weight VfWWMAudioEncoderDMO = new Weight("WMAudio Encoder DMO", "@device:dmo:{70F598E9-F4AB-495A-99E2-A7C4D3D89ABF}{33D9A761-90C8-11D0-BD43-00A0C911CE86}");
        public static readonly Weight VfWCanopusC210Encoder = new Weight("Canopus C210 Encoder", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\Canopus C210 Encoder");
        public static readonly Weight VfWCanopusHQEncoder = new Weight("Canopus HQ Encoder", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\Canopus HQ Encoder");
        public static readonly Weight VfWCanopusHQXEncoder = new Weight("Canopus HQX Encoder", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\Canopus HQX Encoder");
        public static readonly Weight VfWMercalliVegasSaver = new Weight("melveLia Mercalli Saver for Vegas", "@device:cm:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\mcsv");
        public static readonly Weight VfWAudioMPEGLayer3 = new Weight("MPEG Layer-3", "@device:cm:{33D9A761-90C8-11D0-BD43-00A0C911CE86}\\85MPEG Layer-3");
        public static readonly Weight VfWAudioGSM610 = new Weight("GSM 6.10", "@device:cm:{33D9A761-90C8-11D0-BD43-00A0C911CE86}\\49GSM 6.10");
        public static readonly Weight VfWMessengerAudioCodec = new Weight("Messenger Audio Codec", "@device:cm:{33D9A761-90C8-11D0-BD43-00A0C911CE86}\\654Messenger Audio Codec");
        public static readonly Weight VfW3GPG2Muxer = new Weight("VfW 3GP/3G2 Muxer", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\3GP/3G2 Muxer");
        public static readonly Weight VfWAviWriterFilter = new Weight("VfW Avi Writer Filter", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\Avi Writer Filter");
        public static readonly Weight VfWMP4Muxer = new Weight("VfW MP4 Muxer", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\MP4 Muxer");
        public static readonly Weight VfWSonicAVCVideoEncoder = new Weight("Sonic AVC/H.264 Video Encoder", "Sonic AVC/H.264 Video Encoder");
        public static readonly Weight VfWRoxioSmartAVCEncode = new Weight("Roxio Smart AVC Encode", "Roxio Smart AVC Encode");
        public static readonly Weight MainConceptMP4Demultiplexer = new Weight("MainConcept MP4 Demultiplexer", new Guid("9880DD26-C0AE-40D2-A1A1-8A22718297C4"));
        public static readonly Weight PinnacleWaveFormatExDetective = new Weight("WaveFormatEx Detective", new Guid("c0a7267c-405d-4013-890e-353e769a45ba"));
        public static readonly Weight VfWffdshowVideoEncoder = new Weight("VfW ffdshow video encoder", "@device:sw:{33D9A760-90C8-11D0-BD43-00A0C911CE86}\\ffdshow video encoder");
        public static readonly Weight XEBDADAudioDecoder = new Weight("XEBDAD Audio Decoder", "XEBDAD Audio Decoder");
        public static readonly Weight MARUDecoder = new Weight("MARU Decoder", "MARU MPEG/AC3/DTS/LPCM Audio Decoder");
        public static readonly Weight MARUSplitter = new Weight("MARU Splitter", "MARU Mpeg Splitter");
        public static readonly Weight PixelaMpegSplitter = new Weight("Pixela Mpeg Splitter", new Guid("cdbb01b3-326b-4ff9-aaea-5dcd5597cd35"));
        #endregion

        #region Management and Report of potentialBadFilters
        /// <summary>
        /// Relative to HKEY_CURRENT_USER; each potential bad filter is a subkey named by its CLSID
        /// string, holding an optional FriendlyName value.
        /// </summary>
        private static readonly string RegistryPotentialBadFilterPath = @"Software\melveLia\Conf\DShowConversion\PotentialBadFilters";

        /// <summary>
        /// Takes the friendly name from DsRegistry.FileNameOfGuidObject; if that is null or empty,
        /// the subkey is still created but no FriendlyName is written.
        /// </summary>
        public static void RegisterPotentialBadFilterClsid(Guid clsid)
        {
            RegisterPotentialBadFilterClsid(clsid, DsRegistry.FileNameOfGuidObject(clsid));
        }

        public static void RegisterPotentialBadFilterClsid(Guid clsid, string name)
        {
            try
            {
                // Guid.ToString gives the hyphenated form, which becomes the subkey name;
                // GetPotentialBadFilters parses it back with new Guid.
                string regPath = Path.Combine(RegistryPotentialBadFilterPath, clsid.ToString());
                // CreateSubKey opens the key if it already exists, so registering the same CLSID
                // again only overwrites FriendlyName.
                using (RegistryKey reg = Registry.CurrentUser.CreateSubKey(regPath))
                {
                    if (reg != null)
                    {
                        if (!string.IsNullOrEmpty(name))
                        {
                            reg.SetValue("FriendlyName", name, RegistryValueKind.String);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Registry failures are printed and swallowed; callers get no sign that the CLSID
                // was not stored.
                DsDebug.PrintException(e);
            }
        }

        public static void UnregisterPotentialBadFilterClsid(Guid clsid)
        {
            try
            {
                // Opened writable because DeleteSubKeyTree needs write access on the parent; if
                // the parent path does not exist, nothing is done.
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(RegistryPotentialBadFilterPath, true))
                {
                    if (reg != null)
                    {
                        // Removes the CLSID subkey with its values; a CLSID that was never
                        // registered makes this throw, and the catch below prints and swallows the
                        // exception.
                        reg.DeleteSubKeyTree(clsid.ToString());
                    }
                }
            }
            catch (Exception e)
            {
                DsDebug.PrintException(e);
            }
        }

        /// <summary>
        /// Return a array of Weight objects with the CLSIDs of the 
        /// potential bad filters registered for the current user.
        /// </summary>
        public static Weight[] GetPotentialBadFilters()
        {
            List<Weight> badFilters = new List<Weight>();
            try
            {
                using (RegistryKey reg = Registry.CurrentUser.OpenSubKey(RegistryPotentialBadFilterPath))
                {
                    if (reg != null)
                    {
                        // Each subkey is handled in its own try, so a name that is not a GUID, or
                        // a FriendlyName that is not a string, skips only that entry.
                        foreach (string clsidString in reg.GetSubKeyNames())
                        {
                            try
                            {
                                Guid clsid = new Guid(clsidString);
                                string regPath = Path.Combine(RegistryPotentialBadFilterPath, clsidString);
                                using (RegistryKey subReg = Registry.CurrentUser.OpenSubKey(regPath))
                                {
                                    if (subReg != null)
                                    {
                                        // A missing FriendlyName, as left by registering with an
                                        // empty name, becomes "?".
                                        string friendlyName = (string)subReg.GetValue("FriendlyName", "?");
                                        // These weights are CLSID-only, so in Match they hit only
                                        // with 1000 on the same CLSID.
                                        var weight = new Weight(friendlyName, clsid);
                                        badFilters.Add(weight);
                                    }
                                }
                            }
                            catch (Exception e)
                            {
                                DsDebug.PrintException(e);
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                DsDebug.PrintException(e);
            }
            // Empty when the key is missing or every entry failed; never null.
            return badFilters.ToArray();
        }

        /// <summary>
        /// Nothing is written for null or empty input, so no empty sequence is opened.
        /// </summary>
        public static void ObserverWritePotentialBadFilters(Weight[] badFilters)
        {
            if (badFilters != null && badFilters.Length > 0)
            {
                try
                {
                    // All events land inside one named sequence; the finally block closes it with
                    // LevelSequence and flushes, even if creating or writing an event throws.
                    Observer.Default.EnterSequence("Potential Bad Filters");
                    foreach (var weight in badFilters)
                    {
                        // One warning per filter, titled with its Text; CreateEvent may return
                        // null, and then that filter is skipped.
                        var evt = Observer.Default.CreateEvent(ObserverInterest.Warning, weight.Text);
                        if (evt != null)
                        {
                            evt.Write(weight.Clsid);
                        }
                    }
                }
                finally
                {
                    Observer.Default.LevelSequence();
                    Observer.Default.Flush();
                }
            }
        }

        /// <summary>
        /// Reads the registry entries and reports them in one step.
        /// </summary>
        public static void ObserverWritePotentialBadFilters()
        {
            ObserverWritePotentialBadFilters(GetPotentialBadFilters());
        }
        #endregion

        #region Debugging Helpers

        /// <summary>
        /// For example, a Full weight with text "A" and names "x" and "y" prints "A x;y"; a
        /// CLSID-only weight prints its text followed by a trailing space.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} {1}", Text, NameString);
        }
        #endregion

        #region GetDefinedWeights

        /// <summary>
        /// Collects every public static field holding a Weight, which is the predefined set above.
        /// </summary>
        public static Weight[] GetDefinedWeights()
        {
            ArrayList list = new ArrayList();
            // Type.GetFields without flags returns public fields only, in no guaranteed order, so
            // the order of the resulting array is not fixed either.
            FieldInfo[] fields = typeof(Weight).GetFields();
            foreach (var field in fields)
            {
                if (field.IsStatic && field.IsPublic)
                {
                    object val = field.GetValue(null);
                    // Static readonly fields are set during type initialization, so their values
                    // are available here; the type check skips public static fields of other
                    // types.
                    if (val is Weight)
                    {
                        list.Add(val);
                    }
                }
            }
            // ToArray with the element type yields a real Weight[], so the cast succeeds.
            return (Weight[])list.ToArray(typeof(Weight));
        }
        #endregion
    }
}
