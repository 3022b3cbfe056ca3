/*
 * Defines Guids that tag the data type of a stored value, from signed integers and floats through
 * strings, containers, nodes, vectors, rectangles, ranges and a progress property. ValueSet passes
 * them as the dataType argument of Contains; for instance, ContainsSINT32 checks a key against
 * SINT32.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr
{
	public  class MedullaValueType
	{
		public static System.Guid GUID;

		/// <summary>
		/// There is no bool tag; ValueSet.ContainsBool tests SINT8 instead.
		/// </summary>
		public static System.Guid SINT32;

		public static System.Guid SINT16;

		public static System.Guid SINT8;

		public static System.Guid SINT64;

		public static System.Guid FLOAT32;

		public static System.Guid FLOAT64;

		/// <summary>
		/// CharString and UniString are different tags; ValueSet's string and name helpers test
		/// only UniString.
		/// </summary>
		public static System.Guid CharString;

		public static System.Guid UniString;

		public static System.Guid Container;

		public static System.Guid Node;

		public static System.Guid Vector3D32f;

		public static System.Guid Vector2D32f;

		/// <summary>
		/// The two rectangle tags differ by element type, and ContainsRectangle matches only the
		/// SINT32 form.
		/// </summary>
		public static System.Guid ValueType_Rectangle_SINT32;

		public static System.Guid ValueType_Rectangle_FLOAT32;

		public static System.Guid ValueType_Range_SINT64;

		public static System.Guid ValueType_ProgressProperty;

        /// <summary>
        /// Private, so the class serves only as a holder of static tags.
        /// </summary>
        private MedullaValueType()
        {
        }

		/// <summary>
		/// Runs once, before the first field read. It uses the uint, ushort, ushort and eight-byte
		/// Guid constructor, so hex and decimal literals such as 0x8D and 14 are plain byte values.
		/// </summary>
		static MedullaValueType()
		{
			GUID = new System.Guid(0xA7667EE9, 0x3A90, 0x4233, 0xB9, 0x9B, 0x8D, 0xE6, 0x8A, 6, 0xEE, 90);
			SINT32 = new System.Guid(0x524C24DD, 0xBCBE, 0x452A, 0x8C, 0x66, 0x8D, 14, 0, 0x71, 0xEB, 0xDA);
			SINT16 = new System.Guid(0x4BAFC7DE, 0x6DA8, 0x4E32, 0x85, 0x25, 0x1D, 0xCE, 3, 0xA6, 0x11, 0x73);
			SINT8 = new System.Guid(0x2A3D838F, 0x4DFB, 0x4F63, 0x97, 0xA8, 0xF9, 0xF5, 0x19, 0x53, 0xA7, 0x2E);
			SINT64 = new System.Guid(0x8DC2C7FF, 0x0155, 0x4523, 0xA1, 0xDF, 0x2E, 0x92, 0xC5, 0xB9, 0xFB, 0x5F);
			FLOAT32 = new System.Guid(0x7DB084EB, 0xE4BE, 0x4471, 0x9A, 0xF8, 0xB4, 0x83, 0x9B, 0x3C, 0xB0, 0x18);
			FLOAT64 = new System.Guid(0xFE562FC0, 0xE8EF, 0x4716, 179, 0xE2, 0, 0xCC, 0x38, 0xBD, 0x99, 0x15);
			CharString = new System.Guid(0x012D8865, 0x2985, 0x43ED, 0xB7, 0x55, 0x5C, 0x2E, 0xDA, 0xAF, 0xC0, 0x7E);
			UniString = new System.Guid(0x5FC2151B, 0x2DB0, 0x4D7C, 0x94, 0x9E, 220, 0x84, 0x9E, 0x7C, 0x63, 0x47);
			Container = new System.Guid(0x93601B8D, 0x89F7, 0x481F, 0xA1, 0x86, 0x87, 0xD3, 0x35, 0xBC, 0x56, 0x7E);
			Node = new System.Guid(0x014D6174, 0xF9F, 0x4D7C, 0xB7, 0x76, 0x92, 0x6A, 0xE8, 0x62, 0x4F, 0xB3);
			Vector3D32f = new System.Guid(0x21586E60, 0x7E5D, 0x43B8, 0x89, 0x54, 0x71, 0x9B, 0x8E, 0xAB, 0xDB, 0xAE);
			Vector2D32f = new System.Guid(0xD7318E81, 0x8620, 0x4B8A, 0x96, 0xF0, 0x74, 0xA2, 0xD2, 0xBB, 0x8E, 0xC6);
			ValueType_Rectangle_SINT32 = new System.Guid(0x2B06D5BC, 0xAC80, 0x41D4, 0x8E, 3, 0xFF, 0x5D, 0x6C, 0x9A, 0x23, 0x79);
			ValueType_Rectangle_FLOAT32 = new System.Guid(0x5491CE4A, 0x2098, 0x401C, 0xBE, 0xB4, 0xC2, 0xAD, 0x39, 0x2D, 0x7F, 0x24);
			ValueType_Range_SINT64 = new System.Guid(0x12A08F92, 0x6286, 0x4976, 0x91, 0xCA, 0x1A, 0x15, 0x2D, 0x51, 0xE5, 0x6F);
			ValueType_ProgressProperty = new System.Guid(0x6971318b, 0xd832, 0x48b7, 0x9f, 0x0e, 20, 0x12, 0xfa, 0x26, 0xc5, 0x50);
		}
    }
}
