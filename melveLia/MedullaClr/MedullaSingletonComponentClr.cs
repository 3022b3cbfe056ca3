/*
 * Component that raises a process-wide, throttled Idle event and offers taskbar progress helpers.
 * The static constructor hooks Application.Idle outside the designer. Application_Idle raises the
 * static Idle event only when IdleLock is 0 and more than 0.05 counter units have passed since the
 * last raise. Each taskbar helper calls SetTaskbarProgress with a state and a progress factor.
 * Instances reach PrvSetup only through EndInit outside design mode.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using melveLia.Medulla;
using melveLia.Medulla.pMsShell;
using melveLia.Medulla.pMsStdShell;
using melveLia.Medulla.pMsUtils;
using melveLia.Medulla.pMsWindows;
namespace melveLia.MedullaClr;

public unsafe partial class MedullaSingletonComponentClr :
    Component,
    ISupportInitialize
{
    /// <summary>
    /// A static constructor runs once per type, so the handler is attached once no matter how many
    /// instances exist.
    /// </summary>
    static MedullaSingletonComponentClr()
    {
        //
        // Only when not in designer
        //
        if (!Medulla.IsInDesigner)
            Application.Idle += Application_Idle;
    }

    IContainer components;
    IWinTaskbarList* mTaskbarList;
    bool Initialized;

    /// <summary>
    /// Static, so it is shared by every instance, and subscribers stay attached until they are
    /// removed.
    /// </summary>
    static EventHandler _Idle;

    public static event EventHandler Idle
    {
        // Synchronized on a static accessor locks the type object, so add and remove are
        // serialized.
        [MethodImpl(MethodImplOptions.Synchronized)]
        add
        {
            _Idle = (EventHandler)Delegate.Combine(_Idle, value);
        }
        [MethodImpl(MethodImplOptions.Synchronized)]
        remove
        {
            _Idle = (EventHandler)Delegate.Remove(_Idle, value);
        }
    }

    protected static void raise_Idle(object sender, EventArgs e)
    {
        _Idle?.Invoke(sender, e);
    }

    public MedullaSingletonComponentClr(IContainer container)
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

    public MedullaSingletonComponentClr()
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
        mTaskbarList = null;
    }

    void PrvSetup()
    {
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
        // Setup is skipped both in DesignMode and when Medulla reports the designer.
        if (!DesignMode && !Medulla.IsInDesigner)
            PrvSetup();
    }

    public static void OnIdle(EventArgs e)
    {
        // The event is static, so it is raised with a null sender.
        raise_Idle(null,e);
    }

    /// <summary>
    /// Use Hwnd as IntPtr.
    /// </summary>
    public void HideTaskbarProgress(nint hwnd)
    {
        // NOPROGRESS is sent with factor 0.
        SetTaskbarProgress(hwnd,TaskbarStates.NOPROGRESS,0f);
    }

    /// <summary>
    /// Use Hwnd as IntPtr.
    /// </summary>
    public void ErrorTaskbarProgress(nint hwnd)
    {
        SetTaskbarProgress(hwnd,TaskbarStates.ERROR,0f);
    }

    /// <summary>
    /// hwnd use Handle and progressFactor from 0.0 to 1.0
    /// </summary>
    public void TaskbarProgress(nint hwnd, float progressFactor)
    {
        // For example, a factor of 0.25 shows a quarter of the progress bar.
        SetTaskbarProgress(hwnd,TaskbarStates.NORMAL,progressFactor);
    }

    /// <summary>
    /// The event
    /// </summary>
    /// <param name="sender"></param>
    static void Application_Idle(object sender, EventArgs e)
    {
        double now = MedullaGlobals.PerfomanceGetCounter();
        // Abs counts a gap in either direction; for example, with the last raise at 10.00, now =
        // 10.03 is skipped and now = 10.06 raises the event.
        if (MedullaGlobals.IdleLock == 0 && MedullaGlobals.Abs(MedullaGlobals.LastIdleTime - now) > 0.05)
        {
            // The time is stored before raising, so a handler that throws still counts as a raise
            // for the throttle.
            MedullaGlobals.LastIdleTime = now;
            try 
            {
                OnIdle(e);
            } 
            catch (Exception a) 
            {
                // The exception is reported and not rethrown, so it does not leave the idle
                // handler.
                Medulla.DebugException(a);
            };
        }
    }

    void InitializeComponent()
    {
        components = new Container();
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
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
