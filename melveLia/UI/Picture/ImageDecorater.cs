/*
 * Base class for paint decorators that holds a paint order, a visibility flag and animation timing
 * values. Its two virtual paint methods are empty, so a derived class overrides whichever one it
 * needs.
 */
namespace melveLia.UI.Picture
{
	public class ImageDecorater
	{
		public enum PaintOrder
		{
			Background,
			Image,
			Overlay,
		}


		private bool mAnimated;
		private decimal mTime;
		private decimal mDuration;
		private bool mVisible = true;
		private PaintOrder mOrder = PaintOrder.Overlay;


		public ImageDecorater()
		{
		}

		public ImageDecorater(PaintOrder order)
		{
			this.Order = order;
		}

		/// <summary>
		/// These DefaultValue attributes repeat the field initializers (Overlay, true, false), so
		/// keep them matching if a default changes.
		/// </summary>
		[System.ComponentModel.DefaultValue(PaintOrder.Overlay)]
		public PaintOrder Order
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mOrder; }
			set { mOrder = value; }
		}

		[System.ComponentModel.DefaultValue(true)]
		public bool Visible
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mVisible; }
			set { mVisible = value; }
		}

		[System.ComponentModel.DefaultValue(false)]
		public bool Animated
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mAnimated; }
			set { mAnimated = value; }
		}

		/// <summary>
		/// Time and Duration are only stored here; nothing in this class reads them or the Animated
		/// flag.
		/// </summary>
		public decimal Time
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mTime; }
			set { mTime = value; }
		}

		public decimal Duration
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return mDuration; }
			set { mDuration = value; }
		}

		public virtual void PaintImage(System.Drawing.Image srcImage, System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
		}

		public virtual void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds)
		{
		}
	}
}
