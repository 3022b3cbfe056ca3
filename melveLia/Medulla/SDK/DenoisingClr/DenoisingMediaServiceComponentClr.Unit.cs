using System;
using System.Text;

using melveLia.Medulla;
using melveLia.MedullaClr;
using melveLia.Medulla.SDK.Denoising;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr;

namespace melveLia.Medulla.SDK.DenoisingClr
{
    /// <summary>
    /// The denoiser unit of the current clip: the engine object that holds the profile and
    /// whether the denoising is on.
    /// </summary>
    public partial class DenoisingMediaServiceComponentClr
    {
        /// <summary>
        /// The id under which the denoising settings are part of an export's identity.
        /// </summary>
        public static readonly Guid ExportIdentityID = new Guid("6f0d2c1e-8f4b-4a59-9d53-2b7f3c41a8e2");

        /// <summary>
        /// A new engine unit with the default profile, switched on.
        /// </summary>
        public unsafe ComObject NewUnit()
        {
            IUnknown* p = SdkUnitStandIn.Create();
            ComObject unit = new ComObject(p);
            NativeObject.Release(p);
            SdkUnitStandIn u = SdkUnitStandIn.From(unit.Pointer);
            u.Profile = DefaultProfile;
            u.OperationEnabled = true;
            return unit;
        }

        /// <summary>
        /// Makes the unit current; its profile and switch become the service's.
        /// </summary>
        public void SetUnit(ComObject unit)
        {
            Unit = unit;
            SdkUnitStandIn u = unit == null ? null : SdkUnitStandIn.From(unit.Pointer);
            if (u != null)
            {
                Profile = u.Profile;
                OperationEnabled = u.OperationEnabled;
            }
        }

        public void SetProfile(Guid profileID)
        {
            SdkUnitStandIn u = Unit == null ? null : SdkUnitStandIn.From(Unit.Pointer);
            if (u != null) u.Profile = profileID;
            Profile = profileID;
            UpdateExportClipIdentity();
        }

        public void SetOperationEnabled(bool value)
        {
            SdkUnitStandIn u = Unit == null ? null : SdkUnitStandIn.From(Unit.Pointer);
            if (u != null) u.OperationEnabled = value;
            OperationEnabled = value;
            UpdateExportClipIdentity();
        }

        /// <summary>
        /// The export of the clip depends on the unit's profile and switch; no unit denoises
        /// nothing.
        /// </summary>
        public void UpdateExportClipIdentity(MediaClip clip, ComObject unit)
        {
            if (clip == null)
            {
                throw new NullReferenceException("clip");
            }
            SdkUnitStandIn u = unit == null ? null : SdkUnitStandIn.From(unit.Pointer);
            bool enabled = u != null && u.OperationEnabled && u.Profile != DenoisingParam.Profile_Disabled;
            string identity = enabled ? u.Profile.ToString() : DenoisingParam.Profile_Disabled.ToString();
            if (ExportBinService != null)
            {
                ExportBinService.SetExportIdentity(ExportIdentityID, Encoding.UTF8.GetBytes(identity), "Denoising");
            }
        }

        /// <summary>
        /// The engine's render operator of the unit (frames pass through the stand-in's).
        /// </summary>
        public ComObject CreateRenderOperator(ComObject unit)
        {
            return unit == null ? null : new ComObject(unit.Pointer);
        }

        private unsafe int GetCurrentUnit(ComObject unit, IDenoiserUnit** currentDenoiserUnit)
        {
            if (unit == null || currentDenoiserUnit == null)
            {
                return unchecked((int)0x80004003);
            }
            NativeObject.AddRef((void*)unit.Pointer);
            *currentDenoiserUnit = (IDenoiserUnit*)unit.Pointer;
            return 0;
        }
    }
}

// Namespaces that callers name in using lines; the types they hold come with those callers.
namespace melveLia.MedullaClr.Base { }
namespace melveLia.MedullaClr.SDK { }
namespace melveLia.MedullaClr.Media { }
namespace melveLia.MedullaClr.MediaClr.Base { }
namespace melveLia.Medulla.Render { }
namespace melveLia.Medulla.Drive { }
namespace melveLia.Medulla.Scene3d { }
