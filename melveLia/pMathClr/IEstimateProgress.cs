namespace melveLia.pMathClr
{
	/// <summary>
	/// Estimates the speed of a long task from its progress (0 to 1) over time (seconds), so the
	/// time it still needs can be told.
	/// </summary>
	public interface IEstimateProgress
	{
		/// <summary>
		/// Progress per second; not above zero while it is unknown.
		/// </summary>
		double AverageSpeed { get; }

		void Reset();

		void Update(double newProgress, double currentTime);
	}
}
