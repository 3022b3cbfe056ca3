/*
 * A user control whose toolbar copies the effect settings of the layers selected in a linked media
 * service into a held preset, and pastes that preset back. It subscribes to the service's
 * media-changed and layer-modified events, and each event reruns UpdateControls, which recomputes
 * which buttons are enabled. BeginInit and EndInit hold back these updates while designer
 * properties are being set, and EndInit then runs one refresh outside design mode.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using melveLia;
using melveLia.MedullaClr;
using melveLia.pSystemClr;
using melveLia.VidInpaintServive;

namespace melveLia.VidInpaintUI {
    using Medulla = melveLia.MedullaClr.Medulla;
    public partial class PhantomEffectPresetToolbox : UserControl, ISupportInitialize {
        /// <summary>
        /// False only between BeginInit and EndInit; while it is false, UpdateControls does
        /// nothing.
        /// </summary>
        private bool Initialized = true;
        /// <summary>
        /// Re-entrancy guard raised while UpdateControls runs, so a nested call made during the
        /// refresh returns at once.
        /// </summary>
        private int DisableNotifyCount = 0;
        /// <summary>
        /// Preset captured by the last successful Copy; it stays null until then, which keeps Paste
        /// disabled, and PrvDispose drops it on dispose.
        /// </summary>
        private ComObject CopyData = null;
        private VidInpaintMediaServiceComponent mVidInpaintMediaService = null;
        private bool Online = false;
        private bool EffectLayer = false;
        public PhantomEffectPresetToolbox() {
            InitializeComponent();
        }
        private void PrvDispose() {
            CopyData = null;
        }
        public void BeginInit() {
            Initialized = false;
        }
        public void EndInit() {
            Initialized = true;
            if ( !DesignMode ) {
                UpdateControls();
            }
        }
        [Category( "Linking" )]
        public VidInpaintMediaServiceComponent VidInpaintMediaService {
            [System.Diagnostics.DebuggerStepThrough]
            get {
                return mVidInpaintMediaService;
            }
            // Assigning the instance already linked does nothing, so handlers are never attached
            // twice; otherwise the old service's handlers are removed before the swap so it no
            // longer drives this control. No refresh runs here, so button states change only on
            // the next event or EndInit.
            set {
                if ( mVidInpaintMediaService != value ) {
                    if ( mVidInpaintMediaService != null ) {
                        mVidInpaintMediaService.MediaChanged -= new EventHandler( mVidInpaintMediaService_MediaChanged );
                        mVidInpaintMediaService.LayerModified -= new EventHandler( mVidInpaintMediaService_LayerModified );
                    }
                    mVidInpaintMediaService = value;
                    if ( mVidInpaintMediaService != null ) {
                        mVidInpaintMediaService.MediaChanged += new EventHandler( mVidInpaintMediaService_MediaChanged );
                        mVidInpaintMediaService.LayerModified += new EventHandler( mVidInpaintMediaService_LayerModified );
                    }
                }
            }
        }
        void mVidInpaintMediaService_LayerModified( object sender, EventArgs e ) {
            UpdateControls();
        }
        void mVidInpaintMediaService_MediaChanged( object sender, EventArgs e ) {
            UpdateControls();
        }
        private bool CanCopy {
            get {
                return ( EffectLayer );
            }
        }
        private bool CanPaste {
            get {
                return ( EffectLayer && ( CopyData != null ) );
            }
        }
        private void UpdateControls() {
            if ( Initialized && ( DisableNotifyCount == 0 ) && !DesignMode ) {
                DisableNotifyCount++;
                try {

                    Guid lMixMode = Guid.Empty;
                    TripleBoolean lLocked = default( TripleBoolean );
                    // Online requires a linked, loaded service; below, it is also dropped when no
                    // layer is selected.
                    Online = ( VidInpaintMediaService != null ) && VidInpaintMediaService.Loaded;
                    if ( Online ) {
                        lMixMode = VidInpaintMediaService.LayerMixMode_Editor.GetValidGuid();
                        VidInpaintMediaService.LayerEnabled_Editor.GetTripleBoolean();
                        lLocked = VidInpaintMediaService.LayerLocked_Editor.GetTripleBoolean();
                        if ( VidInpaintMediaService.SelectedLayerCount < 1 ) {
                            Online = false;
                        }
                    }
                    // Copy and paste need a mix mode other than Sub and a lock state that is False
                    // or Indeterminate. For example, a selection in which every layer is locked
                    // reads True and disables both buttons, while a partly locked selection reads
                    // Indeterminate and still allows them.
                    EffectLayer = ( Online ) && ( lMixMode != VidInpaintParam.VidInpaintMixMode_Sub ) &&
                        ( ( lLocked == TripleBoolean.False ) ||
                          ( lLocked == TripleBoolean.Indeterminate ) );

                    copyToolStripButton.Enabled = CanCopy;
                    pasteToolStripButton.Enabled = CanPaste;
                } finally {
                    DisableNotifyCount--;
                }
            }
        }
        /// <summary>
        /// Beeps rather than acting when disabled. The refresh after capture is what enables Paste.
        /// A failure is reported through Medulla.VerboseException and keeps the earlier preset.
        /// </summary>
        private void Copy() {
            if ( !CanCopy ) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            try {
                CopyData = VidInpaintMediaService.CreatePreset( null );
                UpdateControls();
            } catch ( Exception e ) {
                Medulla.VerboseException( e );
            }
        }
        /// <summary>
        /// Applies the held preset under the name "Paste" without clearing it, so the same preset
        /// can be pasted again.
        /// </summary>
        private void Paste() {
            if ( !CanPaste ) {
                System.Media.SystemSounds.Beep.Play();
                return;
            }
            try {
                VidInpaintMediaService.ApplyPreset( CopyData, "Paste" );
            } catch ( Exception e ) {
                Medulla.VerboseException( e );
            }
        }
        private void copyToolStripButton_Click( object sender, EventArgs e ) {
            Copy();
        }
        private void pasteToolStripButton_Click( object sender, EventArgs e ) {
            Paste();
        }
    }
}
