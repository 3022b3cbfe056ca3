/*
 * Writes an exception's message and indented stack trace to the trace listeners, then hands the
 * exception to Observer.Default.
 */
using System;
using System.Diagnostics;
using DirectShowLib.Conversion;

namespace melveLia.Mercalli.Core
{
    /// <summary>
    /// Hochwertige Operationen (wiederverwenden sich) zum Debugging usw.
    /// </summary>
    public static class Debugging
    {
        public static void TraceException(Exception e)
        {
            Trace.WriteLine("Mercalli Runtime Error: " + e.Message);
            Trace.Indent();
            Trace.WriteLine(e.StackTrace);
            // Restores the indent level so later trace output isn't shifted.
            Trace.Unindent();

            Observer.Default.WriteException(e);
        }
    }
}
