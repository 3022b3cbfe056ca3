using System.Drawing;
using System.Drawing.Drawing2D;

using melveLia.UI.FacileCanvas.Gadgets;
using System.Drawing.Imaging;
using System.Diagnostics;

namespace melveLia.UI.FacileCanvas.Painters
{
	/// <summary>
	/// A painter class for drawing images. It has four different images which
	/// will be drawn depending on the gadget's state (if the gadget is not
	/// enabled, a faded out image is drawn). If there are only normal images
	/// which are set and the gadget shows a different state, then there will
	/// be a color matrix to modify the images.
	/// </summary>
	public class ImagePainter : Painter
	{
		/// <summary>
		/// Each output colour channel is 0.3R + 0.59G + 0.11B, so R, G and B come out equal (gray).
		/// The last row subtracts 0.6 from alpha, e.g. opaque 1.0 becomes 0.4.
		/// </summary>
		private static
		readonly ColorMatrix _matrixDisabled = new ColorMatrix(
			new float[][]
			{
				new float[] {0.3f,	0.3f,	0.3f,	0.0f,	0f},
				new float[] {0.59f,	0.59f,	0.59f,	0.0f,	0f},
				new float[] {0.11f,	0.11f,	0.11f,	0.0f,	0f},
				new float[] {0f,	0f,		0f,		1f,		0f},
				new float[] {0f,	0f,		0f,		-0.6f,	1f}
			}
		);

		/// <summary>
		/// Adds 0.1 to R, G and B on a 0 to 1 scale, e.g. a channel of 200 out of 255 rises to
		/// about 225.
		/// </summary>
		private static
		readonly ColorMatrix _matrixLight = new ColorMatrix(
			new float[][]
			{
				new float[] {	1f,		0f,		0f, 0f, 0f },
				new float[] {	0f,		1f,		0f, 0f, 0f },
				new float[] {	0f,		0f,		1f, 0f, 0f },
				new float[] {	0f,		0f,		0f, 1f, 0f },
				new float[] { 0.1f,	0.1f,	0.1f, 0f, 1f }
			}
		);

		/// <summary>
		/// Subtracts 0.1 from R, G and B, e.g. a channel of 200 out of 255 drops to about 175.
		/// </summary>
		private static
		readonly ColorMatrix _matrixDark = new ColorMatrix(
			new float[][]
			{
				new float[] { 1f, 0f,	0f,	0f, 0f },
				new float[] { 0f, 1f,	0f,	0f, 0f },
				new float[] { 0f, 0f,	1f,	0f, 0f },
				new float[] { 0f, 0f,	0f,	1f, 0f },
				new float[] { -0.1f, -0.1f, -0.1f, 0f, 1f }
			}
		);

		private InterpolationMode mInterpolationMode = InterpolationMode.Default;
		private Image mNormalImage = null;
		private Image mDisabledImage = null;
		private Image mHoverImage = null;
		private Image mCheckedImage = null;

		/// <summary>
		/// Gets or sets the normal image. It is drawn whenever the gadget is enabled and not hosting the mouse.
		/// </summary>
		public Image NormalImage
		{
			[DebuggerStepThrough]
			get
			{
				return mNormalImage;
			}
			set
			{
				mNormalImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the disabled image. It is drawn whenever the gadget is not enabled.
		/// </summary>
		public Image DisabledImage
		{
			[DebuggerStepThrough]
			get
			{
				return mDisabledImage;
			}
			set
			{
				mDisabledImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the image which is displayed when the gadget is hosting the mouse.
		/// </summary>
		public Image HoverImage
		{
			[DebuggerStepThrough]
			get
			{
				return mHoverImage;
			}
			set
			{
				mHoverImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the image which is displayed when the gadget is checked.
		/// </summary>
		public Image CheckedImage
		{
			[DebuggerStepThrough]
			get
			{
				return mCheckedImage;
			}
			set
			{
				mCheckedImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the interpolation mode which is used to draw the image.
		/// </summary>
		/// <value>
		/// One of the <see cref="System.Drawing.Drawing2D.InterpolationMode"/> values. The default value is
		/// <see cref="System.Drawing.Drawing2D.InterpolationMode.Default"/>.
		/// </value>
		public InterpolationMode InterpolationMode
		{
			[DebuggerStepThrough]
			get
			{
				return mInterpolationMode;
			}
			set
			{
				mInterpolationMode = value;
			}
		}

		/// <summary>
		/// Selects the correct image and draws it on the gadget's bounds.
		/// </summary>
		/// <param name="args">A <see cref="PaintArgs"/> that contains the event data.</param>
		public override void Paint( PaintArgs args )
		{
			// Nothing is drawn when no image can be chosen, e.g. NormalImage is null and no state
			// image applies.
			Image image = DrawImage( args.Gadget.Enabled, args.Gadget.Tracking, args.Gadget.Checked );
			if( image != null )
			{
				RectangleF bounds = args.ViewPaintBounds;
				args.Graphics.InterpolationMode = InterpolationMode;
				args.Graphics.DrawImage( image, bounds );
				if( image != NormalImage && image != HoverImage && image != CheckedImage && image != DisabledImage )
				{
					image.Dispose();
				}
			}
		}

		private Image DrawImage( bool enabled, bool hover, bool check )
		{
			// Priority is disabled first, then hover, then checked, so a checked gadget under the
			// mouse shows the hover look. A missing state image falls back to a tinted copy of
			// NormalImage.
			Image img = NormalImage;

			if( enabled == true )
			{
				if( hover == true )
				{
					if( HoverImage != null )
					{
						img = HoverImage;
					}
					else
					{
						ImageAttributes attr = new ImageAttributes();
						attr.SetColorMatrix( _matrixLight );
						img = ModifyImage( img, attr );
					}
				}
				else
				{
					if( check == true )
					{
						if( CheckedImage != null )
						{
							img = CheckedImage;
						}
						else
						{
							ImageAttributes attr = new ImageAttributes();
							attr.SetColorMatrix( _matrixDark );
							img = ModifyImage( img, attr );
						}
					}
				}
			}
			else
			{
				if( DisabledImage != null )
				{
					img = DisabledImage;
				}
				else
				{
					ImageAttributes attr = new ImageAttributes();
					attr.SetColorMatrix( _matrixDisabled );
					img = ModifyImage( img, attr );
				}
			}

			return img;
		}

		/// <summary>
		/// Returns a new bitmap on every call and leaves the source image unchanged. Null in gives
		/// null out.
		/// </summary>
		private static Image ModifyImage( Image Img, ImageAttributes Attr )
		{
			if( Img == null )
			{
				return null;
			}

			Bitmap bm = new Bitmap( Img.Width, Img.Height );
			using( Graphics gr = Graphics.FromImage( bm ) )
			{
				// The source rectangle is in pixels and covers the whole image, which is drawn at
				// the same size.
				Rectangle rect = new Rectangle( 0, 0, Img.Width, Img.Height );
				gr.DrawImage( Img, rect, 0, 0, Img.Width, Img.Height, GraphicsUnit.Pixel, Attr );
			}
			return bm;
		}
	}
}
