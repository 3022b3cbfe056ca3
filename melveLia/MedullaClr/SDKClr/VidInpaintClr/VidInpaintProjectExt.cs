using System;
using System.Collections.Generic;
using melveLia.Medulla;
using melveLia.Medulla.SDK.VidInpaint;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.MedullaClr.SDKClr.VidInpaintClr
{
	/// <summary>
	/// The inpainting part of a project: one engine unit for each clip, made on first request,
	/// kept under the clip's id.
	/// </summary>
	public class VidInpaintProjectExt : IVidInpaintProjectExt, melveLia.pProject.IProjectExtensionUnits, IDisposable
	{
		/// <summary>
		/// Units are kept by clip GID. A copy made with a new GID does not find the original clip's
		/// unit.
		/// </summary>
		private readonly Dictionary<Guid, ComObject> mUnits = new Dictionary<Guid, ComObject>();

		public unsafe ComObject GetVidInpaintUnitFor(MediaClip clip, bool create)
		{
			return (ComObject)GetUnit(clip.GID, create);
		}

		public void SetVidInpaintUnitFor(MediaClip clip, ComObject unit)
		{
			SetUnit(clip.GID, unit);
		}

		public void ClearVidInpaintUnit()
		{
			mUnits.Clear();
		}

		public bool ContainsUnit(Guid id)
		{
			return mUnits.ContainsKey(id);
		}

		public unsafe object GetUnit(Guid id, bool create)
		{
			ComObject unit;
			// With create false, a missing id gives null.
			if (!mUnits.TryGetValue(id, out unit) && create)
			{
				IUnknown* p = VidInpaintUnitStandIn.Create();
				mUnits[id] = unit = new ComObject(p);
				NativeObject.Release(p);
			}
			return unit;
		}

		public void SetUnit(Guid id, object unit)
		{
			// Setting null removes the unit.
			if (unit == null)
				mUnits.Remove(id);
			else
				mUnits[id] = (ComObject)unit;
		}

		public void Dispose()
		{
			// Dispose only empties the map; it does not dispose the units themselves.
			ClearVidInpaintUnit();
		}
	}
}
