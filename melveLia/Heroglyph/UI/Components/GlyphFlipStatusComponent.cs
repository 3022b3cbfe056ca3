/*
 * Keeps the enabled and checked state of the glyph, mask and texture flip commands, and of two
 * ribbon buttons, in step with the flip status held by a WindowManager. Assigning WindowManager
 * subscribes to its GlyphFlipStatusChanged event. Each such change attaches a handler to the
 * manager's IdelOneShot event, so the refresh happens on the idle notification rather than at the
 * moment of the change. That handler reads GlyphFlipStatus.Current and pushes the values onto
 * whichever commands and buttons are set. Setting WindowManagerComponent registers this component
 * with it through Add and Remove.
 */
#region Using directives




using ComponentFactory.Krypton.Ribbon;
using ComponentFactory.Krypton.Toolkit;
using System.Collections.Generic;
using melveLia.Heroglyph.UI.Controls;
using System.ComponentModel;


#endregion

namespace melveLia.Heroglyph.UI.Components
{
    /// <summary>
    /// Implements IWindowManagerRef so a WindowManagerComponent can take it through Add; every
    /// command and button reference is optional, and any left null is skipped during the refresh.
    /// </summary>
    public class GlyphFlipStatusComponent :
        Component, IWindowManagerRef
    {     
        #region Fields

        /// <summary>
        /// Container created by InitializeComponent and released in Dispose when disposing is true.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Holds the last WindowManagerComponent assigned, so the setter can call Remove on it
        /// before switching to another.
        /// </summary>
        private WindowManagerComponent mWindowManagerComponent;

        /// <summary>
        /// Backing store for the manager whose events are subscribed; assigning through the
        /// WindowManager property moves those subscriptions, while writing this field directly
        /// would not.
        /// </summary>
        private WindowManager mWindowManager;
        #endregion

        #region Construction / Destruction

        /// <summary>
        /// dispose component
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, where disposing is true.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// GlyphFlipStatusComponent constructor
        /// </summary>
        public GlyphFlipStatusComponent()
        {
            InitializeComponent();
        }

        /// <summary>
        /// GlyphFlipStatusComponent constructor
        /// </summary>
        /// <param name="container"></param>
        public GlyphFlipStatusComponent(IContainer container)
        {
            // Adding itself to the designer container ties this component's lifetime to that
            // container, which disposes it along with the rest.
            container.Add(this);
            InitializeComponent();
        }

        #endregion

        #region Public Members
       

        /// <summary>
        /// Get/Set the glyph flip horizontal command 
        /// </summary>
        public KryptonCommand GlyphFlipHorizonalCommand
        {
            // Plain storage; a command assigned here only picks up the current state on the next
            // idle pass after a flip status change.
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mGlyphFlipHrzCommand; }
            set { mGlyphFlipHrzCommand = value; }
        }
        private KryptonCommand mGlyphFlipHrzCommand;

        /// <summary>
        /// Get/Set the glyph flip vertical command 
        /// </summary>
        public KryptonCommand GlyphFlipVerticalCommand
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mGlyphFlipVrtCommand; }
            set { mGlyphFlipVrtCommand = value; }
        }
        private KryptonCommand mGlyphFlipVrtCommand;

        /// <summary>
        /// Get/Set the mask flip horizontal command 
        /// </summary>
        public KryptonCommand MaskFlipHorizonalCommand
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mMaskFlipHrzCommand; }
            set { mMaskFlipHrzCommand = value; }
        }
        private KryptonCommand mMaskFlipHrzCommand;

        /// <summary>
        /// Get/Set the mask flip vertical command 
        /// </summary>
        public KryptonCommand MaskFlipVerticalCommand
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mMaskFlipVrtCommand; }
            set { mMaskFlipVrtCommand = value; }
        }
        private KryptonCommand mMaskFlipVrtCommand;

        /// <summary>
        /// Get/Set the texture flip horizontal command 
        /// </summary>
        public KryptonCommand TextureFlipHorizonalCommand
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mTextureFlipHrzCommand; }
            set { mTextureFlipHrzCommand = value; }
        }
        private KryptonCommand mTextureFlipHrzCommand;

        /// <summary>
        /// Get/Set the texture flip vertical command 
        /// </summary>
        public KryptonCommand TextureFlipVerticalCommand
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mTextureFlipVrtCommand; }
            set { mTextureFlipVrtCommand = value; }
        }
        private KryptonCommand mTextureFlipVrtCommand;


        /// <summary>
        /// Get/Set the horizontal RibbonButton 
        /// </summary>
        public KryptonRibbonGroupButton HorizontalRibbonButton
        {
            // Unlike the commands, the ribbon buttons show the flip state through Marked rather
            // than Checked.
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mHorizontalRibbonButton; }
            set { mHorizontalRibbonButton = value; }
        }
        private KryptonRibbonGroupButton mHorizontalRibbonButton;

        /// <summary>
        /// Get/Set the vertical RibbonButton 
        /// </summary>
        public KryptonRibbonGroupButton VerticalRibbonButton
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mVerticalRibbonButton; }
            set { mVerticalRibbonButton = value; }
        }
        private KryptonRibbonGroupButton mVerticalRibbonButton;
        #endregion

        #region IWindowManagerRef Members

        /// <remarks>
        /// Exposed to the toolbox with WindowManagerComponent
        /// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]        
        public WindowManager WindowManager
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mWindowManager; }
            // Both events are detached from the old manager before the swap, so neither its status
            // changes nor an idle handler still pending on it keep calling this component.
            set
            {             
                if (mWindowManager != null)
                {
                    mWindowManager.GlyphFlipStatusChanged -= WindowManager_GlyphFlipStatusChanged;
                    mWindowManager.IdelOneShot -= mWindowManager_IdelOneShot;
                }
                mWindowManager = value;
                if (mWindowManager != null)
                {
                    // Only the status-change event is attached here; the idle handler is attached
                    // later, once per change.
                    mWindowManager.GlyphFlipStatusChanged += WindowManager_GlyphFlipStatusChanged;
                }
            }
        }

        /// <summary>
        /// Expose the WindowManagerComponent in the toolbox       
        /// </summary>        
        public WindowManagerComponent WindowManagerComponent
        {
            [System.Diagnostics.DebuggerStepThrough()]
            get { return mWindowManagerComponent; }
            // Calls Remove on the previous component before Add on the new one; assigning the same
            // instance again removes it and then re-adds it.
            set
            {                
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Remove(this);
                mWindowManagerComponent = value;
                if (mWindowManagerComponent != null)
                    mWindowManagerComponent.Add(this);
            }
        }

      
        #endregion

        #region EventHandlers

        /// <summary>
        /// Reads a single status snapshot and applies it. The horizontal and vertical enabled flags
        /// are shared by the glyph, mask and texture commands of the matching axis and by the two
        /// buttons, while each command's checked state comes from its own flip flag. For example,
        /// with HorizontalFlipEnabled true and MaskHorizontalFliped true, MaskFlipHorizonalCommand
        /// becomes enabled and checked whatever the glyph's HorizontalFliped is.
        /// </summary>
        private void mWindowManager_IdelOneShot(object sender, NotifyArgs e)
        {
            GlyphFlipStatus status = GlyphFlipStatus.Current(WindowManager);
            bool hframeEnabled = status.HorizontalFlipEnabled;
            bool vframeEnabled = status.VerticalFlipEnabled;

            bool hflipEnabled = status.HorizontalFliped;
            bool vflipEnabled = status.VerticalFliped;

            if (GlyphFlipHorizonalCommand != null)
            {
                GlyphFlipHorizonalCommand.Enabled = hframeEnabled;
                GlyphFlipHorizonalCommand.Checked = hflipEnabled;
            }
            if (GlyphFlipVerticalCommand != null)
            {
                GlyphFlipVerticalCommand.Enabled = vframeEnabled;
                GlyphFlipVerticalCommand.Checked = vflipEnabled;
            }

            if (MaskFlipHorizonalCommand != null)
            {
                MaskFlipHorizonalCommand.Enabled = hframeEnabled;
                MaskFlipHorizonalCommand.Checked = status.MaskHorizontalFliped;
            }
            if (MaskFlipVerticalCommand != null)
            {
                MaskFlipVerticalCommand.Enabled = vframeEnabled;
                MaskFlipVerticalCommand.Checked = status.MaskVerticalFliped;
            }
            if (TextureFlipHorizonalCommand != null)
            {
                TextureFlipHorizonalCommand.Enabled = hframeEnabled;
                TextureFlipHorizonalCommand.Checked = status.TextureHorizontalFliped;
            }
            if (TextureFlipVerticalCommand != null)
            {
                TextureFlipVerticalCommand.Enabled = vframeEnabled;
                TextureFlipVerticalCommand.Checked = status.TextureVerticalFliped;
            }

            // The ribbon buttons mirror the glyph flip state, not the mask or texture flip state.
            if (HorizontalRibbonButton != null)
            {
                HorizontalRibbonButton.Enabled = hframeEnabled;
                HorizontalRibbonButton.Marked = hflipEnabled;
            }
            if (VerticalRibbonButton != null)
            {
                VerticalRibbonButton.Enabled = vframeEnabled;
                VerticalRibbonButton.Marked = vflipEnabled;
            }

        }
        /// <summary>
        /// Removing before adding keeps at most one subscription of the idle handler, so several
        /// status changes before the next idle notification give one refresh for each raise of
        /// IdelOneShot rather than one refresh per change.
        /// </summary>
        private void WindowManager_GlyphFlipStatusChanged(object sender, NotifyArgs e)
        {
            mWindowManager.IdelOneShot -= mWindowManager_IdelOneShot;
            mWindowManager.IdelOneShot += mWindowManager_IdelOneShot;
        }
        #endregion        
    }    
}
