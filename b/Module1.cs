/*
 * Binds native functions for use from managed code and supplies the managed helpers that sit
 * between the two sides of a mixed managed and native module. Each extern declaration either names
 * a library and an exact entry point through DllImport, or is flagged Unmanaged through MethodImpl
 * alone. Small forwarders cast a typed pointer to the type a native routine expects and call it.
 * String, DateTime and COM-pointer helpers turn native values into managed ones and back, and the
 * QueryInterface bridges answer a null object with a negative HRESULT. Module load and unload go
 * through a message slot held in a GCHandle, a reference count in ajk and one-shot flags such as
 * ajc, while a separate use count in amj guards a lazily created lock object. Exit handler tables
 * are 256-byte blocks kept only in encoded form, and asg turns metadata tokens into callable
 * function pointers.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;

using int32 = System.Int32;
using int64 = System.Int64;
using uint32 = System.UInt32;
using uint64 = System.UInt64;
using float32 = System.Single;
using size_t = System.UInt64;

namespace b
{
    internal partial class Module1
    {

#pragma warning disable 0649

        /// <summary>
        /// Static fields marked FixedAddressValueType keep one fixed address, so native code can
        /// hold a pointer to them.
        /// </summary>
        [FixedAddressValueType]
        internal static b.Progress.State air;

        /// <summary>
        /// apx resets this flag by writing false.
        /// </summary>
        [FixedAddressValueType]
        internal static bool ait;

        /// <summary>
        /// aqb resets this value by writing default(b.Progress.State).
        /// </summary>
        [FixedAddressValueType]
        internal static b.Progress.State aiw;

        /// <summary>
        /// apz resets this value by writing default(b.Progress.State).
        /// </summary>
        [FixedAddressValueType]
        internal static b.Progress.State aiz;

        /// <summary>
        /// One-shot gate for aqm. aqm swaps in 1 and goes on only if the old value was 0, so aqm
        /// itself only ever leaves 0 or 1 here. apw writes 0 to re-arm it.
        /// </summary>
        [FixedAddressValueType]
        internal static int ajc;

        /// <summary>
        /// Enable switch for aqm. Any nonzero value lets aqm reach its gate, and apv writes 0 to
        /// turn it off.
        /// </summary>
        [FixedAddressValueType]
        internal static int aje;

        /// <summary>
        /// aqa resets this value by writing default(b.Progress.State).
        /// </summary>
        [FixedAddressValueType]
        internal static b.Progress.State ajh;

        /// <summary>
        /// Capacity of the app-domain exit table in slots. Set to 32 by _initatexit_app_domain.
        /// </summary>
        [FixedAddressValueType]
        internal static ulong __exit_list_size_app_domain;

        /// <summary>
        /// Start and end of the app-domain exit table. Both are stored encoded with
        /// _encode_pointer.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitbegin_app_domain;

        /// <summary>
        /// _initatexit_app_domain sets this by copying __onexitbegin_app_domain, so both fields
        /// hold the same encoded value until the table gains an entry.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe delegate*<void>* __onexitend_app_domain;

        /// <summary>
        /// Use count for the lock object. arv runs when the count drops back to 0.
        /// </summary>
        [FixedAddressValueType]
        internal static int amj;

        /// <summary>
        /// Raw GCHandle value for the lock object. Null means no lock object exists yet.
        /// </summary>
        [FixedAddressValueType]
        internal static unsafe void* amk;

        /// <summary>
        /// asi through asp share one shape: two pointers of the same type in, and one pointer of
        /// that type out. There is no DllImport, so the Unmanaged flag marks the body as native,
        /// and PreserveSig keeps the signature exactly as written.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.ca* asi(std.ca* p0, std.ca* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.ce* asj(std.ce* p0, std.ce* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.ck* ask(std.ck* p0, std.ck* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.co* asl(std.co* p0, std.co* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.cs* asm(std.cs* p0, std.cs* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.cz* asn(std.cz* p0, std.cz* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.df* aso(std.df* p0, std.df* p1);
        
        /// <summary>
        /// Same two-in, one-out pointer shape as the std declarations above, but with a type from
        /// the cv namespace.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.au* asp(global::cv.au* p0, global::cv.au* p1);

        /// <summary>
        /// ans, anu and anw call this after casting their own pointers to _Iterator_base_aux. They
        /// ignore its return value and hand back their own self instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std._Iterator_base_aux* asq(std._Iterator_base_aux* p0);

        /// <summary>
        /// Bound by an exact EntryPoint string in d_dll.dll, so the string must stay unchanged byte
        /// for byte. SetLastError makes the marshaler save the thread's last Win32 error after the
        /// call, where Marshal.GetLastWin32Error can read it. Cdecl means the caller pops the
        /// arguments.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "?delete@std@@YAXPAVexception@1@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void asr(std.exception* p0);
        
        /// <summary>
        /// Both arguments and the result are raw pointers. Pointers are blittable, so the marshaler
        /// passes them through without copying or conversion.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "??0exception@std@@QAE@ABV01@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.exception* ass(std.exception* p0, std.exception* p1);
        
        /// <summary>
        /// aob calls this after casting its std.gf pointer to std.ge. asu and asv below pair with
        /// aoc and aod in the same way.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void ast(std.ge* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void asu(std.gg* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void asv(std.gl* p0);
        
        /// <summary>
        /// aoe calls this on a Mat before its optional delete. aok calls it on a cv.ay read as a
        /// Mat, with no delete step.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void asw(global::cv.Mat* p0);

        /// <summary>
        /// Frees memory by address. aoe and aro call it only when bit 0 of their flags is set, and
        /// only after their own cleanup call has already run on that address.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "_clr_delete@0", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern void delete(void* p0);

        /// <summary>
        /// PreserveSig hands the int result back raw, so the caller has to test it; no exception is
        /// raised for a failure value. asy, axc, axf, axg, axh and axy have the same
        /// double-pointer-in, int-out shape.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int asx(global::melveLia.Medulla.Media.IMediaRenderFrameOperator** p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int asy(global::melveLia.Medulla.SDK.CameraCalibration.IUndistUnit** p0);

        /// <summary>
        /// asz through atc all take a CViewFrustum pointer first. ata passes three floats after it
        /// and atb passes two, each by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.SDK.CameraCalibration.CalibFrustumMath.CViewFrustum* asz(global::melveLia.SDK.CameraCalibration.CalibFrustumMath.CViewFrustum* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void ata(global::melveLia.SDK.CameraCalibration.CalibFrustumMath.CViewFrustum* p0, float p1, float p2, float p3);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atb(global::melveLia.SDK.CameraCalibration.CalibFrustumMath.CViewFrustum* p0, float p1, float p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atc(global::melveLia.SDK.CameraCalibration.CalibFrustumMath.CViewFrustum* p0);
        
        /// <summary>
        /// First of three atd overloads that bind the same entry point string. This one takes two
        /// std.he pointers and loads from d_dll.dll, while the other two load from
        /// drpmmclr_dll.dll. C# picks among them by the argument types at each call site.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "??Hstd@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@1@@0@ABV10@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.he* atd(std.he* p0, std.he* p1);

        /// <summary>
        /// ate and atf both take an hq pointer. ate returns a pointer to an IUnknown pointer, one
        /// level of indirection deeper than the interface itself.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern IUnknown** ate(global::melveLia.Medulla.hq* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hr* atf(global::melveLia.Medulla.hq* p0);
        
        /// <summary>
        /// atg, atm, ats and att each pair a target pointer with an IValueSet pointer and return a
        /// pointer of the target's type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hs* atg(global::melveLia.Medulla.hs* p0, global::melveLia.Medulla.IValueSet* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaRenderFrameOperator** ath(global::melveLia.Medulla.ht* p0);
        
        /// <summary>
        /// ati, atj, atk and atl all take a std.ar pointer first. atk returns a ulong, and atl
        /// takes a uint64 as its second argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.ar* ati(std.ar* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atj(std.ar* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern ulong atk(std.ar* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.bh* atl(std.ar* p0, uint64 p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hc* atm(global::melveLia.Medulla.hc* p0, global::melveLia.Medulla.IValueSet* p1);
        
        /// <summary>
        /// atn is overloaded by the number of arguments: one pointer, or two pointers of the same
        /// hd type.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hd* atn(global::melveLia.Medulla.hd* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hd* atn(global::melveLia.Medulla.hd* p0, global::melveLia.Medulla.hd* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaVideoCpuFrame* ato(global::melveLia.Medulla.hd* p0, global::melveLia.Medulla.hd* p1);
        
        /// <summary>
        /// aof calls atp after casting an hd pointer to hu. atq and atr read from the same hu type
        /// and return one and two levels of pointer to IMediaVideoCpuFrame.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atp(global::melveLia.Medulla.hu* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaVideoCpuFrame* atq(global::melveLia.Medulla.hu* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaVideoCpuFrame** atr(global::melveLia.Medulla.hu* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hv* ats(global::melveLia.Medulla.hv* p0, global::melveLia.Medulla.IValueSet* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hw* att(global::melveLia.Medulla.hw* p0, global::melveLia.Medulla.IValueSet* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hm* atu(global::melveLia.Medulla.hm* p0);

        /// <summary>
        /// aom forwards here after casting an hm pointer to hx.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atv(global::melveLia.Medulla.hx* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.SDK.CameraCalibration.IIntrinsicService** atw(global::melveLia.Medulla.hx* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hy* atx(global::melveLia.Medulla.hx* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hn* aty(global::melveLia.Medulla.hn* p0);

        /// <summary>
        /// aon forwards here after casting an hn pointer to hz.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void atz(global::melveLia.Medulla.hz* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaControlSplitscreen** aua(global::melveLia.Medulla.hz* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.ia* aub(global::melveLia.Medulla.hz* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.ho* auc(global::melveLia.Medulla.ho* p0);

        /// <summary>
        /// aoo forwards here after casting an ho pointer to ib.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void aud(global::melveLia.Medulla.ib* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.SDK.CameraCalibration.IUndistUnit* aue(global::melveLia.Medulla.ib* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.SDK.CameraCalibration.IUndistUnit** auf(global::melveLia.Medulla.ib* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.ic* aug(global::melveLia.Medulla.ib* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.hp* auh(global::melveLia.Medulla.hp* p0);

        /// <summary>
        /// aop forwards here after casting an hp pointer to ie.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void aui(global::melveLia.Medulla.ie* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.SDK.CameraCalibration.IUndistOperating** auj(global::melveLia.Medulla.ie* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.ig* auk(global::melveLia.Medulla.ie* p0);

        /// <summary>
        /// aoq forwards here after casting a std.cj pointer to std.dt.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void aul(global::std.dt* p0);
        
        /// <summary>
        /// The bool is marshaled as U1, a single byte carrying 0 for false and 1 for true. Without
        /// it, the default P/Invoke bool would be a four-byte Win32 BOOL.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* aum(global::cv.Mat* p0, std.ar* p1, [MarshalAs (UnmanagedType.U1)] bool p2);
        
        /// <summary>
        /// aun through aut take cv pointers first and pass their int32 and float arguments by
        /// value. aus has a second overload further down that takes two cv.eq pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.ay* aun(global::cv.ay* p0, int32 p1, int32 p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.et* auo(global::cv.et* p0, global::cv.ay* p1, float p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.ay* aup(global::cv.et* p0, global::cv.ay* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.et* auq(global::cv.et* p0, int32 p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.et* aur(global::cv.et* p0, float p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.eq* aus(global::cv.eq* p0, CvSize* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern double* aut(global::cv.Mat* p0, int32 p1, int32 p2);

        /// <summary>
        /// aor relies on auu for assignment. It passes its cv.et pointers as cv.fb and ignores the
        /// pointer auu returns.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.fb* auu(global::cv.fb* p0, global::cv.fb* p1);

        /// <summary>
        /// The return is marshaled as one byte, so any nonzero byte from the native side reads as
        /// true.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs (UnmanagedType.U1)]
        public unsafe static extern bool auv(global::melveLia.Medulla.pProductActivation.CProductActivation* p0);
        
        /// <summary>
        /// auw, aux, auy, avb and avl each take a CProductActivation pointer first and return an
        /// int32 status that is handed back as is and never turned into an exception.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 auw(global::melveLia.Medulla.pProductActivation.CProductActivation* p0, _GUID* p1, global::melveLia.Medulla.IValueSet* p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 aux(global::melveLia.Medulla.pProductActivation.CProductActivation* p0, float32 p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 auy(global::melveLia.Medulla.pProductActivation.CProductActivation* p0);
        
        /// <summary>
        /// auz takes a CSourceLocation pointer and an IException pointer. avd fills a
        /// CSourceLocation from two sbyte* strings and an int32.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void auz(global::melveLia.Medulla.CSourceLocation* p0, global::melveLia.Medulla.IException* p1);

        /// <summary>
        /// aov(std.gn*) gets its text from ava and reads the sbyte* result as ANSI. ava and avo
        /// bind the same entry point string in different libraries, with different return types.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern sbyte* ava(std.gn* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 avb(global::melveLia.Medulla.pProductActivation.CProductActivation* p0, sbyte* p1, int32 p2, int32 p3, sbyte* p4, _GUID* p5, int32 p6);

        /// <summary>
        /// avc and avp share one entry point string but load from different libraries, taking
        /// std.gn and std.he respectively.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avc(std.gn* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.CSourceLocation* avd(global::melveLia.Medulla.CSourceLocation* p0, sbyte* p1, int32 p2, sbyte* p3);
        
        /// <summary>
        /// NewException returns a raw IException pointer built from an int32, a CSourceLocation
        /// pointer and an sbyte* message.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?NewException@Medulla@melveLia@@YA?AV?$DASproxy_ptr@$$CBUIException@Medulla@melveLia@@@2@HABUCSourceLocation@23@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.IException* NewException(int32 p0, global::melveLia.Medulla.CSourceLocation* p1, sbyte* p2);
        
        /// <summary>
        /// ave and avf read from an ht pointer, as ath above does.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaRenderFrameOperator* ave(global::melveLia.Medulla.ht* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.io* avf(global::melveLia.Medulla.ht* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avg(global::melveLia.Medulla.im* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.im* avh(global::melveLia.Medulla.im* p0);

        /// <summary>
        /// avi has two overloads that differ only in the second pointer type, IObjectLock or
        /// IUnknown. A uint32 comes third in both.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 avi(global::melveLia.Medulla.CObjectLock* p0, global::melveLia.Medulla.IObjectLock* p1, uint32 p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avj(global::melveLia.Medulla.ip* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.ip* avk(global::melveLia.Medulla.ip* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 avl(global::melveLia.Medulla.pProductActivation.CProductActivation* p0, sbyte* p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.pProductActivation.CProductActivation* avm(global::melveLia.Medulla.pProductActivation.CProductActivation* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void avn();

        /// <summary>
        /// aov(std.he*) gets its text from avo. Although avo is declared as returning char*, aov
        /// casts the result to sbyte* and reads it as single-byte text.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "?c_str@?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QBEPBDXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern char* avo(std.he* p0);
        
        [DllImport("d_dll.dll", EntryPoint = "??1?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@XZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avp(std.he* p0);

        /// <summary>
        /// The __Cxx group and _CxxThrowException are bound by undecorated names, unlike most
        /// imports here, so their EntryPoint strings match the method names.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "__CxxUnregisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void __CxxUnregisterExceptionObject(void* p0, int32 p1);
        
        [DllImport("d_dll.dll", EntryPoint = "__CxxQueryExceptionSize", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern int __CxxQueryExceptionSize();

        [DllImport("d_dll.dll", EntryPoint = "__CxxDetectRethrow", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int __CxxDetectRethrow(void* p0);

        [DllImport("d_dll.dll", EntryPoint = "__CxxRegisterExceptionObject", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern int __CxxRegisterExceptionObject(void* p0, void* p1);

        [DllImport("d_dll.dll", EntryPoint = "__CxxExceptionFilter", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int __CxxExceptionFilter(void* p0, void* p1, int32 p2, void* p3);
        
        /// <summary>
        /// Takes a void* and a _s__ThrowInfo pointer and is declared as returning void.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "_CxxThrowException", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void _CxxThrowException(void* p0, _s__ThrowInfo* p1);

        /// <summary>
        /// Second atd overload. Its second argument is a char* rather than a std.he pointer, and it
        /// loads from drpmmclr_dll.dll.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "??Hstd@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@1@@0@ABV10@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.he* atd(std.he* p0, char* p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.aw* avq(global::cv.aw* p0);
        
        /// <summary>
        /// avr takes ten arguments in this order: four Mat pointers, a cv.av pointer, three int32
        /// values, a cv.aw pointer and an IThreadPool pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avr(global::cv.Mat* p0, global::cv.Mat* p1, global::cv.Mat* p2, global::cv.Mat* p3, global::cv.av* p4, int32 p5, int32 p6, int32 p7, global::cv.aw* p8, global::melveLia.pSystem.pThreads.IThreadPool* p9);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* avs(global::cv.Mat* p0, global::cv.Mat* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.MatExpr* avt(global::cv.MatExpr* p0, int32 p1, int32 p2, int32 p3);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.MatExpr* avu(global::cv.MatExpr* p0, int32 p1, int32 p2, int32 p3);
        
        /// <summary>
        /// avv takes four _InputArray pointers, then a cv.eq pointer, an int32 and two _OutputArray
        /// pointers.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void avv(global::cv._InputArray* p0, global::cv._InputArray* p1, global::cv._InputArray* p2, global::cv._InputArray* p3, global::cv.eq* p4, int32 p5, global::cv._OutputArray* p6, global::cv._OutputArray* p7);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.MatExpr* avw(global::cv.MatExpr* p0, global::cv.Mat* p1, global::cv.Mat* p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* avx(global::cv.MatExpr* p0, global::cv.Mat* p1);
        
        /// <summary>
        /// avy, avz, awa, awb, awd, awh and awj all take a CApp pointer first. awk, further down,
        /// takes no arguments and returns a CApp pointer.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.SDK.CameraCalibration.CalibCvApp.CFrameCharacteristics* avy(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0, int32 p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 avz(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0);
        
        /// <summary>
        /// awa and awd pass their bool as one byte and return their int32 unchanged because of
        /// PreserveSig.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 awa(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0, global::cv.Mat* p1, global::melveLia.Medulla.Media.Rational_Type* p2, [MarshalAs (UnmanagedType.U1)] bool p3, global::melveLia.SDK.CameraCalibration.CalibCvApp.CFrameCharacteristics* p4);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs (UnmanagedType.U1)]
        public unsafe static extern bool awb(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0, [MarshalAs (UnmanagedType.U1)] bool p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awc(global::melveLiaCameraCalibrationCIntrinsic* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 awd(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0, global::cv.Mat* p1, global::melveLia.Medulla.Media.TimeCode_Type* p2, global::melveLia.Medulla.Media.Rational_Type* p3, [MarshalAs (UnmanagedType.U1)] bool p4);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awe(global::cv.Mat* p0, global::cv.Mat* p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv._InputArray* awf(global::cv._InputArray* p0, global::cv.Mat* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awg(global::cv._InputArray* p0, global::cv._OutputArray* p1, int32 p2, int32 p3);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        [return: MarshalAs (UnmanagedType.U1)]
        public unsafe static extern bool awh(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0, int32 p1, global::melveLia.SDK.CameraCalibration.CalibCvApp.CFrame* p2);

        /// <summary>
        /// This memset is a DllImport with a decorated EntryPoint and a 64-bit length, so calls go
        /// to d_dll.dll and not to any runtime helper.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "?memset@@YAPAXPAXHI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* memset(void* p0, int32 p1, uint64 p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awi(global::melveLiaCameraCalibrationConf* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 awj(global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* p0);

        /// <summary>
        /// The @ escapes the C# keyword new so it can serve as a method name. It takes a uint64
        /// byte count and returns a void*.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "??2@YAPAXI@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* @new(uint64 p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.SDK.CameraCalibration.CalibCvApp.CApp* awk();

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern uint64 awl(global::cv.Mat* p0, int32 p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 awm(global::cv.Mat* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv._OutputArray* awn(global::cv._OutputArray* p0, global::cv.Mat* p1);

        /// <summary>
        /// awo has four overloads: (Mat*, Mat*), (Mat*), (Mat*, int32, int32, int32, void*, size_t)
        /// and (Mat*, int32, int32, int32). size_t is an alias for UInt64 in this file.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* awo(global::cv.Mat* p0, global::cv.Mat* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* awp(global::cv.Mat* p0, global::cv.Mat* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.IValueSet* awq(global::melveLia.Medulla.ij* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 avi(global::melveLia.Medulla.CObjectLock* p0, IUnknown* p1, uint32 p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awr(global::melveLia.Medulla.CObjectLock* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.CObjectLock* aws(global::melveLia.Medulla.CObjectLock* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awt(global::melveLia.Medulla.Media.CMediaSettings* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.CMediaSettings* awu(global::melveLia.Medulla.Media.CMediaSettings* p0, global::melveLia.Medulla.Media.IMediaSettings* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* awo(global::cv.Mat* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* awo(global::cv.Mat* p0, int32 p1, int32 p2, int32 p3, void* p4, size_t p5);

        /// <summary>
        /// awv and ayu each take two _GUID pointers and return an int32.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 awv(_GUID* p0, _GUID* p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int PA_GetCallerID(_GUID* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int PA_SystemQuickTestPackA(uint32* p0, uint32 p1, void* p2, void* p3, uint32 p4, uint32 p5, uint32 p6, uint32 p7, uint32 p8, uint32 p9);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.et* aww(global::cv.et* p0, global::cv.ay* p1, float p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awx(global::cv._InputArray* p0, global::cv._OutputArray* p1, global::cv._InputArray* p2, global::cv._InputArray* p3, global::cv._InputArray* p4, global::cv._InputArray* p5);
        
        /// <summary>
        /// Returns a CvPoint2D32f struct by value, built from two doubles.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern CvPoint2D32f cvPoint2D32f(double p0, double p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.Mat* awo(global::cv.Mat* p0, int32 p1, int32 p2, int32 p3);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awy(global::melveLiaCameraCalibrationCIntrinsic* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void awz(global::melveLiaCameraCalibrationConf* p0);

        /// <summary>
        /// apc builds a DateTime_Type through axa. The arguments are ticks as int64, then a uint32
        /// and an int64, in the same positions as the Ticks, Flags and GmtOffset that the
        /// MedullaDateTime overload passes.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern global::melveLia.Medulla.DateTime_Type axa(int64 p0, uint32 p1, int64 p2);

        /// <summary>
        /// axb has three overloads. The second binds the same entry point string as the atd
        /// overload at the top, but takes std.gn pointers. The third takes a single pointer.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "??Hstd@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@1@@0@ABV10@0@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.gn* axb(std.gn* p0, std.gn* p1);
        
        [DllImport("d_dll.dll", EntryPoint = "??Hstd@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@1@@0@ABV10@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.gn* axb(std.gn* p0, sbyte* p1);
        
        [DllImport("d_dll.dll", EntryPoint = "??0?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@2@@std@@QAE@ABV?$allocator@D@1@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.gn* axb(std.gn* p0);

        /// <summary>
        /// Third atd overload. It takes a single std.he pointer and is bound to the same entry
        /// point string as the other two.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "??Hstd@@YA?AV?$basic_string@DU?$char_traits@D@std@@V?$allocator@D@1@@0@ABV10@PBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.he* atd(std.he* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axc(global::melveLia.Medulla.IValueSet** p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void axd(global::melveLia.Medulla.iu* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axe(global::melveLia.Medulla.IValueSet* p0, _GUID* p1, _GUID* p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axf(global::melveLia.Medulla.Media.IMedia** p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axg(global::melveLia.Medulla.Media.IMediaCustomRenderFrameOperatorStream** p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axh(global::melveLia.Medulla.Media.IMediaTranscoderProcess** p0);

        /// <summary>
        /// axi builds a TimeCode_Type from three int64 values passed by value.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern global::melveLia.Medulla.Media.TimeCode_Type axi(int64 p0, int64 p1, int64 p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void axj(global::melveLia.Medulla.kn* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void axk(global::melveLiaCameraCalibrationCIntrinsic* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void axl(global::melveLiaCameraCalibrationConf* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.iu* axm(global::melveLia.Medulla.iu* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.IValueSet** axn(global::melveLia.Medulla.ij* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.kn* axo(global::melveLia.Medulla.kn* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaStream** axp(global::melveLia.Medulla.od* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axq(global::melveLia.Medulla.Media.TimeCode_Type* p0, global::melveLia.Medulla.IValueSet* p1, _GUID* p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaTranscoder* axr(global::melveLia.Medulla.ou* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMedia* axs(global::melveLia.Medulla.pd* p0);

        /// <summary>
        /// axt takes two std.iq pointers and returns one. axu, axv, axw, the second aus and axx
        /// follow the same two-pointer shape with their own types.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "??0?$_Locbase@H@std@@QAE@H@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.iq* axt(std.iq* p0, std.iq* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.fq* axu(std.fq* p0, std.fq* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.ew* axv(std.ew* p0, std.ew* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.bh* axw(global::cv.bh* p0, global::cv.bh* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.eq* aus(global::cv.eq* p0, global::cv.eq* p1);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern std.gi* axx(std.gi* p0, std.gi* p1);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 axy(global::melveLia.Medulla.Media.IMediaRenderFrameOperator** p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaStream* axz(global::melveLia.Medulla.od* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.sg* aya(global::melveLia.Medulla.sg* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void ayb(global::melveLia.Medulla.ou* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaTranscoder** ayc(global::melveLia.Medulla.ou* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.pc* ayd(global::melveLia.Medulla.pc* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void aye(global::melveLia.Medulla.pd* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMedia** ayf(global::melveLia.Medulla.pd* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.sh* ayg(global::melveLia.Medulla.pd* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.sf* ayh(global::melveLia.Medulla.sf* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void ayi(global::melveLia.Medulla.si* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaStreamCollection** ayj(global::melveLia.Medulla.si* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.sj* ayk(global::melveLia.Medulla.si* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.se* ayl(global::melveLia.Medulla.se* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void aym(global::melveLia.Medulla.sk* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaCustomRenderFrameOperatorStream* ayn(global::melveLia.Medulla.sk* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.Media.IMediaCustomRenderFrameOperatorStream** ayo(global::melveLia.Medulla.sk* p0);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::melveLia.Medulla.sl* ayp(global::melveLia.Medulla.sk* p0);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern global::cv.et* ayq(global::cv.et* p0, global::cv.ay* p1, float p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 ays(global::melveLia.Medulla.Media.IMedia* p0, _GUID* p1, global::melveLia.Medulla.Media.IMediaStream** p2);

        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 ayt(global::melveLia.Medulla.IValueSet* p0, _GUID* p1, std.he* p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 ayu(_GUID* p0, _GUID* p1);
        
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?CreateClassObject@melveLia@@YAHABU_GUID@@0PAPAXZZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int32 CreateClassObject(_GUID* p0, _GUID* p1, void** p2);
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern uint32 ayv();
        
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* _getFiberPtrId();
        
        [DllImport("drpmmclr_dll.dll", EntryPoint = "_amsg_exit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void _amsg_exit(int32 p0);
        
        /// <summary>
        /// __security_init_cookie takes and returns nothing and is bound through MethodImpl alone,
        /// with no library name.
        /// </summary>
        [MethodImpl(MethodImplOptions.Unmanaged | MethodImplOptions.PreserveSig)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void __security_init_cookie();

        /// <summary>
        /// This Sleep is bound by a decorated name in d_dll.dll and takes a uint32 argument.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "?_Sleep@@YAXK@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void Sleep(uint32 p0);
        
        /// <summary>
        /// ayw has two overloads bound to different entry points: one takes a message and an
        /// Exception, and one takes only a message. aqo uses the two-argument form. With no CharSet
        /// given, the string is marshaled as a null-terminated ANSI string.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?Unhandled@@YAXPBDABVexception@std@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ayw(string p0, Exception p1);

        [DllImport("drpmmclr_dll.dll", EntryPoint = "?Unhandled@@YAXPBD@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ayw(string p0);
        
        /// <summary>
        /// ayx takes no arguments and is bound to its own entry point.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?Unhandled@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ayx();

        /// <summary>
        /// aqn calls ayy with the original failure first and the cleanup failure second. When the
        /// thrown object was not an Exception, the second argument is null.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?SafeException@@YAXABVexception@std@@0@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ayy(Exception p0, Exception p1);

        /// <summary>
        /// aqh passes aqm here wrapped in an EventHandler. Delegate parameters are marshaled to
        /// native code as function pointers.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?ManagedCallback@@YAXPAVMarshalByRefObject@System@@PAVEventArgs@3@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void ayz(EventHandler p0);
        
        /// <summary>
        /// aqk calls _cexit only while ajs is set.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "?_cexit@@YAXXZ", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void _cexit();

        /// <summary>
        /// Takes an _EXCEPTION_POINTERS pointer and returns an int.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?__FrameUnwindFilter@@YAHPAU_EXCEPTION_POINTERS@@@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern int __FrameUnwindFilter(_EXCEPTION_POINTERS* p0);

        /// <summary>
        /// azb and azc are bound by decorated names in drpmmclr_dll.dll. azb takes and returns a
        /// locale facet pointer, and azc takes a void*.
        /// </summary>
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?_Addfac@locale@std@@SAPAV_Locimp@23@PAV_Locimp@23@PAVfacet@23@H@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern std.locale.facet* azb(std.locale.facet* p0);
        
        [DllImport("drpmmclr_dll.dll", EntryPoint = "?_Deletegloballocale@_Locimp@locale@std@@CAXPAX@Z", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static unsafe extern void azc(void* p0);
        
        /// <summary>
        /// _Fac_tidy_m calls azd with id 0 before walking alh.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "_mtinit", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void azd(int32 p0);

        /// <summary>
        /// _Fac_tidy_m calls aze with the same id 0, and only after azd has returned.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "_lock", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void aze(int32 p0);
        
        /// <summary>
        /// _AtModuleExit_m calls abort when registering an exit handler returns a nonzero value.
        /// </summary>
        [DllImport("d_dll.dll", EntryPoint = "abort", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void abort();

        /// <summary>
        /// Returns an encoded form of the pointer, which only _decode_pointer turns back into the
        /// address. Both initatexit methods store only values that have passed through here.
        /// </summary>
        [DllImport("api-ms-win-crt-private-l1-1-0.dll", EntryPoint = "_encode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* _encode_pointer(void* p0);
        
        /// <summary>
        /// Reverses _encode_pointer. An encoded table pointer must pass through here before
        /// anything is read or written at the address.
        /// </summary>
        [DllImport("api-ms-win-crt-private-l1-1-0.dll", EntryPoint = "_decode_pointer", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* _decode_pointer(void* p0);
        
        /// <summary>
        /// Gives the encoded form of null. To tell whether an encoded field means null, compare it
        /// with this value, not with zero.
        /// </summary>
        [DllImport("api-ms-win-crt-private-l1-1-0.dll", EntryPoint = "_encoded_null", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public unsafe static extern void* _encoded_null();

        /// <summary>
        /// terminate is bound from the CRT runtime library and takes and returns nothing.
        /// </summary>
        [DllImport("api-ms-win-crt-runtime-l1-1-0.dll", EntryPoint = "terminate", SetLastError = true, CallingConvention = CallingConvention.Cdecl)]
        [MethodImpl(MethodImplOptions.Unmanaged)]
        [SuppressUnmanagedCodeSecurity]
        public static extern void terminate();

        /// <summary>
        /// Returns self rather than asq's result, so ant can call it and still hand back its own
        /// typed pointer.
        /// </summary>
        internal unsafe static std.fv* ans(std.fv* self)
        {
            // asq runs on the same address, read as an _Iterator_base_aux, and its return value is
            // dropped.
            asq((std._Iterator_base_aux*)self);
            return self;
        }

        /// <summary>
        /// fw is passed down to ans as an fv, so fw and fv share one path to asq.
        /// </summary>
        internal unsafe static std.fw* ant(std.fw* self)
        {
            ans((std.fv*)self);
            return self;
        }

        /// <summary>
        /// Same shape as ans for ga: asq on the same address, then self returned.
        /// </summary>
        internal unsafe static std.ga* anu(std.ga* self)
        {
            asq((std._Iterator_base_aux*)self);
            return self;
        }

        /// <summary>
        /// gb goes through anu as a ga, mirroring ant over ans.
        /// </summary>
        internal unsafe static std.gb* anv(std.gb* self)
        {
            anu((std.ga*)self);
            return self;
        }

        /// <summary>
        /// Same shape as ans for gc.
        /// </summary>
        internal unsafe static std.gc* anw(std.gc* self)
        {
            asq((std._Iterator_base_aux*)self);
            return self;
        }

        /// <summary>
        /// gd goes through anw as a gc, mirroring ant over ans.
        /// </summary>
        internal unsafe static std.gd* anx(std.gd* self)
        {
            anw((std.gc*)self);
            return self;
        }

        /// <summary>
        /// aob, aoc and aod each cast self to another std type and hand it to one native routine.
        /// The address is unchanged by the cast.
        /// </summary>
        internal unsafe static void aob(std.gf* self)
        {
            ast((std.ge*)self);
        }

        internal unsafe static void aoc(std.gh* self)
        {
            asu((std.gg*)self);
        }

        internal unsafe static void aod(std.gm* self)
        {
            asv((std.gl*)self);
        }

        /// <summary>
        /// Same pattern as aro. asw always runs, and bit 0 of flags decides whether the Mat's
        /// memory is also freed.
        /// </summary>
        internal unsafe static void* aoe(cv.Mat* self, uint32 flags)
        {
            // asw runs before the flag test, whatever the flags. Example: flags 1 or 3 have bit 0
            // set, so delete follows; flags 0 or 2 stop after asw.
            asw(self);
            if ((flags & 1) != 0)
                delete(self);
            // self is returned even after delete has freed it, so after a deleting call the value
            // can be compared but must not be dereferenced.
            void* result = self;
            return result;
        }

        /// <summary>
        /// Casts an hd pointer to hu and hands it to atp.
        /// </summary>
        internal unsafe static void aof(global::melveLia.Medulla.hd* self)
        {
            atp((global::melveLia.Medulla.hu*)self);
        }

        /// <summary>
        /// cv.ay goes to asw as a Mat, the same routine aoe uses, but nothing here frees the
        /// memory.
        /// </summary>
        internal unsafe static void aok(cv.ay* self)
        {
            asw((cv.Mat*)self);
        }

        internal unsafe static void aom(global::melveLia.Medulla.hm* self)
        {
            atv((global::melveLia.Medulla.hx*)self);
        }

        internal unsafe static void aon(global::melveLia.Medulla.hn* self)
        {
            atz((global::melveLia.Medulla.hz*)self);
        }

        internal unsafe static void aoo(global::melveLia.Medulla.ho* self)
        {
            aud((global::melveLia.Medulla.ib*)self);
        }

        internal unsafe static void aop(global::melveLia.Medulla.hp* self)
        {
            aui((global::melveLia.Medulla.ie*)self);
        }

        internal unsafe static void aoq(std.cj* self)
        {
            aul((std.dt*)self);
        }

        /// <summary>
        /// Assigns through auu and returns self, so assignments can be chained.
        /// </summary>
        [SpecialName]
        internal unsafe static global::cv.et* aor(cv.et* self, cv.et* other)
        {
            // auu's returned pointer is ignored, and self is returned instead.
            auu((cv.fb*)self, (cv.fb*)other);
            return self;
        }

        /// <summary>
        /// Converts through the buffer returned by avo, which is read as ANSI.
        /// </summary>
        internal unsafe static string aov(std.he* text)
        {
            // The sbyte* cast makes C# choose the ANSI overload. Passing avo's char* straight
            // through would select the UTF-16 overload instead.
            string result = aov((sbyte*)avo(text));
            return result;
        }

        /// <summary>
        /// Converts through the buffer returned by ava, which is read as ANSI.
        /// </summary>
        internal unsafe static string aov(std.gn* text)
        {
            // ava already returns sbyte*, so the ANSI overload is chosen without a cast.
            string result = aov(ava(text));
            return result;
        }

        /// <summary>
        /// A null pointer gives an empty string instead of null, so callers can use the result
        /// without a null check. The text is read as ANSI up to the first zero byte.
        /// </summary>
        internal unsafe static string aov(sbyte* text)
        {
            string result;
            // Example: a null pointer gives an empty string, and the bytes 0x61 0x62 0x00 give
            // "ab".
            if (text == null)
                result = "";
            else
            {
                System.IntPtr pointer = new IntPtr(text);
                // PtrToStringAnsi stops at the first zero byte and converts with the system's
                // default ANSI code page, so how bytes above 0x7F come out depends on that
                // setting.
                result = Marshal.PtrToStringAnsi(pointer);
            }
            return result;
        }

        /// <summary>
        /// UTF-16 version. Null again gives an empty string, and reading stops at the first zero
        /// char.
        /// </summary>
        internal unsafe static string aov(char* text)
        {
            string result;
            if (text == null)
                result = "";
            else
            {
                System.IntPtr pointer = new IntPtr(text);
                // PtrToStringUni reads two-byte units, so the buffer must end with a two-byte
                // zero, not a single zero byte.
                result = Marshal.PtrToStringUni(pointer);
            }
            return result;
        }

        /// <summary>
        /// QueryInterface bridge for a managed COM wrapper. A null obj gives -2147467261 and zeroes
        /// *ppv, so callers never see a stale interface pointer. Otherwise the HRESULT from
        /// obj.QueryInterface is passed through unchanged.
        /// </summary>
        internal unsafe static int aoy(melveLia.MedullaClr.ComObject obj, _GUID* iid, void** ppv)
        {
            int hr, result;
            // Casting to object forces a reference comparison, so any == operator defined on
            // ComObject is bypassed.
            if ((object)obj == null)
            {
                // *ppv is written as a 64-bit zero. This requires ppv to point to at least 8
                // writable bytes.
                hr = -2147467261;
                *(int64*)ppv = 0;
            }
            else
            {
                // This branch is reached only for a live object. The lookup's HRESULT goes
                // straight back, whether it reports success or failure.
                System.Guid guid;
                // target starts as ppv itself, the address of the caller's out slot, and is passed
                // to QueryInterface by ref.
                System.IntPtr target = new IntPtr(ppv);
                // aow maps the native iid to the System.Guid that QueryInterface takes.
                guid = aow(iid);
                hr = obj.QueryInterface(guid, ref target);
            }
            result = hr;
            return result;
        }

        /// <summary>
        /// Same steps as the ComObject overload, using ValueEditor's own QueryInterface.
        /// </summary>
        internal unsafe static int aoy(melveLia.MedullaClr.ValueEditor obj, _GUID* iid, void** ppv)
        {
            int hr, result;
            if ((object)obj == null)
            {
                // The value is negative, so a caller that treats hr < 0 as failure sees the null
                // object as a failure.
                hr = -2147467261;
                *(int64*)ppv = 0;
            }
            else
            {
                System.Guid guid;
                System.IntPtr target = new IntPtr(ppv);
                guid = aow(iid);
                hr = obj.QueryInterface(guid, ref target);
            }
            result = hr;
            return result;
        }

        /// <summary>
        /// Same as above, except obj is first converted with ToComObject. When that conversion
        /// returns null, the result is -2147467259 and *ppv is cleared.
        /// </summary>
        internal unsafe static int aoy(melveLia.MedullaClr.ValueSetObject obj, _GUID* iid, void** ppv)
        {
            int hr;
            melveLia.MedullaClr.ComObject comObject = null;
            int result;
            if ((object)obj == null)
            {
                hr = -2147467261;
                *(int64*)ppv = 0;
            }
            else
            {
                // ToComObject is called once, and the wrapper it returns is used only for this
                // lookup.
                comObject = obj.ToComObject();
                // As above, the object cast bypasses any == operator defined on ComObject.
                if ((object)comObject == null)
                {
                    // This code differs from the null-argument code, so a caller can tell a null
                    // obj apart from a failed conversion.
                    hr = -2147467259;
                    *(int64*)ppv = 0;
                }
                else
                {
                    System.Guid guid;
                    System.IntPtr target = new IntPtr(ppv);
                    guid = aow(iid);
                    hr = comObject.QueryInterface(guid, ref target);
                }
            }
            result = hr;
            return result;
        }

        /// <summary>
        /// Wraps a raw IUnknown in a ComObject. A null pointer throws instead of producing a
        /// wrapper around address zero.
        /// </summary>
        internal unsafe static melveLia.MedullaClr.ComObject aoz(IUnknown* unkObject)
        {
            if (unkObject == null)
                throw new NullReferenceException("unkObject");
            melveLia.MedullaClr.ComObject result;
            // No AddRef happens in this method. The raw address goes straight to the wrapper's
            // constructor.
            System.IntPtr pointer = new IntPtr(unkObject);
            result = new melveLia.MedullaClr.ComObject(pointer);
            return result;
        }

        /// <summary>
        /// Same null rule as aoz, but the wrapper is a ValueEditor.
        /// </summary>
        internal unsafe static melveLia.MedullaClr.ValueEditor apa(IUnknown* unkObject)
        {
            // Same wrapping as aoz, using the ValueEditor constructor.
            if (unkObject == null)
                throw new NullReferenceException("unkObject");
            melveLia.MedullaClr.ValueEditor result;
            System.IntPtr pointer = new IntPtr(unkObject);
            result = new melveLia.MedullaClr.ValueEditor(pointer);
            return result;
        }

        /// <summary>
        /// Same null rule as aoz, but the wrapper is an AsyncTaskProgress.
        /// </summary>
        internal unsafe static melveLia.MedullaClr.AsyncTaskProgress apb(IUnknown* unkObject)
        {
            // Same wrapping as aoz, using the AsyncTaskProgress constructor.
            if (unkObject == null)
                throw new NullReferenceException("unkObject");
            melveLia.MedullaClr.AsyncTaskProgress result;
            System.IntPtr pointer = new IntPtr(unkObject);
            result = new melveLia.MedullaClr.AsyncTaskProgress(pointer);
            return result;
        }

        /// <summary>
        /// Only the tick count is passed on. The flags and the offset are sent as 0, so any kind
        /// information on the DateTime is dropped.
        /// </summary>
        internal static global::melveLia.Medulla.DateTime_Type apc(ref DateTime v)
        {
            // DateTime.Ticks does not include Kind, so a Local value and a Utc value with the same
            // clock reading give the same ticks. Example: ten million ticks become axa(10000000,
            // 0, 0).
            global::melveLia.Medulla.DateTime_Type result = axa(v.Ticks, 0, 0);
            return result;
        }

        /// <summary>
        /// The first 8 bytes of the native value are taken as ticks and always marked as UTC,
        /// whatever the native flags say.
        /// </summary>
        internal unsafe static DateTime apc(global::melveLia.Medulla.DateTime_Type* v)
        {
            DateTime result;
            // The DateTime constructor throws ArgumentOutOfRangeException when the int64 is
            // negative or larger than DateTime.MaxValue.Ticks.
            System.DateTime value = new DateTime(*(int64*)v, DateTimeKind.Utc);
            result = value;
            return result;
        }

        /// <summary>
        /// Keeps all three fields of the managed value: ticks, flags and GmtOffset.
        /// </summary>
        internal static global::melveLia.Medulla.DateTime_Type apc(ref global::melveLia.MedullaClr.MedullaDateTime v)
        {
            // The argument order into axa is ticks, Flags, GmtOffset, the same positions the
            // DateTime overload fills with 0.
            global::melveLia.Medulla.DateTime_Type result = axa(v.Ticks, v.Flags, v.GmtOffset);
            return result;
        }

        /// <summary>
        /// apg, aph, api and apj each cast self to one other type and call a single native routine
        /// on that same address.
        /// </summary>
        internal unsafe static void apg(melveLia.Medulla.pc* self)
        {
            aye((melveLia.Medulla.pd*)self);
        }

        internal unsafe static void aph(melveLia.Medulla.se* self)
        {
            aym((melveLia.Medulla.sk*)self);
        }

        internal unsafe static void api(melveLia.Medulla.sf* self)
        {
            ayi((melveLia.Medulla.si*)self);
        }

        internal unsafe static void apj(melveLia.Medulla.sg* self)
        {
            ayb((melveLia.Medulla.ou*)self);
        }

        /// <summary>
        /// False only while __native_dllmain_reason still holds uint.MaxValue.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apk()
        {
            // Example: uint.MaxValue gives false, while 0, 1 or any other value gives true.
            bool result = __native_dllmain_reason != uint.MaxValue;
            return result;
        }

        /// <summary>
        /// True when __native_dllmain_reason equals 1.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apl()
        {
            bool result = __native_dllmain_reason == 1u;
            return result;
        }

        /// <summary>
        /// True when __native_dllmain_reason equals 0.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apm()
        {
            bool result = __native_dllmain_reason == 0u;
            return result;
        }

        /// <summary>
        /// Same test as apk, applied to __native_vcclrit_reason: false only while it still holds
        /// uint.MaxValue.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apn()
        {
            bool result = __native_vcclrit_reason != uint.MaxValue;
            return result;
        }

        /// <summary>
        /// True unless a dllmain reason is set to 0 or 1 while no vcclrit reason is set.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apo() => (!apk() || apn() || (!apl() && !apm()));

        /// <summary>
        /// Keeps the call from being treated as empty and always returns 0. The cookie argument is
        /// ignored.
        /// </summary>
        internal unsafe static int app(void* cookie)
        {
            System.GC.KeepAlive(int.MaxValue);
            return 0;
        }

        /// <summary>
        /// True when apq holds and ajg is not set, or when apr holds, ajj is not set and the native
        /// startup state is 0.
        /// </summary>
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool aps()
        {
            // || evaluates left to right and stops early, so apr is not called when apq holds and
            // ajg is false. Example: apq false, apr true, ajj false and state 0 give true; the
            // same with state 1 gives false.
            bool result = (apq() && !ajg) || (apr() && !ajj && (int)__native_startup_state == 0);
            return result;
        }

        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool apt()
        {
            return aji;
        }

        /// <summary>
        /// Clears aje, which turns off the body of aqm.
        /// </summary>
        internal static void apv()
        {
            aje = 0;
        }

        /// <summary>
        /// Sets ajc back to 0 so that aqm can run its body once more.
        /// </summary>
        internal static void apw()
        {
            ajc = 0;
        }

        internal static void apx()
        {
            // Clears ait. air, aiz, ajh and aiw are reset the same way by apy, apz, aqa and aqb.
            ait = false;
        }

        internal static void apy()
        {
            air = default(b.Progress.State);
        }

        internal static void apz()
        {
            aiz = default(b.Progress.State);
        }

        internal static void aqa()
        {
            ajh = default(b.Progress.State);
        }

        internal static void aqb()
        {
            aiw = default(b.Progress.State);
        }

        /// <summary>
        /// Sets the failure message that will be reported if the default appdomain step fails, then
        /// calls apu.
        /// </summary>
        internal unsafe static void aqd(b.LanguageSupport* self)
        {
            // (uo*)self treats the LanguageSupport as a uo whose first 8 bytes already hold the
            // handle from aqr. aqt reads that handle, so aqp must have run first.
            aqt((uo*)self, "The C++ module failed to load while attempting to initialize the default appdomain.\n");
            // apu runs after the text is stored, so a failure inside it leaves this message as the
            // one aqu returns.
            apu();
        }

        /// <summary>
        /// Sets the failure message before registering aqm for unload, so a failure during
        /// registration is reported with this text.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static void aqh(b.LanguageSupport* self)
        {
            aqt((uo*)self, "The C++ module failed to load during registration for the unload events.\n");
            // The EventHandler wraps the static aqm with no target object, and aqm ignores both of
            // its arguments.
            ayz(new EventHandler(aqm));
        }

        internal static void aqj()
        {
            // aqm calls _app_exit_callback directly, while aqn goes through this wrapper.
            _app_exit_callback();
        }

        /// <summary>
        /// Module-level exit callback. It runs the registered exit handlers, then clears ajg and
        /// ajj so the start checks in aps read as not started again. It always returns 0.
        /// </summary>
        internal unsafe static int aqk(void* cookie)
        {
            // _exit_callback runs before any flag changes, so aps still reads the started state
            // while the handlers run.
            _exit_callback();
            // With ajg false, the first branch of aps can succeed again.
            ajg = false;
            // _cexit runs only when ajs was set. The startup state is then reset to its default,
            // and ajs is cleared so a second call does not run _cexit again.
            if (ajs)
            {
                _cexit();
                __native_startup_state = default(__enative_startup_state);
                ajs = false;
            }
            // ajj is cleared last, after the _cexit step, which reopens the second branch of aps.
            ajj = false;
            return 0;
        }

        /// <summary>
        /// PrePrepareMethod asks for aqm to be prepared ahead of time, and the contract declares
        /// that it will not corrupt state. Both matter for a handler that runs during unload.
        /// </summary>
        [PrePrepareMethod]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal static void aqm(object source, EventArgs arguments)
        {
            // This runs only when aje is nonzero. The Interlocked.Exchange on ajc lets exactly one
            // caller through, so repeated unload events run the exit callbacks at most once until
            // apw resets ajc to 0.
            if (aje != 0 && System.Threading.Interlocked.Exchange(ref ajc, 1) == 0)
            {
                // The decrement of ajk happens before the callbacks run. Only the caller that
                // brings ajk to 0 goes on to call aql.
                bool lastReference = System.Threading.Interlocked.Decrement(ref ajk) == 0;
                // Example: with ajk at 1, the decrement above gives 0, so the callbacks run and
                // then aql. With ajk at 2 it gives 1, and aql is skipped.
                _app_exit_callback();
                if (lastReference)
                    aql();
            }
        }

        /// <summary>
        /// Cleanup path for a failed module load. It drops the reference that aqo took, runs the
        /// app exit callbacks, and calls aql if this was the last reference. Any exception raised
        /// here is passed to ayy together with innerException, so the original failure is not lost.
        /// </summary>
        [DebuggerStepThrough]
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        internal unsafe static void aqn(b.LanguageSupport* self, Exception innerException)
        {
            // All cleanup steps sit inside this try, so a second failure is handed to ayy next to
            // innerException instead of replacing it.
            try
            {
                // This is the counterpart of the increment in aqo and must run once for each
                // increment that happened.
                bool lastReference = System.Threading.Interlocked.Decrement(ref ajk) == 0;
                aqj();
                if (lastReference)
                    aql();
            }
            catch (Exception ex)
            {
                ayy(innerException, ex);
            }
            catch
            {
                // Reached only for thrown objects the typed catch above does not accept. ayy then
                // gets null as the cleanup failure.
                ayy(innerException, null);
            }
        }

        /// <summary>
        /// Module load entry. The message is stored first so that any failure afterwards is
        /// reported with that text.
        /// </summary>
        [ReliabilityContract(Consistency.WillNotCorruptState, Cer.Success)]
        [DebuggerStepThrough]
        internal unsafe static void aqo(b.LanguageSupport* self)
        {
            // Records whether ajk was incremented. Both catch blocks read it.
            bool registered = false;
            // Prepares the outer constrained region. The inner one around the increment is
            // prepared again below.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                aqt((uo*)self, "The C++ module failed to load.\n");
                // The increment and the flag are set inside an empty try/finally. The finally
                // block cannot be interrupted by a thread abort, so registered is true exactly
                // when ajk was incremented.
                RuntimeHelpers.PrepareConstrainedRegions();
                try { }
                finally
                {
                    // Interlocked keeps the count exact when loads and unloads on several threads
                    // touch ajk at once.
                    System.Threading.Interlocked.Increment(ref ajk);
                    registered = true;
                }
                // aqi runs only after the reference is counted, so any failure from it goes
                // through aqn, which undoes the count.
                aqi(self);
            }
            catch (Exception ex)
            {
                // aqn must only undo a reference that was actually taken. Calling it when
                // registered is false would decrement ajk below its real count.
                if (registered)
                    aqn(self, ex);
                // Reports whatever message aqt stored last, together with the caught exception.
                ayw(aqu((uo*)self), ex);
            }
            catch
            {
                // Same handling as the typed catch, for thrown objects that are not an Exception.
                if (registered)
                    aqn(self, null);
                // Calls the two-argument ayw with a null exception, so the stored message is still
                // reported.
                ayw(aqu((uo*)self), (Exception)null);
            }
        }

        /// <summary>
        /// Sets up the message slot through aqr and returns self. aqq is the matching teardown that
        /// frees the slot.
        /// </summary>
        internal unsafe static b.LanguageSupport* aqp(b.LanguageSupport* self)
        {
            aqr((uo*)self);
            return self;
        }

        /// <summary>
        /// After aqs has run, this LanguageSupport must not reach aqt or aqu again.
        /// </summary>
        internal unsafe static void aqq(b.LanguageSupport* self)
        {
            aqs((uo*)self);
        }

        /// <summary>
        /// Stores a new GCHandle with a null target in the first 8 bytes of self. aqt later fills
        /// the target, and aqs must free the handle.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static uo* aqr(uo* self)
        {
            // GCHandle.Alloc(null) creates a Normal handle with no target yet. The explicit IntPtr
            // conversion gives its raw value, which is widened to 64 bits for storage.
            System.IntPtr handle = (IntPtr)GCHandle.Alloc(null);
            *(int64*)self = (int64)handle;
            return self;
        }

        /// <summary>
        /// Frees the handle and zeroes the slot. Calling this again, or calling aqt or aqu
        /// afterwards, would use a handle that has already been freed.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static void aqs(uo* self)
        {
            // Reads back the raw handle value stored by aqr.
            System.IntPtr pointer = new IntPtr(*(int64*)self);
            // Converting zero to GCHandle throws InvalidOperationException, so a second aqs fails
            // here on the zeroed slot instead of reaching Free.
            System.Runtime.InteropServices.GCHandle handle = (GCHandle)pointer;
            handle.Free();
            *(int64*)self = 0;
        }

        /// <summary>
        /// Replaces the handle's target with the message text. Each later call overwrites the one
        /// before it.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static uo* aqt(uo* self, string text)
        {
            System.IntPtr pointer = new IntPtr(*(int64*)self);
            System.Runtime.InteropServices.GCHandle handle = (GCHandle)pointer;
            // A Normal handle keeps its target reachable, so the string stays alive until aqs
            // frees the handle. The previous text becomes collectable once it is replaced.
            handle.Target = (object)(text);
            return self;
        }

        /// <summary>
        /// Returns the last text stored by aqt, or null if aqt has not been called since aqr.
        /// </summary>
        internal unsafe static string aqu(uo* self)
        {
            System.IntPtr pointer = new IntPtr(*(int64*)self);
            System.Runtime.InteropServices.GCHandle handle = (GCHandle)pointer;
            // The cast succeeds for null or a string, and aqt only ever stores strings.
            return (string)handle.Target;
        }

        /// <summary>
        /// Assignment that returns self and leaves it unchanged. Nothing from other is copied.
        /// </summary>
        [SpecialName]
        internal unsafe static std._Container_base_aux* aqx(std._Container_base_aux* self, std._Container_base_aux* other)
        {
            return self;
        }

        /// <summary>
        /// A nonzero return from registration means the handler was not recorded. The process is
        /// then aborted rather than continuing without it.
        /// </summary>
        internal unsafe static void _AtModuleExit_m(delegate*<void> pf)
        {
            // Example: a return of 0 continues normally, while 1 or -1 both lead to abort.
            if (_atexit_m_appdomain(pf) != 0)
                abort();
        }

        /// <summary>
        /// Frees every node of the facet list alh while holding lock 0. The list is walked by
        /// taking the first field of each node as the next pointer.
        /// </summary>
        internal unsafe static void _Fac_tidy_m()
        {
            std._Fac_node* node;
            int32 lockId;
            bool locked = false;
            // The same id, 0, is passed to both azd and aze.
            lockId = 0;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                // The lock is taken inside a finally block so that locked always matches whether
                // azd ran. The outer finally then calls aze only when the lock is really held.
                RuntimeHelpers.PrepareConstrainedRegions();
                try { }
                finally
                {
                    azd(lockId);
                    locked = true;
                }
                // Example: alh → A → B → null. The first pass takes A and moves alh to B, and the
                // second takes B and moves alh to null, ending the loop. alh is left null, so a
                // repeat call frees nothing.
                while (alh != null)
                {
                    node = alh;
                    // The next pointer is read before aro frees the node. Reading it after would
                    // touch freed memory.
                    alh = *(std._Fac_node**)alh;
                    // 1u sets bit 0, so aro also deletes the node after arn.
                    aro(node, 1u);
                }
            }
            finally
            {
                if (locked)
                    aze(lockId);
            }
        }

        /// <summary>
        /// Runs the destructor through arn. When bit 0 of flags is set, the memory is also released
        /// with delete. The returned pointer must not be used after a deleting call.
        /// </summary>
        internal unsafe static void* aro(std._Fac_node* self, uint32 flags)
        {
            // arn runs on every call. Only the delete depends on bit 0; for example, flags 1 or 3
            // free the node, while flags 0 or 2 leave it allocated.
            arn(self);
            if ((flags & 1) != 0)
                delete(self);
            return self;
        }

        /// <summary>
        /// Same as aqx: self is returned unchanged.
        /// </summary>
        [SpecialName]
        internal unsafe static std.gp* arq(std.gp* self, std.gp* other)
        {
            return self;
        }

        /// <summary>
        /// Rebuilds a GCHandle from amk. It returns null while amk is null.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static System.ValueType arr()
        {
            // FromIntPtr rebuilds the handle from amk, so amk must hold a value taken from a
            // handle that is still allocated.
            if (amk != null)
            {
                System.IntPtr pointer = new IntPtr(amk);
                // Boxing into ValueType lets this method also return null. Callers must cast a
                // non-null result back to GCHandle.
                return (ValueType)(GCHandle.FromIntPtr(pointer));
            }
            return null;
        }

        /// <summary>
        /// amk is cleared before art is called, so art always starts from an empty slot.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static void ars(object value)
        {
            amk = null;
            art(value);
        }

        [DebuggerStepThrough]
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool arw()
        {
            // True exactly when aru returns a non-null object.
            bool result = aru() != null;
            return result;
        }

        /// <summary>
        /// Creates the lock object on first use and resets the count to 0, then increments amj.
        /// Each call must be matched by ary or ase, and the last release at zero calls arv.
        /// </summary>
        [DebuggerStepThrough]
        internal unsafe static void arx()
        {
            // Example: the first call finds no lock object, creates one, sets amj to 0 and then to
            // 1. A second call only raises amj to 2.
            if (!arw())
            {
                object lockObject = new object();
                // amk is cleared before art, the same order ars uses.
                amk = null;
                art(lockObject);
                amj = 0;
            }
            amj = amj + 1;
        }

        /// <summary>
        /// Decrements the use count. It must be paired with an earlier arx, because arv runs only
        /// when the count reaches exactly 0.
        /// </summary>
        [DebuggerStepThrough]
        internal static void ary()
        {
            // Example: amj 2 becomes 1 and nothing more happens. amj 1 becomes 0, and arv runs.
            amj = amj + (-1);
            if (amj == 0)
                arv();
        }

        [DebuggerStepThrough]
        internal static void arz()
        {
            // Monitor.Enter throws ArgumentNullException when aru returns null, so arz needs the
            // lock object to exist. asb is the checked form.
            System.Threading.Monitor.Enter(aru());
        }

        [DebuggerStepThrough]
        internal static void asa()
        {
            // Monitor.Exit throws SynchronizationLockException unless the calling thread holds the
            // monitor from an earlier arz or asb.
            System.Threading.Monitor.Exit(aru());
        }

        /// <summary>
        /// Enters the monitor only when the lock object exists. The result tells the caller whether
        /// a matching asc is owed.
        /// </summary>
        [DebuggerStepThrough]
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool asb()
        {
            bool entered = false;
            // With no lock object, nothing is entered and false is returned, so the caller must
            // skip asc.
            if (arw())
            {
                System.Threading.Monitor.Enter(aru());
                entered = true;
            }
            return entered;
        }

        [DebuggerStepThrough]
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool asc()
        {
            bool exited = false;
            // Mirrors asb: the monitor is exited only when the lock object exists, and the result
            // says whether an exit happened.
            if (arw())
            {
                System.Threading.Monitor.Exit(aru());
                exited = true;
            }
            return exited;
        }

        /// <summary>
        /// Takes a use reference through arx and reports whether the lock object now exists.
        /// </summary>
        [DebuggerStepThrough]
        [return: MarshalAs (UnmanagedType.U1)]
        internal static bool asd()
        {
            // arx always increments, so each asd call owes a later ary or ase whatever it returns.
            arx();
            // arx has already created the object if it was missing, so this reports whether aru
            // sees it afterwards.
            return (arw());
        }

        [DebuggerStepThrough]
        internal static void ase()
        {
            // Same steps as ary: decrement, then arv only at exactly 0.
            amj = amj + (-1);
            if (amj == 0)
                arv();
        }

        /// <summary>
        /// Allocates 256 bytes for the exit handler table, which gives 32 slots of 8 bytes each
        /// (256 / 8 = 32), matching amg. Begin and end start equal, so the table starts empty. The
        /// begin pointer is stored in encoded form, so it must be decoded with _decode_pointer
        /// before use. It returns 1 only when the lock was set up.
        /// </summary>
        [DebuggerStepThrough]
        internal static unsafe int _initatexit_m()
        {
            // asd's bool is compared with true. asd also takes a use reference through arx either
            // way.
            bool expected = true;
            int32 result = 0;
            if (asd() == expected)
            {
                // AllocHGlobal returns memory that is not zeroed and throws OutOfMemoryException
                // on failure, so none of the field writes below happen in that case.
                System.IntPtr buffer = Marshal.AllocHGlobal(256);
                // Only the encoded pointer is kept. The plain address in buffer is not stored
                // anywhere.
                amh = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
                ami = amh;
                // amg must stay in step with the byte count passed to AllocHGlobal above.
                amg = 32ul;
                // 1 is returned only after all three fields have been written.
                result = 1;
            }
            return result;
        }

        /// <summary>
        /// App-domain version of the same table: 256 bytes, 32 slots, stored encoded. It returns 1
        /// even when asd fails, in which case the fields are left as they were.
        /// </summary>
        [DebuggerStepThrough]
        internal static unsafe int _initatexit_app_domain()
        {
            bool expected = true;
            if (asd() == expected)
            {
                // AllocHGlobal does not zero its memory, so all 32 slots start with arbitrary
                // contents until they are written.
                System.IntPtr buffer = Marshal.AllocHGlobal(256);
                __onexitbegin_app_domain = (delegate*<void>*)_encode_pointer(buffer.ToPointer());
                __onexitend_app_domain = __onexitbegin_app_domain;
                __exit_list_size_app_domain = 32ul;
            }
            return 1;
        }

        /// <summary>
        /// Handle of the module that holds b.ThisModule, used to resolve method tokens.
        /// </summary>
        [DebuggerStepThrough]
        internal static System.ModuleHandle asf()
        {
            // typeof is evaluated on every call, and the handle is not cached between calls.
            return (typeof(b.ThisModule).Module.ModuleHandle);
        }

        /// <summary>
        /// The value passed in is a metadata token, not a callable address. It is resolved against
        /// this module, and the JIT-compiled entry point is returned.
        /// </summary>
        [DebuggerStepThrough]
        internal static unsafe delegate*<void*> asg(delegate*<void*> methodToken)
        {
            System.IntPtr functionPointer;
            System.RuntimeMethodHandle methodHandle;
            System.ModuleHandle module = asf();
            // The function pointer's value is read as a number and cut to 32 bits, the size of a
            // metadata token. Example: token 0x06000012 names MethodDef row 0x12. A token that
            // does not resolve in this module throws instead of returning a handle.
            methodHandle = module.ResolveMethodHandle((int)(nint)methodToken);
            // GetFunctionPointer gives a native-callable address for the resolved method.
            functionPointer = methodHandle.GetFunctionPointer();
            // Nothing checks the delegate*<void*> type against the resolved method, so the caller
            // must invoke the result with that method's real signature.
            return (delegate*<void*>)functionPointer.ToPointer();
        }
    }
}
