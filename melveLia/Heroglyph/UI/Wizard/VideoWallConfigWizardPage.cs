/*
 * Hosts the video-wall editor control as a wizard page and keeps it in step with the
 * VideoWallWizard. On activation, OnActivated copies the wizard's effect, duration, alignment and
 * safe-area settings into the control, then its grid. Apply copies all of them, plus texture file
 * names, back into the wizard. Control events route image checks and loads through the window
 * manager's image cache, and push grid or file-name changes into the wizard before refreshing its
 * preview. Most members do nothing when no wizard is assigned.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using ComponentFactory.Krypton.Navigator;
using melveLia.UI.Controls;
using melveLia.UI.KryptonWizard;
using melveLia.UI.Video;

namespace melveLia.Heroglyph.UI.Wizard
{
    public partial class VideoWallConfigWizardPage : UserControl, IPage
    {
        public VideoWallConfigWizardPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Null when the page is not parented by a KryptonPage, in which case PageTitle reads as an
        /// empty string and ignores writes.
        /// </summary>
        private KryptonPage KryptonPage
        {
            [DebuggerStepThrough]
            get { return Parent as KryptonPage; }
        }

        private VideoWallWizard mWizard;

        [Category("Wizard")]
        public VideoWallWizard Wizard
        {
            [DebuggerStepThrough]
            get { return mWizard; }
            set { mWizard = value; }
        }

        /// <summary>
        /// One instance per page, exposed read-only and serialized by content, so the designer and
        /// UpdateNavigation modify its fields rather than replacing it.
        /// </summary>
        private PageNavigationStatus mNavigationStatus = new PageNavigationStatus();

        [Category("Wizard")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PageNavigationStatus PageNavigationStatus
        {
            [DebuggerStepThrough]
            get { return mNavigationStatus; }
        }

        [Category("Wizard")]
        public string PageTitle
        {
            [DebuggerStepThrough]
            get
            {
                KryptonPage kpage = KryptonPage;
                if (kpage != null)
                {
                    return kpage.TextTitle;
                }
                else
                    return "";
            }
            set
            {
                KryptonPage kpage = KryptonPage;
                if (kpage != null)
                {
                    kpage.TextTitle = value;
                }
            }
        }

        private INavigation Navigation;
        #region IPage Members

        /// <summary>
        /// Settings are copied between DisableNotify and EnableNotify, with Update called before
        /// notifications resume. The grid is applied afterwards, outside that bracket, and
        /// navigation is refreshed last so FinishEnabled reflects the wizard's current state.
        /// </summary>
        public void OnActivated(INavigation navi)
        {
            this.Navigation = navi;
            videoWallPage.WindowManager = WindowManager;

            if (Wizard != null)
            {
                videoWallPage.DisableNotify();
                videoWallPage.EffectAs = Wizard.EffectAs;
                videoWallPage.CellStylePreset = Wizard.CellStylePreset;
                videoWallPage.FullEffectPreset = Wizard.FullEffectPreset;
                videoWallPage.InEffectPreset = Wizard.InEffectPreset;
                videoWallPage.OutEffectPreset = Wizard.OutEffectPreset;
                videoWallPage.Duration = Wizard.Duration;
                videoWallPage.InEffectDuration = Wizard.InEffectDuration;
                videoWallPage.OutEffectDuration = Wizard.OutEffectDuration;
                videoWallPage.CellSizeAlign = Wizard.CellSizeAlign;
                videoWallPage.SafeArea = Wizard.SafeArea;

                videoWallPage.Update();
                videoWallPage.EnableNotify();
            }

            ApplyGrid();
            UpdateNavigation();
        }

        /// <summary>
        /// Clears the window manager and navigation references set in OnActivated.
        /// </summary>
        public void OnDeactivated(INavigation navi)
        {
            videoWallPage.WindowManager = null;
            this.Navigation = null;
        }

        /// <summary>
        /// Dereferences Wizard without a check, so it needs a wizard assigned. It copies Grid and
        /// TextureFileNames too, which OnActivated does not copy in the same bracket. It always
        /// returns true.
        /// </summary>
        public bool Apply()
        {
            Wizard.Grid = videoWallPage.Grid;
            Wizard.EffectAs = videoWallPage.EffectAs;
            Wizard.TextureFileNames = videoWallPage.TextureFileNames;
            Wizard.CellStylePreset = videoWallPage.CellStylePreset;
            Wizard.FullEffectPreset = videoWallPage.FullEffectPreset;
            Wizard.InEffectPreset = videoWallPage.InEffectPreset;
            Wizard.OutEffectPreset = videoWallPage.OutEffectPreset;
            Wizard.Duration = videoWallPage.Duration;
            Wizard.InEffectDuration = videoWallPage.InEffectDuration;
            Wizard.OutEffectDuration = videoWallPage.OutEffectDuration;
            Wizard.CellSizeAlign = videoWallPage.CellSizeAlign;
            Wizard.SafeArea = videoWallPage.SafeArea;
            
            return true;
        }

        public void Undo()
        {
        }

        #endregion


        /// <summary>
        /// Derived from the wizard each time it is read, so it is null whenever Wizard is null.
        /// </summary>
        private WindowManager WindowManager
        {
            [DebuggerStepThrough]
            get
            {
                if (Wizard != null)
                    return Wizard.WindowManager;
                else
                    return null;
            }
        }

        private void ApplyGrid()
        {
            if (Wizard != null)
            {
                videoWallPage.Grid = Wizard.Grid;
            }
        }

        private void UpdateNavigation()
        {
            if (Wizard != null)
            {
                // Maps the wizard's bool onto the Krypton tri-state: true becomes InheritBool.True
                // and false becomes InheritBool.False, never Inherit.
                PageNavigationStatus.FinishEnabled = (Wizard.FinishEnabled ? ComponentFactory.Krypton.Toolkit.InheritBool.True : ComponentFactory.Krypton.Toolkit.InheritBool.False);
            }
        }

        /// <summary>
        /// Calls WindowManager without a null check, so it relies on its caller's guard.
        /// </summary>
        private void Localize()
        {
            this.PageTitle = WindowManager.LocalizedText(EnumTxt.VideoWall_ConfPageTitel);
            videoWallPage.InfoText = WindowManager.LocalizedText(EnumTxt.VideoWall_DropHere);
        }

        /// <summary>
        /// Localizes only if a wizard with a window manager is assigned before Load fires.
        /// Otherwise the designer's InfoText "Drop Files Here" and the existing title stay.
        /// </summary>
        private void VideoWallConfigWizardPage_Load(object sender, EventArgs e)
        {
            if (WindowManager != null)
            {
                Localize();
            }
        }

        /// <summary>
        /// With no window manager, e.Valid is left as the control set it.
        /// </summary>
        private void videoWallPage_LoadableImage(object sender, melveLia.UI.Picture.ImageLoadableEventArgs e)
        {
            if (WindowManager != null)
            {
                e.Valid = WindowManager.ImageCache.Loadable(e.FileName);
            }
        }

        /// <summary>
        /// Checks Loadable before loading, so an unloadable file leaves e.Image unset instead of
        /// calling LoadImage.
        /// </summary>
        private void videoWallPage_LoadImage(object sender, melveLia.UI.Picture.ImageLoadEventArgs e)
        {
            if (WindowManager != null)
            {
                if (WindowManager.ImageCache.Loadable(e.FileName))
                    e.Image = WindowManager.ImageCache.LoadImage(e.FileName);
            }
        }

        /// <summary>
        /// Pushes only the file names into the wizard, not the other settings, then refreshes the
        /// preview.
        /// </summary>
        private void videoWallPage_FileNamesChanged(object sender, EventArgs e)
        {
            if (Wizard != null)
            {
                Wizard.TextureFileNames = videoWallPage.TextureFileNames;
                Wizard.UpdateVideoWallPreview(true);
            }
        }

        /// <summary>
        /// Closes the wizard's preview before the control starts a visual edit.
        /// </summary>
        private void videoWallPage_StartingVisualEdit(object sender, EventArgs e)
        {
            if (Wizard != null)
                Wizard.CloseVideoWallPreview();
        }

        /// <summary>
        /// Calls the full Apply, so every setting, not just the grid, is written to the wizard
        /// before the preview refresh.
        /// </summary>
        private void videoWallPage_GridChanged(object sender, EventArgs e)
        {
            if (Wizard != null)
            {
                Apply();
                Wizard.UpdateVideoWallPreview(true);
            }
        }
    }
}
