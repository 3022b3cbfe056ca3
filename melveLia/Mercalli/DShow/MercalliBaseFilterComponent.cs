/*
 * Wraps a native Mercalli DirectShow filter in a designer component. Open creates the COM object
 * through the filter library's export, falling back to a CLSID lookup, and Close disposes and
 * releases it. A 200 ms Windows Forms timer polls the open filter for its profile modify count,
 * its analysis-required flag and whether it can deshake, and raises change events when these
 * differ from the last values seen. Instance properties forward to the filter only while it is
 * open, returning defaults otherwise; several setters also do nothing in design mode. Static
 * members query the library revision and licence state through further exports, treating a missing
 * library as revision 0 or unlicensed.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Diagnostics;


namespace melveLia.Mercalli.DShow
{
    public class MercalliBaseFilterComponent : System.ComponentModel.Component
    {
        /// <summary>
        /// Owns the timer, so disposing this container also disposes the timer.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread's message loop, so every change event
        /// below fires on that thread.
        /// </summary>
        private System.Windows.Forms.Timer notifyTimer;

        /// <summary>
        /// Set true by DisposeCleanup and false by Init.
        /// </summary>
        bool IsDisposed = false;


        #region COM Definitions

        /// <summary>
        /// Each extern throws DllNotFoundException when the library cannot be loaded; callers that
        /// can continue without it catch that exception.
        /// </summary>
        [DllImport("melveLiaMercalliDsFilter.dll")] 
        static extern int CreateMercalliFilter(
            [In, MarshalAs(UnmanagedType.LPStruct)] Guid guid,
            [MarshalAs(UnmanagedType.IUnknown)] out object mercalliInterface);

        [DllImport("melveLiaMercalliDsFilter.dll")]
        static extern int GetMercalliRevision();

        [DllImport("melveLiaMercalliDsFilter.dll")]
        static extern int MercalliConditionA(int cmd, int paramA, int paramB, int paramC, int paramD);

        [DllImport("melveLiaMercalliDsFilter.dll")]
        static extern int MercalliConditionB(int cmd, IntPtr param, int length);

        /// <summary>
        /// Command codes for the MercalliCondition exports. A return of RetFail counts as failure
        /// and any other value as success.
        /// </summary>
        private const int CmdSetLimit = 1;
        private const int CmdGetLimit = 2;
        private const int CmdCheckCode = 3;
        private const int CmdApplyCode = 4;
        private const int RetFail = 0;

        #endregion

        /// <summary>
        /// On explicit disposal, the timer is stopped and the filter released before the container
        /// is disposed. When disposing is false, no managed objects are touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeCleanup();
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.notifyTimer = new System.Windows.Forms.Timer(this.components);
            // 
            // notifyTimer
            // 
            this.notifyTimer.Interval = 200;
            this.notifyTimer.Tick += new System.EventHandler(this.notifyTimer_Tick);
        }

        /// <summary>
        /// Both constructors start polling immediately, so events can fire as soon as a filter is
        /// opened.
        /// </summary>
        public MercalliBaseFilterComponent()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Adding this component to the container makes disposing the container dispose this
        /// component too.
        /// </summary>
        public MercalliBaseFilterComponent(System.ComponentModel.IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);

            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The timer is stopped first so no Tick runs against a half-released filter. mMercalli is
        /// nulled after Dispose so that InternalClose does not dispose it a second time.
        /// </summary>
        private void DisposeCleanup()
        {
            IsDisposed = true;
            notifyTimer.Stop();

            if (mMercalli != null)
            {
                mMercalli.Dispose();
                mMercalli = null;
            }

            InternalClose();
        }

        private void Init()
        {
            IsDisposed = false;
            notifyTimer.Start();
        }


        public event EventHandler MercalliChanged;

        public event EventHandler ProfileChanged;

        /// <summary>
        /// Raised only when AnalysisRequired turns from false to true, just before
        /// AnalysisRequiredChanged.
        /// </summary>
        [Description("Analysis muss ausgeführt werden")]
        public event EventHandler RequireAnalysis;

        [Description("Property 'AnalysisRequired' changed")]
        public event EventHandler AnalysisRequiredChanged;

        [Description("Property 'DeshakeAble' changed")]
        public event EventHandler DeshakeAbleChanged;




        #region Event-Methods

        /// <summary>
        /// Each On method raises its event only when there are subscribers; the methods are public
        /// and virtual, so subclasses can change how events are raised.
        /// </summary>
        public virtual void OnDeshakeAbleChanged(EventArgs e)
        {
            if (DeshakeAbleChanged != null)
            {
                DeshakeAbleChanged(this, e); // Wird event gefeurt
            }
        }


        public virtual void OnAnalysisRequiredChanged(EventArgs e)
        {
            if (AnalysisRequiredChanged != null)
            {
                AnalysisRequiredChanged(this, e); // Wird event gefeurt
            }
        }


        public virtual void OnRequireAnalysis(EventArgs e)
        {
            if (RequireAnalysis != null)
            {
                RequireAnalysis(this, e); // Wird event gefeurt
            }
        }


        public virtual void OnProfileChanged(EventArgs e)
        {
            if (ProfileChanged != null)
            {
                ProfileChanged(this, e); // Wird event gefeurt
            }
        }


        public virtual void OnMercalliChanged(EventArgs e)
        {
            if (MercalliChanged != null)
            {
                MercalliChanged(this, e); // Wird event gefeurt
            }
        }

        #endregion



        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Connected
        {
            get { return (mMercalli != null); }
        }





        #region Filter Properties

        /// <summary>
        /// The filter interface view of mMercalliObject; a non-null value means the component is
        /// open.
        /// </summary>
        private IMercalliBaseFilter mMercalli;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [System.ComponentModel.Description("DirectShow BaseFilter+Mercalli interface")]
        [Category("Behavior")]
        public IMercalliBaseFilter Mercalli
        {
            [DebuggerStepThrough]
            get { return mMercalli; }
            // Storing happens only when no filter is held. With one held, any different value,
            // including null, clears the field before MercalliChanged fires so handlers see
            // Connected false. The old filter is then disposed, InternalClose releases the COM
            // objects, and a full collection runs, waiting for pending finalizers. In that branch
            // value is not stored.
            private set
            {
                if (mMercalli != value)
                {
                    if (mMercalli != null)
                    {
                        IMercalliBaseFilter oldFilter = mMercalli;
                        mMercalli = null;

                        OnMercalliChanged(EventArgs.Empty);
                        oldFilter.Dispose();
                        InternalClose();
                        GC.Collect();
                        GC.WaitForPendingFinalizers();
                    }
                    else
                    {
                        mMercalli = value;
                        OnMercalliChanged(EventArgs.Empty);
                    }
                }
            }
        }



        private bool mRunning;
        [Browsable(true)]
        [DefaultValue(false)]
        [Category("Behavior")]
        [System.ComponentModel.Description("true if the Mercalli-instance is opend")]
        public bool Running
        {
            // Reading reports whether a filter is held, and writing true or false calls Open or
            // Close only when this differs from the current state.
            [DebuggerStepThrough]
            get { return (Mercalli != null); }
            set
            {
                if (Running != value)
                {
                    if (value)
                    {
                        Open();
                    }
                    else
                    {
                        Close();
                    }
                }
            }
        }



        /// <summary>
        /// The last analysis-required flag copied from the filter by the timer.
        /// </summary>
        private bool mAnalysisRequired;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Settings")]
        public IMercalliProfile ActiveProfile
        {
            // Returns the profile object fetched when the filter was opened; the as cast gives
            // null if that object does not implement IMercalliProfile.
            get
            {
                if (mActiveProfileObject == null)
                {
                    return null;
                }
                else
                {
                    return mActiveProfileObject as IMercalliProfile;
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool AnalysisRequired
        {
            [DebuggerStepThrough]
            get { return mAnalysisRequired; }
            private set
            {
                // Both events fire only on a real change, so repeated polling with the same value
                // stays silent.
                if (mAnalysisRequired != value)
                {
                    mAnalysisRequired = value;

                    if (mAnalysisRequired)
                    {
                        OnRequireAnalysis(EventArgs.Empty);
                    }

                    OnAnalysisRequiredChanged(EventArgs.Empty);
                }
            }
        }



        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FieldOrderMode FieldOrder
        {
            [DebuggerStepThrough]
            get
            {
                // Auto is reported while no filter is open.
                FieldOrderMode order = FieldOrderMode.Auto;
                if (Mercalli != null)
                {
                    Mercalli.get_FieldOrder(out order);
                }

                return order;
            }
            set
            {
                // Writes are ignored in design mode or while closed.
                if (!DesignMode && Mercalli != null)
                {
                    Mercalli.put_FieldOrder(value);
                }
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public decimal CompensationTimeOffset
        {
            [DebuggerStepThrough]
            get
            {
                long currentOffset = 0;
                if (Mercalli != null)
                {
                    Mercalli.get_TimeOffset(out currentOffset);
                }

                // The filter keeps the offset in 100 ns units, 10,000,000 per second; an offset of
                // 4,000,000 reads as 0.4 s.
                return (decimal)currentOffset / 10000000M;
            }
            set
            {
                if (!DesignMode && Mercalli != null)
                {
                    // Adding 0.5 then truncating rounds positive values; 0.04 s becomes 400000,
                    // but −0.04 s becomes −399999.5, which truncates toward zero to −399999.
                    Mercalli.put_TimeOffset((long)(value * 10000000M + 0.5M));
                }
            }
        }

        private bool mDeshakeAble;
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool DeshakeAble
        {
            // True only when a filter is open, it reports no analysis needed, and it has scanned
            // at least one frame.
            get
            {
                if (mMercalli == null)
                {
                    return false;
                }

                bool analysisRequired;
                mMercalli.get_AnalysisRequired(out analysisRequired);
                if (analysisRequired)
                {
                    return false;
                }

                uint scannedFrames;
                mMercalli.get_ScannedFrames(out scannedFrames);
                if (scannedFrames < 1)
                {
                    return false;
                }

                return true;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public int ProcessFrameCount
        {
            get
            {
                if (DesignMode || Mercalli == null)
                {
                    // −1 signals that no count is available.
                    return -1;
                }

                uint frameCount;
                this.Mercalli.get_ProcessFrameCount(out frameCount);
                // The cast is unchecked by default, so a count above int.MaxValue would come out
                // negative.
                return (int)frameCount;
            }
        }



        #endregion


        #region Static Instance Methodes & Properties

        /// <summary>Get current Mercalli-dll revision</summary>
        public static int Revision
        {
            // Returns 0 when the library is missing; other exceptions propagate.
            get
            {
                try
                {
                    return GetMercalliRevision();
                }
                catch (DllNotFoundException)
                {
                    // Without the filter's library there is no revision to tell.
                    return 0;
                }
            }
        }


        /// <summary>
        /// Erzeugt das Objekt am vorgegebenen clsid und liefert es als object zurück.
        /// </summary>
        /// <param name="clsid">Clsid</param>
        public static object CreateComObject(Guid clsid)
        {
            // Failure to create the object surfaces as an exception from CreateInstance.
            Type comType = Type.GetTypeFromCLSID(clsid);
            object obj = System.Activator.CreateInstance(comType);

            return obj;
        }


        /// <summary> Gibt ein COM-Interface wieder frei </summary>
        /// <param name="comObj">Zeiger auf das Interface der COM-Instanz die freigegeben werden soll</param>
        public static void ReleaseComObject(ref object comObj)
        {
            // The caller's reference is nulled, so calling this again on the same variable does
            // nothing.
            if (comObj != null)
            {
                Marshal.ReleaseComObject(comObj);
                comObj = null;
            }
        }


        /// <summary>
        /// The raw COM objects held while open; InternalClose releases both.
        /// </summary>
        private object mMercalliObject;
        private object mActiveProfileObject;


        /// <summary>
        /// Success is judged by whether the export produced a non-null object, not by its return
        /// value. The same object is cast to both interfaces, and a failed cast throws and is
        /// cleaned up below. The active profile is read before the Mercalli setter runs, so
        /// ActiveProfile is already set when MercalliChanged fires. A null object returns false
        /// without raising anything.
        /// </summary>
        private bool TryCreateMercalliFromDll()
        {
            Guid mercalliFilterClass = new System.Guid("{EB52BDC3-96E3-459f-886B-91707AC3F823}");

            try
            {
                //---MercalliFilter----

                try
                {
                    CreateMercalliFilter(mercalliFilterClass, out mMercalliObject);
                }
                catch (DllNotFoundException)
                {
                    // Without the filter's library the class is looked up where DirectShow finds its filters.
                    mMercalliObject = DirectShowLib.DsUtils.CreateObjectFromClsid(mercalliFilterClass);
                }
                if (mMercalliObject != null)
                {
                    melveLia.Mercalli.DShow.IMercalliBaseFilter filter = (melveLia.Mercalli.DShow.IMercalliBaseFilter)mMercalliObject;
                    melveLia.Mercalli.DShow.IMercalliProfileManager prman = (melveLia.Mercalli.DShow.IMercalliProfileManager)filter;

                    //get inital active profile
                    prman.get_ActiveProfile(out mActiveProfileObject);

                    this.Mercalli = filter;
                    return true;
                }
            }
            catch (Exception e)
            {
                Trace.WriteLine("Exception: " + e.Message);

                // The field is set directly, bypassing the setter, so no MercalliChanged fires on
                // a failed open.
                mMercalli = null;
                ReleaseComObject(ref mMercalliObject);
                ReleaseComObject(ref mActiveProfileObject);
            }

            return false;
        }

        private bool CreateMercalliFromDll()
        {
            if (TryCreateMercalliFromDll())
            {
                return true;
            }

            return false;
        }


        /// <summary>
        /// Safe to repeat: each step checks for null or leaves null behind. The profile is released
        /// before the filter object.
        /// </summary>
        private void InternalClose()
        {
            if (mMercalli != null)
            {
                mMercalli.Dispose();
            }

            mMercalli = null;
            ReleaseComObject(ref mActiveProfileObject);
            ReleaseComObject(ref mMercalliObject);
        }

        #endregion

        #region Static Globals

        /// <summary>
        /// Queries the current limit; a missing library counts as unlicensed.
        /// </summary>
        public static bool Licensed
        {
            [DebuggerStepThrough]
            get
            {
                try
                {
                    return (MercalliConditionA(CmdGetLimit, 0, 0, 0, 0) != RetFail);
                }
                catch (DllNotFoundException)
                {
                    // Without the filter's library nothing is licensed: the program runs in its tryout mode.
                    return false;
                }
            }
        }


        /// <summary>
        /// Unlike Licensed, this does not catch DllNotFoundException, so a missing library throws
        /// to the caller.
        /// </summary>
        public static bool SetLicenseType(int package, int minVer1000, int maxVer1000)
        {
            return (MercalliConditionA(CmdSetLimit, package, minVer1000, maxVer1000, 0) != RetFail);
        }


        /// <summary>
        /// The code is copied to an unmanaged ANSI buffer, and code.Length is passed as the length;
        /// the buffer is freed in finally. A null code throws at code.Length, since only
        /// DllNotFoundException is caught.
        /// </summary>
        public static bool CheckLicenseCode(string code)
        {
            IntPtr ptr = IntPtr.Zero;
            bool retVal = false;

            try
            {
                ptr = Marshal.StringToHGlobalAnsi(code);

                if (MercalliConditionB(CmdCheckCode, ptr, code.Length) != RetFail)
                {
                    retVal = true;
                }
            }
            catch (DllNotFoundException)
            {
                // Without the filter's library no code passes.
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }

            return retVal;
        }


        /// <summary>
        /// Same sequence as CheckLicenseCode with the apply command, but a missing library
        /// propagates to the caller.
        /// </summary>
        public static bool ApplyLicenseCode(string code)
        {
            IntPtr ptr = IntPtr.Zero;
            bool retVal = false;

            try
            {
                ptr = Marshal.StringToHGlobalAnsi(code);

                if (MercalliConditionB(CmdApplyCode, ptr, code.Length) != RetFail)
                {
                    retVal = true;
                }
            }
            finally
            {
                if (ptr != IntPtr.Zero)
                {
                    Marshal.FreeHGlobal(ptr);
                }
            }

            return retVal;
        }
        #endregion


        #region Instance Methodes


        public void Sync()
        {
            if (Mercalli != null)
            {
                this.Mercalli.Sync();
            }
        }


        /// <summary>
        /// The flag is cleared while the filter is still held, so its events fire before
        /// MercalliChanged; assigning null then tears everything down.
        /// </summary>
        public void Close()
        {
            // Disable Analysis-Required flag
            this.AnalysisRequired = false;
            this.Mercalli = null;
        }


        /// <summary>
        /// Creates a filter only when none is held. The flag is reset even if creation failed, and
        /// the result tells whether a filter is now open.
        /// </summary>
        public bool Open()
        {
            if (Mercalli == null)
            {
                Trace.WriteLine("+++CreateMercalliFromDll+++");
                CreateMercalliFromDll();


                // Disable Analysis-Required flag
                this.AnalysisRequired = false;
            }

            return (Mercalli != null);
        }


        /// <summary>
        /// A full close and recreate, so MercalliChanged fires once for the close and again if the
        /// open succeeds.
        /// </summary>
        public bool ReOpen()
        {
            Close();

            return Open();
        }


        #endregion

        #region Event-Handlers
        /// <summary>
        /// Runs every 200 ms; each check compares against the last value it saw and raises its
        /// event only on a difference.
        /// </summary>
        private void notifyTimer_Tick(object sender, EventArgs e)
        {
            CheckProfileChanged();
            CheckAnalysisRequiredChanged();
            CheckDeshakeAbleChanged();
        }


        /// <summary>
        /// This check runs even while closed (DeshakeAble is then false), so closing fires
        /// DeshakeAbleChanged on the next tick if the last value was true.
        /// </summary>
        private void CheckDeshakeAbleChanged()
        {
            if (DesignMode)
            {
                return;
            }

            bool deshakeAble = this.DeshakeAble;
            if (deshakeAble != mDeshakeAble)
            {
                mDeshakeAble = deshakeAble;
                OnDeshakeAbleChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Starts at 0 and is not reset on close, so a newly opened filter whose counter differs
        /// from the stored value fires ProfileChanged on the first tick.
        /// </summary>
        private uint mProfileModifyCounter;


        private void CheckProfileChanged()
        {
            if ((mMercalli != null) && !DesignMode)
            {
                // The cast works because the filter object also implements the profile manager
                // interface, as TryCreateMercalliFromDll relies on.
                IMercalliProfileManager manager = (IMercalliProfileManager)mMercalli;

                uint modifyCounter = 0;
                manager.get_ProfileModifyCount(out modifyCounter);


                if (modifyCounter != mProfileModifyCounter)
                {
                    mProfileModifyCounter = modifyCounter;
                    OnProfileChanged(EventArgs.Empty);
                }
            }
        }


        private void CheckAnalysisRequiredChanged()
        {
            if ((mMercalli != null) && !DesignMode)
            {
                bool required = false;
                this.Mercalli.get_AnalysisRequired(out required);
                // Assigning through the setter is what raises RequireAnalysis and
                // AnalysisRequiredChanged.
                this.AnalysisRequired = required;
            }
        }
        #endregion
    }
}
