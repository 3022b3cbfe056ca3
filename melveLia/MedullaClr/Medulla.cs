/*
 * Static helpers for a Windows Forms application. Two nested classes wrap a window-redraw message
 * and the comctl32 image-list drag functions. The outer class holds process-wide flags, a set of
 * fixed Guid identifiers, and small window, screen, message-box and exception utilities, most of
 * which forward to user32 or comctl32 through NativeMethods, or to MedullaNative. Logging state is
 * shared: ActivateVerbose, ActivateDebug and DeactivateVerboseDebug set the native observer mode
 * and the managed flags together, and DebugWriteLine reads the native mode back. The static
 * constructor fills the Guid fields and then switches logging off, unless IsInDesigner, computed
 * lazily from whether an entry assembly exists, blocks mode changes. Environment access is
 * governed by two bits in gbEnvStat, which EnvReadArgs and NoEnv can set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace melveLia.MedullaClr;

public partial class Medulla
{
    /// <summary>
    /// Suspend and Resume form a pair: Suspend sends message 11 with wParam 0 to the control's
    /// window, and Resume sends the same message with wParam 1 and then invalidates the whole
    /// control so it repaints.
    /// </summary>
    public class WindowsControlUpdate
    {
        public static void Suspend(Control control)
        {
            // The object cast compares references directly, so no equality operator overload takes
            // part; a null control throws before its Handle is touched.
            if ((object)control == null)
            {
                throw new ArgumentNullException("control");
            }
            IntPtr zero = IntPtr.Zero;
            // Reading control.Handle creates the window handle if the control has none yet.
            // DefWndProc hands the message to the window's previous window procedure, so the
            // control's own WndProc override does not see it.
            Message message = Message.Create(control.Handle, 11, IntPtr.Zero, zero);
            NativeWindow.FromHandle(control.Handle).DefWndProc(ref message);
        }

        public static void Resume(Control control, [MarshalAs(UnmanagedType.U1)] bool refresh)
        {
            if ((object)control == null)
            {
                throw new ArgumentNullException("control");
            }
            IntPtr lParam = default(IntPtr);
            // wParam 1 is the only difference from the message Suspend sends, which uses 0.
            IntPtr wParam = new IntPtr(1);
            Message message = Message.Create(control.Handle, 11, wParam, lParam);
            NativeWindow.FromHandle(control.Handle).DefWndProc(ref message);
            // Invalidate only queues a repaint; with refresh true, Refresh also forces an
            // immediate synchronous paint of the control and its children.
            control.Invalidate();
            if (refresh)
            {
                control.Refresh();
            }
        }
    }

    /// <summary>
    /// Static wrappers over the comctl32 image-list drag functions; each turns the native int
    /// result into a bool, with nonzero meaning success. A drag runs BeginDrag, DragEnter on the
    /// window showing the image, DragMove as the pointer moves, DragLeave, and finally EndDrag. The
    /// Control overloads convert handles and coordinates, while the IntPtr and int overloads pass
    /// their values through unchanged.
    /// </summary>
    public class DragImageList
    {
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BeginDrag(ImageList imageList, int iTrack, int dxHotspot, int dyHotspot)
        {
            // A null image list returns false without any native call; otherwise reading Handle
            // creates the image list's native handle if needed.
            if (imageList == null)
            {
                return false;
            }
            IntPtr handle = imageList.Handle;
            return NativeMethods.ImageList_BeginDrag(handle, iTrack, dxHotspot, dyHotspot) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot)
        {
            return NativeMethods.ImageList_BeginDrag(himlTrack, iTrack, dxHotspot, dyHotspot) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragMove(Control mainControl, Control subControl, int x, int y)
        {
            if (mainControl != null && subControl != null)
            {
                // x and y are screen coordinates. They are turned into mainControl's client space
                // and then shifted by subControl's Left and Top. Example: with the client origin
                // at screen (100,200), x=150 and y=260 give (50,60); with subControl at Left 10,
                // Top 20 the native call gets (40,40).
                Point point = mainControl.PointToClient(new Point(x, y));
                int y2 = point.Y - subControl.Top;
                return NativeMethods.ImageList_DragMove(point.X - subControl.Left, y2) != 0;
            }
            return false;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragMove(int x, int y)
        {
            return NativeMethods.ImageList_DragMove(x, y) != 0;
        }

        public static void EndDrag()
        {
            NativeMethods.ImageList_EndDrag();
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragEnter(Control control, int x, int y)
        {
            if (control == null)
            {
                return false;
            }
            // Refresh repaints the control synchronously before the native call starts drawing the
            // drag image over it.
            control.Refresh();
            // x and y are shifted by the control's Left and Top, which are in its parent's client
            // coordinates, so callers pass points in that parent's space. Example: x=120 and y=80
            // with Left 20, Top 30 give (100,50).
            int num = y - control.Top;
            int num2 = x - control.Left;
            IntPtr handle = control.Handle;
            return NativeMethods.ImageList_DragEnter(handle, num2, num) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragEnter(IntPtr hwndLock, int x, int y)
        {
            return NativeMethods.ImageList_DragEnter(hwndLock, x, y) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragLeave(Control control)
        {
            if (control == null)
            {
                return false;
            }
            IntPtr handle = control.Handle;
            return NativeMethods.ImageList_DragLeave(handle) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragLeave(IntPtr hwndLock)
        {
            return NativeMethods.ImageList_DragLeave(hwndLock) != 0;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DragShowNolock([MarshalAs(UnmanagedType.U1)] bool fShow)
        {
            // The bool becomes 1 or 0 for the native int parameter.
            return NativeMethods.ImageList_DragShowNolock(fShow ? 1 : 0) != 0;
        }
    }

    /// <summary>
    /// ActivateVerbose, ActivateDebug and DeactivateVerboseDebug set this flag and the two at the
    /// next lines together. Verbose and SetVerboseClr change only this one and leave the native
    /// observer mode alone.
    /// </summary>
    private static bool gbVerboseMode;

    private static bool gbDebugMode;

    private static bool gbUnlimited;

    private static bool gbShowExcDialog;

    /// <summary>
    /// Bit flags for environment access: bit 0 set means not readable and bit 1 set means not
    /// writable. A value of 0 allows both; 3, set by NoEnv or -noenv, allows neither.
    /// </summary>
    private static int gbEnvStat;

    /// <summary>
    /// This field and the Guid fields after it receive their values in the static constructor.
    /// </summary>
    public static Guid ValueStatusParam_Enabled;

    public static Guid ValueStatusParam_Disabled;

    public static Guid ValueStatusParam_Ignore;

    public static Guid ValueStatusParam_OneShot;

    public static Guid ValueStatusParam_Error;

    public static Guid ValueStatusParam_Ambivalent;

    public static Guid ValueStatusParam_Valid;

    public static Guid ValueStatusParam_Invalid;

    public static Guid ValueStatusParam_Empty;

    public static Guid ValueStatusParam_True;

    public static Guid ValueStatusParam_False;

    public static Guid PAErrorReason_AlreadyRegistered;

    public static Guid PAErrorReason_Expired;

    public static Guid PAErrorReason_MissValidateDate;

    public static Guid PAErrorReason_MissRCSign;

    public static Guid PAErrorReason_WrongValidateDateSign;

    public static Guid PAErrorReason_OutOfTime;

    public static Guid PAErrorReason_Unknown;

    public static Guid ValueSetNodeID_Root;

    public static Guid ValueKey_Priority;

    public static Guid ValueKey_Name;

    public static Guid ValueKey_Data;

    public static Guid ValueKey_DataType;

    public static Guid ValueKey_DataFilter;

    public static Guid ValueKey_ID;

    public static Guid ValueKey_Source;

    public static Guid ValueKey_Target;

    public static Guid ValueKey_Selected;

    public static Guid ValueTreeDataType_EffectPreset;

    public static Guid WorkspaceID_ImageMediaBin;

    public static Guid WorkspaceID_PresetTreeView;

    public static Guid WorkspaceID_Histogram;

    public static Guid WorkspaceID_MediaDevice;

    public static Guid WorkspaceID_Timelines;

    public static Guid WorkspaceID_LayerListView;

    public static Guid WorkspaceID_NeedToEdit;

    public static Guid WorkspaceID_Logging;

    public static Guid EnvID_WindowBounds;

    public static Guid EvaluateValue_Mul;

    public static Guid EvaluateValue_Add;

    public static Guid EvaluateValue_Min;

    public static Guid EvaluateValue_Max;

    public static Guid UndoText_Reset;

    public static Guid UndoText_ApplyPreset;

    public static Guid UndoText_LevelMedium;

    public static Guid UndoText_LevelStrong;

    public static Guid UndoText_On;

    public static Guid UndoText_Off;

    public static Guid UndoText_OpenDialog;

    public static Guid UndoText_CloseDialog;

    public static Guid UndoText_Comment;

    public static Guid UndoText_AppStart;

    public static Guid UndoText_AppName;

    public static Guid UndoText_Version;

    public static Guid UndoText_User;

    public static Guid UndoText_Machine;

    private static string[] EnvarcPaths;

    /// <summary>
    /// Lazy tri-state cache for IsInDesigner: 0 means not yet computed, 1 means designer and -1
    /// means not. Because the field is public, resetting it to 0 makes the next read compute it
    /// again.
    /// </summary>
    public static int _IsInDesigner;

    public static bool CompanyLicensee;

    /// <summary>
    /// The private constructor prevents instances; every field, property and method of the class is
    /// static.
    /// </summary>
    private Medulla()
    {
    }

    static Medulla()
    {
        // Each Guid field receives a constant value; boxing into object and unboxing back leaves
        // the value unchanged.
        object value = new Guid(545965389u, 57664, 17317, 184, 56, 112, 143, 25, 94, 128, 3);
        ValueStatusParam_Enabled = (Guid)value;
        object value2 = new Guid(1134023180u, 54516, 18530, 170, 36, 4, 253, 133, 61, 93, 114);
        ValueStatusParam_Disabled = (Guid)value2;
        object value3 = new Guid(1337416760u, 33280, 19602, 191, 149, 15, 154, 194, 153, 117, 253);
        ValueStatusParam_Ignore = (Guid)value3;
        object value4 = new Guid(1513597424u, 45576, 17577, 174, 126, 4, 184, 90, 146, 244, 136);
        ValueStatusParam_OneShot = (Guid)value4;
        object value5 = new Guid(3776098918u, 30670, 19173, 157, 87, 115, 22, 65, 133, 216, 191);
        ValueStatusParam_Error = (Guid)value5;
        object value6 = new Guid(1710387521u, 4798, 19866, 160, 130, 96, 39, 40, 116, 216, 176);
        ValueStatusParam_Ambivalent = (Guid)value6;
        object value7 = new Guid(738350176u, 43029, 16675, 179, 78, 250, 180, 17, 227, 58, 235);
        ValueStatusParam_Valid = (Guid)value7;
        object value8 = new Guid(3395990124u, 23630, 16676, 136, 242, 3, 107, 66, 70, 123, 142);
        ValueStatusParam_Invalid = (Guid)value8;
        object value9 = new Guid(384508399u, 15875, 16703, 161, 8, 98, 251, 226, 77, 32, 167);
        ValueStatusParam_Empty = (Guid)value9;
        object value10 = new Guid(1026957530u, 27853, 18492, 170, 38, 25, 60, 29, 97, 134, 248);
        ValueStatusParam_True = (Guid)value10;
        object value11 = new Guid(1580330828u, 29136, 18605, 183, 251, 176, 179, 82, 53, 215, 11);
        ValueStatusParam_False = (Guid)value11;
        object value12 = new Guid(3566482647u, 46905, 18475, 160, 225, 236, 211, 200, 240, 47, 50);
        PAErrorReason_AlreadyRegistered = (Guid)value12;
        object value13 = new Guid(544851595u, 22095, 19238, 142, 254, 32, 82, 45, 249, 184, 165);
        PAErrorReason_Expired = (Guid)value13;
        object value14 = new Guid(1660834346u, 35017, 17736, 144, 173, 128, 196, 208, 60, 72, 153);
        PAErrorReason_MissValidateDate = (Guid)value14;
        object value15 = new Guid(4235847833u, 49880, 17589, 135, 64, 153, 19, 141, 198, 228, 107);
        PAErrorReason_MissRCSign = (Guid)value15;
        object value16 = new Guid(1605227800u, 2412, 17028, 149, 25, 80, 94, 143, 151, 68, 121);
        PAErrorReason_WrongValidateDateSign = (Guid)value16;
        object value17 = new Guid(226714339u, 10653, 18826, 170, 100, 85, 127, 188, 231, 164, 162);
        PAErrorReason_OutOfTime = (Guid)value17;
        object value18 = new Guid(3932021824u, 2080, 16854, 185, 170, 85, 17, 231, 90, 150, 73);
        PAErrorReason_Unknown = (Guid)value18;
        object value19 = new Guid(1499693648u, 61814, 17096, 156, 243, 1, 110, 190, 32, 99, 6);
        ValueSetNodeID_Root = (Guid)value19;
        object value20 = new Guid(2420741674u, 18515, 18910, 171, 220, 188, 154, 96, 178, 102, 126);
        ValueKey_Priority = (Guid)value20;
        object value21 = new Guid(3550036963u, 50853, 17136, 151, 211, 21, 222, 127, 2, 245, 190);
        ValueKey_Name = (Guid)value21;
        object value22 = new Guid(3403234558u, 15558, 16970, 166, 18, 15, 155, 225, 141, 27, 210);
        ValueKey_Data = (Guid)value22;
        object value23 = new Guid(1049533127u, 36833, 19392, 129, 89, 233, 140, 202, 33, 77, 111);
        ValueKey_DataType = (Guid)value23;
        object value24 = new Guid(3214533296u, 48992, 17843, 166, 166, 252, 91, 2, 4, 152, 146);
        ValueKey_DataFilter = (Guid)value24;
        object value25 = new Guid(1593239044u, 52675, 16905, 172, 25, 45, 249, 39, 33, 90, 81);
        ValueKey_ID = (Guid)value25;
        object value26 = new Guid(2131482532u, 28093, 17701, 168, 193, 169, 66, 190, 90, 173, 203);
        ValueKey_Source = (Guid)value26;
        object value27 = new Guid(52973074u, 25154, 17759, 140, 133, 144, 87, 239, 81, 232, 217);
        ValueKey_Target = (Guid)value27;
        object value28 = new Guid(3407675232u, 46241, 16844, 189, 239, 157, 90, 130, 115, 108, 184);
        ValueKey_Selected = (Guid)value28;
        object value29 = new Guid(3789407337u, 7340, 18115, 173, 222, 121, 225, 181, 0, 240, 93);
        ValueTreeDataType_EffectPreset = (Guid)value29;
        object value30 = new Guid(1372088380u, 59704, 17144, 184, 129, 124, 25, 222, 254, 182, 181);
        WorkspaceID_ImageMediaBin = (Guid)value30;
        object value31 = new Guid(522646907u, 30551, 18046, 176, 8, 9, 219, 209, 160, 205, 50);
        WorkspaceID_PresetTreeView = (Guid)value31;
        object value32 = new Guid(1597749046u, 53297, 20425, 132, 178, 234, 5, 163, 30, 193, 212);
        WorkspaceID_Histogram = (Guid)value32;
        object value33 = new Guid(2590471500u, 14050, 19741, 173, 72, 237, 96, 203, 82, 62, 208);
        WorkspaceID_MediaDevice = (Guid)value33;
        object value34 = new Guid(2082138381u, 27093, 19481, 140, 43, 24, 104, 252, 157, 248, 9);
        WorkspaceID_Timelines = (Guid)value34;
        object value35 = new Guid(1380805776u, 13268, 20368, 164, 219, 208, 14, 22, 153, 240, 196);
        WorkspaceID_LayerListView = (Guid)value35;
        object value36 = new Guid(4027917624u, 51893, 16428, 164, 248, 192, 76, 15, 48, 37, 31);
        WorkspaceID_NeedToEdit = (Guid)value36;
        object value37 = new Guid(2032036861u, 57959, 19820, 168, 175, 233, 159, 152, 226, 2, 187);
        WorkspaceID_Logging = (Guid)value37;
        object value38 = new Guid(4068290266u, 1236, 19477, 140, 232, 25, 4, 222, 151, 46, 247);
        EnvID_WindowBounds = (Guid)value38;
        object value39 = new Guid(1777059539u, 21326, 18415, 153, 56, 204, 227, 133, 51, 222, 116);
        EvaluateValue_Mul = (Guid)value39;
        object value40 = new Guid(2302529098u, 17664, 18428, 190, 85, 160, 5, 239, 162, 102, 187);
        EvaluateValue_Add = (Guid)value40;
        object value41 = new Guid(2322027420u, 48926, 18554, 160, 185, 144, 50, 21, 111, 104, 78);
        EvaluateValue_Min = (Guid)value41;
        object value42 = new Guid(856274845u, 7071, 19135, 133, 156, 178, 61, 79, 13, 191, 49);
        EvaluateValue_Max = (Guid)value42;
        object value43 = new Guid(2229342675u, 24009, 16679, 171, 32, 92, 197, 23, 184, 129, 98);
        UndoText_Reset = (Guid)value43;
        object value44 = new Guid(1008823567u, 36007, 17223, 137, 247, 44, 61, 165, 176, 55, 91);
        UndoText_ApplyPreset = (Guid)value44;
        object value45 = new Guid(4127042960u, 30148, 16574, 166, 155, 192, 228, 37, 84, 196, 52);
        UndoText_LevelMedium = (Guid)value45;
        object value46 = new Guid(1386653179u, 4419, 19670, 179, 136, 39, 150, 44, 87, 152, 212);
        UndoText_LevelStrong = (Guid)value46;
        object value47 = new Guid(3629221774u, 13194, 16624, 155, 158, 48, 255, 187, 77, 111, 31);
        UndoText_On = (Guid)value47;
        object value48 = new Guid(3099909917u, 63150, 17780, 177, 232, 146, 120, 158, 221, 152, 241);
        UndoText_Off = (Guid)value48;
        object value49 = new Guid(3983564971u, 22995, 20066, 174, 99, 162, 75, 73, 25, 1, 50);
        UndoText_OpenDialog = (Guid)value49;
        object value50 = new Guid(3604799746u, 16076, 17938, 148, 56, 18, 4, 13, 167, 228, 120);
        UndoText_CloseDialog = (Guid)value50;
        object value51 = new Guid(601325013u, 57537, 16887, 191, 115, 73, 118, 155, 162, 25, 13);
        UndoText_Comment = (Guid)value51;
        object value52 = new Guid(3230365267u, 53099, 19135, 157, 5, 10, 205, 133, 236, 52, 201);
        UndoText_AppStart = (Guid)value52;
        object value53 = new Guid(3653008654u, 58070, 17741, 130, 98, 136, 28, 33, 154, 212, 247);
        UndoText_AppName = (Guid)value53;
        object value54 = new Guid(3118903284u, 26011, 17590, 161, 3, 223, 15, 147, 229, 50, 127);
        UndoText_Version = (Guid)value54;
        object value55 = new Guid(88053181u, 27014, 16698, 144, 40, 160, 78, 110, 98, 107, 164);
        UndoText_User = (Guid)value55;
        object value56 = new Guid(3773174977u, 49906, 17970, 149, 97, 190, 40, 197, 197, 1, 28);
        UndoText_Machine = (Guid)value56;
        // _IsInDesigner is reset to unknown before DeactivateVerboseDebug, whose IsInDesigner
        // check then computes it. Outside a designer this leaves the observer mode at 4176 and all
        // three logging flags false.
        _IsInDesigner = 0;
        DeactivateVerboseDebug();
    }

    public static Guid GuidFrom([In] IntPtr guidPtr)
    {
        unsafe
        {
            // A null pointer yields Guid.Empty without any dereference; any other pointer is read
            // through MedullaNative.ToGuid, so it must point at readable Guid memory.
            return (guidPtr == IntPtr.Zero) ? Guid.Empty : MedullaNative.ToGuid((Guid*)guidPtr.ToPointer());
        }
    }

    public static void ReleaseObject(ref object obj)
    {
        if (obj != null)
        {
            // ReleaseComObject throws for objects that are not COM wrappers, and then obj stays
            // set. On success the caller's variable is cleared, so a repeated call does nothing.
            Marshal.ReleaseComObject(obj);
            obj = null;
        }
    }

    /// <summary>
    /// Both tick helpers forward their arguments and results to MedullaNative unchanged.
    /// </summary>
    public static uint GetTickCount1000()
    {
        return MedullaNative.GetTickCount1000();
    }

    public static uint AbsTickCount1000Diff([In] uint a, [In] uint b)
    {
        return MedullaNative.AbsTickCount1000Diff(a, b);
    }

    public static void InterpretCommandLineArgs(IEnumerable<string> args)
    {
        using IEnumerator<string> enumerator = args.GetEnumerator();
        // Arguments are matched exactly and case-sensitively, and anything else is ignored. Later
        // flags override earlier ones: "-debug -verbose" ends in verbose-only mode, because
        // ActivateVerbose clears the debug flag.
        while (enumerator.MoveNext())
        {
            string current = enumerator.Current;
            switch (current)
            {
                case "-debug":
                    ActivateDebug();
                    break;
                case "-verbose":
                    ActivateVerbose();
                    break;
            }
        }
    }

    public static bool EnvReadable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Readable means bit 0 of gbEnvStat is clear. Example: a value of 2 reads as readable,
            // while 1 or 3 read as not.
            return (~gbEnvStat & 1) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value)
            {
                // -2 is ~1, so true clears only bit 0 and false sets it; bit 1 is untouched either
                // way.
                gbEnvStat &= -2;
            }
            else
            {
                gbEnvStat |= 1;
            }
        }
    }

    public static bool Envwriteable
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Shifting right by one moves bit 1 into bit 0, and writable means that bit is clear.
            // The uint cast makes the shift logical rather than arithmetic.
            return (~((uint)gbEnvStat >> 1) & 1u) != 0;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            if (value)
            {
                // -3 is ~2, so only bit 1 is cleared.
                gbEnvStat &= -3;
            }
            else
            {
                gbEnvStat |= 2;
            }
        }
    }

    public static void NoEnv()
    {
        // Sets both bits, so EnvReadable and Envwriteable both become false.
        gbEnvStat |= 3;
    }

    public static void EnvReadArgs()
    {
        int num = 0;
        // The scan includes element 0, the program name, and does not stop at the first match; a
        // "-noenv" anywhere sets both bits, and nothing in this method clears them.
        string[] commandLineArgs = Environment.GetCommandLineArgs();
        if (0 < commandLineArgs.Length)
        {
            do
            {
                if (commandLineArgs[num] == "-noenv")
                {
                    gbEnvStat |= 3;
                }
                num++;
            }
            while (num < commandLineArgs.Length);
        }
    }

    private static string AppEnvarcPath([In] Envarc_Location location)
    {
        // The file name is fixed; only the folder returned by AppPath0 varies with location.
        string path = "Envarc.dat";
        return Path.Combine(AppPath0(location), path);
    }

    private static string NameFrom([In] Envarc_Location location)
    {
        // Only Envarc_Location.Shared maps to "Persistent"; 0 and every other value give
        // "LocalPersistent".
        if (location != 0 && location == Envarc_Location.Shared)
        {
            return "Persistent";
        }
        return "LocalPersistent";
    }

    public static ValueSet PersistentCreateEnvarc([In] Envarc_Location location, [In] Guid guid)
    {
        // Create and Open both go through PersistentSubEnvarc and differ only in the create flag.
        return PersistentSubEnvarc(location, guid, create: true);
    }

    public static ValueSet PersistentOpenEnvarc([In] Envarc_Location location, [In] Guid guid)
    {
        return PersistentSubEnvarc(location, guid, create: false);
    }

    public static void ActivateVerbose()
    {
        // Inside a designer these mode switches do nothing, so the static constructor's call
        // leaves the observer mode untouched there.
        if (!IsInDesigner)
        {
            // 4180 and 4181 differ only in bit 0, the bit DebugWriteLine tests, so verbose mode
            // keeps debug output off and debug mode turns it on. 4176, used for the off state,
            // also clears bit 2 (value 4).
            MedullaNative.SetObserverMode(4180u);
            gbVerboseMode = true;
            gbDebugMode = false;
            gbShowExcDialog = true;
        }
    }

    public static void ActivateDebug()
    {
        if (!IsInDesigner)
        {
            MedullaNative.SetObserverMode(4181u);
            gbVerboseMode = true;
            gbDebugMode = true;
            gbShowExcDialog = true;
        }
    }

    public static void DeactivateVerboseDebug()
    {
        if (!IsInDesigner)
        {
            MedullaNative.SetObserverMode(4176u);
            gbVerboseMode = false;
            gbDebugMode = false;
            gbShowExcDialog = false;
        }
    }

    public static bool Verbose
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return gbVerboseMode;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            // Only the managed flag changes; the native observer mode and the debug flag keep
            // their values.
            gbVerboseMode = value;
        }
    }

    public static bool Debug
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return gbDebugMode;
        }
    }

    /// <summary>
    /// Same effect as the Verbose setter.
    /// </summary>
    public static void SetVerboseClr([MarshalAs(UnmanagedType.U1)][In] bool value)
    {
        gbVerboseMode = value;
    }

    public static void DebugWriteLine([In] MSLOC location, [In] string format, params object[] args)
    {
        // Of the three modes set here, only ActivateDebug's 4181 sets bit 0, so in the other modes
        // formatting is skipped entirely. string.Format throws FormatException if format refers to
        // more arguments than args holds.
        if (!IsInDesigner && (MedullaNative.GetObserverMode() & 1u) != 0u)
        {
            string text = string.Format(format, args);
            // Hands the formatted text to the overload that takes a plain string.
            DebugWriteLine(location, text);
        }
    }

    public static void ObserverFlush()
    {
        MedullaNative.ObserverFlush();
    }

    public static void ShowErrorMessageBox([In] string text, [In] string title)
    {
        // The box is modal, so the closing log line is written only after the user dismisses it.
        VerboseWriteLine("\n++++++ ShowErrorMessageBox ++++++");
        VerboseWriteLine("<<<" + title + ">>>\n" + text);
        MessageBox.Show(text, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        VerboseWriteLine("--- ShowErrorMessageBox ---");
    }

    /// <summary>
    /// The dialog shows only e.Message; the stack trace goes to the verbose log alone. A null
    /// exception throws at e.Message.
    /// </summary>
    public static void ShowErrorMessageBox([In] Exception e, [In] string title)
    {
        VerboseWriteLine("\n++++++ ShowErrorMessageBox ++++++");
        VerboseWriteLine("<<<" + title + ">>>\n" + e.Message);
        string stackTrace = e.StackTrace;
        VerboseWriteLine("Call Stack:\n" + stackTrace);
        VerboseWriteLine("---");
        MessageBox.Show(e.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        VerboseWriteLine("--- ShowErrorMessageBox ---");
    }

    public static DialogResult ShowQuestionMessageBox([In] string text, [In] string title, [In] MessageBoxButtons buttons)
    {
        VerboseWriteLine("\n++++++ ShowQuestionMessageBox ++++++");
        // The user's choice is logged after the box closes and then returned unchanged.
        DialogResult dialogResult = MessageBox.Show(text, title, buttons, MessageBoxIcon.Question);
        VerboseWriteLine("<<<" + title + ">>>\n" + text + "\n--> " + dialogResult);
        VerboseWriteLine("--- ShowQuestionMessageBox ---");
        return dialogResult;
    }

    public static void StartDebugView()
    {
    }

    public static Process FindProcess(string name)
    {
        // Returns the first process, in GetProcesses order, whose ProcessName matches name with
        // ordinal, case-sensitive comparison; ProcessName has no ".exe" extension, so pass
        // "myapp", not "myapp.exe". Returns null if nothing matches.
        Process[] processes = Process.GetProcesses();
        foreach (Process process in processes)
        {
            if (string.Equals(process.ProcessName, name, StringComparison.Ordinal))
            {
                return process;
            }
        }
        return null;
    }

    /// <summary>
    /// VerboseException, DebugException and ShowException differ only in the level passed to
    /// PrintException: 0, -1 and 1.
    /// </summary>
    public static void VerboseException([In] Exception e)
    {
        PrintException(e, 0);
    }

    public static void DebugException([In] Exception e)
    {
        PrintException(e, -1);
    }

    public static void ShowException([In] Exception e)
    {
        PrintException(e, 1);
    }

    public static string ExceptionMessage([In] Exception e)
    {
        if (e == null)
        {
            return string.Empty;
        }
        // Walks the InnerException chain from the outer exception inward. Example: "Load failed"
        // wrapping "File missing" gives "Load failed ==>> File missing"; no separator follows the
        // last message.
        StringBuilder stringBuilder = new StringBuilder(100);
        Exception ex = e;
        do
        {
            stringBuilder.Append(ex.Message);
            ex = ex.InnerException;
            if (ex != null)
            {
                stringBuilder.Append(" ==>> ");
            }
        }
        while (ex != null);
        return stringBuilder.ToString();
    }

    public static bool Unlimited
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            return gbUnlimited;
        }
        [param: MarshalAs(UnmanagedType.U1)]
        set
        {
            gbUnlimited = value;
        }
    }

    public static Exception NewExceptionHR([In] int hr, [In] string txt)
    {
        // With hr 0 the text part stays null, so the message ends in " : " with nothing after it.
        string txt2 = null;
        if (hr != 0)
        {
            string text = MedullaNative.ToManagedString(MedullaNative.HResultText(hr));
            // The X format writes the int as two's-complement hex without a 0x prefix. Example: hr
            // -1 yields "[FFFFFFFF]" after the native description.
            txt2 = $"{text} [{hr:X}]";
        }
        return new Exception(txt + " : " + txt2);
    }

    public static string HRText([In] int hr)
    {
        return MedullaNative.ToManagedString(MedullaNative.HResultText(hr));
    }

    public static bool IsInDesigner
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get
        {
            // Computed once. When GetEntryAssembly is null, because no managed executable started
            // the process, the cache stores 1; otherwise it stores -1.
            if (_IsInDesigner == 0)
            {
                int num = 1;
                if (Assembly.GetEntryAssembly() != null)
                {
                    num = -num;
                }
                _IsInDesigner = num;
            }
            return _IsInDesigner > 0;
        }
    }

    public static string ShortKeyText([In] Keys k)
    {
        // Uses the framework's Keys converter, so combined values come out as text such as
        // "Ctrl+S" for Keys.Control | Keys.S.
        TypeConverter converter = TypeDescriptor.GetConverter(typeof(Keys));
        return converter.ConvertToString(k);
    }

    public static IntPtr GetFocusHwnd()
    {
        return NativeMethods.GetFocus();
    }

    public static IntPtr GetParentHwnd([In] IntPtr h)
    {
        return NativeMethods.GetParent(h);
    }

    public static IntPtr GetActiveWindowHwnd()
    {
        return NativeMethods.GetActiveWindow();
    }

    public static string GetOneDrivePath()
    {
        string name = "Software\\Microsoft\\OneDrive";
        // Reads the UserFolder value under this current-user key; a missing key or value returns
        // null, and a non-string value is returned through ToString.
        RegistryKey registryKey = Registry.CurrentUser.OpenSubKey(name);
        if (registryKey != null)
        {
            object value = registryKey.GetValue("UserFolder");
            if (value != null)
            {
                return value.ToString();
            }
        }
        return null;
    }

    public static IntPtr GetForegroundWindowHwnd()
    {
        return NativeMethods.GetForegroundWindow();
    }

    public static Control GetForegroundControl([In][MarshalAs(UnmanagedType.U1)] bool goParent)
    {
        IntPtr ptr = IntPtr.Zero;
        Control control = null;
        // Starts at the foreground window. When goParent is true, it climbs the native parent
        // chain until a handle maps to a managed Control or the chain ends; with goParent false
        // only the foreground window is tried. The result is null when there is no foreground
        // window or no managed control is found.
        ptr = NativeMethods.GetForegroundWindow();
        if (ptr != IntPtr.Zero)
        {
            do
            {
                IntPtr h = ptr;
                // FromChildHandle also resolves handles of native child windows inside a managed
                // control, not only the control's own handle.
                control = Control.FromChildHandle(h);
                if (control != null)
                {
                    break;
                }
                ptr = NativeMethods.GetParent(ptr);
            }
            while (goParent && ptr != IntPtr.Zero);
        }
        return control;
    }

    public static Rectangle FitInScreen([In] Screen screen, [In] Rectangle bounds)
    {
        // Without a screen the bounds come back unchanged.
        if (screen == null)
        {
            return bounds;
        }
        int width = bounds.Width;
        int width2 = screen.Bounds.Width;
        // Size is clamped first, so the shifts below can always fit the rectangle. The full screen
        // bounds are used, including any taskbar area.
        bounds.Width = Math.Min(width2, width);
        int height = bounds.Height;
        int height2 = screen.Bounds.Height;
        bounds.Height = Math.Min(height2, height);
        if (bounds.Right > screen.Bounds.Right)
        {
            int x = bounds.X;
            Rectangle bounds2 = bounds;
            int right = bounds2.Right;
            // num3 is X minus Right, which is minus the width, so the right edge lands on the
            // screen's right edge. Example: a screen spanning 0 to 1920 with X 1800 and width 400
            // gives X 1520.
            int num3 = x - right;
            Rectangle bounds3 = screen.Bounds;
            bounds.X = bounds3.Right + num3;
        }
        if (bounds.Bottom > screen.Bounds.Bottom)
        {
            int y = bounds.Y;
            Rectangle bounds4 = bounds;
            int bottom = bounds4.Bottom;
            int num6 = y - bottom;
            Rectangle bounds5 = screen.Bounds;
            bounds.Y = bounds5.Bottom + num6;
        }
        // Left equals X, so num8 is 0 and X snaps to the screen's left edge. Because the width was
        // clamped, a rectangle already moved by the right-edge step never also fails this test.
        if (bounds.Left < screen.Bounds.Left)
        {
            int x2 = bounds.X;
            int left = bounds.Left;
            int num8 = x2 - left;
            Rectangle bounds6 = screen.Bounds;
            bounds.X = bounds6.Left + num8;
        }
        // Mirrors the left-edge step for the top: num10 is 0, so Y snaps to the screen's top.
        if (bounds.Top < screen.Bounds.Top)
        {
            int y2 = bounds.Y;
            int top = bounds.Top;
            int num10 = y2 - top;
            Rectangle bounds7 = screen.Bounds;
            bounds.Y = bounds7.Top + num10;
        }
        return bounds;
    }

    public static void FormCenterUnderMouse([In] Form form)
    {
        // Does nothing for a null form or for one whose handle is not yet created.
        if (form != null && form.Created)
        {
            Point position = Control.MousePosition;
            // The screen comes from the form's current position rather than the cursor's, so on
            // several monitors the rectangle is fitted to the form's screen. Example: a 400x300
            // form with the mouse at (1000,500) gets X 800 and Y 350 before fitting.
            Screen screen = Screen.FromControl(form);
            Rectangle bounds = form.Bounds;
            int x = position.X;
            int num3 = bounds.Width / 2;
            bounds.X = x - num3;
            int y = position.Y;
            int num5 = bounds.Height / 2;
            bounds.Y = y - num5;
            bounds = FitInScreen(screen, bounds);
            form.Bounds = bounds;
        }
    }

    /// <summary>
    /// Converts milliseconds to seconds. Example: 500 ms gives 0.5. Read through Windows Forms,
    /// which also answers where user32 is not there (Mono).
    /// </summary>
    public static double GetDoubleClickTime()
    {
        return (double)System.Windows.Forms.SystemInformation.DoubleClickTime * 0.001;
    }

    public static void EnableDoubleBuffer([In] IntPtr hwnd)
    {
        // Sends message 4151 to read the current value. Only when bit 0x10000 is clear does it
        // send 4150, with lParam set to the old value plus that bit, so other bits are kept and an
        // already-set bit costs no second message.
        uint val = 4151u;
        // ToInt64 reads the pointer-sized result the same way in 32-bit and 64-bit processes.
        long num = NativeMethods.SendMessage(hwnd, val, IntPtr.Zero, IntPtr.Zero).ToInt64();
        if ((num & 0x10000L) == 0L)
        {
            val = 4150u;
            IntPtr wParam = IntPtr.Zero;
            IntPtr num2 = new IntPtr(num | 0x10000);
            NativeMethods.SendMessage(hwnd, val, wParam, num2);
        }
    }

    public static Icon IconFromImage([In] Image img)
    {
        // Copies the image into a new Bitmap of the same size, draws the original over it unscaled
        // at the origin, and builds the icon from the bitmap's HICON.
        Bitmap bitmap = new Bitmap(img);
        Graphics.FromImage(bitmap).DrawImageUnscaled(img, 0, 0);
        return Icon.FromHandle(bitmap.GetHicon());
    }
}

internal static partial class NativeMethods
{
    /// <summary>
    /// P/Invoke signatures used by Medulla and its nested classes. The ImageList functions return
    /// nonzero on success, which the wrappers turn into bool.
    /// </summary>
    [DllImport("user32.dll")]
    public static extern IntPtr GetFocus();

    [DllImport("user32.dll")]
    public static extern IntPtr GetParent(IntPtr hWnd);

    [DllImport("user32.dll")]
    public static extern IntPtr GetActiveWindow();

    [DllImport("user32.dll")]
    public static extern IntPtr GetForegroundWindow();

    [DllImport("user32.dll")]
    public static extern uint GetDoubleClickTime();

    /// <summary>
    /// CharSet.Auto selects the wide-character entry point on Windows NT platforms; what the
    /// returned value means depends on the message sent.
    /// </summary>
    [DllImport("user32.dll", CharSet = CharSet.Auto)]
    public static extern IntPtr SendMessage(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam);

    [DllImport("comctl32.dll")]
    public static extern int ImageList_BeginDrag(IntPtr himlTrack, int iTrack, int dxHotspot, int dyHotspot);

    [DllImport("comctl32.dll")]
    public static extern int ImageList_DragMove(int x, int y);

    [DllImport("comctl32.dll")]
    public static extern void ImageList_EndDrag();

    /// <summary>
    /// hwndLock is the window the drag image is drawn in and locked against updates during the
    /// drag; x and y are relative to that window's upper-left corner.
    /// </summary>
    [DllImport("comctl32.dll")]
    public static extern int ImageList_DragEnter(IntPtr hwndLock, int x, int y);

    [DllImport("comctl32.dll")]
    public static extern int ImageList_DragLeave(IntPtr hwndLock);

    [DllImport("comctl32.dll")]
    public static extern int ImageList_DragShowNolock(int fShow);
}
