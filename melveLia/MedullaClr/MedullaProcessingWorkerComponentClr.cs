/*
 * Designer component that configures a processing worker: performer CLSID, finish command,
 * instance type and pending limit. It also holds native pointers for settings, an interface
 * dictionary, a target stack and the task. Initialized is true after construction and false
 * between BeginInit and EndInit. While it is false, Settings returns null and a PerformerClsid
 * change does not call ExchangePerformer. Disposing runs PrvDispose, then disposes the container,
 * then the base component.
 */
namespace melveLia.MedullaClr;

public unsafe partial class MedullaProcessingWorkerComponentClr :
    Component,
    ISupportInitialize
{
    IContainer components;
    
    MedullaCommandComponentClr mFinishCommand;
    Guid mPerformerClsid;
    bool Initialized;
    bool mStarted;
    IValueSet* mSettings;
    IDictionaryGUID* mItfDic;
    IStack* mTargetStack;
    ISTProcessingTask* mSTPTask;
    public enum InstanceType
    {
        STProcessingTask
    };

    public MedullaProcessingWorkerComponentClr(IContainer container)
    {
        bool flag0 = false;
        // If any step throws, flag0 stays false and the finally block disposes the partly built
        // component before the exception propagates.
        try
        {
            container.Add(this);
            InitializeComponent();
            PrvInit();
            flag0 = true;
        }
        finally
        {
            if (!flag0)
                Dispose();
        };
    }

    public MedullaProcessingWorkerComponentClr()
    {
        bool flag0 = false;
        try
        {
            InitializeComponent();
            PrvInit();
            flag0 = true;
        }
        finally
        {
            if (!flag0)
                Dispose();
        };
    }

    void PrvInit()
    {
        // Starts as true, so an instance built without BeginInit/EndInit already returns Settings.
        Initialized = true;
        mStarted = false;
        mSTPTask = null;
        FinishCommand = null;
        Type = InstanceType.STProcessingTask;
        // -1 matches the DefaultValue attribute on MaxPendings.
        MaxPendings = -1;
    }
    
    void HandledDispose()
    {
        PrvDispose();
        components?.Dispose();
        GC.KeepAlive(this);
    }

    public virtual void BeginInit()
    {
        Initialized = false;
    }

    public virtual void EndInit()
    {
        Initialized = true;
    }

    /// <summary>
    /// Worker Async Finished OnCommand Event
    /// </summary>
    [Category("Config")]
    [DefaultValue(typeof(MedullaCommandComponentClr), "Null")]
    public MedullaCommandComponentClr FinishCommand
    {
        get;
        set;
    }

    [Category("Config")]
    [DefaultValue(typeof(InstanceType), "STProcessingTask")]
    public InstanceType Type
    {
        get;
        set;
    }
    
    [Category("Config")]
    [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
    public Guid PerformerClsid
    {
        get => mPerformerClsid;
        set 
        {
            // Setting the same value does nothing. A new value calls ExchangePerformer only when
            // the component is both initialized and started; otherwise the value is only stored.
            if (mPerformerClsid != value) 
            {
                mPerformerClsid = value;
                if (Initialized && Started)
                    ExchangePerformer();
            };
        }
    }

    [DefaultValue(-1)]
    [Category("Config")]
    public int MaxPendings
    {
        get;
        set;
    }

    [Browsable(false)]
    public ComObject Settings
    {
        get
        {
            ComObject p;
            // Returns null between BeginInit and EndInit.
            if (Initialized) 
                p = ComUtil.ComWrap((IUnknown*)mSettings); 
            else
                p = null;
            GC.KeepAlive(this);
            return p;
        }
    }

    [Browsable(false)]
    public bool Started
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => mStarted;
    }

    void InitializeComponent()
    {
        components = new Container();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        // On the finalizer path only base.Dispose(false) runs; the native pointers are handled
        // through HandledDispose alone.
        if (disposing)
        {
            try 
            {
                HandledDispose();
            } 
            finally 
            {
                // Runs even when HandledDispose throws.
                base.Dispose(true);
            };
        }
        else
            base.Dispose(false);
    }
}
