/*
 * Maps a Type key to one registered object and serves as the default IApplication. AddInterface
 * accepts each type at most once and rejects null arguments, while GetObject returns null for an
 * unknown type. Disposing disposes every stored value that implements IDisposable and drops the
 * map, after which both methods throw ObjectDisposedException.
 */
using System;
using System.Collections.Generic;

namespace melveLia.pApplication
{
    /// <summary>
    /// Replacement for pApplication. Is here for compatibility only.
    /// </summary>
    public class DefaultApplication : IApplication
    {
        private Dictionary<Type, object> Interfaces;

        ~DefaultApplication()
        {
            // call Dispose
            Dispose(false);
        }

        public DefaultApplication()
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
            // The finalizer path passes false and skips this block, so stored objects are disposed
            // only by an explicit Dispose call; a repeated call finds Interfaces null and returns.
            if (disposing && Interfaces != null)
            {
                foreach (KeyValuePair<Type, object> kvp in Interfaces)
                {
                    IDisposable disposable = kvp.Value as IDisposable;
                    if (disposable != null)
                        disposable.Dispose();
                }

                Interfaces.Clear();
                Interfaces = null;
            }
        }

        public void AddInterface(Type type, object ifc)
        {
            if (Interfaces == null)
                throw new ObjectDisposedException("DefaultApplication");

            if (type == null)
                throw new ArgumentNullException("type");

            if (ifc == null)
                throw new ArgumentNullException("ifc");

            if (Interfaces.ContainsKey(type))
                throw new ArgumentException("Interface already registered: " + type.ToString());

            Interfaces.Add(type, ifc);
        }

        public object GetObject(Type objectType)
        {
            if (Interfaces == null)
                throw new ObjectDisposedException("DefaultApplication");

			// A type that was never registered yields null instead of a KeyNotFoundException.
			if (!Interfaces.ContainsKey(objectType))
				return null;

            return Interfaces[objectType];
        }
    }
}
