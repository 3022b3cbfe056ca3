/*
 * Keeps two slots of filter units for each media clip, one for CBS and one for denoise, with each
 * map keyed by the clip's GID. Once a unit is stored, the extension owns it. Setting a different
 * unit for the same clip disposes the old one, and ClearUnits disposes every unit still held
 * before emptying both maps. ObjectDispose and Dispose both end in ClearUnits, so either call
 * empties the slots.
 */
namespace melveLia.VidTriService {
        public class VidTriProjectExt : melveLia.VidTriService.IVidTriProjectExt, System.IDisposable {
                // Fields
                private System.Collections.Generic.Dictionary<System.Guid, melveLia.MedullaClr.ComObject> FilterCbsUnits;
                private System.Collections.Generic.Dictionary<System.Guid, melveLia.MedullaClr.ComObject> FilterDenoiseUnits;

                // Constructors
                public VidTriProjectExt() {
                        // Both maps are created here and later only emptied, never replaced. The
                        // getters and setters therefore use them directly, and the null checks in
                        // ClearUnits always pass.
                        FilterCbsUnits = new System.Collections.Generic.Dictionary<System.Guid, melveLia.MedullaClr.ComObject>();
                        FilterDenoiseUnits = new System.Collections.Generic.Dictionary<System.Guid, melveLia.MedullaClr.ComObject>();
                }

                // Methods
                private void ClearUnits() {
                        if (FilterCbsUnits != null) {
                                // Units still held here are passed to DisposeObject before the
                                // references are dropped.
                                foreach (melveLia.MedullaClr.ComObject unit in FilterCbsUnits.Values) {
                                        if (!object.ReferenceEquals(unit, null)) {
                                                melveLia.MedullaClr.Medulla.DisposeObject(unit);
                                        }
                                }
                                // The map is cleared after the loop rather than inside it, because
                                // changing a dictionary while enumerating it throws.
                                FilterCbsUnits.Clear();
                        }
                        if (FilterDenoiseUnits != null) {
                                foreach (melveLia.MedullaClr.ComObject unit in FilterDenoiseUnits.Values) {
                                        if (!object.ReferenceEquals(unit, null)) {
                                                melveLia.MedullaClr.Medulla.DisposeObject(unit);
                                        }
                                }
                                FilterDenoiseUnits.Clear();
                        }
                }

                private void DisposeManaged() {
                        ClearUnits();
                }

                protected virtual void Dispose( bool disposing ) {
                        if (disposing) {
                                DisposeManaged();
                        } else {
                                ClearUnits();
                        }
                }

                /// <summary>
                /// This is the release path the owning project calls. It empties the slots but
                /// leaves the object usable, so units can be set again afterwards.
                /// </summary>
                public void ObjectDispose() {
                        ClearUnits();
                }

                public void Dispose() {
                        Dispose(true);
                        System.GC.SuppressFinalize(this);
                }

                public virtual melveLia.MedullaClr.ComObject GetFilterUnitCBSFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip ) {
                        // A clip with no entry and a clip whose entry was set to null both return
                        // null, so callers cannot tell the two apart. A null clip throws when its
                        // GID is read.
                        if (FilterCbsUnits.ContainsKey(clip.GID)) {
                                return FilterCbsUnits[clip.GID];
                        }
                        return null;
                }

                public virtual void SetFilterUnitCBSFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip,  melveLia.MedullaClr.ComObject mUnit ) {
                        melveLia.MedullaClr.ComObject previous = null;
                        // The previous unit is read first so it can be compared with the new one
                        // and disposed after the new one is in place.
                        if (FilterCbsUnits.ContainsKey(clip.GID)) {
                                previous = FilterCbsUnits[clip.GID];
                        }
                        // Storing the very same object again does nothing, which keeps a stored
                        // unit from being disposed. Passing null stores a null entry and disposes
                        // the old unit, which empties the slot without removing the key.
                        if (!object.ReferenceEquals(mUnit, previous)) {
                                FilterCbsUnits[clip.GID] = mUnit;
                                if (!object.ReferenceEquals(previous, null)) {
                                        // The old unit is disposed only after the map no longer
                                        // refers to it, so ClearUnits cannot reach it again
                                        // through this slot.
                                        melveLia.MedullaClr.Medulla.DisposeObject(previous);
                                }
                        }
                }

                /// <summary>
                /// The denoise map follows the same lookup rules as the CBS map: a missing or null
                /// entry returns null, and a null clip throws.
                /// </summary>
                public virtual melveLia.MedullaClr.ComObject GetFilterUnitDenoiseFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip ) {
                        if (FilterDenoiseUnits.ContainsKey(clip.GID)) {
                                return FilterDenoiseUnits[clip.GID];
                        }
                        return null;
                }

                public virtual void SetFilterUnitDenoiseFor( melveLia.MedullaClr.MediaClr.Service.MediaClip clip,  melveLia.MedullaClr.ComObject mUnit ) {
                        // The denoise map follows the same replace rules as the CBS map: the same
                        // object is a no-op, and a different unit or null disposes the old one.
                        melveLia.MedullaClr.ComObject previous = null;
                        if (FilterDenoiseUnits.ContainsKey(clip.GID)) {
                                previous = FilterDenoiseUnits[clip.GID];
                        }
                        if (!object.ReferenceEquals(mUnit, previous)) {
                                FilterDenoiseUnits[clip.GID] = mUnit;
                                if (!object.ReferenceEquals(previous, null)) {
                                        melveLia.MedullaClr.Medulla.DisposeObject(previous);
                                }
                        }
                }
        }
}
