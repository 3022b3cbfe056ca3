/*
 * Holds a list of media types and the subset currently selected, and raises MediaTypesChanged or
 * SelectedMediaTypesChanged when either one changes. When it is linked to a PinListComponent and
 * LookAtPinListComponent is true, it rebuilds its list from the media types of the pins selected
 * there whenever that selection changes. Replacing the list clears the selection. All selection
 * setters go through SelectMediaTypes, which raises its event only when the new array differs
 * element by element from the current one.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace DirectShowLib.GraphMap
{
	public class MediaTypeListComponent : System.ComponentModel.Component
	{
        private System.ComponentModel.IContainer components;

        public event EventHandler MediaTypesChanged;
        public event EventHandler SelectedMediaTypesChanged;
        private MediaTypeList mMediaTypes;
        private MediaType[] mSelectedMediaTypes;
        private PinListComponent mPinListComponent;

        public virtual void OnSelectedMediaTypesChanged(EventArgs e)
        {
            if (SelectedMediaTypesChanged != null)
                SelectedMediaTypesChanged(this, e);
        }
        public virtual void OnMediaTypesChanged(EventArgs e)
        {
            if (MediaTypesChanged != null)
                MediaTypesChanged(this, e);
        }
        [Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(MediaTypeList), "null")]
        public MediaTypeList MediaTypes
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mMediaTypes; }
            // The comparison is by reference, so assigning a new MediaTypeList always counts as a
            // change. The event fires before the selection is cleared, so handlers still see the
            // old selection. If the new list is null, the old selection stays, because
            // UnselectMediaTypes does nothing then.
            set
            {
                if (mMediaTypes != value)
                {
                    mMediaTypes = value;
                    OnMediaTypesChanged(EventArgs.Empty);
                    UnselectMediaTypes();
                }
            }
        }

        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(Filter[]), "null")]
        public MediaType[] SelectedMediaTypes
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mSelectedMediaTypes; }
            set { SelectMediaTypes(value); }
        }
        public PinListComponent PinListComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mPinListComponent; }
            // Moves the SelectedPinsChanged subscription from the old component to the new one, so
            // only the current component drives updates. It then refreshes the list at once if
            // LookAtPinListComponent is true.
            set
            {
                if (mPinListComponent != value)
                {
                    if (mPinListComponent != null)
                    {
                        mPinListComponent.SelectedPinsChanged -= new EventHandler(mPinListComponent_SelectedPinsChanged);
                    }
                    mPinListComponent = value;
                    if (mPinListComponent != null)
                    {
                        mPinListComponent.SelectedPinsChanged += new EventHandler(mPinListComponent_SelectedPinsChanged);
                    }
                    if (LookAtPinListComponent)
                    {
                        UpdateValuesFromPinListComponent();
                    }
                }
            }
        }
        /// <summary>
        /// Gathers the MediaTypes of every selected pin into one list, keeping duplicates and pin
        /// order. For example, two selected pins with 3 and 2 types give a list of 5. With no
        /// selected pins the result is an empty MediaTypeList. Each call with a component builds a
        /// new list object, so the MediaTypes setter always raises its event and clears the
        /// selection.
        /// </summary>
        private void UpdateValuesFromPinListComponent()
        {
            if (PinListComponent == null)
            {
                MediaTypes = null;
                return;
            }
            ArrayList lst = new ArrayList();
            if (PinListComponent.SelectedPins != null)
            {
                foreach (Pin pinn in PinListComponent.SelectedPins)
                {
                    lst.AddRange(pinn.MediaTypes);
                }
            }
            MediaTypes = new MediaTypeList((MediaType[])lst.ToArray(typeof(MediaType)));
        }

        private void mPinListComponent_SelectedPinsChanged(object sender, EventArgs e)
        {
            if (LookAtPinListComponent)
                UpdateValuesFromPinListComponent();
        }

        private bool mLookAtPinListComponent = true;
        [Browsable(true)]
        [System.ComponentModel.DefaultValue(typeof(bool), "true")]
        public bool LookAtPinListComponent
        {
            [System.Diagnostics.DebuggerStepThrough]
            get { return mLookAtPinListComponent; }
            // Setting this to true does not refresh the list at once. The list updates on the next
            // pin selection change or component assignment.
            set { mLookAtPinListComponent = value; }
        }

        public void UnselectMediaTypes()
        {
            if (MediaTypes != null)
                SelectedMediaTypes = new MediaType[] { };
        }
        public void SelectAllMediaTypes()
        {
            if (MediaTypes != null)
                SelectedMediaTypes = MediaTypes.ToArray();
        }

        public void SelectMediaTypes(MediaType[] mediaTypes)
        {
            // Going from no selection to no selection, whether either side is null or empty, is a
            // no-op and raises nothing.
            if ((mSelectedMediaTypes == null || mSelectedMediaTypes.Length == 0) && (mediaTypes == null || mediaTypes.Length == 0))
            {
                return;
            }
            // Null is turned into an empty array on both sides, so the comparison below can read
            // Length.
            if (mediaTypes == null)
            {
                mediaTypes = new MediaType[] { };
            }
            if (mSelectedMediaTypes == null)
            {
                mSelectedMediaTypes = new MediaType[] { };
            }
            // Passing the same array instance returns without raising the event, even if its
            // contents were edited in place.
            if (mSelectedMediaTypes == mediaTypes)
            {
                return;
            }
            bool somethingChanged = false;
            // Equal-length arrays are compared in order with !=, so the same types in another
            // order count as a change, and a length difference counts as one outright. For
            // example, [a,b] to [b,a] raises the event, while a new array [a,b] is stored
            // silently.
            if (mediaTypes.Length == mSelectedMediaTypes.Length)
            {
                for (int i = 0; i < mSelectedMediaTypes.Length; i++)
                {
                    if (mSelectedMediaTypes[i] != mediaTypes[i])
                    {
                        somethingChanged = true;
                        break;
                    }
                }
            }
            else
            {
                somethingChanged = true;
            }
            // The caller's array is stored even when nothing changed, so the getter returns that
            // array itself.
            mSelectedMediaTypes = mediaTypes;
            if (somethingChanged)
                OnSelectedMediaTypesChanged(EventArgs.Empty);
        }

        /// <summary>
        /// A null argument clears the selection. Otherwise the selection becomes exactly this one
        /// type.
        /// </summary>
        public void SelectMediaType(MediaType mediaType)
        {
            if (mediaType == null)
            {
                UnselectMediaTypes();
                return;
            }
            MediaType[] m = new MediaType[] { mediaType };
            SelectMediaTypes(m);
        }
        public MediaTypeListComponent()
		{
			InitializeComponent();
        }
        public MediaTypeListComponent(IContainer container)
        {
            ///
            /// Erforderlich für die Unterstützung des Windows.Forms-Klassenkompositions-Designers
            ///
            container.Add(this);
            // Adding itself to the container means the container disposes it along with its other
            // components.
            InitializeComponent();
        }
		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on explicit disposal, not on the finalizer
			// path.
			if( disposing )
			{
                if (components != null)
                {
                    components.Dispose();
                }
			}
			base.Dispose( disposing );
		}
        #region Vom Komponentendesigner generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion
    }
}
