using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;

using melveLia.UI.FacileCanvas.Painters;
using melveLia.UI.FacileCanvas.HitTesters;
using System.Diagnostics;


namespace melveLia.UI.FacileCanvas.Gadgets
{
	/// <summary>
	/// A gadget which displays a knob only (<seealso cref="KnobPainter"/>).
	/// </summary>
	public class KnobGadget : SelectableGadget
	{
		private KnobHitTester mHitTester;
		private KnobPainter mPainter;

		/// <summary>
		/// Creates a new instance of the KnobGadget class.
		/// </summary>
		/// <param name="style">The style which is used for the gadget's knob.</param>
		public KnobGadget( StylePack style )
		{
			ConstantSize = true;
			Size = new SizeF( 8, 8 );
			Anchor = AnchorStyles.None;

			// The painter keeps the given style. The parameterless constructor passes
			// StylePack.StyleA().
			mPainter = new KnobPainter( style );
			mHitTester = new KnobHitTester();

			Painters.Add( mPainter );
			HitTesters.Add( mHitTester );
		}

		/// <summary>
		/// Creates a new instance of the KnobGadget with a default style.
		/// </summary>
		public KnobGadget() : this( StylePack.StyleA() )
		{
		}

		/// <summary>
		/// Gets or sets the painters knob shape (see <seealso cref="KnobType"/>).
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
				// Painter and hit tester get the same shape, so the clickable area matches what is
				// drawn.
				mPainter.Knob = value;
				mHitTester.Knob = value;
				// Unlike the other gadgets, these setters repaint even when the value is
				// unchanged.
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the outline size for the knob.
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
				mPainter.OutlineSize = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the outline dash style of the knob.
		/// </summary>
		[Category( "View" )]
		[AmbientValue( DashStyle.Custom )]
		[DefaultValue( DashStyle.Custom )]
		public DashStyle OutlineDashStyle
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.OutlineDashStyle;
			}
			set
			{
				mPainter.OutlineDashStyle = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the knob's style (<seealso cref="StylePack"/>).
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
				if( mPainter.Style != value )
				{
					mPainter.Style = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// The designer writes Style only when one is set and it reports changes of its own.
		/// </summary>
		private bool ShouldSerializeStyle()
		{
			if( Style == null )
			{
				return false;
			}

			return Style.ShouldSerialize();
		}

		private bool ShouldSerializeOutlineSize()
		{
			// Only positive sizes are written; zero (the declared default) and negative values are
			// left out.
			return OutlineSize > 0;
		}
	}
}
