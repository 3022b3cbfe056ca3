using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using melveLia.Medulla;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
/// <summary>
/// The stabiliser of the media service: the unit of the current clip, whether the stabiliser
/// is on, and whether the clip must be analysed before it can be shown or exported stabilised.
/// </summary>
public class MercalliMediaServiceComponent : Component, ISupportInitialize {
	/// <summary>
	/// The id under which the stabiliser settings are part of an export's identity.
	/// </summary>
	public static readonly Guid ExportIdentityID = new Guid ( "0b7c5e2a-3d41-4f8e-a6c9-71e2d4f5b803" );

	bool Initialized = true;
	ComObject mMercalliUnit;
	MediaServiceComponent mMediaService;
	MediaPropertyComponent mMediaProperty;
	bool mProcessingEnabled;
	bool mProcessingRenderEnabled;
	bool mAnalysisRequired;
	bool mAnalyzing;
	bool mOperationEnabled;
	bool mRollingShutterCompenstationEnabled;

	public string ProgressiveText = "Progressive";
	public string TopFieldFirstText = "Top Field First";
	public string BottomFieldFirstText = "Bottom Field First";
	public string FpsUnitText = "f/s";
	public string SecondUnitText = "sec.";

	public MercalliMediaServiceComponent ( ) {
	}
	public MercalliMediaServiceComponent ( IContainer container ) {
		container.Add ( this );
	}

	public event EventHandler MercalliUnitChanged;
	public event EventHandler OperationEnabledChanged;
	public event EventHandler RollingShutterCompenstationEnabledChanged;
	public event EventHandler ProcessingEnabledChanged;
	public event EventHandler ProcessingRenderEnabledChanged;
	public event EventHandler AnalysisRequiredChanged;
	public event EventHandler AnalyzingChanged;

	public void BeginInit ( ) {
		Initialized = false;
	}
	public void EndInit ( ) {
		Initialized = true;
		UpdateProperties ( );
	}
	protected override void Dispose ( bool disposing ) {
		if ( disposing ) {
			MediaService = null;
			MediaProperty = null;
			mMercalliUnit = null;
		}
		base.Dispose ( disposing );
	}

	void Raise ( EventHandler handler ) {
		if ( handler != null && Initialized && !DesignMode ) {
			handler ( this, EventArgs.Empty );
		}
	}

	[DefaultValue ( MercalliAnalyzeRangeMode.MediaRange )]
	public MercalliAnalyzeRangeMode AnalyzeRangeMode { get; set; }

	/// <summary>
	/// Whether a new unit stabilises.
	/// </summary>
	[DefaultValue ( false )]
	public bool DefaultOperationEnabled { get; set; }

	/// <summary>
	/// Whether a new unit compensates the rolling shutter (Inherit: it doesn't).
	/// </summary>
	[DefaultValue ( InheritBool.Inherit )]
	public InheritBool DefaultRollingShutterCompenstationEnabled { get; set; }

	[Category ( "Linking" )]
	[DefaultValue ( typeof ( MediaExportBinServiceComponent ), "null" )]
	public MediaExportBinServiceComponent ExportBinService { get; set; }

	[Category ( "Linking" )]
	[DefaultValue ( typeof ( MediaPlaybackComponent ), "null" )]
	public MediaPlaybackComponent MediaPlayback { get; set; }

	[Category ( "Linking" )]
	[DefaultValue ( typeof ( MediaServiceComponent ), "null" )]
	public MediaServiceComponent MediaService {
		get { return mMediaService; }
		set {
			if ( mMediaService != value ) {
				if ( mMediaService != null ) {
					mMediaService.MediaChanged -= OnMediaChanged;
				}
				mMediaService = value;
				if ( mMediaService != null ) {
					mMediaService.MediaChanged += OnMediaChanged;
				}
				UpdateProperties ( );
			}
		}
	}

	[Category ( "Linking" )]
	[DefaultValue ( typeof ( MediaPropertyComponent ), "null" )]
	public MediaPropertyComponent MediaProperty {
		get { return mMediaProperty; }
		set {
			if ( mMediaProperty != value ) {
				if ( mMediaProperty != null ) {
					mMediaProperty.MediaRangeChanged -= OnMediaChanged;
				}
				mMediaProperty = value;
				if ( mMediaProperty != null ) {
					mMediaProperty.MediaRangeChanged += OnMediaChanged;
				}
			}
		}
	}

	void OnMediaChanged ( object sender, EventArgs e ) {
		UpdateProperties ( );
	}

	public Image SourceDecoImage { get; set; }
	public Image TargetDecoImage { get; set; }

	/// <summary>
	/// The unit of the current clip (set by the project service).
	/// </summary>
	[Browsable ( false )]
	public ComObject MercalliUnit {
		get { return mMercalliUnit; }
	}

	public void SetMercalliUnit ( ComObject unit ) {
		if ( mMercalliUnit != unit ) {
			mMercalliUnit = unit;
			Raise ( MercalliUnitChanged );
			UpdateProperties ( );
		}
	}

	/// <summary>
	/// A new engine unit with the defaults.
	/// </summary>
	public unsafe ComObject NewMercalliUnit ( ) {
		IUnknown * p = SdkUnitStandIn.Create ( );
		ComObject unit = new ComObject ( p );
		NativeObject.Release ( p );
		SdkUnitStandIn u = SdkUnitStandIn.From ( unit.Pointer );
		u.OperationEnabled = DefaultOperationEnabled;
		u.RollingShutterCompensation = DefaultRollingShutterCompenstationEnabled == InheritBool.True;
		return unit;
	}

	SdkUnitStandIn Unit {
		get { return mMercalliUnit == null ? null : SdkUnitStandIn.From ( mMercalliUnit.Pointer ); }
	}

	/// <summary>
	/// The clip shown: the caret clip of the export's source bin.
	/// </summary>
	MediaClip CurrentClip {
		get { return ExportBinService == null || ExportBinService.SourceMediaBin == null ? null : ExportBinService.SourceMediaBin.CaretClip; }
	}

	[Browsable ( false )]
	public bool OperationEnabled {
		get { return mOperationEnabled; }
	}
	[Browsable ( false )]
	public bool RollingShutterCompenstationEnabled {
		get { return mRollingShutterCompenstationEnabled; }
	}
	/// <summary>
	/// A media is open and its clip has a unit.
	/// </summary>
	[Browsable ( false )]
	public bool ProcessingEnabled {
		get { return mProcessingEnabled; }
	}
	/// <summary>
	/// Frames can be shown stabilised: processing is possible and no analysis is missing.
	/// </summary>
	[Browsable ( false )]
	public bool ProcessingRenderEnabled {
		get { return mProcessingRenderEnabled; }
	}
	/// <summary>
	/// The stabiliser is on and its unit has not analysed the range of AnalyzeRangeMode.
	/// </summary>
	[Browsable ( false )]
	public bool AnalysisRequired {
		get { return mAnalysisRequired; }
	}
	/// <summary>
	/// An analysis of the clip runs; its runner sets it.
	/// </summary>
	[Browsable ( false )]
	public bool Analyzing {
		get { return mAnalyzing; }
		set { Set ( ref mAnalyzing, value, AnalyzingChanged ); }
	}

	public void SetOperationEnabled ( bool value ) {
		if ( Unit != null ) {
			Unit.OperationEnabled = value;
		}
		UpdateProperties ( );
	}
	public void SetRollingShutterCompenstationEnabled ( bool value ) {
		if ( Unit != null ) {
			Unit.RollingShutterCompensation = value;
		}
		UpdateProperties ( );
	}

	public void Refresh ( ) {
		UpdateProperties ( );
	}

	/// <summary>
	/// The export of the clip depends on the unit's switch and rolling shutter setting; no
	/// unit stabilises nothing.
	/// </summary>
	public void UpdateExportClipIdentity ( MediaClip clip, Object unit ) {
		if ( clip == null ) {
			throw new NullReferenceException ( "clip" );
		}
		ComObject com = unit as ComObject;
		SdkUnitStandIn u = com == null ? null : SdkUnitStandIn.From ( com.Pointer );
		string identity = u == null || !u.OperationEnabled ? "off" : ( u.RollingShutterCompensation ? "on;rs" : "on" );
		if ( ExportBinService != null ) {
			ExportBinService.SetExportIdentity ( ExportIdentityID, Encoding.UTF8.GetBytes ( identity ), "Mercalli" );
		}
	}

	void UpdateProperties ( ) {
		SdkUnitStandIn u = Unit;
		MediaClip clip = CurrentClip;
		bool processing = u != null && mMediaService != null && mMediaService.Media != null;
		bool operation = u != null && u.OperationEnabled;
		bool analysis = processing && operation && clip != null && MercalliProjectServiceComponent.AnalysisRequired ( u, clip, AnalyzeRangeMode );
		Set ( ref mOperationEnabled, operation, OperationEnabledChanged );
		Set ( ref mRollingShutterCompenstationEnabled, u != null && u.RollingShutterCompensation, RollingShutterCompenstationEnabledChanged );
		Set ( ref mProcessingEnabled, processing, ProcessingEnabledChanged );
		Set ( ref mAnalysisRequired, analysis, AnalysisRequiredChanged );
		Set ( ref mProcessingRenderEnabled, processing && !analysis, ProcessingRenderEnabledChanged );
	}
	void Set ( ref bool field, bool value, EventHandler changed ) {
		if ( field != value ) {
			field = value;
			Raise ( changed );
		}
	}
}
}
