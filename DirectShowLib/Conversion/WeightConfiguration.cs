/*
 * Groups weights into ranked lists and turns a filter into a verdict. MatchFilter scores the
 * filter against a static ignore list, then against the instance lists Bad, Low, High, Top and
 * Neutral in that order, keeping the list that gave the highest score. A hit in the ignore list
 * returns Bad at once, and a score of 1000 stops the search. A later list wins only with a
 * strictly higher score, so ties go to the earlier list. The IBaseFilter overload builds the
 * compare info from the filter's class id and display string, and two static properties lazily
 * build and cache configurations from MakeSafeConfiguration.
 */
using System.Diagnostics;
using System.Collections.Generic;

namespace DirectShowLib.Conversion
{
    public class WeightList : List<Weight> { }

    public class WeightConfiguration
    {
        #region configurations

        /// <summary>
        /// The lists are returned by reference and filled by callers through AddRange; changing
        /// them changes the configuration in place.
        /// </summary>
        public WeightList TopFilters { [DebuggerStepThrough] get { return mTopFilters; } }
        public WeightList HighFilters { [DebuggerStepThrough] get { return mHighFilters; } }
        public WeightList LowFilters { [DebuggerStepThrough] get { return mLowFilters; } }
        public WeightList BadFilters { [DebuggerStepThrough] get { return mBadFilters; } }
        public WeightList NeutralFilters { [DebuggerStepThrough] get { return mNeutralFilters; } }
        /// <summary>
        /// Static and shared by every configuration, clones included; any entry that scores above
        /// zero forces Bad in all of them.
        /// </summary>
        public static WeightList IgnoreFilters { [DebuggerStepThrough] get { return mIgnoreFilters; } }

        private void ClearCache()
        {
        }

        private WeightList mTopFilters = new WeightList();
        private WeightList mHighFilters = new WeightList();
        private WeightList mLowFilters = new WeightList();
        private WeightList mBadFilters = new WeightList();
        private WeightList mNeutralFilters = new WeightList();
        private static WeightList mIgnoreFilters = new WeightList();

        #endregion

        #region preconfigured weight configurations

        /// <summary>
        /// Null until ForSafeBuilds is first read, then cached for the process.
        /// </summary>
        private static WeightConfiguration mSafeConfiguration;
        
        /// <summary>
        /// Built by its own MakeSafeConfiguration call, so edits to its lists do not affect
        /// mSafeConfiguration.
        /// </summary>
        private static WeightConfiguration mTrustedConfiguration;
       
        #endregion

        #region Constructor

        public WeightConfiguration()
        {
        }

        #endregion

        #region clone

        /// <summary>
        /// Copies the five instance lists into new lists holding the same Weight objects. List
        /// edits on the copy leave the original alone, but changes to a shared Weight's properties
        /// show in both. The ignore list is static and therefore already shared.
        /// </summary>
        public WeightConfiguration Clone()
        {
            WeightConfiguration copy = new WeightConfiguration();
            copy.TopFilters.AddRange(TopFilters);
            copy.NeutralFilters.AddRange(NeutralFilters);
            copy.BadFilters.AddRange(BadFilters);
            copy.HighFilters.AddRange(HighFilters);
            copy.LowFilters.AddRange(LowFilters);
            return copy;
        }
        #endregion

        #region  match

        public WeightResult MatchFilter(WeightCompareInfo inf)
        {
            // Neutral is the answer when no list scores above zero.
            WeightResult result = WeightResult.Neutral;
            int val;
            int maxVal = 0;

            // first match with ignores
            foreach (Weight w in IgnoreFilters)
            {
                val = w.Match(inf);
                if (val > 0)
                {
                    // Returned before any other list is scored, so an ignore entry outranks even a
                    // Top CLSID match.
                    return WeightResult.Bad; // ignored filters overrule all
                }
            }

            // match with bads
            foreach (Weight w in BadFilters)
            {
                val = w.Match(inf);
                if (val > maxVal)
                {
                    maxVal = val;
                    result = WeightResult.Bad;
                }
            }
            // 1000 is the CLSID score; once it is reached, the remaining lists are skipped.
            if (maxVal == 1000)
                return result;

            // match with lows
            foreach (Weight w in LowFilters)
            {
                val = w.Match(inf);
                // The test is strictly greater: a Low substring hit scoring the same as a Bad one
                // leaves the result Bad.
                if (val > maxVal)
                {
                    maxVal = val;
                    result = WeightResult.Lower;
                }
            }
            if (maxVal == 1000)
                return result;

            // match with highs
            foreach (Weight w in HighFilters)
            {
                val = w.Match(inf);
                if (val > maxVal)
                {
                    maxVal = val;
                    // Example: for a candidate named "xABCdef" (7 characters), a Low substring
                    // weight "abc" scores 7 and a High Full weight "xabcdef" scores 900, so the
                    // result becomes Higher.
                    result = WeightResult.Higher;
                }
            }
            if (maxVal == 1000)
                return result;

            // match with top filters
            foreach (Weight w in TopFilters)
            {
                val = w.Match(inf);
                if (val > maxVal)
                {
                    maxVal = val;
                    result = WeightResult.Top;
                }
            }
            if (maxVal == 1000)
                return result;

            // match with neutral finally
            foreach (Weight w in NeutralFilters)
            {
                val = w.Match(inf);
                if (val > maxVal)
                {
                    maxVal = val;
                    // The neutral list can still override earlier lists: a Bad substring score of
                    // 7 is replaced by Neutral when a neutral weight hits by CLSID with 1000.
                    result = WeightResult.Neutral;
                }
            }
            return result;
        }

        /// <summary>
        /// A null filter yields Neutral without any lookup.
        /// </summary>
        public WeightResult MatchFilter(IBaseFilter filter)
        {
            WeightResult result = WeightResult.Neutral;
            if (filter != null)
            {
                WeightCompareInfo inf = new WeightCompareInfo();
                // The class id and display string fill the compare info; the string comes from
                // DsToString.BaseFilterToString, so name weights must match that text.
                filter.GetClassID(out inf.Clsid);
                inf.Name = DsToString.BaseFilterToString(filter);
                result = MatchFilter(inf);
            }
            return result;
        }

        #endregion match

        #region static weight definition

        /// <summary>
        /// return configuration wich containes only safe components, means components wich do not damage 
        /// video/mpeg2 renders h264 decoders and other things ...
        /// </summary>
        public static WeightConfiguration ForSafeBuilds
        {
            // Built on first read and then returned as the same instance to every caller, so
            // changes to its lists persist for later callers.
            get
            {
                if (mSafeConfiguration == null)
                {
                    mSafeConfiguration = MakeSafeConfiguration();
                }
                return mSafeConfiguration;
            }
        }

        /// <summary>
        /// Weight configuration that treats the low filters as bad filters
        /// </summary>
        public static WeightConfiguration TrustedWeights
        {
            get
            {
                if (mTrustedConfiguration == null)
                {
                    mTrustedConfiguration = MakeSafeConfiguration();
                    // Low weights are appended after the bad ones. Because Bad is scored first and
                    // ties keep the earlier list, a Low entry that hits now gives Bad; for
                    // example, a substring hit scoring 7 is found as Bad 7, and the Low 7 does not
                    // replace it.
                    mTrustedConfiguration.BadFilters.AddRange(mTrustedConfiguration.LowFilters);
                }
                return mTrustedConfiguration;
            }
        }

        /// <summary>
        /// Each call returns a new configuration with fresh lists over the shared static Weight
        /// objects; the static ignore list is left as it is.
        /// </summary>
        public static WeightConfiguration MakeSafeConfiguration()
        {
            WeightConfiguration conf = new WeightConfiguration();
            conf.TopFilters.AddRange(new Weight[] { 
                Weight.MicrosoftDTVDVDVideoDecoder });
            conf.HighFilters.AddRange(new Weight[] { 
                Weight.HaaliMediaSplitterAR,
                Weight.FFDhowName,
                Weight.MPCMP4Splitter,
                Weight.MicrosoftDecoderDMO,
                Weight.MicrosoftMPEG2Demultiplexer,
                Weight.MicrosoftMPEG2Splitter, 
                Weight.MicrosoftMJPEGDecompressor,
                Weight.ACMWrapper,
                Weight.DVVideoDecoder});
            // Mixes substring weights, which catch any filter name containing the pattern, with
            // CLSID-only weights for single filters.
            conf.LowFilters.AddRange(new Weight[] { 
                Weight.MainConceptName, 
                Weight.CreativeMP4Splitter,
                Weight.ArcSoftName,
                Weight.CyberLinkName,
                Weight.CorelName,
                Weight.MonogramAACDecoder,
                Weight.UleadName,
                Weight.PinnacleName,
                Weight.CanonName,
                Weight.DivXAACDecoder, 
                Weight.NeroName,
                Weight.SonyName,
                Weight.PanasonicName,
                Weight.TechSmithName,
                Weight.DivXName,
                Weight.MediaLooksName,
                Weight.CineFormName,
                Weight.MARUSplitter,
                Weight.MARUDecoder,
                Weight.PixelaMpegSplitter });

            // Mostly whole-name weights, so a filter lands here only when its name string equals
            // an entry exactly, apart from case.
            conf.BadFilters.AddRange(new Weight[] { 
                Weight.DivXWMAAudio,
                Weight.VfWMSScreen9encoderDMO,
                Weight.VfWWMAudioEncoderDMO,
                Weight.VfWWMSpeechEncoderDMO,
                Weight.VfWWMVideo8EncoderDMO,
                Weight.VfWWMVideo9EncoderDMO,
                Weight.VfWCanopusC210Encoder,
                Weight.VfWCanopusHQEncoder,
                Weight.VfWCanopusHQXEncoder,
                Weight.VfWMercalliVegasSaver,
                Weight.VfWSonicAVCVideoEncoder,
                Weight.VfWRoxioSmartAVCEncode,
                Weight.DivX661YV12DecoderName,
                Weight.VfWAudioMPEGLayer3,
                Weight.VfWAudioGSM610,
                Weight.VfWMessengerAudioCodec,
                Weight.PinnacleWaveFormatExDetective,
                Weight.VfW3GPG2Muxer,
                Weight.VfWAviWriterFilter,
                Weight.VfWMP4Muxer,
                Weight.PinnacleAviPassName,
                Weight.VfWffdshowVideoEncoder,
                Weight.MediaLooksQTSource,
                Weight.CyberLinkMPEG4Splitter,
                Weight.CyberLinkVideoSPDecoder,
                Weight.XEBDADAudioDecoder,
                Weight.PinnacleDCxxMJPEGDecompressor,
                Weight.PinnacleVOBMPEG2VideoCodec
            });
            // A CLSID hit here scores 1000 and, because this list comes last, replaces any lower
            // substring score from the Low list with Neutral.
            conf.NeutralFilters.AddRange(new Weight[] {
               Weight.MainConceptMP4Demultiplexer  
            });
            return conf;
        }

        #endregion
    }
}
