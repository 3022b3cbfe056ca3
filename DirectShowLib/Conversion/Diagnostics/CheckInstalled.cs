/*
 * Decides, from a fixed table of InstalledTest entries, whether DirectShow and a series of
 * decoder, splitter, encoder and muxer filters are present in acceptable versions. It then turns
 * those answers into boolean flags, generation numbers, InstallationInfo error records and
 * observer diagnostics. The public flags read Available or InstalledButNotAvailable from one or
 * more static tests. The Get...Info methods combine them with SimulateError into a three-way error
 * choice. A repair path, CorrectWrongSettings, removes the running executable's file name from
 * per-user blacklist registry values, adds it to whitelist values and forces three DWord switches
 * to 1 under four keys.
 */
using System;
using System.Reflection;
using System.Text;
using System.IO;
using System.Windows.Forms;

using melveLia;
using Microsoft.Win32;

using DirectShowLib;
using DirectShowLib.Diagnostics;
using DirectShowLib.ffdshow;

namespace DirectShowLib.Conversion.Diagnostics
{
    /// <summary>
    /// Checks whether the required DirectShow components are installed and repairs related settings.
    /// </summary>
    public static class CheckInstalled
    {
        #region Properties

        // ------------------------------------------------------------------------------
        // Properties
        // ------------------------------------------------------------------------------

        static readonly InstalledTest DirectShowTest =      new InstalledTest("DirectShow"   , 
                                        InstalledTest.DataKind.FileName, 
                                        "quartz.dll", 
                                        new Version(-1, -1, -1, 16490),
                                        Version.Empty);

        

        /// <summary>
        /// Static readonly fields are initialized in the order they appear, so each shared minimum
        /// version must stay above the tests that use it, and the Tests array must stay below every
        /// test it lists. Moved the other way, a test would receive the field's unassigned default
        /// and Tests would hold default entries.
        /// </summary>
        static readonly Version ffdshowMinVersion = new Version(1, 1, 3721, 0);
        /// <summary>
        /// Both ffdshow tests take their identifier from ffdshowClsId instead of a literal Guid and
        /// share ffdshowMinVersion. FFdshowAVDecoder needs both to be available at once, so either
        /// one failing turns it false.
        /// </summary>
        static readonly InstalledTest ffdshowAudioDecoderTest = new InstalledTest("ffdshow Audio Decoder", ffdshowClsId.FfdshowAudioDecoder, ffdshowMinVersion, Version.Empty);
        static readonly InstalledTest ffdshowVideoDecoderTest = new InstalledTest("ffdshow Video Decoder", ffdshowClsId.FfdshowVideoDecoder, ffdshowMinVersion, Version.Empty);
        
        /// <summary>
        /// One minimum version covers the three tests that follow. HaaliMediaSplitter requires the
        /// splitter and its AR variant together, while HaaliMediaMuxer stands alone and plays no
        /// part in KLite.
        /// </summary>
        static readonly Version HaaliMediaMinVersion = new Version(1, 10, 348, 15);
        static readonly InstalledTest HaaliMediaSplitterTest = new InstalledTest("Haali Media Splitter", new Guid("55DA30FC-F16B-49FC-BAA5-AE59FC65F82D"), HaaliMediaMinVersion, Version.Empty);
        static readonly InstalledTest HaaliMediaSplitterARTest = new InstalledTest("Haali Media Splitter (AR)", new Guid("564FD788-86C9-4444-971E-CC4A243DA150"), HaaliMediaMinVersion, Version.Empty);
        static readonly InstalledTest HaaliMediaMuxerTest = new InstalledTest("Haali Media Muxer", new Guid("A28F324B-DDC5-4999-AA25-D3A7E25EF7A8"), HaaliMediaMinVersion, Version.Empty);

        /// <summary>
        /// This test carries its own minimum version. MPCMP4Splitter is one of the three parts of
        /// KLite and one of the three tests read by KLiteInstalledButNotAvailable.
        /// </summary>
        static readonly InstalledTest MPCMP4SplitterTest = new InstalledTest("MPC - MP4 Splitter", new Guid("61F47056-E400-43D3-AF1E-AB7DFFD4C4AD"), new Version(1, 4, 1, 2870), Version.Empty);


        /// <summary>
        /// Shared by all four tests in this group, so changing it moves the bound for the audio
        /// encoder, video encoder, file writer and multiplexer at the same time.
        /// </summary>
        static readonly Version ATIMPEGGeneration1MinVersion = new Version(10, 12, 0, 41118);
        /// <summary>
        /// The upper bound is a named field set to Version.Empty, the same value every other test
        /// in the class passes directly as its maximum.
        /// </summary>
        static readonly Version ATIMPEGGeneration1MaxVersion = Version.Empty;
        static readonly InstalledTest ATIMPEGAudioEncoderTest = new InstalledTest("ATI MPEG Audio Encoder", new Guid("6467DD70-FBD5-11D2-B5B6-444553540000"), ATIMPEGGeneration1MinVersion, ATIMPEGGeneration1MaxVersion);
        static readonly InstalledTest ATIMPEGVideoEncoderTest = new InstalledTest("ATI MPEG Video Encoder", new Guid("758C0F02-DF95-11D2-8E75-00104B93CF06"), ATIMPEGGeneration1MinVersion, ATIMPEGGeneration1MaxVersion);
        static readonly InstalledTest ATIMPEGFileWriterTest = new InstalledTest("ATI MPEG File Writer", new Guid("37A4D802-E76C-11D2-935C-00A024E52661"), ATIMPEGGeneration1MinVersion, ATIMPEGGeneration1MaxVersion);
        /// <summary>
        /// AtiAvivoWrongInstalled inspects this multiplexer test, while GetAtiAvivoInfo inspects
        /// the video encoder test; each of them looks at a single member of the group.
        /// </summary>
        static readonly InstalledTest ATIMPEGMultiplexerTest = new InstalledTest("ATI MPEG Multiplexer", new Guid("7A10E1E1-F430-11D2-8E75-00104B93CF06"), ATIMPEGGeneration1MinVersion, ATIMPEGGeneration1MaxVersion);


        /// <summary>
        /// This shared minimum applies to five of the six tests below; the CUDA encoder test passes
        /// its own version instead.
        /// </summary>
        static readonly Version MainConceptGeneration1MinVersion = new Version(8, 8, 0, 37133);
        /// <summary>
        /// MainConceptEncoder requires the AAC, H.264, MP4 multiplexer and MP4 demultiplexer tests.
        /// The CUDA and VC-1 tests are reported separately and do not affect that aggregate.
        /// </summary>
        static readonly InstalledTest MainConceptAACAudioEncoderTest = new InstalledTest("MainConcept AAC Encoder", new Guid("3584BA08-5B83-4E6A-BC91-4586972AE239"), MainConceptGeneration1MinVersion, Version.Empty);
        static readonly InstalledTest MainConceptH264VideoEncoderTest = new InstalledTest("MainConcept AVC/H.264 Video Encoder", new Guid("669EB16A-BBC0-4416-9909-33C8E1DEC617"), MainConceptGeneration1MinVersion, Version.Empty);
        static readonly InstalledTest MainConceptMP4MultiplexerTest = new InstalledTest("MainConcept MP4 Multiplexer", new Guid("B4633EA7-2795-4120-8DB1-55A3B1510B61"), MainConceptGeneration1MinVersion, Version.Empty);
        static readonly InstalledTest MainConceptH264CudaVideoEncoderTest = new InstalledTest("MainConcept AVC/H.264 CUDA Video Encoder", new Guid("C99999D0-E9B5-4E09-BF3E-ED7F92523AFD"), new Version(1, 0, 0, 34491), Version.Empty);
        static readonly InstalledTest MainConceptVC1VideoEncoderTest = new InstalledTest("MainConcept VC-1 Video Encoder", new Guid("5C105008-A2D6-431A-9252-1F05EA2F3364"), MainConceptGeneration1MinVersion, Version.Empty);
        static readonly InstalledTest MainConceptMP4DemultiplexerTest = new InstalledTest("MainConcept MP4 Demultiplexer", new Guid("9880DD26-C0AE-40D2-A1A1-8A22718297C4"), MainConceptGeneration1MinVersion, Version.Empty);


        /// <summary>
        /// The two tests in this group carry different minimum versions and no aggregate flag
        /// combines them; each has its own Get...Info method.
        /// </summary>
        static readonly InstalledTest UleadMPEG4EncoderTest = new InstalledTest("Ulead MPEG-4 Encoder", new Guid("A136222E-CB5C-42C4-B1D1-DBB8ADC7559D"), new Version(1, 0, 2, 1), Version.Empty);
        static readonly InstalledTest UleadMPEGEncoderTest = new InstalledTest("Ulead MPEG Encoder", new Guid("CF957F50-77FE-4192-A59F-95CA43BD04BA"), new Version(1, 0, 2, 66), Version.Empty);
        
        /// <summary>
        /// Checked alone; GetNVidiaEncoderInfo builds its result on this single test.
        /// </summary>
        static readonly InstalledTest NVidiaVideoEncoderTest = new InstalledTest("NVidia Video Encoder", new Guid("B63E31D0-87B5-477f-B224-4A35B6BECED6"), new Version(8,17,12,7061), Version.Empty);



        /// <summary>
        /// Two minimums split the six tests below. The first applies to the AAC, MP3, MP4 muxer and
        /// MPEG-2 muxer tests, and the second to the H.264 and MPEG-2 encoder tests.
        /// </summary>
        static readonly Version IntelMediaSdk1MinVersion = new Version(1, 11, 4, 1);
        static readonly Version IntelMediaSdk3MinVersion = new Version(3, 11, 4, 1);

        /// <summary>
        /// Each Get...Info method for this group mixes tests bound by both minimum versions, so a
        /// single test falling below its own bound is enough to fail the whole set.
        /// </summary>
        static readonly InstalledTest IntelMediaSdkAACEncoderTest = new InstalledTest("Intel Media SDK AAC Encoder", new Guid("E51EF49D-DDB0-4874-A873-C5100171146F"), IntelMediaSdk1MinVersion, Version.Empty);
        static readonly InstalledTest IntelMediaSdkMP3EncoderTest = new InstalledTest("Intel Media SDK MP3 Encoder", new Guid("CECE2B60-4954-41AC-8971-ECD874A4C368"), IntelMediaSdk1MinVersion, Version.Empty);
        static readonly InstalledTest IntelMediaSdkMP4MuxerTest = new InstalledTest("Intel Media SDK MP4 Muxer", new Guid("CB488050-23B8-411D-B861-D00BA44B8D02"), IntelMediaSdk1MinVersion, Version.Empty);
        static readonly InstalledTest IntelMediaSdkMPEG2MuxerTest = new InstalledTest("Intel Media SDK MPEG-2 Muxer", new Guid("AF76B26C-ECDE-4515-BB41-C149BBC362CE"), IntelMediaSdk1MinVersion, Version.Empty);

        static readonly InstalledTest IntelMediaSdkH264EncoderTest = new InstalledTest("Intel Media SDK H.264 Encoder", new Guid("71183C45-F4FA-4B10-9E04-F9040CB19139"), IntelMediaSdk3MinVersion, Version.Empty);
        static readonly InstalledTest IntelMediaSdkMPEG2EncoderTest = new InstalledTest("Intel Media SDK MPEG-2 Encoder", new Guid("F0EAA393-2ACD-4CBE-8F4D-990DEB6C67E6"), IntelMediaSdk3MinVersion, Version.Empty);

        

        /// <summary>
        /// Just a list of all the single tests.
        /// </summary>
        static readonly InstalledTest[] Tests = new InstalledTest[] {
            DirectShowTest, 

            ffdshowAudioDecoderTest, ffdshowVideoDecoderTest,
            HaaliMediaSplitterTest, HaaliMediaSplitterARTest, HaaliMediaMuxerTest, 
            MPCMP4SplitterTest,
            ATIMPEGAudioEncoderTest, ATIMPEGVideoEncoderTest, ATIMPEGFileWriterTest, ATIMPEGMultiplexerTest, 
            MainConceptAACAudioEncoderTest, MainConceptH264VideoEncoderTest, MainConceptMP4MultiplexerTest,  MainConceptH264CudaVideoEncoderTest, MainConceptVC1VideoEncoderTest, MainConceptMP4DemultiplexerTest,
            UleadMPEGEncoderTest, UleadMPEG4EncoderTest,
            NVidiaVideoEncoderTest,

            IntelMediaSdkAACEncoderTest, IntelMediaSdkMP3EncoderTest, IntelMediaSdkMP4MuxerTest, IntelMediaSdkMPEG2MuxerTest,
            IntelMediaSdkH264EncoderTest, IntelMediaSdkMPEG2EncoderTest
        };


               
        /// <summary>
        /// Converter Update URLs
        /// </summary>
        public static readonly string 
            Url_KLite32bitSetup = "http://www.melvelia.de/support/files/K-Lite_CodecPack.exe",
            Url_AtiAvivoDownloadPage = "http://support.amd.com/us/gpudownload/windows/Pages/eyespeed_downloads.aspx",
            Url_IntelMediaSdkPage = "http://software.intel.com/en-us/articles/media/",
            Url_DirectXDownloadPage = "http://www.microsoft.com/windows/directx/downloads";
        
        
        /// <summary>
        /// Returns true if a properly DirectShow is installed.
        /// </summary>
        public static bool DirectShow { get { return DirectShowTest.Available; } }

        /// <summary>
        /// Returns true when the wrong DirectShow component is still installed in the system
        /// </summary>
        public static bool DirectShowInstalledButNotAvailable { 
            // GetDirectShowInfo uses this second state to choose DirectShowObsoleted over
            // DirectShowNotInstalled once DirectShow has come back false.
            get { return DirectShowTest.InstalledButNotAvailable; } 
        }


        /// <summary>
        /// Returns true if a properly ffdshow is installed.
        /// </summary>
        public static bool FFdshowAVDecoder { 
            // Both decoder tests must be available. A single failing decoder makes this false and,
            // through KLite, makes GetKLiteInfo report an error.
            get { return ffdshowAudioDecoderTest.Available && ffdshowVideoDecoderTest.Available; } 
        }

        /// <summary>
        /// Returns true if a properly Haali Media Splitter is installed.
        /// </summary>
        public static bool HaaliMediaSplitter { 
            // The splitter and its AR variant are tested together. KLiteInstalledButNotAvailable
            // consults only the first of the two, not the AR test.
            get { return HaaliMediaSplitterTest.Available && HaaliMediaSplitterARTest.Available; } 
        }

        /// <summary>
        /// Returns true if a properly Haali Media Muxer is installed.
        /// </summary>
        public static bool HaaliMediaMuxer { 
            // Not part of KLite, so a failing muxer leaves KLite and GetKLiteInfo unaffected.
            get { return HaaliMediaMuxerTest.Available; } 
        }

        /// <summary>
        /// Returns true if a properly MPC MP4 Splitter is installed.
        /// </summary>
        public static bool MPCMP4Splitter { 
            // Third component of KLite, alongside FFdshowAVDecoder and HaaliMediaSplitter.
            get { return MPCMP4SplitterTest.Available; } 
        }

        /// <summary>
        /// Returns true if a properly K-Lite is installed.
        /// </summary>
        public static bool KLite { get { return FFdshowAVDecoder && HaaliMediaSplitter && MPCMP4Splitter; } }
        
        /// <summary>
        /// Returns true when a wrong K-Lite RESTRICTION is still installed in the system
        /// </summary>
        public static bool KLiteInstalledButNotAvailable { 
            get { 
                // Any one of three component tests reporting installed-but-not-available is
                // enough. The ffdshow audio decoder test and the AR splitter test are not
                // consulted here.
                if (ffdshowVideoDecoderTest.InstalledButNotAvailable) return true;
                if (HaaliMediaSplitterTest.InstalledButNotAvailable) return true;
                if (MPCMP4SplitterTest.InstalledButNotAvailable) return true;
                // Only the three checks above report a component that is installed but not
                // available. With no component installed at all, this is false.
                return false;
            } 
        }
        
        /// <summary>
        /// Returns true if ATI MPEG Audio Encoder is available.
        /// </summary>
        public static bool ATIMPEGAudioEncoder { get { return ATIMPEGAudioEncoderTest.Available; } }

        /// <summary>
        /// Returns true if ATI MPEG Video Encoder is available.
        /// </summary>
        public static bool ATIMPEGVideoEncoder { get { return ATIMPEGVideoEncoderTest.Available; } }
        
        /// <summary>
        /// Returns true if ATI MPEG FileWriter is available.
        /// </summary>
        public static bool ATIMPEGFileWriter { get { return ATIMPEGFileWriterTest.Available; } }
        
        /// <summary>
        /// Returns true if ATI MPEG Multiplexer is available.
        /// </summary>
        public static bool ATIMPEGMultiplexer { get { return ATIMPEGMultiplexerTest.Available; } }

        /// <summary>
        /// Returns true if ATI AVIVO encoder is available.
        /// </summary>
        public static bool AtiAvivoEncoder { get { return ATIMPEGAudioEncoder && ATIMPEGVideoEncoder && ATIMPEGFileWriter && ATIMPEGMultiplexer; } }

        /// <summary>
        /// Returns the available ATI AVIVO encoder generation, 0 if none.
        /// </summary>
        public static int AtiAvivoGeneration { get { if (AtiAvivoEncoder) return 1; return 0; } }
        
        /// <summary>
        /// Returns true when a wrong Ati Avivo RESTRICTION is still installed in the system
        /// </summary>
        static bool AtiAvivoWrongInstalled { 
            // Returns false as soon as the full four-part set is available. A stale multiplexer is
            // therefore reported only when at least one of the four tests fails.
            get { 
                if (AtiAvivoGeneration > 0) return false;
                // The multiplexer test alone decides the remaining case. For example, with the
                // encoders absent and the multiplexer not flagged, the result is false.
                return ATIMPEGMultiplexerTest.InstalledButNotAvailable;
            } 
        }
        


        /// <summary>
        /// Returns true if MainConcept AAC Encoder is available.
        /// </summary>
        public static bool MainConceptAACAudioEncoder { get { return MainConceptAACAudioEncoderTest.Available; } }
 
        /// <summary>
        /// Returns true if MainConcept AVC/H.264 Video Encoder is available.
        /// </summary>
        public static bool MainConceptH264VideoEncoder { get { return MainConceptH264VideoEncoderTest.Available; } }

        /// <summary>
        /// Returns true if MainConcept AVC/H.264 CUDA Video Encoder is available.
        /// </summary>
        public static bool MainConceptH264CudaVideoEncoder { get { return MainConceptH264CudaVideoEncoderTest.Available; } }

        /// <summary>
        /// Returns true if MainConcept VC-1 Video Encoder is available.
        /// </summary>
        public static bool MainConceptVC1VideoEncoder { get { return MainConceptVC1VideoEncoderTest.Available; } }

        /// <summary>
        /// Returns true if MainConcept MP4 Multiplexer is available.
        /// </summary>
        public static bool MainConceptMP4Multiplexer { get { return MainConceptMP4MultiplexerTest.Available; } }

        /// <summary>
        /// Returns true if MainConcept MP4 Demultiplexer is available.
        /// </summary>
        public static bool MainConceptMP4Demultiplexer { get { return MainConceptMP4DemultiplexerTest.Available; } }

        /// <summary>
        /// Returns true if the MainConcept encoder set is available.
        /// </summary>
        public static bool MainConceptEncoder { get { return MainConceptAACAudioEncoder && MainConceptH264VideoEncoder && MainConceptMP4Multiplexer && MainConceptMP4Demultiplexer; } }

        /// <summary>
        /// Returns the available MainConcept encoder generation, 0 if none.
        /// </summary>
        public static int MainConceptGeneration { get { if (MainConceptEncoder) return 1; return 0; } }
        
        /// <summary>
        /// Returns true when a wrong MainConcept RESTRICTION is still installed in the system
        /// </summary>
        static bool MainConceptWrongInstalled {
            // True whenever the multiplexer or the demultiplexer test reports
            // installed-but-not-available. Otherwise the result is true whenever the four-part
            // encoder set is incomplete.
            get { 
                if (MainConceptMP4MultiplexerTest.InstalledButNotAvailable) return true;
                if (MainConceptMP4DemultiplexerTest.InstalledButNotAvailable) return true;
                // Traced: with nothing installed, MainConceptEncoder is false and this returns
                // true. It returns false only when all four parts are available and neither check
                // above fired.
                return !MainConceptEncoder;
            } 
        }


        /// <summary>
        /// Returns true if Ulead MPEG-4 Encoder is available.
        /// </summary>
        public static bool UleadMPEG4Encoder { get { return UleadMPEG4EncoderTest.Available; } }
                
        /// <summary>
        /// Returns true if Ulead MPEG Encoder is available.
        /// </summary>
        public static bool UleadMPEGEncoder { get { return UleadMPEGEncoderTest.Available; } }
               
        /// <summary>
        /// Returns true if NVidia Video Encoder is available.
        /// </summary>
        public static bool NVidiaVideoEncoder { get { return NVidiaVideoEncoderTest.Available; } }




        /// <summary>
        /// Returns true if Intel Media Sdk AAc Encoder is available.
        /// </summary>
        public static bool IntelMediaSdkAACEncoder { get { return IntelMediaSdkAACEncoderTest.Available; } }

        /// <summary>
        /// Returns true if Intel Media Sdk MP3 Encoder is available.
        /// </summary>
        public static bool IntelMediaSdkMP3Encoder { get { return IntelMediaSdkMP3EncoderTest.Available; } }

        /// <summary>
        /// Returns true if Intel Media Sdk MP4 Muxer is available.
        /// </summary>
        public static bool IntelMediaSdkMP4Muxer { get { return IntelMediaSdkMP4MuxerTest.Available; } }

        /// <summary>
        /// Returns true if Intel Media Sdk MPEG-2 Muxer is available.
        /// </summary>
        public static bool IntelMediaSdkMPEG2Muxer { get { return IntelMediaSdkMPEG2MuxerTest.Available; } }

        /// <summary>
        /// Returns true if Intel Media Sdk H264 Encoder is available.
        /// </summary>
        public static bool IntelMediaSdkH264Encoder { get { return IntelMediaSdkH264EncoderTest.Available; } }
        
        /// <summary>
        /// Returns true if Intel Media Sdk MPEG-2 Encoder is available.
        /// </summary>
        public static bool IntelMediaSdkMPEG2Encoder { get { return IntelMediaSdkMPEG2EncoderTest.Available; } }




        /// <summary>
        /// Simulate Errors
        /// </summary>
        public static bool SimulateError = false;

        #endregion

        #region Diagnostics functions

        // ------------------------------------------------------------------------------
        // Diagnostics functions
        // ------------------------------------------------------------------------------

        /// <summary>
        /// Writes tests output
        /// </summary>
        /// <param name="observer"></param>
        static void WriteTestsDiagnosticsTo(Observer observer)
        {
            // Opens a "Tests" sequence nested under whatever sequence the caller entered. The
            // finally block closes it even if a test property throws while the loop runs.
            try {
                observer.EnterSequence("Tests");
                // Iterates Tests in declaration order, so the log lists entries exactly in the
                // array's order.
                foreach (InstalledTest test in Tests) {
                    // Available tests are logged at Information and failing ones at Information2.
                    // When CreateEvent returns null, the version details for that test are
                    // skipped.
                    ObserverEvent evt = observer.CreateEvent(test.Available ? ObserverInterest.Information : ObserverInterest.Information2, "{0} = {1}", test.Name, test.Available);
                    if (evt != null) {
                        // Each version line is written only when that version object is non-null,
                        // so a test without a detected version produces just its name = value
                        // line.
                        if (test.CurrentVersion != null) evt.Write(null, "Current Version {0}", test.CurrentVersion);
                        if (test.MinVersion != null) evt.Write(null, "Required MinVersion {0}", test.MinVersion);
                        if (test.MaxVersion != null) evt.Write(null, "Required MaxVersion {0}", test.MaxVersion);
                    }
                }
            }
            finally {
                // Balances the EnterSequence above so the caller's sequence level is restored.
                observer.LevelSequence();
            }
        }

        /// <summary>
        /// For booleans the interest follows the value: true goes to Information and false to
        /// Information2, matching the per-test lines in the Tests sequence.
        /// </summary>
        static void WriteValueAvailable(Observer observer, string text, bool value)
        {
            observer.WriteEvent(value ? ObserverInterest.Information : ObserverInterest.Information2, null, "{0} = {1}", text, value);
        }

        /// <summary>
        /// Integer values such as the generation numbers always use Information, so a generation of
        /// 0 is logged at the same level as 1.
        /// </summary>
        static void WriteValueAvailable(Observer observer, string text, int value)
        {
            observer.WriteEvent(ObserverInterest.Information, null, "{0} = {1}", text, value);
        }

        /// <summary>
        /// Writes values output
        /// </summary>
        /// <param name="observer"></param>
        static void WriteValuesDiagnosticsTo(Observer observer)
        {
            try {
                // Evaluates every flag in turn. The composite flags re-read their component tests,
                // so one test may be consulted several times in a single pass.
                observer.EnterSequence("Values");
                WriteValueAvailable(observer, "DirectShow", DirectShow);
                WriteValueAvailable(observer, "DirectShowInstalledButNotAvailable", DirectShowInstalledButNotAvailable);

                WriteValueAvailable(observer, "FFdshowAVDecoder", FFdshowAVDecoder);
                WriteValueAvailable(observer, "HaaliMediaSplitter", HaaliMediaSplitter);
                WriteValueAvailable(observer, "MPCMP4Splitter", MPCMP4Splitter);
                WriteValueAvailable(observer, "KLite", KLite);
                WriteValueAvailable(observer, "KLiteInstalledButNotAvailable", KLiteInstalledButNotAvailable);

                WriteValueAvailable(observer, "ATIMPEGAudioEncoder", ATIMPEGAudioEncoder);
                WriteValueAvailable(observer, "ATIMPEGVideoEncoder", ATIMPEGVideoEncoder);
                WriteValueAvailable(observer, "ATIMPEGFileWriter", ATIMPEGFileWriter);
                WriteValueAvailable(observer, "ATIMPEGMultiplexer", ATIMPEGMultiplexer);
                WriteValueAvailable(observer, "AtiAvivoEncoder", AtiAvivoEncoder);
                WriteValueAvailable(observer, "AtiAvivoGeneration", AtiAvivoGeneration);
                // AtiAvivoWrongInstalled is private, so this log line is where its value becomes
                // visible outside the class.
                WriteValueAvailable(observer, "AtiAvivoWrongInstalled", AtiAvivoWrongInstalled);


                // The CUDA and VC-1 flags are not among the values written here; they appear
                // through their per-test lines in the Tests sequence.
                WriteValueAvailable(observer, "MainConceptAACAudioEncoder", MainConceptAACAudioEncoder);
                WriteValueAvailable(observer, "MainConceptH264VideoEncoder", MainConceptH264VideoEncoder);
                WriteValueAvailable(observer, "MainConceptMP4Multiplexer", MainConceptMP4Multiplexer);
                WriteValueAvailable(observer, "MainConceptMP4Demultiplexer", MainConceptMP4Demultiplexer);
                WriteValueAvailable(observer, "MainConceptEncoder", MainConceptEncoder);
                WriteValueAvailable(observer, "MainConceptGeneration", MainConceptGeneration);
                // MainConceptWrongInstalled is private like AtiAvivoWrongInstalled and surfaces
                // only through this log entry.
                WriteValueAvailable(observer, "MainConceptWrongInstalled", MainConceptWrongInstalled);


                WriteValueAvailable(observer, "UleadMPEG4Encoder", UleadMPEG4Encoder);
                WriteValueAvailable(observer, "UleadMPEGEncoder", UleadMPEGEncoder);


                WriteValueAvailable(observer, "NVidiaVideoEncoder", NVidiaVideoEncoder);


                // The MP3 encoder flag is logged here, although no Get...Info method in the class
                // depends on it.
                WriteValueAvailable(observer, "IntelMediaSdkAACEncoder", IntelMediaSdkAACEncoder);
                WriteValueAvailable(observer, "IntelMediaSdkMP3Encoder", IntelMediaSdkMP3Encoder);
                WriteValueAvailable(observer, "IntelMediaSdkMP4Muxer", IntelMediaSdkMP4Muxer);
                WriteValueAvailable(observer, "IntelMediaSdkMPEG2Muxer", IntelMediaSdkMPEG2Muxer);
                WriteValueAvailable(observer, "IntelMediaSdkH264Encoder", IntelMediaSdkH264Encoder);
                WriteValueAvailable(observer, "IntelMediaSdkMPEG2Encoder", IntelMediaSdkMPEG2Encoder);
            }
            finally {
                // Closes the "Values" sequence even if one of the property reads throws.
                observer.LevelSequence();
            }
        }


        /// <summary>
        /// Writes Diagnostics data to the specific observer
        /// </summary>
        /// <param name="observer"></param>
        public static void WriteDiagnosticsTo(Observer observer)
        {
            // Produces one "Check Installed" sequence that holds the raw per-test results first
            // and the derived flags second. Each inner method balances its own sequence, so this
            // finally closes only the outer one.
            try {
                observer.EnterSequence("Check Installed");
                WriteTestsDiagnosticsTo(observer);
                WriteValuesDiagnosticsTo(observer);
            }
            finally {
                observer.LevelSequence();
            }
        }


        /// <summary>
        /// DirectShow... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetDirectShowInfo()
        {
            // Starts from a fresh InstallationInfo whose Name and UpdateUrl are set before the
            // checks, so the caller receives them in every outcome.
            InstallationInfo result = new InstallationInfo();
            result.Name = "DirectShow/DirectX";
            result.UpdateUrl = Url_DirectXDownloadPage;

            // Three outcomes are possible. None when DirectShow is available and no error is
            // simulated; DirectShowObsoleted when the test reports a present but unacceptable
            // component or SimulateError is on; DirectShowNotInstalled otherwise.
            if (CheckInstalled.DirectShow && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.DirectShowInstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Trace with SimulateError true: the first condition fails on !SimulateError, and
                // this branch is taken even when DirectShow is available, so the error path can be
                // reached on any machine.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.DirectShowObsoleted;
            }
            else {
                // Reached only when the component is neither available nor reported as
                // installed-but-not-available and SimulateError is off. InstalledButNotAvailable
                // keeps its initial value.
                result.Error = ConversionError.DirectShowNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// KLite... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetKLiteInfo()
        {
            // Same three-way pattern as GetDirectShowInfo, with the KLite flags in place of the
            // DirectShow ones.
            InstallationInfo result = new InstallationInfo();
            result.Name = "KLite CodecPack";
            result.UpdateUrl = Url_KLite32bitSetup;

            // KLite already combines the ffdshow decoders, the splitter pair and the MP4 splitter,
            // so any one failing part leads past this first branch.
            if (CheckInstalled.KLite && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.KLiteInstalledButNotAvailable || CheckInstalled.SimulateError) {
                // The obsoleted branch depends on KLiteInstalledButNotAvailable, which reads three
                // component tests. A failing audio decoder alone, with the others fine, therefore
                // ends in KLiteNotInstalled.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.KLiteObsoleted;
            }
            else {
                result.Error = ConversionError.KLiteNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// ati avivo... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetAtiAvivoInfo()
        {
            // Name and UpdateUrl are assigned before the checks, as in the DirectShow and KLite
            // methods.
            InstallationInfo result = new InstallationInfo();
            result.Name = "Ati Avivo Codecs";
            result.UpdateUrl = Url_AtiAvivoDownloadPage;

            // AtiAvivoEncoder requires all four tests in the group, so any single failing test
            // leads to one of the two error branches.
            if (CheckInstalled.AtiAvivoEncoder && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.ATIMPEGVideoEncoderTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Here the unsupported-version case is decided by the video encoder test alone. If
                // only the multiplexer reports installed-but-not-available, the result is
                // AtiAvivoNotInstalled.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.AtiAvivoUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.AtiAvivoNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// mainconcept... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetMainConceptEncoderInfo()
        {
            // No UpdateUrl is assigned for this group, so that field keeps whatever value
            // InstallationInfo starts with.
            InstallationInfo result = new InstallationInfo();
            result.Name = "MainConcept Codecs";

            if (CheckInstalled.MainConceptEncoder && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.MainConceptMP4MultiplexerTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Only the multiplexer test selects MainConceptEncoderUnsupportedVersion. Unlike
                // MainConceptWrongInstalled, the demultiplexer test is not consulted here.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.MainConceptEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.MainConceptEncoderNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// ulead mpeg... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetUleadMpegEncoderInfo()
        {
            // Like the other methods without an UpdateUrl, only Name is set before the checks.
            InstallationInfo result = new InstallationInfo();
            result.Name = "Ulead/Corel MPEG Codecs";

            if (CheckInstalled.UleadMPEGEncoder && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.UleadMPEGEncoderTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Both Ulead methods return the same pair of error codes, so a caller can tell
                // them apart only by Name or by which method it called.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.UleadEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.UleadEncoderNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// ulead mpeg4... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetUleadMpeg4EncoderInfo()
        {
            // Mirrors GetUleadMpegEncoderInfo but reads UleadMPEG4EncoderTest and its own minimum
            // version.
            InstallationInfo result = new InstallationInfo();
            result.Name = "Ulead/Corel MPEG-4 Codecs";

            if (CheckInstalled.UleadMPEG4Encoder && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.UleadMPEG4EncoderTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.UleadEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.UleadEncoderNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// nvidia... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetNVidiaEncoderInfo()
        {
            // Single-test check with no UpdateUrl; the three-way choice matches the other
            // Get...Info methods.
            InstallationInfo result = new InstallationInfo();
            result.Name = "NVidia Video Codecs";

            if (CheckInstalled.NVidiaVideoEncoder && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.NVidiaVideoEncoderTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.NVidiaEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.NVidiaEncoderNotInstalled;
            }
            return result;
        }




        /// <summary>
        /// IntelMediaSdkMpeg2Encoder... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetIntelMediaSdkMpeg2EncoderInfo()
        {
            // Both the MPEG-2 encoder and the MPEG-2 muxer must be available. They are bound by
            // different minimum versions, so either bound can fail the set.
            InstallationInfo result = new InstallationInfo();
            result.Name = "Intel Media Sdk MPEG-2 Codecs";
            result.UpdateUrl = Url_IntelMediaSdkPage;

            if (CheckInstalled.IntelMediaSdkMPEG2Encoder && CheckInstalled.IntelMediaSdkMPEG2Muxer && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.IntelMediaSdkMPEG2EncoderTest.InstalledButNotAvailable || CheckInstalled.IntelMediaSdkMPEG2MuxerTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Either of the two tests reporting installed-but-not-available selects
                // IntelMediaSdkEncoderUnsupportedVersion, the same code the H.264 method returns.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.IntelMediaSdkEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.IntelMediaSdkEncoderNotInstalled;
            }
            return result;
        }

        /// <summary>
        /// IntelMediaSdkH264ACCEncoder... not installed errors
        /// </summary>
        /// <returns></returns>
        public static InstallationInfo GetIntelMediaSdkH264ACCEncoderInfo()
        {
            // The same UpdateUrl as the MPEG-2 method is used, so both results point to one page.
            InstallationInfo result = new InstallationInfo();
            result.Name = "Intel Media Sdk AVC/H264+ACC Codecs";
            result.UpdateUrl = Url_IntelMediaSdkPage;

            // Requires three tests at once: the H.264 encoder, the AAC encoder and the MP4 muxer.
            // The MP3 encoder test is not part of any Get...Info result.
            if (CheckInstalled.IntelMediaSdkH264Encoder && CheckInstalled.IntelMediaSdkAACEncoder && CheckInstalled.IntelMediaSdkMP4Muxer && !CheckInstalled.SimulateError) {
                result.Error = ConversionError.None;
            }
            else if (CheckInstalled.IntelMediaSdkH264EncoderTest.InstalledButNotAvailable || CheckInstalled.IntelMediaSdkAACEncoderTest.InstalledButNotAvailable || CheckInstalled.IntelMediaSdkMP4MuxerTest.InstalledButNotAvailable || CheckInstalled.SimulateError) {
                // Any one of the three tests reporting installed-but-not-available selects the
                // unsupported-version error.
                result.InstalledButNotAvailable = true;
                result.Error = ConversionError.IntelMediaSdkEncoderUnsupportedVersion;
            }
            else {
                result.Error = ConversionError.IntelMediaSdkEncoderNotInstalled;
            }
            return result;
        }

        #endregion


        #region MainAssembly related Functions

        // ------------------------------------------------------------------------------
        // MainAssembly related Functions
        // ------------------------------------------------------------------------------

        /// <summary>
        /// The current main assembly.
        /// </summary>
        public static Assembly MainAssembly {
            // Evaluated on each access. Assembly.GetEntryAssembly returns null when the process
            // has no managed entry assembly, and ThisAppName then fails on its Location access.
            get { return Assembly.GetEntryAssembly(); }
        }
        
        /// <summary>
        /// The current main's assembly name.
        /// </summary>
        public static string ThisAppName {
            // Reduces the entry assembly's full path to its file name; for example, a Location of
            // C:\Tools\Conv.exe gives Conv.exe. That bare name is what CorrectedAppFilter matches
            // against the ';'-separated lists.
            get { return Path.GetFileName(MainAssembly.Location); }
        }
        #endregion

        #region Incorrect Registry Settings
        // ------------------------------------------------------------------------------
        // Incorrect Registry Settings
        // ------------------------------------------------------------------------------

        static string CorrectedAppFilter(string apps, char separator, string appName, bool addMode)
        {
            // Rebuilds the list rather than editing it in place. Each kept entry is appended with
            // a trailing separator, so a non-empty result always ends with the separator.
            StringBuilder apps2 = new StringBuilder();
            // hit records whether appName was seen at all, so add mode appends it only when it was
            // absent.
            bool hit = false;

            // An empty or null list returns an empty string even in add mode, so appName is never
            // added to an empty value.
            if (string.IsNullOrEmpty(apps)) {
                return "";
            }

            // Split keeps the empty pieces produced by doubled or trailing separators; they are
            // trimmed and dropped below.
            foreach (string app in apps.Split(separator)) {
                string app2 = app.Trim();
                bool include = true;

                if (!string.IsNullOrEmpty(app2)) {
                    // Matching ignores case under the current culture, so CONV.EXE matches
                    // Conv.exe. In remove mode every matching entry is dropped; in add mode every
                    // matching entry is kept.
                    if (string.Equals(app2, appName, StringComparison.CurrentCultureIgnoreCase)) {
                        hit = true;
                        if (!addMode) include = false;
                    }
                    // Kept entries retain their original casing and order; only the surrounding
                    // spaces are removed.
                    if (include) apps2.Append(app2 + separator);
                }
            }
            // Trace: apps "a.exe; B.exe;;c.exe" with appName "b.exe" in remove mode gives
            // "a.exe;c.exe;". In add mode with appName "x.exe", it gives
            // "a.exe;B.exe;c.exe;x.exe;".
            if ((addMode) && (!hit)) apps2.Append(appName + separator);
            // Because of this normalization, a stored list without a trailing separator or with
            // blanks differs from the result even when appName needs no change. For example,
            // "a.exe;b.exe" with remove of "z.exe" returns "a.exe;b.exe;".
            return apps2.ToString();
        }

        /// <summary>
        /// Corrects BlackList/Whitelist entries of an Application String
        /// </summary>
        /// <param name="observer">The observer receiving the log output</param>
        /// <param name="baseKey">Registry basekey</param>
        /// <param name="regPath">Registry subpath</param>
        /// <param name="regVarName">The registry variable name to modify</param>
        /// <param name="appName">The app name you wants to be added/removed to/from the variable.</param>
        /// <param name="separator">The separator char.</param>
        /// <param name="addMode">Add = true; Remove = false </param>
        /// <param name="modify">True = modify entry; false = do not modify entry</param>
        /// <param name="defaultContent">Content used when the variable does not exist</param>
        /// <returns>true if registry setting was incorrect</returns>
        static bool CorrectRegistryAppFilter(Observer observer, RegistryKey baseKey, string regPath, string regVarName, 
            string appName, char separator, bool addMode, bool modify, string defaultContent)
        {
            // The debug event is created before the try and names the base key, path and value.
            // Its interest is raised to Warning on a write and to Error on an exception, so the
            // log level reflects what happened.
            bool isIncorrectState = false;
            ObserverEvent evt = observer.CreateEvent(ObserverInterest.Debug, "{0}:{1}/{2}", baseKey.ToString(), regPath, regVarName);

            try {
                // Records the mode and the modify flag up front, so the event shows the intent
                // even when the key turns out not to exist.
                evt.AddString("{2}  mode={1}  modifyRegistry={0}", modify, addMode ? "Add" : "Remove", appName);
                // With modify false the key is opened read-only and the method only reports. When
                // the subkey does not exist, OpenSubKey returns null and the method returns false
                // without creating anything.
                using (RegistryKey subKey = baseKey.OpenSubKey(regPath, modify)) {
                    if (subKey != null) {
                        // defaultContent is returned when the value is absent. The cast expects a
                        // string, and a stored value of another kind throws InvalidCastException,
                        // which the catch logs as Error.
                        string apps = (string)subKey.GetValue(regVarName, defaultContent);
                        string apps2 = CorrectedAppFilter(apps, separator, appName, addMode);

                        // The comparison ignores case, so a list that differs only in casing
                        // counts as correct. When the value was absent and the default is already
                        // in corrected form, nothing is written and the value stays absent.
                        isIncorrectState = !string.Equals(apps, apps2, StringComparison.CurrentCultureIgnoreCase);
                        if (modify) {
                            if (isIncorrectState) {
                                evt.Interest = ObserverInterest.Warning;
                                evt.AddString("Result: {0}", addMode ? "added" : "removed");
                                // The whole corrected list is written back as a string value,
                                // replacing the previous content in one call.
                                subKey.SetValue(regVarName, apps2, RegistryValueKind.String);
                            }
                        }
                    }
                }
            }
            catch (Exception e) {
                // Any failure, such as a denied open or write, is logged on the same event and
                // swallowed. isIncorrectState keeps whatever was assigned before the throw, so a
                // failed write still returns true.
                evt.Interest = ObserverInterest.Error;
                evt.AddData(e);
            }

            return isIncorrectState;
        }
        
        /// <summary>
        /// Correct DWord or String entry of an registry key
        /// </summary>
        /// <param name="observer">The observer receiving the log output</param>
        /// <param name="baseKey">Registry basekey</param>
        /// <param name="regPath">Registry subpath</param>
        /// <param name="modify">True = modify entry; false = do not modify entry</param>
        /// <param name="regVarName">The registry variable name to modify</param>
        /// <param name="valueKind">The registry variable kind</param>
        /// <param name="value">The new value of the registry variable</param>
        /// <returns>true if registry setting was incorrect</returns>
        static bool CorrectRegistryValue(Observer observer, RegistryKey baseKey, string regPath, bool modify, 
            string regVarName, RegistryValueKind valueKind, object value)
        {
            // Same reporting pattern as CorrectRegistryAppFilter, but it compares against one
            // fixed value instead of rebuilding a list.
            bool isIncorrectState = false;
            ObserverEvent evt = observer.CreateEvent(ObserverInterest.Debug, "{0}:{1}/{2}", baseKey.ToString(), regPath, regVarName);

            try {
                // modify doubles as the writable flag, so a report-only call never needs write
                // access to the key.
                using (RegistryKey subKey = baseKey.OpenSubKey(regPath, modify)) {
                    if (subKey != null) {
                        switch (valueKind) {
                            case RegistryValueKind.DWord:
                                // value must be a boxed int; any other boxed type makes this cast
                                // throw, which ends in the catch below.
                                int newValue = (int)value;
                                // An absent value reads as 0, so a target of 1 on an absent value
                                // counts as incorrect and, with modify true, the value is created.
                                // A stored non-integer value makes the cast throw.
                                int current = (int)subKey.GetValue(regVarName, 0);
                                isIncorrectState = (current != newValue);
                                if (isIncorrectState) evt.AddString("New:{0}   Current:{1}", newValue, current);
                                else evt.AddString("Current:{0}", current);
                                // The write happens only when both flags agree, so a report-only
                                // call with a differing value still returns true but leaves the
                                // registry untouched.
                                if ((modify) && (isIncorrectState)) {
                                    evt.Interest = ObserverInterest.Warning;
                                    subKey.SetValue(regVarName, newValue, RegistryValueKind.DWord);
                                }
                                break;
                            case RegistryValueKind.String:
                                string newValue2 = (string)value;
                                // An absent string reads as an empty string, and the comparison
                                // ignores case, so "ABC" and "abc" count as equal.
                                string current2 = (string)subKey.GetValue(regVarName, "");
                                isIncorrectState = !string.Equals(current2, newValue2, StringComparison.CurrentCultureIgnoreCase);
                                if (isIncorrectState) evt.AddString("New:{0}   Current:{1}", newValue2, current2);
                                else evt.AddString("Current:{0}", current2);
                                if (modify) {
                                    if (isIncorrectState) {
                                        evt.Interest = ObserverInterest.Warning;
                                        subKey.SetValue(regVarName, newValue2, RegistryValueKind.String);
                                    }
                                }
                                break;
                            default:
                                // Any other kind throws only after the subkey has opened. The
                                // catch turns the exception into an Error event and a false
                                // result, so callers see no exception.
                                throw new NotSupportedException("valueKind");
                        }
                    }
                }
            }
            catch (Exception e) {
                evt.Interest = ObserverInterest.Error;
                evt.AddData(e);
            }

            // True means the stored value differed from the target, whether or not the write was
            // attempted or succeeded.
            return isIncorrectState;
        }
        #endregion

        #region Correct Registry Settings
        // ------------------------------------------------------------------------------
        // Correct Registry Settings
        // ------------------------------------------------------------------------------

        /// <summary>
        /// Repair wrong KLite Installition
        /// </summary>
        /// <param name="observer">The observer receiving the log output</param>
        public static void CorrectWrongKLiteInstalltion(Observer observer)
        {
            #region use default app filter

            /// <summary>
            /// Correct Blacklist Application Filter
            /// </summary>
            string blackListVal = 
                "age3.exe;AvatarMP.exe;BeachSoccer.exe;Bully.exe;civilizationv.exe;civilizationv_dx11.exe;cm2008.exe;cm2010.exe;cmr4.exe;cmr5.exe;conflictdeniedops.exe;conquer.exe;" +
                "crazy_taxi_pc.exe;daoriginslauncher.exe;dark_horizon.exe;DaybreakDX.exe;DisciplesIII.exe;divinity2.exe;dmc3se.exe;dragonage2launcher.exe;dragonica.exe;drakensang.exe;drome racers.exe;Edition.exe;" +
                "em3.exe;em4.exe;empires_dmw.exe;engine.exe;fable.exe;FalconAF.exe;fallout3.exe;falloutnv.exe;ff7.exe;fordorr.exe;fr2.exe;fr3.exe;freedom.exe;fsr.exe;game.bin;game.exe;Grandia2.exe;" +
                "gta tÜrk.exe;gta-underground.exe;gta-vc.exe;gta3.exe;gta_sa.exe;guildII.exe;hl.exe;hl2.exe;juiced.exe;juiced2_hin.exe;king.exe;launch.exe;launcher.exe;ldd.exe;legoracers.exe;lf2.exe;" +
                "Main.exe;MassEffect2Launcher.exe;MassEffectLauncher.exe;maxpayne.exe;mixcraft.exe;mixcraft3.exe;mixcraft4.exe;mixcra~1.exe;morrowind.exe;" +
                "msninst.exe;nations.exe;ninjablade.exe;NokiaMServer.exe;nokiaovisuite.exe;oblivion.exe;outlook.exe;patriots.exe;pes2008.exe;pes2009.exe;pes2010.exe;pes4.exe;pes5.exe;pes6.exe;power2go.exe;" +
                "powerdvd10.exe;powerdvd8.exe;powerdvd9.exe;premiere.exe;pwo.exe;questviewer.exe;rct.exe;rct3.exe;rct3plus.exe;residentevil3.exe;rf.exe;rf_online.bin;RomeGame.exe;rometw.exe;sacred.exe;" +
                "sega rally.exe;sh3.exe;sh4.exe;shattered_horizon.exe;shippingpc-skygame.exe;silverlight.configuration.exe;sims.exe;simtractor.exe;skin.exe;smartlogon.exe;starsword.exe;StreetFighterIV.exe;" +
                "streetlegal_redline.exe;SWRepublicCommando.exe;tw2008.exe;twoworlds.exe;vmcExtenderSetup.exe;wa.exe;war3.exe;wlstartup.exe;worms 4 mayhem.exe;worms3d.exe;wwp.exe;" +
                "Yahoo.Messenger.YmApp.exe;YahooMessenger.exe;YahooMusicEngine.exe;yahoom~1.exe;YahooWidgetEngine.exe;YahooWidgets.exe;yahoow~1.exe;ymini.exe;zoo.exe;";

            /// <summary>
            /// Correct Whitelist Application Filter
            /// </summary>
            string whiteListVal = 
                "3wPlayer.exe;ACDSee10.exe;ACDSee11.exe;ACDSee5.exe;ACDSee6.exe;ACDSee7.exe;ACDSee8.exe;ACDSee8Pro.exe;ACDSee9.exe;ACDSeePro2.exe;ACDSeePro25.exe;" +
                "acdseepro3.exe;Acer Crystal Eye webcam.exe;aegisub.exe;afreecaplayer.exe;afreecastudio.exe;AfterFX.exe;aim6.exe;aircamwin.exe;ALLPlayer.exe;" +
                "allradio.exe;AlltoaviV4.exe;ALShow.exe;ALSong.exe;AltDVB.exe;amcap.exe;amf_slv.exe;amvtransform.exe;Apollo DivX to DVD Creator.exe;" +
                "Apollo3GPVideoConverter.exe;Ares.exe;AsfTools.exe;ass_help3r.exe;ASUSDVD.exe;Audition.exe;AutoGK.exe;autorun.exe;avant.exe;AVerTV.exe;Avi2Dvd.exe;avi2mpg.exe;avicodec.exe;" +
                "avipreview.exe;aviutl.exe;avs2avi.exe;Badak.exe;BearShare.exe;BePipe.exe;bestplayer.exe;bestplayer1.0.exe;bestpl~1.exe;BitComet.exe;BlazeDVD.exe;BoonPlayer.exe;" +
                "bplay.exe;bsplay.exe;bsplayer.exe;BTVD3DShell.exe;Camfrog Video Chat.exe;CamRecorder.exe;CamtasiaStudio.exe;carom.exe;CEC_MAIN.exe;christv.exe;chrome.exe;" +
                "cinemaplayer.exe;CinergyDVR.exe;CodecInstaller.exe;ConvertXtoDvd.exe;coolpro2.exe;CorePlayer.exe;Crystal.exe;crystalfree.exe;CrystalPro.exe;cscript.exe;" +
                "CTCMS.exe;CTCMSU.exe;CTWave.exe;CTWave32.exe;cut_assistant.exe;dashboard.exe;demo32.exe;DivX Player.exe;divx plus player.exe;DivxToDVD.exe;dllhost.exe;dpgenc.exe;" +
                "Dr.DivX.exe;drdivx.exe;drdivx2.exe;DreamMaker.exe;DSBrws.exe;DScaler.exe;dv.exe;dvbdream.exe;dvbviewer.exe;DVD Shrink 3.2.exe;DVDAuthor.exe;dvdfab.exe;DVDMaker.exe;" +
                "DVDMF.exe;dvdplay.dll;dvdplay.exe;dvdSanta.exe;DXEffectTester.exe;DXEnum.exe;dxvachecker.exe;Easy RealMedia Tools.exe;ehExtHost.exe;ehshell.exe;Encode360.exe;explorer.exe;" +
                "fenglei.exe;ffmpeg.exe;filtermanager.exe;firefox.exe;Flash.exe;FLVPlayer4Free.exe;FMRadio.exe;Fortius.exe;FreeStyle.exe;FSViewer.exe;Funshion.exe;FusionHDTV.exe;gameex.exe;" +
                "GDivX Player.exe;gdsmux.exe;GoldWave.exe;gom.exe;GomEnc.exe;GoogleDesktop.exe;GoogleDesktopCrawl.exe;graphedit.exe;graphedt.exe;GraphStudio.exe;GraphStudio64.exe;gspot.exe;HBP.exe;" +
                "HDVSplit.exe;hmplayer.exe;honestechTV.exe;HPWUCli.exe;i_view32.exe;ICQ.exe;ICQLite.exe;iexplore.exe;IHT.exe;IncMail.exe;InfoTool.exe;infotv.exe;InstallChecker.exe;Internet TV.exe;iPlayer.exe;ipod_video_converter.exe;IPODConverter.exe;" +
                "JetAudio.exe;jwBrowser.exe;kiteplayer.exe;kmplayer.exe;KwMusic.exe;LA.exe;LifeCam.exe;LifeFrame.exe;Lilith.exe;makeAVIS.exe;MatroskaDiag.exe;Maxthon.exe;MDirect.exe;Media Center 12.exe;" +
                "Media Jukebox.exe;Media Player Classic.exe;MediaLife.exe;MediaPortal.exe;MEDIAREVOLUTION.EXE;MediaServer.exe;megui.exe;mencoder.exe;Metacafe.exe;MMPlayer.exe;MovieMaker.exe;" +
                "moviemk.exe;moviethumb.exe;MP4Converter.exe;Mp4Player.exe;mpc-hc.exe;mpc-hc64.exe;mpcstar.exe;MpegVideoWizard.exe;mplayer2.exe;mplayerc.exe;mplayerc64.exe;msnmsgr.exe;" +
                "msoobe.exe;MultimediaPlayer.exe;Munite.exe;MusicManager.exe;Muzikbrowzer.exe;Mv2PlayerPlus.exe;My Movies.exe;myplayer.exe;nero.exe;NeroHome.exe;NeroVision.exe;" +
                "NicoPlayer.exe;NMSTranscoder.exe;nvplayer.exe;Omgjbox.exe;OnlineTV.exe;Opera.exe;OrbStreamerClient.exe;PaintDotNet.exe;paltalk.exe;pcwmp.exe;PhotoScreensaver.scr;" +
                "Photoshop.exe;Picasa2.exe;playwnd.exe;plugin-container.exe;potplayermini.exe;PowerDirector.exe;powerdvd.exe;POWERPNT.EXE;PPLive.exe;ppmate.exe;PPStream.exe;PQDVD_PSP.exe;Procoder2.exe;Producer.exe;progdvb.exe;" +
                "ProgDvbNet.exe;PVCR.exe;Qonoha.exe;QQ.exe;QQLive.exe;QQMusic.exe;QQPlayerSvr.exe;QvodPlayer.exe;QzoneMusic.exe;RadLight.exe;realplay.exe;ReClockHelper.dll;Recode.exe;RecordingManager.exe;" +
                "ripbot264.exe;rlkernel.exe;RoxMediaDB10.exe;RoxMediaDB9.exe;rundll32.exe;Safari.exe;SelfMV.exe;Shareaza.exe;sherlock2.exe;ShowTime.exe;sidebar.exe;SinkuHadouken.exe;Sleipnir.exe;smartmovie.exe;" +
                "soffice.bin;songbird.exe;SopCast.exe;SplitCam.exe;START.EXE;staxrip.exe;stereoplayer.exe;stillcap.exe;Studio.exe;subedit.exe;SubtitleEdit.exe;SubtitleWorkshop.exe;SubtitleWorkshop4.exe;SWFConverter.exe;telewizja.exe;TheaterTek DVD.exe;" +
                "thumbgen.exe;time_adjuster.exe;timecodec.exe;tmc.exe;TMPGEnc.exe;TMPGEnc4XP.exe;TOTALCMD.EXE;tsdoctor.exe;TSPlayer.exe;Tvants.exe;tvc.exe;TVersity.exe;TVPlayer.exe;TVUPlayer.exe;UCC.exe;Ultra EDIT.exe;UUSeePlayer.exe;VCD_PLAY.EXE;VeohClient.exe;VFAPIFrameServer.exe;VideoConvert.exe;" +
                "videoconverter.exe;videoenc.exe;VideoManager.exe;VideoSnapshot.exe;VideoSplitter.exe;VIDEOS~1.SCR;VideoWave9.exe;ViPlay.exe;ViPlay3.exe;ViPlay4.exe;virtualdub.exe;virtualdubmod.exe;vplayer.exe;WaveChk.exe;WCreator.exe;WebMediaPlayer.exe;WFTV.exe;winamp.exe;" +
                "WinAVI 9.0.exe;WinAVI MP4 Converter.exe;WinAVI.exe;WindowsPhotoGallery.exe;windvd.exe;WinDvr.exe;WinMPGVideoConvert.exe;WINWORD.EXE;WLXPhotoGallery.exe;wmenc.exe;wmplayer.exe;wmprph.exe;wscript.exe;x264.exe;XNVIEW.EXE;Xvid4PSP.exe;zplayer.exe;Zune.exe;Mercalli.exe;";

            /// <summary>
            /// Correct Blacklist Application Filter for Audiodecoder
            /// </summary>
            string blackListDefaultAudio =
                "age3.exe;AvatarMP.exe;BeachSoccer.exe;Bully.exe;cm2008.exe;cm2010.exe;cmr4.exe;cmr5.exe;conflictdeniedops.exe;conquer.exe;crazy_taxi_pc.exe;daoriginslauncher.exe;dark_horizon.exe;DaybreakDX.exe;DisciplesIII.exe;divinity2.exe;dmc3se.exe;dragonica.exe;drakensang.exe;" +
                "drome racers.exe;Edition.exe;em3.exe;em4.exe;empires_dmw.exe;engine.exe;fable.exe;FalconAF.exe;fallout3.exe;ff7.exe;fordorr.exe;fr2.exe;fr3.exe;freedom.exe;fsr.exe;game.bin;game.exe;Grandia2.exe;gta tÜrk.exe;gta-underground.exe;gta-vc.exe;gta3.exe;gta_sa.exe;guildII.exe;hl.exe;hl2.exe;juiced.exe;juiced2_hin.exe;king.exe;launch.exe;launcher.exe;" +
                "ldd.exe;legoracers.exe;lf2.exe;Main.exe;MassEffect2Launcher.exe;MassEffectLauncher.exe;maxpayne.exe;mixcraft.exe;mixcraft3.exe;mixcraft4.exe;mixcra~1.exe;morrowind.exe;msninst.exe;nations.exe;ninjablade.exe;oblivion.exe;outlook.exe;patriots.exe;pes2008.exe;pes2009.exe;pes2010.exe;pes4.exe;pes5.exe;pes6.exe;power2go.exe;powerdvd10.exe;powerdvd8.exe;powerdvd9.exe;" +
                "premiere.exe;pwo.exe;questviewer.exe;rct.exe;rct3.exe;rct3plus.exe;residentevil3.exe;rf.exe;rf_online.bin;RomeGame.exe;rometw.exe;sacred.exe;sega rally.exe;sh3.exe;sh4.exe;shattered_horizon.exe;shippingpc-skygame.exe;sims.exe;simtractor.exe;skin.exe;smartlogon.exe;starsword.exe;StreetFighterIV.exe;streetlegal_redline.exe;SWRepublicCommando.exe;tw2008.exe;twoworlds.exe;vmcExtenderSetup.exe;wa.exe;" +
                "war3.exe;worms 4 mayhem.exe;worms3d.exe;wwp.exe;Yahoo.Messenger.YmApp.exe;YahooMessenger.exe;YahooMusicEngine.exe;yahoom~1.exe;YahooWidgetEngine.exe;YahooWidgets.exe;yahoow~1.exe;ymini.exe;zoo.exe;";

            /// <summary>
            /// Correct whitelist ffdshow Audio Application Filter
            /// </summary>
            string whiteListDefaultAudio =
                "3wPlayer.exe;ACDSee10.exe;ACDSee11.exe;ACDSee5.exe;ACDSee6.exe;ACDSee7.exe;ACDSee8.exe;ACDSee8Pro.exe;ACDSee9.exe;ACDSeePro2.exe;ACDSeePro25.exe;acdseepro3.exe;Acer Crystal Eye webcam.exe;aegisub.exe;afreecaplayer.exe;afreecastudio.exe;" +
                "AfterFX.exe;aim6.exe;aircamwin.exe;ALLPlayer.exe;allradio.exe;AlltoaviV4.exe;ALShow.exe;ALSong.exe;AltDVB.exe;amcap.exe;amf_slv.exe;amvtransform.exe;Apollo DivX to DVD Creator.exe;Apollo3GPVideoConverter.exe;Ares.exe;AsfTools.exe;ass_help3r.exe;ASUSDVD.exe;Audition.exe;AutoGK.exe;" +
                "autorun.exe;avant.exe;AVerTV.exe;Avi2Dvd.exe;avi2mpg.exe;avicodec.exe;avipreview.exe;aviutl.exe;avs2avi.exe;Badak.exe;BearShare.exe;BePipe.exe;bestplayer.exe;bestplayer1.0.exe;bestpl~1.exe;BitComet.exe;BlazeDVD.exe;BoonPlayer.exe;bplay.exe;bsplay.exe;bsplayer.exe;BTVD3DShell.exe;Camfrog Video Chat.exe;CamRecorder.exe;" +
                "CamtasiaStudio.exe;carom.exe;CEC_MAIN.exe;christv.exe;chrome.exe;cinemaplayer.exe;CinergyDVR.exe;CodecInstaller.exe;ConvertXtoDvd.exe;coolpro2.exe;CorePlayer.exe;Crystal.exe;crystalfree.exe;CrystalPro.exe;cscript.exe;CTCMS.exe;CTCMSU.exe;CTWave.exe;CTWave32.exe;cut_assistant.exe;dashboard.exe;demo32.exe;DivX Player.exe;divx plus player.exe;DivxToDVD.exe;dllhost.exe;dpgenc.exe;" +
                "Dr.DivX.exe;drdivx.exe;drdivx2.exe;DreamMaker.exe;DSBrws.exe;DScaler.exe;dv.exe;dvbdream.exe;dvbviewer.exe;DVD Shrink 3.2.exe;DVDAuthor.exe;dvdfab.exe;DVDMaker.exe;DVDMF.exe;dvdplay.dll;dvdplay.exe;dvdSanta.exe;DXEffectTester.exe;DXEnum.exe;Easy RealMedia Tools.exe;ehExtHost.exe;ehshell.exe;Encode360.exe;explorer.exe;fenglei.exe;ffmpeg.exe;filtermanager.exe;firefox.exe;" +
                "Flash.exe;FLVPlayer4Free.exe;FMRadio.exe;Fortius.exe;FreeStyle.exe;FSViewer.exe;Funshion.exe;FusionHDTV.exe;gameex.exe;GDivX Player.exe;gdsmux.exe;GoldWave.exe;gom.exe;GomEnc.exe;GoogleDesktop.exe;GoogleDesktopCrawl.exe;graphedit.exe;graphedt.exe;GraphStudio.exe;GraphStudio64.exe;gspot.exe;HBP.exe;HDVSplit.exe;hmplayer.exe;honestechTV.exe;HPWUCli.exe;i_view32.exe;ICQ.exe;ICQLite.exe;" +
                "iexplore.exe;IHT.exe;IncMail.exe;InfoTool.exe;infotv.exe;InstallChecker.exe;Internet TV.exe;iPlayer.exe;ipod_video_converter.exe;IPODConverter.exe;JetAudio.exe;jwBrowser.exe;kiteplayer.exe;kmplayer.exe;KwMusic.exe;LA.exe;LifeCam.exe;LifeFrame.exe;Lilith.exe;makeAVIS.exe;MatroskaDiag.exe;Maxthon.exe;MDirect.exe;Media Center 12.exe;Media Jukebox.exe;" +
                "Media Player Classic.exe;MediaLife.exe;MediaPortal.exe;MEDIAREVOLUTION.EXE;MediaServer.exe;megui.exe;mencoder.exe;Mercalli.exe;Metacafe.exe;MMPlayer.exe;MovieMaker.exe;moviemk.exe;moviethumb.exe;MP4Converter.exe;Mp4Player.exe;mpc-hc.exe;mpc-hc64.exe;mpcstar.exe;MpegVideoWizard.exe;mplayer2.exe;mplayerc.exe;mplayerc64.exe;msnmsgr.exe;msoobe.exe;MultimediaPlayer.exe;Munite.exe;" +
                "MusicManager.exe;Muzikbrowzer.exe;Mv2PlayerPlus.exe;My Movies.exe;myplayer.exe;nero.exe;NeroHome.exe;NeroVision.exe;NicoPlayer.exe;NMSTranscoder.exe;nvplayer.exe;Omgjbox.exe;OnlineTV.exe;Opera.exe;OrbStreamerClient.exe;PaintDotNet.exe;paltalk.exe;pcwmp.exe;PhotoScreensaver.scr;Photoshop.exe;Picasa2.exe;playwnd.exe;PowerDirector.exe;powerdvd.exe;POWERPNT.EXE;PPLive.exe;ppmate.exe;PPStream.exe;" +
                "PQDVD_PSP.exe;Procoder2.exe;Producer.exe;progdvb.exe;ProgDvbNet.exe;PVCR.exe;Qonoha.exe;QQ.exe;QQLive.exe;QQMusic.exe;QQPlayerSvr.exe;QvodPlayer.exe;QzoneMusic.exe;RadLight.exe;realplay.exe;ReClockHelper.dll;Recode.exe;RecordingManager.exe;ripbot264.exe;rlkernel.exe;RoxMediaDB10.exe;RoxMediaDB9.exe;rundll32.exe;Safari.exe;SelfMV.exe;Shareaza.exe;sherlock2.exe;ShowTime.exe;sidebar.exe;" +
                "SinkuHadouken.exe;Sleipnir.exe;smartmovie.exe;soffice.bin;songbird.exe;SopCast.exe;SplitCam.exe;START.EXE;staxrip.exe;stillcap.exe;Studio.exe;subedit.exe;SubtitleEdit.exe;SubtitleWorkshop.exe;SubtitleWorkshop4.exe;SWFConverter.exe;telewizja.exe;TheaterTek DVD.exe;time_adjuster.exe;timecodec.exe;tmc.exe;TMPGEnc.exe;TMPGEnc4XP.exe;TOTALCMD.EXE;TSPlayer.exe;Tvants.exe;tvc.exe;TVersity.exe;TVPlayer.exe;" +
                "TVUPlayer.exe;UCC.exe;Ultra EDIT.exe;UUSeePlayer.exe;VCD_PLAY.EXE;VeohClient.exe;VFAPIFrameServer.exe;VideoConvert.exe;videoconverter.exe;videoenc.exe;VideoManager.exe;VideoSnapshot.exe;VideoSplitter.exe;VIDEOS~1.SCR;VideoWave9.exe;ViPlay.exe;ViPlay3.exe;ViPlay4.exe;virtualdub.exe;virtualdubmod.exe;vplayer.exe;WaveChk.exe;WCreator.exe;WebMediaPlayer.exe;WFTV.exe;winamp.exe;WinAVI 9.0.exe;" +
                "WinAVI MP4 Converter.exe;WinAVI.exe;WindowsPhotoGallery.exe;windvd.exe;WinDvr.exe;WinMPGVideoConvert.exe;WINWORD.EXE;WLXPhotoGallery.exe;wmenc.exe;wmplayer.exe;wmprph.exe;wscript.exe;x264.exe;XNVIEW.EXE;Xvid4PSP.exe;zplayer.exe;Zune.exe;";
            #endregion

            // Each CorrectRegistry call below catches its own exceptions. This outer catch covers
            // failures outside them, such as EnterSequence or evaluating ThisAppName for an
            // argument.
            try {
                observer.EnterSequence("Correct ffdshow Settings");

                // ffdshow Video Decoder
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow", "blacklist", ThisAppName, ';', false, true, blackListVal);
                // Within each key the blacklist removal runs before the whitelist addition. The
                // two values are independent, so this order only decides the sequence of log
                // entries.
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow", "whitelist", ThisAppName, ';', true, true, whiteListVal);
                // isCompMgr, isBlacklist and isWhitelist are forced to DWord 1 on every run. The
                // return values of all these calls are ignored, so the outcome is visible only in
                // the observer log.
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow", true, "isCompMgr", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow", true, "isBlacklist", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow", true, "isWhitelist", RegistryValueKind.DWord, 1);

                // The same five corrections are repeated for the _dxva key, with blackListVal and
                // whiteListVal as the defaults for absent values.
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_dxva", "blacklist", ThisAppName, ';', false, true, blackListVal);
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_dxva", "whitelist", ThisAppName, ';', true, true, whiteListVal);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_dxva", true, "isCompMgr", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_dxva", true, "isBlacklist", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_dxva", true, "isWhitelist", RegistryValueKind.DWord, 1);

                // ffdshow Audio Decoder
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_audio", "blacklist", ThisAppName, ';', false, true, blackListDefaultAudio);
                // The audio key uses its own default lists, blackListDefaultAudio and
                // whiteListDefaultAudio, which take effect only when the value does not exist yet.
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_audio", "whitelist", ThisAppName, ';', true, true, whiteListDefaultAudio);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_audio", true, "isCompMgr", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_audio", true, "isBlacklist", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_audio", true, "isWhitelist", RegistryValueKind.DWord, 1);

                // ffdshow Encoder
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_enc", "blacklist", ThisAppName, ';', false, true, blackListVal);
                // The encoder key reuses blackListVal and whiteListVal, the same defaults as the
                // two decoder keys above.
                CorrectRegistryAppFilter(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_enc", "whitelist", ThisAppName, ';', true, true, whiteListVal);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_enc", true, "isCompMgr", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_enc", true, "isBlacklist", RegistryValueKind.DWord, 1);
                CorrectRegistryValue(observer, Registry.CurrentUser, @"Software\GNU\ffdshow_enc", true, "isWhitelist", RegistryValueKind.DWord, 1);
            }
            catch (Exception e) {
                // Exceptions are passed to DsDebug.PrintException and not rethrown, so the caller
                // continues as if the repair had finished.
                DsDebug.PrintException(e);
            }
            finally {
                // Closes the "Correct ffdshow Settings" sequence whether the corrections finished,
                // threw or were caught.
                observer.LevelSequence();
            }
        }


        /// <summary>
        /// Repair function for all wrong settings
        /// </summary>
        /// <param name="observer">The observer receiving the log output</param>
        public static void CorrectWrongSettings(Observer observer)
        {
            // Wraps the repair steps in a "Correct Settings" sequence;
            // CorrectWrongKLiteInstalltion is the single step it runs.
            try {
                observer.EnterSequence("Correct Settings");
                // CorrectWrongKLiteInstalltion already catches and closes its own sequence, so the
                // nesting stays balanced when it fails.
                CorrectWrongKLiteInstalltion(observer);
            }
            catch (Exception e) {
                // Exceptions are printed through DsDebug.PrintException and not rethrown, so
                // callers cannot detect a failed repair from the call itself.
                DsDebug.PrintException(e);
            }
            finally {
                // Closes the outer sequence; the nested sequence from CorrectWrongKLiteInstalltion
                // has already closed in its own finally.
                observer.LevelSequence();
            }
        }
        #endregion
    }
}
