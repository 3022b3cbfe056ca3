using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.FormControls;
using melveLia.MedullaClr.MediaClr.Krypton;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI
{
  /// <summary>
  /// The timeline of the layers of the clip shown: the track view with one track per layer (in
  /// layer order, a group's members under their head), the selected layers' keyframes with
  /// ShowKeyframes. Selecting, moving or trimming a track, and Delete, go to the inpainting
  /// service.
  /// </summary>
  public class VidInpLayerViewControl : TrackViewControl, ITimeRulerMetrics
  {
    private VidInpaintMediaServiceComponent mService;
    private bool mShowKeyframes;
    private bool mShowKeyframesEnabled;
    private Guid mShowFxParameterID;
    private int Rebuilding;

    public VidInpLayerViewControl()
    {
      TimeChanged += LayerView_TimeChanged;
      SelectedChanged += LayerView_SelectedChanged;
      Delete += ( s, e) => RemoveSelectedAndNotLockedLayers();
      KeyframeMoveable = false;
    }

    public event EventHandler ShowKeyframesEnabledChanged;
    public event EventHandler ShowFxParameterIDChanged;

    [Category( "Linking"), DefaultValue( null)]
    public VidInpaintMediaServiceComponent VidInpaintMediaService
    {
      get { return mService; }
      set
      {
        if( mService == value)
          return;
        if( mService != null)
          mService.LayerModified -= Service_Changed;
        mService = value;
        if( mService != null)
          mService.LayerModified += Service_Changed;
        RebuildTracks();
      }
    }

    [Category( "Linking"), DefaultValue( null)]
    public AppKeysComponent AppKeys { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public MediaTimeSliceService MediaTimeSliceService { get; set; }

    [Category( "Linking"), DefaultValue( null)]
    public VidImpRequestComponent VidImpRequest { get; set; }

    /// <summary>Groups show as a head track with their members under it.</summary>
    [DefaultValue( false)]
    public bool LayerGroupingSupported { get; set; }

    [DefaultValue( false)]
    public bool TimelineSupported { get; set; }

    /// <summary>
    /// Shows the selected layers' keyframes; they show only while the tracks are not compact
    /// (ShowKeyframesEnabled).
    /// </summary>
    [DefaultValue( false)]
    public bool ShowKeyframes
    {
      get { return mShowKeyframes; }
      set
      {
        if( mShowKeyframes == value)
          return;
        mShowKeyframes = value;
        RebuildTracks();
      }
    }

    [Browsable( false)]
    public bool ShowKeyframesEnabled
    {
      get { return mShowKeyframesEnabled; }
    }

    /// <summary>
    /// The effect parameter whose keyframes show (those that set it); Guid.Empty shows all.
    /// </summary>
    [Browsable( false)]
    public Guid ShowFxParameterID
    {
      get { return mShowFxParameterID; }
      set
      {
        if( mShowFxParameterID == value)
          return;
        mShowFxParameterID = value;
        RebuildTracks();
        ShowFxParameterIDChanged?.Invoke( this, EventArgs.Empty);
      }
    }

    public new bool ShowCompactTracks
    {
      get { return base.ShowCompactTracks; }
      set
      {
        base.ShowCompactTracks = value;
        RebuildTracks();
      }
    }

    /// <summary>The colour the tracks are drawn on (the control itself stays transparent).</summary>
    [DefaultValue( typeof( System.Drawing.Color), "Black")]
    public new System.Drawing.Color BackColor
    {
      get { return BackgroundColor; }
      set { BackgroundColor = value; }
    }

    /// <summary>Width in pixels of one time code text in the control's font.</summary>
    [Browsable( false)]
    public double TimeCodeTextDisplayWidth
    {
      get { return TextRenderer.MeasureText( "00:00:00:00", Font).Width; }
    }

    /// <summary>Scrolls the first selected layer's track into view.</summary>
    public void BringTrackInView()
    {
      if( mService == null)
        return;
      Guid[] selected = mService.FindSelectedLayers();
      if( selected.Length > 0)
        BringTrackInView( selected[0]);
    }

    /// <summary>
    /// Deletes the selected layers that are not locked; false when none was deleted.
    /// </summary>
    public bool RemoveSelectedAndNotLockedLayers()
    {
      return mService != null && mService.RemoveLayers( mService.FindSelectedLayers());
    }

    /// <summary>
    /// Deletes the keyframes after the time shown of the selected layers that are not locked.
    /// </summary>
    public bool RemoveKeyframesToEndAndNotLockedObjects()
    {
      return mService != null && mService.RemoveKeyframesToEnd( mService.FindSelectedLayers());
    }

    private void Service_Changed( object sender, EventArgs e)
    {
      RebuildTracks();
    }

    /// <summary>
    /// Puts one track per layer of the clip shown, and the keyframes that show.
    /// </summary>
    private void RebuildTracks()
    {
      if( Rebuilding > 0)
        return;
      Rebuilding++;
      try
      {
        bool enabled = !ShowCompactTracks;
        if( enabled != mShowKeyframesEnabled)
        {
          mShowKeyframesEnabled = enabled;
          ShowKeyframesEnabledChanged?.Invoke( this, EventArgs.Empty);
        }
        ClearTracks();
        ClearKeyframes();
        if( mService == null || !mService.Loaded)
          return;
        int track = -1;
        foreach( VidInpaintMediaServiceComponent.LayerTrack layer in mService.GetLayerTracks())
        {
          if( layer.IsMember && !LayerGroupingSupported)
            continue;
          ++track;
          AddTrack( track, layer.Start, layer.Duration, layer.LayerID, null, layer.IsGroup && LayerGroupingSupported, layer.IsMember);
          SetParamColorSelectGrayLocked( null, layer.LayerID, layer.AddMode, layer.Selected, !layer.Enabled, layer.Locked, layer.IsMember);
          SetKeyframeTimecodes( layer.LayerID, Array.ConvertAll( layer.KeyframeTimes, TimeCode.FromSeconds));
          if( mShowKeyframes && mShowKeyframesEnabled && layer.Selected)
            foreach( KeyValuePair<Guid, double> k in layer.Keyframes( mShowFxParameterID))
              CoreAddKeyframe( track, false, k.Value, k.Key);
        }
        UpdateLayoutMetric();
        InvalidateBackground();
      }
      finally
      {
        Rebuilding--;
      }
    }

    private void LayerView_SelectedChanged( object sender, SelectChangeEventArgs e)
    {
      if( mService == null || Rebuilding > 0 || e.Tracks.Count == 0)
        return;
      var select = new List<Guid>();
      var unselect = new List<Guid>();
      foreach( TrackInfo info in GetTrackInfos())
        if( e.Tracks.Contains( info.ID))
          ( info.Selected ? select : unselect).Add( info.ID);
      mService.SelectOnlyLayers( select.ToArray(), unselect.ToArray());
    }

    private void LayerView_TimeChanged( object sender, TimeEventArgs e)
    {
      if( mService == null || Rebuilding > 0)
        return;
      Rebuilding++;
      try
      {
        foreach( Guid id in e.Tracks)
        {
          TrackInfo info = GetTrackInfoFor( id);
          if( info != null)
            mService.SetLayerRange( id, info.StartTime, info.DurationTime);
        }
      }
      finally
      {
        Rebuilding--;
      }
    }
  }
}
