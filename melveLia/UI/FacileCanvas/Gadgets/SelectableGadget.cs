using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

namespace melveLia.UI.FacileCanvas.Gadgets
{
	/// <summary>
	/// A gadget which can be seen as single objects.
	/// </summary>
	public class SelectableGadget : Gadget
	{
		private Cursor mHoverCursor;
		private Cursor mEditCursor;
		private Cursor mDisabledCursor;
		private bool mUseCursors;
		
		

		/// <summary>
		/// Creates a new instance of the SelectableGadget class.
		/// </summary>
		public SelectableGadget()
		{
			// Starts as a fixed 8 by 8 handle with no anchoring; derived gadgets set their own
			// values in their constructors.
			ConstantSize = true;
			Size = new SizeF( 8, 8 );
			Anchor = AnchorStyles.None;

			// All three cursors start as Cursors.Default, the value the ShouldSerialize methods
			// below leave out.
			mHoverCursor = Cursors.Default;
			mEditCursor = Cursors.Default;
			mDisabledCursor = Cursors.Default;
			mUseCursors = true;
		}

		/// <summary>
		/// Gets or sets the cursor which is used when the mouse moves over the gadget.
		/// </summary>
		[Category("Cursor")]
		public Cursor HoverCursor
		{
			[DebuggerStepThrough]
			get
			{
				return mHoverCursor;
			}
			set
			{
				mHoverCursor = value;
			}
		}

		/// <summary>
		/// Gets or sets the cursor which is used when the gadget is in EditMode.
		/// </summary>
		[Category("Cursor")]
		public Cursor EditCursor
		{
			[DebuggerStepThrough]
			get
			{
				return mEditCursor;
			}
			set
			{
				mEditCursor = value;
			}
		}

		/// <summary>
		/// Gets or sets the cursor which is used when the gadget is disabled.
		/// </summary>
		[Category("Cursor")]
		public Cursor DisabledCursor
		{
			[DebuggerStepThrough]
			get
			{
				return mDisabledCursor;
			}
			set
			{
				mDisabledCursor = value;
			}
		}

		/// <summary>
		/// Gets or sets the flag which determines if cursors are used at all.
		/// </summary>
		[Category("Cursor")]
		[DefaultValue(true)]
		public bool UseCursors
		{
			[DebuggerStepThrough]
			get
			{
				return mUseCursors;
			}
			set
			{
				mUseCursors = value;
			}
		}

		/// <summary>
		/// Designer naming rule: the cursor is written only when it differs from Cursors.Default.
		/// </summary>
		private bool ShouldSerializeHoverCursor()
		{
			return HoverCursor != Cursors.Default;
		}

		private bool ShouldSerializeEditCursor()
		{
			return EditCursor != Cursors.Default;
		}

		private bool ShouldSerializeDisabledCursor()
		{
			return DisabledCursor != Cursors.Default;
		}

		#region Method overriding

		/// <summary>
		/// Determines the current cursor of the gadget.
		/// </summary>
		/// <param name="args">Cursor related information</param>
		public override void ShowCursor(CursorArgs args)
		{
			// With cursors off, args is left untouched, so the cursor it already carries stays.
			if( UseCursors == false )
			{
				return;
			}

			if( Enabled == true )
			{
				// EditCursor is used whenever an enabled gadget is not tracking.
				if( Tracking == true )
				{
					args.Cursor = HoverCursor;
				}
				else
				{
					args.Cursor = EditCursor;
				}
			}
			else
			{
				// A disabled gadget shows DisabledCursor even while tracking.
				args.Cursor = DisabledCursor;
			}
		}

		#endregion

	}
}
