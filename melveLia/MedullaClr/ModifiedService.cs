/*
 * Counts modifications and raises ProperyChanged, optionally forwarding each touch to an inherited
 * service passed to Create. TouchModified increments the counter, touches the inherited service,
 * then raises the event unless notification is disabled. DisableEvents and EnableEvents act as a
 * nesting counter, so each disable needs a matching enable before events fire again.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace melveLia.MedullaClr
{
	public  class ModifiedService : IModifiedServiceClr
	{
		private uint mCounter;

		private IModifiedServiceClr mInheritModified;

		private int mDisableNotifyCount;

		private EventHandler mProperyChanged;

		public event EventHandler ProperyChanged
		{
			// Synchronized makes add and remove lock on the instance, serializing changes to the
			// handler list.
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				mProperyChanged = (EventHandler)Delegate.Combine(mProperyChanged, value);
				GC.KeepAlive(this);
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				mProperyChanged = (EventHandler)Delegate.Remove(mProperyChanged, value);
				GC.KeepAlive(this);
			}
		}

		[SpecialName]
		protected void raise_ProperyChanged(object value0, EventArgs value1)
		{
			EventHandler eventHandler = mProperyChanged;
			if (eventHandler != null)
			{
				eventHandler(value0, value1);
			}
		}

		protected ModifiedService()
		{
			mCounter = 0u;
			mDisableNotifyCount = 0;
		}

		private void innerCreate()
		{
		}

		private void innerDestroy()
		{
		}

		public void OnProperyChanged(EventArgs e)
		{
			EventHandler eventHandler = mProperyChanged;
			if (eventHandler != null)
			{
				eventHandler(this, e);
			}
		}

		public static ModifiedService Create(IModifiedServiceClr inheritModified)
		{
			ModifiedService obj = new ModifiedService();
			obj.mInheritModified = inheritModified;
			return obj;
		}

		public static ModifiedService Create()
		{
			return new ModifiedService();
		}

		public virtual uint ModifiedCounter => mCounter;

		public virtual void TouchModified()
		{
			mCounter++;
			IModifiedServiceClr modifiedServiceClr = mInheritModified;
			modifiedServiceClr?.TouchModified();
			EventHandler eventHandler2;
			// Events fire only at an exact count of zero. After two DisableEvents and one
			// EnableEvents the count is 1 and nothing fires, but the counter still advances and
			// the inherited service is still touched.
			if (mDisableNotifyCount == 0)
			{
				EventArgs empty = EventArgs.Empty;
				EventHandler eventHandler = mProperyChanged;
				eventHandler2 = eventHandler;
				if (eventHandler2 != null)
				{
					eventHandler2(this, empty);
				}
			}
		}

		public void DisableEvents()
		{
			mDisableNotifyCount++;
		}

		public void EnableEvents()
		{
			mDisableNotifyCount--;
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (!disposing)
			{
				innerDestroy();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
