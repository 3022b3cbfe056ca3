/*
 * Exposes fixed class identifiers as static Guid fields, one per native object kind: critical
 * sections, singletons, node lists, values, dictionaries, value sets, services, an allocator, a
 * registry and the bootstrap. All are assigned in the static constructor, and the private
 * constructor leaves the class as a pure holder of these values.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr
{
	/// <summary>
	/// The fields are not readonly; their values are those set in the static constructor, which
	/// runs before any field is first read.
	/// </summary>
	public  class MedullaCLSID
	{
		public static System.Guid GlobalCriticalSection;

		public static System.Guid GlobalSingleton;

		public static System.Guid NodeList;

		/// <summary>
		/// The plain, Unsafe and Lockable variants of node lists, dictionaries and value sets each
		/// have their own Guid, so a variant is selected only by passing its exact identifier.
		/// </summary>
		public static System.Guid UnsafeNodeList;

		public static System.Guid LockableNodeList;

		public static System.Guid Value;

		public static System.Guid ReadOnlyValue;

		public static System.Guid GlobalObjectFactory;

		public static System.Guid UnsafeDictionaryGUID;

		public static System.Guid DictionaryGUID;

		public static System.Guid LockableDictionaryGUID;

		public static System.Guid ValueSet;

		public static System.Guid UnsafeValueSet;

		public static System.Guid LockableValueSet;

		public static System.Guid DirectoryService;

		public static System.Guid ClassRegisterService;

		public static System.Guid MemoryAllocator;

		public static System.Guid ClsidRegistry;

		public static System.Guid MasterBootstrap;

		/// <summary>
		/// Private, so no instance can be created and only the static fields are used.
		/// </summary>
		private MedullaCLSID()
		{
		}

		/// <summary>
		/// Each value uses the Guid constructor taking a uint, two ushorts and eight bytes, which
		/// is why first parts above int range are accepted. Hex and decimal byte literals are mixed
		/// freely; only the byte value matters.
		/// </summary>
		static MedullaCLSID()
		{
			GlobalCriticalSection = new System.Guid(0x28BF0045, 0x6C93, 0x40D6, 175, 0x9E, 0xF3, 24, 0xB6, 0xDE, 0x27, 0xA4);
			GlobalSingleton = new System.Guid(0xB0097FAB, 0x7B89, 0x4496, 0xB5, 9, 40, 0x1F, 0xBC, 0x40, 0x2B, 0x56);
			NodeList = new System.Guid(0xCAB670AA, 0xF607, 0x4FDB, 0x9A, 0x90, 0x80, 0xAD, 0x49, 0x65, 0xA7, 0x32);
			UnsafeNodeList = new System.Guid(0x2D00EE57, 0xBC30, 0x44AA, 0xB8, 0x3D, 1, 0xA7, 0x25, 0x54, 0x75, 0xA0);
			LockableNodeList = new System.Guid(0x9BF700C9, 0x168B, 0x495D, 0xA4, 0x22, 0x53, 19, 0x44, 190, 28, 70);
			Value = new System.Guid(0xEB745675, 0x051D, 0x4863, 0xBB, 0xAB, 160, 236, 24, 0x7C, 0xF4, 0x25);
			ReadOnlyValue = new System.Guid(0x8DFE7961, 0xF0BA, 0x4A8A, 0x92, 2, 0xA0, 0xAF, 0x7B, 0x9B, 10, 0x57);
			GlobalObjectFactory = new System.Guid(0xB9C7C3DB, 0x4E83, 0x4C5A, 0xBB, 0x81, 0xC7, 0x18, 0x84, 220, 0x79, 0x3D);
			UnsafeDictionaryGUID = new System.Guid(0x4B462101, 0x383B, 0x4835, 0xBB, 140, 0x7D, 0xDE, 0xF8, 0xC9, 0x18, 0x5F);
			DictionaryGUID = new System.Guid(0xD08B871B, 0x86AE, 0x4609, 0x92, 0xEE, 0xEF, 0xC9, 11, 0xC1, 0xFC, 160);
			LockableDictionaryGUID = new System.Guid(0xF2595B3A, 0xEBCE, 0x4E92, 0x9E, 0xC0, 180, 0x4C, 70, 0xC3, 0x73, 0xF7);
			ValueSet = new System.Guid(0xB3500CEC, 0xE7AB, 0x443C, 0xA3, 190, 0x18, 0x56, 0x4A, 0xDF, 0x92, 0x21);
			UnsafeValueSet = new System.Guid(0xD0BCC845, 0x12, 0x428E, 0xBD, 0x6D, 0xE0, 11, 0xD1, 0x4A, 0x95, 180);
			LockableValueSet = new System.Guid(0xAAE91A72, 0x35F8, 0x4691, 0x95, 0x66, 11, 0xD4, 0xE4, 0xE7, 0xB0, 0xBD);
			DirectoryService = new System.Guid(0x7D6F80B1, 0xA062, 0x4E8B, 150, 210, 0x3E, 0xF5, 0x74, 0xCA, 0xD1, 160);
			ClassRegisterService = new System.Guid(0x7CE8E2D9, 0x922C, 0x4109, 0xB9, 50, 0x94, 0xE2, 0x55, 0xD7, 0x1A, 0x93);
			MemoryAllocator = new System.Guid(0x2424F84C, 0x2305, 0x424D, 0x9B, 0x15, 0xBA, 0xC7, 0x74, 13, 0x86, 0xB6);
			ClsidRegistry = new System.Guid(0xFDBC992D, 0x2B9E, 0x4D05, 130, 1, 0xA6, 0x7D, 0x16, 0x21, 0x8A, 0x3F);
			MasterBootstrap = new System.Guid(0xEF048D6C, 0x43FD, 0x42C2, 0x90, 0xC4, 0x5F, 0xC2, 130, 0xBD, 0x8B, 0x77);
		}
	}
}
