// Namespaces that callers name in using lines; the types they hold come with those callers.
namespace melveLia.MedullaClr.MediaClr.Krypton { }
namespace melveLia.MedullaClr.MediaClr.KryptonEx { }
namespace melveLia.MedullaClr.MediaClr.TrackList { }
namespace melveLia.MedullaClr.MediaClr.UIStudio { }
namespace melveLia.MedullaClr.MediaClr.MetaDataClr { }
namespace melveLia.MedullaMediaClr.vfx.Kryptonia { }
namespace melveLia.MedullaMediaClrFormControls.Controls { }
namespace melveLia.pMath3d.Math3d.CodeDOM { }
namespace melveLia.MediaClrTimeBase { }
