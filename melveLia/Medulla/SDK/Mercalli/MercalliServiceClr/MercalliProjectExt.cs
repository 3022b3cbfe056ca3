/*
 * Maps clip GUIDs to opaque unit objects. Setting a different unit for an id disposes the one it
 * replaces through Medulla.DisposeObject. The clip overloads just use the clip's GID as the key.
 */
using System;
using System.Collections.Generic;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
public partial class MercalliProjectExt : IMercalliProjectExt, IDisposable {
	public MercalliProjectExt ( ) {
		Units = new Dictionary<Guid, Object>( );
	}
	/// <summary>
	/// Both paths reach ObjectDisposeInternal; the disposing path goes through ObjectDispose.
	/// </summary>
	protected virtual void Dispose ( bool disposing ) {
		if ( disposing ) {
			ObjectDispose ( );
		} else {
			ObjectDisposeInternal ( );
		}
	}	
	public void Dispose ( ) {
		Dispose ( true );
		GC.SuppressFinalize ( this );
	}
	public void ObjectDispose( ) {
		ObjectDisposeInternal ( );
	}
	public Object GetMercalliUnitFor( MediaClip clip ) {
		Object result;
		Guid id;
		id = clip.GID;
		result = GetMercalliUnitFor ( id );
		return result;
	}
	/// <summary>
	/// An unknown id returns null instead of throwing.
	/// </summary>
	public virtual Object GetMercalliUnitFor( Guid id ) {
		Object result;
		if ( Units.ContainsKey ( id ) ) {
			result = Units[ id ];
		} else {
			result = null;
		}
		return result;
	}
	public void SetMercalliUnitFor( MediaClip clip, Object mUnit ) {
		Guid id;
		id = clip.GID;
		SetMercalliUnitFor ( id,  mUnit );
	}
	/// <summary>
	/// If the same reference is already stored, or both are null, nothing happens, so a unit still
	/// in the map is never disposed. Storing null keeps the key with a null value and disposes the
	/// old unit.
	/// </summary>
	public virtual void SetMercalliUnitFor( Guid id, Object mUnit ) {
		Object oldUnit = null;
		oldUnit = null;
		if ( Units.ContainsKey ( id ) ) {
			oldUnit = Units[ id ];
		}
		if ( oldUnit == mUnit ) {
		} else {
			Units[ id ] = mUnit;
			if ( oldUnit != null ) {
				MedullaClr.Medulla.DisposeObject( oldUnit );
			}
		}
	}
	
	Dictionary<Guid, Object> Units;
}
}
