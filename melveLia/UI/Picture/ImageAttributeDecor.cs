/*
 * Builds GDI+ image attributes from a color matrix and paints a source image through them as an
 * Image-order decorator. The static helpers build saturation and contrast matrices.
 * SaturationContrastDecor multiplies those into one matrix, so a single DrawImage call applies
 * both.
 */
namespace melveLia.UI.Picture
{
	public class ImageAttributeDecor : ImageDecorater
	{
		private System.Drawing.Imaging.ImageAttributes mAttributes;

		public ImageAttributeDecor(System.Drawing.Imaging.ImageAttributes attr)
			: base(PaintOrder.Image)
		{
			this.mAttributes = attr;
		}

		public ImageAttributeDecor(System.Drawing.Imaging.ColorMatrix colorMatrix)
			: base(PaintOrder.Image)
		{
			this.mAttributes = new System.Drawing.Imaging.ImageAttributes();
			this.mAttributes.SetColorMatrix(colorMatrix);
		}

		/// <summary>
		/// Stretches the whole source image, in pixel units, into bounds and recolors it with the
		/// stored attributes. With null attributes it defers to the base PaintImage, whose body is
		/// empty.
		/// </summary>
		public override void PaintImage(System.Drawing.Image srcImage, System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
			if (this.mAttributes != null)
				g.DrawImage(srcImage, bounds, 0, 0, srcImage.Width, srcImage.Height, System.Drawing.GraphicsUnit.Pixel, this.mAttributes);
			else
				base.PaintImage(srcImage, g, bounds);
		}

		/// <summary>
		/// Returns the product b·a, where cm[x,y] = Σ b[x,i]·a[i,y]. GDI+ multiplies a row color
		/// vector by the matrix, so the result applies b first and then a.
		/// </summary>
		static private System.Drawing.Imaging.ColorMatrix MulColorMatrix(System.Drawing.Imaging.ColorMatrix a, System.Drawing.Imaging.ColorMatrix b)
		{
			System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();

			for (int x = 0; x < 5; x++)
				for (int y = 0; y < 5; y++)
				{
					float sum = 0.0f;
					for (int i = 0; i < 5; i++)
						sum = sum + (b[x, i] * a[i, y]);
					cm[x, y] = sum;
				}
			return cm;
		}

		static public System.Drawing.Imaging.ColorMatrix ContrastColorMatrix(float contrast)
		{
			float[][] matrix = new float[5][];
			matrix[0] = new float[5] { contrast, 0, 0, 0, 0 };
			matrix[1] = new float[5] { 0, contrast, 0, 0, 0 };
			matrix[2] = new float[5] { 0, 0, contrast, 0, 0 };
			matrix[3] = new float[5] { 0, 0, 0, 1, 0 };
			// The first three rows scale RGB by contrast and keep alpha. This row adds 0.001 to
			// each color channel, so contrast 1.5 maps red 0.4 to 0.601.
			matrix[4] = new float[5] { 0.001f, 0.001f, 0.001f, 0f, 1 };
			return new System.Drawing.Imaging.ColorMatrix(matrix);
		}

		static public System.Drawing.Imaging.ColorMatrix SaturationColorMatrix(float saturation)
		{
			// The three weights sum to 1. At saturation 0 every output channel becomes the same
			// weighted gray; at saturation 1 the matrix is the identity.
			float is0 = 1f - saturation;
			float isR = 0.3086f * is0;
			float isG = 0.6094f * is0;
			float isB = 0.0820f * is0;

			float[][] matrix = new float[5][];
			matrix[0] = new float[5] { isR + saturation, isR, isR, 0, 0 };
			matrix[1] = new float[5] { isG, isG + saturation, isG, 0, 0 };
			matrix[2] = new float[5] { isB, isB, isB + saturation, 0, 0 };
			matrix[3] = new float[5] { 0, 0, 0, 1f, 0 };
			matrix[4] = new float[5] { 0, 0, 0, 0, 1 };
			return new System.Drawing.Imaging.ColorMatrix(matrix);
		}

		static public ImageAttributeDecor SaturationContrastDecor(float saturation, float contrast)
		{
			// Passing the contrast matrix as b means contrast is applied before saturation.
			return new ImageAttributeDecor(MulColorMatrix(SaturationColorMatrix(saturation), ContrastColorMatrix(contrast)));
		}
	}
}
