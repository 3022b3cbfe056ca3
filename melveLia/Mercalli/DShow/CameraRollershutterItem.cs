using System.Diagnostics;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// One rolling shutter compensation sample of the camera path. It is immutable once
	/// constructed.
	/// </summary>
	[DebuggerDisplay("Time={Time} {TX};{TY} Speed={Speed} Error={Error}")]
	public class CameraRollershutterItem
	{
		/// <summary>
		/// Decimal time, the same as the translation and rotation items, so samples of one frame
		/// share an equal key.
		/// </summary>
		private decimal mTime;
		private float mTX;
		private float mTY;
		private float mSpeed;
		private float mError;

		/// <summary>
		/// Initializes a new instance of the <see cref="CameraRollershutterItem"/> class.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <param name="tx">The tx.</param>
		/// <param name="ty">The ty.</param>
		/// <param name="speed">Speed</param>
		/// <param name="error">Error.</param>
		public CameraRollershutterItem(decimal time, float tx, float ty, float speed, float error)
		{
			// Values are stored exactly as the camera path interface reports them, with no scaling
			// or validation.
			mTime = time;
			mTX = tx;
			mTY = ty;
			mSpeed = speed;
			mError = error;
		} // public CameraRollershutterItem(decimal time, float tx, float ty, float speed, float error)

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
		/// Gets the Tx.
		/// </summary>
		/// <value>The Tx.</value>
		public float TX
		{
			get
			{
				return mTX;
			} // get TX
		} // public float TX

		/// <summary>
		/// Gets the Ty.
		/// </summary>
		/// <value>The Ty.</value>
		public float TY
		{
			get
			{
				return mTY;
			} // get TY
		} // public float TY

		/// <summary>
		/// Gets the speed.
		/// </summary>
		/// <value>The speed.</value>
		public float Speed
		{
			get
			{
				return mSpeed;
			} // get Speed
		} // public float Speed

		/// <summary>
		/// Gets the error.
		/// </summary>
		/// <value>The error.</value>
		public float Error
		{
			get
			{
				return mError;
			} // get Error
		} // public float Error
	} // public class CameraRollershutterItem
} // namespace melveLia.Mercalli.DShow
