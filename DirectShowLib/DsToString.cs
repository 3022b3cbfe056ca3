/*
 * Turns DirectShow objects and identifiers into readable text. Filter and pin names are read
 * through QueryFilterInfo and QueryPinInfo and passed through XmlString, which strips control
 * characters. GUIDs are named by reflecting over the public fields of the constant classes, and a
 * media subtype built from a four-character code falls back to that code as text. Integer
 * compression values show as four characters when every byte is printable, and as hex otherwise.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Reflection;

namespace DirectShowLib
{
    public sealed class DsToString
    {
        /// <summary>
        /// Private constructor: every member is static, so no instance is made.
        /// </summary>
        private DsToString()
        {}

        /// <summary>
        /// Check the string for control characters. Removes all control characters.
        /// XML doesn't support control characters. Use this function before sending a string into an
        /// XML routine.
        /// </summary>
        /// <param name="txt">String to be checked for control characters.</param>
        public static string XmlString(string txt)
        {
            if( !string.IsNullOrEmpty(txt) )
            {
                // Find first control character. If all characters are normal, then don't do expensive operations.
                int curPos = txt.Length;
                // Scans from the end and stops at the first control character found; if none is
                // found curPos ends at -1, and the input is returned without building a new
                // string.
                while( --curPos >= 0 )
                    if( char.IsControl(txt[curPos]) )
                        break;
                if( curPos >= 0 )
                { 
                    StringBuilder sb = new StringBuilder();
                    for( curPos = 0 ; curPos<txt.Length ; ++curPos )
                    {
                        char ch = txt[curPos];
                        if( !char.IsControl(ch) )
                            sb.Append(ch);
                    }
                    // If every character was a control character, a fixed placeholder is returned
                    // instead of an empty string.
                    if( sb.Length == 0 )
                        sb.Append("-Illegnal Chars--");
                    txt = sb.ToString();
                }
            }
            // Null and empty input come back unchanged.
            return txt;
        }

        public static string BaseFilterToString( IBaseFilter bf )
        {
            if (bf == null)
                return "*null-pointer*";

            DirectShowLib.FilterInfo fi = new FilterInfo();
            string txt = "";
            try
            {
                int hr = bf.QueryFilterInfo( out fi );
                // Any result other than zero, S_FALSE included, is treated as an error.
                if (hr != 0)
                {
                    txt = "*error*";
                }
                else
                {
                    txt = XmlString(fi.achName);
                }
            }
            finally
            {
                // Runs whether or not the query succeeded; fi starts as a new FilterInfo, so it
                // always holds a value here.
                DsUtils.FreeFilterInfo(fi);
            }
            return txt;
        }

        public static string PinToString( IPin pn )
        {
            if( pn == null )
                return "*null-pointer*";

            DirectShowLib.FilterInfo fi = new FilterInfo();
            DirectShowLib.PinInfo pi = new PinInfo();
            string txt = "";
            try
            {
                int hr = pn.QueryPinInfo( out pi );
                if (hr != 0)
                {
                    txt = "*error*";
                }
                else
                {
                    hr = pi.filter.QueryFilterInfo(out fi);
                    if (hr != 0)
                    {
                        txt = "*error2*";
                    }
                    else
                    {
                        // Direction comes first, so an output pin named Capture on a filter named
                        // Cam reads: Output Pin "Capture" from Filter "Cam".
                        txt = string.Format("{1} Pin \"{0}\" from Filter \"{2}\"", XmlString(pi.name), pi.dir.ToString(), XmlString(fi.achName));
                    }
                }
            }
            finally
            {
                DsUtils.FreeFilterInfo(fi);
                DsUtils.FreePinInfo(pi);
            }
            return txt;
        }

        public static string BmhCompression( int val )
        {
            // Splits the value into its four bytes, lowest first, and each byte becomes one
            // character.
            char b1 = (char)(val & 255);
            char b2 = (char)((val >> 8) & 255);
            char b3 = (char)((val >> 16) & 255);
            char b4 = (char)((val >> 24) & 255);

            // Values 0 to 3 get fixed names before any character check is made.
            switch( val )
            {
                case 0 : return "RGB";
                case 1 : return "RLE8";
                case 2 : return "RLE4";
                case 3 : return "BITFIELDS";
            }

            // A zero byte passes these checks and is kept as a '\0' character. For 0x12345678 the
            // bytes are 'x', 'V' and '4', then 0x12, a control character, so the result is the hex
            // text 12345678.
            if( b1 != 0 && !char.IsLetterOrDigit(b1) && !char.IsWhiteSpace(b1) )
                return val.ToString("X");

            if( b2 != 0 && !char.IsLetterOrDigit(b2) && !char.IsWhiteSpace(b2) )
                return val.ToString("X");

            if( b3 != 0 && !char.IsLetterOrDigit(b3) && !char.IsWhiteSpace(b3) )
                return val.ToString("X");
            
            if( b4 != 0 && !char.IsLetterOrDigit(b4) && !char.IsWhiteSpace(b4) )
                return val.ToString("X");
           
            // Lowest byte first, so 0x32595559 gives the bytes 0x59, 0x55, 0x59, 0x32, which read
            // YUY2.
            return string.Format("{0}{1}{2}{3}", b1, b2, b3, b4);
        }

        public static string AMMediaTypeToString( AMMediaType pmt )
        {
            // Six fields separated by spaces: major type, subtype, format type, two flag words and
            // the sample size.
            return string.Format( "{0} {1} {2} {3} {4} {5}", 
                MediaTypeToString(pmt.majorType),
                MediaSubTypeToString(pmt.subType),
                MediaFormatTypeToString(pmt.formatType),
                pmt.fixedSizeSamples ? "FixedSamples" : "NotFixedSamples",
                pmt.temporalCompression ? "TemporalCompression" : "NotTemporalCompression",
                pmt.sampleSize.ToString());
        }

        public static string AMMediaTypeToStringFull(AMMediaType pmt)
        {
            string baseformat = AMMediaTypeToString(pmt);
            string videoformat = "";
            if (pmt.majorType == MediaType.Video)
            {
                DsVanilla.MediaTypeVideoInfo mt = DsVanilla.MediaTypeVideoInfo.From(pmt);
                if (mt != null)
                {
                    videoformat = mt.ToString();
                }
            }     
            // The video part is added only for video media types whose format
            // MediaTypeVideoInfo.From can read; otherwise the result ends with a trailing space.
            return baseformat + " " + videoformat;
        }

        public static string MediaTypeToString(Guid guid)
        {
            return WalkClass(typeof(MediaType), guid);
        }

        public static string MediaSubTypeToString(Guid guid)
        {
            string ss = WalkClass(typeof(MediaSubType), guid);

            // A length of 36 means WalkClass found no field name and returned the GUID in its
            // hyphenated form.
            if (ss.Length == 36)
            {
                string end = ss.Substring(8);
                // Guid.ToString writes lower-case hex, so the text is upper-cased before it is
                // compared with the suffix.
                end = end.ToUpper();
                if (end == "-0000-0010-8000-00AA00389B71")  // specific MediaSubType - not all MediaSubType has this end-string
                {
                    // This MediaSubType is just the fourcc followed by this specific end-string
                    byte[] bytes = new byte[]{ Convert.ToByte(ss.Substring(6,2),16), 
                                               Convert.ToByte(ss.Substring(4,2),16), 
                                               Convert.ToByte(ss.Substring(2,2),16), 
                                               Convert.ToByte(ss.Substring(0,2),16) };

                    // The first eight hex digits print the first GUID field high byte first;
                    // taking the pairs from the end puts the code bytes back in memory order.
                    // Example: 32595559-0000-0010-8000-00aa00389b71 gives 0x59, 0x55, 0x59, 0x32,
                    // which read YUY2. Zero bytes are then shown as spaces.
                    if( bytes[0] == 0 )
                        bytes[0] = (byte)' ';
                    if( bytes[1] == 0 )
                        bytes[1] = (byte)' ';
                    if( bytes[2] == 0 )
                        bytes[2] = (byte)' ';
                    if( bytes[3] == 0 )
                        bytes[3] = (byte)' ';

                    // Converted only when all four bytes are printable ASCII; otherwise the GUID
                    // text is kept.
                    if( (bytes[0] >= 32 && bytes[0] < 128) && 
                        (bytes[1] >= 32 && bytes[1] < 128) && 
                        (bytes[2] >= 32 && bytes[2] < 128) && 
                        (bytes[3] >= 32 && bytes[3] < 128) )
                        ss = System.Text.Encoding.ASCII.GetString(bytes);
                }
            }
            return ss;
        }

        public static string MediaFormatTypeToString(Guid guid)
        {
            return WalkClass(typeof(FormatType), guid);
        }

        public static string CodecApiIdToString(Guid guid)
        {
            return WalkClass(typeof(CodecApiID), guid);
        }

        public static string GuidToString(Guid guid)
        {
            // Searches the classes in this order and returns the first match, so a GUID defined in
            // two classes is named after the earlier one. A match reads as Class.Field; with no
            // match the plain GUID text is returned.
            return WalkClasss(guid,
                typeof(CodecApiID),
                typeof(FilterCategory),
                typeof(VMRClsId),
                typeof(TVEClsId),
                typeof(ENCAPIClsId),
                typeof(MediaType),
                typeof(MediaSubType),
                typeof(FormatType),
                typeof(DSAttrib),
                typeof(PropSetID),
                typeof(PinCategory),
                typeof(FindDirection),
                typeof(TimeFormat),
                typeof(PropertyPages),
                typeof(BDANodeCategory)
                );
        }

        internal static string WalkClass(System.Type MyType, Guid guid)
        {
            // Only public fields are examined. A field is matched when its value is a Guid equal
            // to the one sought, and the first match by field order wins.
            FieldInfo[] MyFieldInfo = MyType.GetFields();
            object d;
            foreach (FieldInfo i in MyFieldInfo)
            {
                d = null;
                d = i.GetValue(null);
                if ((d is Guid) && ((Guid)d == guid))
                {
                    return i.Name;
                }
            }
            // With no match this returns the 36-character hyphenated lower-case form, which
            // MediaSubTypeToString checks for.
            return guid.ToString();
        }

        internal static string WalkClass(System.Type MyType, int hr)
        {
            FieldInfo[] MyFieldInfo = MyType.GetFields();
            object d;
            foreach (FieldInfo i in MyFieldInfo)
            {
                d = null;
                d = i.GetValue(null);
                if ((d is int) && ((int)d == hr))
                {
                    return i.Name;
                }
            }
            // With no match the value is written as lower-case hex with a 0x prefix, e.g.
            // -2147024882 gives 0x8007000e.
            return "0x" + hr.ToString("x");
        }


        internal static string WalkClasss(Guid guid, params System.Type[] types)
        {
            foreach (System.Type MyType in types)
            {
                FieldInfo[] MyFieldInfo = MyType.GetFields();
                object d;
                foreach (FieldInfo i in MyFieldInfo)
                {
                    d = null;
                    d = i.GetValue(null);
                    if ((d is Guid) && ((Guid)d == guid))
                    {
                        // Unlike WalkClass, the declaring class name is prefixed, because the GUID
                        // may come from any of several classes.
                        return i.DeclaringType.Name + "." + i.Name;
                    }
                }
            }
            return guid.ToString();
        }

    }
}
