using System;

namespace melveLia.VidInpaintServive
{
	/// <summary>
	/// The layer states a transaction changes.
	/// </summary>
	public partial class VidServiceTransactionClr
	{
		/// <summary>
		/// Both pass this transaction, so the change is made as part of it. The IDs go as given.
		/// </summary>
		public void SetLayerEnabled(Guid[] layerIDs, bool enabled)
		{
			Service.SetLayerState(this, layerIDs, VidInpaintParam.Parameter_LayerEnabled, enabled);
		}

		public void SetLayerLocked(Guid[] layerIDs, bool locked)
		{
			Service.SetLayerState(this, layerIDs, VidInpaintParam.Parameter_LayerLocked, locked);
		}
	}
}
