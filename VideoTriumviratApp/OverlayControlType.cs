/*
 * Defines the overlay states a control can take.
 */
using System.Windows.Forms;
using melveLia;

namespace VideoTriumviratApp
{
	public enum OverlayControlType
	{
		/// <summary>
		/// Zero value, so an unset field reads as None.
		/// </summary>
		None,
		NoMedia,
		AnalyzeRequiredFirst,
		NeedReAnalyze
	}
}
