namespace AppStudio
{
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using Common;
    using melveLia.MedullaClr;
    using melveLia.MedullaClr.ExceptionClr;
    using melveLia.MedullaClr.kryptonControl;
    using melveLia.MedullaClr.MediaClr;
    using melveLia.MedullaClr.MediaClr.Krypton;
    using melveLia.MedullaClr.MediaClr.Service;
    using melveLia.MedullaMedia.TranscodeService;
    using melveLia.MedullaMedia.TranscodeService.Krypton;
    using melveLia.pApplication;
    using melveLia.PatternClr.ObserverClr;
    using melveLia.pComponent;
    using melveLia.pSystem.MessageMachine;
    using melveLia.pSystemClr.FormControlsClr;
    using melveLia.VidInpaintServive;
    using melveLia.VidInpaintUI;
    using melveLia.VidInpaintUI.Design;
    using melveLia.VidInpaintUI.Resources;
    using WizardForm;

}
