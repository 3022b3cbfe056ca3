// The namespace of the engine's motion stabiliser wrappers, which UndistortExportClipItem imports
// and uses nothing of; declared so that its using directive resolves.
namespace melveLia.MedullaClr.MediaClr.SDKClr.MotionStabilizerClr
{
}
