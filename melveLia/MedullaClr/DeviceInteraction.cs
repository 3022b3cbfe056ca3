/*
 * Holds native interaction, settings, data and event pointers, plus three axis readings stored as
 * TranslateValue structs. Bits in mFlags decide whether translation, the data map and events are
 * permitted. Each axis can be read raw (TX/TY/TZ), scaled to a signed fraction (NormalizedX/Y/Z),
 * or as a 0/1 float that flags a disabled axis. Dispose and the finalizer both route to Cleanup.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using melveLia.Medulla;
namespace melveLia.MedullaClr;

public unsafe partial class DeviceInteraction :
    IDisposable
{
    /// <summary>
    /// Bit 4 of this field is read as DataMapAllowed and bit 5 as EventsAllowed; TranslateXYZ is
    /// tested as a whole mask.
    /// </summary>
    DeviceInteractionFlags mFlags;
    MedullaDevices.IMedullaDeviceInteraction* mDI;
    IValueSet* mSettings;
    IValueSet* mData;
    IPop* mEvents;
    TranslateValue mX;
    TranslateValue mY;
    TranslateValue mZ;

    void HandledFinalize()
    {
        Cleanup();
    }

    void HandledDispose()
    {
        Cleanup();
    }

    public bool TranslateXYZAllowed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => (mFlags & DeviceInteractionFlags.TranslateXYZ) == DeviceInteractionFlags.TranslateXYZ;
    }

    public bool DataMapAllowed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => (((uint)mFlags >> 4) & 1) != 0;
    }

    public bool EventsAllowed
    {
        [return: MarshalAs(UnmanagedType.U1)]
        get => (((uint)mFlags >> 5) & 1) != 0;
    }
    
    public float NormalizedX
    {
        get
        {
            float l_return = mX.Normalized;
            GC.KeepAlive(this);

            return l_return;
        }
    }

    public float NormalizedY
    {
        get
        {
            float l_return = mY.Normalized;
            GC.KeepAlive(this);

            return l_return;
        }
    }

    public float NormalizedZ
    {
        get
        {
            float l_return = mZ.Normalized;
            GC.KeepAlive(this);

            return l_return;
        }
    }

    /// <summary>
    /// Uses the same test as TranslateValue.IsDisabled but returns it as a float: 1f when disabled,
    /// 0f when usable.
    /// </summary>
    public float IsDisabledX
    {
        get
        {
            int l_return, maxv;
            // Reads through a ref to the field, so the struct is not copied.
            ref var tx = ref mX;
            maxv = tx.MaxValue;
            if (maxv > tx.MinValue && maxv > 0)
                l_return = 0;
            else
                l_return = 1;
            GC.KeepAlive(this);

            return (float)l_return;
        }
    }

    public float IsDisabledY
    {
        get
        {
            int l_return, maxv;
            ref var ty = ref mY;
            maxv = ty.MaxValue;
            if (maxv > ty.MinValue && maxv > 0)
                l_return = 0;
            else
                l_return = 1;
            GC.KeepAlive(this);

            return (float)l_return;
        }
    }

    public float IsDisabledZ
    {
        get
        {
            int l_return, maxv;
            ref var tz = ref mZ;
            maxv = tz.MaxValue;
            if (maxv > tz.MinValue && maxv > 0)
                l_return = 0;
            else
                l_return = 1;
            GC.KeepAlive(this);

            return (float)l_return;
        }
    }

    /// <summary>
    /// A struct getter returns a copy, so changing the returned value leaves mX as it is.
    /// </summary>
    public TranslateValue TX
    {
        get => mX;
    }
    
    public TranslateValue TY
    {
        get => mY;
    }
    
    public TranslateValue TZ
    {
        get => mZ;
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
        if (disposing)
            Cleanup();
        else
            Cleanup();
    }

    public void Dispose()
    {
        Dispose(true);

        GC.SuppressFinalize(this);
        GC.KeepAlive(this);
    }

    /// <summary>
    /// Sequential layout keeps the field order MaxValue, MinValue, Value in memory.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct TranslateValue
    {
        public int MaxValue;

        public int MinValue;
        
        public int Value;

        /// <summary>
        /// True if disable for use
        /// </summary>
        public bool IsDisabled
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                int l_return, maxv;
                maxv = MaxValue;
                // An axis is usable only when MaxValue is positive and greater than MinValue; for
                // example, Min -100 and Max 100 is usable, while Max 0 is disabled.
                if (maxv > MinValue && maxv > 0)
                    l_return = 0;
                else
                    l_return = 1;
                return l_return != 0;
            }
        }

        /// <summary>
        /// Normalize value.
        /// In "-min" or "+max" range.
        /// </summary>
        public float Normalized
        {
            get
            {
                int maxv;
                float l_return;

                maxv = MaxValue;
                if (maxv > MinValue && maxv > 0)
                {
                    int value;
                    float norm;

                    value = Value;
                    // Negative readings are scaled by MinValue and positive ones by MaxValue; with
                    // Min -100 and Max 100, Value -50 gives 50 / -100 = -0.5 and Value 50 gives
                    // 0.5.
                    if (value < 0)
                        norm = (float)((float)-value / (float)MinValue);
                    else
                        norm = (float)((float)value / (float)maxv);
                    l_return = norm;
                }
                else
                    l_return = 0f;
                return l_return;
            }
        }
    };
}
