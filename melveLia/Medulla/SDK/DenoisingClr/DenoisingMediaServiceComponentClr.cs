/*
 * Hosts a denoising unit as a designable component. Construction only prepares defaults, EndInit
 * creates the unit and links the caret clip of the export bin's source to it, and disposal clears
 * both links. Unit, OperationEnabled and Profile raise their change events only on a real change,
 * and only while the component is initialized, outside design mode and not being disposed. After
 * construction Unit is null, so the forwarding methods pass null until EndInit runs outside design
 * mode.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using melveLia.MedullaClr;
using melveLia.MedullaClr.SDK;
using melveLia.Medulla.SDK.Denoising;
using melveLia.MedullaClr.MediaClr.Base;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.SDKClr.DenoisingClr;

namespace melveLia.Medulla.SDK.DenoisingClr
{
    public partial class DenoisingMediaServiceComponentClr : Component, ISupportInitialize
    {
        /// <summary>
        /// Gates the change events; BeginInit clears it, and Init and EndInit set it again.
        /// </summary>
        private bool Initialized;
        /// <summary>
        /// Set at the start of either Dispose branch so the null assignments in Cleanup raise no
        /// UnitChanged.
        /// </summary>
        private bool Disposing;

        public event EventHandler UnitChanged;
        public event EventHandler OperationEnabledChanged;
        public event EventHandler ProfileChanged;

        private ComObject mUnit;
        private MediaExportBinServiceComponent mExportBinService;
        private bool mOperationEnabled;
        private Guid mProfile;
        private Guid mDefaultProfile;

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Registration happens before initialization, so if InitializeComponent or Init throws,
        /// Dispose(true) in the finally block runs cleanup while the exception still reaches the
        /// caller.
        /// </summary>
        public DenoisingMediaServiceComponentClr(IContainer container)
        {
            bool InitSucceeded = false;

            try
            {
                container.Add(this);

                InitializeComponent();

                Init();

                InitSucceeded = true;
            }
            finally
            {
                if (!InitSucceeded) Dispose(true);
            }
        }

        /// <summary>
        /// Same guarded sequence as the container overload, without registering in a container.
        /// </summary>
        public DenoisingMediaServiceComponentClr()
        {
            bool InitSucceeded = false;

            try
            {
                InitializeComponent();

                Init();

                InitSucceeded = true;
            }
            finally
            {
                if (!InitSucceeded) Dispose(true);
            }
        }

        #region ISupportInitialize Members

        /// <summary>
        /// Clearing Initialized suppresses the change events while a designer applies property
        /// values.
        /// </summary>
        public virtual void BeginInit()
        {
            Initialized = false;
        }

        public virtual void EndInit()
        {
            // In design mode no unit is created, so Unit stays null at design time.
            if (!this.DesignMode)
            {
                ComObject Unit = NewUnit();
                SetUnit(Unit);
                // Set before the call below because UpdateExportClipIdentity does nothing while
                // Initialized is false.
                Initialized = true;

                UpdateExportClipIdentity();
            }

            // Reached in both modes, so design-time instances also leave EndInit initialized.
            Initialized = true;
        }

        #endregion

        /// <summary>
        /// Both branches set Disposing and run Cleanup, but only the managed branch disposes the
        /// components container. base.Dispose sits in finally, so it runs even if Cleanup throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Disposing = true;
                    Cleanup();

                    if (components != null)
                    {
                        components.Dispose();
                    }

                    components = null;
                }
                finally
                {
                    base.Dispose(disposing);
                }
            }
            else
            {
                try
                {
                    Disposing = true;
                    Cleanup();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        /// <summary>
        /// Writes fields directly rather than through the setters, so no events fire here. It ends
        /// with Initialized true, so changes made after construction raise events unless BeginInit
        /// runs first.
        /// </summary>
        protected void Init()
        {
            Disposing = false;
            Initialized = false;
            mOperationEnabled = true;
            mProfile = Guid.Empty;
            mDefaultProfile = DenoisingParam.Profile_Sharp;       
            Initialized = true;
        }

        /// <summary>
        /// Dropping the export bin link first makes any later UpdateExportClipIdentity call fail
        /// its null check. When called from Dispose, the Unit setter sees Disposing true and raises
        /// nothing.
        /// </summary>
        protected void Cleanup()
        {
            ExportBinService = null;

            Unit = null;
        }

        #region Events
        // UnitChanged method
        // -------------------------------------------------------------
        [SpecialName]
        protected void raise_UnitChanged(object value0, EventArgs value1)
        {
            // The handler list is copied to a local before the null check so a subscriber removed
            // between check and call cannot cause a null invocation; the other two raise methods
            // do the same.
            EventHandler l_UnitChanged_fifty = null;

            l_UnitChanged_fifty = UnitChanged;
            if (l_UnitChanged_fifty != null)
            {
                l_UnitChanged_fifty(value0, value1); 
            }
        }
        
        // OperationEnabledChanged method
        // -------------------------------------------------------------
        [SpecialName]
        protected void raise_OperationEnabledChanged(object value0, EventArgs value1)
        {
            EventHandler l_OperationEnabledChanged_fifty = null;

            l_OperationEnabledChanged_fifty = OperationEnabledChanged;
            if (l_OperationEnabledChanged_fifty != null)
            {
                l_OperationEnabledChanged_fifty(value0, value1);
            }
        }

        // ProfileChanged method
        // -------------------------------------------------------------
        [SpecialName]
        protected void raise_ProfileChanged(object value0, EventArgs value1)
        {
            EventHandler l_ProfileChanged_fifty = null;

            l_ProfileChanged_fifty = ProfileChanged;
            if (l_ProfileChanged_fifty != null)
            {
                l_ProfileChanged_fifty(value0, value1);
            }
        }
        #endregion

        #region On... method
        // OnUnitChanged method
        // -------------------------------------------------------------
        public void OnUnitChanged(EventArgs e)
        {
            // Always passes this component as sender; callers supply only the event data.
            raise_UnitChanged(this, e);
        }
        
        // OnOperationEnabledChanged method
        // -------------------------------------------------------------
        public void OnOperationEnabledChanged(EventArgs e)
        {
            raise_OperationEnabledChanged(this, e);
        }
        
        // OnProfileChanged method
        // -------------------------------------------------------------
        public void OnProfileChanged(EventArgs e)
        {
            raise_ProfileChanged(this, e);
        }
        #endregion

        // Unit property
        // -------------------------------------------------------------
        [Browsable(false)]
        public ComObject Unit
        {
            [DebuggerStepThroughAttribute]
            get
            {
                ComObject result;

                result = mUnit;
                return result;
            }
            private set {
                // Assigning a value equal to the current one is ignored and raises nothing.
                if (mUnit != value)
                {
                    mUnit = value;
                    if (this.Initialized && !this.DesignMode && !this.Disposing) OnUnitChanged(EventArgs.Empty);
                }
            }
        }

        // ExportBinService property
        // -------------------------------------------------------------
        [Category("Linking")]
        [DefaultValue(typeof(MediaExportBinServiceComponent), "null")]
        public MediaExportBinServiceComponent ExportBinService
        {
            [DebuggerStepThroughAttribute]
            get
            {
                MediaExportBinServiceComponent result;

                result = mExportBinService;
                return result;
            }
            set {
                // Changing this link neither raises an event nor calls UpdateExportClipIdentity.
                if (mExportBinService != value)
                {
                    mExportBinService = value;
                }
            }
        }

        // OperationEnabled property
        // -------------------------------------------------------------
        [Browsable(false)]
        public bool OperationEnabled
        {
            [DebuggerStepThroughAttribute]
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool result;

                result = mOperationEnabled;
                return result;
            }
            [param: MarshalAs(UnmanagedType.U1)]
            private set {
                if (mOperationEnabled != value)
                {
                    mOperationEnabled = value;
                    if (this.Initialized && !this.DesignMode && !this.Disposing) OnOperationEnabledChanged(EventArgs.Empty);
                }
            }
        }

        // Profile property
        // -------------------------------------------------------------
        [Browsable(false)]
        public Guid Profile
        {
            [DebuggerStepThroughAttribute]
            get
            {
                Guid result;

                result = mProfile;
                return result;
            }
            private set {
                // Guid compares by value, so setting the same profile ID twice raises
                // ProfileChanged only once.
                if (mProfile != value)
                {
                    mProfile = value;
                    if (this.Initialized && !this.DesignMode && !this.Disposing) OnProfileChanged(EventArgs.Empty);
                }
            }
        }

        // DefaultProfile property
        // -------------------------------------------------------------
        [Browsable(false)]
        public Guid DefaultProfile
        {
            [DebuggerStepThroughAttribute]
            get
            {
                Guid result;

                result = mDefaultProfile;
                return result;
            }
            private set {
                // Unlike Profile, a change here raises no event.
                if (mDefaultProfile != value)
                {
                    mDefaultProfile = value;
                }
            }
        }

        /// <summary>
        /// Public route to the private setter; any Guid, including Guid.Empty, is accepted.
        /// </summary>
        public void SetDefaultProfile(Guid profileID)
        {
            this.DefaultProfile = profileID;
        }

        public void UpdateExportClipIdentity()
        {
            // Checks every link from the component to the caret clip. If the export bin, its
            // source bin, the caret clip or the unit is missing, or the component is
            // uninitialized, in design mode or disposing, the call silently does nothing.
            if (this.Initialized && !this.DesignMode && !this.Disposing && this.ExportBinService != null && this.Unit != null && this.ExportBinService.SourceMediaBin != null && this.ExportBinService.SourceMediaBin.CaretClip != null)
            {
                UpdateExportClipIdentity(this.ExportBinService.SourceMediaBin.CaretClip, this.Unit);
            }
        }

        public ComObject CreateRenderOperator()
        {
            // Passes the current Unit, which is null until EndInit has run outside design mode.
            ComObject result = CreateRenderOperator(Unit);
            return result;
        }

        /// <summary>
        /// The caller supplies storage for the unit pointer, and the overload's int result is
        /// returned unchanged.
        /// </summary>
        unsafe private int GetCurrentUnit(IDenoiserUnit **CurrentDenoiserUnit)
        {
            int result = GetCurrentUnit(Unit, CurrentDenoiserUnit);
            return result;
        }
        
        /// <summary>
        /// The container created here is disposed and cleared in Dispose(true).
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
    }
}
