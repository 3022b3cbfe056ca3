/*
 * Declares, by its GUID, a COM interface that reads the camera path item by item. For an item
 * index it gives a time, an XYZ translation, rollershutter values and a rotation. It also gives
 * overall suppression limits for translation and rotation.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// IMercalliCameraPath
	/// </summary>
	[ComVisible(true), ComImport]
	[Guid("E80C313B-3522-4914-9C45-588BF96EE610")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMercalliCameraPath
	{
		[PreserveSig()]
		int get_ItemCount(
			out int count
			);

		[PreserveSig()]
		int CameraTimeAtFrame(
			int frameIndex, 
			out long frameTime);

		[PreserveSig()]
		int CameraTranslationXYZ(
			int frameIndex, 
			out float x, 
			out float y, 
			out float z);

		/// <summary>
		/// The four outputs line up with the tx, ty, speed and error arguments of
		/// CameraRollershutterItem.
		/// </summary>
		[PreserveSig()]
		int CameraRollershutterCompensation(
			int frameIndex, 
			out float tx, 
			out float ty,
			out float speed,
			out float error);

		[PreserveSig()]
		int CameraRotation(
			int frameIndex, 
			out float rx, 
			out float ry, 
			out float rz);

		/// <summary>
		/// Unlike the per-item methods, this takes no frame index, so one limit covers the whole
		/// path.
		/// </summary>
		[PreserveSig()]
		int SuppressionLimitTranslationXYZ(
			out float x, 
			out float y, 
			out float z);

		[PreserveSig()]
		int SuppressionLimitRotation(
			out float rx, 
			out float ry, 
			out float rz);
	} // public interface IMercalliCameraPath
} // namespace melveLia.Mercalli.DShow
