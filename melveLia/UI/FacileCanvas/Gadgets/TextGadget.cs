using System;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using System.Diagnostics;

using melveLia.UI.FacileCanvas.Painters;
using melveLia.UI.FacileCanvas.HitTesters;

namespace melveLia.UI.FacileCanvas.Gadgets
{
	/// <summary>
	/// A gadget which displays its <see cref="Gadget.Text"/> (see <seealso cref="TextPainter"/>).
	/// </summary>
	public class TextGadget : SelectableGadget
	{
		private TextPainter mPainter;
		private KnobHitTester mHitTester;
		/// <summary>
		/// Starts true so the first paint sizes the gadget. The setters for ShowText, ShowOutline,
		/// Type, Padding, Text, Knob, Orthogonal, MinSize and TextOffset set it again. The other
		/// setters only repaint.
		/// </summary>
		private bool NeedUpdateBounds = true;

		/// <summary>
		/// Creates a new instance of the TextGadget with a specific style.
		/// </summary>
		/// <param name="style">The style which is used for this TextGadget.</param>
		public TextGadget( StylePack style )
		{
			// Unlike the other selectable gadgets, this one is anchored top-left. The 8 by 8 size
			// holds until the text is measured.
			ConstantSize = true;
			Size = new SizeF( 8, 8 );
			Anchor = AnchorStyles.Top | AnchorStyles.Left;
			mPainter = new TextPainter( style );
			// Clicks are tested against a rectangle knob, set here once.
			mHitTester = new KnobHitTester();
			mHitTester.Knob = KnobType.Rectangle;

			Painters.Add( mPainter );
			HitTesters.Add( mHitTester );
		}

		/// <summary>
		/// Creates a new instance of the TextGadget with a default style.
		/// </summary>
		public TextGadget() : this( StylePack.StyleA() )
		{
		}

		/// <summary>
		/// Releases the resources used by the TextGadget.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose( bool disposing )
		{
			// Only the painter and hit tester are released, and both before the base class does
			// its own cleanup.
			if( disposing == true )
			{
				if( mPainter != null )
				{
					mPainter.Dispose();
				}

				if( mHitTester != null )
				{
					mHitTester.Dispose();
				}
			}

			base.Dispose( disposing );
		}

		/// <summary>
		/// Gets or sets the TextPainter's style.
		/// </summary>
		[Category( "Configuration" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public StylePack Style
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.Style;
			}
			set
			{
				// Setters compare first, so assigning the current value triggers no repaint.
				if( mPainter.Style != value )
				{
					mPainter.Style = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the TextPainter's ShowText flag.
		/// </summary>
		[Category( "View" )]
		public bool ShowText
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.ShowText;
			}
			set
			{
				if( mPainter.ShowText != value )
				{
					mPainter.ShowText = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the TextPainter's ShowOutline flag.
		/// </summary>
		[Category( "View" )]
		public bool ShowOutline
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.ShowOutline;
			}
			set
			{
				if( mPainter.ShowOutline != value )
				{
					mPainter.ShowOutline = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the TextPainter's ShowBackground flag.
		/// </summary>
		[Category( "View" )]
		public bool ShowBackground
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.ShowBackground;
			}
			set
			{
				if( mPainter.ShowBackground != value )
				{
					mPainter.ShowBackground = value;
					Invalidate();
				}
			}
		}
		[Category( "View" )]
		public TextType Type
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.Type;
			}
			set
			{
				if( mPainter.Type != value )
				{
					mPainter.Type = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}
		/// <summary>
		/// Gets or sets the TextPainter's padding between bounds and text.
		/// </summary>
		[Category( "View" )]
		public Padding Padding
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.Padding;
			}
			set
			{
				if( mPainter.Padding != value )
				{
					mPainter.Padding = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the text which is displayed by the TextPainter.
		/// </summary>
		[Category( "View" )]
		public string Text
		{
			[DebuggerStepThrough]
			get
			{
				// Returns null instead of throwing while mPainter is unassigned.
				if( mPainter != null )
				{
					return mPainter.Text;
				}
				else
				{
					return null;
				}
			}
			set
			{
				// Change detection uses the painter's text. base.Text is kept in step so both
				// report the same value.
				if( mPainter.Text != value )
				{
					base.Text = value;
					mPainter.Text = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the outline size for the text.
		/// </summary>
		[Category( "View" )]
		[DefaultValue( 0F )]
		[AmbientValue( 0F )]
		public float OutlineSize
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.OutlineSize;
			}
			set
			{
				if( mPainter.OutlineSize != value )
				{
					mPainter.OutlineSize = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the outline dash style of the text.
		/// </summary>
		[DefaultValue( DashStyle.Custom )]
		[Category( "View" )]
		[AmbientValue( "" )]
		public System.Drawing.Drawing2D.DashStyle OutlineDashStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.OutlineDashStyle;
			}
			set
			{
				if( mPainter.OutlineDashStyle != value )
				{
					mPainter.OutlineDashStyle = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the type of the knob.
		/// </summary>
		[Category( "View" )]
		public KnobType Knob
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.Knob;
			}
			set
			{
				if( mPainter.Knob != value )
				{
					mPainter.Knob = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the indicator for the background knob hatch style (<seealso cref="HatchBrush"/>.
		/// </summary>
		[Category( "View" )]
		public HatchStyle BackgroundHatchStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.BackgroundHatchStyle;
			}
			set
			{
				if( mPainter.BackgroundHatchStyle != value )
				{
					mPainter.BackgroundHatchStyle = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets a boolean indicator if the background is solid or transparent.
		/// </summary>
		[Category( "View" )]
		public bool SolidBackground
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.SolidBackground;
			}
			set
			{
				if( mPainter.SolidBackground != value )
				{
					mPainter.SolidBackground = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets a boolean indicator if the text painting is orthogonal.
		/// </summary>
		[Category( "View" )]
		public bool Orthogonal
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.Orthogonal;
			}
			set
			{
				if( mPainter.Orthogonal != value )
				{
					mPainter.Orthogonal = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the minimum size for the gadget.
		/// </summary>
		[Category( "View" )]
		public Size MinSize
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.MinSize;
			}
			set
			{
				if( mPainter.MinSize != value )
				{
					mPainter.MinSize = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		[Category( "View" )]
		public PointF TextOffset
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.TextOffset;
			}
			set
			{
				if( mPainter.TextOffset != value )
				{
					mPainter.TextOffset = value;
					NeedUpdateBounds = true;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Designer naming rule: Style is written only when one is set and its own ShouldSerialize
		/// asks for it.
		/// </summary>
		private bool ShouldSerializeStyle()
		{
			if( Style == null )
			{
				return false;
			}

			return Style.ShouldSerialize();
		}

		#region Method overriding

		/// <summary>
		/// Sets the bounds of gadget
		/// </summary>
		/// <param name="x">Left edge of the gadget</param>
		/// <param name="y">Top edge of the gadget</param>
		/// <param name="width">Width of the gadget</param>
		/// <param name="height">Height of the gadget</param>
		/// <param name="spc">Specification of the bounds</param>
		public override void SetBounds( float x, float y, float width, float height, BoundsSpecified spc )
		{
			// Without text the caller may set both location and size.
			if( string.IsNullOrEmpty( Text ) )
			{
				base.SetBounds( x, y, width, height, spc );
				return;
			}

			// if text is set, don't allow the size to be changed (it is set internally, not externally).
			spc &= BoundsSpecified.Location;
			// Example: BoundsSpecified.All becomes Location, so a requested 100 by 20 leaves the
			// measured size in place.
			base.SetBounds( x, y, width, height, spc );
		}

		/// <summary>
		/// Called when the gadget is painted.
		/// </summary>
		/// <param name="args">A <see cref="PaintArgs"/> that contains the event data.</param>
		public override void OnPaint( PaintArgs args )
		{
			// Measuring needs a Graphics, which only paint supplies. Setters just raise the flag,
			// and the work happens here before drawing.
			if( NeedUpdateBounds == true )
			{
				UpdateBounds( args.Graphics );
			}

			base.OnPaint( args );
		}

		/// <summary>
		/// Updates the bounds of the gadget according to the text which has to be displayed,
		/// and some other properties.
		/// </summary>
		/// <param name="g">The <see cref="Graphics"/> device which is used for calculating the text bounds.</param>
		public void UpdateBounds( Graphics g )
		{
			// An empty measurement (width and height both zero) keeps the current Size instead of
			// collapsing the gadget.
			SizeF size = mPainter.MeasureText( g );
			if( size.IsEmpty == true )
			{
				size = Size;
			}

			// Location is kept and only the size follows the text. SetInternalBounds is used
			// because SetBounds drops the size once text is set.
			SetInternalBounds( new RectangleF( Location, size ) );
			// Cleared last, so a throw while measuring leaves the flag set and the next paint
			// measures again.
			NeedUpdateBounds = false;
		}

		#endregion
	}
}
