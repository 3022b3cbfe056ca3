using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;

using melveLia.UI.FacileCanvas.Painters;

namespace melveLia.UI.FacileCanvas.Gadgets
{
	/// <summary>
	/// A gadget which can be used for various background painting stuff.
	/// </summary>
	public class BackgroundGadget : Gadget
	{
		/// <summary>
		/// Derives from Gadget rather than SelectableGadget, so it has no cursor handling and no
		/// hit tester is added.
		/// </summary>
		private BackgroundPainter backgroundPainter;

		/// <summary>
		/// Creates a new instance of the BackgroundGadget class.
		/// </summary>
		public BackgroundGadget()
		{
			// Creates the painter first, because adding before this would put null into Painters.
			InitializeComponent();

			Painters.Add( backgroundPainter );
		}

		/// <summary>
		/// CanvasColor starts as DarkCyan here, replacing whatever the painter starts with.
		/// </summary>
		private void InitializeComponent()
		{
			this.backgroundPainter = new BackgroundPainter();
			this.backgroundPainter.CanvasColor = Color.DarkCyan;
		}

		/// <summary>
		/// Gets or sets the CanvasColor (which is drawn on 'top' of the OutfieldColors).
		/// </summary>
		[Category( "View" )]
		public Color CanvasColor
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.CanvasColor;
			}
			set
			{
				// Each setter compares first, so assigning the current value does not trigger a
				// repaint.
				if( backgroundPainter.CanvasColor != value )
				{
					backgroundPainter.CanvasColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the outfield color.
		/// </summary>
		[Category( "View" )]
		public Color OutfieldColor
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.OutfieldColor;
			}
			set
			{
				if( backgroundPainter.OutfieldColor != value )
				{
					backgroundPainter.OutfieldColor = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the second outfield color.
		/// </summary>
		[Category( "View" )]
		public Color OutfieldColor2
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.OutfieldColor2;
			}
			set
			{
				if( backgroundPainter.OutfieldColor2 != value )
				{
					backgroundPainter.OutfieldColor2 = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the outfield hatch style.
		/// </summary>
		[Category( "View" )]
		public HatchStyle OutfieldHatchStyle
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.OutfieldHatchStyle;
			}
			set
			{
				if( backgroundPainter.OutfieldHatchStyle != value )
				{
					backgroundPainter.OutfieldHatchStyle = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether to use a hatched outfield.
		/// </summary>
		[Category( "View" )]
		public bool OutfieldHatch
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.OutfieldHatch;
			}
			set
			{
				if( backgroundPainter.OutfieldHatch != value )
				{
					backgroundPainter.OutfieldHatch = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the outfield is used.
		/// </summary>
		[Category( "View" )]
		[DefaultValue( false )]
		public bool Outfield
		{
			[DebuggerStepThrough]
			get
			{
				return backgroundPainter.Outfield;
			}
			set
			{
				// Outfield defaults to false, so the designer writes it only when it is turned on.
				if( backgroundPainter.Outfield != value )
				{
					backgroundPainter.Outfield = value;
					Invalidate();
				}
			}
		}
	}
}
