/*
 * Declares, by its GUID, a COM interface for the profile settings as put/get pairs. They cover
 * border mode, view scale, black border, dynamic camera and rollershutter compensation.
 * Translation and geometry have smoothing factors. The X, Y and Z rotations and Z translation each
 * have an on/off switch and a smoothing factor. Every method returns its HRESULT as an int instead
 * of throwing.
 */
using System;
using System.Runtime.InteropServices;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// IMercalliProfile
	/// </summary>
	[ComVisible(true), ComImport]
	[Guid("5D1094EE-B4C1-4f8e-B19D-514E2507D3F6")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IMercalliProfile
	{
		/// <summary>
		/// The mode uses the BorderMode enum from melveLia.Mercalli.Core, so both sides must agree
		/// on its values.
		/// </summary>
		[PreserveSig()]
		int put_BorderMode(
			melveLia.Mercalli.Core.BorderMode mode);

		[PreserveSig()]
		int get_BorderMode(
			out melveLia.Mercalli.Core.BorderMode mode);

		[PreserveSig()]
		int put_ViewScale(
			float scale);

		[PreserveSig()]
		int get_ViewScale(
			out float scale);

		[PreserveSig()]
		int put_TranslationSmoothing(
			float factor);

		[PreserveSig()]
		int get_TranslationSmoothing(
			out float factor);

		[PreserveSig()]
		int put_GeometrySmoothing(
			float factor);

		[PreserveSig()]
		int get_GeometrySmoothing(
			out float factor);

		/// <summary>
		/// UnmanagedType.Bool marshals the flag as a 4-byte Win32 BOOL, so the native side sees
		/// zero for false and nonzero for true.
		/// </summary>
		[PreserveSig()]
		int put_BlackBorder(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_BlackBorder(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_DynamicCamera(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_DynamicCamera(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_RollershutterCompensation(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_RollershutterCompensation(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		/// <summary>
		/// Each rotation axis pairs this kind of on/off switch with its own smoothing factor.
		/// Setting the factor does not by itself turn compensation on for that axis.
		/// </summary>
		[PreserveSig()]
		int put_ZRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_ZRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_ZRotationSmoothing(
			float factor);

		[PreserveSig()]
		int get_ZRotationSmoothing(
			out float factor);

		/// <summary>
		/// Z translation follows the same switch-plus-factor pattern as the rotation axes.
		/// </summary>
		[PreserveSig()]
		int put_ZTranslationCompensation(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_ZTranslationCompensation(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_ZTranslationSmoothing(
			float factor);

		[PreserveSig()]
		int get_ZTranslationSmoothing(
			out float factor);

		[PreserveSig()]
		int put_XRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_XRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_XRotationSmoothing(
			float factor);

		[PreserveSig()]
		int get_XRotationSmoothing(
			out float factor);

		[PreserveSig()]
		int put_YRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]bool mode);

		[PreserveSig()]
		int get_YRotationCompensation(
			[MarshalAs(UnmanagedType.Bool)]out bool mode);

		[PreserveSig()]
		int put_YRotationSmoothing(
			float factor);

		/// <summary>
		/// A get call writes its value only through the out parameter, so check the returned
		/// HRESULT before trusting the factor.
		/// </summary>
		[PreserveSig()]
		int get_YRotationSmoothing(
			out float factor);

	} // public interface IMercalliProfile
} // namespace melveLia.Mercalli.DShow
