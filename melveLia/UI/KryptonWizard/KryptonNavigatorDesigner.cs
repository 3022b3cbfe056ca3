/*
 * Provides design-time support for a WizardNavigator by exposing its inner KryptonNavigator and
 * its pages as designable child controls. Initialize records the navigator, enables design mode
 * for the inner parts and gets the host, change and selection services. When the navigator itself
 * is being removed, the ComponentRemoving handler destroys its pages one by one. The Next Page and
 * Pred Page verbs step the inner navigator's selection and enable or disable themselves from the
 * selected page's position. Drag-and-drop onto the control is refused.
 */
namespace melveLia.UI.KryptonWizard
{
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using ComponentFactory.Krypton.Toolkit;
    using ComponentFactory.Krypton.Navigator;


    public class KryptonNavigatorDesigner : ParentControlDesigner
    {
        private WizardNavigator _navigator;
        private KryptonNavigator _navi;
        private IDesignerHost _designerHost;
        private IComponentChangeService _changeService;
        private ISelectionService _selectionService;
        private DesignerVerbCollection _verbs;
        private DesignerVerb _verbNextPage;
        private DesignerVerb _verbPredPage;

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            AutoResizeHandles = true;
            _navigator = (WizardNavigator)component;
            _navi = _navigator.KryptonNavigator;
            // The inner navigator is exposed under the name "Pages", and each page under its own
            // Name. Only pages present at this moment are covered by the loop below.
            EnableDesignMode(_navigator.KryptonNavigator, "Pages");

            foreach (KryptonPage page in _navigator.KryptonPages)
                EnableDesignMode(page, page.Name);

            _designerHost = (IDesignerHost)GetService(typeof(IDesignerHost));
            _changeService = (IComponentChangeService)GetService(typeof(IComponentChangeService));
            _selectionService = (ISelectionService)GetService(typeof(ISelectionService));
            // This subscription is paired with the removal in Dispose.
            _changeService.ComponentRemoving += new ComponentEventHandler(OnComponentRemoving);
        }

        public override void InitializeNewComponent(System.Collections.IDictionary defaultValues)
        {
            base.InitializeNewComponent(defaultValues);

            // Raising changing/changed on the "Pages" property for a newly created component marks
            // it as modified, so the designer records its initial pages.
            MemberDescriptor member = TypeDescriptor.GetProperties(_navigator)["Pages"];
            RaiseComponentChanging(member);
            RaiseComponentChanged(member, null, null);
        }

        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            // Valid indexes run from 0 to the count given by NumberOfInternalControlDesigners
            // minus one. Together the two methods let the design environment reach each page's
            // designer.
            return (ControlDesigner)_designerHost.GetDesigner(_navigator.KryptonPages[internalControlIndex]);
        }

        public override int NumberOfInternalControlDesigners()
        {
            return _navigator.KryptonPages.Count;
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // The unsubscription sits inside try so that base.Dispose still runs if it throws.
                if (disposing)
                    _changeService.ComponentRemoving -= new ComponentEventHandler(OnComponentRemoving);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }
        public override DesignerVerbCollection Verbs
        {
            get
            {
                // The verbs are built once and cached, and later calls return the same collection.
                if (_verbs == null)
                {
                    _verbNextPage = new DesignerVerb("Next Page", OnNextPage);
                    _verbPredPage = new DesignerVerb("Pred Page", OnPredPage);

                    _verbs = new DesignerVerbCollection(new DesignerVerb[] { _verbNextPage, _verbPredPage});

                    UpdateVerbStatus();
                }

                return _verbs;
            }
        }

        protected override void OnDragEnter(DragEventArgs de)
        {
            // Setting the effect to None in enter, over and drop refuses any drop onto the
            // navigator.
            de.Effect = DragDropEffects.None;
        }

        protected override void OnDragOver(DragEventArgs de)
        {
            de.Effect = DragDropEffects.None;
        }

        protected override void OnDragDrop(DragEventArgs de)
        {
            de.Effect = DragDropEffects.None;
        }

        protected KryptonNavigator Navigator
        {
            get { return _navi; }
        }

        protected virtual void OnComponentRemoving(object sender, ComponentEventArgs e)
        {
            if (e.Component == _navigator)
            {
                IDesignerHost host = (IDesignerHost)GetService(typeof(IDesignerHost));
                // The loop runs backwards because each pass removes an entry from KryptonPages.
                // With 3 pages it removes index 2, then 1, then 0, and no page is skipped by a
                // shifting index.
                for (int index = _navigator.KryptonPages.Count - 1; index >= 0; index--)
                {
                    KryptonPage page = _navigator.KryptonPages[index];
                    // Each removal is bracketed by changing/changed notifications, and
                    // DestroyComponent removes the page from the designer host as well as the
                    // collection.
                    _changeService.OnComponentChanging(_navigator, null);
                    _navigator.KryptonPages.Remove(page);
                    host.DestroyComponent(page);
                    _changeService.OnComponentChanged(_navigator, null, null, null);
                }
            }
        }

        protected virtual void OnNextPage(object sender, System.EventArgs e)
        {
            Navigator.SelectNextPage(false);
            // Enablement is refreshed only here and when the verbs are first created.
            UpdateVerbStatus();
        }

        protected virtual void OnPredPage(object sender, System.EventArgs e)
        {
            Navigator.SelectPreviousPage(false);
            UpdateVerbStatus();
        }

        private void UpdateVerbStatus()
        {
            if (_verbs != null)
            {
                if (Navigator.Pages.Count <= 1)
                {
                    _verbNextPage.Enabled = false;
                    _verbPredPage.Enabled = false;
                }
                else
                {
                    // With 3 pages and the last one selected, Next Page is disabled and Pred Page
                    // stays enabled; with one page or none, both are disabled above.
                    _verbNextPage.Enabled = (Navigator.SelectedPage == Navigator.Pages[Navigator.Pages.Count - 1]) ? false : true;
                    _verbPredPage.Enabled = (Navigator.SelectedPage == Navigator.Pages[0]) ? false : true;
                }
            }
        }
        private void MarkSelectionAsChanged()
        {
            // Raises changing/changed notifications for the navigator's "ActivePage" property.
            MemberDescriptor member = TypeDescriptor.GetProperties(_navigator)["ActivePage"];
            RaiseComponentChanging(member);
            RaiseComponentChanged(member, null, null);
        }



    }

}
