/*
 * Ranks message levels by number from None (-1) up to All (200); SuperDetail and Detail share the
 * value 0.
 */
using System.Windows.Forms;

using melveLia.Tools;

namespace DirectShowLib.Conversion
{
	public enum ObserverInterest
	{
		None        = -1,
		SuperDetail =  0,
			Detail  =  0,
		Debug       =  1,
		Trying      = 10,
		TryingFailed= 11,
		TryingSuccess=12,
		Retry       = 13,
		Information = 20,
		Information2= 21,
		Normal      = 40,
		Warning     = 50,
		Behavior    = 60,
		Error       =100,
		All         =200,
	}
}
