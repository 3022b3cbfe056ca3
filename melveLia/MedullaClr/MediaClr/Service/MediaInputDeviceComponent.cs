/*
 * Wraps a joystick or MIDI input device as a designer component. On a 50 ms Windows Forms timer it
 * polls the device and does one of two things: it steps a linked MediaPropertyComponent's time
 * code from pedal positions, or it turns MIDI events into value updates on event items. Start
 * creates the device through a host COM object and a DeviceInteraction, Stop releases them, and
 * AutoStart chains registry loading, device choice and Start. Pedal settings live in three
 * InputPinConfig values and MIDI mappings in a native-to-virtual ID dictionary, both saved per
 * device type under the user application registry key. DisableNotifyCount and Initialized together
 * mute ConfigChanged and ValueChanged during initialization, loading and each tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using melveLia;
using melveLia.MedullaClr;
using melveLia.pSystemClr;
using melveLia.pSystemClr.ContainerClr;
using melveLia.pSystemClr.ApplicationClr;
using RKey = Microsoft.Win32.RegistryKey;


namespace melveLia.MedullaClr.MediaClr.Service
{								    
public class MediaInputDeviceComponent: Component, ISupportInitialize
{
	/// <summary>
	/// Starts true so property setters notify outside designer initialization; BeginInit clears it
	/// and EndInit sets it again.
	/// </summary>
	private	bool	Initialized = true;
	/// <summary>
	/// Nesting counter, not a flag: LoadPersistentConfig and the timer tick each increment and
	/// decrement it in a finally block, and setters only notify while it is zero.
	/// </summary>
	private	int		DisableNotifyCount;
	private melveLia.MedullaClr.ComObject			mInputDevice;
	private melveLia.MedullaClr.DeviceInteraction	mInteraction;

	/// <summary>
	/// Number of successful polls to skip right after Start (set to 5, about 250 ms at the 50 ms
	/// interval).
	/// </summary>
	private int		IgnorePollCounter;
	/// <summary>
	/// Fractional frames carried between ticks, so slow pedal speeds still add up to whole frame
	/// steps over time.
	/// </summary>
	private	float	FrameStepFrac;
	/// <summary>
	/// Performance time of the previous joystick tick, used to compute the elapsed time for
	/// stepping.
	/// </summary>
	private	double	LastPoolAndStepFrameTime;
	/// <summary>
	/// LastChangeEventTime and LastSendSpeed throttle ValueChanged for speed changes to at most one
	/// per 0.1 s.
	/// </summary>
	private	double	LastChangeEventTime;
	/// <summary>
	/// Speed from the previous tick, compared with the current one to detect a steady pedal while
	/// media plays.
	/// </summary>
	private	double	LastSpeed;
	private	double	LastSendSpeed;
	
	/// <summary>
	/// Used as the initial DeviceID and preferred by AutoChooseDevice when the stored device is no
	/// longer present.
	/// </summary>
	public static readonly Guid DeviceID_CHProPedals = new Guid("{da5f9140-37c5-11e6-8001-444553540000}");

#region other classes

/// <summary>
/// Settings for one pedal axis, stored by value; Load returns a modified copy, so callers must
/// assign the result back.
/// </summary>
public struct InputPinConfig
{
	public	bool		Enabled;
	public	InputType	Type;
	public	double		NoiseTolerance;
	public	double		Dynamic;
	public	double		Speed;

	/// <summary>
	/// The int argument is ignored and only selects this constructor, since a struct cannot declare
	/// its own parameterless one.
	/// </summary>
	public InputPinConfig ( int a )
	{
		Enabled			= true;
		Type			= InputType.None;
		NoiseTolerance	= 0.003;
		Dynamic			= 0.75;
		Speed			= 1.0;
	}   

	/// <summary>
	/// Zeroes readings inside the noise band, then raises the magnitude to the power Dynamic*2+1
	/// with the sign kept, and scales by Speed. Example with defaults and Speed 2: 0.5 gives
	/// 0.5^2.5 ≈ 0.177, then 0.354; a reading of 0.002 gives 0.
	/// </summary>
	public double MapValue ( double v )
	{
		if ( !Enabled )
			v	= 0;
		else
		{
			if ( Math.Abs( v ) < NoiseTolerance ) v = 0; else
			{
				v = Math.Sign( v ) * Math.Pow( Math.Abs( v ), Dynamic * 2 + 1 );
				v *= Speed;
			}
		}
		return v;
	}

	/// <summary>
	/// Enabled is written as a DWORD and the doubles as invariant-culture strings, so a decimal
	/// comma in the user's locale cannot break reading them back.
	/// </summary>
	internal void Save( RKey key )
	{
		key.SetValue( "Enabled",			Enabled ? 1 : 0 );
		key.SetValue( "NoiseTolerance",		NoiseTolerance.ToString(System.Globalization.CultureInfo.InvariantCulture) );
		key.SetValue( "Dynamic",			Dynamic.ToString(System.Globalization.CultureInfo.InvariantCulture) );
		key.SetValue( "Speed",				Speed.ToString(System.Globalization.CultureInfo.InvariantCulture) );
	}

	/// <summary>
	/// Any value that is absent or fails to parse keeps the value from the passed-in Settings, so
	/// callers pass the current configuration as the fallback. Enabled is cast straight to int, so
	/// it must be stored as a DWORD.
	/// </summary>
	internal static InputPinConfig Load( RKey key, InputPinConfig Settings )
	{
		object o = key.GetValue( "Enabled", null ); if ( o != null ) Settings.Enabled = ( int ) o != 0;
		o = key.GetValue( "NoiseTolerance", null );
		if ( o != null && Double.TryParse(( string ) o, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double val) )
			Settings.NoiseTolerance = val;
		o = key.GetValue( "Dynamic", null );
		if ( o != null && Double.TryParse(( string ) o, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double val2) )
			Settings.Dynamic = val2;
		o = key.GetValue( "Speed", null );
		if ( o != null && Double.TryParse(( string ) o, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double val3) )
			Settings.Speed = val3;
		return Settings;
	}

	/// <summary>
	/// The shared starting point that ResetInputConfig copies before setting each pin's type,
	/// enablement and speed.
	/// </summary>
	public static readonly InputPinConfig Default = new InputPinConfig( 0 );
}

public enum DeviceType
{
	Joystick,
	MIDI
}

public enum InputType
{
	None,
	PedalLeft,
	PedalRight,
	PedalWipe
}

public enum MarkerType
{
	None,
	Start,
	End
}

/// <summary>
/// Carries both the ID the device reported and the ID it was mapped to through the event map; the
/// two are equal when no mapping exists.
/// </summary>
public class EventArrivedArgs : EventArgs
{
	public	Guid		NativEventID;
	public	Guid		VirtualEventID;

	public	EventArrivedArgs ( Guid nativeID, Guid virtualID )
	{
		NativEventID	= nativeID;
		VirtualEventID	= virtualID;
	}
}

#endregion
#region Initializing, Events and Properties

public event EventHandler					ValueChanged;
public event EventHandler					ConfigChanged;
public event EventHandler<EventArrivedArgs>	EventArrived;

public void OnConfigChanged ( EventArgs e )
{
	ConfigChanged?.Invoke ( this, e );
}

public void OnValueChanged ( EventArgs e )
{
	ValueChanged?.Invoke ( this, e );
}

public void OnEventArrived ( EventArrivedArgs e )
{
	EventArrived?.Invoke ( this, e );
}

/// <summary>
/// Both constructors build the timer through InitializeComponent; the container overload also
/// registers this component so the container disposes it.
/// </summary>
public MediaInputDeviceComponent ()
{
	InitializeComponent ();
}

public MediaInputDeviceComponent ( IContainer container )
{
	container.Add ( this );
	InitializeComponent ();
}

/// <summary>
/// Stops polling and releases the device first, then drops items, the device list, links and two of
/// the event subscriptions.
/// </summary>
private void PrvDispose ()
{
	Stop ();

	PrvEventItems?.Clear ();
	mDevices?.Dispose ();

	MediaProperty		= null;
	MainForm			= null;

	ValueChanged		= null;
	ConfigChanged		= null;
}

/// <summary>
/// Clearing Initialized makes every notifying setter stay silent while the designer assigns
/// properties.
/// </summary>
public void BeginInit ()
{
	Initialized		= false;
}

public void EndInit ()
{
	// Pin settings are reset to their defaults here, after the designer's property assignments.
	ResetInputConfig ( );

	Initialized = true;

	// Devices are only enumerated at run time, so the designer never creates the host COM objects.
	if ( !DesignMode && !Medulla.IsInDesigner )
	{
		BuildDeviceItems ( );
	}
}

MediaPropertyComponent		mMediaProperty;
[Category ( "Linking" )]
public MediaPropertyComponent MediaProperty
{
	get	{	return mMediaProperty;	}
	set
	{
		if ( mMediaProperty != value )
		{
			mMediaProperty		= value;
		}
	}
}

Form			mMainForm;
[Category ( "Linking" )]
public Form MainForm
{
	get	{	return mMainForm;	}
	set
	{
		mMainForm = value;
	}
}

/// <summary>
/// Changing the ID does not restart the device; Start only acts while no device exists, so Restart
/// is needed to switch.
/// </summary>
Guid			mDeviceID = DeviceID_CHProPedals;
[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public Guid DeviceID
{	
	get { return mDeviceID; }
	set
	{
		if ( mDeviceID != value )
		{
			mDeviceID = value;

			// Do not interfear with is own "set" property routine.
			if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
		}
	}
}

MediaInputDeviceComponent.InputPinConfig	mInputPin0Conf;
[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public InputPinConfig InputPin0Conf
{
	get { return mInputPin0Conf; }
	set
	{
		mInputPin0Conf = value;

		// Do not interfear with is own "set" property routine.
		if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
	}
}

MediaInputDeviceComponent.InputPinConfig	mInputPin1Conf;
[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public InputPinConfig InputPin1Conf
{
	get { return mInputPin1Conf; }
	set
	{
		mInputPin1Conf = value;

		// Do not interfear with is own "set" property routine.
		if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
	}
}

MediaInputDeviceComponent.InputPinConfig	mInputPin2Conf;
[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public InputPinConfig InputPin2Conf
{
	get { return mInputPin2Conf; }
	set
	{
		mInputPin2Conf = value;
		
		// Do not interfear with is own "set" property routine.
		if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
	}
}

/// <summary>
/// When true, stepping clamps the time code to the work area rather than to the whole clip.
/// </summary>
bool		mRespectWorkarea = true;
[Category ( "Config" )]
[DefaultValue ( true )]
public bool RespectWorkarea
{
	get { return mRespectWorkarea; }
	set
	{
		if ( mRespectWorkarea != value )
		{
			mRespectWorkarea = value;

			// Do not interfear with is own "set" property routine.
			if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
		}
	}
}

/// <summary>
/// Multiplies the summed pedal value by 4 in GetInteractionValue.
/// </summary>
bool		mSuperSpeed;
[Category ( "Config" )]
[DefaultValue ( false )]
public bool SuperSpeed
{
	get { return mSuperSpeed; }
	set
	{
		if ( mSuperSpeed != value )
		{
			mSuperSpeed = value;

			// Do not interfear with is own "set" property routine.
			if ( Initialized && DisableNotifyCount == 0 ) OnConfigChanged ( EventArgs.Empty );
		}
	}
}

string		mRegistryPersistentPath;
[Category ( "Config" )]
public string RegistryPersistentPath
{
	// Falls back to the root path when nothing is stored, so callers always get a non-empty path.
	get
	{
		if ( !string.IsNullOrEmpty( mRegistryPersistentPath ) )
			return mRegistryPersistentPath;
		return RegistryRootPath;
	}
	set
	{
		// Storing the root path as null keeps ShouldSerializeRegistryPersistentPath false, so the
		// designer does not write a value equal to the default.
		if ( string.IsNullOrEmpty( value ) || value == RegistryRootPath )
			value	= null;
		mRegistryPersistentPath	= value;
	}
}

public void ResetRegistryPersistentPath()
{
	mRegistryPersistentPath = null;
}

// Called by the designer to determine whether the value needs to be serialized.
private bool ShouldSerializeRegistryPersistentPath()
{
	return	!string.IsNullOrEmpty( mRegistryPersistentPath );
}

DeviceType	mType;
[Category ( "Config" )]
[DefaultValue ( typeof ( DeviceType ), "Joystick" )]
public DeviceType Type
{
	get {return mType;}
	set
	{
		mType = value;
	}
}

[Browsable ( false )]
public bool Online
{
	get
	{
		// True once Start has built an interaction and a device ID is set; Stop makes it false by
		// dropping the interaction.
		return mInteraction != null && mDeviceID != System.Guid.Empty;
	}
}
	
bool		mEnabled = true;
[Category ( "Config" )]
[DefaultValue(true)]
public bool Enabled
{
	get { return mEnabled; }
	set { mEnabled = value; }
}

/// <summary>
/// Rebuilt by BuildDeviceItems; each item carries a device's name and its ID as key, which
/// AutoChooseDevice looks up.
/// </summary>
readonly CommonItemCollection mDevices = new CommonItemCollection ( );
[Browsable ( false )]
public CommonItemCollection Devices
{
	get	{ return mDevices; }
}

[Browsable ( false )]
public melveLia.MedullaClr.DeviceInteraction Interaction
{
	get	{ return mInteraction; }
}

MarkerType		mTimecursorAtMark = MarkerType.None;
[Browsable ( false )]
public MarkerType TimecursorAtMark
{
	get	{ return mTimecursorAtMark; }
	private set
	{
		// Only the setter path fires ValueChanged, and it is muted during ticks. For that reason
		// PoolAndStepFrame writes the backing field and raises the event itself.
		if ( mTimecursorAtMark != value )
		{
			mTimecursorAtMark	= value;
			
			if ( Initialized && DisableNotifyCount == 0 ) OnValueChanged ( EventArgs.Empty );
		}
	}
}

private	bool		mEventItemsEnabled = true;
[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public bool EventItemsEnabled
{
	get	{ return mEventItemsEnabled; }
	set	{ mEventItemsEnabled = value; }
}

/// <summary>
/// Maps a native event ID reported by the device (key) to a virtual event ID (value); each native
/// ID has one target, but several can share a virtual ID.
/// </summary>
readonly Dictionary<Guid, Guid>		PrvEventMap = new Dictionary<Guid, Guid>();

[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public melveLia.pSystemClr.KeyValuePair<Guid, Guid>[] EventMap
{
	// Returns a snapshot array, so changing it does not change the map.
	get
	{
		melveLia.pSystemClr.KeyValuePair<Guid, Guid>[] items = new melveLia.pSystemClr.KeyValuePair<Guid, Guid> [PrvEventMap.Count];
		int i = 0;
		foreach ( Guid k in PrvEventMap.Keys )
		{
			items [i++] = new melveLia.pSystemClr.KeyValuePair<Guid, Guid>( k, PrvEventMap [k] );
		}
		return items;
	}

	set
	{
		// A null value leaves the map untouched. Otherwise it is cleared and refilled through
		// DefineVirtualEvent, which raises ConfigChanged and may reset item values once per entry.
		if ( value != null )
		{
			PrvEventMap.Clear ();
			foreach ( melveLia.pSystemClr.KeyValuePair<Guid, Guid> kvp in value )
			{
				DefineVirtualEvent ( kvp.Value, kvp.Key );
			}
		}
	}
}

[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public Dictionary<Guid, Guid> EventMapDic
{
	// Returns a copy, so callers cannot change the internal map through it.
	get
	{
		Dictionary<Guid, Guid> dic = new Dictionary<Guid, Guid>();
		foreach ( Guid k in PrvEventMap.Keys )
		{
			dic.Add ( k, PrvEventMap [k] );
		}
		return dic;
	}
}

/// <summary>
/// Event items keyed by the virtual event ID they receive values for; PoolMidi only updates items
/// found here.
/// </summary>
readonly Dictionary<Guid, MediaInputDeviceEventItem>	PrvEventItems = new Dictionary<Guid, MediaInputDeviceEventItem>();

[Browsable ( false )]
[DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden )]
public melveLia.pSystemClr.KeyValuePair<Guid, MediaInputDeviceEventItem>[] EventItems
{
	get
	{
		melveLia.pSystemClr.KeyValuePair<Guid, MediaInputDeviceEventItem>[] items = new melveLia.pSystemClr.KeyValuePair<Guid, MediaInputDeviceEventItem> [PrvEventItems.Count];
		int i = 0;
		foreach ( Guid k in PrvEventItems.Keys )
		{
			items [i++] = new melveLia.pSystemClr.KeyValuePair<Guid, MediaInputDeviceEventItem>( k, PrvEventItems [k] );
		}
		return items;
	}
}
#endregion

#region Interaction and Events

public void RemoveEventItem ( MediaInputDeviceEventItem itm )
{
	if ( itm != null )	// No exception outside, just do nothing.
	{
		// Returning right after Remove ends the enumeration before the changed dictionary is
		// iterated again.
		foreach ( Guid k in PrvEventItems.Keys )
		{
			if ( PrvEventItems [k] == itm )
			{
				PrvEventItems.Remove ( k );
				OnConfigChanged ( EventArgs.Empty );
				return;
			}
		}
	}
}
/// <summary>
/// Idempotent: a second call with the same ID returns the existing item and raises no
/// ConfigChanged.
/// </summary>
public MediaInputDeviceEventItem CreateEventItem ( Guid eventID )
{
	if ( !PrvEventItems.ContainsKey ( eventID ) )
	{
		PrvEventItems.Add ( eventID, new MediaInputDeviceEventItem ( eventID ) );
		OnConfigChanged ( EventArgs.Empty );
	}
	return PrvEventItems [eventID];
}

/// <summary>
/// Unmapped IDs pass through unchanged, so an item can also be keyed directly by a native ID.
/// </summary>
public Guid MapEventID ( Guid nativeEventID )
{
	if ( PrvEventMap.ContainsKey ( nativeEventID ) )
	{
		nativeEventID = PrvEventMap [nativeEventID];
	}
	return nativeEventID;
}

/// <summary>
/// Linear search over the map; when several native IDs share the virtual ID, the first one found in
/// dictionary order is returned, and the input is returned when none match.
/// </summary>
public Guid UnmapEventID ( Guid virtualEventID )
{
	foreach ( Guid k in PrvEventMap.Keys )
	{
		if ( PrvEventMap [k] == virtualEventID )
			return k;
	}
	return virtualEventID;
}
/// <summary>
/// Removes only the first native ID found for this virtual ID; other native IDs mapped to it
/// remain.
/// </summary>
public void UndefineVirtualEvent ( Guid virtualEventID )
{
	Guid keyToRemove = Guid.Empty;
	
	foreach ( Guid k in PrvEventMap.Keys )
	{
		if ( PrvEventMap [k] == virtualEventID )
		{
			keyToRemove = k;
			break;
		}
	}
	
	if ( keyToRemove != Guid.Empty )
	{
		PrvEventMap.Remove ( keyToRemove );
		OnConfigChanged ( EventArgs.Empty );
	}
}
public void DefineVirtualEvent ( Guid virtualEventID, Guid nativeEventID )
{
	bool doEvent = false;
	
	// ConfigChanged and the value reset happen only for a new or changed mapping; redefining an
	// identical pair is silent.
	if ( !PrvEventMap.ContainsKey ( nativeEventID ) )
	{
		doEvent = true;
	}
	else
	{
		if ( PrvEventMap [nativeEventID] != virtualEventID )
		{
			doEvent = true;
		}
	}

	PrvEventMap [nativeEventID] = virtualEventID;

	if ( doEvent )
	{
		if ( PrvEventItems.ContainsKey ( virtualEventID ) )
		{
			// Clears the stale value of the target item when a new source is mapped to it.
			PrvEventItems [virtualEventID].ResetValue();
		}

		OnConfigChanged ( EventArgs.Empty );
	}
}

#endregion
#region Computation and Hardware Logic

/// <summary>
/// Creates a direct joystick device host COM object.
/// </summary>
private static melveLia.MedullaClr.ComObject CreateDirectJoystickDeviceHost()
{
	return melveLia.MedullaClr.ComObject.Create( new Guid("CEC583EE-2826-4c72-93CD-B498EACF77FB") );
}

/// <summary>
/// Creates a MIDI input device host COM object.
/// </summary>
private static melveLia.MedullaClr.ComObject CreateMidiInputDeviceHost()
{
	return melveLia.MedullaClr.ComObject.Create( new Guid("29E183C7-FC7D-46e8-AEFE-CB7193C603F6") );
}

/// <summary>
/// Creates a device host COM object based on the specified device type.
/// </summary>
private static ComObject CreateDeviceHost( DeviceType type )
{
    switch ( type )
    {
        case DeviceType.Joystick:
            return CreateDirectJoystickDeviceHost();
        case DeviceType.MIDI:
            return CreateMidiInputDeviceHost();
        default:
            return CreateDirectJoystickDeviceHost();
    }
}

/// <summary>
/// Creates a device instance using the specified device type and parameters.
/// </summary>
private static ComObject CreateDevice ( DeviceType type, IntPtr hwndPtr, Guid devID )
{
    // The host is disposed as soon as Medulla.CreateDevice returns; only the device object is
    // handed back.
    using ( ComObject host = CreateDeviceHost( type ) )
    {
	    return Medulla.CreateDevice( host, devID, hwndPtr );
    }	
}

/// <summary>
/// Creates a DeviceInteraction object for the specified device type. Returns null if the device is null.
/// </summary>
private static DeviceInteraction CreateInteraction ( DeviceType type, ComObject dev )
{
	if (dev == null) return null;

	DeviceInteractionFlags flags;
	// Joystick interaction translates the axes and POV that GetInteractionValue reads; MIDI
	// interaction polls for events instead. Unknown types fall back to the joystick flags.
	switch (type)
	{
		case DeviceType.Joystick	:	flags = DeviceInteractionFlags.TranslateFirstAxis
										|	DeviceInteractionFlags.TranslateSecondThirdAxis
										|	DeviceInteractionFlags.TranslatePOV;
									break;
		case DeviceType.MIDI		:	flags = DeviceInteractionFlags.__AutoUpdateDeviceList
										|	DeviceInteractionFlags.PollAvailableEvents;
									break;
		default	:	flags = DeviceInteractionFlags.TranslateFirstAxis
										|	DeviceInteractionFlags.TranslateSecondThirdAxis
										|	DeviceInteractionFlags.TranslatePOV;
							break;
	}
	return new DeviceInteraction ( dev, flags );
}

/// <summary>
/// Drains every queued event each tick. Each event's data value goes to the item under its mapped
/// ID, and EventArrived fires for every event, whether or not an item exists.
/// </summary>
private void PoolMidi ()
{
	// Unlike PoolAndStepFrame, which accepts any non-negative result, this proceeds only when Poll
	// returns exactly zero.
	if ( mInteraction != null && mInteraction.Poll () == 0 )
	{
		if ( EventItemsEnabled )
		{
			while ( PopEvent ( out Guid eventID ) )
			{
				Guid mappedID = MapEventID ( eventID );
				if ( PrvEventItems.ContainsKey ( mappedID ) )
				{
					MediaInputDeviceEventItem evt = PrvEventItems [mappedID];

					if ( TryGetEventValue ( eventID, out int value ) )
					{
						evt.SetValue ( value );
						evt.OnChanged( EventArgs.Empty );
					}
				}
				
				if( EventArrived != null )
					OnEventArrived( new EventArrivedArgs(eventID, mappedID) );
			}
		}
	}
}

private void PoolAndStepFrame ()
{
	if ( mInteraction != null && MediaProperty != null )
	{
		double t0 = melveLia.pSystemClr.Performence.PerformanceTime ();
		// Elapsed time is clamped to 0..0.25 s, so a stalled timer or the first tick after a long
		// pause moves at most a quarter second's worth of frames.
		double deltaT = Math.Min ( 0.25, Math.Max ( 0, t0 - LastPoolAndStepFrameTime ) );
		if ( mInteraction.Poll () >= 0 )
		{
			// While skipping, the time stamp still advances so the first real step sees a short
			// interval rather than the time since Start.
			if ( IgnorePollCounter > 0 )
			{
				IgnorePollCounter--;
				LastPoolAndStepFrameTime = t0;
				return ;
			}
			
			double interactionValue = GetInteractionValue ();
			// While media plays and the pedal speed changed by less than 0.05, no frames are
			// added, leaving playback in charge of the time code.
			if ( MediaProperty.Playing && (Math.Abs (LastSpeed - interactionValue) < 0.05) )
				deltaT = 0.0;

			// Speed times seconds times 100 gives frames. Example: speed 0.354 over 0.05 s adds
			// 1.77, so one frame is stepped and 0.77 is kept.
			FrameStepFrac += ( float ) ( interactionValue * deltaT * 100 );
			
			MarkerType	clipMark	= TimecursorAtMark;

			// Floor also handles reverse motion: an accumulator of -0.3 gives cnt -1 and leaves
			// 0.7.
			int cnt = ( int ) Math.Floor ( FrameStepFrac );
			if ( cnt != 0 )
			{
				FrameStepFrac -= cnt;

				if ( !MediaProperty.Online )
					clipMark	= interactionValue < 0 ? MarkerType.Start : MarkerType.End;
				else
				{
					TimeCode timeCode = MediaProperty.MediaTimeCode;
					timeCode = MediaProperty.SuccTimeCode (timeCode, cnt );
					if ( RespectWorkarea )
						timeCode = MediaProperty.WorkareaClipTimeCode (timeCode);
					else
						timeCode = MediaProperty.ClipTimeCode (timeCode);
					// If clipping left the time code where it was, the cursor sits at a boundary:
					// Start when stepping backward, End when stepping forward; any movement clears
					// the mark.
					clipMark	= MediaProperty.MediaTimeCode != timeCode ? MarkerType.None : cnt < 0 ? MarkerType.Start : MarkerType.End;
					
					MediaProperty.MediaTimeCode = timeCode;
				}
			}

			// Speed changes are reported at most every 0.1 s, while a change of mark is reported
			// at once.
			if ( (LastSendSpeed != interactionValue && (t0 - LastChangeEventTime) >= 0.1) || TimecursorAtMark != clipMark )
			{
				mTimecursorAtMark	= clipMark;
				LastChangeEventTime = t0;
				LastSendSpeed = interactionValue;
				OnValueChanged ( EventArgs.Empty );
			}
			
			LastPoolAndStepFrameTime	= t0;
			LastSpeed					= interactionValue;
		}
	}
}

/// <summary>
/// Queries the available devices for a given device type and rebuilds the device item cache.
/// </summary>
private void BuildDeviceItems ()
{
	try
	{
		Devices.Clear ();
		using ( ValueSet vs = GetAvailableDevicesVS () )
			if ( vs != null )
			{
				foreach ( Guid key in vs.GetKeys () )
				{
					CommonItem item = new CommonItem ( vs.GetValueSet ( key ).GetString ( Medulla.ValueKey_Name ), key, null );
					Devices.Add ( item );
				}
			}
	}
	catch ( Exception e )
	{
		Medulla.DebugException ( e );
	}
}

/// <summary>
/// Pin 0 reads the left pedal, pin 1 the wipe axis (disabled by default) and pin 2 the right pedal;
/// the registry load relies on this pin order.
/// </summary>
private void ResetInputConfig ()
{
	mInputPin0Conf = InputPinConfig.Default;
	mInputPin1Conf = InputPinConfig.Default;
	mInputPin2Conf = InputPinConfig.Default;
		
	mInputPin0Conf.Type	= InputType.PedalLeft;
	mInputPin1Conf.Type	= InputType.PedalWipe;
	mInputPin2Conf.Type	= InputType.PedalRight;

	mInputPin1Conf.Enabled	= false;

	mInputPin0Conf.Speed	= 2.0;
	mInputPin1Conf.Speed	= 0.5;
	mInputPin2Conf.Speed	= 2.0;
}

#endregion
#region GetInteractionValue()

/// <summary>
/// Left and right pedals are scaled to 0..1 from their axis range and mapped; the left result is
/// negated so it steps backward. The wipe axis uses the device's own normalized value. Pins of type
/// None yield 0.
/// </summary>
public double GetInteractionValue ( MediaInputDeviceComponent.InputPinConfig conf )
{
	double		v = 0;
	switch (conf.Type)
	{
		case InputType.PedalLeft:
		{
			DeviceInteraction.TranslateValue value = mInteraction.TX;
			if ( !value.IsDisabled )
				v = -conf.MapValue ( (double) (value.Value - value.MinValue) / (value.MaxValue - value.MinValue) );
			break;
		}
		case InputType.PedalRight:
		{
			DeviceInteraction.TranslateValue value = mInteraction.TY;
			if ( !value.IsDisabled )
				v = conf.MapValue ( (double) (value.Value - value.MinValue) / (value.MaxValue - value.MinValue) );
			break;
		}
		case InputType.PedalWipe:
		{
			DeviceInteraction.TranslateValue value = mInteraction.TZ;
			if ( !value.IsDisabled )
				v = conf.MapValue ( value.Normalized );
			break;
		}
	}
	return v;
}

/// <summary>
/// Sums every enabled pin, so pressing both pedals partly cancels out. Example with defaults: left
/// fully pressed gives -2 and right at 0.5 gives 0.354, total -1.646.
/// </summary>
public double GetInteractionValue ()
{
	double		v = 0;
	if ( InputPin0Conf.Enabled )
		v += GetInteractionValue ( InputPin0Conf );
	if ( InputPin1Conf.Enabled )
		v += GetInteractionValue ( InputPin1Conf );
	if ( InputPin2Conf.Enabled )
		v += GetInteractionValue ( InputPin2Conf );

	if ( SuperSpeed ) v *= 4.0;
	
	return v;
}

/// <summary>
/// Adds the larger of the left and right pedal speeds to the wipe speed, floors at 1 and multiplies
/// by 4. With defaults: max(2, 2) = 2, so the result is 8.
/// </summary>
public double GetInteractionMaxValue ()
{
	double		v = 0;
	if ( InputPin0Conf.Enabled && InputPin0Conf.Enabled )
		v += Math.Max ( InputPin0Conf.Speed, InputPin2Conf.Speed );
	if ( InputPin1Conf.Enabled )
		v += InputPin1Conf.Speed;
	
	v = Math.Max ( 1.0, v );

	v *= 4.0;
	
	return v;
}
#endregion
#region PopEvent, GetEventValue

/// <summary>
/// Both helpers report false and give neutral out values when no interaction exists or the device
/// call returns a negative result.
/// </summary>
public bool PopEvent ( out Guid eventID )
{
	if ( mInteraction != null && mInteraction.PopEvent ( out eventID ) >= 0 )
		return true;
	eventID = Guid.Empty;
	return false;
}

public bool TryGetEventValue ( Guid eventID, out int value )
{
	if ( mInteraction != null && mInteraction.GetDataValue ( eventID, out value ) >= 0 )
		return true;
	value = 0;
	return false;
}
#endregion
#region RefeshDevices, AutoChooseDevice, Start, Stop, SavePersistentConfig
/// <summary>
/// Retrieves available devices of the current type as a ValueSet.
/// </summary>
public ValueSet GetAvailableDevicesVS()
{
    // The host only lives for the enumeration; the caller owns and must dispose the returned
    // ValueSet.
    using ( ComObject host = CreateDeviceHost( this.Type ) )
    {
        ValueSetObject vs	= new ValueSetObject( Medulla.GetHostDevices( host ) );
	    return vs;
    }
}

public void RefreshDevices ()
{
	BuildDeviceItems ();
}

public void Stop ()
{
	// The timer stops first so no tick can reach the device while it is being released.
	framePollTimer.Stop();

    mInteraction    = null;
	if ( mInputDevice != null )
	{
		mInputDevice.Dispose ();
		mInputDevice.Release ();
		mInputDevice = null;
	}
}

public bool Start ()
{
	// Does nothing while a device exists. A joystick also needs MainForm, whose window handle is
	// passed to device creation; MIDI passes a null handle when no form is set.
	if ( mInputDevice == null && DeviceID != Guid.Empty && ( Type == DeviceType.MIDI || MainForm != null ) )
	{
        mInputDevice = CreateDevice( Type, MainForm == null ? IntPtr.Zero : MainForm.Handle, DeviceID );
        mInteraction = CreateInteraction( Type, mInputDevice );
		if ( mInputDevice != null )
		{
			// Polling starts only when the device was created. ConfigChanged below is raised even
			// if creation failed, and the return value tells the caller which happened.
			IgnorePollCounter = 5;
			framePollTimer.Start();
		}
		OnConfigChanged ( EventArgs.Empty );
	}
	return mInputDevice != null;
}

/// <summary>
/// Order matters: the loaded device ID is checked against the enumerated devices before Start uses
/// it.
/// </summary>
public void AutoStart ()
{
	if ( Medulla.EnvReadable )
		LoadPersistentConfig ();
	AutoChooseDevice ();
	Start ();
}

public bool Restart ()
{
	this.Stop ();
	return this.Start ();
}

public void AutoChooseDevice ()
{
	// Only acts when the current ID is set but missing from Devices. It then prefers the constant
	// pedal ID and otherwise takes the first device, and with no devices the ID stays cleared.
	if ( DeviceID != Guid.Empty && !Devices.ContainsKey ( DeviceID ) )
	{
		DeviceID = Guid.Empty;

		if ( Devices.Count > 0 )
		{
			if ( Devices.ContainsKey ( DeviceID_CHProPedals ) )
				DeviceID = DeviceID_CHProPedals;
			else
				DeviceID = Devices [0].Key;
		}
	}
}

private	static readonly	string	RegistryRootPath	= "MediaInputDeviceComponent";
private	static readonly	string	RegistryPedalLeft	= "Left";
private	static readonly	string	RegistryPedalRight	= "Right";
private	static readonly	string	RegistryPedalWipe	= "Wipe";
private	static readonly	string	RegistryDeviceID	= "ID";
private	static readonly	string	RegistryMap			= "Map";

/// <summary>
/// Returns the registry path for the specified device type.
/// </summary>
private string RegistryPath(DeviceType type)
{
    // Yields the root name combined with "Joystick" or "MIDI", so each device type keeps separate
    // settings.
    string path = RegistryRootPath;
    switch (type)
    {
        case DeviceType.Joystick:
            path = System.IO.Path.Combine(path, "Joystick");
            break;
        case DeviceType.MIDI:
            path = System.IO.Path.Combine(path, "MIDI");
            break;
    }
    return path;
}

private void LoadPersistentConfig_Joystick ( RKey MasterKey )
{
	// A malformed ID string makes the Guid constructor throw, which LoadPersistentConfig catches,
	// leaving the pins unloaded.
	object	o = MasterKey.GetValue ( RegistryDeviceID, null ); if ( o != null ) DeviceID = new Guid ( (string) o );

	// CreateSubKey opens or creates each pedal key, so a first run reads empty keys and keeps the
	// reset defaults.
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalLeft ) )
		{
			InputPin0Conf = InputPinConfig.Load ( key2, InputPin0Conf );
		}
		
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalWipe ) )
		{
			InputPin1Conf = InputPinConfig.Load ( key2, InputPin1Conf );
		}
	
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalRight ) )
		{
			InputPin2Conf = InputPinConfig.Load ( key2, InputPin2Conf );
		}
}

private void SavePersistentConfig_Joystick ( RKey MasterKey )
{
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalLeft ) )
		{
			InputPin0Conf.Save ( key2 );
		}
		
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalWipe ) )
		{
			InputPin1Conf.Save ( key2 );
		}
	
	using ( RKey key2 = MasterKey.CreateSubKey ( RegistryPedalRight ) )
		{
			InputPin2Conf.Save ( key2 );
		}
		
	MasterKey.SetValue ( RegistryDeviceID, DeviceID.ToString () );
}

private void LoadPersistentConfig_MIDI ( RKey MasterKey )
{
	object	o = MasterKey.GetValue ( RegistryDeviceID, null );
	if ( o != null ) DeviceID = new Guid ( (string) o );

	
	// The map is cleared and refilled from value names (native IDs) and values (virtual IDs);
	// empty values are skipped.
	PrvEventMap.Clear ();
	using ( RKey key = MasterKey.CreateSubKey ( RegistryMap ) )
	{
		foreach ( string name in key.GetValueNames () )
		{
			string v = (string)key.GetValue ( name, null );
			if ( !string.IsNullOrEmpty( v ) )
			{
				PrvEventMap.Add ( new Guid ( name ), new Guid ( v ) );
			}
		}
	}
}

private void SavePersistentConfig_MIDI ( RKey MasterKey )
{
	MasterKey.SetValue ( RegistryDeviceID, DeviceID.ToString () );

	// Deleting the old subkey first keeps removed mappings from lingering in the registry.
	MasterKey.DeleteSubKey ( RegistryMap, false );
	using ( RKey key = MasterKey.CreateSubKey ( RegistryMap ) )
	{
		foreach ( Guid k in PrvEventMap.Keys )
		{
			key.SetValue ( k.ToString (), PrvEventMap [k].ToString () );
		}
	}
}

public void SavePersistentConfig()
{
	try
	{
#pragma warning disable CA1416
        // Failures are passed to Medulla.VerboseException and not rethrown, so saving never
        // interrupts the caller.
        using(RKey MasterKey = Application.UserAppDataRegistry.CreateSubKey(RegistryPath(Type)))
		{
			switch ( Type )
			{
				case DeviceType.Joystick :	SavePersistentConfig_Joystick ( MasterKey );	break;
				case DeviceType.MIDI :		SavePersistentConfig_MIDI ( MasterKey );	break;				
			}
		}
#pragma warning restore CA1416
	}
	catch (Exception ex)
	{
		Medulla.VerboseException(ex);
	}
}
#endregion
#region LoadPersistentConfig
public void LoadPersistentConfig()
{
	try
	{
		// Muting notification makes each pin and ID assignment below stay silent; one
		// ConfigChanged is raised directly after loading.
		DisableNotifyCount++;

		// Resetting first means values absent from the registry fall back to the defaults, not to
		// earlier settings.
		ResetInputConfig ( );

#pragma warning disable CA1416
        using(RKey MasterKey = Application.UserAppDataRegistry.CreateSubKey(RegistryPath(Type)))
		{
			switch ( Type )
			{
				case DeviceType.Joystick :	LoadPersistentConfig_Joystick ( MasterKey );	break;
				case DeviceType.MIDI :		LoadPersistentConfig_MIDI ( MasterKey );		break;
			}
			OnConfigChanged ( EventArgs.Empty );
		}	
#pragma warning restore CA1416
	}
	catch (Exception ex)
	{
		Medulla.VerboseException(ex);
	}
	finally
	{
		DisableNotifyCount--;
	}
}

#endregion
#region Main-Timer-Tick
private void FramePollTimer_Tick(object sender, EventArgs e)
{
	// Incrementing the counter inside also makes any nested tick, raised while handlers run,
	// return at once.
	if ( Initialized && DisableNotifyCount == 0 && Enabled )
	{
		try
		{
			DisableNotifyCount++;

			switch ( Type )
			{
				case DeviceType.Joystick :	PoolAndStepFrame ();	break;
				case DeviceType.MIDI :		PoolMidi ();			break;
			}
		}
		catch (Exception ex)
		{
			// Exceptions are logged and swallowed so the timer keeps ticking.
			Medulla.DebugException(ex);
		}
		finally
		{
			DisableNotifyCount--;
		}
	}
}
#endregion

#region Component Designer generated code
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;
	/// <summary>
	/// Ticks on the UI thread every 50 ms; Start and Stop control it.
	/// </summary>
	private System.Windows.Forms.Timer framePollTimer;

	/// <summary>
	/// Clean up any resources being used.
	/// </summary>
	protected override void Dispose( bool disposing )
	{
		// PrvDispose runs before the container disposes the timer, so the device is released with
		// the timer already stopped.
		if ( disposing )
		{
			PrvDispose ();
		}
		if( disposing && (components != null) )
		{
			components.Dispose();
		}
		base.Dispose( disposing );
	}

	#region Component Designer generated code

	/// <summary>
	/// Required method for Designer support - do not modify 
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new System.ComponentModel.Container();
        this.framePollTimer = new System.Windows.Forms.Timer(this.components);
		// 
		// framePollTimer
		// 
		this.framePollTimer.Interval = 50;
		this.framePollTimer.Tick += new System.EventHandler(this.FramePollTimer_Tick);
	}

	#endregion
#endregion
}
}
