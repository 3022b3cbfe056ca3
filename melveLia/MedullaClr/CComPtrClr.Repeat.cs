/*
 * Wraps one raw IUnknown pointer in a disposable managed object, offering equality, emptiness
 * checks, conversion to ComObject and assignment overloads that route into Assign or aap. Methods
 * that call native code with mPtr end with GC.KeepAlive(this), so the wrapper stays reachable
 * until that call returns. Release and Dispose both run aan.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using melveLia.Medulla;

namespace melveLia.MedullaClr
{

    internal partial class CComPtrClr : IDisposable
    {
        /// <summary>
        /// Null until assigned. A null pointer makes DisposeObject and SetObjectName do nothing and
        /// ToComObject return null.
        /// </summary>
        private unsafe IUnknown* mPtr;

        public unsafe CComPtrClr()
        {
            mPtr = null;
        }

        private void Release()
        {
            aan();
        }

        public unsafe void DisposeObject()
        {
            if (mPtr != null)
                Module1.ya(mPtr);
            GC.KeepAlive(this);
        }

        public unsafe void SetObjectName(sbyte* name)
        {
            if (mPtr != null)
                Module1.xz(mPtr, name);
            GC.KeepAlive(this);
        }

        public unsafe CComPtrClr Clone()
        {
            // The new instance holds the same pointer value, so Equals reports it equal to this
            // one.
            return new CComPtrClr(mPtr);
        }

        public unsafe CComPtrClr Assign(IntPtr p)
        {
            CComPtrClr res = Assign((IUnknown*)p.ToPointer());
            GC.KeepAlive(this);
            return res;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool Equals(CComPtrClr p1, CComPtrClr p2)
        {
            if (p1 == null)
            {
                if (p2 == null)
                    return true;
            }
            else
            {
                if (p2 != null)
                    return p1.mPtr == p2.mPtr;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool IsNullOrEmpty(CComPtrClr p)
        {
            // Unlike Equals, treats a missing wrapper and an empty one alike.
            return p == null || p.mPtr == null;
        }

        public unsafe ComObject ToComObject()
        {
            var res = mPtr != null ? new ComObject(new IntPtr(mPtr)) : null;
            GC.KeepAlive(this);
            return res;
        }

        [SpecialName]
        public unsafe CComPtrClr op_Assign(IntPtr p)
        {
            CComPtrClr res = Assign((IUnknown*)p.ToPointer());
            GC.KeepAlive(this);
            return res;
        }

        [SpecialName]
        public CComPtrClr op_Assign(ComObject p)
        {
            // Returns this, while the pointer overloads return whatever Assign returns.
            aap(p);
            return this;
        }

        [SpecialName]
        public unsafe CComPtrClr op_Assign(IUnknown* p)
        {
            return Assign(p);
        }

        public static void AddModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
        {
            // Wraps the ComObject so the CComPtrClr overload handles both argument forms.
            var pChain2 = new CComPtrClr(pChain);
            AddModifiedChain(sloc_opt, p, pChain2);
        }

        public static void RemoveModifiedChain(CSourceLocation_Optional sloc_opt, CComPtrClr p, ComObject pChain)
        {
            var pChain2 = new CComPtrClr(pChain);
            RemoveModifiedChain(sloc_opt, p, pChain2);
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Runs the same cleanup whether disposing is true or false.
            aan();
        }

        public void Dispose()
        {
            Dispose(true);
            // Called only after cleanup succeeds; if Dispose(true) throws, finalization stays
            // registered.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
