/*
 * Holds a snapshot of a media graph's format as a component that can be placed in a designer:
 * frame size, pixel aspect, duration, frame rate, stream and codec names, splitter, seeking
 * support and flags. UpdateFormat builds a FormatDetector over a BasGraph and copies each detected
 * value into a property whose setter counts real changes in ModifyCount. DisableRaiseEventCount is
 * held above zero during that copy, so Changed is raised at most once at the end rather than once
 * per property. Valid is the exception: its setter raises ValidChanged at once, even in the middle
 * of the copy. InvalidateFormat, like UpdateFormat with null, clears only Valid.
 */
using System;

namespace melveLia.Mercalli.DShow
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;

    using DirectShowLib.Conversion;


    public class FormatComponent : Component
    {
        /// <summary>
        /// Number of property changes since Changed was last raised. It is reset to zero only in
        /// RaiseChangeEvent, just before Changed fires.
        /// </summary>
        private int ModifyCount;
        /// <summary>
        /// While this is above zero, RaiseChangeEvent does nothing and changes just accumulate in
        /// ModifyCount.
        /// </summary>
        private int DisableRaiseEventCount;

        public FormatComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Adding this component to the container makes the container dispose it along with its
        /// other components.
        /// </summary>
        public FormatComponent(System.ComponentModel.IContainer container)
        {
            container.Add(this);

            InitializeComponent();
        }


        [Description("Ein oder mehrere Properties sind verändert")]
        public event EventHandler Changed;

        [Description("Propery 'Valid' changed")]
        public event EventHandler ValidChanged;

        /// <summary>
        /// Raises ValidChanged to the current subscribers. With no subscribers it does nothing.
        /// </summary>
        public virtual void OnValidChanged(EventArgs e)
        {
            if (ValidChanged != null)
            {
                ValidChanged(this, e);
            }
        }

        /// <summary>
        /// RaiseChangeEvent calls this after resetting ModifyCount. A handler that sets
        /// PositioningSupported or AbsoluteSeekSupported therefore starts a fresh count and raises
        /// a nested Changed.
        /// </summary>
        public virtual void OnChanged(EventArgs e)
        {
            if (Changed != null)
            {
                Changed(this, e);
            }

        }

        private bool mValid;
        
        private Size mPixelVideoSize;
        private Decimal mPixelAspectRatio;
        private Decimal mDuration;
        private Decimal mFps;
        private bool mInterlaced;
        private string mBitFormat;
        private string mAudio;
        private bool mPositioningSupported;

        private bool mAbsoluteSeekSupported;
        private FieldOrderMode mFieldOrder;
        private string mCodec;
        private string mAudioCodec;
        private string mCodecBitFormat;
        private string mSplitter;


        private ProductionRequirements mGraphRequirements;
        private bool mIsVideoCodecUnsafe;
        private bool mIsAudioCodecUnsafe;
        private bool mIsSplitterUnsafe;



        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Valid
        {
            [DebuggerStepThrough]
            get { return mValid; }
            // Unlike the other setters, this one raises its own event immediately. Inside
            // UpdateFormat, ValidChanged therefore fires before the remaining properties are
            // copied and before Changed.
            private set
            {
                if (mValid != value)
                {
                    mValid = value;
                    ModifyCount++;
                    OnValidChanged(EventArgs.Empty);
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Size PixelVideoSize
        {
            [DebuggerStepThrough]
            get { return mPixelVideoSize; }
            // This and the following private setters ignore a value equal to the current one. An
            // update that alters nothing leaves ModifyCount at zero, and no Changed is raised.
            private set
            {
                if (mPixelVideoSize != value)
                {
                    mPixelVideoSize = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal PixelAspectRatio
        {
            [DebuggerStepThrough]
            get { return mPixelAspectRatio; }
            private set
            {
                if (mPixelAspectRatio != value)
                {
                    mPixelAspectRatio = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Duration
        {
            [DebuggerStepThrough]
            get { return mDuration; }
            private set
            {
                if (mDuration != value)
                {
                    mDuration = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public decimal Fps
        {
            [DebuggerStepThrough]
            get { return mFps; }
            private set
            {
                if (mFps != value)
                {
                    mFps = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Interlaced
        {
            [DebuggerStepThrough]
            get { return mInterlaced; }
            private set
            {
                if (mInterlaced != value)
                {
                    mInterlaced = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VideoType
        {
            [DebuggerStepThrough]
            get { return mBitFormat; }
            // String properties compare by content, so an equal new string counts as no change.
            private set
            {
                if (mBitFormat != value)
                {
                    mBitFormat = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AudioType
        {
            [DebuggerStepThrough]
            get { return mAudio; }
            private set
            {
                if (mAudio != value)
                {
                    mAudio = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool PositioningSupported
        {
            [DebuggerStepThrough]
            get { return mPositioningSupported; }
            // Publicly settable. Outside UpdateFormat a real change raises Changed immediately.
            // Inside UpdateFormat that raise is suppressed by DisableRaiseEventCount.
            set
            {
                if (mPositioningSupported != value)
                {
                    mPositioningSupported = value;
                    ModifyCount++;
                    RaiseChangeEvent();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AbsoluteSeekSupported
        {
            [DebuggerStepThrough]
            get { return mAbsoluteSeekSupported; }
            // Same behaviour as PositioningSupported: a public setter that counts the change and
            // tries to raise Changed right away.
            set
            {
                if (mAbsoluteSeekSupported != value)
                {
                    mAbsoluteSeekSupported = value;
                    ModifyCount++;

                    RaiseChangeEvent();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FieldOrderMode FieldOrder
        {
            [DebuggerStepThrough]
            get { return mFieldOrder; }
            private set
            {
                if (mFieldOrder != value)
                {
                    mFieldOrder = value;
                    ModifyCount++;
                }
            }
        }



        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string VideoCodec
        {
            [DebuggerStepThrough]
            get { return mCodec; }
            private set
            {
                if (mCodec != value)
                {
                    mCodec = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string AudioCodec
        {
            [DebuggerStepThrough]
            get { return mAudioCodec; }
            private set
            {
                if (mAudioCodec != value)
                {
                    mAudioCodec = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Stream
        {
            [DebuggerStepThrough]
            get { return mCodecBitFormat; }
            private set
            {
                if (mCodecBitFormat != value)
                {
                    mCodecBitFormat = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Splitter
        {
            [DebuggerStepThrough]
            get { return mSplitter; }
            private set
            {
                if (mSplitter != value)
                {
                    mSplitter = value;
                    ModifyCount++;
                }
            }
        }

        public ProductionRequirements GraphRequirements
        {
            [DebuggerStepThrough]
            get { return mGraphRequirements; }
            // Follows the same change-only rule as the other private setters and is copied from
            // the detector within the suppressed block.
            private set
            {
                if (mGraphRequirements != value)
                {
                    mGraphRequirements = value;
                    ModifyCount++;
                }
            }
        }


        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsVideoCodecUnsafe
        {
            [DebuggerStepThrough]
            get { return mIsVideoCodecUnsafe; }
            private set
            {
                if (mIsVideoCodecUnsafe != value)
                {
                    mIsVideoCodecUnsafe = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsAudioCodecUnsafe
        {
            [DebuggerStepThrough]
            get { return mIsAudioCodecUnsafe; }
            private set
            {
                if (mIsAudioCodecUnsafe != value)
                {
                    mIsAudioCodecUnsafe = value;
                    ModifyCount++;
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IsSplitterUnsafe
        {
            [DebuggerStepThrough]
            get { return mIsSplitterUnsafe; }
            private set
            {
                if (mIsSplitterUnsafe != value)
                {
                    mIsSplitterUnsafe = value;
                    ModifyCount++;
                }
            }
        }

        public void InvalidateFormat()
        {
            // Only Valid becomes false. Every other property keeps its last detected value, so
            // readers should check Valid first.
            UpdateFormat(null);
        }

        public void UpdateFormat(BasGraph graph)
        {
            if (graph == null)
            {
                Valid = false;
            }
            else
            {
                // Format detection for the graph happens through this detector. Each assignment
                // below reads one of its properties.
                FormatDetector detector = new FormatDetector(graph);

                // Raised for the whole copy so the public setters below do not fire Changed
                // partway through.
                DisableRaiseEventCount++;

                // Valid is copied first. ValidChanged handlers therefore see the new Valid but the
                // old values of all other properties.
                Valid = detector.Valid;
                PixelVideoSize = detector.PixelVideoSize;
                PixelAspectRatio = detector.PixelAspectRatio;
                Duration = detector.Duration;
                Fps = detector.Fps;
                Interlaced = detector.Interlaced;
                VideoType = detector.VideoType;
                AudioType = detector.AudioType;
                VideoCodec = detector.VideoCodec;
                AudioCodec = detector.AudioCodec;
                Stream = detector.Stream;
                Splitter = detector.Splitter;


                FieldOrder = detector.FieldOrder;
                // These setters call RaiseChangeEvent, which returns without firing while the
                // counter is above zero.
                PositioningSupported = detector.PositioningSupported;
                AbsoluteSeekSupported = detector.AbsoluteSeekSupported;

                GraphRequirements = detector.GraphRequirements;

                IsVideoCodecUnsafe = detector.IsVideoCodecUnsafe;
                IsAudioCodecUnsafe = detector.IsAudioCodecUnsafe;
                IsSplitterUnsafe = detector.IsSplitterUnsafe;

                // now formatinfo has new informations
                DisableRaiseEventCount--;
            }

            // Fires Changed once if anything differed. For example, a new graph that differs only
            // in Fps and Duration gives ModifyCount 2, one Changed event, and a count back at 0.
            // With a null graph, Changed fires only if Valid was true before.
            RaiseChangeEvent();
        }


        private void RaiseChangeEvent()
        {
            // Both conditions are needed: something changed, and no batch copy is in progress. The
            // count is reset before OnChanged so changes made by handlers are counted afresh.
            if (ModifyCount != 0 && DisableRaiseEventCount == 0)
            {
                ModifyCount = 0;
                OnChanged(EventArgs.Empty);
            }
        }


        /// <summary>
        /// Disposes the designer container created in InitializeComponent, then lets Component
        /// finish disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Creates the container that Dispose disposes. Nothing is added to it in this class.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
    }
}
