/*
 * Static message routing: every Print method forwards its text to one installed IProtocolHook and
 * drops it silently when no hook is installed. The format overloads call string.Format only when a
 * hook exists. WriteException and TrackingWarn build multi-line reports and write them to Trace
 * before passing them to the hook, so those reports reach Trace output even without a hook.
 */
using System;
using System.Text;
using System.Diagnostics;

namespace melveLia.UI
{
    public static class Protocol
    {
        /// <summary>
        /// Holds one hook at a time, and installing a new hook replaces the previous one.
        /// </summary>
        static private IProtocolHook Hook;

        /// <summary>
        /// Clears whichever hook is installed; the argument is not compared with it.
        /// </summary>
        static public void UninstallHook(IProtocolHook hk)
        {
            Hook = null;
        }

        static public void IninstallHook(IProtocolHook hk)
        {
            Hook = hk;
        }


        static public void PrintError(string text)
        {
            if (Hook != null) Hook.ObserverPrintError(text);
        }

        static public void PrintError(string format, params object[] args)
        {
            if (Hook != null) Hook.ObserverPrintError(string.Format(format, args));
        }

        static public void PrintWarn(string text)
        {
            if (Hook != null) Hook.ObserverPrintWarn(text);
        }

        static public void PrintWarn(string format, params object[] args)
        {
            if (Hook != null) Hook.ObserverPrintWarn(string.Format(format, args));
        }

        static public void PrintInit(string text)
        {
            if (Hook != null) Hook.ObserverPrintInit(text);
        }

        static public void PrintInit(string format, params object[] args)
        {
            if (Hook != null) Hook.ObserverPrintInit(string.Format(format, args));
        }

        static public void Print(string text)
        {
            if (Hook != null) Hook.ObserverPrint(text);
        }

        static public void Print(string format, params object[] args)
        {
            if (Hook != null) Hook.ObserverPrint(string.Format(format, args));
        }

        static public void PrintUser(string source, string text)
        {
            if (Hook != null)
            {
                if (source == null) source = "";
                Hook.ObserverPrint("@U@ " + source + ": " + text);
            }
        }

        /// <summary>
        /// Walks the InnerException chain and writes, for each exception, its message or a
        /// placeholder when the message is empty, followed by its stack trace. An inner-exception
        /// header separates each level. A null e throws on the first Message read.
        /// </summary>
        static public void WriteException(Exception e)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("------ Exception ------");

            do
            {
                if (string.IsNullOrEmpty(e.Message))
                {
                    sb.AppendLine("?? no message ??");
                }
                else
                {
                    sb.AppendLine(e.Message);
                }

                if (!string.IsNullOrEmpty(e.StackTrace))
                {
                    sb.AppendLine(e.StackTrace);
                }

                e = e.InnerException;
                if (e != null)
                {
                    sb.AppendLine();
                    sb.AppendLine("-- InnerException --");
                }
            }
            while (e != null);

            sb.AppendLine();
            sb.AppendLine();
            string text = sb.ToString();
            Trace.WriteLine("Err: " + text);
            PrintError(text);
        }

        static public void TrackingWarn(StackTrace st, string txt)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendLine("------ Tracking ------");

            if (string.IsNullOrEmpty(txt))
            {
                sb.AppendLine("?? text ??");
            }
            else
            {
                sb.AppendLine(txt);
            }

            if (st != null)
            {
                sb.AppendLine(st.ToString());
            }

            sb.AppendLine();
            sb.AppendLine();
            string text = sb.ToString();
            Trace.WriteLine("Warn: " + text);
            PrintWarn(text);
        }

        /// <summary>
        /// Captures the current stack with file and line information where symbols allow. The
        /// captured trace begins at this overload's frame.
        /// </summary>
        static public void TrackingWarn(string txt)
        {
            TrackingWarn(new StackTrace(true), txt);
        }

        static public void TrackingWarn(string format, params string[] args)
        {
            TrackingWarn(new StackTrace(true), string.Format(format, args));
        }
    }
}
