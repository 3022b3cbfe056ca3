using System;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliProjectExt {
	/// <summary>
	/// Disposes the units still held, then drops them.
	/// </summary>
	void ObjectDisposeInternal ( ) {
		if ( Units != null ) {
			foreach ( Object unit in Units.Values ) {
				MedullaClr.Medulla.DisposeObject ( unit );
			}
			Units.Clear ( );
		}
	}
}
}

namespace melveLia.MedullaClr {
public partial class Medulla {
	/// <summary>
	/// Disposes an engine object handed on as an object; one that is not disposable stays.
	/// </summary>
	public static void DisposeObject ( Object obj ) {
		DisposeObject ( obj as IDisposable );
	}
}
}
