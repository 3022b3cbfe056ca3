/*
 * Holds a major type and subtype GUID pair with value equality, so lists can detect duplicate
 * pairs, and ToString shows both GUIDs as readable names.
 */
using System;

namespace DirectShowLib.Conversion
{
    public class MediaTypeGuidPair
    {	
		public Guid MajorType;
		public Guid SubType;

        public MediaTypeGuidPair()
		{
            MajorType = Guid.Empty;
            SubType = Guid.Empty;
		}

		public MediaTypeGuidPair(Guid majorType, Guid subType)
		{
            MajorType = majorType;
            SubType = subType;
		}

        public override string ToString()
        {
            return String.Format ("{0} {1}", DsToString.MediaTypeToString(MajorType), DsToString.MediaSubTypeToString(SubType));
        }

        public override bool Equals(object obj)
        {
            // A null argument or an argument of another type is never equal to a pair.
            MediaTypeGuidPair item = obj as MediaTypeGuidPair;
            return item != null && item.MajorType.Equals(MajorType) && item.SubType.Equals(SubType);
        }

        public override int GetHashCode()
        {
            // Adding the two hashes keeps equal pairs on equal hashes; a pair and its swapped form
            // also hash alike, but Equals still tells them apart.
            return MajorType.GetHashCode() + SubType.GetHashCode();
        }
	}
}
