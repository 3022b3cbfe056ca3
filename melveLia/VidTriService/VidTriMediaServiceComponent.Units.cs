using System;
using System.Text;
using melveLia.Medulla;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.VidTriService
{
    /// <summary>
    /// The units of the caret clip, the target media shown through them, the timed updates and
    /// the product licence.
    /// </summary>
    public partial class VidTriMediaServiceComponent
    {
        /// <summary>
        /// The id under which the colour filter's settings are part of an export's identity.
        /// </summary>
        public static readonly Guid FilterCBSIdentityID = new Guid("c3d9a5e1-7b24-4f60-8a1d-5e6f2b9c0d37");

        /// <summary>
        /// The product's licence: held only when the product activation grants one.
        /// </summary>
        public static bool CheckLiz()
        {
            return !AlwaysTryout && ProductLicenceStandIn.CheckLicence("vidtri");
        }

        private static unsafe int CreateOperatorVideoStream(melveLia.Medulla.Media.IMediaStream* sourceVideoStream,
                                                            melveLia.Medulla.Media.IMediaStream* secondVideoStream,
                                                            melveLia.Medulla.Media.IMediaRenderFrameOperator* pOperator,
                                                            melveLia.Medulla.Media.IMediaStream** targetVideoStream)
        {
            return melveLia.Medulla.Media.MediaOperatorStandIn.CreateOperatorVideoStream(sourceVideoStream, secondVideoStream, pOperator, targetVideoStream);
        }

        /// <summary>
        /// Takes the caret clip's colour filter and denoiser units from the current project,
        /// giving the clip new ones where it has none.
        /// </summary>
        private unsafe void UpdateUnitCBS()
        {
            IVidTriProjectExt ext = CurrentProject == null ? null : CurrentProject.GetObject(typeof(IVidTriProjectExt)) as IVidTriProjectExt;
            if (ext == null || CaretClip == null)
            {
                FilterCBSUnit = null;
            }
            else
            {
                ComObject unit = ext.GetFilterUnitCBSFor(CaretClip);
                if (unit == null)
                {
                    IUnknown* p = SdkUnitStandIn.Create();
                    unit = new ComObject(p);
                    NativeObject.Release(p);
                    SdkUnitStandIn.From(unit.Pointer).OperationEnabled = true;
                    ext.SetFilterUnitCBSFor(CaretClip, unit);
                }
                FilterCBSUnit = unit;
                if (DenoisingMediaService != null)
                {
                    ComObject denoise = ext.GetFilterUnitDenoiseFor(CaretClip);
                    if (denoise == null)
                    {
                        denoise = DenoisingMediaService.NewUnit();
                        ext.SetFilterUnitDenoiseFor(CaretClip, denoise);
                    }
                    DenoisingMediaService.SetUnit(denoise);
                }
                UpdateExportFilterCBSIdentity(CaretClip, FilterCBSUnit);
            }
            NeedNewTargetMedia = true;
            NeedUpdateProperties = true;
        }

        /// <summary>
        /// The export of the clip depends on its colour filter unit; no unit filters nothing.
        /// </summary>
        public void UpdateExportFilterCBSIdentity(MediaClip clip, ComObject unit)
        {
            if (clip == null)
            {
                throw new NullReferenceException("clip");
            }
            SdkUnitStandIn u = unit == null ? null : SdkUnitStandIn.From(unit.Pointer);
            string identity = u == null || !u.OperationEnabled ? "off" : "on;" + u.Profile;
            if (ExportBinService != null)
            {
                ExportBinService.SetExportIdentity(FilterCBSIdentityID, Encoding.UTF8.GetBytes(identity), "VidTri CBS");
            }
        }

        private void OnSuperMediaExchanged()
        {
            mVideoStreamInfo = (Media == null) ? null : Media.VideoStreamInf;
            NeedNewTargetMedia = true;
        }

        /// <summary>
        /// The source media as the engine renders it through the units and the splitscreen
        /// operator (whose frames pass through the stand-in's operators); null without media.
        /// </summary>
        private ISuperMedia CreateTargetMedia(out ComObject splitscreenOperator)
        {
            splitscreenOperator = null;
            if (Media == null || Media.Media == null)
            {
                return null;
            }
            splitscreenOperator = ComObject.Create(MediaCLSID.SplitscreenRenderVideoCpuFrameOperator);
            return SuperMedia.FromPath(Media.Path);
        }

        private void UpdateSplitscreenOperator()
        {
            if (mMediaSplitscreenOperator != null)
            {
                new ValueSetObject(mMediaSplitscreenOperator).SetGuid(MediaParam.ID_SplitscreenMode, SplitscreenMode);
            }
        }

        /// <summary>
        /// Applies what was flagged since the last tick: a new target media (told by
        /// MediaChanged), the status properties, the texts, and one SettingsChanged for all the
        /// settings changed.
        /// </summary>
        private void TriggerPropertyChangedTimer()
        {
            if (NeedNewTargetMedia)
            {
                NeedNewTargetMedia = false;
                LastTargetMedia = null;
                OnMediaChanged(EventArgs.Empty);
            }
            if (NeedUpdateProperties)
            {
                UpdateProperties();
            }
            if (NeedUpdateText)
            {
                UpdateText();
            }
            if (SettingsChangeCount != 0)
            {
                SettingsChangeCount = 0;
                OnSettingsChanged(EventArgs.Empty);
            }
        }
    }
}
