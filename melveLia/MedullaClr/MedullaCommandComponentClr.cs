using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Threading;
using melveLia.Medulla;
namespace melveLia.MedullaClr;

public unsafe partial class MedullaCommandComponentClr :
    Component,
    ISupportInitialize
{
    IContainer components;

    /// <summary>
    /// Async operation for executing on main thread
    /// </summary>
    AsyncOperation AsyncCommandOperation;

    /// <summary>
    /// Callback method for dispatchaing <see cref="OnCommand"/>
    /// on main thread
    /// </summary>
    SendOrPostCallback MainThreadCallOnCommand;

    /// <summary>
    /// True when method <see cref="ISupportInitialize.EndInit()"/> is called
    /// </summary>
    bool Initialized;

    /// <summary>
    /// The thread identifier which was creates this object
    /// </summary>
    uint mThreadID_v;

    /// <summary>
    /// The unmanaged [ComObject] which is the Command Service Handle
    /// </summary>
    IUnknown* mService;

    /// <summary>
    /// The unmanaged ptr to unmanaged v-t struct <see cref="melveLia.Medulla.IMedullaCommandProxy"/>
    /// </summary>
    IMedullaCommand* mCommand;

    /// <summary>
    /// The vt pointer to com <see cref="ICommonCommandDispatcher"/> dispatcher class
    /// </summary>
    ICommonCommandDispatcher* mDispatcher;

    EventHandler<CommandEventArgs> _Command;

    /// <summary>
    /// When user calls command on main thread to call OnCommand event
    /// </summary>
    public event EventHandler<CommandEventArgs> Command
    {
        // Synchronized locks on this instance, so concurrent add and remove calls cannot lose a
        // handler while the delegate chain is rebuilt.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _Command = (EventHandler<CommandEventArgs>)Delegate.Combine(_Command, value);
            // Keeps this object reachable until the delegate field has been written, because
            // callers may hold it only through native pointers.
            GC.KeepAlive(this);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _Command = (EventHandler<CommandEventArgs>)Delegate.Remove(_Command, value);
            GC.KeepAlive(this);
        }
    }

    protected void raise_Command(object sender, CommandEventArgs e)
    {
        // The field is read once, so a handler removed on another thread after this read can still
        // be invoked this time.
        _Command?.Invoke(sender, e);
    }

    /// <summary>
    /// Debug name for [omci]
    /// </summary>
    string _DebugName;

    /// <summary>
    /// The COMMAND CLSID
    /// </summary>
    Guid _CmdID;

    /// <summary>
    /// The COMMAND event Type
    /// </summary>
    FilterType _Filter;

    /// <summary>
    /// Automatic register when AutoRegisterOnService method is called
    /// </summary>
    bool _AutoRegister;

    /// <summary>
    /// The command Thread cross call is explicit (DEFAULT)
    /// or can be thrown inside CommandDispatcher when necessary (AUTO)
    /// </summary>
    bool _ThreadCrossCallEnabled;

    /// <summary>
    /// If adding to the container or any setup step throws, the finally block disposes the
    /// half-built object so native pointers are not left alive.
    /// </summary>
    public MedullaCommandComponentClr(IContainer container)
    {
        bool flag0 = false;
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

    public MedullaCommandComponentClr()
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
        Initialized = false;
        _ThreadCrossCallEnabled = false;
        mCommand = null;
        mService = null;
        mDispatcher = null;
        // Captures the synchronization context of the creating thread, so posts through this
        // operation later run on that thread.
        AsyncCommandOperation = AsyncOperationManager.CreateOperation(null);
        MainThreadCallOnCommand = MainThreadAsyncOnCommand;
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
        // Native setup runs only at run time; in the designer the component stays a plain
        // configuration holder.
        if (!DesignMode && !Medulla.IsInDesigner)
            PrvSetup();
    }

    /// <summary>
    /// The OnCommand Event
    /// </summary>
    public class CommandEventArgs : EventArgs
    {
        /// <summary>
        /// Command settings comobject <see cref="IMedullaCommandSettings"/>
        /// </summary>
        public ComObject CmdSettings;
        /// <summary>
        /// Command enviroment arguments comobject <see cref="IValueSet"/>
        /// </summary>
        public ComObject Args;
        /// <summary>
        /// Command result arguments comobject <see cref="IValueSet"/>
        /// </summary>
        public ComObject Result;
        /// <summary>
        /// Command returns function argument to Medulla Commad Service.
        /// Common values for HR when [command event] is called from unmanaged code are:
        /// <list type="number">
        /// <item>[0] - [S_OK] Success.</item>
        /// <item>Negative - Comand Status. [E_ABORT] Aborted.</item>
        /// </list>
        /// </summary>
        public int HR;

        /// <summary>
        /// ctor
        /// </summary>
        public CommandEventArgs(
            ComObject cmdSettings,
            ComObject args)
        {
            // Starts at S_OK, so a handler that sets nothing reports success to the service.
            HR = 0;

            CmdSettings = cmdSettings;
            Args = args;
        }
    }

    /// <summary>
    /// Decide what command[By settings] can receive from service
    /// </summary>
    public enum FilterType
    {
        /// <summary>
        /// None
        /// </summary>
        None,

        /// <summary>
        /// Only valid if status of the command is
        /// <see cref="CmdStatus.Enabled"/>, <see cref="CmdStatus.Used"/>
        /// or <see cref="CmdStatus.Locked"/>
        /// </summary>
        OnlyValidStatus
    }

    /// <summary>
    /// Add as event listener. 
    /// Important: SYNCHRONIZED
    /// </summary>
    /// <param name="cmdSettings"></param>
    /// <param name="args"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public int OnCommand(
        ComObject cmdSettings,
        ComObject args,       
        out ComObject result
        )
    {
        // Runs the instance handler synchronously on the calling thread, and the handler fills in
        // Result and HR.
        CommandEventArgs items = new CommandEventArgs(cmdSettings,args);
        OnCommand(items);
        result = items.Result;

        return items.HR;
    }

    [Category("Config")]
    [DefaultValue("")]
    public string DebugName
    {
        get => _DebugName;
        set => _DebugName = value;
    }

    [DefaultValue(typeof(Guid), "00000000-0000-0000-0000-000000000000")]
    [Category("Config")]
    public Guid CmdID
    {
        get => _CmdID;
        set => _CmdID = value;
    }

    [Category("Config")]
    [DefaultValue(typeof(FilterType), "None")]
    public FilterType Filter
    {
        get => _Filter;
        set => _Filter = value;
    }

    [Category("Config")]
    [DefaultValue(false)]
    public bool AutoRegister
    {
        get => _AutoRegister;
        set => _AutoRegister = value;
    }

    /// <summary>
    /// Get the com interface IMedullaCommand pointer derived from <see cref="ComObject"/>
    /// as parameter for call on com only
    /// </summary>
    [Browsable(false)]
    public ComObject CommandObject
    {
        get
        {
            ComObject p;
            // Before EndInit no wrapper is handed out, even if a command pointer exists.
            if (Initialized) 
                p = ComUtil.ComWrap((IUnknown*)mCommand); 
            else
                p = null;
            GC.KeepAlive(this);
            return p;
        }
    }

    [DefaultValue(false)]
    [Category("Config")]
    public bool ThreadCrossCallEnabled
    {
        get => _ThreadCrossCallEnabled;
        set => _ThreadCrossCallEnabled = value;
    }

    /// <summary>
    /// Command invocation connected to CLSID
    /// described in command setttings argument.
    /// When it is registered as event.
    /// Important: THREADED
    /// </summary>
    /// <param name="cmdSettings"></param>
    /// <param name="args"></param>
    /// <param name="result"></param>
    /// <returns></returns>
    public virtual int CommandDispatcher(
        ComObject cmdSettings,
        ComObject args,       
        out ComObject result)
    {
        // Match decides from Filter, the settings and the arguments whether this command should
        // handle the call.
        bool filtered = Match(
            Filter,cmdSettings,args
            );

        // A filtered-out call returns 1 with a null result, a non-negative value distinct from
        // S_OK, and no handler runs.
        if (!filtered)
        {
            result = null;
            GC.KeepAlive(this);
            return 1;
        }

        return OnCommand(cmdSettings,args,out result);
    }
    
    public static void Execute(
        Guid cmdID,
        Guid arg
        )
    {
        // Every overload ends in the three-argument form, with null for an undo section or
        // arguments that were not given.
        Execute(undoSection: null,cmdID,arg);
    }

    public static void Execute(
        Guid cmdID,
        ValueSetObject args
        )
    {
        // A null value set is passed through as null arguments, not as an empty set.
        ComObject Args;
        if (args != null)
            Args = args.ToComObject();
        else
            Args = null;

        Execute(cmdID,Args);
    }

    public static void Execute(
        Guid cmdID,
        ComObject args
        )
    {
        Execute(undoSection: null,cmdID,args);
    }

    public static void Execute(
        ComObject undoSection,
        Guid cmdID
        )
    {
        Execute(undoSection,cmdID,args: null);
    }

    public static void Execute(
        Guid cmdID
        )
    {
        Execute(cmdID,(ComObject)null);
    }

    /// <summary>
    /// MainThreadAsyncOnCommand
    /// </summary>
    void MainThreadAsyncOnCommand(
        object arg
        )
    {
        // A call posted before disposal is dropped once the native command has been released.
        if (mCommand != null)
            OnCommand((CommandEventArgs)arg);
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
        {
            // base.Dispose always runs, even if releasing native resources throws.
            try 
            {
                HandledDispose();
            } 
            finally 
            {
                base.Dispose(true);
            };
        }
        else
            base.Dispose(false);
    }

    void InitializeComponent()
    {
        components = new Container();
    }
}
