using System;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
/// <summary>
/// The stabiliser part of a project: one stabiliser unit per clip.
/// </summary>
public interface IMercalliProjectExt {
	Object GetMercalliUnitFor ( MediaClip clip );
	Object GetMercalliUnitFor ( Guid id );
	void SetMercalliUnitFor ( MediaClip clip, Object mUnit );
	void SetMercalliUnitFor ( Guid id, Object mUnit );
}

/// <summary>
/// The part of a clip that the shake analysis covers: the whole media, or its cut range.
/// </summary>
public enum MercalliAnalyzeRangeMode {
	MediaRange,
	CutRange
}

/// <summary>
/// A default that is on, off, or taken from the settings.
/// </summary>
public enum InheritBool {
	Inherit,
	False,
	True
}
}

// Namespaces that callers name in using lines; the types they hold come with those callers.
namespace melveLia.Medulla.Base { }
namespace melveLia.Medulla.Media.Base { }
