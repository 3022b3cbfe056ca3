/*
 * Holds preview settings for a denoising view: a media source, an operator object and two
 * property-grid flags. Bypass and Splitscreen both call UpdateSplitscreenMode after storing the
 * value, so either change recomputes the split-screen mode even when the new value equals the old.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;

namespace melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr
{
	public partial class DenoisePreviewObject
	{
		private bool mBypass;
		private bool mSplitscreen;
		private ISuperMedia mMedia;
		private Object mOperator;

		/// <summary>
		/// Both flags start false, matching their DefaultValue attributes; Media and Operator start
		/// null.
		/// </summary>
		public DenoisePreviewObject()
		{
			mBypass = false;
			mSplitscreen = false;
		}

		[Browsable(false)]
		public ISuperMedia Media
		{
			get
			{
				return mMedia;
			}
			set
			{
				mMedia = value;
			}
		}
		[Browsable(false)]
		public Object Operator
		{
			get
			{
				return mOperator;
			}
			set
			{
				mOperator = value;
			}
		}

		[CategoryAttribute("Status")]
		[DescriptionAttribute("Disable/Enable whole Filter")]
		[DefaultValue(false)]
		public bool Bypass
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mBypass;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mBypass = value;

				UpdateSplitscreenMode();
			}
		}

		[CategoryAttribute("Status")]
		[DescriptionAttribute("Split Screen in Original and Result")]
		[DefaultValue(false)]
		public bool Splitscreen
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mSplitscreen;
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				mSplitscreen = value;

				UpdateSplitscreenMode();
			}
		}

		/// <summary>
		/// Values are fixed explicitly, so Disabled is 0 and is the default of the enum type.
		/// </summary>
		public enum ProfileType
		{
			Disabled = 0,
			SaltAndPepper = 1,
			SaltAndPepper2 = 2,
			Sharp = 3,
			Low = 4,
			Strong = 5,
			ChromaSoft = 6,
			ColorSoft = 7
		};
	}
}
