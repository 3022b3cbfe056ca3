// Namespaces that this program names in using lines and that hold no type it uses; an empty
// namespace is not carried over from another assembly, so they are declared here.
namespace melveLia.MedullaClr.FormControls { }
namespace melveLia.MedullaClr.Win32 { }
namespace melveLia.pMedullaClr { }
namespace melveLia.Medulla.SDK.Mercalli.FormControls { }
namespace melveLia.Medulla.SDK.Mercalli.FormControls.ContainerService { }
