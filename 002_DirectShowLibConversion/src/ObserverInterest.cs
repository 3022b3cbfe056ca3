using System.Windows.Forms;

using melveLia.Tools;

namespace DirectShowLib.Conversion
{
	/// <summary>
	/// Levels that order messages by importance. SuperDetail and Detail share the value 0, so they
	/// cannot be told apart.
	/// </summary>
	public enum ObserverInterest
	{
		SuperDetail =  0,
			Detail  =  0,
		Trying      = 10,
		TryingFailed= 11,
		TryingSuccess=12,
		Retry       = 13,
		Normal      = 40,
		Warning     = 50,
		Behavior    = 60,
		Error       =100,
	}
}
