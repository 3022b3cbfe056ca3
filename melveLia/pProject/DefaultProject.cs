/*
 * Stores project objects by Type and tracks edits with a counter. Touch increments TouchCount and
 * raises TouchChanged. Saved copies TouchCount into LastSaveTouchCount and raises the event only
 * if the two differed, so unequal counts mean there are edits since the last save. AddInterface
 * and GetObject lock the dictionary while they use it. Disposal disposes IDisposable values, drops
 * the map and detaches all TouchChanged handlers.
 */
using System;
using System.Collections.Generic;

namespace melveLia.pProject
{
	/// <summary>
	/// Replacement for pProject class. Is here for compatibility only.
	/// </summary>
	public class DefaultProject : IProject
	{
		private Dictionary<Type, object> Interfaces;
		private int mTouchCount;
		private int mLastSaveTouchCount;
		public event EventHandler TouchChanged;

		~DefaultProject()
		{
			// call Dispose
			Dispose(false);
		}

		public DefaultProject()
		{
			Interfaces = new Dictionary<Type, object>();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing && Interfaces != null)
			{
				foreach(KeyValuePair<Type, object> kvp in Interfaces)
				{
					IDisposable disposable = kvp.Value as IDisposable;
					if(disposable != null)
						disposable.Dispose();
				}

				Interfaces.Clear();
				Interfaces = null;
			}

			// Runs even from the finalizer, so handlers are cleared on every dispose path.
			TouchChanged = null;
		}


		public void DisposeObject()
		{
			Dispose();
		}

		public void OnTouchChanged(EventArgs e)
		{
			if(TouchChanged != null)
				TouchChanged(this, e);
		}

		public int TouchCount
		{
			get { return mTouchCount; }
		}

		public int LastSaveTouchCount
		{
			get { return mLastSaveTouchCount; }
		}

		public void AddInterface(Type type, object ifc)
		{
			if(Interfaces == null)
				throw new ObjectDisposedException("DefaultProject");

			if(type == null)
				throw new ArgumentNullException("type");

			if(ifc == null)
				throw new ArgumentNullException("ifc");

			lock(Interfaces)
			{
				if(Interfaces.ContainsKey(type))
					throw new ArgumentException("Interface already registered: " + type.ToString());

				Interfaces.Add(type, ifc);
			}
		}

		public object GetObject(Type objectType)
		{
			if(Interfaces == null)
				throw new ObjectDisposedException("DefaultProject");

			lock(Interfaces)
			{
				if(!Interfaces.ContainsKey(objectType))
					return null;

				return Interfaces[objectType];
			}
		}

		public void Touch()
		{
			++mTouchCount;
			OnTouchChanged(EventArgs.Empty);
		}

		public void Saved()
		{
			// For example, two Touch calls give TouchCount 2; the first Saved sets
			// LastSaveTouchCount to 2 and notifies listeners, and a second Saved does nothing.
			if(mLastSaveTouchCount != mTouchCount)
			{
				mLastSaveTouchCount = mTouchCount;
				OnTouchChanged(EventArgs.Empty);
			}
		}
	}
}
