using System.Diagnostics;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// One sample of the camera translation path at a given time. Instances are immutable: all
	/// values are fixed by the constructor and only exposed through getters.
	/// </summary>
	[DebuggerDisplay("Time={Time} {X};{Y};{Z}")]
	public class CameraTranslationItem
	{
		/// <summary>
		/// Kept as decimal so times compare exactly when matched against other samples at the same
		/// instant.
		/// </summary>
		private decimal mTime;
		private float mX;
		private float mY;
		private float mZ;

		/// <summary>
		/// Initializes a new instance of the <see cref="CameraTranslationItem"/> class.
		/// </summary>
		/// <param name="time">Time</param>
		/// <param name="x">X</param>
		/// <param name="y">Y</param>
		/// <param name="z">Z</param>
		public CameraTranslationItem(decimal time, float x, float y, float z)
		{
			mTime = time;
			mX = x;
			mY = y;
			mZ = z;
		} // public CameraTranslationItem(decimal time, float x, float y, float z)

		/// <summary>
		/// Gets the time.
		/// </summary>
		/// <value>The time.</value>
		public decimal Time
		{
			get
			{
				return mTime;
			} // get Time
		} // public decimal Time

		/// <summary>
		/// Gets the x.
		/// </summary>
		/// <value>The x.</value>
		public float X
		{
			get
			{
				return mX;
			} // get X
		} // public float X

		/// <summary>
		/// Gets the y.
		/// </summary>
		/// <value>The y.</value>
		public float Y
		{
			get
			{
				return mY;
			} // get Y
		} // public float Y

		/// <summary>
		/// Gets the z.
		/// </summary>
		/// <value>The z.</value>
		public float Z
		{
			get
			{
				return mZ;
			} // get Z
		} // public float Z
	} // public class CameraTranslationItem
} // namespace melveLia.Mercalli.DShow
