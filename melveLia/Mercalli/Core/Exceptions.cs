using System;
using System.Diagnostics;

namespace melveLia.Mercalli.Core
{
    /// <summary>
    /// Basisexceptionklasse zum Kennzeichnen von fehlgeschlagenen Operationen, die ignoriert werden können.
    /// </summary>
    public class IgnoreException : Exception
    {
        /// <summary>
        /// Keeps the wrapped exception's message and chains it as InnerException, so Ignore still
        /// finds it.
        /// </summary>
        public IgnoreException(Exception e)
            : base(e.Message, e)
        {
        }
        public IgnoreException(string txt)
            : base(txt)
        {
        }

        /// <summary>
        /// Prüft, ob eine Exception ignoriert werden kann.
        /// </summary>
        /// <param name="e">Die zu prüfende Exception. Die gesamte InnerException-Hierarchie wird betrachtet.</param>
        /// <returns>true, wenn IgnoreException gefunden wurde, ansonsten false.</returns>
        public static bool Ignore(Exception e)
        {
            // Walks the whole InnerException chain; a null argument returns false.
            while (e != null)
            {
                if (e is IgnoreException)
                    return true;
                e = e.InnerException;
            }
            return false;
        }
    }


    /// <summary>
    /// Exceptionwrapper, um Exceptions durch Eventhandling zu transportieren.
    /// </summary>
    public class ExceptionEventArgs : EventArgs
    {
        private Exception mException;

        /// <summary>
        /// Stores the exception as given, null included.
        /// </summary>
        public ExceptionEventArgs(Exception e)
        {
            mException = e;
        }

        public Exception Exception
        {
            [DebuggerStepThrough]
            get { return mException; }
        }
    }
}
