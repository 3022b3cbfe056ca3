using System;
using System.ComponentModel;
using melveLia.Medulla;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.pProject;

namespace melveLia.Medulla.SDK.Mercalli.MercalliServiceClr {
/// <summary>
/// Keeps the stabiliser units of the current project's clips, made on first request, and
/// hands the unit of the bin's caret clip to the media service.
/// </summary>
public class MercalliProjectServiceComponent : Component, ISupportInitialize {
	bool Initialized = true;
	IProjectManager mProjectManager;
	MediaBinComponent mMediaBinService;
	MercalliMediaServiceComponent mMercalliMediaService;

	public MercalliProjectServiceComponent ( ) {
	}
	public MercalliProjectServiceComponent ( IContainer container ) {
		container.Add ( this );
	}
	public void BeginInit ( ) {
		Initialized = false;
	}
	public void EndInit ( ) {
		Initialized = true;
		UpdateMediaServiceUnit ( );
	}
	protected override void Dispose ( bool disposing ) {
		if ( disposing ) {
			ProjectManager = null;
			MediaBinService = null;
			MercalliMediaService = null;
		}
		base.Dispose ( disposing );
	}

	[Category ( "Linking" )]
	public IProjectManager ProjectManager {
		get { return mProjectManager; }
		set {
			if ( mProjectManager != value ) {
				if ( mProjectManager != null ) {
					mProjectManager.CurrentProjectChanged -= OnChanged;
				}
				mProjectManager = value;
				if ( mProjectManager != null ) {
					mProjectManager.CurrentProjectChanged += OnChanged;
				}
				UpdateMediaServiceUnit ( );
			}
		}
	}

	[Category ( "Linking" )]
	public MediaBinComponent MediaBinService {
		get { return mMediaBinService; }
		set {
			if ( mMediaBinService != value ) {
				if ( mMediaBinService != null ) {
					mMediaBinService.CaretClipChanged -= OnChanged;
				}
				mMediaBinService = value;
				if ( mMediaBinService != null ) {
					mMediaBinService.CaretClipChanged += OnChanged;
				}
				UpdateMediaServiceUnit ( );
			}
		}
	}

	[Category ( "Linking" )]
	public MercalliMediaServiceComponent MercalliMediaService {
		get { return mMercalliMediaService; }
		set {
			if ( mMercalliMediaService != value ) {
				mMercalliMediaService = value;
				UpdateMediaServiceUnit ( );
			}
		}
	}

	void OnChanged ( object sender, EventArgs e ) {
		UpdateMediaServiceUnit ( );
	}

	void UpdateMediaServiceUnit ( ) {
		if ( Initialized && !DesignMode && mMercalliMediaService != null ) {
			MediaClip clip = mMediaBinService == null ? null : mMediaBinService.CaretClip;
			mMercalliMediaService.SetMercalliUnit ( clip == null ? null : MercalliUnitFor ( clip ) as ComObject );
		}
	}

	/// <summary>
	/// The clip's unit in the current project; a clip without one gets a new unit from the
	/// media service. Null without a project that keeps stabiliser units.
	/// </summary>
	public Object MercalliUnitFor ( MediaClip clip ) {
		IProject project = mProjectManager == null ? null : mProjectManager.CurrentProject;
		IMercalliProjectExt ext = project == null ? null : project.GetObject ( typeof ( IMercalliProjectExt ) ) as IMercalliProjectExt;
		if ( ext == null ) {
			return null;
		}
		Object unit = ext.GetMercalliUnitFor ( clip );
		if ( unit == null && mMercalliMediaService != null ) {
			unit = mMercalliMediaService.NewMercalliUnit ( );
			ext.SetMercalliUnitFor ( clip, unit );
		}
		return unit;
	}

	/// <summary>
	/// The clip's unit stabilises and has not yet analysed the range of the mode.
	/// </summary>
	public bool AnalysisRequired ( MediaClip clip, MercalliAnalyzeRangeMode mode ) {
		ComObject unit = MercalliUnitFor ( clip ) as ComObject;
		return unit != null && AnalysisRequired ( SdkUnitStandIn.From ( unit.Pointer ), clip, mode );
	}

	internal static bool AnalysisRequired ( SdkUnitStandIn unit, MediaClip clip, MercalliAnalyzeRangeMode mode ) {
		double from, to, rate;
		return unit != null && unit.OperationEnabled && AnalyzeRange ( clip, mode, out from, out to, out rate ) && !unit.Analyzed ( from, to );
	}

	/// <summary>
	/// The seconds of the clip that an analysis in the mode covers: the whole media, or its cut
	/// range (a cut point not set stands for the media's start or end); false when the clip's
	/// media can't be read.
	/// </summary>
	internal static bool AnalyzeRange ( MediaClip clip, MercalliAnalyzeRangeMode mode, out double from, out double to, out double rate ) {
		VideoStreamInfo info = clip.VideoStreamInf;
		if ( info == null ) {
			using ( SuperMedia media = SuperMedia.FromPath ( clip.GetFullFileName ( ) ) ) {
				info = media == null ? null : media.VideoStreamInf;
			}
		}
		from = 0;
		to = info == null ? 0 : info.Duration.Time;
		rate = info == null ? 0 : info.FrameRate.Rate;
		if ( mode == MercalliAnalyzeRangeMode.CutRange ) {
			if ( !TimeCode.IsDisabledOrInvalid ( clip.CutInTimeCode ) ) {
				from = clip.CutInTimeCode.Time;
			}
			if ( !TimeCode.IsDisabledOrInvalid ( clip.CutOutTimeCode ) ) {
				to = clip.CutOutTimeCode.Time;
			}
		}
		return info != null && rate > 0;
	}
}
}
