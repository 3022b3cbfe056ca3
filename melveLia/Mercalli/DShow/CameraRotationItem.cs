using System.Diagnostics;

namespace melveLia.Mercalli.DShow
{
	/// <summary>
	/// One camera rotation sample. The debugger display shows the three components with a degree
	/// sign.
	/// </summary>
	[DebuggerDisplay("Time={Time} {RX}°;{RY}°;{RZ}°")]
	public class CameraRotationItem
	{
		private decimal mTime;
		private float mRX;
		private float mRY;
		private float mRZ;

		/// <summary>
		/// Initializes a new instance of the <see cref="CameraRotationItem"/> class.
		/// </summary>
		/// <param name="time">The time.</param>
		/// <param name="rx">The rx.</param>
		/// <param name="ry">The ry.</param>
		/// <param name="rz">The rz.</param>
		public CameraRotationItem(decimal time, float rx, float ry, float rz)
		{
			// Values are stored unconverted. The degree unit comes only from the debugger display
			// format.
			mTime = time;
			mRX = rx;
			mRY = ry;
			mRZ = rz;
		} // public CameraRotationItem(decimal time, float rx, float ry, float rz)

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
		/// Gets the rx.
		/// </summary>
		/// <value>The rx.</value>
		public float RX
		{
			get
			{
				return mRX;
			} // get RX
		} // public float RX

		/// <summary>
		/// Gets the ry.
		/// </summary>
		/// <value>The ry.</value>
		public float RY
		{
			get
			{
				return mRY;
			} // get RY
		} // public float RY

		/// <summary>
		/// Gets the rz.
		/// </summary>
		/// <value>The rz.</value>
		public float RZ
		{
			get
			{
				return mRZ;
			} // get RZ
		} // public float RZ
	} // public class CameraRotationItem
} // namespace melveLia.Mercalli.DShow
