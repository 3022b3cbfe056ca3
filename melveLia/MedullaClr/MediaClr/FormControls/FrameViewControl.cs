/*
 * Partial class of a Windows Forms user control that shows frames of a media file. This part holds
 * the control's display settings and a set of private helpers. Most style setters store a backing
 * field and call Invalidate only when the value really changes. Several setters hold back events
 * and repaints until Initialized is true, so values assigned during setup stay quiet.
 * UpdateMediaDisplay reads VideoStreamInf, works out the 3D, spherical and orientation state,
 * passes the display type to MediaDisplay and rebuilds Metric when it no longer fits. RefreshFrame
 * either sets RedrawRequired for the timer-driven path or calls Invalidate directly.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;
using System.ComponentModel;
using melveLia.MedullaClr;
using melveLia.MedullaClr.MediaClr;
using melveLia.MedullaClr.MediaClr.Service;
using System.Threading;
using static melveLia.MedullaClr.MediaClr.MedullaMedia;
using System.Runtime.CompilerServices;

namespace melveLia.MedullaClr.MediaClr.FormControls
{
    public partial class FrameViewControl : UserControl,
        ISupportInitialize, IAppKeyCodeHandler
    {
        #region [properties]

        #region [read-only properties]

        /// <summary>
        /// PlayPosition in milliseconds
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double CurrentTimeCode { get { return (MediaProperty != null) ? MediaProperty.MediaTime : 0; } }

        /// <summary>
        /// Abspielposition im TimeCode-Format
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeCode CurrentTC { get { return (MediaProperty != null) ? MediaProperty.MediaTimeCode : TimeCode.Disabled; } }

        /// <summary>
        /// MediaFileName
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string MediaFileName
        {
            // Tries three sources in a fixed order: Media.Path, then MediaService.FileName, then
            // the caret clip's OutputFileName. A later source is read only when every earlier one
            // gave null or an empty string.
            get
            {
                string fileName = "";
                if (Media != null)
                    fileName = Media.Path;
                // This runs when there is no Media, or when Media has no path. It also runs when
                // fileName is still the initial empty string.
                if (string.IsNullOrEmpty(fileName))
                    if (MediaService != null)
                        fileName = MediaService.FileName;
                // Last fallback. It needs both MediaBinService and its CaretClip; if either is
                // missing, the result is whatever the earlier steps left, which may be empty or
                // null.
                if (string.IsNullOrEmpty(fileName))
                    if ((MediaBinService != null) && (MediaBinService.CaretClip != null))
                        fileName = MediaBinService.CaretClip.OutputFileName;
                return fileName;
            }
        }

        /// <summary>
        /// True wenn die Media gerade im Playback wiedergegeben wird
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsPlayback { get { return (MediaProperty != null) && MediaProperty.Playing; } }

        /// <summary>
        /// bearbeitbare Objekte des Controls
        /// </summary>
        [Browsable(false)]
        public EditorCollection Editors { get { return mEditors; } }

        /// <summary>
        /// Editor, der den Fokus hat
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EditorBase FocusedEditor
        {
            get
            {
                return mFocusedEditor;
            }
            // The setter only stores the reference. It does not repaint and raises no event, so
            // any change in focus highlighting appears only on the next repaint caused by
            // something else.
            set
            {
                if (mFocusedEditor != value)
                    mFocusedEditor = value;
            }
        }

        /// <summary>
        /// true wenn das Control wirklich sichtbar ist (inkl. Sichtbarkeit der Parents)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsControlReallyVisible { get { return Medulla.IsControlReallyVisible(this); } }

        /// <summary>
        /// Display-Geometrie der aktuellen Metrik
        /// </summary>
        [Category("Style")]
        [Browsable(false)]
        public DisplayGeometry DisplayGeometryType { get { return Metric.DisplayGeometry; } }

        /// <summary>
        /// S3D
        /// </summary>
        [Browsable(false)]
        public bool S3D { get; private set; }

        /// <summary>
        /// S3DViewMask
        /// </summary>
        [Browsable(false)]
        public uint S3DEyeMask { get; private set; }

        /// <summary>
        /// True -> Spherical
        /// </summary>
        [Browsable(false)]
        public bool Spherical { get; private set; }

        /// <summary>
        /// Ausrichtung (Rotation) der Anzeige
        /// </summary>
        [Browsable(false)]
        public Guid DisplayOrientation { get; private set; }

        /// <summary>
        /// Maps the orientation GUID to clockwise degrees, for example R90 gives 90. Any GUID not
        /// listed here, the standard orientation included, gives 0.
        /// </summary>
        private int DisplayOrientationAngle
        {
            get
            {
                if (DisplayOrientation == MediaParam.DisplayOrientation_R90)
                    return 90;
                if (DisplayOrientation == MediaParam.DisplayOrientation_R180)
                    return 180;
                if (DisplayOrientation == MediaParam.DisplayOrientation_R270)
                    return 270;
                return 0;
            }
        }

        /// <summary>
        /// Overlay-Text
        /// </summary>
        private string CurrentOverlayText { get { return (CurrentOverlay != null) ? CurrentOverlay.Text : null; } }

        /// <summary>
        /// Overlay-Style
        /// </summary>
        private StyleType CurrentOverlayStyle { get { return (CurrentOverlay != null) ? CurrentOverlay.Style : StyleType.Normal; } }

        /// <summary>
        /// Overlay organizes the displayed info
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Overlay CurrentOverlay
        {
            get
            {
                return mCurrentOverlay;
            }
            // The comparison is by reference. Changing the text of the same Overlay instance and
            // assigning it again does not repaint; a new instance must be assigned, or Invalidate
            // called, to show the change.
            set
            {
                if (mCurrentOverlay != value)
                {
                    mCurrentOverlay = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Overlay organizes the displayed info
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Overlay ExtraOverlay
        {
            get
            {
                return mExtraOverlay;
            }
            // Same reference-change rule as CurrentOverlay. Assigning null after an overlay was
            // set also counts as a change and repaints.
            set
            {
                if (mExtraOverlay != value)
                {
                    mExtraOverlay = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Vordergrundfarbe (wenn kein Medium zu sehen ist)
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(Color), "Gray")]
        public Color EmptyBackgroundForeColor
        {
            get
            {
                return mEmptyBackgroundForeColor;
            }
            // Equal colors are ignored, so setting the same value again costs no repaint. The same
            // guard-then-Invalidate pattern is used by the style setters below.
            set
            {
                if (mEmptyBackgroundForeColor != value)
                {
                    mEmptyBackgroundForeColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Hintergrundfarbe (wenn kein Medium zu sehen ist)
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(Color), "Black")]
        public Color EmptyBackgroundColor
        {
            get
            {
                return mEmptyBackgroundColor;
            }
            set
            {
                if (mEmptyBackgroundColor != value)
                {
                    mEmptyBackgroundColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Randbreite des Monitorfensters
        /// </summary>
        [Category("Style")]
        [DefaultValue(0)]
        public int BorderSize
        {
            get
            {
                return mBorderSize;
            }
            // The value is stored without a range check. The setter does not reject or clamp zero
            // or negative widths.
            set
            {
                if (mBorderSize != value)
                {
                    mBorderSize = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Farbe des Monitorrandes
        /// </summary>
        [Category("Style")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Orange")]
        public Color BorderColor
        {
            get
            {
                return mBorderColor;
            }
            set
            {
                if (mBorderColor != value)
                {
                    mBorderColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// HatchStyle des Monitorrandes
        /// </summary>
        [Category("Style")]
        [Browsable(true)]
        [DefaultValue(typeof(HatchStyle), "BackwardDiagonal")]
        public HatchStyle BorderHatchStyle
        {
            get
            {
                return mBorderHatchStyle;
            }
            set
            {
                if (mBorderHatchStyle != value)
                {
                    mBorderHatchStyle = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Textcolor des extra Overlay
        /// </summary>
        [Category("Style")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Silver")]
        public Color ExtraTextFgColor
        {
            get
            {
                return mExtraTextFgColor;
            }
            set
            {
                if (mExtraTextFgColor != value)
                {
                    mExtraTextFgColor = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Text, wenn kein Medium geladen ist
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(string), "")]
        public string NoMediaText
        {
            get
            {
                return mNoMediaText;
            }
            // Unlike the other style setters, this one neither compares nor invalidates. A new
            // text shows only when something else repaints the control.
            set
            {
                mNoMediaText = value;
            }
        }

        /// <summary>
        /// Versatz des Background Bitmaps
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(Point), "0,0")]
        public Point BackgroundImageOffset
        {
            get
            {
                return mBackgroundImageOffset;
            }
            set
            {
                if (mBackgroundImageOffset != value)
                {
                    mBackgroundImageOffset = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Opacity des Background Bitmaps
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(float), "1")]
        public float BackgroundImageOpacity
        {
            get
            {
                return mBackgroundImageOpacity;
            }
            // The value is stored as given. This setter does not clamp it to a 0 to 1 range.
            set
            {
                if (mBackgroundImageOpacity != value)
                {
                    mBackgroundImageOpacity = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Scale des Background Bitmaps (1=1:1)
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(float), "1")]
        public float BackgroundImageScale
        {
            get
            {
                return mBackgroundImageScale;
            }
            // Stored unchecked. A scale of 0 or less is accepted here.
            set
            {
                if (mBackgroundImageScale != value)
                {
                    mBackgroundImageScale = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Farbton/Sättigung des Background Bitmaps (0-1)
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(float), "1")]
        public float BackgroundImageColors
        {
            get
            {
                return mBackgroundImageColors;
            }
            // Stored unchecked. The documented 0 to 1 range is not enforced in this setter.
            set
            {
                if (mBackgroundImageColors != value)
                {
                    mBackgroundImageColors = value;
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Vergößerungsfaktor des Displays
        /// 
        /// Achtung: für kopflastige 360-Content ist es evtl. sinnvoll den Zoom-Fakor als vertikalen Scroll-Pan (mSphericalOffset) zu nutzen
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(float), "1")]
        public float DisplayScale
        {
            get
            {
                return mDisplayScale;
            }
            // Changing the zoom has to repaint the border around both the old and the new image
            // area. During threaded playback the new image area only exists after the play thread
            // has produced a fresh DisplayOption, so the setter waits for it.
            set
            {
                if (mDisplayScale != value)
                {

                    // Captures the DisplayOption in use before the zoom changes. Its DrawBounds
                    // are needed later to clear the area the old image occupied.
                    DisplayOption lastOption = LastDisplayOption;
                    DisplayOption currOption = null;

                    mDisplayScale = value;

                    // The zoom is passed to MediaDisplay at once, even before initialization, so
                    // the renderer and the stored field stay in step.
                    if (MediaDisplay != null)
                        MediaDisplay.Zoom = mDisplayScale;

                    // Repaints, slider updates and events wait until initialization is done.
                    if (Initialized)
                    {

                        // Only while playing on the play thread does another thread replace
                        // LastDisplayOption. When paused, currOption stays null and the old option
                        // is used below.
                        if (IsPlayback && PlayThreadEnabled)
                        {
                            // Polls at most 100 times with 5 ms sleeps, so at most about 500 ms on
                            // the calling thread. The loop stops early as soon as the reference
                            // changes. On timeout currOption equals lastOption.
                            int num = 100;
                            while ((--num) >= 0)
                            {
                                currOption = LastDisplayOption;
                                if (lastOption != currOption)
                                    break;
                                Thread.Sleep(5);
                            }
                        }

                        // Clears the border around the old image bounds. When a new option
                        // arrived, it also clears the border around the new bounds, so leftovers
                        // from both sizes get repainted.
                        InvalidateVideoBorder(lastOption);
                        if (currOption != null)
                            InvalidateVideoBorder(currOption);

                        // At 1:1 or smaller, the scroll position is reset to the origin, so no pan
                        // from a larger zoom remains.
                        if (mDisplayScale <= 1)
                            ScrollOffset = Point.Empty;

                        // The sliders use the new option when the play thread supplied one;
                        // otherwise they use the one captured before the change.
                        UpdateScrollSliders(((currOption == null) ? lastOption : currOption));

                        if (!IsPlayback)
                        {
                            // When frame size or zoom depends on the decoder, a frame obtained at
                            // the old zoom must not be reused. Double.MaxValue is the same value
                            // RefreshFrame writes before a refresh, so the stored time code no
                            // longer matches the frame on screen.
                            if (ReduceEditFrameSize || ImageZoomViaDecoder)
                                DisplayFrameTimeCode = Double.MaxValue;

                            // When paused, Refresh paints at once instead of waiting for the
                            // message loop, so the new zoom shows immediately.
                            Refresh();
                        }

                        // Both notifications come after the repaint and the slider update.
                        // Handlers therefore see the final bounds and offsets.
                        OnDisplayScaleChanged(EventArgs.Empty);
                        OnDisplayPropertyChanged();

                    }
                }
            }
        }

        private Point ScrollOffset
        {
            get
            {
                return mScrollOffset;
            }
            // Stores the new value with no side effects. A caller that moves the view must repaint
            // and update the sliders itself.
            set
            {
                if (mScrollOffset != value)
                {
                    mScrollOffset = value;
                }
            }
        }

        /// <summary>
        /// Bewegung des nicht zoombaren Displays (nur wenn DisplayScale>1:1)
        /// </summary>
        private Point SphericalOffset
        {
            get
            {
                return mSphericalOffset;
            }
            // Raises only OnDisplayPropertyChanged, and only after initialization. It does not
            // invalidate the control.
            set
            {
                if (mSphericalOffset != value)
                {
                    mSphericalOffset = value;

                    if (Initialized)
                    {
                        OnDisplayPropertyChanged();
                    }
                }
            }
        }

        #endregion

        #region [writable properties]

        /// <summary>
        /// Scroll-Vergrößerung im Vollbild
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(Padding), "0,0,0,0")]
        public Padding ScrollEnlargement
        {
            get
            {
                return mScrollEnlargement;
            }
            // Stored only. This setter triggers no repaint or layout change.
            set
            {
                if (mScrollEnlargement != value)
                {
                    mScrollEnlargement = value;
                }
            }
        }

        /// <summary>
        /// GUID des Videomodes für das Display (alle 3D-Modis im Setup.Renderstack.xml@\form\tabs\ [Video]\Anaglyph)
        /// </summary>
        [Category("Style")]
        [Description("e.g. MediaDisplayType_AnaglpyhRC")]
        [DefaultValue(typeof(Guid), "Empty")]
        public Guid DisplayType
        {
            get
            {
                return mDisplayType;
            }
            // UpdateMediaDisplay runs even before initialization, so RealDisplayType and Metric
            // already fit a type set during setup. The property event and the repaint are held
            // back until Initialized.
            set
            {
                if (mDisplayType != value)
                {
                    mDisplayType = value;

                    UpdateMediaDisplay();

                    if (Initialized)
                    {
                        OnPropertyChanged(new PropertyEventArgs("DisplayType"));
                        Invalidate();
                    }
                }
            }
        }

        /// <summary>
        /// finaler DisplayType (originalsignal oder gefiltertes Signal)
        /// </summary>
        [Category("Style")]
        [Description("e.g. MediaDisplayType_AnaglpyhRC")]
        [DefaultValue(typeof(Guid), "Empty")]
        public Guid RealDisplayType { get; private set; }

        /// <summary>
        /// Tiefe der Null-Parallaxe
        /// </summary>
        [Category("Style")]
        [DefaultValue(typeof(float), "1")]
        public float ZeroParallaxDepth
        {
            get
            {
                return mZeroParallaxDepth;
            }
            set
            {
                SetZeroParallaxDepth(value, true, true);
            }
        }

        /// <summary>
        /// Standard-Text anzeigen, wenn kein Medium geöffnet ist
        /// </summary>
        [Category("Switches")]
        [Description("Text 'Media?' anzeigen, wenn kein Media geöffnet ist")]
        [DefaultValue(true)]
        public bool ShowDefaultNoMediaText
        {
            get
            {
                return mShowDefaultNoMediaText;
            }
            // Repaints only once initialized; before that, the flag is simply stored.
            set
            {
                if (mShowDefaultNoMediaText != value)
                {
                    mShowDefaultNoMediaText = value;
                    if (Initialized)
                        Invalidate();
                }
            }
        }

        /// <summary>
        /// Media automatisch vom MediaService übernehmen
        /// </summary>
        [Category("Switches")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AutoMedia
        {
            get
            {
                return mAutoMedia;
            }
            set
            {
                mAutoMedia = value;
            }
        }

        /// <summary>
        /// Media beim Überschreiben schließen
        /// </summary>
        [Category("Switches")]
        [Browsable(true)]
        [Description("True -> Media wird beim Überschreiben via Close() geschlossen")]
        [DefaultValue(false)]
        public bool AutoCloseMedia
        {
            get
            {
                return mAutoCloseMedia;
            }
            set
            {
                mAutoCloseMedia = value;
            }
        }

        /// <summary>
        /// SynRefresh ein/ausschalten
        /// </summary>
        [Category("Switches")]
        [Description("Enables asynchronous Paint-Frame")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool AsynRefresh
        {
            // Always false while MediaProperty reports Playing, whatever the setting. Otherwise
            // both the flag and the timer must be on. Because of this, RefreshFrame takes the
            // direct Invalidate path during playback.
            get
            {
                if ((MediaProperty != null) && MediaProperty.Playing)
                    return false;
                return mAsynRefresh && refreshTimer.Enabled;
            }
            // The flag and the timer's Enabled state are switched together. Enabling the property
            // starts the timer even if no media is loaded.
            set
            {
                mAsynRefresh = value;
                refreshTimer.Enabled = value;
            }
        }

        /// <summary>
        /// AsynRefresh Interval (als ms. 40ms=25 fps)
        /// </summary>
        [Category("Switches")]
        [Description("Asynchronous Paint-Frame Interval as ms.")]
        [Browsable(true)]
        [DefaultValue(typeof(int), "50")]
        public int AsynRefreshInterval
        {
            // Reads the timer's interval directly, with no separate field. For example, 40 ms
            // gives 25 timer ticks per second.
            get
            {
                return refreshTimer.Interval;
            }
            // The value goes straight to refreshTimer without any check in this setter.
            set
            {
                refreshTimer.Interval = value;
            }
        }

        /// <summary>
        /// Ermittlung des Displaybildes zw. zwischen 1. Field/2. Field/(Als bildfolge)fieldweave
        /// </summary>
        [Category("Switches")]
        [Description("Display only one field or both (by interlaced)")]
        [DefaultValue(typeof(MedullaMedia.DeinterlaceModeType), "OnlyTopField")]
        public MedullaMedia.DeinterlaceModeType DisplayFieldType
        {
            get
            {
                return mDisplayFieldType;
            }
            // The repaint and OnDisplayFieldTypeChanged are skipped while the control is disposing
            // or not yet initialized, but the field is still updated.
            set
            {
                if (mDisplayFieldType != value)
                {
                    mDisplayFieldType = value;
                    if (Initialized && !Disposing)
                    {
                        Invalidate();
                        OnDisplayFieldTypeChanged(EventArgs.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Playbackthread einschalten
        /// </summary>
        [Category("Switches")]
        [Description("Playback with an extra thread")]
        [DefaultValue(true)]
        public bool PlayThreadEnabled
        {
            get
            {
                return mPlayThreadEnabled;
            }
            // The DisplayScale setter reads this flag. Only with it on does a zoom change wait for
            // the play thread to produce a new DisplayOption.
            set
            {
                mPlayThreadEnabled = value;
            }
        }

        /// <summary>
        /// Im Playback die mehrzeiligen Performance-Infos anzeigen
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(bool), "false")]
        public bool PlayDetailsViewVisible
        {
            get
            {
                return mPlayDetailsViewVisible;
            }
            set
            {
                mPlayDetailsViewVisible = value;
            }
        }

        /// <summary>
        /// InvalidateMode (on->jede änderung | weave-> nur beim renderstart eines neuen frames)
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(InvalidateModeType), "NewRenderFrame")]
        public InvalidateModeType InvalidateMode
        {
            get
            {
                return mInvalidateMode;
            }
            // Stored only. Nothing in this part reads the mode.
            set
            {
                mInvalidateMode = value;
            }
        }

        /// <summary>
        /// True -> Drop von Einzelbilder automatisch. als Sequenz erkennen und nach Rückfrage laden
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(Boolean), "false")]
        [Description("True -> Drop von Einzelbilder automatisch. als Sequenz erkennen und nach Rückfrage laden")]
        public bool AutoDetectImageSequence
        {
            get
            {
                return mAutoDetectImageSequence;
            }
            set
            {
                mAutoDetectImageSequence = value;
            }
        }

        /// <summary>
        /// im Falle einer schlechten Playback-Geschwindigkeit eine Warnung zeigen
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(Boolean), "true")]
        [Description("In case of a low Playback rate, a Warning will displayed")]
        public bool LowPlaybackWarningEnabled
        {
            get
            {
                return mLowPlaybackWarningEnabled;
            }
            set
            {
                mLowPlaybackWarningEnabled = value;
            }
        }

        /// <summary>
        /// Während dem Playback die echt Ausgabegröße zur Frame-Berechnung verwenden
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        [Description("Während dem Playback die echte Ausgabegröße zur Frame-Berechnung verwenden")]
        public bool UseDisplaySizeAtPlaybackEnabled
        {
            get
            {
                return mUseDisplaySizeAtPlaybackEnabled;
            }
            set
            {
                mUseDisplaySizeAtPlaybackEnabled = value;
            }
        }

        /// <summary>
        /// bei niedriger Geschwindigkeit die Zoomstufe der Anzeige halbieren
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        [Description("Bei zu geringer Geschwindigkeit. die Frame-size verringern (setzt UseDisplaySizeAtPlaybackEnabled voraus)")]
        public bool ReducePlaybackFrameSizeAtLowSpeedEnabled
        {
            get
            {
                return mReducePlaybackFrameSizeAtLowSpeedEnabled;
            }
            set
            {
                mReducePlaybackFrameSizeAtLowSpeedEnabled = value;
            }
        }

        /// <summary>
        /// Scale-Render factor bei schlechter Playackrate
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(float), "1")]
        public float MaximumPlaybackRenderScale
        {
            get
            {
                return mMaximumPlaybackRenderScale;
            }
            // Raises a PropertyEventArgs named after the property, but only on a real change after
            // initialization.
            set
            {
                if (mMaximumPlaybackRenderScale != value)
                {
                    mMaximumPlaybackRenderScale = value;
                    if (Initialized)
                        OnPropertyChanged(new PropertyEventArgs("MaximumPlaybackRenderScale"));
                }
            }
        }

        /// <summary>
        /// maximaler Scale-Render factor im Pause-Modus
        /// </summary>
        [Category("Switches")]
        [DefaultValue(typeof(float), "1")]
        public float MaximumPauseRenderScale
        {
            get
            {
                return mMaximumPauseRenderScale;
            }
            set
            {
                if (mMaximumPauseRenderScale != value)
                {
                    mMaximumPauseRenderScale = value;
                    if (Initialized)
                        OnPropertyChanged(new PropertyEventArgs("MaximumPauseRenderScale"));
                }
            }
        }

        /// <summary>
        /// Playback-Zeit (ms) gemäß 60Hz. (normal sind es die registriertn Zeiteinheiten des AudioRenderers)
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        [Description("Höhere Playback-Rate (max. 60Hz) anstatt (max. 30Hz) verwenden")]
        public bool UseHighPlaybackRateEnabled
        {
            get
            {
                return mUseHighPlaybackRateEnabled;
            }
            // Only while playing, the playback time is recalculated and then ClearPlayFrames runs.
            // The time is updated first, so anything prepared after the clear already uses the new
            // rate. When paused, only the flag changes.
            set
            {
                if (mUseHighPlaybackRateEnabled != value)
                {
                    mUseHighPlaybackRateEnabled = value;
                    if (Playing)
                    {
                        UpdatePlaybackTime();
                        ClearPlayFrames();
                    }
                }
            }
        }

        /// <summary>
        /// keine geschätzte Latenz der Bildausgabe -> besser für Playback ohne A/V-Renderer, weniger genau als im Renderer-Modus
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        public bool UseNonePlaybackLatency
        {
            get
            {
                return mNonePlaybackLatency;
            }
            // Same sequence as UseHighPlaybackRateEnabled: recalculate the playback time, then
            // ClearPlayFrames, and both only while Playing.
            set
            {
                if (mNonePlaybackLatency != value)
                {
                    mNonePlaybackLatency = value;
                    if (Playing)
                    {
                        UpdatePlaybackTime();
                        ClearPlayFrames();
                    }
                }
            }
        }

        /// <summary>
        /// PixelSize zur Frame-Ermittlung an die Edit-Anzeige anpassen
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        [Description("PixelSize zur Frame-Ermittlung an die Edit-Anzeige anpassen")]
        public bool ReduceEditFrameSize
        {
            get
            {
                return mReduceEditFrameSize;
            }
            // The DisplayScale setter reads this flag to decide whether a zoom change must drop
            // the stored frame time code when paused.
            set
            {
                mReduceEditFrameSize = value;
            }
        }

        /// <summary>
        /// DisplayZoom und Cropping nicht mit Plugin sondern im Decoder ausführen
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        [Description("Zoom bzw. ROI nicht im Control sondern durch den Decoder berechnen lassen")]
        public bool ImageZoomViaDecoder
        {
            get
            {
                return mImageZoomViaDecoder;
            }
            // The DisplayScale setter also reads this flag, together with ReduceEditFrameSize.
            set
            {
                mImageZoomViaDecoder = value;
            }
        }

        /// <summary>
        /// Event DisplayFrameChanged im Playback feuern
        /// </summary>
        [Category("Switches")]
        [Description("True -> Event DisplayFrameChanged auch während dem Playback auslösen")]
        [Browsable(true)]
        [DefaultValue(true)]
        public bool FireDisplayFrameEventOnPlayback
        {
            get
            {
                return mFireDisplayFrameEventOnPlayback;
            }
            set
            {
                mFireDisplayFrameEventOnPlayback = value;
            }
        }

        /// <summary>
        /// Anzeige der Editoren im Playback
        /// </summary>
        [Category("Switches")]
        [Description("Editors auch während dem Playback zeichnen")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool PaintEditorsOnPlayback
        {
            get
            {
                return mPaintEditorsOnPlayback;
            }
            set
            {
                mPaintEditorsOnPlayback = value;
            }
        }

        /// <summary>
        /// Refresh des Frames beim Set der Property DisplayFrame aufforderm
        /// </summary>
        [Category("Switches")]
        [Description("Defines the behavior of the property DisplayFrame")]
        [Browsable(true)]
        [DefaultValue(typeof(RefreshBehave), "Default")]
        public RefreshBehave DisplayFrameRefresh
        {
            get
            {
                return mDisplayFrameRefresh;
            }
            set
            {
                mDisplayFrameRefresh = value;
            }
        }

        /// <summary>
        /// Refresh des Frames wenn sich die UI-Time-Range verändert
        /// </summary>
        [Category("Switches")]
        [Description("True -> Frame Refresh auslösen, wenn sich Time-Range verändert")]
        [Browsable(true)]
        [DefaultValue(false)]
        public bool RefreshFrameOnTimeRangeChanged
        {
            get
            {
                return mRefreshFrameOnTimeRangeChanged;
            }
            set
            {
                mRefreshFrameOnTimeRangeChanged = value;
            }
        }

        [Category("Switches")]
        [DefaultValue(false)]
        public bool MediaDisplayAllowed
        {
            get
            {
                return mMediaDisplayAllowed;
            }
            // A plain flag. Setting it causes no repaint and no event here.
            set
            {
                mMediaDisplayAllowed = value;
            }
        }

        /// <summary>
        /// ShowSphereOverlayGrid
        /// </summary>
        [Category("Switches")]
        [DefaultValue(false)]
        public bool ShowSphereOverlayGrid
        {
            get
            {
                return mShowSphereOverlayGrid;
            }
            // Repaints and raises the property event only on a real change after initialization.
            set
            {
                if (mShowSphereOverlayGrid != value)
                {
                    mShowSphereOverlayGrid = value;
                    if (Initialized)
                    {
                        Invalidate();
                        OnPropertyChanged(new PropertyEventArgs("ShowSphereOverlayGrid"));
                    }
                }
            }
        }

        /// <summary>
        /// Dauer der Bildberechnung im letzten Durchlauf (ms)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public double RenderFrameTime
        {
            get
            {
                return mRenderFrameTime;
            }
            // EndNormalRenderFrame writes this value. The change event fires only when the
            // duration differs from the previous one and the control is initialized and not
            // disposing.
            set
            {
                if (mRenderFrameTime != value)
                {
                    mRenderFrameTime = value;
                    if (Initialized && !Disposing)
                        OnRenderFrameTimeChanged(EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// FrameStep des Playbacks
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public float PlaybackFrameStep { get { return mPlaybackFrameStep; } }

        /// <summary>
        /// PlaybackService -> Media wird nicht gerendert, HoldFrame wird angezeigt
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Waiting
        {
            // Passes through to MediaService. Without a service, reads return false and writes are
            // silently dropped.
            get
            {
                return (MediaService != null) && MediaService.Waiting;
            }
            private set
            {
                if (MediaService != null)
                    MediaService.Waiting = value;
            }
        }

        /// <summary>
        /// Display is available (false -> DisplayCls-runtime not available)
        /// </summary>
        [Browsable(false)]
        public bool Displayable
        {
            // True as soon as a DisplayOption has been produced. Until then, no draw bounds are
            // known.
            get
            {
                return LastDisplayOption != null;
            }
        }

        /// <summary>
        /// ValidEditMetric  (false -> DisplayCls-runtime not available)
        /// </summary>
        [Browsable(false)]
        public bool ValidEditMetric { get; private set; }

        #endregion

        #region [begin render stack]

        /// <summary>
        /// Must run before EndNormalRenderFrame, which subtracts the time stored here.
        /// </summary>
        private void StartNormalRenderFrame()
        {
            RenderFrameStartTime = SystemTime;
        }

        private void EndNormalRenderFrame()
        {
            // The duration is the difference of two SystemTime readings. For example, a start of
            // 1000 and an end of 1016 give 16.
            RenderFrameTime = SystemTime - RenderFrameStartTime;
        }

        #endregion

        #endregion

        #region [methods]

        /// <summary>
        /// When a MediaService is present, its Media is the only source. If that Media is null,
        /// VideoStreamInf becomes null even when mMedia is set. This should run before
        /// UpdateMediaDisplay, which reads VideoStreamInf.
        /// </summary>
        private void UpdateVideoStreamInf()
        {
            if (MediaService != null)
            {
                ISuperMedia media = MediaService.Media;
                if (media == null)
                    VideoStreamInf = null;
                else
                    VideoStreamInf = media.VideoStreamInf;
            }
            else 
            {
                if (mMedia == null)
                    VideoStreamInf = null;
                else
                    VideoStreamInf = mMedia.VideoStreamInf;
            }
        }

        //ermittelt S3D/Spherical und den finalen DisplayType; true -> RealDisplayType hat sich geändert
        private bool UpdateMediaDisplay()
        {
            // Every flag is reset to its default on each call. S3DEyeMask 3 sets both bits, 0x01
            // and 0x02, which the code below ties to the left and right eye types.
            bool ret = false;
            S3D = false;
            Spherical = false;
            ValidEditMetric = true;
            S3DEyeMask = 3;

            // Without stream info, S3D and Spherical stay false and DisplayOrientation keeps its
            // previous value, because it is not reset above.
            if (VideoStreamInf != null)
            {
                S3D = (VideoStreamInf.FramePacking == MediaParam.FramePacking_S3D_SideBySide) ||
                      (VideoStreamInf.FramePacking == MediaParam.FramePacking_S3D_TopBottom);
                Spherical = VideoStreamInf.CameraType == MediaParam.CameraType_Spherical;
                // When orientation handling is turned off, the standard orientation is forced,
                // whatever the stream reports.
                if (DisplayOrientationEnabled)
                    DisplayOrientation = VideoStreamInf.DisplayOrientation;
                else
                    DisplayOrientation = MediaParam.DisplayOrientation_Standard;
            }

            Guid displayType = DisplayType;
            Guid finalDisplayType = DisplayType;
            // Two different GUIDs both count as anaglyph. Together with the single-eye types they
            // form the eye-based group tested below.
            bool anaglyphDisplayType = displayType == MediaParam.MediaDisplayType_AnaglpyhRC || displayType == MediaParam.MediaDisplayType_AnaglpyhContrast;
            bool onlyLeftEyeDisplayType = displayType == MediaParam.MediaDisplayType_OnlyLeftEye;
            bool onlyRightEyeDisplayType = displayType == MediaParam.MediaDisplayType_OnlyRightEye;
            bool eyeDisplayType = anaglyphDisplayType || onlyLeftEyeDisplayType || onlyRightEyeDisplayType;

            // The mask narrows only for stereo media with a single-eye type. Anaglyph keeps the
            // value 3, with both eyes.
            if (S3D)
            {
                if (onlyLeftEyeDisplayType)
                {
                    S3DEyeMask = 0x01;
                }
                else if (onlyRightEyeDisplayType)
                {
                    S3DEyeMask = 0x02;
                }
            }

            // Stereo media without an eye-based type, and spherical media with no display type at
            // all, mark the edit metric as invalid.
            if (S3D)
            {
                if (!eyeDisplayType)
                    ValidEditMetric = false;
            }
            else if (Spherical)
            {
                if (displayType == Guid.Empty)
                    ValidEditMetric = false;
            }
            else if (eyeDisplayType)
            {
                // Flat 2D media has no eyes to pick, so an eye-based type is dropped. MediaDisplay
                // then receives Guid.Empty and the metric is built as NormalMetric(this, 0).
                displayType = Guid.Empty;
                finalDisplayType = Guid.Empty;
            }

            // The display type and orientation are passed on before the metric check. This happens
            // even when the metric stays the same.
            if (MediaDisplay != null)
            {
                MediaDisplay.DisplayType = displayType;
                MediaDisplay.DisplayOrientation = DisplayOrientation;
            }

            // The metric is rebuilt when the effective display type changes or when the current
            // metric kind no longer matches the spherical state of the media.
            if (RealDisplayType != displayType || (Metric is SphericalMetric) != (Spherical && eyeDisplayType))
            {
                // Example: spherical media with OnlyLeftEye. displayType keeps the GUID, so if
                // RealDisplayType held anything else it is replaced and the branch below builds
                // SphericalMetric(this, -1).
                RealDisplayType = displayType;
                // For spherical media, anaglyph gives 0, left eye -1 and right eye 1 in a
                // SphericalMetric. Any other type, including Empty, falls back to
                // NormalMetric(this, 0).
                if (Spherical)
                {
                    if (finalDisplayType == MediaParam.MediaDisplayType_AnaglpyhRC || finalDisplayType == MediaParam.MediaDisplayType_AnaglpyhContrast)
                    {
                        Metric = new SphericalMetric(this, 0);
                    }
                    else if (finalDisplayType == MediaParam.MediaDisplayType_OnlyLeftEye)
                    {
                        Metric = new SphericalMetric(this, -1);
                    }
                    else if (finalDisplayType == MediaParam.MediaDisplayType_OnlyRightEye)
                    {
                        Metric = new SphericalMetric(this, 1);
                    }
                    else
                    {
                        Metric = new NormalMetric(this, 0);
                    }
                }
                else if (finalDisplayType == MediaParam.MediaDisplayType_OnlyLeftEye)
                {
                    Metric = new NormalMetric(this, -1);
                }
                else if (finalDisplayType == MediaParam.MediaDisplayType_OnlyRightEye)
                {
                    Metric = new NormalMetric(this, 1);
                }
                else
                {
                    Metric = new NormalMetric(this, 0);
                }
                ret = true;
            }

            // The slider flag is set even before initialization, so the sliders are rebuilt on
            // their next update. The event and the repaint wait for Initialized.
            if (ret)
            {
                NeedUpdateSliders = true;
                if (Initialized)
                {
                    OnDisplayPropertyChanged();
                    Invalidate();
                }
            }

            return ret;
        }

        /// <summary>
        /// MediaProperty is dereferenced without a check, so callers must make sure it exists.
        /// </summary>
        private void ReadTimeValues()
        {
            PlayTimeBounds = MediaProperty.EditTimeRange;
        }

        /// <summary>
        /// ermittelt den Bereich für eine Verschiebung des Bildes (> 0Deg) - Blickrichtung (grad)
        /// 
        /// kann durch DisplayScale reduziert werden
        /// </summary>
        private Point GetMaximumSphericalDisplayRotationDEG()
        {
            // Example: a maximum of π/2 rad, DisplayScale 0.5 and SphericalSliderScale 10 give
            // 0.785 rad, which is 45°, which becomes 450 slider units. At a scale of 1 or more,
            // the range is not reduced.
            PointF v = MaximumSphericalRotationRAD;
            if (DisplayScale < 1)
            {
                v.X *= DisplayScale;
                v.Y *= DisplayScale;
            }
            return new Point(
                (int)Math.Round(v.X * 180f / Math.PI * SphericalSliderScale),
                (int)Math.Round(v.Y * 180f / Math.PI * SphericalSliderScale)
            );
        }

        /// <summary>
        /// aktuellen Frame-Schritt des Playbacks im Verlauf speichern
        /// </summary>
        private void StorePlayingDisplayFrameState()
        {
            // Shifts the history one slot toward index 0 and drops the oldest entry. The newest
            // frame step goes into the last slot. For example, [1,2,2,1] with a step of 3 becomes
            // [2,2,1,3]. The array must have at least one element.
            Array.Copy(mPlaybackFrameStepArray, 1, mPlaybackFrameStepArray, 0, 
                mPlaybackFrameStepArray.Length - 1);
            // The step is the difference between the current and the previous displayed frame
            // number, truncated by the cast to int.
            mPlaybackFrameStepArray[mPlaybackFrameStepArray.Length-1] = (int)(PlaybackCurrDisplayFrameNumber - PlaybackPredDisplayFrameNumber);
        }

        /// <summary>
        /// Verlauf der Frame-Schritte des Playbacks zurücksetzen
        /// </summary>
        private void ResetPlayingDisplayFrameState()
        {
            // Clears the history to zeros from the last index down to 0. No allocation is made, so
            // the array length does not change.
            int i = mPlaybackFrameStepArray.Length;
            while ((--i) >= 0)
            {
                mPlaybackFrameStepArray[i] = 0;
            }
        }

        private void UpdateMedia()
        {
            // Only with AutoMedia on does the control follow MediaService. A missing service or a
            // missing service media closes the current media.
            if (AutoMedia)
            {
                if (MediaService == null)
                    CloseMedia();
                else if (MediaService.Media == null)
                    CloseMedia();
                else if (CreateMedia != null)
                    SetMedia(CreateMedia(MediaService.Media), MediaService.MediaID);
                else
                    SetMedia(MediaService.Media, MediaService.MediaID);
                NeedUpdateDisplayFrameStatus = true;
            }
            // Playback parameters are reset even when AutoMedia is off and the media did not
            // change.
            ResetPlaybackParams();
        }

        private void InvalidateVideoBorder(DisplayOption dis)
        {
            // Without a DisplayOption, there are no image bounds to exclude, so the whole control
            // is invalidated.
            if (dis == null)
                Invalidate();
            else
            {
                // The video region is cut out of the client rectangle, so only the border area
                // around the image is invalidated and the video itself is not repainted. Regions of
                // rectangles, not of paths: Mono turns a path region into a bitmap, which fails
                // (out of memory) for an image zoomed past about 3.
                using (Region controlRg = new Region(ClientRectangle))
                {
                    // Only the part of DrawBounds inside the client area is removed. Bounds larger
                    // than the control leave no border to repaint.
                    controlRg.Exclude(dis.DrawBounds);
                    Invalidate(controlRg);
                }
            }
        }

        private bool RefreshFrame()
        {
            bool paintImmediate = false;

            // Written before either path runs, so the frame time shown no longer matches any real
            // time code and the next paint must fetch the frame again.
            DisplayFrameTimeCode = Double.MaxValue;

            if (AsynRefresh)
            {
                // In asynchronous mode nothing is painted here. The flag is left for the
                // timer-driven path, and the method returns false.
                RedrawRequired = true;
            }
            else
            {
                // A nested call made while a refresh is in progress does nothing and returns
                // false.
                if (RefreshFrameEnterCount == 0)
                {
                    try
                    {
                        ++RefreshFrameEnterCount;
                        // AsynRefresh is read again here. Its value depends on Playing and the
                        // timer, and while it stays false, paintImmediate becomes true.
                        if ((MediaProperty != null) && AsynRefresh && MediaProperty.Playing)
                            paintImmediate = false;
                        else
                            paintImmediate = true;
                        if (paintImmediate)
                        {
                            Invalidate();
                        }
                    }
                    finally
                    {
                        // Runs in finally, so the counter returns to zero even if Invalidate
                        // throws. Without it, later refreshes would be blocked.
                        --RefreshFrameEnterCount;
                    }
                }
            }
            return paintImmediate;
        }
        private void RefreshPendingFrame()
        {
            // Does nothing while playing or when no MediaProperty exists. During playback, frames
            // come from the playback path instead.
            if ((MediaProperty != null) && (!MediaProperty.Playing))
            {
                if (AsynRefresh)
                {
                    // In asynchronous mode the bitmap is rebuilt from the display frame first, so
                    // the following Invalidate paints the current content and not a stale bitmap.
                    UpdateBitmapFromDisplayFrame();
                }
                Invalidate();
            }
        }

        #endregion

    }
}
