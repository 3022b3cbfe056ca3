/*
 * Enables or disables a set of ribbon commands and gear components according to the content type
 * of the route piece in the current domain. The component registers itself with a
 * WindowManagerComponent, and once it is given a WindowManager it subscribes to DomainChanged and
 * runs Update on each change. The controlled commands are plain properties assigned from outside,
 * and Update skips any that are null. Pen content enables the mirror and walking commands, Drawing
 * content enables bold and dash lines, and either type enables the path commands and the timing
 * button.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using System.Windows.Forms;
using melveLia.Heroglyph.UI;
using melveLia.UI.FacileCanvas;
using melveLia.UI.Controls;

namespace melveLia.Heroglyph.UI.Components {
    public class RouteGearComponent : Component, IWindowManagerRef {

        private IContainer components;

        #region Heritage

        private WindowManagerComponent mWindowManagerComponent;
        private WindowManager mWindowManager;

        private KryptonCommand mMirroGlyphCommand;

        private KryptonCommand mPathBlurLessCommand;

        private KryptonCommand mPathBlurMedCommand;

        private KryptonCommand mPathBlurGreatCommand;

        private KryptonCommand mPathFlipHorizontalCommand;

        private KryptonCommand mPathFlipVerticalCommand;

        private KryptonCommand mPathReverseCommand;

        private KryptonCommand mPathSyncCommand;

        private BoldGearComponent mBoldLineCommand;

        private DashGearComponent mDashLineCommand;

        private DropDownPresetGearComponent mWalkingCommand;

        private KryptonRibbonGroupButton mTimingRibbonButton;

        #endregion

        public RouteGearComponent() {
            InitializeComponent();
        }

        /// <summary>
        /// Adding itself to the container means the container disposes it together with its other
        /// components.
        /// </summary>
        public RouteGearComponent(IContainer container) {
            container.Add(this);

            InitializeComponent();
        }

        #region Component Designer generated code
        
        private void InitializeComponent() {
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Clearing WindowManager through its setter unsubscribes DomainChanged, and Update is
            // not run for null; clearing WindowManagerComponent then calls Remove(this).
            if (disposing)
            {
                // release WindowManager first
                WindowManager = null;
                // remove serverComponent after WM
                WindowManagerComponent = null;
            }
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return this.mWindowManager; }

            // The old manager is unsubscribed before being replaced, so assigning the same manager
            // twice leaves exactly one handler, and Update runs at once so states match the new
            // manager.
            set {
                if (this.mWindowManager != null)
                {
                    this.mWindowManager.DomainChanged -= new EventHandler<NotifyArgs>(this.mWindowManager_DomainChanged);
                }
                this.mWindowManager = value;
                if (this.mWindowManager != null)
                {
                    this.mWindowManager.DomainChanged += new EventHandler<NotifyArgs>(this.mWindowManager_DomainChanged);
                    Update();
                }
            }
        }

        [Category("Definition")]
        [DefaultValue(null)]
        public WindowManagerComponent WindowManagerComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWindowManagerComponent; }
            
            // Detaches from the previous WindowManagerComponent before attaching to the new one,
            // and null only detaches.
            set {
                if (this.mWindowManagerComponent != null)
                {
                    this.mWindowManagerComponent.Remove(this);
                }
                this.mWindowManagerComponent = value;
                if (this.mWindowManagerComponent != null)
                {
                    this.mWindowManagerComponent.Add(this);
                }
            }
        }

        /// <summary>
        /// These setters only store the reference and do not call Update, so a command assigned
        /// after the WindowManager keeps its state until the next DomainChanged.
        /// </summary>
        public KryptonRibbonGroupButton TimingRibbonButton
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mTimingRibbonButton; }
            set { mTimingRibbonButton = value; }
        }

        public KryptonCommand MirroGlyphCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mMirroGlyphCommand; }
            set { mMirroGlyphCommand = value; }
        }

        public KryptonCommand PathBlurLessCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathBlurLessCommand; }
            set { mPathBlurLessCommand = value; }
        }

        public KryptonCommand PathBlurMedCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathBlurMedCommand; }
            set { mPathBlurMedCommand = value; }
        }

        public KryptonCommand PathBlurGreatCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathBlurGreatCommand; }
            set { mPathBlurGreatCommand = value; }
        }

        public KryptonCommand PathFlipHorizontalCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathFlipHorizontalCommand; }
            set { mPathFlipHorizontalCommand = value; }
        }

        public KryptonCommand PathFlipVerticalCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathFlipVerticalCommand; }
            set { mPathFlipVerticalCommand = value; }
        }

        public KryptonCommand PathReverseCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathReverseCommand; }
            set { mPathReverseCommand = value; }
        }

        public KryptonCommand PathSyncCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPathSyncCommand; }
            set { mPathSyncCommand = value; }
        }

        public BoldGearComponent BoldLineCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mBoldLineCommand; }
            set { mBoldLineCommand = value; }
        }

        public DashGearComponent DashLineCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mDashLineCommand; }
            set { mDashLineCommand = value; }
        }

        public DropDownPresetGearComponent WalkingCommand
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mWalkingCommand; }
            set { mWalkingCommand = value; }
        }

        /// <summary>
        /// Runs only while WindowManager is set, from the WindowManager setter or the DomainChanged
        /// handler.
        /// </summary>
        private void Update()
        {
            DomainStatus ds = DomainStatus.Current(WindowManager);
            // Generic is passed as the second argument, and for Generic or any type other than Pen
            // or Drawing, every referenced command below is disabled.
            PieceContentType routePieceValue = ds.GetPieceContentValue(DomainAttribute.RoutePiece, PieceContentType.Generic);
            if(MirroGlyphCommand != null)
                MirroGlyphCommand.Enabled = routePieceValue == PieceContentType.Pen;
            if(WalkingCommand != null)
                WalkingCommand.Enabled = routePieceValue == PieceContentType.Pen;
            if (BoldLineCommand != null)
                BoldLineCommand.Enabled = routePieceValue == PieceContentType.Drawing;
            if (DashLineCommand != null)
                DashLineCommand.Enabled = routePieceValue == PieceContentType.Drawing;
            // path
            bool rpv = routePieceValue == PieceContentType.Pen || routePieceValue == PieceContentType.Drawing;
            if (PathBlurLessCommand != null)
                PathBlurLessCommand.Enabled = rpv;
            if (PathBlurMedCommand != null)
                PathBlurMedCommand.Enabled = rpv;
            if (PathBlurGreatCommand != null)
                PathBlurGreatCommand.Enabled = rpv;
            if (PathFlipHorizontalCommand != null)
                PathFlipHorizontalCommand.Enabled = rpv;
            if (PathFlipVerticalCommand != null)
                PathFlipVerticalCommand.Enabled = rpv;
            if (PathReverseCommand != null)
                PathReverseCommand.Enabled = rpv;
            if (PathSyncCommand != null)
                PathSyncCommand.Enabled = rpv;
            // Timing
            if (TimingRibbonButton != null)
                TimingRibbonButton.Enabled = rpv;
        }

        /// <summary>
        /// Every domain change re-evaluates all command states from scratch.
        /// </summary>
        private void mWindowManager_DomainChanged(object sender, NotifyArgs e)
        {
            Update();
        }
    }
}
