// Stand-in for DirectShowLib (DirectShow, Windows' COM media framework, is not rebuilt here).
// The project releases every DirectShow object with Marshal.ReleaseComObject, which accepts
// only COM objects. Stand-in objects therefore derive from StandInObject, whose base is an
// imported class: each gets a minimal native IUnknown (QueryInterface knows only IUnknown;
// AddRef and Release count nothing), so the runtime treats it as a COM object while its
// interfaces stay plain managed code. The runtime reaches such an object through a wrapper;
// Self is that wrapper, and is what an object hands out instead of "this".
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[assembly: InternalsVisibleTo("melveLia")]

namespace DirectShowLib
{
    [ComImport, Guid("5f3c1d2a-8e7b-4c61-9a0d-2b4e6f8a1c3e")]
    public class ComStandIn
    {
    }

    public abstract class StandInObject : ComStandIn
    {
        private readonly IntPtr unknown;

        protected StandInObject()
        {
            unknown = ComStandInFactory.LastUnknown;
        }

        /// <summary>The runtime's wrapper of this object, as its users hold it.</summary>
        internal object Self { get { return Marshal.GetObjectForIUnknown(unknown); } }
    }

    internal static class ComStandInFactory
    {
        private delegate int QueryInterfaceFn(IntPtr self, ref Guid iid, out IntPtr obj);
        private delegate int CountFn(IntPtr self);

        private static readonly Guid IID_IUnknown = new Guid("00000000-0000-0000-C000-000000000046");
        private static readonly QueryInterfaceFn queryInterface = QueryInterface;
        private static readonly CountFn count = self => 1;
        private static IntPtr vtable;

        /// <summary>The IUnknown made for the object under construction on this thread.</summary>
        [ThreadStatic] internal static IntPtr LastUnknown;

        /// <summary>Called from the static constructor of each stand-in class.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Register()
        {
            ExtensibleClassFactory.RegisterObjectCreationCallback(CreateUnknown);
        }

        private static int QueryInterface(IntPtr self, ref Guid iid, out IntPtr obj)
        {
            obj = iid == IID_IUnknown ? self : IntPtr.Zero;
            return obj == IntPtr.Zero ? DsResults.E_NoInterface : 0;
        }

        private static IntPtr CreateUnknown(IntPtr outer)
        {
            lock (queryInterface)
            {
                if (vtable == IntPtr.Zero)
                {
                    vtable = Marshal.AllocHGlobal(3 * IntPtr.Size);
                    Marshal.WriteIntPtr(vtable, 0, Marshal.GetFunctionPointerForDelegate(queryInterface));
                    Marshal.WriteIntPtr(vtable, IntPtr.Size, Marshal.GetFunctionPointerForDelegate(count));
                    Marshal.WriteIntPtr(vtable, 2 * IntPtr.Size, Marshal.GetFunctionPointerForDelegate(count));
                }
            }
            IntPtr unknown = Marshal.AllocHGlobal(IntPtr.Size);
            Marshal.WriteIntPtr(unknown, vtable);
            LastUnknown = unknown;
            return unknown;
        }
    }
}
