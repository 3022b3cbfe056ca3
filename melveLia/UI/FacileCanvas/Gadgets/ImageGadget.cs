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
	/// A gadget which displays images (<seealso cref="ImagePainter"/>).
	/// </summary>
	public class ImageGadget : SelectableGadget
	{
		private KnobHitTester mHitTester;
		private ImagePainter mPainter;

		/// <summary>
		/// Creates a new instance of the ImageGadget class.
		/// </summary>
		public ImageGadget()
		{
			// Defaults to 16 by 16 with no anchoring, replacing the 8 by 8 set by
			// SelectableGadget.
			ConstantSize = true;
			Size = new SizeF( 16, 16 );
			Anchor = AnchorStyles.None;
			// Must run before the Add calls below, which would otherwise add a null painter and
			// hit tester.
			InitializeComponent();

			Painters.Add( mPainter );
			HitTesters.Add( mHitTester );
		}

		/// <summary>
		/// Clicks are tested against a rectangle regardless of which image is shown.
		/// </summary>
		private void InitializeComponent()
		{
			mPainter = new ImagePainter();
			mHitTester = new KnobHitTester();
			mHitTester.Knob = KnobType.Rectangle;
		}

		/// <summary>
		/// Gets or sets the ImagePainter's NormalImage property.
		/// </summary>
		[Category( "View" )]
		public Image NormalImage
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.NormalImage;
			}
			set
			{
				// Setters compare first, so assigning the same image causes no repaint. The
				// painter keeps the reference and does not copy the image.
				if( mPainter.NormalImage != value )
				{
					mPainter.NormalImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the ImagePainter's DisabledImage property.
		/// </summary>
		[Category( "View" )]
		public Image DisabledImage
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.DisabledImage;
			}
			set
			{
					if( mPainter.DisabledImage != value )
					{
						mPainter.DisabledImage = value;
						Invalidate();
					}
			}
		}

		/// <summary>
		/// Gets or sets the ImagePainter's HoverImage property.
		/// </summary>
		[Category( "View" )]
		public Image HoverImage
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.HoverImage;
			}
			set
			{
					if( mPainter.HoverImage != value )
					{
						mPainter.HoverImage = value;
						Invalidate();
					}
				}
		}

		/// <summary>
		/// Gets or sets the ImagePainter's CheckedImage property.
		/// </summary>
		[Category( "View" )]
		public Image CheckedImage
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.CheckedImage;
			}
			set
			{
				if( mPainter.CheckedImage != value )
				{
					mPainter.CheckedImage = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets or sets the interpolation mode which is used to draw the images.
		/// </summary>
		/// <value>
		/// One of the <see cref="System.Drawing.Drawing2D.InterpolationMode"/> values. The default value is
		/// <see cref="System.Drawing.Drawing2D.InterpolationMode.Default"/>.
		/// </value>
		[Category( "Configuration" )]
		[DefaultValue( InterpolationMode.Default )]
		public InterpolationMode InterpolationMode
		{
			[DebuggerStepThrough]
			get
			{
				return mPainter.InterpolationMode;
			}
			set
			{
				// Applied to Graphics.InterpolationMode on each paint, so scaled images change
				// quality at the next repaint.
				if( mPainter.InterpolationMode != value )
				{
					mPainter.InterpolationMode = value;
					Invalidate();
				}
			}
		}
	}
}
