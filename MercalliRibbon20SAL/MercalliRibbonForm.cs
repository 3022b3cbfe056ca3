/*
 * Declares the main window as a Krypton form that also implements IMessageFilter. A filter's
 * PreFilterMessage only receives messages after Application.AddMessageFilter registers it. The
 * fields here hold title strings, a debug flag, a warning counter, dialog and button-spec
 * references, and the last known on/off UI state.
 */
using System.Windows.Forms;
using System.Resources;
using ComponentFactory.Krypton.Toolkit;
using ComponentFactory.Krypton.Navigator;
using ComponentFactory.Krypton.Ribbon;
using melveLia.Mercalli.UI;
using melveLia.Mercalli.DShow;
using DirectShowLib;
using DirectShowLib.Conversion;

namespace MercalliRibbon20SAL
{
    public partial class MercalliRibbonForm : KryptonForm, IMessageFilter
    {
        #region --- members ---

        private bool DebugMode = false;

        private string AppBasisTitleName = "Mercalli";        
        private string AppShortTitleName = "Mercalli";
        private string RequesterTitleName = "Requester";

        private int CompensationWarningCount = 0;

        private WaitCursorSpan mWaitCursorSpan;
        private LicenseDialog LicenseDialog;
        private UpgradeDialog UpgradeDialog;
        private ButtonSpecAny mAboutButtonSpec;
        private ButtonSpecAny mHelpButtonSpec;
        /* for Krypton Header Group */
        private ButtonSpecHeaderGroup mTipExpandButtonSpec;

        private bool ObserverForOnlyOneMedia = false;

        #endregion

        #region --- on/off status helper for user interface state update ---

        /// <summary>
        /// All four flags start false. Each holds the last value recorded for the state named in
        /// it.
        /// </summary>
        private bool mUpdateStatus_LastWorkflowMediaLoaded = false;
        private bool mUpdateStatus_LastWorkflowAnalysisRequired = false;
        private bool mUpdateStatus_LastExportExportAble = false;
        private bool mUpdateStatus_LastAnalysisRequired = false;

        #endregion
    }
}
