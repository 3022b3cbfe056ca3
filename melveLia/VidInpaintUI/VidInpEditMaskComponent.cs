/*
 * Keeps a shape-editing overlay on a frame view in step with the video-inpainting media service,
 * and writes the user's edits back to it. Each layer visible at the current media time is shown as
 * a gadget carrying the layer's shapes, color and interpolated orientation. New shapes, gadget
 * moves, selection changes, deletions and tracking or teach-in commands from the overlay become
 * service calls, several of them inside a transaction. Most service and media notifications only
 * set dirty flags; an Application.Idle handler then rebuilds the gadgets once, using modification
 * counters and cached layer descriptions to skip work that isn't needed. Optional MIDI event items
 * scale, rotate or change the mosaic block size of the edited object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;

using melveLia.MedullaClr;

using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using melveLia.MedullaClr.MediaClr.FormControls;

using melveLia.VidInpaintServive;

using GadgetBase = melveLia.VidInpaintUI.PaintFrameViewShapesComponent.GadgetBase;
using RecordFeatureShapeBob = melveLia.VidInpaintUI.PaintFrameViewShapesComponent.RecordFeatureShapeBob;

namespace melveLia.VidInpaintUI
{
  using Medulla = melveLia.MedullaClr.Medulla;

  public partial class VidInpEditMaskComponent : Component, ISupportInitialize
  {
  
    /// <summary>
    /// False between BeginInit and EndInit; handlers and config setters check it so nothing reacts
    /// while designer code is still assigning properties. It starts true so an instance used
    /// without ISupportInitialize responds at once.
    /// </summary>
    private bool Initialized = true;
    /// <summary>
    /// Media time at the last gadget rebuild. It starts as TimeCode.Disabled, so the first
    /// comparison with a media time that differs from it counts as a time change.
    /// </summary>
    private TimeCode LastTimeCode = TimeCode.Disabled;
    /// <summary>
    /// Gadget whose tracking feature points are currently drawn as extra bobs. While it is
    /// non-null, PaintFrameViewShapes_GadgetSelectionChanged does not push the selection to the
    /// service.
    /// </summary>
    private GadgetBase TrackingGadget = null;
    
    /// <summary>
    /// Service counter values seen at the last gadget rebuild; a current counter that differs from
    /// its stored value marks a change.
    /// </summary>
    private uint LastLayerModifyCount = 0;
    private uint LastMaskModifyCount = 0;
    /// <summary>
    /// Nesting depth of UpdateGadgets. While it is above zero, selection changes from the overlay
    /// are not written back, so selection applied from layer descriptions is not echoed to the
    /// service.
    /// </summary>
    private int InnerUpdateLayerCount = 0;

    /// <summary>
    /// Set by the Async_* methods and consumed by the Sync_* methods on idle. A force request stays
    /// set until the next update clears it, even if later requests pass false.
    /// </summary>
    private bool NeedUpdateGadgetsForce = false;
    private bool NeedUpdateGadgets = false;
    
    private bool NeedUpdateTrackingFrameInfosForce = false;
    private bool NeedUpdateTrackingFrameInfos = false;

    /// <summary>
    /// Last layer descriptions seen, keyed by layer ID; UpdateLayerDscStore compares against it to
    /// find layers that changed, appeared or vanished.
    /// </summary>
    private readonly Dictionary<Guid, LayerDesciption> LayerDscStore = new Dictionary<Guid, LayerDesciption>();
    
    /// <summary>
    /// Fixed identifiers under which SetupMIDI creates event items on the input device; each one is
    /// tied to one Changed handler.
    /// </summary>
    private static readonly Guid MIDI_Rotation_ID = new Guid("9B9BADA1-ACB2-4e38-A81D-BEB26E84D13E");
    private static readonly Guid MIDI_Scale_ID = new Guid("3026BA8B-92AD-4a8a-A121-97102EAF5E11");
    
    private static readonly Guid MIDI_ScaleHrz_ID = new Guid("EA95B0F8-070C-4fdb-83BB-257E27DD8F70");
    private static readonly Guid MIDI_ScaleVrt_ID = new Guid("11000D37-A5CB-47e7-9F9A-E8473D705C91");
	
    private static readonly Guid MIDI_Mosaic_ID = new Guid("C5823104-FF27-4222-A412-EC8BBE508C79");
    
	
    /// <summary>
    /// Event items created by SetupMIDI; they are null when no device is linked and after
    /// CleanupMIDI.
    /// </summary>
    private MediaInputDeviceEventItem MidiRotation = null;
    private MediaInputDeviceEventItem MidiScale = null;
    
    private MediaInputDeviceEventItem MidiScaleHrz = null;
    private MediaInputDeviceEventItem MidiScaleVrt = null;
    
    private MediaInputDeviceEventItem MidiMosaic = null;

    /// <summary>
    /// Backing fields for the Linking properties; the setters also move event subscriptions and
    /// forward values to the overlay.
    /// </summary>
    private FrameViewControl mFrameView = null;
    private VidInpaintMediaServiceComponent mVidInpaintMediaService = null;
    private MediaPropertyComponent mMediaProperty = null;
    private MediaPropertyComponent mMediaRenderTimeProperty = null;
    private MediaPlaybackComponent mPlaybackService = null;
    private MediaInputDeviceComponent mMidiInputDevice = null;

    /// <summary>
    /// Initial values match the DefaultValue attributes on the Config properties, so designer
    /// serialization leaves them out.
    /// </summary>
    private bool mOnlySelectedLayerVisible = true;
    private bool mDeleteLayerByGadget = false;
    private bool mOnlyOneShapePerLayer = true;
    private bool mAlwaysShowGadget = true;
    private bool mShowRecordFeaturePoints = true;

    /// <summary>
    /// Stored in each gadget's Tag to tie it to its layer; code below casts every gadget's Tag to
    /// this type, so AddGadgetLayer is where gadgets get it.
    /// </summary>
    private class LayerGadget
    {
      public Guid LayerID;

      public LayerGadget(Guid layerID)
      {
        LayerID = layerID;
      }
    }

    /// <summary>
    /// InitializeComponent must run first because it creates paintFrameViewShapes, to which most
    /// properties forward.
    /// </summary>
    public VidInpEditMaskComponent()
    {
      InitializeComponent();
      PrvInit();
    }

    public VidInpEditMaskComponent(IContainer container)
    {
      // Registering with the container lets the container dispose this component with the rest of
      // the form.
      container.Add(this);

      InitializeComponent();
      PrvInit();
    }

    private void PrvInit()
    {            
    }

    /// <summary>
    /// Application.Idle is a static event, so the handler has to be removed or the application
    /// keeps this component alive and App_Idle keeps running. Assigning null to the linking
    /// properties runs their setters, which detach this component's handlers from the service and
    /// the media property.
    /// </summary>
    private void PrvDispose()
    {
      System.Windows.Forms.Application.Idle -= new EventHandler(App_Idle);
      CleanupMIDI();

      // Dropping the event delegates releases the subscribers held by this component.
      EditModeChanged = null;
      DotSizeChanged = null;
      ConfigChanged = null;
      TapedChanged = null;

      FrameView = null;
      VidInpaintMediaService = null;
      PlaybackService = null;
      MediaProperty = null;
      MediaRenderTimeProperty = null;
      MediaBin = null;
      MidiInputDevice = null;
    }
    
    void ISupportInitialize.BeginInit()
    {
      // Blocks reactions until EndInit; see the Initialized field.
      Initialized = false;
    }

    void ISupportInitialize.EndInit()
    {
      Initialized = true;

      // The setup is skipped only when both DesignMode and Medulla.IsInDesigner are true.
      if ( DesignMode == false || Medulla.IsInDesigner == false )
      {
        UpdateShapeDisplayMode();
        UpdateTeachInMethod();
        
        // Done here because the MidiInputDevice setter does not create items while Initialized is
        // false.
        SetupMIDI();
        System.Windows.Forms.Application.Idle += new EventHandler(App_Idle);
      }
    }

    public event EventHandler EditModeChanged;
    public event EventHandler DotSizeChanged;
    public event EventHandler ConfigChanged;
    public event EventHandler TapedChanged;
    
    /// <summary>
    /// Each On* method raises its event only when at least one handler is attached.
    /// </summary>
    public void OnDotSizeChanged(EventArgs e)
    {
      if(DotSizeChanged != null) DotSizeChanged(this, e);
    }

    public void OnEditModeChanged(EventArgs e)
    {
      if(EditModeChanged != null) EditModeChanged(this, e);
    }

    public void OnConfigChanged(EventArgs e)
    {
      if(ConfigChanged != null) ConfigChanged(this, e);
    }
    
    public void OnTapedChanged(EventArgs e)
    {
      if(TapedChanged != null) TapedChanged(this, e);
    }

    #region Linking Property

    [Category("Linking")]
    public FrameViewControl FrameView
    {
      get
      {
        return mFrameView;
	  }

      set
      {
        // Forwarded only on change, so setting the same view again does not re-link the overlay.
        if ( mFrameView != value )
        {
          mFrameView = value;
          paintFrameViewShapes.FrameView = value;
        }
      }
    }
        
    [Category("Linking")]
    public VidInpaintMediaServiceComponent VidInpaintMediaService
    {
      get
      {
        return mVidInpaintMediaService;
      }

      set
      {
        if ( mVidInpaintMediaService != value )
        {
          // Handlers are removed from the old service before the field changes, so the old service
          // no longer calls into this component; new handlers are attached only outside the
          // designer, while the overlay receives the service in every case.
          if ( mVidInpaintMediaService != null )
          {
            mVidInpaintMediaService.MaskModified -= new EventHandler(VidInpaintMediaService_MaskModified);
            mVidInpaintMediaService.LayerModified -= new EventHandler(VidInpaintMediaService_LayerModified);
            
            mVidInpaintMediaService.DisplayModeChanged -= new EventHandler(VidInpaintMediaService_DisplayModeChanged);
            mVidInpaintMediaService.TrackingStateChanged -= new EventHandler(VidInpaintMediaService_TrackingStateChanged);
            mVidInpaintMediaService.TrackingFrameChanged -= new EventHandler(VidInpaintMediaService_TrackingFrameChanged);
            
            mVidInpaintMediaService.ObjectDetectionStateChanged -= new EventHandler(VidInpaintMediaService_ObjectDetectionStateChanged);
            mVidInpaintMediaService.ObjectDetectionFrameChanged -= new EventHandler(VidInpaintMediaService_ObjectDetectionFrameChanged);
            
            mVidInpaintMediaService.OrientationRecordingChanged -= new EventHandler(VidInpaintMediaService_OrientationRecordingChanged);
          }

          mVidInpaintMediaService = value;
          paintFrameViewShapes.VidInpaintMediaService = value;
          
          if ( mVidInpaintMediaService != null && Medulla.IsInDesigner == false )
          {
            mVidInpaintMediaService.MaskModified += new EventHandler(VidInpaintMediaService_MaskModified);
            mVidInpaintMediaService.LayerModified += new EventHandler(VidInpaintMediaService_LayerModified);
            
            mVidInpaintMediaService.DisplayModeChanged += new EventHandler(VidInpaintMediaService_DisplayModeChanged);
            mVidInpaintMediaService.TrackingStateChanged += new EventHandler(VidInpaintMediaService_TrackingStateChanged);
            mVidInpaintMediaService.TrackingFrameChanged += new EventHandler(VidInpaintMediaService_TrackingFrameChanged);
            
            mVidInpaintMediaService.ObjectDetectionStateChanged += new EventHandler(VidInpaintMediaService_ObjectDetectionStateChanged);
            mVidInpaintMediaService.ObjectDetectionFrameChanged += new EventHandler(VidInpaintMediaService_ObjectDetectionFrameChanged);
            
            mVidInpaintMediaService.OrientationRecordingChanged += new EventHandler(VidInpaintMediaService_OrientationRecordingChanged);
          }
        }
      }
    }

    private void VidInpaintMediaService_TrackingFrameChanged(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // Runs the update directly instead of through the idle flags, so the feature points follow
        // each tracked frame.
        UpdateTrackingFrameInfos(true);
      }
    }

    private void VidInpaintMediaService_TrackingStateChanged(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // Recomputes whether the overlay records orientation; see UpdateGadgetRecordMode.
        UpdateGadgetRecordMode();
      }      
    }

    private void VidInpaintMediaService_LayerModified(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
		    // Only marks the gadgets dirty; the idle rebuild compares counters, so a burst of
		    // notifications costs one update.
		    Async_UpdateGadgets(false);
      }
    }

    private void VidInpaintMediaService_DisplayModeChanged(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // The gadget display rule depends on the service display mode, and the view mode depends
        // on what the gadgets show.
        UpdateShapeDisplayMode();
        UpdateViewMode();
      }
    }

    private void VidInpaintMediaService_MaskModified(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
		    Async_UpdateGadgets(false);
      }
    }

    private void VidInpaintMediaService_ObjectDetectionFrameChanged(object sender, EventArgs e)
    {
      // Frame results are applied only while detection is active, so a late frame after
      // deactivation does not bring objects back.
      if ( Initialized == true && DesignMode == false && VidInpaintMediaService.ObjectDetectionActivated == true )
      {
        UpdateDetectionFrameInfo();
      }      
    }

    private void VidInpaintMediaService_ObjectDetectionStateChanged(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // Turning detection on switches the overlay to detection editing; turning it off returns
        // to gadget editing only if the overlay is still in detection mode, so another mode the
        // user picked stays.
        if ( VidInpaintMediaService.ObjectDetectionActivated == true )
        {
          EditMode = PaintFrameViewShapesComponent.EditModeType.Detection;
        }
        else
        {
          if ( EditMode == PaintFrameViewShapesComponent.EditModeType.Detection )
          {
            EditMode = PaintFrameViewShapesComponent.EditModeType.Gadget;
          }
        }
      }      
    }

    private void VidInpaintMediaService_OrientationRecordingChanged(object sender, EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // While the service records orientation, the frame view's play thread is switched off;
        // FrameView must be linked when this event arrives.
        bool serviceModeOn = VidInpaintMediaService.IsOrientationRecording;
        FrameView.PlayThreadEnabled = !serviceModeOn;
      }
    }

    [Category("Linking")]
    public MediaPropertyComponent MediaProperty
    {
      get
      {
	      return mMediaProperty;
	    }

      set
      {
        if ( mMediaProperty != value )
        {          
          // Same pattern as the service setter: detach from the old property, forward the new one
          // to the overlay, then attach.
          if ( mMediaProperty != null )
          {
            mMediaProperty.MediaTimeChanged -= new EventHandler(MediaProperty_MediaTimeChanged);
            mMediaProperty.PlayingChanged -= new EventHandler(MediaProperty_PlayingChanged);
            mMediaProperty.MediaChanged -= new EventHandler(MediaProperty_MediaChanged);
          }

          mMediaProperty = value;
          paintFrameViewShapes.MediaProperty = value;
          
          if ( mMediaProperty != null )
          {
            mMediaProperty.MediaTimeChanged += new EventHandler(MediaProperty_MediaTimeChanged);
            mMediaProperty.PlayingChanged += new EventHandler(MediaProperty_PlayingChanged);
            mMediaProperty.MediaChanged += new EventHandler(MediaProperty_MediaChanged);
          }
        }
      }
	  }

    private void MediaProperty_MediaChanged(object sender, System.EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
        // New media means every cached counter and time refers to other content, so the rebuild is
        // forced.
        Async_UpdateGadgets(true);
      }
    }

    private void MediaProperty_PlayingChanged(object sender, System.EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
		    // When playback stops, a forced rebuild brings the gadgets exactly to the paused
		    // frame.
		    if (  MediaProperty.Playing == false )
        {
          Async_UpdateGadgets(true);
        }
      }      
    }

    private void MediaProperty_MediaTimeChanged(object sender, System.EventArgs e)
    {
      if ( Initialized == true && DesignMode == false )
      {
		Async_UpdateGadgets(false);

		// While paused, for example when stepping or scrubbing, the pending updates run right away
		// instead of waiting for idle; during playback they wait for App_Idle.
		if ( MediaProperty.Playing == false )
        {
          Async_UpdateTrackingFrameInfos(false);

          Sync_All();
        }
      }
    }
    
    [Category("Linking")]
    public MediaPropertyComponent MediaRenderTimeProperty
    {
      get
      {
	      return mMediaRenderTimeProperty;
	    }

      set
      {
        if ( mMediaRenderTimeProperty != value )
        {          
          mMediaRenderTimeProperty = value;
        }
      }
	}

    [Category("Linking")]
    [DefaultValue(typeof(MediaPlaybackComponent), "null")]
    public MediaPlaybackComponent PlaybackService
    {
      get
      {
	      return mPlaybackService;
	    }

      set
      {
        mPlaybackService = value;
        paintFrameViewShapes.PlaybackService = value;
      }
	}

    [Category("Linking")]
    [DefaultValue(typeof(MediaBinComponent), "null")]
    public MediaBinComponent MediaBin
    {
      get
      {
	      return paintFrameViewShapes.MediaBin;
	    }

      set
      {
        paintFrameViewShapes.MediaBin = value;
      }
	}

    [Category("Linking")]
    [DefaultValue(typeof(MediaInputDeviceComponent), "null" )]
    public MediaInputDeviceComponent MidiInputDevice
    {
      get
      {
        return mMidiInputDevice;
      }

      set
      {
        if ( mMidiInputDevice != value )
        {
          // CleanupMIDI removes items from whatever device the field holds, so it has to run
          // before the field is replaced.
          if ( Initialized == true )
          {
            CleanupMIDI();
          }

          mMidiInputDevice = value;

          // New items are created only once initialized and outside the designer; during designer
          // initialization EndInit does it.
          if ( Initialized == true && DesignMode == false && Medulla.IsInDesigner == false )
          {
            SetupMIDI();
          }
        }
      }
    }

    #endregion

    #region Other Property

    /// <summary>
    /// EditMode, DetectionObjects and DotSize are pass-throughs to the overlay; the overlay raises
    /// EditModeChanged and DotSizeChanged, which are forwarded below.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public PaintFrameViewShapesComponent.EditModeType EditMode
    {
      get
      {
        return paintFrameViewShapes.EditMode;
      }

      set
      {
        paintFrameViewShapes.EditMode = value;
      }
    }
	
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public PaintFrameViewShapesComponent.DetectionObjectCollection DetectionObjects
    {
      get
      {
        return paintFrameViewShapes.DetectionObjects;
      }
    }
    
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public float DotSize
    {
      get
      {
        return paintFrameViewShapes.DotSize;
      }

      set
      {
        paintFrameViewShapes.DotSize = value;
      }
    }
    
    /// <summary>
    /// Used by AddShapes as the depth of a layer's orientation when the service uses object depth
    /// and this value is above zero.
    /// </summary>
    [Browsable(false)]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public float ZeroParallaxDepth
    {
      get;
      set;
    }

    [Category("Config")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool OnlySelectedLayerVisible
    {
      get
      {
        return mOnlySelectedLayerVisible;
      }

      set
      {
        if ( mOnlySelectedLayerVisible != value )
        {
          mOnlySelectedLayerVisible = value;
          
          if ( Initialized == true )
          {
            // Moving the stored counter away from the service's value makes the next rebuild see a
            // layer change and query the visible layers again under the new rule.
            LastLayerModifyCount--;
            Async_UpdateGadgets(false);
            OnConfigChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [Category("Config")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "false")]
    public bool DeleteLayerByGadget
    {
      get
      {
        return mDeleteLayerByGadget;
      }

      set
      {
        // Read by PaintFrameViewShapes_DeleteGadget.
        mDeleteLayerByGadget = value;
      }
    }

    [Category("Config")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool OnlyOneShapePerLayer
    {
      get
      {
        return mOnlyOneShapePerLayer;
      }

      set
      {
        // Read by AddShape: when true, a layer that already has shapes is not reused and a new
        // layer is created.
        mOnlyOneShapePerLayer = value;
      }
    }

    [Category("Config")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool AlwaysShowGadget
    {
      get
      {
        return mAlwaysShowGadget;
      }

      set
      {
        if ( mAlwaysShowGadget != value )
        {
          mAlwaysShowGadget = value;

          if ( Initialized == true )
          {
            // The display rule depends on this flag; see UpdateShapeDisplayMode.
            UpdateShapeDisplayMode();
            OnConfigChanged(EventArgs.Empty);
          }
        }
      }
    }

    [Category("Config")]
    [Browsable(true)]
    [DefaultValue(typeof(bool), "true")]
    public bool ShowSolidGadget
    {
      get
      {
        return paintFrameViewShapes.ShowSolidShapes;
      }

      set
      {
        // The value lives only in the overlay; the setter adds the change check and the
        // ConfigChanged notification.
        if ( paintFrameViewShapes.ShowSolidShapes != value )
        {
          paintFrameViewShapes.ShowSolidShapes = value;

          if ( Initialized == true )
          {
            OnConfigChanged(EventArgs.Empty);
          }
        }
      }
    }
    
    [Browsable(false)]
    [DefaultValue(typeof(bool), "false")]
    public bool TeachInMode
    {
      get
      {
        return paintFrameViewShapes.TeachInMode;
      }

      set
      {
        // Ignored before initialization and when unchanged. MediaProperty must be linked: playback
        // is paused while the record mode and teach-in setting change, then the earlier playing
        // state is restored.
        if ( this.TeachInMode != value && Initialized == true )
        {
          bool playing = MediaProperty.Playing;
          paintFrameViewShapes.SetRMode(value == true ? PaintFrameViewShapesComponent.RecordModeType.TeachIn : PaintFrameViewShapesComponent.RecordModeType.Off );
          MediaProperty.Playing = false;

          UpdateTeachInMethod();

          MediaProperty.Playing = playing;
        
          OnConfigChanged(EventArgs.Empty);
        }
      }
    }
    
    [Browsable(false)]
    public bool Taped
    {
      get
      {
        // Read from the overlay; TapedChanged is raised when the overlay reports a change.
        return paintFrameViewShapes.TapedMode;
      }
    }
    
    [Browsable(false)]
    [DefaultValue(typeof(bool), "true")]
    [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
    public bool ShowRecordFeaturePoints
    {
      get
      {
        return mShowRecordFeaturePoints;
      }

      set
      {
        if ( mShowRecordFeaturePoints != value )
        {
          // Only the tracking feature points depend on this flag, so only they are refreshed.
          mShowRecordFeaturePoints = value;

          if ( Initialized == true )
          {
            Async_UpdateTrackingFrameInfos(false);
          }
        }
      }
    }

    [Browsable(false)]
    public bool AlwaysShowGadgetPossible
    {
      get
      {
        // True only when all visible layers are shown, not just the selected ones.
        return OnlySelectedLayerVisible == false;
      }
    }

    private TimeCode MediaTimeCode
    {
      get
      {
        // Throws if MediaProperty is not linked; callers reach it only from overlay events.
        return MediaProperty.MediaTimeCode;
      }
    }

    private bool Playing
    {
      get
      {
        // Unlike MediaTimeCode, this one is false when no media property is linked.
        return MediaProperty != null && MediaProperty.Playing == true;
      }
    }

    #endregion

    #region Midi Control

    /// <summary>
    /// Removes each item from the current device and nulls it, so a later SetupMIDI starts from
    /// empty fields; with no device linked it does nothing.
    /// </summary>
    private void CleanupMIDI()
    {
      if ( MidiInputDevice != null )
      {
        if ( MidiRotation != null )
        {
          MidiInputDevice.RemoveEventItem(MidiRotation);
          MidiRotation = null;
        }

        if ( MidiScale != null )
        {
          MidiInputDevice.RemoveEventItem(MidiScale);
          MidiScale = null;
        }

        if ( MidiScaleHrz != null )
        {
          MidiInputDevice.RemoveEventItem(MidiScaleHrz);
          MidiScaleHrz = null;
        }

        if ( MidiScaleVrt != null )
        {
          MidiInputDevice.RemoveEventItem(MidiScaleVrt);
          MidiScaleVrt = null;
        }

        if ( MidiMosaic != null )
        {
          MidiInputDevice.RemoveEventItem(MidiMosaic);
          MidiMosaic = null;
        }
      }
    }

    private void SetupMIDI()
    {
      if ( MidiInputDevice != null )
      {
        // Items are created and named first, then the Changed handlers are attached.
        MidiRotation = MidiInputDevice.CreateEventItem(MIDI_Rotation_ID);
        MidiScale = MidiInputDevice.CreateEventItem(MIDI_Scale_ID);

        MidiScaleHrz = MidiInputDevice.CreateEventItem(MIDI_ScaleHrz_ID);
        MidiScaleVrt = MidiInputDevice.CreateEventItem(MIDI_ScaleVrt_ID);
      
        MidiMosaic = MidiInputDevice.CreateEventItem(MIDI_Mosaic_ID);

        MidiRotation.Name = Localize.Title_ObjectRotation_1E5541B5545647D4935D2C070D3BBE84;
        MidiScale.Name = Localize.Title_ObjectScale_72B2ABB15F5A4D6E8E04D43EA91F0E66;

        MidiScaleHrz.Name = Localize.Title_ObjectHorizontalScale_9B84B36AA47B472B8C62773A70731795;
        MidiScaleVrt.Name = Localize.Title_ObjectVerticalScale_80FF47F9DE8246B0A2F121A38DCA8327;
        
        MidiMosaic.Name =  Localize.Title_MosaicBlockSize_A8C0AE7797B94AEBA0FBCA0892034649;

        MidiRotation.Changed += new EventHandler(MidiRotation_Changed);
        MidiScale.Changed += new EventHandler(MidiScale_Changed);

        MidiScaleHrz.Changed += new EventHandler(MidiScaleHrz_Changed);
        MidiScaleVrt.Changed += new EventHandler(MidiScaleVrt_Changed);
        
        MidiMosaic.Changed += new EventHandler(MidiMosaic_Changed);
      }
    }

    private void MidiMosaic_Changed(object sender, EventArgs e)
    {
      MediaInputDeviceEventItem sm = (MediaInputDeviceEventItem)sender;
      
      // The block size changes only while teach-in mode is on or the service is tracking; the raw
      // Delta is added as is.
      if (TeachInMode == true || this.mVidInpaintMediaService.TrackingActivated==true)
      {
        VidInpaintMediaService.AddPixelateBlockSize( sm.Delta );
      }
    }

    private void MidiScale_Changed(object sender, EventArgs e)
    {
      MediaInputDeviceEventItem sm = (MediaInputDeviceEventItem)sender;
      // The controller delta becomes a scale factor around 1 and is clamped to 0.5 through 2.0.
      // For example, Delta 10 gives 1.1, Delta -80 gives 0.2 and is raised to 0.5, and Delta 150
      // gives 2.5 and is lowered to 2.0. This handler scales both axes equally.
      float delta = (sm.Delta + 100.0f) / 100.0f;
      delta = Math.Max(0.5f, delta);
      delta = Math.Min(2.0f, delta);
      paintFrameViewShapes.ScaleObject(delta, delta);
    }

    private void MidiScaleHrz_Changed(object sender, EventArgs e)
    {
      MediaInputDeviceEventItem sm = (MediaInputDeviceEventItem)sender;
      float delta = (sm.Delta + 100.0f) / 100.0f;
      delta = Math.Max(0.5f, delta);
      delta = Math.Min(2.0f, delta);
      // Same factor as MidiScale_Changed, applied to the horizontal axis only.
      paintFrameViewShapes.ScaleObject(delta, 1.0f);
    }

    private void MidiScaleVrt_Changed(object sender, EventArgs e)
    {
      MediaInputDeviceEventItem sm = (MediaInputDeviceEventItem)sender;
      float delta = (sm.Delta + 100.0f) / 100.0f;
      delta = Math.Max(0.5f, delta);
      delta = Math.Min(2.0f, delta);
      // Same factor as MidiScale_Changed, applied to the vertical axis only.
      paintFrameViewShapes.ScaleObject(1.0f, delta);
    }

    private void MidiRotation_Changed(object sender, EventArgs e)
    {
      MediaInputDeviceEventItem sm = (MediaInputDeviceEventItem)sender;
      // Rotation is proportional to the delta with no clamping; Delta 4 gives 0.1.
      paintFrameViewShapes.RotateObject( sm.Delta * 0.025f );
    }

    #endregion


    #region Update Functions
    
    /// <summary>
    /// Picks the gadget color by priority: disabled or locked layers are Silver, then occlusion
    /// layers Orchid, then unselected members of a layer group Aqua when their group head is
    /// selected and SkyBlue otherwise; every other case is PaleGreen.
    /// </summary>
    private Color ShapeFillColor(LayerDesciption ld, LayerDesciption groupHeadLD)
    {
      Color SelectedLayerColor = Color.PaleGreen;

      if ( ld.Enabled == false || ld.Locked == true )
      {
        SelectedLayerColor = Color.Silver;
      }
      else if ( ld.MixMode == LayerMixModeType.Occlusion )
      {
        SelectedLayerColor = Color.Orchid;
      }
      else if ( ld.Selected == false && ld.LayerGroupID != Guid.Empty )
      {
        if ( groupHeadLD != null && groupHeadLD.Selected == true )
        {
          SelectedLayerColor = Color.Aqua;
        }
        else
        {
          SelectedLayerColor = Color.SkyBlue;
        }
      }
      
      return SelectedLayerColor;
    }

    private void UpdateGadgetRecordMode()
    {
      // Records while tracking is active, or in teach-in mode while the media plays.
      bool recordMode = VidInpaintMediaService.TrackingActivated;
                
      if ( TeachInMode == true && MediaProperty.Playing == true )
      {
        recordMode = true;
      }
      
      paintFrameViewShapes.SetActivateRecordMode(recordMode);

      Async_UpdateTrackingFrameInfos(false);
    }
    
    private void UpdateTrackingFrameInfos(bool force)
    {   
      // Flags are cleared first, so a request that arrives during this update is still honored on
      // the next idle.
      NeedUpdateTrackingFrameInfos     = false;
      NeedUpdateTrackingFrameInfosForce = false;

      if ( VidInpaintMediaService == null || MediaProperty == null )
      {
        return;
      }
      
      GadgetBase trackingGadget = paintFrameViewShapes.CaretGadget;
                
      // Feature points are shown only with a caret gadget, the ShowRecordFeaturePoints option on
      // and tracking active.
      bool showTrackingGadget = trackingGadget != null && ShowRecordFeaturePoints == true && VidInpaintMediaService.TrackingActivated == true;
            
      // Acts only on a transition between shown and hidden; on hiding, the bobs are cleared from
      // the gadget stored earlier, before the field is overwritten.
      if ( (TrackingGadget != null) != (showTrackingGadget == true) )
      {
        if ( showTrackingGadget == false )
        {
          HideTrackingFrameInfos();
        }

        TrackingGadget = showTrackingGadget == true ? trackingGadget : null;
      }
      
      if ( showTrackingGadget == true && trackingGadget != null )
      {
        RecordFeatureShapeBob bob = new RecordFeatureShapeBob( trackingGadget.Orientation );
        
        TrackingFrameInfo trackingFrameInfo = VidInpaintMediaService.GetCurrentTrackingFrameInfo( trackingGadget.Orientation );
      
        // Points are used only when the tracking info's time lies within 0.2 of the media time;
        // with media at 10.0 and info at 9.9 the difference 0.1 passes, while info at 9.7 leaves
        // GoodPoints unset and nothing is added.
        if ( Math.Abs( ( MediaProperty.MediaTimeCode - trackingFrameInfo.TC ).Time ) < 0.2 )
        {
          bob.GoodPoints = trackingFrameInfo.GoodFeaturePoints;
        }

        // Old bobs are removed each time so points from earlier frames don't pile up.
        paintFrameViewShapes.ClearExtraBobs(trackingGadget);

        if ( bob.GoodPoints != null )
        {  
          paintFrameViewShapes.AddExtraBob( trackingGadget, bob );
        }
      }
    }

    private void HideTrackingFrameInfos()
    {      
      if ( TrackingGadget != null)
      {
        paintFrameViewShapes.ClearExtraBobs(TrackingGadget);
      }
    }
    
    /// <summary>
    /// Makes the cache match the given layers and returns true if any entry was removed, added or
    /// replaced. layerDsc must be parallel to layerIDs; entries count as equal when
    /// LayerDesciption.TimevariantEqual says so.
    /// </summary>
    private bool UpdateLayerDscStore(Guid[] layerIDs, LayerDesciption[] layerDsc)
    {
      bool modified = false;

      // remove layerds not needed any more
      List<Guid> killArray = null;
      // IDs are collected first and removed afterwards, because a Dictionary throws if it is
      // changed while its keys are enumerated.
      foreach ( Guid id in LayerDscStore.Keys )
      {
        if ( Array.IndexOf( layerIDs, id ) < 0 )
        {
          if ( killArray == null )
          {
            killArray = new List<Guid>();
          }

          killArray.Add(id);
        }
      }

      if ( killArray != null )
      {
        modified = true;
        foreach ( Guid id in killArray )
        {
          LayerDscStore.Remove(id);
        }
      }

      // update layerds
      for ( int i = layerIDs.Length - 1; i >= 0; i-- )
      {
        Guid id = layerIDs[i];

        if ( LayerDscStore.ContainsKey(id) == false )
        {
          LayerDscStore.Add( id, layerDsc[i] );
          modified = true;
        }
        else if ( LayerDesciption.TimevariantEqual( layerDsc[i], LayerDscStore[id] ) == false )
        {
          LayerDscStore[id] = layerDsc[i];
          modified = true;
        }
      }

      return modified;
    }

    private void UpdateGadgets(bool force)
    {
      try
      {
        // The counter goes up before the rebuild and down in finally, so an exception can't leave
        // selection write-back blocked; exceptions are logged and not rethrown.
        InnerUpdateLayerCount++;
        _UpdateGadgets(force);
      }
      catch ( Exception a )
      {
        Medulla.DebugException(a);
      }
      finally
      {
        InnerUpdateLayerCount--;
      }
    }
    
    private void _UpdateGadgets(bool force)
    {
      // Flags are cleared first so requests made during this rebuild are kept for the next idle.
      NeedUpdateGadgets = false;
      NeedUpdateGadgetsForce = false;
      
      if ( VidInpaintMediaService == null || MediaProperty == null )
      {
        // With no service or media property there is nothing to show, so all gadgets are removed.
        paintFrameViewShapes.ClearGadgets();
        return;
      }
      
      TimeCode MediaTimeCode = MediaProperty.MediaTimeCode;

      // MaskModified is the service's ShapeModifiedCounter compared with LastMaskModifyCount, and
      // LayerModified is its LayerModifiedCounter compared with LastLayerModifyCount;
      // Sync_MaskModifyCount and Sync_LayerModifyCount write the same pairs.
      uint LayerModifyCount = VidInpaintMediaService.ShapeModifiedCounter;
      uint MaskModifyCount  = VidInpaintMediaService.LayerModifiedCounter;

      bool MaskModified  = LayerModifyCount != LastMaskModifyCount;
      bool LayerModified = MaskModifyCount != LastLayerModifyCount;
      bool TimeModified  = LastTimeCode != MediaTimeCode;
      
      // A time change affects layer data because visibility and orientation depend on the current
      // time.
      bool LayerRelatedData = LayerModified == true || TimeModified == true;
	  
      if ( force == true )
      {
        MaskModified      = true;
        LayerModified     = true;
        TimeModified      = true;
        
        LayerRelatedData  = true;
      }

      // Nothing changed since the last rebuild, so the stored counters and time are left as they
      // are.
      if ( MaskModified == false && LayerModified == false && TimeModified == false && LayerRelatedData == false )
      {
        return;
      }
      
      // Stored before the work so that, if the rebuild throws, the same state is not retried on
      // every idle.
      LastMaskModifyCount  = LayerModifyCount;
      LastLayerModifyCount = MaskModifyCount;
      LastTimeCode         = MediaTimeCode;
      
      TimeCode MediaStartTimeCode   = MediaProperty.MediaStartTimeCode;
      TimeCode MediaEndTimeCode     = MediaProperty.MediaEndTimeCode;
	  
      Guid[]     LayerIDs = null;
      LayerDesciption[] LayerDsc = null;

      // When the service is not loaded, LayerIDs and LayerDsc stay null: all gadgets are removed
      // below and the per-layer loop runs zero times.
      if ( VidInpaintMediaService.Loaded == true )
      {
        if ( OnlySelectedLayerVisible == true )
        {
          LayerIDs = VidInpaintMediaService.FindSelectedVisibleLayersAtTime( LastTimeCode );
        }
        else
        {
          LayerIDs = VidInpaintMediaService.FindAllVisibleLayersAtTime( LastTimeCode );
        }
        
        LayerDsc = VidInpaintMediaService.GetLayerDesciptionsFor( LayerIDs, MediaTimeCode );
        
        // A changed description also counts as a layer change, even when the service counter did
        // not move.
        if ( UpdateLayerDscStore( LayerIDs, LayerDsc ) == true )
        {
          LayerModified = true;
        }
      }

      if ( LayerModified == true || LayerRelatedData == true )
      {
        // Iterates over a copy because gadgets are removed from the live collection inside the
        // loop.
        GadgetBase[] gadgets = paintFrameViewShapes.Gadgets.ToArray();
        
        for ( int i = 0; i < gadgets.Length; i++ )
        {
          GadgetBase g = gadgets[i];
          VidInpEditMaskComponent.LayerGadget lg = (VidInpEditMaskComponent.LayerGadget)g.Tag;
          
          // Gadgets whose layer is no longer visible at this time are removed.
          if ( LayerIDs == null || Array.IndexOf( LayerIDs, lg.LayerID ) < 0 )
          {
            paintFrameViewShapes.Gadgets.Remove(g);
          }
        }
      }

      if ( LayerModified == true || MaskModified == true || LayerRelatedData == true)
      {
        // Index of the nearest group layer at or after the current index; the loop runs backwards,
        // so each layer's group head is the group found most recently.
        int groupGadgetIndex = -1;

        for ( int i = ( LayerIDs == null ? 0 : LayerIDs.Length ) - 1; i >= 0; i-- )
        {
          // The delegate captures i but runs synchronously inside FindIndex, so it sees the
          // current index.
          int gadgetIndex = paintFrameViewShapes.Gadgets.FindIndex(
            delegate ( GadgetBase g )
            {
              return LayerIDs[i] == ((LayerGadget)g.Tag).LayerID;
            }
          );
          
          if ( LayerDsc[i].Group == true )
          {
            groupGadgetIndex = i;
          }

          // A visible layer without a gadget gets one only if it has shapes; new gadgets are built
          // without a group head.
          if ( gadgetIndex < 0 )
          {
            if ( LayerDsc[i].ShapeCount > 0 )
            {
              AddGadgetLayer(LayerDsc[i], LayerIDs[i]);
            }
          }
          else
          {
            GadgetBase g = paintFrameViewShapes.Gadgets[gadgetIndex];
            // An existing gadget is updated in parts: orientation for layer or time changes,
            // shapes for shape changes, and locked, gray, visibility, classification and selection
            // for layer changes.
            LayerDesciption groupLd = groupGadgetIndex < 0 ? null : LayerDsc[groupGadgetIndex];
            
            if ( LayerRelatedData == true || LayerModified == true )
            {
              UpdateGadgetLayerOrientation(g);
            }
            
            if ( MaskModified == true )
            {
              UpdateGadgetShapes(g, LayerDsc[i], groupLd);
            }
            
            if ( LayerModified == true )
            {
              UpdateGadgetSelection(g, LayerDsc[i], groupLd);
            }
          }
        }
      }
      
      else if ( LayerRelatedData == true )
      {
        foreach ( GadgetBase g in paintFrameViewShapes.Gadgets )
        {
          UpdateGadgetLayerOrientation(g);
        }
      }
    }

    private void UpdateDetectionFrameInfo()
    {
      // With no service the detection objects are left as they are.
      if ( VidInpaintMediaService == null )
      {
        return;
      }
      
      ObjectDetectionFrameInfo detectionFrameInfo = VidInpaintMediaService.GetCurrentObjectDetectionFrameInfo();
      List<PaintFrameViewShapesComponent.DetectionObject> objects = new List<PaintFrameViewShapesComponent.DetectionObject>();
      
      // A null frame info yields an empty list, so the exchange below clears all detection
      // objects.
      if ( detectionFrameInfo != null )
      {
        foreach ( ObjectDetectionShape shape in detectionFrameInfo.Shapes )
        {
          PaintFrameViewShapesComponent.DetectionObject obj = new PaintFrameViewShapesComponent.DetectionObject()
          {
            Bounds = shape.Bounds
          };
          
          objects.Add(obj);
        }
      }
      
      DetectionObjects.Exchange(objects);
    }

    private void AddGadgetLayer(LayerDesciption ld, Guid layerID)
    {			  
      // The Tag ties the gadget to its layer; every later cast of Tag to LayerGadget depends on it
      // being set here.
      PaintFrameViewShapesComponent.LayerOrientationGadget g = new PaintFrameViewShapesComponent.LayerOrientationGadget()
      {
        Tag = new LayerGadget(layerID)
      };
      
      paintFrameViewShapes.Gadgets.Add(g);
      
      // UpdateGadgetSelection may already rebuild the shapes when the color differs from the new
      // gadget's ShapeColor, so shapes can be built twice here.
      UpdateGadgetSelection(g, ld, null);
      UpdateGadgetShapes(g, ld, null);

      UpdateGadgetLayerOrientation(g);

      // Visible bobs are refreshed last, after selection, shapes and orientation are set.
      paintFrameViewShapes.UpdateGadgetVisibleBobs(g);
    }

    private void UpdateGadgetSelection(GadgetBase g, LayerDesciption ld, LayerDesciption groupHeadLD)
    {
      paintFrameViewShapes.SetGadgetLocked(g, ld.Locked);
      paintFrameViewShapes.SetGadgetGray(g, ld.Enabled == false);
      paintFrameViewShapes.SetGadgetHalfInvisible(g, ld.Visible == false);

      paintFrameViewShapes.SetGadgetClassificationID(g, ld.ClassificationID, ld.Probability);

      // The layer's selection is imposed on the gadget; InnerUpdateLayerCount keeps this from
      // being written back.
      if ( ld.Selected == true )
      {
        paintFrameViewShapes.SelectGadget(g);
      }
      else
      {
        paintFrameViewShapes.UnselectedGadget(g);
      }

      // The color depends on selection and group state, so a color change needs the shapes rebuilt
      // in the new color.
      if ( ShapeFillColor( ld, groupHeadLD ) != g.ShapeColor )
      {
        UpdateGadgetShapes(g, ld, groupHeadLD);
      }
    }

    private bool UpdateGadgetLayerOrientation(GadgetBase g)
    {
      LayerGadget lg = (LayerGadget)g.Tag;
      TimeCode mediaTimeCode = MediaProperty.MediaTimeCode;

      // The orientation is interpolated for the current media time; the toolbar is refreshed only
      // when the gadget actually changed.
      LayerOrientation newOrientation = VidInpaintMediaService.GetLayerInterpolateOrientation( lg.LayerID, mediaTimeCode );
      bool isOrientationChanged = paintFrameViewShapes.SetGadgetOrientation( g, newOrientation );
      
      if ( isOrientationChanged == true )
      {
        paintFrameViewShapes.UpdateGadgetToolbar();
      }
      
      return isOrientationChanged;
    }

    private void UpdateGadgetShapes(GadgetBase g, LayerDesciption ld, LayerDesciption groupHeadLD)
    {
      LayerGadget lg = (LayerGadget)g.Tag;
      // Fetches the layer's shape descriptions from the service and hands them to the overload
      // that builds the overlay shapes.
      ShapeDesciption[] shapeDsc = VidInpaintMediaService.GetShapeDsc(lg.LayerID, true);
      
      UpdateGadgetShapes(g, ld, groupHeadLD, shapeDsc);
    }
    
    /// <summary>
    /// Scale applied to the layer's MaskBoldSize; for example, a MaskBoldSize of 36 gives a
    /// BoldSize of 0.05.
    /// </summary>
    private const float unitFactor = (1.0f / 720.0f);

    private void UpdateGadgetShapes(GadgetBase g, LayerDesciption ld, LayerDesciption groupHeadLD, ShapeDesciption[] shapeDsc)
    {
      Color shapeColor = ShapeFillColor(ld, groupHeadLD);
      // Shapes are rebuilt from scratch. ShapeColor keeps the opaque color so that
      // UpdateGadgetSelection can compare it with ShapeFillColor, while the drawn shapes use alpha
      // 160.
      g.Shapes.Clear();
      g.ShapeColor = shapeColor;
      shapeColor = Color.FromArgb(160, shapeColor);
      
      foreach (ShapeDesciption shape in shapeDsc)
      {
        if ( shape.ShapeType == VidInpaintParam.VidInpaintShapeType_Lines )
        {
          PaintFrameViewShapesComponent.LineShape a = new PaintFrameViewShapesComponent.LineShape()
          {
            Color = shapeColor,
            DotSize = shape.Thickness,
            Points = (PointF[])shape.Data,            
            BoldSize = ld.MaskBoldSize * unitFactor
          };
          
          g.Shapes.Add(a);
        }
        else if ( shape.ShapeType == VidInpaintParam.VidInpaintShapeType_Polygon )
        {
          PaintFrameViewShapesComponent.PolygonShape a = new PaintFrameViewShapesComponent.PolygonShape()
          {
            Color = shapeColor,
            Points = (PointF[])shape.Data,   
            BoldSize = ld.MaskBoldSize * unitFactor
          };

          g.Shapes.Add(a);
        }
        else if ( shape.ShapeType == VidInpaintParam.VidInpaintShapeType_Rectangle )
        {
          PaintFrameViewShapesComponent.RectangleShape a = new PaintFrameViewShapesComponent.RectangleShape();
          
          PointF[] points = (PointF[])shape.Data;
          a.Color = shapeColor;
          a.BoldSize = ld.MaskBoldSize * unitFactor;
		  // Rectangle data holds two points: index 0 is the left-top corner and index 1 the
		  // right-bottom corner.
		  a.LT = points[0];
          a.RB = points[1];

          g.Shapes.Add(a);
        }
        else
        {
          // An unknown shape type aborts the rebuild; in UpdateGadgets the exception is caught and
          // logged.
          throw new NotSupportedException("DataType");
        }
      }
      
      // Shapes are transformed with the overlay's current orientation transformer and unit pixel,
      // then the overlay repaints and reports a status change.
      g.UpdateShapes( paintFrameViewShapes.CreateOrientationTransformer(false), paintFrameViewShapes.GetUnitPixel() );
      paintFrameViewShapes.Invalidate();
      paintFrameViewShapes.OnGadgetStatusChanged(EventArgs.Empty);
    }
    
    public void AbortTapedEdit()
    {
      // Switching the record mode off ends the taped edit.
      paintFrameViewShapes.SetRMode(PaintFrameViewShapesComponent.RecordModeType.Off);   
    }

    private void UpdateViewMode()
    {
      bool selectedVisibleLayer = false;
      // Reports a selected visible layer only when paused, the frame view has focus and some
      // gadget is both selected and hovered.
      if ( Playing == false && FrameView.Focused == true )
      {
        foreach ( GadgetBase g in paintFrameViewShapes.Gadgets )
        {
          if ( g.Selected == true && g.Hover == true )
          {
            selectedVisibleLayer = true;
          }
        }
      }
      
      VidInpaintMediaService.ChooseViewMode(selectedVisibleLayer);
    }

    private void UpdateShapeDisplayMode()
    {
      if ( VidInpaintMediaService != null )
      {
        PaintFrameViewShapesComponent.DisplayShapeType shapeDisplay = paintFrameViewShapes.DisplayShape;
        
        // In these two display modes AlwaysShowGadget does not lead to Always; in every other mode
        // Always is used only when the option is on.
        if ( VidInpaintMediaService.DisplayMode == VidInpaintParam.MediaSplitscreenValue_RenderUneditedLayers ||
             VidInpaintMediaService.DisplayMode == VidInpaintParam.MediaSplitscreenValue_OnlyMask )
        {
          paintFrameViewShapes.DisplayShape = AlwaysShowGadget == false 
            ? PaintFrameViewShapesComponent.DisplayShapeType.Selected
            : PaintFrameViewShapesComponent.DisplayShapeType.Selected;
        }
        else
        {
          paintFrameViewShapes.DisplayShape = AlwaysShowGadget == false 
            ? PaintFrameViewShapesComponent.DisplayShapeType.Selected
            : PaintFrameViewShapesComponent.DisplayShapeType.Always;
        }
        
        // The overlay updates visibility and repaints only if the display rule actually changed.
        if ( shapeDisplay != paintFrameViewShapes.DisplayShape )
        {
          paintFrameViewShapes.UpdateGadgetVisible();
          paintFrameViewShapes.Invalidate();
        }
      }
    }

    private void StopTracking()
    {
      // Switching the record mode off is how any edit-mode change ends tracking.
      paintFrameViewShapes.SetRMode(PaintFrameViewShapesComponent.RecordModeType.Off);   
    }

    private void StopDetection()
    {
      if ( VidInpaintMediaService != null )
      {
        VidInpaintMediaService.DeactivateObjectDetection();   
      }
    }
    #endregion

    #region Intern Track Botton Funktionen

    private static PointF[] GetShapePointCloud(PaintFrameViewShapesComponent.ShapeCollection shapes)
    {
      // Concatenates the points of all shapes in order; an empty collection yields an empty array.
      ArrayList points = new ArrayList();
      
      foreach ( PaintFrameViewShapesComponent.Shape s in shapes )
      {
        PointF[] a = s.GetPoints();
        points.AddRange(a);
      }
      
      return (PointF[])points.ToArray( typeof(PointF) );
    }

    private void AddShapes(VidServiceTransactionClr trans, Guid layerID, PaintFrameViewShapesComponent.ShapeCollection shapes, OrientationTransformer transformer)
    {
      // Depth is overridden only by a positive ZeroParallaxDepth while the service uses object
      // depth; without object depth it is forced to 1.0, and otherwise the layer's own depth is
      // kept.
      LayerOrientation layerOri = VidInpaintMediaService.GetLayerInterpolateOrientation(layerID);

      if(VidInpaintMediaService.ObjectDepthUsed)
      {
        if(ZeroParallaxDepth > 0)
        {
          layerOri.Depth = ZeroParallaxDepth;
        }
      }
      else
      {
        layerOri.Depth = 1.0f;
      }

    
      // When the layer orientation has to change to fit the new points, every keyframe of the
      // layer is adapted in the same transaction.
      if ( transformer.AdaptLayerOrientationByPointCloud( layerOri, GetShapePointCloud(shapes) ) )
      {
        VidInpaintMediaService.AdaptAllLayerKeyframeOrientation(trans, layerID, layerOri);
      }

      foreach ( PaintFrameViewShapesComponent.Shape s in shapes )
      {
        if ( s.ShapeType == VidInpaintParam.VidInpaintShapeType_Lines)
        {
          PaintFrameViewShapesComponent.LineShape lineShape = (PaintFrameViewShapesComponent.LineShape)s;
          // Line and polygon points are converted in place into the layer's orientation space
          // before storing; rectangle corners are stored as drawn.
          transformer.AdaptPointsToMatchLayerOrientation( layerOri, lineShape.Points );

          VidInpaintMediaService.AddLinesShape(trans, layerID, lineShape.Points, lineShape.DotSize, true);
        }
        else if ( s.ShapeType == VidInpaintParam.VidInpaintShapeType_Polygon )
        {
          PaintFrameViewShapesComponent.PolygonShape polygonShape = (PaintFrameViewShapesComponent.PolygonShape)s;
          transformer.AdaptPointsToMatchLayerOrientation( layerOri, polygonShape.Points );

          VidInpaintMediaService.AddPolygonShape(trans, layerID, polygonShape.Points, true);
        }
        else if ( s.ShapeType == VidInpaintParam.VidInpaintShapeType_Rectangle )
        {
          PaintFrameViewShapesComponent.RectangleShape rectangleShape = (PaintFrameViewShapesComponent.RectangleShape)s;
          
          VidInpaintMediaService.AddRectangleShape(trans, layerID, rectangleShape.LT, rectangleShape.RB, true);
        }
        else
        {
          throw new NotSupportedException("ShapeType");
        }
      }
    }

    /// <summary>
    /// Adds the drawn shapes in one undoable transaction. The target is the single selected layer,
    /// if the current time lies in its range [Start, End), it is not a group and, when
    /// OnlyOneShapePerLayer is set, it has no shapes yet. Otherwise a new layer is made, unless a
    /// gadget is given and OnlyOneShapePerLayer is off, in which case the gadget's layer is used.
    /// </summary>
    private void AddShape(GadgetBase Gadget, PaintFrameViewShapesComponent.ShapeCollection Shapes, OrientationTransformer Transformer, bool ForceNewLayer)
    {
      Guid layerID = Guid.Empty;
      LayerDesciption groupLd = null;
      
      VidServiceTransactionClr trans = VidInpaintMediaService.CreateTransaction();
      trans.BeginSection("Add Shape");
      try
      {
        Guid[] selID = VidInpaintMediaService.FindSelectedLayers();
        TimeCode mediaTimeCode = MediaProperty.MediaTimeCode;
        
        if ( selID.Length == 1 )
        {
          layerID = selID[0];
          groupLd = VidInpaintMediaService.GetLayerDesciptionFor(layerID);
          
          // For example, with a range of 100 to 200, time 200 is outside and time 100 inside.
          if ( mediaTimeCode < groupLd.LayerRange.Start || mediaTimeCode >= groupLd.LayerRange.End )
          {
            layerID = Guid.Empty;
          }
          
          if ( groupLd.Group == true )
          {
            layerID = Guid.Empty;
          }

          if ( OnlyOneShapePerLayer == true && layerID != Guid.Empty )
          {
            Guid[] shapesID = VidInpaintMediaService.FindAllShapes(layerID);

            if ( shapesID.Length > 0 )
            {
              layerID = Guid.Empty;
            }
          }
        }
        
        if ( layerID == Guid.Empty || ForceNewLayer == true )
        {
          if ( Gadget == null || OnlyOneShapePerLayer == true )
          {
            LayerMixModeType layerMixMode = LayerMixModeType.Paint;
            
            // The new layer takes the first selected layer's mix mode, and that layer becomes
            // groupLd; if it is a group, the new layer joins it below.
            if ( selID.Length > 0 )
            {
              groupLd = VidInpaintMediaService.GetLayerDesciptionFor(selID[ 0 ]);
              layerMixMode = groupLd.MixMode;
            }
          
            AddLayerParams addParam = AddLayerParams.DefaultPaint;
            addParam.LayerMixMode = layerMixMode;
            
            layerID = VidInpaintMediaService.AddLayer(trans, addParam );
          }
          else
          {
            layerID = ( (LayerGadget)Gadget.Tag ).LayerID;
          }
        }
        
        if ( layerID != Guid.Empty )
        {
          Guid[] idC = new Guid[]{ layerID };
          
          // A new layer is joined when the chosen group is not the target itself.
          if ( groupLd != null && groupLd.Group == true && groupLd.LayerID != layerID )
          {
            VidInpaintMediaService.JoinToLayerGroup(trans, groupLd.LayerID, idC);
          }

          // A keyframe is added at the current time before the shapes, so the orientation they are
          // adapted to is stored there.
          VidInpaintMediaService.AddKeyframe(trans, layerID);

          AddShapes(trans, layerID, Shapes, Transformer);
          
          VidInpaintMediaService.SelectOnlyLayers(trans, idC);
          VidInpaintMediaService.SelectedLayerEnsureVisible();
          
          // Gadgets are cleared and rebuilt by the next update from the changed service data.
          paintFrameViewShapes.ClearGadgets();
        }
        
        trans.Commit();
      }
      catch ( Exception exc )
      {
        // On any failure the whole section is rolled back and only logged, so no partial layer
        // remains.
        trans.Abort();
        Medulla.VerboseException(exc);
      }
    }

    private void UpdateTeachInMethod()
    {
      paintFrameViewShapes.SetTeachInMode(TeachInMode);
    }

    private void StartOrientationRecording(PaintFrameViewShapesComponent.RecordModeType mode)
    {
      // Recording starts only when exactly one gadget is selected; with none, or with two or more,
      // nothing happens.
      if ( VidInpaintMediaService.IsOrientationRecording == false )
      {
        Guid layerID = Guid.Empty;
      
        foreach ( GadgetBase g in paintFrameViewShapes.Gadgets )
        {
          if ( g.Selected == true )
          {
            LayerGadget lg = (LayerGadget)g.Tag;

            if ( layerID == Guid.Empty )
            {
              layerID = lg.LayerID;
            }
            else
            {
              layerID = Guid.Empty;
              break;
            }
          }
        }
      
        if ( layerID != Guid.Empty )
        {
          // The label passed to the service is "Tracking" for tracking mode and "Teach-In" for
          // every other mode.
          VidInpaintMediaService.StartOrientationRecording( layerID, mode == PaintFrameViewShapesComponent.RecordModeType.Tracking ? "Tracking" : "Teach-In" );
        }
	  }
    }

    private void EndOrientationRecording()
    {
      VidInpaintMediaService.CommitOrientationRecording();
    }

    private void AbortOrientationRecording()
    {
      VidInpaintMediaService.AbortOrientationRecording();
    }

    #region Sync Functions

    /// <summary>
    /// These two methods only record the request; the work happens on the next idle through
    /// Sync_All, or sooner when paused time changes.
    /// </summary>
    private void Async_UpdateGadgets(bool force = false)
    {
      NeedUpdateGadgets = true;
      if ( force == true ) NeedUpdateGadgetsForce = true;
    }

    private void Async_UpdateTrackingFrameInfos(bool force = false)
    {
      NeedUpdateTrackingFrameInfos = true;
      if ( force == true ) NeedUpdateTrackingFrameInfosForce = true;
    }

    /// <summary>
    /// These set the stored counters to the service's current values, so an edit made from the
    /// overlay does not trigger a rebuild of the gadgets.
    /// </summary>
    private void Sync_MaskModifyCount()
    {
      if ( VidInpaintMediaService != null )
        LastMaskModifyCount =  VidInpaintMediaService.ShapeModifiedCounter;
    }

    private void Sync_LayerModifyCount()
    {
      if ( VidInpaintMediaService != null )
        LastLayerModifyCount =  VidInpaintMediaService.LayerModifiedCounter;
    }

    /// <summary>
    /// Each Sync method runs its update only if a request is pending and passes the accumulated
    /// force flag.
    /// </summary>
    private void Sync_UpdateGadgets()
    {
      if ( NeedUpdateGadgets == true )
      {
        UpdateGadgets(NeedUpdateGadgetsForce);
      }
    }

    private void Sync_UpdateTrackingFrameInfos()
    {
      if ( NeedUpdateTrackingFrameInfos == true )
      {
        UpdateTrackingFrameInfos(NeedUpdateTrackingFrameInfosForce);
      }
    }

    private void Sync_All()
    {
      Sync_UpdateGadgets();
      Sync_UpdateTrackingFrameInfos();
    }

    #endregion

    #endregion
    
    #region Event Handler

    private void App_Idle( object sender, EventArgs e )
    {
      try
      {
        // Exceptions are logged so that a failing update does not escape the idle event.
        Sync_All();
      }
      catch ( Exception exc )
      {
        Medulla.DebugException(exc);
      }
    }

    private void PaintFrameViewShapes_GadgetBoundsChanged(object sender, PaintFrameViewShapesComponent.GadgetEventArgs e)
    {
      // The orientation is written as a keyframe at the current media time; afterwards both
      // counters are synced so this edit does not cause a rebuild.
      LayerGadget lGp = (LayerGadget)e.Gadget.Tag;
      
      if ( e.Gadget is PaintFrameViewShapesComponent.LayerOrientationGadget )
      {
        PaintFrameViewShapesComponent.LayerOrientationGadget gp = (PaintFrameViewShapesComponent.LayerOrientationGadget)e.Gadget;

        LayerOrientation layerOrientation = gp.Orientation;
            
        VidInpaintMediaService.SetLayerKeyframeOrientation( lGp.LayerID, MediaTimeCode, layerOrientation );
            
        Sync_MaskModifyCount();
        Sync_LayerModifyCount();
        return;
      }
    }

    private void PaintFrameViewShapes_GadgetSelectionChanged(object sender, EventArgs e)
    {
      // Ignored while feature points are shown or while gadgets are being rebuilt, so only user
      // selection changes reach the service.
      if ( TrackingGadget == null && InnerUpdateLayerCount == 0 )
      {
        List<Guid> oldID = new List<Guid>( VidInpaintMediaService.FindSelectedLayers() );
        List<Guid> newID = new List<Guid>();
        int oldSelCount = 0;

        foreach ( GadgetBase g in paintFrameViewShapes.Gadgets )
        {
          if ( g.Selected == true )
          {
            LayerGadget lg = (LayerGadget)g.Tag;
          
            newID.Add( lg.LayerID );
            
            // oldID ends with the previously selected layers whose gadgets are not selected now,
            // and oldSelCount counts layers selected before and now.
            int removeIndex = oldID.IndexOf( lg.LayerID );

            if ( removeIndex >= 0 )
            {
              oldID.RemoveAt(removeIndex);
              oldSelCount++;
            }
          }
        }

        // For example, old {A, B} and gadgets {A, C} leave oldID {B} and oldSelCount 1 against 2
        // new, so the service is updated; old {A} and gadgets {A} change nothing.
        if ( oldID.Count != 0 || oldSelCount != newID.Count )
        {
          VidInpaintMediaService.SelectOnlyLayers( newID.ToArray(), oldID.ToArray() );
        }
      }
    }
    
    private void PaintFrameViewShapes_AddShape(object sender, PaintFrameViewShapesComponent.ShapesEventArgs e)
    {
      Medulla.VerboseEvent("paintFrameViewShapes_AddShape");

      // The caret gadget decides which layer AddShape may reuse when OnlyOneShapePerLayer is off.
      AddShape(paintFrameViewShapes.CaretGadget, e.Shapes, e.Transformer, e.ForceNewLayer);
    }

    private void PaintFrameViewShapes_EditModeChanged(object sender, EventArgs e)
    {
      // Any edit-mode change switches recording off, and detection stays on only in detection
      // mode.
      StopTracking();

      if ( EditMode != PaintFrameViewShapesComponent.EditModeType.Detection )
      {
        StopDetection();
      }
      
      OnEditModeChanged(e);
    }

    private void PaintFrameViewShapes_DotSizeChanged(object sender, EventArgs e)
    {
      OnDotSizeChanged(e);
    }

    private void PaintFrameViewShapes_DeleteGadget(object sender, PaintFrameViewShapesComponent.GadgetEventArgs e)
    {
      Medulla.VerboseEvent("paintFrameViewShapes_DeleteGadget");
      
      try
      {
        // Removes only the layer's shapes, then syncs the shape counter so this deletion does not
        // trigger a rebuild; failures are logged.
        Guid layerID = ((LayerGadget)e.Gadget.Tag).LayerID;
      
        if ( DeleteLayerByGadget == true )
        {
          VidInpaintMediaService.RemoveLayerShapes(layerID);
        }
        else
        {
          VidInpaintMediaService.RemoveLayerShapes(layerID);
        }

        Sync_MaskModifyCount();
      }
      catch ( Exception exc )
      {
        Medulla.VerboseException(exc);
      }
    }
    #endregion

    private void PaintFrameViewShapes_GadgetStatusChanged(object sender, System.EventArgs e)
    {
      // Hover or selection status changes can change whether a selected visible layer is under the
      // pointer.
      UpdateViewMode();
    }

    private void PaintFrameViewShapes_MoveTime(object sender, PaintFrameViewShapesComponent.MoveTimeArgs e)
    {
      if ( MediaProperty != null )
      {
        // The event is marked handled only when a media property can step frames; a direction of
        // zero or less steps backward.
        e.Handled = true;

        if ( e.Direction > 0.0f )
        {
          MediaProperty.FrameForward();
        }
        else
        {
          MediaProperty.FrameBackward();
        }
      }
    }

    private void PaintFrameViewShapes_ParamPlus(object sender, EventArgs e)
    {
      // The block-size change is followed by a draw-modified touch in the service.
      VidInpaintMediaService.IncreasePixelateBlockSize();
      VidInpaintMediaService.TouchDrawModified();
    }

    private void PaintFrameViewShapes_ParamMinus(object sender, EventArgs e)
    {
      VidInpaintMediaService.DecreasePixelateBlockSize();
      VidInpaintMediaService.TouchDrawModified();
    }    
    
    private void PaintFrameViewShapes_ParamVisible(object sender, PaintFrameViewShapesComponent.BoolArgs e)
    {
      try
      {
        bool visible;

        // An explicit true or false is applied as given; any other value toggles the current
        // editor visibility.
        switch ( e.Value )
        {
        case melveLia.pSystemClr.TripleBoolean.False: visible = false; break;
        case melveLia.pSystemClr.TripleBoolean.True: visible = true; break;
        default: visible = !VidInpaintMediaService.LayerExtraVisible_Editor.GetBool(); break;
        }
        
        VidInpaintMediaService.SetLayerExtraVisible(visible);
      }
      catch ( Exception exc )
      {
        Medulla.VerboseException(exc);
      }
      finally
      {
      }
    }

    private void PaintFrameViewShapes_TrackerActive(object sender, PaintFrameViewShapesComponent.TrackerActiveArgs e)
    {
      try
      {
        // The tracking state is read before the switch, so Toggle decides from the state before
        // this event.
        bool modus = VidInpaintMediaService.TrackingActivated;
        
        switch ( e.State )
        {
        case PaintFrameViewShapesComponent.TrackerActiveArgs.Mode.Abort:
          {
            // Abort stops playback, discards the recording and then stops tracking without
            // applying; Apply stops tracking with apply and then commits the recording.
            PlaybackService.Stop();
            
            AbortOrientationRecording();
            VidInpaintMediaService.StopTracking(false);
            break;
          }

        case PaintFrameViewShapesComponent.TrackerActiveArgs.Mode.Apply:
          {
            PlaybackService.Stop();

            VidInpaintMediaService.StopTracking(true);
            EndOrientationRecording();
            break;
          }

        case PaintFrameViewShapesComponent.TrackerActiveArgs.Mode.Toggle:
          {
            if ( modus == true )
            {
              VidInpaintMediaService.StopTracking(true);
              EndOrientationRecording();
            }
            else
            { 
              StartOrientationRecording(PaintFrameViewShapesComponent.RecordModeType.Tracking);
              VidInpaintMediaService.StartTracking();
            }
            break;
          }

        case PaintFrameViewShapesComponent.TrackerActiveArgs.Mode.TeachIn:
          {
            // Teach-in only starts recording; tracking is not started.
            StartOrientationRecording(PaintFrameViewShapesComponent.RecordModeType.TeachIn);
            break;
          }

        case PaintFrameViewShapesComponent.TrackerActiveArgs.Mode.Tracking:
          {
            StartOrientationRecording(PaintFrameViewShapesComponent.RecordModeType.Tracking);
            VidInpaintMediaService.StartTracking();
            break;
          }

        default:
          {
            // Any other state stops tracking with apply and commits the recording.
            VidInpaintMediaService.StopTracking(true);
            EndOrientationRecording();
          
            break;
          }
        }
      }
      catch ( Exception exc )
      {
        Medulla.VerboseException(exc);
      }
      finally
      {
      }
    }
    
    private void PaintFrameViewShapes_TapedActive(object sender, PaintFrameViewShapesComponent.BoolArgs e)
    {
      try
      {
        // Exceptions thrown by TapedChanged handlers are logged, not passed back to the overlay.
        OnTapedChanged(EventArgs.Empty);
      }
      catch ( Exception exc )
      {
        Medulla.VerboseException(exc);
      }
    }

    private void PaintFrameViewShapes_ShowFeatures(object sender, PaintFrameViewShapesComponent.BoolArgs e)
    {
      try
      {
        // Toggles the option; its setter refreshes the feature points.
        ShowRecordFeaturePoints = !ShowRecordFeaturePoints;
      }
      catch ( Exception exc )
      {
        Medulla.VerboseException(exc);
      }
      finally
      {
      }
    }
  }
}
